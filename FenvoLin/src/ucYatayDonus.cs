/*
 * Adds an angle from 90 to 179 degrees to the horizontal T piece. The constructor scales the angle
 * row and adds it below limb B. The overrides extend the base steps for language, defaults and
 * sizes. Because AddSizes clamps the angle after the limbs, ANGLE follows A and B.
 */
namespace FenvoLin
{
    /// <summary>
    /// The horizontal turn: the T piece's direction and limbs plus the angle (90..179).
    /// </summary>
    public class ucYatayDonus : ucYatayTEleman
    {
        private System.Windows.Forms.Label lblAngle;
        private System.Windows.Forms.TextBox txtAngle;
        private System.Windows.Forms.Label label8;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblAngle = new System.Windows.Forms.Label();
            this.txtAngle = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblAngle
            // 
            this.lblAngle.AutoSize = true;
            this.lblAngle.Location = new System.Drawing.Point(7, 89);
            this.lblAngle.Name = "lblAngle";
            this.lblAngle.Size = new System.Drawing.Size(34, 13);
            this.lblAngle.TabIndex = 10;
            this.lblAngle.Text = "Angle";
            // 
            // txtAngle
            // 
            this.txtAngle.Location = new System.Drawing.Point(90, 86);
            this.txtAngle.Name = "txtAngle";
            this.txtAngle.Size = new System.Drawing.Size(46, 20);
            this.txtAngle.TabIndex = 11;
            this.txtAngle.Text = "90";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(145, 89);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(11, 13);
            this.label8.TabIndex = 12;
            this.label8.Text = "°";
            // 
            // ucYatayDonus
            // 
            this.Name = "ucYatayDonus";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public ucYatayDonus()
        {
            InitializeComponent();
            // The designer placed this row for the 6x13 font, so it is scaled like the inherited
            // rows.
            AddScaled(label8, txtAngle, lblAngle);
        }

        public override void ChangeLanguage()
        {
            base.ChangeLanguage();
            lblAngle.Text = Util.GetAppResource("lblAngle", "");
        }

        protected override void LoadDefaults()
        {
            base.LoadDefaults();
            // Matches the designer text and the lower bound.
            txtAngle.Text = "90";
        }

        protected override void AddSizes(ProductVariation variation)
        {
            base.AddSizes(variation);
            // The range is fixed here rather than taken from the variation. The corrected angle is
            // written back before it is read as ANGLE.
            txtAngle.Text = new SizeCorrection(90, 179, txtAngle.Text.ToInt32()).DoCorrection().ToString();
            ReturnExtendedProperties.Add(new NamedProperty("ANGLE", txtAngle.Text.ToInt32()));
        }
    }
}
