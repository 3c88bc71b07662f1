/*
 * Runs the Draw_connection_polyline_finale command, which passes each picked busbar structure to
 * BusbarBuilder.CreateConnectionLine with a construction type chosen from its MaccaPattern. The
 * shared ArxManager is first pointed at the active drawing, and a window title containing REV
 * marks a revision run. A revision run queues a close, reopens the file at the same path and
 * continues on it. The busbar schema data is saved back after the transaction commits. A revision
 * run then calls RevisionUpdateData with the data captured after reopening and re-registers the
 * DocumentActivated handler.
 */
using System;
using System.Linq;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System.Windows.Forms;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace FenvoLin
{
    public partial class Commands
    {
        /// <summary>
        /// UsePickSet allows a selection made before the command to feed GetSelection.
        /// </summary>
        [CommandMethod("Draw_connection_polyline_finale", CommandFlags.UsePickSet)]
        public void Draw_connection_polyline_finale()
        {
            Draw_connection_polyline();

        }
        public void Draw_connection_polyline()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;

            ArxManager arx = ArxManager.GetInstance();
            Database revDb = doc.Database;
            ProjectGlobalData globalDataRevTemp = new ProjectGlobalData();
            bool isRevision = false;
            // The title test only happens when ArxManager held another document or database. A
            // repeat run in the same drawing stays non-revision.
            if (arx._ThisDocument != doc)
            {
                arx._ThisDocument = doc;
                // The title is compared in upper case, so "Rev" or "rev" also count.
                if (arx._ThisDocument.Window.Text.ToUpper().Contains("REV"))
                    isRevision = true;
            }
            arx._ThisEditor = doc.Editor;
            if (arx._ThisDatabase != doc.Database)
            {
                arx._ThisDatabase = doc.Database;
                if (arx._ThisDocument.Window.Text.ToUpper().Contains("REV"))
                    isRevision = true;
            }

            PromptSelectionResult result = null;
            TypedValue[] acTypValAr = new TypedValue[1];
            // Filtering on DXF code 0 limits the pick to busbar structure entities.
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, BusbarBuilder.BusbarStructureObjectTypeName), 0);
            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
            result = ed.GetSelection(acSelFtr);
            // Nothing is changed when the selection is cancelled or empty.
            if (result.Status != PromptStatus.OK)
                return;

            if (!ProjectGlobalData.ExistsBusbarShemaDataInDwg())
            {
                MessageBox.Show("Önce bara ayarlarını ana şemadan yükleyin");
                return;
            }
            ProjectGlobalData globalData = ProjectGlobalData.GetBusbarShemaDataInDwg();


            if (isRevision)
            {
                // The revision file's path is read before its close is queued.
                string drawingPath = revDb.Filename;
                // The close and its Y confirmation are queued for after this command.
                ArxManager.GetInstance().ExecuteCommand("_.CLOSE\nY");
                // The same path is opened and set as the active document and ArxManager's target.
                Document oriDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Open(drawingPath);
                ArxManager.GetInstance()._ThisDocument = oriDoc;
                ArxManager.GetInstance()._ThisDatabase = oriDoc.Database;
                ArxManager.GetInstance()._ThisEditor = oriDoc.Editor;
                Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument = oriDoc;

                // Data read from the reopened drawing is held for RevisionUpdateData.
                globalDataRevTemp = ProjectGlobalData.GetBusbarShemaDataInDwg();

                if (!ProjectGlobalData.ExistsBusbarShemaDataInDwg())
                {
                    MessageBox.Show("Önce bara ayarlarını ana şemadan yükleyin");
                    return;
                }
                globalData = ProjectGlobalData.GetBusbarShemaDataInDwg();

                doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
                ed = doc.Editor;

                arx = ArxManager.GetInstance();
                if (arx._ThisDocument != doc)
                    arx._ThisDocument = doc;

                arx._ThisEditor = doc.Editor;
                if (arx._ThisDatabase != doc.Database)
                    arx._ThisDatabase = doc.Database;

            }

            // Every CreateConnectionLine call runs under this single transaction, which is
            // committed only if none throws.
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                modelTreeViewForm = new ModelTreeViewForm();
                modelTreeViewForm.Refresh();
                foreach (ObjectId id in result.Value.GetObjectIds())
                {
                    BusbarStructure busbarFrom = new BusbarStructure(id);
                    // A partner structure is created from the picked one's switch box values.
                    BusbarStructure busbarTo = new BusbarStructure(busbarFrom.BusbarStructureData.swithBoxFrom, busbarFrom.BusbarStructureData.swithBoxTo);

                    // A pair whose partner's from box equals this structure's to box is skipped.
                    if (busbarTo.BusbarStructureData.swithBoxFrom == busbarFrom.BusbarStructureData.swithBoxTo)
                    {
                        continue;
                    }
                    double busbarMainHeight = globalData.GetMainShemaBusbarYukseklik();
                    if(globalData.TteAbDromus == TteAbDromus.AB)
                    {
                        busbarMainHeight = busbarMainHeight / 2;
                    }

                    // With base Z 0 and a main height of 1000, AB gives 500, so z = 0 + 250 + 100
                    // = 350. Without AB, z = 0 + 500 + 100 = 600.
                    double z = globalData.BasePoint.Z + busbarMainHeight / 2 + 100;
                    busbarFrom.FromPoint = new Point3d(busbarFrom.BusbarStructureData.transferBasePoint.X, busbarFrom.BusbarStructureData.transferBasePoint.Y, z);
                    busbarTo.FromPoint = new Point3d(busbarTo.BusbarStructureData.transferBasePoint.X, busbarTo.BusbarStructureData.transferBasePoint.Y, z);

                    // A revision run maps ortaMaccablin to MainMaccablin and anything else to
                    // MainSuspend, then continues.
                    if (isRevision)
                    {
                        if (busbarFrom.BusbarStructureData.MaccaPattern == MaccaPattern.ortaMaccablin)
                        {
                            BusbarBuilder.CreateConnectionLine(id, BusbarConstructionType.MainMaccablin);
                        }
                        else
                        {
                            BusbarBuilder.CreateConnectionLine(id, BusbarConstructionType.MainSuspend);
                        }
                        continue;
                    }
                    // A normal run maps Suspend to MainMaccablin and anything else to MainSuspend.
                    if (busbarFrom.BusbarStructureData.MaccaPattern == MaccaPattern.Suspend)
                    {
                        BusbarBuilder.CreateConnectionLine(id, BusbarConstructionType.MainMaccablin);
                    }
                    else
                    {
                        BusbarBuilder.CreateConnectionLine(id, BusbarConstructionType.MainSuspend);
                    }
                }
                tr.Commit();
            }

            // The schema data is saved to the drawing after the commit.
            ProjectGlobalData.SetBusbarShemaDataInDwg(globalData);

            if (isRevision)
            {
                // The revision data is updated, then ArxManager goes back to the revision
                // database.
                ProjectGlobalData.RevisionUpdateData(globalDataRevTemp);

                arx._ThisDatabase = revDb;
                arx._ThisDocument = Application.DocumentManager.MdiActiveDocument;
            }else{

                // Non-revision runs end without re-registering DocumentActivated.
                return;
            }

            // Removed first, so repeated runs keep the handler once.
            Application.DocumentManager.DocumentActivated -= Application_DocumentActivated;
            Application.DocumentManager.DocumentActivated += Application_DocumentActivated;
        }
    }
}
