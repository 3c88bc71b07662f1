using System;
using System.Windows.Forms;

namespace FenvoLin
{
    public class ucCikisKutusu : BaseUserControl
    {
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox txtDesc;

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
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(7, 11);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(60, 13);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "Description";
            // 
            // txtDesc
            // 
            this.txtDesc.Location = new System.Drawing.Point(10, 30);
            this.txtDesc.Multiline = true;
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Size = new System.Drawing.Size(200, 60);
            this.txtDesc.TabIndex = 1;
            // 
            // ucCikisKutusu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtDesc);
            this.Controls.Add(this.lblDescription);
            this.Name = "ucCikisKutusu";
            this.Size = new System.Drawing.Size(380, 331);
            this.Load += new System.EventHandler(this.ucCikisKutusu_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        public ucCikisKutusu()
        {
            InitializeComponent();
            this.OnControlChange += new BaseUserControl.OnControlChangeDelegate(OnControlChanges);
        }

        public void ChangeLanguage()
        {
            lblDescription.Text = Util.GetAppResource("lblDescription", "");
        }

        private void ucCikisKutusu_Load(object sender, EventArgs e)
        {
            ChangeLanguage();
            if (Products.Count == 0)
                MessageBox.Show("ucCikisKutusu:CantLoadProducts", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            OnControlChanges(sender, e);
        }

        private void OnControlChanges(object sender, EventArgs args)
        {
            if (BindVariation() != null)
                ReturnExtendedProperties.Add(new NamedProperty("DESC", txtDesc.Text));
        }
    }
}
