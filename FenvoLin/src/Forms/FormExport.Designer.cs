namespace FenvoLin.Forms
{
    partial class FormExport
    {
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
            this.lblPreparer = new System.Windows.Forms.Label();
            this.txtPreparer = new System.Windows.Forms.TextBox();
            this.txtCustomer = new System.Windows.Forms.TextBox();
            this.lblCustomerName = new System.Windows.Forms.Label();
            this.txtProject = new System.Windows.Forms.TextBox();
            this.lblProjectName = new System.Windows.Forms.Label();
            this.txtLine = new System.Windows.Forms.TextBox();
            this.lblLineName = new System.Windows.Forms.Label();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblPreparer
            // 
            this.lblPreparer.AutoSize = true;
            this.lblPreparer.Location = new System.Drawing.Point(20, 74);
            this.lblPreparer.Name = "lblPreparer";
            this.lblPreparer.Size = new System.Drawing.Size(56, 13);
            this.lblPreparer.TabIndex = 0;
            this.lblPreparer.Text = "Hazırlayan";
            // 
            // txtPreparer
            // 
            this.txtPreparer.Location = new System.Drawing.Point(107, 71);
            this.txtPreparer.Name = "txtPreparer";
            this.txtPreparer.Size = new System.Drawing.Size(348, 20);
            this.txtPreparer.TabIndex = 1;
            // 
            // txtCustomer
            // 
            this.txtCustomer.Location = new System.Drawing.Point(107, 97);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.Size = new System.Drawing.Size(348, 20);
            this.txtCustomer.TabIndex = 3;
            // 
            // lblCustomerName
            // 
            this.lblCustomerName.AutoSize = true;
            this.lblCustomerName.Location = new System.Drawing.Point(20, 100);
            this.lblCustomerName.Name = "lblCustomerName";
            this.lblCustomerName.Size = new System.Drawing.Size(59, 13);
            this.lblCustomerName.TabIndex = 2;
            this.lblCustomerName.Text = "Müşteri Adı";
            // 
            // txtProject
            // 
            this.txtProject.Location = new System.Drawing.Point(107, 123);
            this.txtProject.Name = "txtProject";
            this.txtProject.Size = new System.Drawing.Size(208, 20);
            this.txtProject.TabIndex = 5;
            // 
            // lblProjectName
            // 
            this.lblProjectName.AutoSize = true;
            this.lblProjectName.Location = new System.Drawing.Point(20, 126);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Size = new System.Drawing.Size(49, 13);
            this.lblProjectName.TabIndex = 4;
            this.lblProjectName.Text = "Proje Adı";
            // 
            // txtLine
            // 
            this.txtLine.Location = new System.Drawing.Point(107, 381);
            this.txtLine.Name = "txtLine";
            this.txtLine.Size = new System.Drawing.Size(208, 20);
            this.txtLine.TabIndex = 7;
            this.txtLine.Visible = false;
            // 
            // lblLineName
            // 
            this.lblLineName.AutoSize = true;
            this.lblLineName.Location = new System.Drawing.Point(20, 384);
            this.lblLineName.Name = "lblLineName";
            this.lblLineName.Size = new System.Drawing.Size(42, 13);
            this.lblLineName.TabIndex = 6;
            this.lblLineName.Text = "Hat Adı";
            this.lblLineName.Visible = false;
            // 
            // txtDate
            // 
            this.txtDate.Location = new System.Drawing.Point(107, 149);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(83, 20);
            this.txtDate.TabIndex = 9;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(20, 152);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(31, 13);
            this.lblDate.TabIndex = 8;
            this.lblDate.Text = "Tarih";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(321, 384);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Örn: Hat1";
            this.label6.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(321, 126);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(134, 13);
            this.label7.TabIndex = 11;
            this.label7.Text = "Örn: Dramedor Busbar Projesi";
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(362, 186);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(93, 27);
            this.btnExport.TabIndex = 12;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(263, 186);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(93, 27);
            this.btnClose.TabIndex = 13;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(20, 24);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(432, 32);
            this.lblDescription.TabIndex = 14;
            this.lblDescription.Text = "Çizdiğiniz projenin bilgilerini Excel Programına Aktarmak İçin Lütfen Aşağıdaki Formu Doldurunuz";
            // 
            // FormExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(476, 240);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.txtLine);
            this.Controls.Add(this.lblLineName);
            this.Controls.Add(this.txtProject);
            this.Controls.Add(this.lblProjectName);
            this.Controls.Add(this.txtCustomer);
            this.Controls.Add(this.lblCustomerName);
            this.Controls.Add(this.txtPreparer);
            this.Controls.Add(this.lblPreparer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormExport";
            this.Text = "Export";
            this.Load += new System.EventHandler(this.FormExport_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblPreparer;
        private System.Windows.Forms.TextBox txtPreparer;
        private System.Windows.Forms.TextBox txtCustomer;
        private System.Windows.Forms.Label lblCustomerName;
        private System.Windows.Forms.TextBox txtProject;
        private System.Windows.Forms.Label lblProjectName;
        private System.Windows.Forms.TextBox txtLine;
        private System.Windows.Forms.Label lblLineName;
        private System.Windows.Forms.TextBox txtDate;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblDescription;
    }
}
