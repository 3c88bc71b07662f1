namespace FenvoLin
{
    /// <summary>
    /// The vertical turn: the horizontal one turning up/down (Y/Yn).
    /// </summary>
    public class ucDikeyDonus : ucYatayDonus
    {
        protected override bool IsVertical { get { return true; } }
    }
}
