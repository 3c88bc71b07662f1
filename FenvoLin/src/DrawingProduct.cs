/*
 * A product placed in a drawing. It holds catalogue data as strings, its size, angle, direction,
 * weight and quantity, and the AutoCAD solid, outboxes, other entities and points that make it up.
 * Equals compares only the descriptive fields, not the drawn geometry.
 */
namespace FenvoLin
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.Geometry;
    using System;
    using System.Collections.Generic;

    public class DrawingProduct
    {
        /// <summary>
        /// Both lists start empty, so callers can add outboxes and extra entities without a null
        /// check.
        /// </summary>
        public DrawingProduct()
        {
            this.Outboxes = new List<Polyline3d>();
            this.OtherObjects = new List<Entity>();
        }

        public string Serie { get; set; }

        public string Conductive { get; set; }

        public string Stream { get; set; }

        public string StockCode { get; set; }

        public string OrderCode { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public ProductType Type { get; set; }

        public Size3D Size { get; set; }

        public int Angle { get; set; }

        public double Weight { get; set; }

        public int Quantity { get; set; }

        public LineDirection Direction { get; set; }

        public Solid3d ProductObject { get; set; }

        public List<Polyline3d> Outboxes { get; set; }

        public MainBox3D Mainbox { get; set; }

        public Point3d StartPosition { get; set; }

        public Point3d Position { get; set; }

        public List<Entity> OtherObjects { get; set; }

        /// <summary>
        /// Two products are equal when angle, stream, direction, description, the three size
        /// values, serie, conductive, order code, stock code, name, type and weight all match.
        /// Quantity, both positions, Mainbox and the drawn objects are ignored, so two placements
        /// of the same catalogue item compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The cast throws for an object of another type, and a null argument or a null Size on
            // either side makes the property reads throw.
            DrawingProduct x = (DrawingProduct)obj;
            if (!(x.Angle == this.Angle))
            {
                return false;
            }

            if (!(x.Stream == this.Stream))
            {
                return false;
            }

            if (!(x.Direction == this.Direction))
            {
                return false;
            }

            if (!(x.Description == this.Description))
            {
                return false;
            }

            if (!(x.Size.A == this.Size.A))
            {
                return false;
            }

            if (!(x.Size.B == this.Size.B))
            {
                return false;
            }

            if (!(x.Size.C == this.Size.C))
            {
                return false;
            }

            if (!(x.Serie == this.Serie))
            {
                return false;
            }

            if (!(x.Conductive == this.Conductive))
            {
                return false;
            }

            if (!(x.OrderCode == this.OrderCode))
            {
                return false;
            }

            if (!(x.StockCode == this.StockCode))
            {
                return false;
            }

            if (!(x.Name == this.Name))
            {
                return false;
            }

            if (!(x.Type == this.Type))
            {
                return false;
            }

            // Weight is compared with exact double equality, so values that differ only by
            // rounding count as different.
            if (!(x.Weight == this.Weight))
            {
                return false;
            }

            return true;
        }
    }
}
