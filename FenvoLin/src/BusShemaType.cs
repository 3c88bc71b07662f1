namespace FenvoLin
{
    /// <summary>
    /// Schema a busbar structure belongs to; MainSchema is the default of a fresh structure.
    /// </summary>
    public enum BusShemaType
    {
        MainSchema,
        MinSchema
    }
}
