/*
 * A serializable size variant of a product: order and stock codes, a stream value, a weight, and
 * default, minimum and maximum sizes. The constructor sets empty codes, a stream of 500, zero
 * weight and three new sizes, so none of them start null. Clone copies every value.
 */
namespace FenvoLin
{
    using System;

    [Serializable]
    public class ProductVariation
    {
        public ProductVariation()
        {
            this.OrderCode = "";
            this.StockCode = "";
            this.Stream = 500;
            this.Weight = 0;
            this.Default = new Size3D();
            this.Min = new Size3D();
            this.Max = new Size3D();
        }

        public string OrderCode { get; set; }

        public string StockCode { get; set; }

        public int Stream { get; set; }

        public double Weight { get; set; }

        public Size3D Default { get; set; }

        public Size3D Min { get; set; }

        public Size3D Max { get; set; }

        /// <summary>
        /// The sizes are rebuilt from their A, B and C values, so editing a clone's Default, Min or
        /// Max does not change this variation.
        /// </summary>
        public ProductVariation Clone()
        {
            return new ProductVariation()
            {
                OrderCode = this.OrderCode,
                StockCode = this.StockCode,
                Stream = this.Stream,
                Weight = this.Weight,
                Default = new Size3D { A = this.Default.A, B = this.Default.B, C = this.Default.C },
                Min = new Size3D { A = this.Min.A, B = this.Min.B, C = this.Min.C },
                Max = new Size3D { A = this.Max.A, B = this.Max.B, C = this.Max.C },
            };
        }
    }
}
