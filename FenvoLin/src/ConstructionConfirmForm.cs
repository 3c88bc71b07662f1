/*
 * A dialog whose two buttons only set DialogResult to Cancel or OK. On a modal form, that closes
 * it and becomes ShowDialog's return value.
 */
using System;
using System.Windows.Forms;

namespace FenvoLin
{
    public partial class ConstructionConfirmForm : Form
    {
        public ConstructionConfirmForm()
        {
            InitializeComponent();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
    }
}
