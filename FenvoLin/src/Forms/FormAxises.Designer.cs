namespace FenvoLin.Forms
{
    partial class FormAxises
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
            this.grpAxises = new System.Windows.Forms.GroupBox();
            this.rbZn = new System.Windows.Forms.RadioButton();
            this.rbYn = new System.Windows.Forms.RadioButton();
            this.rbXn = new System.Windows.Forms.RadioButton();
            this.rbZ = new System.Windows.Forms.RadioButton();
            this.rbY = new System.Windows.Forms.RadioButton();
            this.rbX = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpNotr = new System.Windows.Forms.GroupBox();
            this.rb4 = new System.Windows.Forms.RadioButton();
            this.rb3 = new System.Windows.Forms.RadioButton();
            this.rb2 = new System.Windows.Forms.RadioButton();
            this.rb1 = new System.Windows.Forms.RadioButton();
            this.grpAxises.SuspendLayout();
            this.grpNotr.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpAxises
            // 
            this.grpAxises.Controls.Add(this.rbZn);
            this.grpAxises.Controls.Add(this.rbYn);
            this.grpAxises.Controls.Add(this.rbXn);
            this.grpAxises.Controls.Add(this.rbZ);
            this.grpAxises.Controls.Add(this.rbY);
            this.grpAxises.Controls.Add(this.rbX);
            this.grpAxises.Location = new System.Drawing.Point(12, 12);
            this.grpAxises.Name = "grpAxises";
            this.grpAxises.Size = new System.Drawing.Size(166, 100);
            this.grpAxises.TabIndex = 0;
            this.grpAxises.TabStop = false;
            this.grpAxises.Text = "Choose Your Axis";
            // 
            // rbZn
            // 
            this.rbZn.AutoSize = true;
            this.rbZn.Location = new System.Drawing.Point(112, 65);
            this.rbZn.Name = "rbZn";
            this.rbZn.Size = new System.Drawing.Size(35, 17);
            this.rbZn.TabIndex = 5;
            this.rbZn.Text = "-Z";
            this.rbZn.UseVisualStyleBackColor = true;
            // 
            // rbYn
            // 
            this.rbYn.AutoSize = true;
            this.rbYn.Location = new System.Drawing.Point(65, 65);
            this.rbYn.Name = "rbYn";
            this.rbYn.Size = new System.Drawing.Size(35, 17);
            this.rbYn.TabIndex = 4;
            this.rbYn.Text = "-Y";
            this.rbYn.UseVisualStyleBackColor = true;
            // 
            // rbXn
            // 
            this.rbXn.AutoSize = true;
            this.rbXn.Location = new System.Drawing.Point(17, 65);
            this.rbXn.Name = "rbXn";
            this.rbXn.Size = new System.Drawing.Size(35, 17);
            this.rbXn.TabIndex = 3;
            this.rbXn.Text = "-X";
            this.rbXn.UseVisualStyleBackColor = true;
            // 
            // rbZ
            // 
            this.rbZ.AutoSize = true;
            this.rbZ.Checked = true;
            this.rbZ.Location = new System.Drawing.Point(112, 31);
            this.rbZ.Name = "rbZ";
            this.rbZ.Size = new System.Drawing.Size(32, 17);
            this.rbZ.TabIndex = 2;
            this.rbZ.TabStop = true;
            this.rbZ.Text = "Z";
            this.rbZ.UseVisualStyleBackColor = true;
            // 
            // rbY
            // 
            this.rbY.AutoSize = true;
            this.rbY.Location = new System.Drawing.Point(65, 31);
            this.rbY.Name = "rbY";
            this.rbY.Size = new System.Drawing.Size(32, 17);
            this.rbY.TabIndex = 1;
            this.rbY.Text = "Y";
            this.rbY.UseVisualStyleBackColor = true;
            // 
            // rbX
            // 
            this.rbX.AutoSize = true;
            this.rbX.Location = new System.Drawing.Point(17, 31);
            this.rbX.Name = "rbX";
            this.rbX.Size = new System.Drawing.Size(32, 17);
            this.rbX.TabIndex = 0;
            this.rbX.Text = "X";
            this.rbX.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(12, 228);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(166, 29);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpNotr
            // 
            this.grpNotr.Controls.Add(this.rb4);
            this.grpNotr.Controls.Add(this.rb3);
            this.grpNotr.Controls.Add(this.rb2);
            this.grpNotr.Controls.Add(this.rb1);
            this.grpNotr.Location = new System.Drawing.Point(12, 122);
            this.grpNotr.Name = "grpNotr";
            this.grpNotr.Size = new System.Drawing.Size(166, 100);
            this.grpNotr.TabIndex = 7;
            this.grpNotr.TabStop = false;
            this.grpNotr.Text = "Neutral Side";
            // 
            // rb4
            // 
            this.rb4.AutoSize = true;
            this.rb4.Location = new System.Drawing.Point(112, 63);
            this.rb4.Name = "rb4";
            this.rb4.Size = new System.Drawing.Size(35, 17);
            this.rb4.TabIndex = 2;
            this.rb4.Text = "-Y";
            this.rb4.UseVisualStyleBackColor = true;
            // 
            // rb3
            // 
            this.rb3.AutoSize = true;
            this.rb3.Location = new System.Drawing.Point(17, 31);
            this.rb3.Name = "rb3";
            this.rb3.Size = new System.Drawing.Size(32, 17);
            this.rb3.TabIndex = 1;
            this.rb3.Text = "X";
            this.rb3.UseVisualStyleBackColor = true;
            // 
            // rb2
            // 
            this.rb2.AutoSize = true;
            this.rb2.Location = new System.Drawing.Point(112, 31);
            this.rb2.Name = "rb2";
            this.rb2.Size = new System.Drawing.Size(32, 17);
            this.rb2.TabIndex = 1;
            this.rb2.Text = "Y";
            this.rb2.UseVisualStyleBackColor = true;
            // 
            // rb1
            // 
            this.rb1.AutoSize = true;
            this.rb1.Checked = true;
            this.rb1.Location = new System.Drawing.Point(17, 63);
            this.rb1.Name = "rb1";
            this.rb1.Size = new System.Drawing.Size(35, 17);
            this.rb1.TabIndex = 0;
            this.rb1.TabStop = true;
            this.rb1.Text = "-X";
            this.rb1.UseVisualStyleBackColor = true;
            // 
            // FormAxises
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(188, 269);
            this.Controls.Add(this.grpNotr);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpAxises);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAxises";
            this.Text = "Axis and Neutral";
            this.Load += new System.EventHandler(this.FormAxises_Load);
            this.grpAxises.ResumeLayout(false);
            this.grpAxises.PerformLayout();
            this.grpNotr.ResumeLayout(false);
            this.grpNotr.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpAxises;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.RadioButton rbZn;
        private System.Windows.Forms.RadioButton rbYn;
        private System.Windows.Forms.RadioButton rbXn;
        private System.Windows.Forms.RadioButton rbZ;
        private System.Windows.Forms.RadioButton rbY;
        private System.Windows.Forms.RadioButton rbX;
        private System.Windows.Forms.GroupBox grpNotr;
        private System.Windows.Forms.RadioButton rb2;
        private System.Windows.Forms.RadioButton rb1;
        private System.Windows.Forms.RadioButton rb4;
        private System.Windows.Forms.RadioButton rb3;
    }
}
