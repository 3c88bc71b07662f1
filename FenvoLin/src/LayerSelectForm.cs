using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FenvoLin
{
    /// <summary>
    /// Lists the drawing's layers and lets the user pick one. Enter or OK takes the selected
    /// layer (the current one at first), Escape or Cancel closes without a choice.
    /// </summary>
    public class LayerSelectForm : Form
    {
        /// <summary>
        /// The selected layer's name; null when none is selected.
        /// </summary>
        public string LayerName
        {
            get { return lstLayers.SelectedItem as string; }
        }

        public LayerSelectForm(List<string> layerNames, string currentLayer)
        {
            InitializeComponent();
            foreach (string name in layerNames)
                lstLayers.Items.Add(name);
            lstLayers.SelectedItem = currentLayer;
        }

        private void lstLayers_DoubleClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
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
            this.lstLayers = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstLayers
            // 
            this.lstLayers.Location = new System.Drawing.Point(12, 12);
            this.lstLayers.Name = "lstLayers";
            this.lstLayers.Size = new System.Drawing.Size(220, 160);
            this.lstLayers.TabIndex = 0;
            this.lstLayers.DoubleClick += new System.EventHandler(this.lstLayers_DoubleClick);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(76, 182);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(157, 182);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // LayerSelectForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(244, 217);
            this.Controls.Add(this.lstLayers);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LayerSelectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Layer";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListBox lstLayers;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
