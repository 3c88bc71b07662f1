/*
 * Base control for the horizontal T piece and the controls derived from it: a direction pair plus
 * the lengths of limbs A and B. On Load it calls the virtual ChangeLanguage and LoadDefaults, so
 * subclass overrides run, and then the change handler. The handler flips the direction when
 * IsReverted is set, binds a variation, and lets the virtual AddProperties and AddSizes chain
 * append to ReturnExtendedProperties. Subclasses build their extra rows in their own constructors
 * and add them through AddScaled.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FenvoLin
{
    public class ucYatayTEleman : BaseUserControl
    {
        private System.Windows.Forms.Label lblDirection;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rd1;
        private System.Windows.Forms.RadioButton rd2;
        private System.Windows.Forms.Label lblA;
        private System.Windows.Forms.TextBox txtA;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblB;
        private System.Windows.Forms.TextBox txtB;
        private System.Windows.Forms.Label label3;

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
            this.lblDirection = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rd1 = new System.Windows.Forms.RadioButton();
            this.rd2 = new System.Windows.Forms.RadioButton();
            this.lblA = new System.Windows.Forms.Label();
            this.txtA = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblB = new System.Windows.Forms.Label();
            this.txtB = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDirection
            // 
            this.lblDirection.AutoSize = true;
            this.lblDirection.Location = new System.Drawing.Point(7, 11);
            this.lblDirection.Name = "lblDirection";
            this.lblDirection.Size = new System.Drawing.Size(49, 13);
            this.lblDirection.TabIndex = 0;
            this.lblDirection.Text = "Direction";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rd2);
            this.panel1.Controls.Add(this.rd1);
            this.panel1.Location = new System.Drawing.Point(90, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(114, 24);
            this.panel1.TabIndex = 1;
            // 
            // rd1
            // 
            this.rd1.AutoSize = true;
            this.rd1.Checked = true;
            this.rd1.Location = new System.Drawing.Point(3, 3);
            this.rd1.Name = "rd1";
            this.rd1.Size = new System.Drawing.Size(43, 17);
            this.rd1.TabIndex = 2;
            this.rd1.TabStop = true;
            this.rd1.Text = "Left";
            this.rd1.UseVisualStyleBackColor = true;
            // 
            // rd2
            // 
            this.rd2.AutoSize = true;
            this.rd2.Location = new System.Drawing.Point(58, 3);
            this.rd2.Name = "rd2";
            this.rd2.Size = new System.Drawing.Size(50, 17);
            this.rd2.TabIndex = 3;
            this.rd2.Text = "Right";
            this.rd2.UseVisualStyleBackColor = true;
            // 
            // lblA
            // 
            this.lblA.AutoSize = true;
            this.lblA.Location = new System.Drawing.Point(7, 37);
            this.lblA.Name = "lblA";
            this.lblA.Size = new System.Drawing.Size(39, 13);
            this.lblA.TabIndex = 4;
            this.lblA.Text = "A Limb";
            // 
            // txtA
            // 
            this.txtA.Location = new System.Drawing.Point(90, 34);
            this.txtA.Name = "txtA";
            this.txtA.Size = new System.Drawing.Size(46, 20);
            this.txtA.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(145, 37);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "mm";
            // 
            // lblB
            // 
            this.lblB.AutoSize = true;
            this.lblB.Location = new System.Drawing.Point(7, 63);
            this.lblB.Name = "lblB";
            this.lblB.Size = new System.Drawing.Size(39, 13);
            this.lblB.TabIndex = 7;
            this.lblB.Text = "B Limb";
            // 
            // txtB
            // 
            this.txtB.Location = new System.Drawing.Point(90, 60);
            this.txtB.Name = "txtB";
            this.txtB.Size = new System.Drawing.Size(46, 20);
            this.txtB.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(145, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "mm";
            // 
            // ucYatayTEleman
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtB);
            this.Controls.Add(this.lblB);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtA);
            this.Controls.Add(this.lblA);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblDirection);
            this.Name = "ucYatayTEleman";
            this.Size = new System.Drawing.Size(380, 331);
            this.Load += new System.EventHandler(this.ucYatayTEleman_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// This stays null, so Dispose passes straight on to the base class.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ucYatayTEleman()
        {
            InitializeComponent();
            // Every OnControlChange the base class raises reruns the handler below.
            this.OnControlChange += new BaseUserControl.OnControlChangeDelegate(OnControlChanges);
        }

        /// <summary>
        /// Adds controls that a subclass laid out for the designer's 6x13 font, scaled as
        /// InitializeComponent scaled this control's own to the current font.
        /// </summary>
        protected void AddScaled(params Control[] controls)
        {
            // Example: with current dimensions of 8x16, the factor is about 1.33 by 1.23, so a
            // control placed at (7, 115) moves to about (9, 142).
            SizeF factor = new SizeF(CurrentAutoScaleDimensions.Width / 6F, CurrentAutoScaleDimensions.Height / 13F);
            foreach (Control control in controls)
            {
                control.Scale(factor);
                Controls.Add(control);
            }
        }

        /// <summary>
        /// Whether the two directions are up/down (Y/Yn) rather than left/right (X/Xn).
        /// </summary>
        protected virtual bool IsVertical { get { return false; } }

        public virtual void ChangeLanguage()
        {
            lblDirection.Text = Util.GetAppResource("lblDirection", "");
            // rd1 is always the first direction: up or left. The button text and the DIRECTION
            // value both follow IsVertical.
            rd1.Text = Util.GetAppResource(IsVertical ? "up" : "left", "");
            rd2.Text = Util.GetAppResource(IsVertical ? "down" : "right", "");
            lblA.Text = Util.GetAppResource("lblA", "");
            lblB.Text = Util.GetAppResource("lblB", "");
        }

        private void ucYatayTEleman_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
            if (Products.Count > 0)
                LoadDefaults();
            else
                MessageBox.Show(GetType().Name + ":CantLoadProducts", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            OnControlChanges(sender, e);
        }

        protected virtual void LoadDefaults()
        {
            rd1.Checked = true;

            // Products has at least one entry here. A first product with no variations gives null
            // and shows the error.
            ProductVariation prdVariation = Products.FirstOrDefault().Variations.FirstOrDefault();

            if (prdVariation != null)
            {
                txtA.Text = prdVariation.Default.A.ToString();
                txtB.Text = prdVariation.Default.B.ToString();
            }
            else
                MessageBox.Show(GetType().Name + ":CantLoadVariation", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void OnControlChanges(object sender, EventArgs args)
        {
            if (IsReverted)
            {
                // Both buttons sit in one panel, so checking one clears the other. The else if
                // keeps the swap from being undone at once.
                if (rd1.Checked)
                    rd2.Checked = true;
                else if (rd2.Checked)
                    rd1.Checked = true;
            }

            ProductVariation variation = BindVariation();
            // With no bound variation, nothing is added and the boxes keep their unclamped text.
            if (variation != null)
                AddProperties(variation);
        }

        /// <summary>
        /// Adds the sizes, then the direction, after STOCKCODE, ORDERCODE and WEIGHT.
        /// </summary>
        protected virtual void AddProperties(ProductVariation variation)
        {
            // Sizes come first, so ucYatayDonus sends A, B, ANGLE, then DIRECTION.
            AddSizes(variation);
            if (IsVertical)
                ReturnExtendedProperties.Add(new NamedProperty("DIRECTION", rd1.Checked ? LineDirection.Y : LineDirection.Yn));
            else
                ReturnExtendedProperties.Add(new NamedProperty("DIRECTION", rd1.Checked ? LineDirection.X : LineDirection.Xn));
        }

        /// <summary>
        /// Clamps each size to the variation's range and adds it.
        /// </summary>
        protected virtual void AddSizes(ProductVariation variation)
        {
            // Each limb is clamped and written back before it is read.
            txtA.Text = new SizeCorrection(variation.Min.A, variation.Max.A, txtA.Text.ToInt32()).DoCorrection().ToString();
            txtB.Text = new SizeCorrection(variation.Min.B, variation.Max.B, txtB.Text.ToInt32()).DoCorrection().ToString();

            // Reads the corrected text, so the values sent always lie within the variation's
            // range.
            ReturnExtendedProperties.Add(new NamedProperty("A", txtA.Text.ToInt32()));
            ReturnExtendedProperties.Add(new NamedProperty("B", txtB.Text.ToInt32()));
        }
    }
}
