namespace FenvoLin
{
    /// <summary>
    /// Busbar layout of the main schema. AB splits the main busbar height into two runs.
    /// </summary>
    public enum TteAbDromus
    {
        TTE,
        AB
    }
}
