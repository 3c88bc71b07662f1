/*
 * Runs each busbar-schema command by reflection on a freshly opened drawing and checks the
 * construction polylines it leaves. The fields capture the document, database and editor that are
 * active before the test. Run opens the drawing and points ArxManager back at those captured
 * objects, then sets USERI1, feeds the selection as editor input and invokes the command through
 * Ui.Do. Lines reads back only the tagged 3D polylines. Dispose restores the captured state so
 * every test starts from the same worked drawing.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Xunit;
using AcadApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace FenvoLin.Tests
{
    /// <summary>
    /// The eight busbar-schema commands, each run by its command name on the revision drawing
    /// Data/schema-REV.dxf (busbars A1 and A2 between PANO-1 and PANO-2 at x 0 and 3000, A3 from
    /// PANO-3 to itself, a LINE A4; base point z 1000, AB, busbar height 800; layout heights 1500,
    /// 1800, 2100), opened after the add-in has worked on another drawing.
    /// </summary>
    public class SchemaCommandTests : IDisposable
    {
        static readonly string SchemaFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "schema-REV.dxf");
        /// <summary>
        /// These are read when xUnit builds the instance for a test, before Run opens anything, so
        /// they hold the earlier drawing.
        /// </summary>
        readonly Document worked = AcadApplication.DocumentManager.MdiActiveDocument;
        readonly Database workedDatabase = ArxManager.GetInstance()._ThisDatabase;
        readonly Editor workedEditor = ArxManager.GetInstance()._ThisEditor;

        public void Dispose()
        {
            // Without this restore, the next test would start with the schema drawing that this
            // test opened as the active document.
            AcadApplication.DocumentManager.MdiActiveDocument = worked;
            var arx = ArxManager.GetInstance();
            arx._ThisDocument = worked;
            arx._ThisDatabase = workedDatabase;
            arx._ThisEditor = workedEditor;
        }

        Database Run(string command, string drawing, string selection, int useri1 = 0)
        {
            AcadApplication.DocumentManager.Open(drawing);
            var arx = ArxManager.GetInstance();
            // After Open the schema drawing is active, yet ArxManager is pointed back at the
            // earlier document and database, so the command starts with cached objects from
            // another drawing.
            arx._ThisDocument = worked;
            arx._ThisDatabase = workedDatabase;
            AcadApplication.SetSystemVariable("USERI1", useri1);
            // The newline ends the selection, so for example "A2 A3" becomes a single line of
            // editor input.
            Editor.Input = new StringReader(selection + "\n");
            // Single throws unless exactly one public method of Commands carries that global
            // command name, so a renamed or duplicated command fails here.
            var method = typeof(Commands).GetMethods().Single(m => m.GetCustomAttribute<CommandMethodAttribute>()?.GlobalName == command);
            // Invoke with null arguments needs a parameterless command method; a fresh Commands
            // instance is used each run.
            Ui.Do(() => method.Invoke(new Commands(), null));
            return AcadApplication.DocumentManager.MdiActiveDocument.Database;
        }

        static Polyline3d[] Lines(Database db)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead);
                // Only Polyline3d entities in the current space that carry
                // BUSBARSCHEMA_CONSTRUCTION xdata count, so other entities such as the LINE A4 are
                // never returned.
                return space.Cast<ObjectId>().Select(id => tr.GetObject(id, OpenMode.ForRead)).OfType<Polyline3d>()
                    .Where(line => line.GetXDataForApplication("BUSBARSCHEMA_CONSTRUCTION") != null).ToArray();
            }
        }

        /// <summary>
        /// This queues the answer to the next dialog, so it must be called before Run opens the
        /// layer dialog.
        /// </summary>
        static void ChooseLayer(string name) => Ui.Answer(form =>
        {
            ((ListBox)form.Controls.Find("lstLayers", true).Single()).SelectedItem = name;
            form.DialogResult = DialogResult.OK;
        });

        [Theory]
        [InlineData("Draw_bustransfer_and_connection_finale", 0, 1300, "0")]
        [InlineData("Draw_connection_finale", 0, 1300, "0")]
        [InlineData("Draw_connection_polyline_finale", 0, 1300, "0")]
        [InlineData("Draw_busbaar_maccablin_in", 1, 1500, "CONNECTION")]
        [InlineData("Draw_busbaar_maccablin_in", 0, 1500, "CONNECTION")]
        [InlineData("Draw_busbaar_maccablin_out", 1, 1800, "CONNECTION")]
        [InlineData("Draw_busbaar_maccablin_sa", 0, 1500, "0")]
        [InlineData("Draw_busbaar_suspend_in", 1, 2100, "CONNECTION")]
        [InlineData("Draw_busbaar_suspend_out", 0, 2100, "CONNECTION")]
        public void EachCommandDrawsItsLineBetweenTheBusbarPair(string command, int useri1, double z, string layer)
        {
            // Rows with layer "0" answer no dialog.
            if (layer != "0") ChooseLayer(layer);
            var drawing = Run(command, SchemaFile, "A2 A3", useri1);
            var line = Assert.Single(Lines(drawing));
            Assert.Equal(layer, line.Layer);
            // The vertices are sorted by X so the check holds whichever end the command drew
            // first; z is the row's height, e.g. 1500 for maccablin_in.
            var ends = line.Cast<ObjectId>().Select(id => ((PolylineVertex3d)id.GetObject(OpenMode.ForRead)).Position).OrderBy(p => p.X).ToArray();
            Assert.Equal(new[] { new Point3d(0, 0, z), new Point3d(3000, 0, z) }, ends);
            // The command must also leave schema data recorded in the drawing.
            Assert.True(ProjectGlobalData.ExistsBusbarShemaDataInDwg());
        }

        [Theory]
        [InlineData("Draw_bustransfer_and_connection_finale", 0)]
        [InlineData("Draw_connection_finale", 0)]
        [InlineData("Draw_connection_polyline_finale", 0)]
        [InlineData("Draw_busbaar_maccablin_in", 1)]
        [InlineData("Draw_busbaar_maccablin_in", 0)]
        [InlineData("Draw_busbaar_maccablin_out", 1)]
        [InlineData("Draw_busbaar_maccablin_out", 0)]
        [InlineData("Draw_busbaar_maccablin_sa", 0)]
        [InlineData("Draw_busbaar_suspend_in", 1)]
        [InlineData("Draw_busbaar_suspend_in", 0)]
        [InlineData("Draw_busbaar_suspend_out", 1)]
        [InlineData("Draw_busbaar_suspend_out", 0)]
        public void EachCommandDrawsOnAnOrdinaryDrawingToo(string command, int useri1)
        {
            // The copy has no -REV in its name, and overwriting lets repeated runs reuse the path.
            var plain = Path.Combine(Path.GetTempPath(), "schema.dxf");
            File.Copy(SchemaFile, plain, true);
            Assert.Single(Lines(Run(command, plain, "A2 A3", useri1)));
        }

        [Fact]
        public void ADrawingWithoutTheSettingsGetsTheMessageAndNoDrawing()
        {
            var text = File.ReadAllText(SchemaFile);
            var plain = Path.Combine(Path.GetTempPath(), "plain-REV.dxf");
            // The DXF is cut before its OBJECTS section and closed with EOF, so the entities stay
            // while the settings the test name refers to are gone.
            File.WriteAllText(plain, text.Substring(0, text.IndexOf("0\nSECTION\n2\nOBJECTS")) + "0\nEOF\n");
            // Clearing first makes Single see only this command's message.
            Ui.Dialogs.Clear();
            Assert.Empty(Lines(Run("Draw_connection_finale", plain, "A2")));
            Assert.Equal(": Önce bara ayarlarını ana şemadan yükleyin", Ui.Dialogs.Single());
        }

        [Fact]
        public void ASelectionOfOtherObjectsDrawsNothing()
        {
            // A4 is a LINE rather than a busbar, so the command has nothing to draw.
            Assert.Empty(Lines(Run("Draw_bustransfer_and_connection_finale", SchemaFile, "A4")));
        }
    }
}
