/*
 * A serializable product series. Its code and name start as empty strings rather than null, and
 * its list of Conductive entries starts empty.
 */
namespace FenvoLin
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class ProductSerie
    {
        public ProductSerie()
        {
            this.Code = "";
            this.Name = "";
            this.Conductives = new List<Conductive>();
        }

        public string Code { get; set; }

        public string Name { get; set; }

        public List<Conductive> Conductives { get; set; }
    }
}
