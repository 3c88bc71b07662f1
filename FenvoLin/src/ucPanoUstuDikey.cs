namespace FenvoLin
{
    /// <summary>
    /// The vertical panel-top connection: the horizontal one turning up/down (Y/Yn).
    /// </summary>
    public class ucPanoUstuDikey : ucPanoUstuYatay
    {
        protected override bool IsVertical { get { return true; } }
    }
}
