// Part of a stand-in for AutoCAD's .NET API (Autodesk.AutoCAD.Geometry), not AutoCAD itself.
// Points, vectors and 4x4 transformation matrices with real arithmetic: the add-in computes its
// routes, turns and box rotations with them. Only the members the add-in uses are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Point3d : IEquatable<Point3d>
    {
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public static Point3d Origin => new Point3d(0, 0, 0);

        public Vector3d GetVectorTo(Point3d point) => new Vector3d(point.X - X, point.Y - Y, point.Z - Z);

        public double DistanceTo(Point3d point) => GetVectorTo(point).Length;

        public Vector3d GetAsVector() => new Vector3d(X, Y, Z);

        public Point3d TransformBy(Matrix3d m) => m.Apply(this);

        public static Point3d operator +(Point3d p, Vector3d v) => new Point3d(p.X + v.X, p.Y + v.Y, p.Z + v.Z);

        public static bool operator ==(Point3d a, Point3d b) => a.Equals(b);
        public static bool operator !=(Point3d a, Point3d b) => !a.Equals(b);

        public bool Equals(Point3d other) =>
            Math.Abs(X - other.X) <= 1e-10 && Math.Abs(Y - other.Y) <= 1e-10 && Math.Abs(Z - other.Z) <= 1e-10;
        public override bool Equals(object obj) => obj is Point3d p && Equals(p);
        public override int GetHashCode() => 0;

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "({0},{1},{2})", X, Y, Z);
    }

    public struct Vector3d
    {
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        /// <summary>
        /// Length is internal in this stub. AutoCAD's Vector3d has Length as a public property.
        /// </summary>
        internal double Length => Math.Sqrt(X * X + Y * Y + Z * Z);
    }

    public struct Scale3d
    {
        public Scale3d(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }

    /// <summary>
    /// A 4x4 transformation matrix, row-major; points are columns, so a point p becomes M·p.
    /// </summary>
    public struct Matrix3d
    {
        // null stands for the identity, so default(Matrix3d) is the identity too.
        private readonly double[] _m;

        /// <summary>The 16 values row by row.</summary>
        public Matrix3d(double[] data)
        {
            if (data == null || data.Length != 16) throw new ArgumentException("A Matrix3d needs 16 values.");
            _m = (double[])data.Clone();
        }

        /// <summary>
        /// This indexer is private in this stub. AutoCAD's Matrix3d offers a public row and column
        /// indexer.
        /// </summary>
        private double this[int r, int c] => _m == null ? (r == c ? 1.0 : 0.0) : _m[r * 4 + c];

        public static Matrix3d Identity => new Matrix3d(new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 });

        public static Matrix3d Displacement(Vector3d v) =>
            new Matrix3d(new double[] { 1, 0, 0, v.X, 0, 1, 0, v.Y, 0, 0, 1, v.Z, 0, 0, 0, 1 });

        /// <summary>Right-handed rotation by angle (radians) about the axis through center.</summary>
        public static Matrix3d Rotation(double angle, Vector3d axis, Point3d center)
        {
            double len = axis.Length;
            if (len == 0) throw new ArgumentException("The rotation axis has no length.");
            double x = axis.X / len, y = axis.Y / len, z = axis.Z / len;
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            double r00 = t * x * x + c, r01 = t * x * y - s * z, r02 = t * x * z + s * y;
            double r10 = t * x * y + s * z, r11 = t * y * y + c, r12 = t * y * z - s * x;
            double r20 = t * x * z - s * y, r21 = t * y * z + s * x, r22 = t * z * z + c;
            // The centre stays where it is: translation = center - R·center.
            double tx = center.X - (r00 * center.X + r01 * center.Y + r02 * center.Z);
            double ty = center.Y - (r10 * center.X + r11 * center.Y + r12 * center.Z);
            double tz = center.Z - (r20 * center.X + r21 * center.Y + r22 * center.Z);
            return new Matrix3d(new double[] { r00, r01, r02, tx, r10, r11, r12, ty, r20, r21, r22, tz, 0, 0, 0, 1 });
        }

        public static Matrix3d operator *(Matrix3d a, Matrix3d b)
        {
            var r = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    double sum = 0;
                    for (int k = 0; k < 4; k++) sum += a[i, k] * b[k, j];
                    r[i * 4 + j] = sum;
                }
            return new Matrix3d(r);
        }

        public Matrix3d Inverse()
        {
            // Gauss-Jordan elimination with partial pivoting on [M | I].
            var a = new double[4, 8];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++) { a[i, j] = this[i, j]; a[i, j + 4] = i == j ? 1 : 0; }
            for (int col = 0; col < 4; col++)
            {
                int pivot = col;
                for (int r = col + 1; r < 4; r++)
                    if (Math.Abs(a[r, col]) > Math.Abs(a[pivot, col])) pivot = r;
                if (Math.Abs(a[pivot, col]) < 1e-14) throw new InvalidOperationException("The matrix cannot be inverted.");
                for (int j = 0; j < 8; j++) { double tmp = a[col, j]; a[col, j] = a[pivot, j]; a[pivot, j] = tmp; }
                double p = a[col, col];
                for (int j = 0; j < 8; j++) a[col, j] /= p;
                for (int r = 0; r < 4; r++)
                {
                    if (r == col || a[r, col] == 0) continue;
                    double f = a[r, col];
                    for (int j = 0; j < 8; j++) a[r, j] -= f * a[col, j];
                }
            }
            var result = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++) result[i * 4 + j] = a[i, j + 4];
            return new Matrix3d(result);
        }

        internal Point3d Apply(Point3d p)
        {
            double w = this[3, 0] * p.X + this[3, 1] * p.Y + this[3, 2] * p.Z + this[3, 3];
            if (w == 0) w = 1;
            return new Point3d(
                (this[0, 0] * p.X + this[0, 1] * p.Y + this[0, 2] * p.Z + this[0, 3]) / w,
                (this[1, 0] * p.X + this[1, 1] * p.Y + this[1, 2] * p.Z + this[1, 3]) / w,
                (this[2, 0] * p.X + this[2, 1] * p.Y + this[2, 2] * p.Z + this[2, 3]) / w);
        }

        /// <summary>Applies only the linear part (no translation), as for a direction.</summary>
        internal Vector3d Apply(Vector3d v) => new Vector3d(
            this[0, 0] * v.X + this[0, 1] * v.Y + this[0, 2] * v.Z,
            this[1, 0] * v.X + this[1, 1] * v.Y + this[1, 2] * v.Z,
            this[2, 0] * v.X + this[2, 1] * v.Y + this[2, 2] * v.Z);

        /// <summary>Column c (0..3) of the upper 3x4 part: an axis, or the origin for c = 3.</summary>
        internal Vector3d Column(int c) => new Vector3d(this[0, c], this[1, c], this[2, c]);

        internal Matrix3d WithColumn(int c, Vector3d v)
        {
            var r = new double[16];
            for (int i = 0; i < 16; i++) r[i] = this[i / 4, i % 4];
            r[c] = v.X; r[4 + c] = v.Y; r[8 + c] = v.Z;
            return new Matrix3d(r);
        }
    }

    public class Point3dCollection : IEnumerable
    {
        private readonly List<Point3d> _points = new List<Point3d>();

        public Point3dCollection() { }

        internal Point3dCollection(IEnumerable<Point3d> points) { _points.AddRange(points); }

        public int Add(Point3d value) { _points.Add(value); return _points.Count - 1; }

        public int Count => _points.Count;

        public Point3d this[int index] => _points[index];

        public IEnumerator GetEnumerator() => _points.GetEnumerator();
    }
}
