/*
 * Lets the user pick a direction, the A, B and C limb sizes and an angle for a product taken from
 * Products. The choice is published through ReturnProduct and ReturnExtendedProperties. On load,
 * the control translates its labels, fills defaults from the first product's first variation, and
 * then runs OnControlChanges, which the base class's OnControlChange event also triggers. Each run
 * picks the product whose body rotation matches the direction and the variation for the current
 * Stream. It passes each size through SizeCorrection against that variation's limits and rebuilds
 * the property list.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;


namespace FenvoLin
{
    public partial class ucYatayZOfset : BaseUserControl
    {
        public ucYatayZOfset()
        {
            InitializeComponent();
            // Makes the base class's change event recompute the selection and the published
            // properties.
            OnControlChange += new OnControlChangeDelegate(OnControlChanges);
        }

        public void ChangeLanguage()
        {
            this.lblDirection.Text = Util.GetAppResource("lblDirection", "");
            this.rd1.Text = Util.GetAppResource("left", "");
            this.rd2.Text = Util.GetAppResource("right", "");
            this.lblA.Text = Util.GetAppResource("lblA", "");
            this.lblB.Text = Util.GetAppResource("lblB", "");
            this.lblC.Text = Util.GetAppResource("lblC", "");
            this.lblAngle.Text = Util.GetAppResource("lblAngle", "");
        }

        private void ucYatayZOfset_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
            if (Products.Count > 0)
            {
                LoadDefaults();
            }
            else
            {
                MessageBox.Show("ucYatayZOfset:CantLoadProducts", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Runs even when no products are loaded. ReturnProduct then ends up null and the
            // property list stays empty.
            OnControlChanges(sender, e);
        }

        private void LoadDefaults()
        {
            rd1.Checked = true;

            if (Products.Count > 0)
            {
                // Defaults come from the first product's first variation, whatever the direction
                // or Stream.
                var prdVariation = Products.FirstOrDefault().Variations.FirstOrDefault();
                if (prdVariation != null)
                {
                    txtA.Text = prdVariation.Default.A.ToString();
                    txtB.Text = prdVariation.Default.B.ToString();
                    txtC.Text = prdVariation.Default.C.ToString();
                    txtAngle.Text = "90";
                }
                else
                {
                    MessageBox.Show("ucYatayZOfset:CantLoadVariation", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void OnControlChanges(object sender, EventArgs args)
        {
            // While IsReverted is set, every run swaps the selected direction, so two runs in a
            // row restore the original choice.
            if (IsReverted)
            {
                if (rd1.Checked)
                {
                    rd2.Checked = true;
                }
                else if (rd2.Checked)
                {
                    rd1.Checked = true;
                }
            }

            // Cleared first so that entries from an earlier run never remain. If no product or
            // variation matches, the list stays empty.
            ReturnExtendedProperties.Clear();

            if (rd1.Checked)
            {
                // FirstOrDefault leaves ReturnProduct null when no product has a matching
                // rotation.
                ReturnProduct = Products.FirstOrDefault(c => c.BodyRotation.Equals(ProductBodyRotation.LEFT));
            }
            else if (rd2.Checked)
            {
                ReturnProduct = Products.FirstOrDefault(c => c.BodyRotation.Equals(ProductBodyRotation.RIGHT));
            }

            if (ReturnProduct != null)
            {
                var productVariation = ReturnProduct.Variations.FirstOrDefault(c => c.Stream.Equals(this.Stream));
                if (productVariation != null)
                {
                    // Each limb size goes through SizeCorrection with that limb's Min and Max from
                    // the variation, and the result is written back. The text boxes therefore show
                    // the same values that are published below.
                    txtA.Text = new SizeCorrection(productVariation.Min.A, productVariation.Max.A, txtA.Text.ToInt32()).DoCorrection().ToString();
                    txtB.Text = new SizeCorrection(productVariation.Min.B, productVariation.Max.B, txtB.Text.ToInt32()).DoCorrection().ToString();
                    txtC.Text = new SizeCorrection(productVariation.Min.C, productVariation.Max.C, txtC.Text.ToInt32()).DoCorrection().ToString();
                    // The angle uses the fixed bounds 90 and 179 rather than limits from the
                    // variation.
                    txtAngle.Text = new SizeCorrection(90, 179, txtAngle.Text.ToInt32()).DoCorrection().ToString();


                    ReturnExtendedProperties.Add(new NamedProperty("STOCKCODE", productVariation.StockCode));
                    ReturnExtendedProperties.Add(new NamedProperty("ORDERCODE", productVariation.OrderCode));
                    ReturnExtendedProperties.Add(new NamedProperty("WEIGHT", productVariation.Weight));
                    // Read from the corrected text, so these match what the user now sees.
                    ReturnExtendedProperties.Add(new NamedProperty("A", txtA.Text.ToInt32()));
                    ReturnExtendedProperties.Add(new NamedProperty("B", txtB.Text.ToInt32()));
                    ReturnExtendedProperties.Add(new NamedProperty("C", txtC.Text.ToInt32()));
                    ReturnExtendedProperties.Add(new NamedProperty("ANGLE", txtAngle.Text.ToInt32()));

                    if (rd1.Checked)
                    {
                        // Left is published as LineDirection.X and right as LineDirection.Xn.
                        ReturnExtendedProperties.Add(new NamedProperty("DIRECTION", LineDirection.X));
                    }
                    else if (rd2.Checked)
                    {
                        ReturnExtendedProperties.Add(new NamedProperty("DIRECTION", LineDirection.Xn));
                    }
                }
            }
        }
    }
}
