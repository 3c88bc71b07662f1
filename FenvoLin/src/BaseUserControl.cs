namespace FenvoLin
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// The base of the product editors: it gets the products and stream to choose from and hands
    /// back the chosen product with its properties.
    /// </summary>
    public class BaseUserControl : UserControl
    {
        public delegate void OnControlChangeDelegate(object sender, EventArgs args);

        public event OnControlChangeDelegate OnControlChange;

        private List<Product> _products = new List<Product>();
        private List<NamedProperty> _returnExtendedProperties = new List<NamedProperty>();

        public List<Product> Products
        {
            get { return _products; }
            set { _products = value ?? new List<Product>(); }
        }

        /// <summary>
        /// The stream value (ProductVariation.Stream) the editor works for.
        /// </summary>
        public int Stream { get; set; }

        /// <summary>
        /// When set, the editor turns its side round on the next BindValues.
        /// </summary>
        public bool IsReverted { get; set; }

        public Product ReturnProduct { get; set; }

        public List<NamedProperty> ReturnExtendedProperties
        {
            get { return _returnExtendedProperties; }
            set { _returnExtendedProperties = value ?? new List<NamedProperty>(); }
        }

        /// <summary>
        /// Raises OnControlChange, so the editor fills ReturnProduct and ReturnExtendedProperties.
        /// </summary>
        public void BindValues()
        {
            OnControlChange?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sets ReturnProduct to the first product with a variation for Stream and refills
        /// ReturnExtendedProperties with that variation's STOCKCODE, ORDERCODE and WEIGHT. Returns the
        /// variation, or null (the list left empty) when there is none.
        /// </summary>
        protected ProductVariation BindVariation()
        {
            ReturnExtendedProperties.Clear();
            ReturnProduct = Products.FirstOrDefault(c => c.Variations.Any(d => d.Stream.Equals(this.Stream)));
            if (ReturnProduct == null)
                return null;

            ProductVariation variation = ReturnProduct.Variations.FirstOrDefault(c => c.Stream.Equals(this.Stream));
            if (variation != null)
            {
                ReturnExtendedProperties.Add(new NamedProperty("STOCKCODE", variation.StockCode));
                ReturnExtendedProperties.Add(new NamedProperty("ORDERCODE", variation.OrderCode));
                ReturnExtendedProperties.Add(new NamedProperty("WEIGHT", variation.Weight));
            }
            return variation;
        }
    }
}
