/*
 * Builds the reduction options: a length, the stream to reduce to, and an alignment. On Load it
 * translates the texts, fills the defaults when there are products, and runs the same handler that
 * OnControlChange triggers. That handler binds a variation, clamps the length to the variation's A
 * range and adds A, STREAM and ROTATION to ReturnExtendedProperties. ChangeLanguage, LoadDefaults
 * and the revert step all rely on the alignment list keeping its left, centre, right order at
 * indexes 0 to 2.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace FenvoLin
{
    public class ucReduksiyon : BaseUserControl
    {
        private System.Windows.Forms.Label lblLenght;
        private System.Windows.Forms.TextBox txtA;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblNewStream;
        private System.Windows.Forms.ComboBox cmbStream;
        private System.Windows.Forms.Label lblAlign;
        private System.Windows.Forms.ComboBox cmbAlign;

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
            this.lblNewStream = new System.Windows.Forms.Label();
            this.cmbStream = new System.Windows.Forms.ComboBox();
            this.lblAlign = new System.Windows.Forms.Label();
            this.cmbAlign = new System.Windows.Forms.ComboBox();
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
            this.txtA.Location = new System.Drawing.Point(90, 8);
            this.txtA.Name = "txtA";
            this.txtA.Size = new System.Drawing.Size(46, 20);
            this.txtA.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(145, 11);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "mm";
            // 
            // lblNewStream
            // 
            this.lblNewStream.AutoSize = true;
            this.lblNewStream.Location = new System.Drawing.Point(7, 37);
            this.lblNewStream.Name = "lblNewStream";
            this.lblNewStream.Size = new System.Drawing.Size(65, 13);
            this.lblNewStream.TabIndex = 3;
            this.lblNewStream.Text = "New Stream";
            // 
            // cmbStream
            // 
            this.cmbStream.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStream.FormattingEnabled = true;
            this.cmbStream.Location = new System.Drawing.Point(90, 33);
            this.cmbStream.Name = "cmbStream";
            this.cmbStream.Size = new System.Drawing.Size(80, 21);
            this.cmbStream.TabIndex = 4;
            // 
            // lblAlign
            // 
            this.lblAlign.AutoSize = true;
            this.lblAlign.Location = new System.Drawing.Point(7, 63);
            this.lblAlign.Name = "lblAlign";
            this.lblAlign.Size = new System.Drawing.Size(53, 13);
            this.lblAlign.TabIndex = 5;
            this.lblAlign.Text = "Alignment";
            // 
            // cmbAlign
            // 
            this.cmbAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAlign.FormattingEnabled = true;
            this.cmbAlign.Items.AddRange(new object[] {
            "Left",
            "Center",
            "Right"});
            this.cmbAlign.Location = new System.Drawing.Point(90, 59);
            this.cmbAlign.Name = "cmbAlign";
            this.cmbAlign.Size = new System.Drawing.Size(80, 21);
            this.cmbAlign.TabIndex = 6;
            // 
            // ucReduksiyon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbAlign);
            this.Controls.Add(this.lblAlign);
            this.Controls.Add(this.cmbStream);
            this.Controls.Add(this.lblNewStream);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtA);
            this.Controls.Add(this.lblLenght);
            this.Name = "ucReduksiyon";
            this.Size = new System.Drawing.Size(380, 331);
            this.Load += new System.EventHandler(this.ucReduksiyon_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// This stays null, so Dispose passes straight on to the base class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ucReduksiyon()
        {
            InitializeComponent();
            // Every OnControlChange the base class raises reruns the handler, which checks the
            // values and adds the properties again.
            this.OnControlChange += new BaseUserControl.OnControlChangeDelegate(OnControlChanges);
        }

        public void ChangeLanguage()
        {
            lblLenght.Text = Util.GetAppResource("lblLenght", "");
            lblNewStream.Text = Util.GetAppResource("lblNewStream", "");
            lblAlign.Text = Util.GetAppResource("lblAlign", "");

            // Index 0, 1, 2 is ROTATION -1, 0, 1; the texts are refilled in place so the choice
            // stays.
            int selectedIndex = cmbAlign.SelectedIndex;
            cmbAlign.Items.Clear();
            cmbAlign.Items.Add(Util.GetAppResource("left", ""));
            cmbAlign.Items.Add(Util.GetAppResource("center", ""));
            cmbAlign.Items.Add(Util.GetAppResource("right", ""));
            // When nothing was chosen yet, selectedIndex is -1, which a ComboBox accepts as no
            // selection.
            cmbAlign.SelectedIndex = selectedIndex;
        }

        private void ucReduksiyon_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
            // LoadDefaults reads the first product, so it runs only when at least one product
            // exists.
            if (Products.Count > 0)
                LoadDefaults();
            else
                MessageBox.Show("ucReduksiyon:CantLoadProducts", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // The handler runs even after the error, so BindVariation decides whether any property
            // is added.
            OnControlChanges(sender, e);
        }

        private void LoadDefaults()
        {
            // Centre, which is sent as ROTATION 0.
            cmbAlign.SelectedIndex = 1;

            // The streams it can reduce to: every other stream the products come in, largest
            // first, starting at the first one below the current stream.
            var streams = Products.SelectMany(c => c.Variations).Select(c => c.Stream)
                .Where(c => !c.Equals(this.Stream)).Distinct().OrderByDescending(c => c).ToList();
            cmbStream.Items.Clear();
            foreach (int stream in streams)
            {
                // Each stream number is shown as the name of a Stream with that Value, and STREAM
                // later sends this shown name.
                cmbStream.Items.Add(new Stream() { Value = stream }.Name);
            }
            if (cmbStream.Items.Count > 0)
                cmbStream.SelectedIndex = Math.Max(0, streams.FindIndex(c => c < this.Stream));

            // A first product with no variations gives null here and shows the error instead.
            ProductVariation prdVariation = Products.FirstOrDefault().Variations.FirstOrDefault();

            if (prdVariation != null)
            {
                txtA.Text = prdVariation.Default.A.ToString();
            }
            else
                MessageBox.Show("ucReduksiyon:CantLoadVariation", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void OnControlChanges(object sender, EventArgs args)
        {
            // Reverting puts the narrower run flush with the other side.
            if (IsReverted && cmbAlign.SelectedIndex != 1)
            {
                // Index 0 becomes 2 and index 2 becomes 0, so left and right swap.
                cmbAlign.SelectedIndex = 2 - cmbAlign.SelectedIndex;
            }

            ProductVariation variation = BindVariation();
            if (variation != null)
            {
                // The corrected length is written back, so the box shows the value that is sent as
                // A.
                txtA.Text = new SizeCorrection(variation.Min.A, variation.Max.A, txtA.Text.ToInt32()).DoCorrection().ToString();

                ReturnExtendedProperties.Add(new NamedProperty("A", txtA.Text.ToInt32()));
                // The list is empty when the products come in no other stream, and STREAM is then
                // left out.
                if (cmbStream.SelectedItem != null)
                {
                    ReturnExtendedProperties.Add(new NamedProperty("STREAM", cmbStream.SelectedItem.ToString()));
                }
                // Left keeps the side the Z offset's "left" turns to (box +Y) flush, right
                // the other side, centre keeps both halves centred.
                ReturnExtendedProperties.Add(new NamedProperty("ROTATION", cmbAlign.SelectedIndex - 1));
            }
        }
    }
}
