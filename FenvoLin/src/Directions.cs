/*
 * Six axis directions, plus and minus X, Y and Z, numbered 0 to 5.
 */
namespace FenvoLin
{
    public enum Directions
    {
        ToXPlus = 0,
        ToXMinus = 1,
        ToYPlus = 2,
        ToYMinus = 3,
        ToZPlus = 4,
        ToZMinus = 5
    }
}
