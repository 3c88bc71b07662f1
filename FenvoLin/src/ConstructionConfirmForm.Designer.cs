namespace FenvoLin
{
    partial class ConstructionConfirmForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.suspendLayout = new System.Windows.Forms.Label();
            this.maccablinLayot = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblBusbarMaccablin = new System.Windows.Forms.Label();
            this.lblBusbarSuspend = new System.Windows.Forms.Label();
            this.lblMaccablin = new System.Windows.Forms.Label();
            this.lblSuspend = new System.Windows.Forms.Label();
            this.checkMaccablinInOri = new System.Windows.Forms.CheckBox();
            this.checkSuspendInOri = new System.Windows.Forms.CheckBox();
            this.checkMaccablinInRev = new System.Windows.Forms.CheckBox();
            this.checkSuspendInRev = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(220, 234);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(102, 40);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "İptal";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(22, 231);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(102, 42);
            this.btnConfirm.TabIndex = 3;
            this.btnConfirm.Text = "Çizime başla";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // suspendLayout
            // 
            this.suspendLayout.AutoSize = true;
            this.suspendLayout.Location = new System.Drawing.Point(4, 81);
            this.suspendLayout.Name = "suspendLayout";
            this.suspendLayout.Size = new System.Drawing.Size(48, 13);
            this.suspendLayout.TabIndex = 4;
            this.suspendLayout.Text = "Suspend";
            // 
            // maccablinLayot
            // 
            this.maccablinLayot.AutoSize = true;
            this.maccablinLayot.Location = new System.Drawing.Point(4, 57);
            this.maccablinLayot.Name = "maccablinLayot";
            this.maccablinLayot.Size = new System.Drawing.Size(54, 13);
            this.maccablinLayot.TabIndex = 5;
            this.maccablinLayot.Text = "Maccablin";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightSkyBlue;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(322, 31);
            this.panel1.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(-2, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(311, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Bara Ayrımı Oluşturacağınız Bara Tiplerini Kontrol Edip Onaylayın";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblBusbarMaccablin
            // 
            this.lblBusbarMaccablin.AutoSize = true;
            this.lblBusbarMaccablin.BackColor = System.Drawing.Color.YellowGreen;
            this.lblBusbarMaccablin.Location = new System.Drawing.Point(60, 57);
            this.lblBusbarMaccablin.Name = "lblBusbarMaccablin";
            this.lblBusbarMaccablin.Size = new System.Drawing.Size(57, 13);
            this.lblBusbarMaccablin.TabIndex = 7;
            this.lblBusbarMaccablin.Text = "             ";
            // 
            // lblBusbarSuspend
            // 
            this.lblBusbarSuspend.AutoSize = true;
            this.lblBusbarSuspend.BackColor = System.Drawing.Color.RoyalBlue;
            this.lblBusbarSuspend.Location = new System.Drawing.Point(58, 81);
            this.lblBusbarSuspend.Name = "lblBusbarSuspend";
            this.lblBusbarSuspend.Size = new System.Drawing.Size(105, 13);
            this.lblBusbarSuspend.TabIndex = 8;
            this.lblBusbarSuspend.Text = "                             ";
            // 
            // lblMaccablin
            // 
            this.lblMaccablin.AutoSize = true;
            this.lblMaccablin.Location = new System.Drawing.Point(170, 57);
            this.lblMaccablin.Name = "lblMaccablin";
            this.lblMaccablin.Size = new System.Drawing.Size(61, 13);
            this.lblMaccablin.TabIndex = 9;
            this.lblMaccablin.Text = "Miktar- X mm";
            // 
            // lblSuspend
            // 
            this.lblSuspend.AutoSize = true;
            this.lblSuspend.Location = new System.Drawing.Point(169, 81);
            this.lblSuspend.Name = "lblSuspend";
            this.lblSuspend.Size = new System.Drawing.Size(61, 13);
            this.lblSuspend.TabIndex = 10;
            this.lblSuspend.Text = "Miktar- X mm";
            // 
            // checkMaccablinInOri
            // 
            this.checkMaccablinInOri.AutoSize = true;
            this.checkMaccablinInOri.Checked = true;
            this.checkMaccablinInOri.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkMaccablinInOri.Location = new System.Drawing.Point(179, 133);
            this.checkMaccablinInOri.Name = "checkMaccablinInOri";
            this.checkMaccablinInOri.Size = new System.Drawing.Size(130, 17);
            this.checkMaccablinInOri.TabIndex = 11;
            this.checkMaccablinInOri.Text = "Asıl Şemaya Çizim Ekle";
            this.checkMaccablinInOri.UseVisualStyleBackColor = true;
            // 
            // checkSuspendInOri
            // 
            this.checkSuspendInOri.AutoSize = true;
            this.checkSuspendInOri.Checked = true;
            this.checkSuspendInOri.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkSuspendInOri.Location = new System.Drawing.Point(179, 156);
            this.checkSuspendInOri.Name = "checkSuspendInOri";
            this.checkSuspendInOri.Size = new System.Drawing.Size(130, 17);
            this.checkSuspendInOri.TabIndex = 12;
            this.checkSuspendInOri.Text = "Asıl Şemaya Çizim Ekle";
            this.checkSuspendInOri.UseVisualStyleBackColor = true;
            // 
            // checkMaccablinInRev
            // 
            this.checkMaccablinInRev.AutoSize = true;
            this.checkMaccablinInRev.Location = new System.Drawing.Point(22, 133);
            this.checkMaccablinInRev.Name = "checkMaccablinInRev";
            this.checkMaccablinInRev.Size = new System.Drawing.Size(151, 17);
            this.checkMaccablinInRev.TabIndex = 13;
            this.checkMaccablinInRev.Text = "Revizyon Şemasına Çizim Ekle";
            this.checkMaccablinInRev.UseVisualStyleBackColor = true;
            // 
            // checkSuspendInRev
            // 
            this.checkSuspendInRev.AutoSize = true;
            this.checkSuspendInRev.Location = new System.Drawing.Point(22, 156);
            this.checkSuspendInRev.Name = "checkSuspendInRev";
            this.checkSuspendInRev.Size = new System.Drawing.Size(151, 17);
            this.checkSuspendInRev.TabIndex = 14;
            this.checkSuspendInRev.Text = "Revizyon Şemasına Çizim Ekle";
            this.checkSuspendInRev.UseVisualStyleBackColor = true;
            // 
            // ConstructionConfirmForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(325, 283);
            this.Controls.Add(this.checkSuspendInRev);
            this.Controls.Add(this.checkMaccablinInRev);
            this.Controls.Add(this.checkSuspendInOri);
            this.Controls.Add(this.checkMaccablinInOri);
            this.Controls.Add(this.lblSuspend);
            this.Controls.Add(this.lblMaccablin);
            this.Controls.Add(this.lblBusbarSuspend);
            this.Controls.Add(this.lblBusbarMaccablin);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.maccablinLayot);
            this.Controls.Add(this.suspendLayout);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConstructionConfirmForm";
            this.Text = "ConstructionConfirmForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Label suspendLayout;
        private System.Windows.Forms.Label maccablinLayot;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblBusbarMaccablin;
        private System.Windows.Forms.Label lblBusbarSuspend;
        private System.Windows.Forms.Label lblMaccablin;
        private System.Windows.Forms.Label lblSuspend;
        private System.Windows.Forms.CheckBox checkMaccablinInOri;
        private System.Windows.Forms.CheckBox checkSuspendInOri;
        private System.Windows.Forms.CheckBox checkMaccablinInRev;
        private System.Windows.Forms.CheckBox checkSuspendInRev;
    }
}
