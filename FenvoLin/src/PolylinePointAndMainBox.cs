/*
 * Pairs a polyline's point collection with a MainBox3D so both can be passed around together.
 */
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace FenvoLin
{
    public class PolylinePointAndMainBox
    {
        public MainBox3D MainBox { get; set; }
        public Point3dCollection PolylinePoints { get; set; }
    }
}
