/*
 * Three-valued enum: Extrutable, Importable and Drawable, numbered 0 to 2.
 */
namespace FenvoLin
{
    public enum ExtrudeType
    {
        Extrutable,
        Importable,
        Drawable
    }
}
