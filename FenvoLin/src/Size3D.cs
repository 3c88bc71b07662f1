namespace FenvoLin
{
    using System;

    /// <summary>
    /// A product's three sizes (limbs A, B and C, in mm), as kept in the XML data files.
    /// </summary>
    [Serializable]
    public class Size3D
    {
        public Size3D()
        {
        }

        public Size3D(double a, double b, double c)
        {
            this.A = a;
            this.B = b;
            this.C = c;
        }

        public double A { get; set; }

        public double B { get; set; }

        public double C { get; set; }
    }
}
