/*
 * Plain data holders for automatic drawing: a product model that lists items, each with a
 * ProductType, a Size3D and a Point3d position, and a leg model that holds a length and a start
 * point.
 */
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;

namespace FenvoLin
{
    public class AutoDrawingProductModel
    {
        public List<AutoDrawingProductItem> Products { get; set; }

        /// <summary>
        /// Creates an empty list, so Products starts empty rather than null.
        /// </summary>
        public AutoDrawingProductModel()
        {
            this.Products = new List<AutoDrawingProductItem>();
        }
    }

    public class AutoDrawingProductItem
    {
        public ProductType Type { get; set; }

        public Size3D Size { get; set; }

        public Point3d Position { get; set; }

        public AutoDrawingProductItem()
        {

        }
    }

    public class AutoDrawingLegModel
    {
        public Double Lenght { get; set; }

        public Point3d StartPosition { get; set; }

        public AutoDrawingLegModel()
        {

        }
    }
}
