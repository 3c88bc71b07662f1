/*
 * Registers an AutoCAD command that opens the busbar drawing window, with only one window open at
 * a time, after a licence check. The command first takes a named mutex, then checks the licence,
 * and if the check fails shows the registration dialog. It then writes a load message to the
 * command line and shows the main form modelessly. The mutex is released when that form closes.
 */
namespace FenvoLin
{
    using Autodesk.AutoCAD.ApplicationServices.Core;
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.EditorInput;
    using Autodesk.AutoCAD.Runtime;
    using FenvoLin.Forms;
    using System;
    using System.Threading;
    using System.Windows.Forms;

    public class BusbarDrawingAddIn
    {
        [CommandMethod("BusbarDrawingAddIn", "BusbarDrawing", null, CommandFlags.Modal, null, "FenvoLin", "BusbarDrawing")]
        public void BusbarDrawing_Method()
        {
            bool createdNew;
            // The named mutex lets only one window run at a time; it is held until the window
            // closes, so a second run while it is open shows the message.
            Mutex mutex = new Mutex(true, "BusbarDrawingAddIn", out createdNew);
            if (!createdNew)
            {
                MessageBox.Show(Util.GetAppResource("ApplicationAlreadyRun", "Application already running!"));
                return;
            }

            if (!LicensingManager.CheckLicence())
            {
                FormRegistration frmReg = new FormRegistration();
                frmReg.ShowDialog();
                // If registration did not succeed, no form will open whose closing would release
                // the mutex, so it is released and disposed here.
                if (!frmReg.RetVal)
                {
                    mutex.ReleaseMutex();
                    mutex.Dispose();
                    return;
                }
            }

            Database db = HostApplicationServices.WorkingDatabase;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            try
            {
                // The transaction only frames the message to the command line and is committed
                // before the main form is created.
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    ed.WriteMessage("\n{0} Busbar Drawing Tool is Loaded".FormatWith(Util.GetAppResource("BrandName", "")));
                    tr.Commit();
                    FenvoLin.Forms.Main main = new FenvoLin.Forms.Main() { TopMost = false };
                    main.FormClosed += (sender, e) => { mutex.ReleaseMutex(); mutex.Dispose(); };
                    // The dialog is modeless, so the command returns at once while the mutex stays
                    // held until the FormClosed handler runs.
                    Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(main);
                }
            }
            catch (System.Exception ex)
            {
                // Any exception from loading or showing the form is written to the command line
                // instead of being rethrown.
                ed.WriteMessage(ex.ToString());
            }
        }
    }
}
