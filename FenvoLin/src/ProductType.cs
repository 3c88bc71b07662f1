/*
 * Product kinds. BaseUserControlHandler picks an editing control from these: DuzboyP and DuzboyB
 * share one, and plain Duzboy has no case.
 */
namespace FenvoLin
{
    public enum ProductType
    {
        PanoUstu,
        PanoUstuYatay,
        PanoUstuDikey,
        BeslemeElemani,
        Duzboy,
        DuzboyP,
        DuzboyB,
        YatayDonus,
        DikeyDonus,
        YatayZOfset,
        DikeyZOfset,
        YatayTEleman,
        DikeyTEleman,
        Reduksiyon,
        YatayDilatasyon,
        DikeyDilatasyon,
        SonlandirmaElemani,
        CikisKutusu
    }
}
