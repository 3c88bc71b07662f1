/*
 * Extends the horizontal turn with a body rotation chosen from 0, 90, 180 and 270. The constructor
 * adds the rotation row under the inherited rows. Each override runs the base step first, so the
 * rotation is translated, set to its default and reported after the turn's own values.
 */
namespace FenvoLin
{
    /// <summary>
    /// The horizontal panel-top connection: the turn plus the body rotation (0, 90, 180, 270).
    /// </summary>
    public class ucPanoUstuYatay : ucYatayDonus
    {
        private System.Windows.Forms.Label lblBodyRotation;
        private System.Windows.Forms.ComboBox cmbBodyRotation;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblBodyRotation = new System.Windows.Forms.Label();
            this.cmbBodyRotation = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblBodyRotation
            // 
            this.lblBodyRotation.AutoSize = true;
            this.lblBodyRotation.Location = new System.Drawing.Point(7, 115);
            this.lblBodyRotation.Name = "lblBodyRotation";
            this.lblBodyRotation.Size = new System.Drawing.Size(74, 13);
            this.lblBodyRotation.TabIndex = 13;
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
            this.cmbBodyRotation.Location = new System.Drawing.Point(90, 111);
            this.cmbBodyRotation.Name = "cmbBodyRotation";
            this.cmbBodyRotation.Size = new System.Drawing.Size(46, 21);
            this.cmbBodyRotation.TabIndex = 14;
            // 
            // ucPanoUstuYatay
            // 
            this.Name = "ucPanoUstuYatay";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public ucPanoUstuYatay()
        {
            InitializeComponent();
            // This InitializeComponent never adds its controls, so AddScaled fits them to the
            // current font and adds them.
            AddScaled(cmbBodyRotation, lblBodyRotation);
        }

        public override void ChangeLanguage()
        {
            base.ChangeLanguage();
            lblBodyRotation.Text = Util.GetAppResource("lblBodyRotation", "");
        }

        protected override void LoadDefaults()
        {
            base.LoadDefaults();
            cmbBodyRotation.SelectedIndex = 0;
        }

        protected override void AddProperties(ProductVariation variation)
        {
            base.AddProperties(variation);
            // Because the base runs first, BODYROTATION follows A, B, ANGLE and DIRECTION. The
            // item text is the degree count, so index 0 sends 0.
            ReturnExtendedProperties.Add(new NamedProperty("BODYROTATION", cmbBodyRotation.Text.ToInt32()));
        }
    }
}
