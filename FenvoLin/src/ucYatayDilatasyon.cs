namespace FenvoLin
{
    /// <summary>
    /// The horizontal expansion joint is edited as the vertical one.
    /// </summary>
    public class ucYatayDilatasyon : ucDikeyDilatasyon
    {
    }
}
