namespace FenvoLin
{
    /// <summary>
    /// Kind of line drawn between a busbar and its partner in the main schema.
    /// </summary>
    public enum BusbarConstructionType
    {
        MainMaccablin,
        MainSuspend
    }
}
