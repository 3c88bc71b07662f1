/*
 * User control with a single read-only length field, A, backed by the Products list from
 * BaseUserControl. On load it localizes the label, seeds A from the first variation of the first
 * product, then runs OnControlChanges. OnControlChanges also runs on every base OnControlChange
 * event. It picks the variation whose Stream equals this control's Stream, corrects A against that
 * variation's Min.A and Max.A, and rebuilds ReturnExtendedProperties.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace FenvoLin
{
    public class ucDikeyDilatasyon : BaseUserControl
    {
        private System.Windows.Forms.Label lblLenght;
        /// <summary>
        /// Disabled in the designer, so its value comes only from LoadDefaults and the correction
        /// in OnControlChanges.
        /// </summary>
        private System.Windows.Forms.TextBox txtA;
        private System.Windows.Forms.Label label4;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblLenght = new System.Windows.Forms.Label();
            this.txtA = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblLenght
            // 
            this.lblLenght.AutoSize = true;
            this.lblLenght.Location = new System.Drawing.Point(7, 11);
            this.lblLenght.Name = "lblLenght";
            this.lblLenght.Size = new System.Drawing.Size(40, 13);
            this.lblLenght.TabIndex = 0;
            this.lblLenght.Text = "Lenght";
            // 
            // txtA
            // 
            this.txtA.Enabled = false;
            this.txtA.Location = new System.Drawing.Point(66, 8);
            this.txtA.Name = "txtA";
            this.txtA.Size = new System.Drawing.Size(46, 20);
            this.txtA.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(121, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "mm";
            // 
            // ucDikeyDilatasyon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtA);
            this.Controls.Add(this.lblLenght);
            this.Name = "ucDikeyDilatasyon";
            this.Size = new System.Drawing.Size(380, 331);
            this.Load += new System.EventHandler(this.ucDikeyDilatasyon_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Stays null unless components are added, and Dispose only disposes it when it is
        /// non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ucDikeyDilatasyon()
        {
            InitializeComponent();
            // Reruns the product lookup and property rebuild whenever the base class raises a
            // control change.
            this.OnControlChange += new BaseUserControl.OnControlChangeDelegate(OnControlChanges);
        }
        public void ChangeLanguage()
        {
            lblLenght.Text = Util.GetAppResource("lblLenght", "");
        }
        private void ucDikeyDilatasyon_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
            if (Products.Count > 0)
                LoadDefaults();
            else
                MessageBox.Show("ucDikeyDilatasyon:CantLoadProducts", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Runs even when Products is empty; FirstOrDefault then yields null and
            // ReturnExtendedProperties stays empty.
            OnControlChanges(sender, e);
        }

        private void LoadDefaults()
        {
            // Needed because on an empty list FirstOrDefault returns null and reading its
            // Variations would throw.
            if (Products.Count == 0)
                return;

            // Defaults come from the first variation regardless of Stream; OnControlChanges later
            // corrects A against the Stream-matched one.
            ProductVariation prdVariation = Products.FirstOrDefault().Variations.FirstOrDefault();

            if (prdVariation != null)
            {
                txtA.Text = prdVariation.Default.A.ToString();
            }
            else
                MessageBox.Show("ucDikeyDilatasyon:CantLoadVariation", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void OnControlChanges(object sender, EventArgs args)
        {
            // Clearing first keeps properties from piling up across repeated change events.
            ReturnExtendedProperties.Clear();
            ReturnProduct = Products.FirstOrDefault(c => c.Variations.Any(d => d.Stream.Equals(this.Stream)));

            if (ReturnProduct != null)
            {
                // Same predicate as the product search, so within ReturnProduct this finds the
                // variation that qualified it.
                ProductVariation variation = ReturnProduct.Variations.FirstOrDefault(c => c.Stream.Equals(this.Stream));

                if (variation != null)
                {
                    txtA.Text = new SizeCorrection(variation.Min.A, variation.Max.A, txtA.Text.ToInt32()).DoCorrection().ToString();

                    ReturnExtendedProperties.Add(new NamedProperty("STOCKCODE", variation.StockCode));
                    ReturnExtendedProperties.Add(new NamedProperty("ORDERCODE", variation.OrderCode));
                    ReturnExtendedProperties.Add(new NamedProperty("WEIGHT", variation.Weight));
                    // Read after the correction above, so A reflects the corrected text rather
                    // than the raw input.
                    ReturnExtendedProperties.Add(new NamedProperty("A", txtA.Text.ToInt32()));

                }
            }

        }
    }
}
