namespace FenvoLin.Forms
{
    partial class Main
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mmMainFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mmNewProject = new System.Windows.Forms.ToolStripMenuItem();
            this.mmManuelDrawing = new System.Windows.Forms.ToolStripMenuItem();
            this.mmAutoDrawing = new System.Windows.Forms.ToolStripMenuItem();
            this.mmExportProject = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mmExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mmMainHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mmHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mmOnlineHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mmCheckUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.mmAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.mmLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.mmLanguageTurkish = new System.Windows.Forms.ToolStripMenuItem();
            this.mmLanguageEnglish = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mmMainFile,
            this.mmLanguage,
            this.mmMainHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(251, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // mmMainFile
            // 
            this.mmMainFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mmNewProject,
            this.mmExportProject,
            this.toolStripMenuItem1,
            this.mmExit});
            this.mmMainFile.Name = "mmMainFile";
            this.mmMainFile.Size = new System.Drawing.Size(37, 20);
            this.mmMainFile.Text = "&File";
            // 
            // mmNewProject
            // 
            this.mmNewProject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mmManuelDrawing,
            this.mmAutoDrawing});
            this.mmNewProject.Name = "mmNewProject";
            this.mmNewProject.Size = new System.Drawing.Size(147, 22);
            this.mmNewProject.Text = "New Project";
            // 
            // mmManuelDrawing
            // 
            this.mmManuelDrawing.Name = "mmManuelDrawing";
            this.mmManuelDrawing.Size = new System.Drawing.Size(161, 22);
            this.mmManuelDrawing.Text = "Manuel Drawing";
            this.mmManuelDrawing.Click += new System.EventHandler(this.mmManuelDrawing_Click);
            // 
            // mmAutoDrawing
            // 
            this.mmAutoDrawing.Enabled = false;
            this.mmAutoDrawing.Name = "mmAutoDrawing";
            this.mmAutoDrawing.Size = new System.Drawing.Size(161, 22);
            this.mmAutoDrawing.Text = "Auto Drawing";
            this.mmAutoDrawing.Click += new System.EventHandler(this.mmAutoDrawing_Click);
            // 
            // mmExportProject
            // 
            this.mmExportProject.Name = "mmExportProject";
            this.mmExportProject.Size = new System.Drawing.Size(147, 22);
            this.mmExportProject.Text = "Export Project";
            this.mmExportProject.Click += new System.EventHandler(this.mmExport_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(144, 6);
            // 
            // mmExit
            // 
            this.mmExit.Name = "mmExit";
            this.mmExit.Size = new System.Drawing.Size(147, 22);
            this.mmExit.Text = "&Exit";
            this.mmExit.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // mmMainHelp
            // 
            this.mmMainHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mmHelp,
            this.mmOnlineHelp,
            this.toolStripMenuItem3,
            this.mmCheckUpdates,
            this.mmAbout});
            this.mmMainHelp.Name = "mmMainHelp";
            this.mmMainHelp.Size = new System.Drawing.Size(44, 20);
            this.mmMainHelp.Text = "Help";
            // 
            // mmHelp
            // 
            this.mmHelp.Name = "mmHelp";
            this.mmHelp.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.mmHelp.Size = new System.Drawing.Size(156, 22);
            this.mmHelp.Text = "Help Topics";
            this.mmHelp.Click += new System.EventHandler(this.mmHelp_Click);
            // 
            // mmOnlineHelp
            // 
            this.mmOnlineHelp.Name = "mmOnlineHelp";
            this.mmOnlineHelp.Size = new System.Drawing.Size(156, 22);
            this.mmOnlineHelp.Text = "Online Help";
            this.mmOnlineHelp.Click += new System.EventHandler(this.mmOnlineHelp_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(153, 6);
            // 
            // mmCheckUpdates
            // 
            this.mmCheckUpdates.Name = "mmCheckUpdates";
            this.mmCheckUpdates.Size = new System.Drawing.Size(156, 22);
            this.mmCheckUpdates.Text = "Check Updates";
            this.mmCheckUpdates.Click += new System.EventHandler(this.mmCheckUpdates_Click);
            // 
            // mmAbout
            // 
            this.mmAbout.Name = "mmAbout";
            this.mmAbout.Size = new System.Drawing.Size(156, 22);
            this.mmAbout.Text = "About";
            this.mmAbout.Click += new System.EventHandler(this.mmAbout_Click);
            // 
            // mmLanguage
            // 
            this.mmLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mmLanguageTurkish,
            this.mmLanguageEnglish});
            this.mmLanguage.Name = "mmLanguage";
            this.mmLanguage.Size = new System.Drawing.Size(71, 20);
            this.mmLanguage.Text = "Language";
            // 
            // mmLanguageTurkish
            // 
            this.mmLanguageTurkish.Name = "mmLanguageTurkish";
            this.mmLanguageTurkish.Size = new System.Drawing.Size(152, 22);
            this.mmLanguageTurkish.Text = "Turkish";
            this.mmLanguageTurkish.Click += new System.EventHandler(this.mmLanguageTurkish_Click);
            // 
            // mmLanguageEnglish
            // 
            this.mmLanguageEnglish.Name = "mmLanguageEnglish";
            this.mmLanguageEnglish.Size = new System.Drawing.Size(152, 22);
            this.mmLanguageEnglish.Text = "English";
            this.mmLanguageEnglish.Click += new System.EventHandler(this.mmLanguageEnglish_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 24);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(251, 607);
            this.pnlMain.TabIndex = 1;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(251, 631);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Main";
            this.Text = "Busbar Drawing Add-In";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Main_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mmMainFile;
        private System.Windows.Forms.ToolStripMenuItem mmNewProject;
        private System.Windows.Forms.ToolStripMenuItem mmManuelDrawing;
        private System.Windows.Forms.ToolStripMenuItem mmAutoDrawing;
        private System.Windows.Forms.ToolStripMenuItem mmExportProject;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mmExit;
        private System.Windows.Forms.ToolStripMenuItem mmMainHelp;
        private System.Windows.Forms.ToolStripMenuItem mmHelp;
        private System.Windows.Forms.ToolStripMenuItem mmOnlineHelp;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mmCheckUpdates;
        private System.Windows.Forms.ToolStripMenuItem mmAbout;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.ToolStripMenuItem mmLanguage;
        private System.Windows.Forms.ToolStripMenuItem mmLanguageTurkish;
        private System.Windows.Forms.ToolStripMenuItem mmLanguageEnglish;
    }
}
