/*
 * Pairs an outbox's point collection with a 3D polyline; both properties start null until a caller
 * sets them.
 */
namespace FenvoLin
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;

    public class OutboxReturnObject
    {
        /// <summary>
        /// Outbox koordinatları
        /// </summary>
        public Point3dCollection Collection { get; set; }

        public Polyline3d Polyline { get; set; }
    }
}
