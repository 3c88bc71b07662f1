/*
 * Dialog that turns two radio-button groups into public fields a caller reads after it closes: a
 * neutral-side angle in BaseRotation, and, from the axis group, a MainBox3D triple in SelectedAxis
 * plus a RotationVector. These fields keep their initial values until btnOK_Click runs. When
 * showAxises is false the axis group is disabled, but its default Z choice still applies.
 */
using Autodesk.AutoCAD.Geometry;
using System;
using System.Windows.Forms;

namespace FenvoLin.Forms
{
    public partial class FormAxises : Form
    {
        /// <summary>
        /// Starts as the same three unit vectors the Z branch assigns. In every branch the third
        /// vector equals the chosen direction; for example, -X gives (-1,0,0).
        /// </summary>
        public MainBox3D SelectedAxis = new MainBox3D(new Point3d(1, 0, 0), new Point3d(0, 1, 0), new Point3d(0, 0, 1));
        public int BaseRotation = 0;
        public Point3d RotationVector = new Point3d(0, 0, 1);
        public FormAxises(bool showAxises = true)
        {
            InitializeComponent();

            grpAxises.Enabled = showAxises;
        }

        private void FormAxises_Load(object sender, EventArgs e)
        {

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Maps the neutral-side buttons by their designer labels: Y (rb2) gives 90, X (rb3)
            // gives 180, -Y (rb4) gives 270, and -X (rb1, the default) falls through to 0.
            if (rb2.Checked)
                BaseRotation = 90;
            else if (rb3.Checked)
                BaseRotation = 180;
            else if (rb4.Checked)
                BaseRotation = 270;
            else
                BaseRotation = 0;

            // Execution continues after this Close. With the group disabled, the default rbZ
            // selection still drives the assignments below.
            if (!grpAxises.Enabled)
            {
                Close();
            }

            if (rbX.Checked)
            {
                SelectedAxis = new MainBox3D(new Point3d(0, 0, -1), new Point3d(0, 1, 0), new Point3d(1, 0, 0));

                // RotationVector is replaced only when the neutral side is not -X. It is the
                // positive axis of the chosen direction, so X and -X both give (1,0,0).
                if(!rb1.Checked)
                {
                    RotationVector = new Point3d(1,0,0);
                }

            }
            else if(rbXn.Checked)
            {
                SelectedAxis = new MainBox3D(new Point3d(0,0,1), new Point3d(0,1,0), new Point3d(-1,0,0));

                if (!rb1.Checked)
                {
                    RotationVector = new Point3d(1, 0, 0);
                }
            }
            else if (rbY.Checked)
            {
                SelectedAxis = new MainBox3D(new Point3d(1, 0, 0), new Point3d(0, 0, -1), new Point3d(0, 1, 0));

                if (!rb1.Checked)
                {
                    RotationVector = new Point3d(0, 1, 0);
                }

            }
            else if (rbYn.Checked)
            {
                SelectedAxis = new MainBox3D(new Point3d(1, 0, 0), new Point3d(0, 0, 1), new Point3d(0, -1, 0));

                if (!rb1.Checked)
                {
                    RotationVector = new Point3d(0, 1, 0);
                }
            }
            else if (rbZ.Checked)
            {
                SelectedAxis = new MainBox3D(new Point3d(1, 0, 0), new Point3d(0, 1, 0), new Point3d(0, 0, 1));

                if (!rb1.Checked)
                {
                    RotationVector = new Point3d(0, 0, 1);
                }
            }
            else if (rbZn.Checked)
            {
                SelectedAxis = new MainBox3D(new Point3d(-1, 0, 0), new Point3d(0, 1, 0), new Point3d(0, 0, -1));

                if (!rb1.Checked)
                {
                    RotationVector = new Point3d(0, 0, 1);
                }
            }


            // A ShowDialog caller gets OK back, which signals that the fields above are set.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();

        }
    }
}
