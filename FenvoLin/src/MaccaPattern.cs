namespace FenvoLin
{
    /// <summary>
    /// How a busbar structure is carried in the schema.
    /// </summary>
    public enum MaccaPattern
    {
        ortaMaccablin,
        Suspend
    }
}
