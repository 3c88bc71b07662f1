namespace FenvoLin
{
    /// <summary>
    /// The straight run is edited as the expansion joint, with its length open for entry.
    /// </summary>
    public class ucDuzboy : ucDikeyDilatasyon
    {
        public ucDuzboy()
        {
            Controls["txtA"].Enabled = true;
        }
    }
}
