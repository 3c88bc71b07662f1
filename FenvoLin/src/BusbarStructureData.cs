using Autodesk.AutoCAD.Geometry;

namespace FenvoLin
{
    /// <summary>
    /// The schema data a busbar structure carries in its XData (layout in BusbarStructure).
    /// </summary>
    public class BusbarStructureData
    {
        public string swithBoxFrom;
        public string swithBoxTo;
        public Point3d transferBasePoint = Point3d.Origin;
        public MaccaPattern MaccaPattern;
        public BusShemaType shemaType;
        public MaccablinType maccablinType;
    }
}
