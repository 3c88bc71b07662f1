using Autodesk.AutoCAD.Geometry;

namespace FenvoLin
{
    /// <summary>
    /// Yönü ve çizginin X ile açısı
    /// </summary>
    public class LineRotation
    {
        /// <summary>
        /// Yönü
        /// </summary>
        public LineDirection Direction { get; set; }
        /// <summary>
        /// X ile yapmış olduğu açı
        /// </summary>
        public double Angle { get; set; }
        /// <summary>
        /// Yön tespit edilemedi muhtemelen çizgi tanımsız
        /// </summary>
        public bool HasError { get; set; }
        /// <summary>
        /// Yön yatay "Left/Right"
        /// </summary>
        public bool IsHorizontal
        {
            get
            {
                // Both X and Xn count as horizontal, so the sign of the direction does not matter
                // here.
                return Direction == LineDirection.X || Direction == LineDirection.Xn ? true : false;
            }
        }
        /// <summary>
        /// Yön dikey "Up/Down"
        /// </summary>
        public bool IsVertical
        {
            get
            {
                // Both Y and Yn count as vertical; a direction that is neither leaves both flags
                // false.
                return Direction == LineDirection.Y || Direction == LineDirection.Yn ? true : false;
            }
        }
    }
}
