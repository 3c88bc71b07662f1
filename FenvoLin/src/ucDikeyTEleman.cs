namespace FenvoLin
{
    /// <summary>
    /// The vertical T piece: the horizontal one turning up/down (Y/Yn).
    /// </summary>
    public class ucDikeyTEleman : ucYatayTEleman
    {
        protected override bool IsVertical { get { return true; } }
    }
}
