using System;
using System.Linq;
using System.Windows.Forms;

namespace FenvoLin
{
    public class ucPanoUstu : BaseUserControl
    {
        private System.Windows.Forms.Label lblLenght;
        private System.Windows.Forms.TextBox txtA;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblBodyRotation;
        private System.Windows.Forms.ComboBox cmbBodyRotation;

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
            this.lblBodyRotation = new System.Windows.Forms.Label();
            this.cmbBodyRotation = new System.Windows.Forms.ComboBox();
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
            // lblBodyRotation
            // 
            this.lblBodyRotation.AutoSize = true;
            this.lblBodyRotation.Location = new System.Drawing.Point(7, 37);
            this.lblBodyRotation.Name = "lblBodyRotation";
            this.lblBodyRotation.Size = new System.Drawing.Size(74, 13);
            this.lblBodyRotation.TabIndex = 3;
            this.lblBodyRotation.Text = "Body Rotation";
            // 
            // cmbBodyRotation
            // 
            this.cmbBodyRotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBodyRotation.FormattingEnabled = true;
            this.cmbBodyRotation.Items.AddRange(new object[] {
            "0",
            "90",
            "180",
            "270"});
            this.cmbBodyRotation.Location = new System.Drawing.Point(90, 33);
            this.cmbBodyRotation.Name = "cmbBodyRotation";
            this.cmbBodyRotation.Size = new System.Drawing.Size(46, 21);
            this.cmbBodyRotation.TabIndex = 4;
            // 
            // ucPanoUstu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbBodyRotation);
            this.Controls.Add(this.lblBodyRotation);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtA);
            this.Controls.Add(this.lblLenght);
            this.Name = "ucPanoUstu";
            this.Size = new System.Drawing.Size(380, 331);
            this.Load += new System.EventHandler(this.ucPanoUstu_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        public ucPanoUstu()
        {
            InitializeComponent();
            this.OnControlChange += new BaseUserControl.OnControlChangeDelegate(OnControlChanges);
        }

        public void ChangeLanguage()
        {
            lblLenght.Text = Util.GetAppResource("lblLenght", "");
            lblBodyRotation.Text = Util.GetAppResource("lblBodyRotation", "");
        }

        private void ucPanoUstu_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
            if (Products.Count > 0)
                LoadDefaults();
            else
                MessageBox.Show("ucPanoUstu:CantLoadProducts", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            OnControlChanges(sender, e);
        }

        private void LoadDefaults()
        {
            cmbBodyRotation.SelectedIndex = 0;

            ProductVariation prdVariation = Products.FirstOrDefault().Variations.FirstOrDefault();

            if (prdVariation != null)
            {
                txtA.Text = prdVariation.Default.A.ToString();
            }
            else
                MessageBox.Show("ucPanoUstu:CantLoadVariation", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void OnControlChanges(object sender, EventArgs args)
        {
            ProductVariation variation = BindVariation();
            if (variation != null)
            {
                txtA.Text = new SizeCorrection(variation.Min.A, variation.Max.A, txtA.Text.ToInt32()).DoCorrection().ToString();

                ReturnExtendedProperties.Add(new NamedProperty("A", txtA.Text.ToInt32()));
                ReturnExtendedProperties.Add(new NamedProperty("BODYROTATION", cmbBodyRotation.Text.ToInt32()));
            }
        }
    }
}
