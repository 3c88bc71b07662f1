namespace FenvoLin
{
    /// <summary>
    /// UC'lerde view modlarına göre ayarlanacak property'ler
    /// </summary>
    public enum ControlPropertyType
    {
        Display,
        Enabled
    }
}
