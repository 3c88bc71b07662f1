/*
 * A serializable stream entry with derived display text and file names. Name formats Value, so 630
 * gives "630 A". FeedFile and ProfileFile build DXF file names from Weight, so 40 gives
 * "Pano40.dxf" and "40.dxf". GetBodyColor maps the Color text to a drawing color.
 */
namespace FenvoLin
{
    using System;

    [Serializable]
    public class Stream
    {
        public int Value { get; set; }

        public int Weight { get; set; }

        public int Height { get; set; }

        public string Color { get; set; }

        public string Name
        {
            get
            {
                return string.Format("{0} A",Value);
            }
        }

        public string FeedFile {
            get {
                return string.Format("Pano{0}.dxf", Weight);
            }
        }

        public string ProfileFile
        {
            get
            {
                return string.Format("{0}.dxf", Weight);
            }
        }

        public System.Drawing.Color GetBodyColor
        {
            get {
                // Matching is case-sensitive. Only "Yellow" and "Red" are recognised, and any
                // other text, null included, gives LightGreen.
                switch (this.Color) {
                    case "Yellow":
                        return System.Drawing.Color.Yellow;
                    case "Red":
                        return System.Drawing.Color.Red;
                    default:
                        return System.Drawing.Color.LightGreen;
                }
            }
        }
    }
}
