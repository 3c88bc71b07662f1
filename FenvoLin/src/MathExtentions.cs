using System;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace FenvoLin
{
    /// <summary>
    /// Helpers that treat a Point3d as a vector from the origin, so the same value serves as a
    /// point or a direction.
    /// </summary>
    public static class MathExtentions
    {
        /// <summary>
        /// İki vektörün skaler çarpımını alır
        /// </summary>
        public static double Scalar( Point3d line1, Point3d line2 )
        {
            return line1.X * line2.X + line1.Y * line2.Y + line1.Z * line2.Z;
        }

        /// <summary>
        /// Arccosinüs hesaplar
        /// </summary>
        public static double Arccos( double x )
        {
            // Arccos via arctangent: 2*Atan(1) is pi/2, so x=0 gives pi/2 and x=0.5 gives about
            // 1.047; x of exactly 1 or -1 divides by zero.
            return Math.Atan(-x / Math.Sqrt(-x * x + 1)) + 2 * Math.Atan(1);
        }

        /// <summary>
        /// İki nokta arasındaki mesafeyi hesaplar
        /// </summary>
        public static int TwoLineDistance(Point3d line1, Point3d line2)
        {
            // The distance is rounded to the nearest whole unit, so 3.4 becomes 3 and sub-unit
            // gaps read as zero.
            return Convert.ToInt32(Math.Sqrt(Math.Pow((line1.X - line2.X), 2) + Math.Pow((line1.Y - line2.Y), 2) + Math.Pow((line1.Z - line2.Z), 2)));
        }

        /// <summary>
        /// Başlangıç noktasından olan mesafeyi hesaplar
        /// </summary>
        public static double LineDistance( Point3d line1 )
        {
            return Math.Sqrt( Math.Pow( line1.X, 2 ) + Math.Pow( line1.Y, 2 ) + Math.Pow(line1.Z, 2) );
        }

        public static double EvenlyDivision( double number, double division)
        {
            // Subtracts the remainder: number 10, division 4 gives 10 - 2 = 8.
            return number - (number % division);
        }
    }
}
