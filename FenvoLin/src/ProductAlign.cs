namespace FenvoLin
{
    /// <summary>
    /// Direction sistemi yerine açı hesabı ile çizildiği yerler için
    /// </summary>
    public enum ProductAlign
    {
        Right,
        Left,
        Flat
    }
}
