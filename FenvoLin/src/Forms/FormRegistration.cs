using System;
using System.Windows.Forms;

namespace FenvoLin.Forms
{
    /// <summary>
    /// Shows the machine's drive id and takes a licence key; RetVal is true once
    /// LicensingManager.SetLicence accepts the key.
    /// </summary>
    public class FormRegistration : Form
    {
        public bool RetVal = false;

        public FormRegistration()
        {
            InitializeComponent();
            ChangeLanguage();
            txtDriveId.Text = LicensingManager._driveId;
        }

        public void ChangeLanguage()
        {
            this.Text = Util.GetAppResource("regTitle", "Licence Registration");
            lblDriveId.Text = Util.GetAppResource("regDriveId", "Machine Code");
            lblKey.Text = Util.GetAppResource("regKey", "Licence Key");
            btnRegister.Text = Util.GetAppResource("regRegister", "Register");
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            bool accepted = false;
            try
            {
                accepted = LicensingManager.SetLicence(txtKey.Text.Trim());
            }
            catch (Exception)
            {
                accepted = false;
            }

            if (accepted)
            {
                RetVal = true;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show(Util.GetAppResource("regInvalidKey", "The licence key is not valid."), Util.GetAppResource("Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblDriveId = new System.Windows.Forms.Label();
            this.txtDriveId = new System.Windows.Forms.TextBox();
            this.lblKey = new System.Windows.Forms.Label();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.btnRegister = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDriveId
            // 
            this.lblDriveId.AutoSize = true;
            this.lblDriveId.Location = new System.Drawing.Point(12, 15);
            this.lblDriveId.Name = "lblDriveId";
            this.lblDriveId.Size = new System.Drawing.Size(74, 13);
            this.lblDriveId.TabIndex = 0;
            this.lblDriveId.Text = "Machine Code";
            // 
            // txtDriveId
            // 
            this.txtDriveId.Location = new System.Drawing.Point(110, 12);
            this.txtDriveId.Name = "txtDriveId";
            this.txtDriveId.ReadOnly = true;
            this.txtDriveId.Size = new System.Drawing.Size(230, 20);
            this.txtDriveId.TabIndex = 1;
            // 
            // lblKey
            // 
            this.lblKey.AutoSize = true;
            this.lblKey.Location = new System.Drawing.Point(12, 41);
            this.lblKey.Name = "lblKey";
            this.lblKey.Size = new System.Drawing.Size(65, 13);
            this.lblKey.TabIndex = 2;
            this.lblKey.Text = "Licence Key";
            // 
            // txtKey
            // 
            this.txtKey.Location = new System.Drawing.Point(110, 38);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(230, 20);
            this.txtKey.TabIndex = 3;
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new System.Drawing.Point(240, 66);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(100, 25);
            this.btnRegister.TabIndex = 4;
            this.btnRegister.Text = "Register";
            this.btnRegister.UseVisualStyleBackColor = true;
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // FormRegistration
            // 
            this.AcceptButton = this.btnRegister;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(352, 103);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.txtKey);
            this.Controls.Add(this.lblKey);
            this.Controls.Add(this.txtDriveId);
            this.Controls.Add(this.lblDriveId);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRegistration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Licence Registration";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblDriveId;
        private System.Windows.Forms.TextBox txtDriveId;
        private System.Windows.Forms.Label lblKey;
        private System.Windows.Forms.TextBox txtKey;
        private System.Windows.Forms.Button btnRegister;
    }
}
