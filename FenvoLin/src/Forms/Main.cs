/*
 * Hosts the main window: a menu bar over a panel that shows one drawing module at a time. The
 * constructor translates the menu and then loads a manual-drawing module through loadModule.
 * loadModule disposes the previous module and marks a project as open. The menu handlers open the
 * export, about and help dialogs, start outside processes, or switch the application language.
 * Export takes projects only when the current module is a ucManuelDrawing. askExportProject uses
 * the open-project flag, so its prompt appears at most once for each loaded module.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using FenvoLin.Forms;

namespace FenvoLin.Forms
{
    public partial class Main : System.Windows.Forms.Form
    {
        #region Managed Functions
        public Main()
        {
            // Must run first, because ChangeLanguage and loadModule both use controls that are
            // created here.
            InitializeComponent();
            ChangeLanguage();
            // Passes this form to the module so it can call back into it. loadModule also sets
            // IsProjectOpen.
            loadModule(new ucManuelDrawing(this));
        }

        #region Events

        public void Main_Load(object sender, EventArgs e)
        {

        }
        #endregion
        #endregion

        #region Override and Unmanaged Functions
        /// <summary>
        /// Replaces each menu caption with the resource string for the current language, keyed by
        /// the item's field name. The designer captions show only until this runs.
        /// </summary>
        public void ChangeLanguage()
        {
            this.mmMainFile.Text = Util.GetAppResource("mmMainFile", "");
            this.mmNewProject.Text = Util.GetAppResource("mmNewProject", "");
            this.mmManuelDrawing.Text = Util.GetAppResource("mmManuelDrawing", "");
            this.mmAutoDrawing.Text = Util.GetAppResource("mmAutoDrawing", "");
            this.mmExportProject.Text = Util.GetAppResource("mmExportProject", "");
            this.mmExit.Text = Util.GetAppResource("mmExit", "");
            this.mmLanguage.Text = Util.GetAppResource("mmLanguage", "");
            this.mmLanguageEnglish.Text = Util.GetAppResource("mmLanguageEnglish", "");
            this.mmLanguageTurkish.Text = Util.GetAppResource("mmLanguageTurkish", "");
            this.mmMainHelp.Text = Util.GetAppResource("mmMainHelp", "");
            this.mmHelp.Text = Util.GetAppResource("mmHelp", "");
            this.mmOnlineHelp.Text = Util.GetAppResource("mmOnlineHelp", "");
            this.mmCheckUpdates.Text = Util.GetAppResource("mmCheckUpdates", "");
            this.mmAbout.Text = Util.GetAppResource("mmAbout", "");
        }
        #endregion

        #region Events
        /// <summary>
        /// Set by loadModule and cleared by askExportProject, which limits the export prompt to one
        /// per loaded module.
        /// </summary>
        private bool IsProjectOpen = false;
        public void mmManuelDrawing_Click(object sender, EventArgs e)
        {
            // loadModule disposes the module being replaced before this new one is shown.
            loadModule(new ucManuelDrawing(this));
        }

        public void mmAutoDrawing_Click(object sender, EventArgs e)
        {
            // The designer disables this menu item, so this runs only if the item is enabled
            // elsewhere or the handler is called directly.
            System.Windows.Forms.MessageBox.Show("This function is not enable now");
        }

        public void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The program exits only on Yes. The prompt text and caption both come from the
            // language resources.
            if (System.Windows.Forms.MessageBox.Show(Util.GetAppResource("AreYouWantToExit", ""), Util.GetAppResource("ExitToProgram", ""), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                Application.Exit();
            }
        }

        private void mmExport_Click(object sender, EventArgs e)
        {
            ExportButtonClick();
        }

        /// <summary>
        /// Only a ucManuelDrawing supplies projects. For any other module the dialog opens with
        /// projects as FormExport leaves them.
        /// </summary>
        public void ExportButtonClick()
        {
            FormExport exportForm = new FormExport();
            if (_currentUserControl is ucManuelDrawing)
            {
                exportForm.projects = ((ucManuelDrawing)_currentUserControl).GetProject();
            }
            // The dialog is modal, so this call returns only after it closes.
            exportForm.ShowDialog();
        }

        private void mmHelp_Click(object sender, EventArgs e)
        {
            // The file name includes Util.CurrentLanguage, so each language needs its own .chm
            // file under Data/Assets.
            Help.ShowHelp(this, string.Format("{0}/Data/Assets/help-{1}.chm", Util.GetCurrentPath(), Util.CurrentLanguage));
        }

        private void mmOnlineHelp_Click(object sender, EventArgs e)
        {
            string url = string.Format("http://www.busbar-vendor.example/dev/FenvoLin/Help/{0}/", Util.CurrentLanguage);
            // Passes the address to the shell, which opens it with the default handler.
            Process.Start(url);
        }

        public void RegistrationButtonClick()
        {
            FormRegistration frm = new FormRegistration();
            frm.ShowDialog();
        }

        private void mmAbout_Click(object sender, EventArgs e)
        {
            FormAbout aboutForm = new FormAbout();
            aboutForm.ShowDialog();
        }
        #endregion

        #region Other
        private UserControl _currentUserControl;

        public void loadModule(UserControl uc)
        {
            // Disposes the outgoing module. The null check covers the first call, made from the
            // constructor.
            _currentUserControl?.Dispose();
            _currentUserControl = uc;
            // Clearing first keeps at most one module in the panel.
            pnlMain.Controls.Clear();
            pnlMain.Controls.Add(_currentUserControl);
            IsProjectOpen = true;
        }

        public void askExportProject()
        {
            if (IsProjectOpen)
            {
                // Cleared before asking, so a No answer still prevents a second prompt.
                IsProjectOpen = false;
                if (System.Windows.Forms.MessageBox.Show(Util.GetAppResource("AreYouWantToExportProject", ""), Util.GetAppResource("Export", ""), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Reuses the menu handler, so the dialog gets the current module's projects
                    // just as in ExportButtonClick.
                    mmExport_Click(this.mmExportProject, new EventArgs());
                }
            }
        }

        public void ChangeApplicationLanguage(ApplicationLanguages applicationLanguages)
        {
            Util.ChangeLanguage(applicationLanguages);
            // Calls the two Util.ChangeLanguage overloads in turn: first with the chosen language,
            // then with this form.
            Util.ChangeLanguage(this);
        }
        #endregion

        private void mmCheckUpdates_Click(object sender, EventArgs e)
        {
            // Starts the updater in Data/Assets under the application path and does not wait for
            // it.
            Process.Start(string.Format("{0}/Data/Assets/UpdateChecker.exe", Util.GetCurrentPath()));
        }

        private void mmLanguageTurkish_Click(object sender, EventArgs e)
        {
            ChangeApplicationLanguage(ApplicationLanguages.Turkish);
        }

        private void mmLanguageEnglish_Click(object sender, EventArgs e)
        {
            ChangeApplicationLanguage(ApplicationLanguages.English);
        }
    }
}
