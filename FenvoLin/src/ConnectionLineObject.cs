/*
 * Holds the two end points of a connection line, the busbar structures at either end, and the
 * polyline drawn for it. The constructor starts both points at the origin with new structures, so
 * the points need setting before CreateDrawing draws from their current values.
 */
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;

namespace FenvoLin
{
    class ConnectionLineObject
    {
        public Point3d FromPoint { get; set; }
        public Point3d ToPoint { get; set; }

        public BusbarStructure BusbarFrom { get; set; }
        public BusbarStructure BusbarTo { get; set; }

        public Polyline3d Drawing { get; set; }

        public ConnectionLineObject()
        {
            FromPoint = Point3d.Origin;
            ToPoint = Point3d.Origin;

            BusbarFrom = new BusbarStructure();
            BusbarTo = new BusbarStructure();
        }

        public void CreateDrawing()
        {
            // An open 3D polyline from FromPoint to ToPoint, added to model space.
            Point3dCollection points = new Point3dCollection();
            points.Add(FromPoint);
            points.Add(ToPoint);
            Drawing = ArxManager.GetInstance().DrawPolyline(points);
        }
    }
}
