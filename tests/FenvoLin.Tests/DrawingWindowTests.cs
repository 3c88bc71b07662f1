using System;
using System.IO;
using System.Linq;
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
        public static readonly Main Main;
        public static readonly string Transcript;
        public static readonly string LicenceFile;

        static Session()
        {
            var home = Path.Combine(Path.GetTempPath(), "fenvolin-window-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            LicenceFile = Path.Combine(home, "FenvoLin", "license.dat");
            var output = new StringWriter();
            Editor.Output = output;
            Ui.Do(() => new BusbarDrawingAddIn().BusbarDrawing_Method());
            Main = Ui.Get(() => Application.OpenForms.OfType<Main>().Single());
            Transcript = output.ToString();
        }
    }

    public class DrawingWindowTests
    {
        readonly ucManuelDrawing panel;

        public DrawingWindowTests()
        {
            Ui.Do(() => Session.Main.mmManuelDrawing_Click(null, null));
            panel = Ui.Get(() => Ui.Field<Panel>(Session.Main, "pnlMain").Controls.OfType<ucManuelDrawing>().Single());
            Ui.Dialogs.Clear();
        }

        T Find<T>(string name) where T : Control => (T)panel.Controls.Find(name, true).Single();

        void Click(string button) => Ui.Do(() => Find<Button>(button).PerformClick());

        Project Project => panel.ThisProject;

        static Database Drawing => AcadApplication.DocumentManager.MdiActiveDocument.Database;

        void NewLine(string layer)
        {
            Ui.Type(layer);
            Click("btnLayer");
        }

        /// <summary>Chooses series, conductor and stream when none is chosen yet, then the product.</summary>
        BaseUserControl Choose(ProductType type, int stream = 0)
        {
            return Ui.Get(() =>
            {
                if (Find<ComboBox>("cmbProductGroup").SelectedIndex < 0)
                {
                    Find<ComboBox>("cmbProductGroup").SelectedIndex = 0;
                    Find<ComboBox>("cmbConductive").SelectedIndex = 0;
                    Find<ComboBox>("cmbStream").SelectedIndex = stream;
                }
                var products = Find<ComboBox>("cmbProduct");
                products.SelectedItem = products.Items.Cast<ProductListItem>().First(item => item.Type == type);
                return Find<Panel>("pnlItemProperties").Controls.OfType<BaseUserControlHandler>().Single()._currentControl;
            });
        }

        void Add(ProductType type, Action<BaseUserControl> set = null)
        {
            var editor = Choose(type);
            if (set != null) Ui.Do(() => set(editor));
            Click("btnAdd");
        }

        static void SetText(BaseUserControl editor, string box, string text) => editor.Controls.Find(box, true).Single().Text = text;

        static void Near(Point3d expected, Point3d actual) => Assert.True(expected.DistanceTo(actual) < 1e-6, $"expected {expected}, got {actual}");

        static bool Drawn(Entity entity) => !entity.IsErased && entity.ObjectId.Database == Drawing;

        string StreamName => Ui.Get(() => ((Stream)Find<ComboBox>("cmbStream").SelectedItem).Name);

        [Fact]
        public void BusbarDrawingOpensTheWindowOnTheTrialLicence()
        {
            Assert.True(Ui.Get(() => Session.Main.Visible));
            Assert.Contains("Busbar Drawing Tool is Loaded", Session.Transcript);
            Assert.Equal("2|30", SecurityHelper.Decrypt(File.ReadAllText(Session.LicenceFile), LicensingManager._driveId));
        }

        [Fact]
        public void ASecondRunSaysTheAddInAlreadyRuns()
        {
            Ui.Do(() => new BusbarDrawingAddIn().BusbarDrawing_Method());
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
            Near(new Point3d(0, -500, 0), Project.LastPosition);
        }

        [Fact]
        public void StartupPointIsTakenFromTheEditor()
        {
            NewLine("Layer-Startup");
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
    }
}
