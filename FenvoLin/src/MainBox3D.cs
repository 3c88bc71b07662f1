using Autodesk.AutoCAD.Geometry;

namespace FenvoLin
{
    /// <summary>
    /// The orientation of a run as three unit axes: X (XX, XY, XZ), Y (YX, YY, YZ) and Z (ZX, ZY,
    /// ZZ), where Z is the run direction.
    /// </summary>
    public class MainBox3D
    {
        public MainBox3D()
        {
        }

        public MainBox3D(Point3d xAxis, Point3d yAxis, Point3d zAxis)
        {
            SetXAxis(xAxis);
            SetYAxis(yAxis);
            SetZAxis(zAxis);
        }

        public double XX { get; set; }
        public double XY { get; set; }
        public double XZ { get; set; }
        public double YX { get; set; }
        public double YY { get; set; }
        public double YZ { get; set; }
        public double ZX { get; set; }
        public double ZY { get; set; }
        public double ZZ { get; set; }

        public static MainBox3D X() { return ArxUtil.GetMainboxByDirection(LineDirection.X); }
        public static MainBox3D Xn() { return ArxUtil.GetMainboxByDirection(LineDirection.Xn); }
        public static MainBox3D Y() { return ArxUtil.GetMainboxByDirection(LineDirection.Y); }
        public static MainBox3D Yn() { return ArxUtil.GetMainboxByDirection(LineDirection.Yn); }
        public static MainBox3D Z() { return ArxUtil.GetMainboxByDirection(LineDirection.Z); }
        public static MainBox3D Zn() { return ArxUtil.GetMainboxByDirection(LineDirection.Zn); }

        public void SetXAxis(Point3d axis)
        {
            XX = axis.X;
            XY = axis.Y;
            XZ = axis.Z;
        }

        public void SetYAxis(Point3d axis)
        {
            YX = axis.X;
            YY = axis.Y;
            YZ = axis.Z;
        }

        public void SetZAxis(Point3d axis)
        {
            ZX = axis.X;
            ZY = axis.Y;
            ZZ = axis.Z;
        }

        /// <summary>
        /// The X, Y and Z axes, in that order.
        /// </summary>
        public Point3dCollection Points()
        {
            Point3dCollection points = new Point3dCollection();
            points.Add(new Point3d(XX, XY, XZ));
            points.Add(new Point3d(YX, YY, YZ));
            points.Add(new Point3d(ZX, ZY, ZZ));
            return points;
        }

        /// <summary>
        /// Rows are the X, Y and Z axes, so the matrix takes world coordinates into the box and its
        /// inverse lays an object drawn along world Z onto the box (world X, Y, Z to the box axes).
        /// </summary>
        public Matrix3d GetMatrix()
        {
            return new Matrix3d(new double[]
            {
                XX, XY, XZ, 0,
                YX, YY, YZ, 0,
                ZX, ZY, ZZ, 0,
                0, 0, 0, 1
            });
        }

        /// <summary>
        /// The box running the other way: Z turns round together with X for the X directions and
        /// with Y otherwise, as GetMainboxByDirection pairs X with Xn, Y with Yn and Z with Zn.
        /// For the box of a direction this is the box of the reversed direction; a box turned
        /// about its run keeps that turn.
        /// </summary>
        public MainBox3D Inverse(LineDirection direction)
        {
            double xSign = (direction == LineDirection.X || direction == LineDirection.Xn) ? -1 : 1;
            double ySign = -xSign;
            return new MainBox3D()
            {
                XX = xSign * XX,
                XY = xSign * XY,
                XZ = xSign * XZ,
                YX = ySign * YX,
                YY = ySign * YY,
                YZ = ySign * YZ,
                ZX = -ZX,
                ZY = -ZY,
                ZZ = -ZZ
            };
        }
    }
}
