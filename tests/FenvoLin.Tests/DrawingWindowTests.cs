/*
 * Drives the busbar drawing window end to end. Session runs the BusbarDrawing command once per
 * test run under a fresh XDG_CONFIG_HOME, so it starts on a new trial licence, and keeps the Main
 * form and command-line transcript that result. Each test instance then opens the manual drawing
 * panel on that shared form. Form work goes through Ui.Do and Ui.Get, and typed or picked input is
 * queued in Ui.Type and Editor.Input. Dialog answers are queued with Ui.Answer before the click
 * that raises them. Because Main is shared, tests that switch its language or could close it put
 * it back.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using FenvoLin.Forms;
using Xunit;
using AcadApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace FenvoLin.Tests
{
    /// <summary>
    /// The BusbarDrawing command run once for all window tests, as a user types it in AutoCAD, on
    /// the trial licence of a home folder of its own.
    /// </summary>
    public static class Session
    {
        /// <summary>
        /// Set once by the static constructor and shared by every test, so any state one test
        /// leaves on the form is visible to the next.
        /// </summary>
        public static readonly Main Main;
        public static readonly string Transcript;
        public static readonly string LicenceFile;

        static Session()
        {
            var home = Path.Combine(Path.GetTempPath(), "fenvolin-window-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            LicenceFile = Path.Combine(home, "FenvoLin", "license.dat");
            var output = new StringWriter();
            // Editor.Output is swapped before the command runs, so its load message lands in the
            // transcript.
            Editor.Output = output;
            Ui.Do(() => new BusbarDrawingAddIn().BusbarDrawing_Method());
            // Single fails if the command opened no Main window or more than one.
            Main = Ui.Get(() => Application.OpenForms.OfType<Main>().Single());
            Transcript = output.ToString();
        }
    }

    public class DrawingWindowTests
    {
        readonly ucManuelDrawing panel;

        public DrawingWindowTests()
        {
            // xUnit builds a new instance for each test, so the panel is opened afresh every time;
            // clearing Dialogs afterwards leaves only the dialogs the test itself raises.
            Ui.Do(() => Session.Main.mmManuelDrawing_Click(null, null));
            panel = Ui.Get(() => Ui.Field<Panel>(Session.Main, "pnlMain").Controls.OfType<ucManuelDrawing>().Single());
            Ui.Dialogs.Clear();
        }

        /// <summary>
        /// Reads a private control field of the panel by name, so renaming a designer field breaks
        /// these tests.
        /// </summary>
        T Find<T>(string name) where T : Control => Ui.Field<T>(panel, name);

        void Click(string button) => Ui.Do(() => Find<Button>(button).PerformClick());

        Project Project => panel.ThisProject;

        static Database Drawing => AcadApplication.DocumentManager.MdiActiveDocument.Database;

        void NewLine(string layer)
        {
            // The queued text answers the layer name prompt that btnLayer raises; an empty name
            // starts no project.
            Ui.Type(layer);
            Click("btnLayer");
        }

        /// <summary>Chooses series, conductor and stream when none is chosen yet, then the product.</summary>
        BaseUserControl Choose(ProductType type, int stream = 0)
        {
            return Ui.Get(() =>
            {
                // Because this block runs only while no series is chosen, a stream argument passed
                // after the first choice has no effect.
                if (Find<ComboBox>("cmbProductGroup").SelectedIndex < 0)
                {
                    Find<ComboBox>("cmbProductGroup").SelectedIndex = 0;
                    Find<ComboBox>("cmbConductive").SelectedIndex = 0;
                    Find<ComboBox>("cmbStream").SelectedIndex = stream;
                }
                var products = Find<ComboBox>("cmbProduct");
                products.SelectedItem = products.Items.Cast<ProductListItem>().First(item => item.Type == type);
                // Returns the editor that the handler shows for the chosen product.
                return Find<Panel>("pnlItemProperties").Controls.OfType<BaseUserControlHandler>().Single()._currentControl;
            });
        }

        void Add(ProductType type, Action<BaseUserControl> set = null)
        {
            var editor = Choose(type);
            // The editor's boxes are filled before btnAdd is clicked, so the add reads the new
            // values.
            if (set != null) Ui.Do(() => set(editor));
            Click("btnAdd");
        }

        static void SetText(BaseUserControl editor, string box, string text) => editor.Controls.Find(box, true).Single().Text = text;

        static Point3dCollection Points(params Point3d[] points)
        {
            var collection = new Point3dCollection();
            foreach (var point in points) collection.Add(point);
            return collection;
        }

        /// <summary>
        /// Points are compared within 1e-6 because they come from floating-point geometry.
        /// </summary>
        static void Near(Point3d expected, Point3d actual) => Assert.True(expected.DistanceTo(actual) < 1e-6, $"expected {expected}, got {actual}");

        /// <summary>
        /// An entity counts as drawn only while it is not erased and belongs to the active
        /// document's database.
        /// </summary>
        static bool Drawn(Entity entity) => !entity.IsErased && entity.ObjectId.Database == Drawing;

        string StreamName => Ui.Get(() => ((Stream)Find<ComboBox>("cmbStream").SelectedItem).Name);

        [Fact]
        public void BusbarDrawingOpensTheWindowOnTheTrialLicence()
        {
            Assert.True(Ui.Get(() => Session.Main.Visible));
            Assert.Contains("Busbar Drawing Tool is Loaded", Session.Transcript);
            // The command's own licence check counted one use, so the session's trial reads 2|30.
            Assert.Equal("2|30", SecurityHelper.Decrypt(File.ReadAllText(Session.LicenceFile), LicensingManager._driveId));
        }

        [Fact]
        public void ASecondRunSaysTheAddInAlreadyRuns()
        {
            Ui.Do(() => new BusbarDrawingAddIn().BusbarDrawing_Method());
            // The refusal is a dialog with an empty title, recorded as a colon followed by the
            // message, and no second Main form opens.
            Assert.Equal(": " + Util.GetAppResource("ApplicationAlreadyRun", null), Assert.Single(Ui.Dialogs));
            Assert.Single(Ui.Get(() => Application.OpenForms.OfType<Main>().ToList()));
        }

        [Fact]
        public void AddLayerMakesTheLayerCurrentAndStartsAProject()
        {
            NewLine("");
            Assert.Null(Project);

            NewLine("Layer-Add");
            Assert.NotNull(Project);
            Assert.Equal("Layer-Add", Project.LayerName);
            // Clayer is the database's current layer, so reading its record shows the new layer
            // was made current.
            var layer = (LayerTableRecord)Drawing.Clayer.GetObject(OpenMode.ForRead);
            Assert.Equal("Layer-Add", layer.Name);
            Assert.True(Ui.Get(() => Find<Button>("btnAdd").Enabled));
        }

        [Fact]
        public void TheLineDirectionTurnsTheFirstItem()
        {
            NewLine("Layer-Direction");
            Ui.Do(() => Find<ComboBox>("cmbAxis").SelectedItem = "-Y");
            Add(ProductType.PanoUstu, editor => SetText(editor, "txtA", "500"));
            // With the axis set to -Y, A = 500 places the next position at (0, -500, 0) instead of
            // along Z, as SizesAreClampedAndTakenToTheProfilesCentreLine shows for the default.
            Near(new Point3d(0, -500, 0), Project.LastPosition);
        }

        [Fact]
        public void StartupPointIsTakenFromTheEditor()
        {
            NewLine("Layer-Startup");
            // The point is read from the queued command-line input when the button is clicked, and
            // the last dialog then reports it.
            Editor.Input = new StringReader("100,200,0\n");
            Click("btnChooseStartupPoint");
            Near(new Point3d(100, 200, 0), Project.LastPosition);
            Assert.Contains("100", Ui.Dialogs.Last());
        }

        [Fact]
        public void ChoosingAProductShowsItsEditor()
        {
            NewLine("Layer-Editor");
            Assert.IsType<ucYatayDonus>(Choose(ProductType.YatayDonus));
            Assert.IsType<ucCikisKutusu>(Choose(ProductType.CikisKutusu));
        }

        [Fact]
        public void AddItemDrawsEveryProductType()
        {
            NewLine("Layer-Every");
            // Picks stream index 1 once; every later Choose leaves series, conductor and stream as
            // they are.
            Choose(ProductType.PanoUstu, stream: 1);
            foreach (var type in new[] { ProductType.PanoUstu, ProductType.DuzboyP, ProductType.DuzboyB, ProductType.YatayDonus, ProductType.DikeyDonus,
                ProductType.YatayZOfset, ProductType.DikeyZOfset, ProductType.YatayTEleman, ProductType.Reduksiyon, ProductType.YatayDilatasyon, ProductType.DikeyDilatasyon })
            {
                Add(type);
            }
            Assert.Equal(11, Project.Products.Count);
            Assert.All(Project.Products, product => Assert.True(Drawn(product.ProductObject), product.Type + " has no solid"));
            // Following the order of the array, Products[1] is the DuzboyP piece with four
            // outboxes and Products[2] the DuzboyB piece with two.
            Assert.Equal(4, Project.Products[1].Outboxes.Count);
            Assert.Equal(2, Project.Products[2].Outboxes.Count);
            Assert.All(Project.Products.SelectMany(product => product.Outboxes), outbox => Assert.True(Drawn(outbox)));
            // The order code label of the DuzboyP piece is among the MText objects drawn alongside
            // the products.
            Assert.Contains(Project.Products.SelectMany(product => product.OtherObjects).OfType<MText>(), text => text.Contents.StartsWith(Project.Products[1].OrderCode));

            Editor.Input = new StringReader(Project.Products[1].Outboxes[0].Handle + "\n");
            Add(ProductType.CikisKutusu, editor => SetText(editor, "txtDesc", "Box 1"));
            Assert.Equal("Box 1", Project.Products.Last().Description);
            Assert.True(Drawn(Project.Products.Last().ProductObject));
            // The outlet box, placed by picking the handle of the first DuzboyP outbox, adds no
            // route point, so the count stays as the eleven route pieces left it.
            Assert.Equal(12, Project.Points.Count);

            // The end cap closes the main line and reopens the T piece's branch point.
            Add(ProductType.SonlandirmaElemani);
            Assert.False(Project.IsProjectFinish);
            Assert.True(Project.LastPoint.IsOtherPoint);

            // A closing feed closes the branch; the finished project asks, and No goes to export.
            Ui.Answer(DialogResult.No);
            Add(ProductType.BeslemeElemani);
            Assert.True(Project.IsProjectFinish);
            // The finish message is the second-to-last dialog; splitting once on the first ': '
            // drops its title and leaves the message text.
            Assert.Equal(Util.GetAppResource("ThisProjectIsFinish", null), Ui.Dialogs[Ui.Dialogs.Count - 2].Split(new[] { ": " }, 2, StringSplitOptions.None)[1]);
            Assert.Equal("Export: FormExport", Ui.Dialogs.Last());
        }

        [Fact]
        public void ATypeThatNeedsAFirstItemSaysSo()
        {
            NewLine("Layer-First");
            Add(ProductType.DuzboyP);
            Assert.Empty(Project.Products);
            Assert.EndsWith(Util.GetAppResource("AddStartupItemFirstly", null), Ui.Dialogs.Last());
        }

        [Fact]
        public void UndoRemovesTheLastItemAndRevertRedrawsItTheOtherWay()
        {
            NewLine("Layer-Undo");
            Add(ProductType.PanoUstu);
            Add(ProductType.YatayDonus);
            var bend = Project.Products.Last();
            Click("btnUndo");
            Assert.Single(Project.Products);
            // Undo also erases the removed piece's solid from the drawing.
            Assert.True(bend.ProductObject.IsErased);

            Add(ProductType.YatayDonus);
            Assert.Equal(LineDirection.X, Project.Products.Last().Direction);
            Click("btnRevert");
            Assert.Equal(2, Project.Products.Count);
            // Revert swaps the last bend for one drawn the other way, so X becomes Xn while the
            // count stays at two.
            Assert.Equal(LineDirection.Xn, Project.Products.Last().Direction);
        }

        [Fact]
        public void AFinishedProjectStartsOverAndExportFillsExcelWithOneTablePerLayer()
        {
            NewLine("Layer-Export-1");
            Add(ProductType.PanoUstu);
            Add(ProductType.DuzboyP);
            Add(ProductType.DuzboyP);
            // The end cap finishes the project; Yes starts over with a new layer.
            Ui.Answer(DialogResult.Yes);
            Ui.Type("Layer-Export-2");
            // The queued Yes and layer name are used when this SonlandirmaElemani finishes the
            // project, so the panel moves on to a new project on Layer-Export-2.
            Add(ProductType.SonlandirmaElemani);
            Assert.Equal("Layer-Export-2", Project.LayerName);
            // Add before a product is chosen again adds nothing.
            Click("btnAdd");
            Assert.Empty(Project.Products);
            // Projects keeps the finished project, and only that one, while ThisProject is the
            // new, empty one.
            Assert.Equal("Layer-Export-1", panel.Projects.Single().LayerName);

            Ui.Answer(form =>
            {
                form.Controls.Find("txtPreparer", true).Single().Text = "Tester";
                // A second export counts the same quantities again.
                ((Button)form.Controls.Find("btnExport", true).Single()).PerformClick();
                ((Button)form.Controls.Find("btnExport", true).Single()).PerformClick();
                form.Close();
            });
            var excel = new StringWriter();
            var console = Console.Out;
            // The export writes its cells to the console, one assignment per line, so redirecting
            // Console.Out captures them; finally restores the console even if the export throws.
            Console.SetOut(excel);
            try { Ui.Do(() => Ui.Field<ToolStripMenuItem>(Session.Main, "mmExportProject").PerformClick()); }
            finally { Console.SetOut(console); }
            // Trimming removes any carriage return or indentation before the exact matches below.
            var cells = excel.ToString().Split('\n').Select(line => line.Trim()).ToList();
            Assert.Contains("C1 = Tester", cells);
            Assert.Contains("A7:J7 = Layer-Export-1", cells);
            // Each export writes E9 = 2 once, so exactly two matches shows the second export
            // repeats the values rather than adding to them.
            Assert.Equal(2, cells.Count(cell => cell == "E9 = 2"));
            // Each layer gets its own table headed by a merged A:J row, the first at row 7 and the
            // second at row 12.
            Assert.Contains("A12:J12 = Layer-Export-2", cells);
        }

        [Fact]
        public void TheLanguageMenuSwitchesTheWindowsTexts()
        {
            NewLine("Layer-Language");
            var editor = Choose(ProductType.DuzboyP);
            try
            {
                Ui.Do(() => Ui.Field<ToolStripMenuItem>(Session.Main, "mmLanguageEnglish").PerformClick());
                Assert.Equal("en-US", Util.CurrentLanguage);
                Assert.Equal(Util.GetAppResource("mmMainFile", null), Ui.Get(() => Ui.Field<ToolStripMenuItem>(Session.Main, "mmMainFile").Text));
                Assert.Equal(Util.GetAppResource("btnAdd", null), Ui.Get(() => Find<Button>("btnAdd").Text));
                Assert.Equal(Util.GetAppResource("lblLenght", null), Ui.Get(() => editor.Controls.Find("lblLenght", true).Single().Text));
            }
            finally
            {
                // Main and Util.CurrentLanguage are shared by every test, so tr-TR is restored
                // even when an assertion fails.
                Ui.Do(() => Ui.Field<ToolStripMenuItem>(Session.Main, "mmLanguageTurkish").PerformClick());
            }
            Assert.Equal("tr-TR", Util.CurrentLanguage);
            Assert.Equal(Util.GetAppResource("btnAdd", null), Ui.Get(() => Find<Button>("btnAdd").Text));
        }

        [Fact]
        public void AboutOpensItsWindowAndExitAsksFirst()
        {
            Ui.Do(() => Ui.Field<ToolStripMenuItem>(Session.Main, "mmAbout").PerformClick());
            Assert.EndsWith(": FormAbout", Ui.Dialogs.Single());

            // No is queued so that the exit confirmation keeps the shared Main window open for the
            // other tests.
            Ui.Answer(DialogResult.No);
            Ui.Do(() => Ui.Field<ToolStripMenuItem>(Session.Main, "mmExit").PerformClick());
            Assert.EndsWith(Util.GetAppResource("AreYouWantToExit", null), Ui.Dialogs.Last());
            Assert.True(Ui.Get(() => Session.Main.Visible));
        }

        [Fact]
        public void SizesAreClampedAndTakenToTheProfilesCentreLine()
        {
            NewLine("Layer-Size");
            Add(ProductType.PanoUstu, editor => SetText(editor, "txtA", "500"));
            Add(ProductType.YatayDonus, editor => SetText(editor, "txtA", "5000"));
            // The requested 5000 is clamped to the bend's upper limit of 1000.
            Assert.Equal(1000, Project.Products.Last().Size.A);
            // 630 A is 120 wide and 130 high: a horizontal bend loses half the width from A and B.
            Near(new Point3d(0, 340, 1440), Project.LastPosition);
            Add(ProductType.DikeyDonus, editor => SetText(editor, "txtA", "100"));
            // A requested 100 is raised to the DikeyDonus lower limit of 300.
            Assert.Equal(300, Project.Products.Last().Size.A);
        }

        [Fact]
        public void AReductionSwitchesTheStreamAndUndoSwitchesItBack()
        {
            NewLine("Layer-Reduction");
            Choose(ProductType.PanoUstu, stream: 1);
            Add(ProductType.PanoUstu);
            Add(ProductType.Reduksiyon);
            // Adding the Reduksiyon steps the stream combo from 800 A down to 630 A and names the
            // piece after both streams.
            Assert.Equal("630 A", StreamName);
            Assert.EndsWith("[800 A-630 A]", Project.Products.Last().Name);
            Click("btnUndo");
            Assert.Equal("800 A", StreamName);
            // Undo restores 800 A and leaves no recorded stream change.
            Assert.Empty(Project.ChangedStreams);
        }

        [Fact]
        public void AnOutletBoxNeedsAnOutboxPick()
        {
            NewLine("Layer-Outlet");
            Add(ProductType.PanoUstu);
            // A plain polyline drawn straight into the document, used as a pick that is not an
            // outbox.
            var line = Ui.Get(() => ArxManager.GetInstance().DrawPolyline(Points(Point3d.Origin, new Point3d(0, 0, 100))));
            var output = new StringWriter();
            Editor.Output = output;
            // A solid is not taken and the pick is then cancelled; a plain polyline is no outbox.
            Editor.Input = new StringReader(Project.Products[0].ProductObject.Handle + "\ncancel\n" + line.Handle + "\n");
            Add(ProductType.CikisKutusu);
            Add(ProductType.CikisKutusu);
            Assert.Single(Project.Products);
            // The solid and the polyline are both refused, and each prints the warning once;
            // splitting on the warning gives one more piece than there are matches.
            Assert.Equal(2, output.ToString().Split(new[] { "Please choose valid outbox area" }, StringSplitOptions.None).Length - 1);
        }

        [DllImport("libc")]
        static extern int dup(int fd);

        [DllImport("libc")]
        static extern int dup2(int fd, int fd2);

        [Fact]
        public void CheckUpdatesStartsTheUpdateCheckerWhichReportsTheInstalledVersion()
        {
            // The checker writes to the standard output it inherits, here a file.
            var report = Path.GetTempFileName();
            // dup keeps a copy of descriptor 1 so that standard output can be put back afterwards.
            var saved = dup(1);
            using (var file = File.OpenWrite(report))
            {
                // On Linux the file handle is the file descriptor, so dup2 points descriptor 1 at
                // the report file for any process started meanwhile.
                dup2((int)file.SafeFileHandle.DangerousGetHandle(), 1);
                try { Ui.Do(() => Ui.Field<ToolStripMenuItem>(Session.Main, "mmCheckUpdates").PerformClick()); }
                finally { dup2(saved, 1); }
            }
            // Polls every 100 ms for at most 300 rounds, about 30 seconds, because the checker
            // runs on its own and finishes after the click returns.
            for (var wait = 0; wait < 300 && !File.ReadAllText(report).Contains("No update source"); wait++) Thread.Sleep(100);
            // The reported version must equal the version of the assembly that holds Util.
            Assert.Contains("Installed FenvoLin version: " + typeof(Util).Assembly.GetName().Version, File.ReadAllText(report));
        }
    }
}
