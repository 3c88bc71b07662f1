/*
 * Holds a serializable product description and its list of variations. Clone copies the scalar
 * fields and builds a fresh variations list, so the copy's list can change without touching the
 * original's.
 */
namespace FenvoLin
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class Product
    {
        /// <summary>
        /// New products start with group "GS", AL conductive, an empty name, PanoUstu type and an
        /// empty, non-null variations list.
        /// </summary>
        public Product()
        {
            this.Group = "GS";
            this.Conductive = ConductiveType.AL;
            this.Name = "";
            this.Type = ProductType.PanoUstu;
            this.Variations = new List<ProductVariation>();
        }

        public string Group { get; set; }

        public ConductiveType Conductive { get; set; }

        public string Name { get; set; }

        public ProductType Type { get; set; }

        public ProductBodyRotation BodyRotation { get; set; }

        public List<ProductVariation> Variations { get; set; }

        public Product Clone()
        {
            return new Product()
            {
                Group = this.Group,
                Conductive = this.Conductive,
                Name = this.Name,
                Type = this.Type,
                BodyRotation = this.BodyRotation,
                Variations = this.CloneVariations(),
            };
        }

        /// <summary>
        /// Each variation goes through its own Clone; Variations must be non-null here, since
        /// foreach over null throws NullReferenceException.
        /// </summary>
        private List<ProductVariation> CloneVariations()
        {
            var cloneVariation = new List<ProductVariation>();
            foreach (var variation in this.Variations)
            {
                cloneVariation.Add(variation.Clone());
            }

            return cloneVariation;
        }
    }
}
