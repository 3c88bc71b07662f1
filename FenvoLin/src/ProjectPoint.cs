/*
 * One point on a project path: a Stream string, a MainBox3D, a position, and an IsOtherPoint flag.
 */
using Autodesk.AutoCAD.Geometry;
using System;

namespace FenvoLin
{
    public class ProjectPoint
    {
        public String Stream { get; set; }

        public MainBox3D Mainbox { get; set; }

        public Point3d Position { get; set; }

        public Boolean IsOtherPoint { get; set; }
    }
}
