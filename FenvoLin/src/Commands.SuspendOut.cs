/*
 * Runs the Draw_busbaar_suspend_out command. It reads the USERI1 system variable: 1 runs the z_min
 * routine and anything else the z_max routine, and both take the same steps. The user picks busbar
 * structures and a layer that becomes current. Each structure is paired with a partner built from
 * its switch box values, the pair is ordered, and both are marked MinSchema with
 * OutSchemaMinSuspend. BusbarBuilder.CreateOutSuspend then runs at the height stored under
 * busbarGerisiMinSuspendPropName. A REV window title makes a routine reopen the drawing from its
 * path, then update the revision data and re-register DocumentActivated.
 */
using System;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using System.Windows.Forms;
using Autodesk.AutoCAD.Colors;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace FenvoLin
{
    public partial class Commands
    {
        /// <summary>
        /// UsePickSet lets pre-selected entities be taken by the selection prompt in either
        /// routine.
        /// </summary>
        [CommandMethod("Draw_busbaar_suspend_out", CommandFlags.UsePickSet)]
        public void Draw_busbar_suspend_out_line()
        {
            // USERI1 equal to 1 selects z_min, and 0 or any other value selects z_max.
            double option = Convert.ToDouble(Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable("USERI1"));

            if (option == 1)
            {
                Draw_busbaar_suspend_out_to_z_min();
            }
            else
            {
                Draw_busbaar_suspend_out_to_z_max();
            }
        }

        private void Draw_busbaar_suspend_out_to_z_max()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;
            // This routine builds a ModelTreeViewForm before prompting, and it is replaced again
            // inside the transaction.
            modelTreeViewForm = new ModelTreeViewForm();
            modelTreeViewForm.Refresh();

            ArxManager arx = ArxManager.GetInstance();
            Database revDb = doc.Database;
            ProjectGlobalData globalDataRevTemp = new ProjectGlobalData();
            bool isRevision = false;
            // The upper-cased REV title is checked only when ArxManager held another document or
            // database.
            if (arx._ThisDocument != doc)
            {
                arx._ThisDocument = doc;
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
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, BusbarBuilder.BusbarStructureObjectTypeName), 0);
            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
            // The code-0 filter limits the pick to busbar structures, and a cancel returns without
            // changes.
            result = ed.GetSelection(acSelFtr);
            if (result.Status != PromptStatus.OK)
                return;

            // A drawing without busbar schema data gets a message box and the routine stops.
            if (!ProjectGlobalData.ExistsBusbarShemaDataInDwg())
            {
                MessageBox.Show("Önce bara ayarlarını ana şemadan yükleyin");
                return;
            }
            ProjectGlobalData globalData = ProjectGlobalData.GetBusbarShemaDataInDwg();


            if (isRevision)
            {
                string drawingPath = revDb.Filename;
                // The CLOSE is queued, and the same path is reopened, activated and assigned to
                // ArxManager.
                ArxManager.GetInstance().ExecuteCommand("_.CLOSE\nY");
                Document oriDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Open(drawingPath);
                ArxManager.GetInstance()._ThisDocument = oriDoc;
                ArxManager.GetInstance()._ThisDatabase = oriDoc.Database;
                ArxManager.GetInstance()._ThisEditor = oriDoc.Editor;
                Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument = oriDoc;

                // This data from the reopened drawing goes to RevisionUpdateData at the end.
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

            // The layer chosen in the dialog, or the current one on cancel, is made current, and
            // created if absent.
            string chooseLayer = ArxManager.GetInstance().GetLayerNameFromForm(ArxManager.GetInstance()._ThisDatabase);
            ArxManager.GetInstance().SetCurrentLayer(chooseLayer);

            // Used only for ordering, while globalData is what is written back.
            ProjectGlobalData projectGlobalData = ProjectGlobalData.GetBusbarShemaDataInDwg();

            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                modelTreeViewForm = new ModelTreeViewForm();
                modelTreeViewForm.Refresh();
                foreach (ObjectId id in result.Value.GetObjectIds())
                {
                    BusbarStructure busbarFrom = new BusbarStructure(id);
                    BusbarStructure busbarTo = new BusbarStructure(busbarFrom.BusbarStructureData.swithBoxFrom, busbarFrom.BusbarStructureData.swithBoxTo);

                    // The pair is swapped so the lower order is in busbarFrom. Equal orders stay
                    // unchanged.
                    if (projectGlobalData.GetOrderOfBusbar(busbarFrom) > projectGlobalData.GetOrderOfBusbar(busbarTo))
                    {
                        BusbarStructure temp = busbarFrom;
                        busbarFrom = busbarTo;
                        busbarTo = temp;
                    }

                    // A pair whose partner's from box equals this structure's to box is skipped.
                    if (busbarTo.BusbarStructureData.swithBoxFrom == busbarFrom.BusbarStructureData.swithBoxTo)
                    {
                        continue;
                    }
                    // Both structures are marked MinSchema with OutSchemaMinSuspend for the
                    // builder.
                    busbarFrom.BusbarStructureData.shemaType= BusShemaType.MinSchema;
                    busbarFrom.BusbarStructureData.maccablinType = MaccablinType.OutSchemaMinSuspend;
                    busbarTo.BusbarStructureData.shemaType = BusShemaType.MinSchema;
                    busbarTo.BusbarStructureData.maccablinType = MaccablinType.OutSchemaMinSuspend;

                    // If the record or busbarGerisiMinSuspendPropName is missing, Value throws and
                    // nothing is committed.
                    double z = ArxManager.GetInstance().GetPropertyValueFromLayoutData(BusbarBuilder.busbarGerisiMinSuspendPropName).Value;
                    BusbarBuilder.CreateOutSuspend(busbarFrom, busbarTo, z);
                }
                tr.Commit();
            }

            // The schema data is written back after the commit.
            ProjectGlobalData.SetBusbarShemaDataInDwg(globalData);

            if (isRevision)
            {
                // Revision runs apply the captured data and return ArxManager to the revision
                // database.
                ProjectGlobalData.RevisionUpdateData(globalDataRevTemp);

                arx._ThisDatabase = revDb;
                arx._ThisDocument = Application.DocumentManager.MdiActiveDocument;
            }else
            {
                // A normal run ends without touching DocumentActivated.
                return;
            }

            // Removed first, so repeated runs keep the handler once.
            Application.DocumentManager.DocumentActivated -= Application_DocumentActivated;
            Application.DocumentManager.DocumentActivated += Application_DocumentActivated;
        }
        /// <summary>
        /// Repeats the z_max routine with the same layout value. The only difference is that no
        /// ModelTreeViewForm is built before the prompts.
        /// </summary>
        private void Draw_busbaar_suspend_out_to_z_min()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;

            ArxManager arx = ArxManager.GetInstance();
            Database revDb = doc.Database;
            ProjectGlobalData globalDataRevTemp = new ProjectGlobalData();
            bool isRevision = false;
            // The revision flag can only be set when ArxManager pointed at a different document or
            // database.
            if (arx._ThisDocument != doc)
            {
                arx._ThisDocument = doc;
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
            acTypValAr.SetValue(new TypedValue((int)DxfCode.Start, BusbarBuilder.BusbarStructureObjectTypeName), 0);
            SelectionFilter acSelFtr = new SelectionFilter(acTypValAr);
            // Only busbar structure entities can be picked, and a cancel returns.
            result = ed.GetSelection(acSelFtr);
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
                string drawingPath = revDb.Filename;
                // The revision drawing's close is queued, and its file is reopened as the active
                // document.
                ArxManager.GetInstance().ExecuteCommand("_.CLOSE\nY");
                Document oriDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Open(drawingPath);
                ArxManager.GetInstance()._ThisDocument = oriDoc;
                ArxManager.GetInstance()._ThisDatabase = oriDoc.Database;
                ArxManager.GetInstance()._ThisEditor = oriDoc.Editor;
                Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument = oriDoc;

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

            // The chosen layer, or the current one on cancel, becomes current before drawing.
            string chooseLayer = ArxManager.GetInstance().GetLayerNameFromForm(ArxManager.GetInstance()._ThisDatabase);
            ArxManager.GetInstance().SetCurrentLayer(chooseLayer);

            ProjectGlobalData projectGlobalData = ProjectGlobalData.GetBusbarShemaDataInDwg();

            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                modelTreeViewForm = new ModelTreeViewForm();
                modelTreeViewForm.Refresh();
                foreach (ObjectId id in result.Value.GetObjectIds())
                {
                    BusbarStructure busbarFrom = new BusbarStructure(id);
                    BusbarStructure busbarTo = new BusbarStructure(busbarFrom.BusbarStructureData.swithBoxFrom, busbarFrom.BusbarStructureData.swithBoxTo);

                    // The lower-order structure is moved into busbarFrom.
                    if (projectGlobalData.GetOrderOfBusbar(busbarFrom) > projectGlobalData.GetOrderOfBusbar(busbarTo))
                    {
                        BusbarStructure temp = busbarFrom;
                        busbarFrom = busbarTo;
                        busbarTo = temp;
                    }

                    if (busbarTo.BusbarStructureData.swithBoxFrom == busbarFrom.BusbarStructureData.swithBoxTo)
                    {
                        continue;
                    }
                    busbarFrom.BusbarStructureData.shemaType = BusShemaType.MinSchema;
                    busbarFrom.BusbarStructureData.maccablinType = MaccablinType.OutSchemaMinSuspend;
                    busbarTo.BusbarStructureData.shemaType = BusShemaType.MinSchema;
                    busbarTo.BusbarStructureData.maccablinType = MaccablinType.OutSchemaMinSuspend;

                    // Value throws when the layout value is missing, so the transaction stays
                    // uncommitted.
                    double z = ArxManager.GetInstance().GetPropertyValueFromLayoutData(BusbarBuilder.busbarGerisiMinSuspendPropName).Value;
                    BusbarBuilder.CreateOutSuspend(busbarFrom, busbarTo, z);
                }
                tr.Commit();
            }

            ProjectGlobalData.SetBusbarShemaDataInDwg(globalData);

            if (isRevision)
            {
                // The revision data is updated, then ArxManager returns to the revision database.
                ProjectGlobalData.RevisionUpdateData(globalDataRevTemp);

                arx._ThisDatabase = revDb;
                arx._ThisDocument = Application.DocumentManager.MdiActiveDocument;
            }else
            {
                // Normal runs return here.
                return;
            }

            // Removed first, so repeated runs keep the handler once.
            Application.DocumentManager.DocumentActivated -= Application_DocumentActivated;
            Application.DocumentManager.DocumentActivated += Application_DocumentActivated;
        }
    }
}
