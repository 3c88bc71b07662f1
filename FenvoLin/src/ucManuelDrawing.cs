/*
 * A WinForms user control that lets the user lay out a line of profile products in the AutoCAD
 * drawing one piece at a time. Catalogues read from XML fill a cascade of combo boxes (series,
 * conductive, stream, product), and the chosen product's property handler supplies sizes and
 * codes. AddItem turns each piece into solids through ArxManager: a profile DXF is placed at the
 * project's current end, a path is generated from the box and sizes, the profile is extruded along
 * it and often unioned with a box or block, and the result is handed to ThisProject, whose
 * LastPosition and LastMainbox carry the end point and orientation forward. A layer must be
 * created first, because that creates ThisProject and enables the selectors. Undo, Revert and
 * CloseLine then step the project back or move drawing to its next open point, switching the
 * stream through cmbStream.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Security.Policy;
using System.Text;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using FenvoLin.Forms;
using FenvoLin.Properties;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using Brush = System.Windows.Media.Brush;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;
using Point3d = Autodesk.AutoCAD.Geometry.Point3d;
using Point3dCollection = Autodesk.AutoCAD.Geometry.Point3dCollection;


namespace FenvoLin
{
    /// <summary>
    /// The control works on one Project at a time in ThisProject, and replaced projects are kept in
    /// Projects. After the layer step the handlers read ThisProject and the current combo
    /// selections directly, so the selections act as shared drawing state.
    /// </summary>
    public class ucManuelDrawing : UserControl
    {
        /// <summary>
        /// Used only to call ExportButtonClick, from AddItem when the user declines to start over
        /// and from ExportToExcel.
        /// </summary>
        private Main _parentWindow;
        /// <summary>
        /// Null until btnLayer_Click succeeds. cmbAxis_SelectedIndexChanged checks for this, while
        /// AddItem, Undo and the drawing helpers expect it to be set.
        /// </summary>
        public Project ThisProject;
        /// <summary>
        /// When a new layer starts a new project, the earlier project is appended here. GetProject
        /// also appends the current project before returning the list.
        /// </summary>
        public List<Project> Projects=new List<Project>();
        
        /// <summary>
        /// Startover replaces these three lists on each reload from their XML files. ProductSeries
        /// feeds cmbProductGroup, ProductListItems feeds cmbProduct, and Products is filtered to
        /// build each property handler.
        /// </summary>
        List<ProductSerie> ProductSeries;
        List<Product> Products;
        List<ProductListItem> ProductListItems;
   
        /// <summary>
        /// Receives the path points of the latest DrawPolyline call and is overwritten on each
        /// call.
        /// </summary>
        private Point3dCollection LastProductPoints;
        /// <summary>
        /// Marker text drawn beside "GS" labels. cmbExtension index 0 gives "●" and any other index
        /// gives "U".
        /// </summary>
        private string SelectedExtendedElementDirectionInfo = "●";
        /// <summary>
        /// Set together with the start box in cmbAxis_SelectedIndexChanged. The non-flat feed uses
        /// it to invert the box for the line point registered behind the feed.
        /// </summary>
        private LineDirection SelectedlineDirection;

        /// <summary>
        /// Designer container. Dispose releases it only when it was created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cmbProductGroup;
        private System.Windows.Forms.ComboBox cmbConductive;
        private System.Windows.Forms.ComboBox cmbStream;
        private System.Windows.Forms.ComboBox cmbProduct;
        private System.Windows.Forms.Label lblProductGroup;
        private System.Windows.Forms.Label lblConductive;
        private System.Windows.Forms.Label lblSream;
        private System.Windows.Forms.Label lblProduct;
        /// <summary>
        /// Shows the logo after Startover and the product's JPG after LoadImage.
        /// </summary>
        private System.Windows.Forms.PictureBox ImgProduct;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Label lblProductImage;
        /// <summary>
        /// Hosts the BaseUserControlHandler for the selected product, docked to fill. The panel is
        /// cleared before each new handler is added.
        /// </summary>
        private System.Windows.Forms.Panel pnlItemProperties;
        private System.Windows.Forms.Button btnUndo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnLayer;
        private System.Windows.Forms.Button btnRevert;
        private System.Windows.Forms.CheckBox chkZoom;
        private System.Windows.Forms.Button btnAxises;
        private System.Windows.Forms.Button btnChooseStartupPoint;
        private System.Windows.Forms.Label lblAxis;
        /// <summary>
        /// Offers X, -X, Y, -Y, Z and -Z. The axis handler switches on the item's text, not on its
        /// index.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbAxis;
        /// <summary>
        /// InitializeComponent sets Visible = false on this button, so btnUnitTest_Click runs only
        /// if the button is made visible.
        /// </summary>
        private System.Windows.Forms.Button btnUnitTest;
        /// <summary>
        /// ChangeLanguage replaces its six designer items with the two localized extension choices.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbExtension;

        /// <summary>
        /// Each Selected… property is a plain cast of its combo's SelectedItem. It is null when the
        /// combo has no selection and is re-read on every access.
        /// </summary>
        private ProductSerie SelectedProductSerie
        {
            get { return (ProductSerie) cmbProductGroup.SelectedItem;}
        }

        private Conductive SelectedConductive
        {
            get { return (Conductive)cmbConductive.SelectedItem; }
        }

        /// <summary>
        /// AddItem reads this many times per piece. The Reduksiyon case switches it part-way
        /// through, so reads before ChangeStreamFromName and reads after it see different streams.
        /// </summary>
        private Stream SelectedStream
        {
            get { return (Stream)cmbStream.SelectedItem; }
        }
        /// <summary>
        /// Searches SelectedConductive.Streams rather than the combo's items, and returns null when
        /// no name matches exactly.
        /// </summary>
        private Stream GetStreamFromName(string Name)
        {
            Stream result = SelectedConductive.Streams.FirstOrDefault(c => c.Name.Equals(Name));
            return result;
        }
        /// <summary>
        /// Matches names with case-sensitive Equals and selects each match in turn, so with
        /// duplicate names the last one wins; with no match the selection stays as it was. A change
        /// of selection fires cmbStream_SelectedIndexChanged, which rebuilds cmbProduct.
        /// </summary>
        private void ChangeStreamFromName(string Name)
        {
            foreach (var item in cmbStream.Items)
            {
                if (((Stream) item).Name.Equals(Name))
                {
                    cmbStream.SelectedItem = item;
                }
            }
        }
        private ProductListItem  SelectedProductListItem
        {
            get { return (ProductListItem)cmbProduct.SelectedItem; }
        }
        /// <summary>
        /// Ends in a backslash so that ImportRegion and ImportBlock can append file names directly.
        /// For series code "GS" it gives "&lt;current path&gt;\Data\Container\GS\".
        /// </summary>
        private string ContainerPath
        {
            get { return $"{Util.GetCurrentPath()}\\Data\\Container\\{SelectedProductSerie.Code}\\"; }
        }
        /// <summary>
        /// Null after Startover, so AddItem does nothing until a product has been picked and its
        /// handler built.
        /// </summary>
        private BaseUserControlHandler _CurrentPropertyHandler;
        /// <summary>
        /// The image file name is the product type's enum name plus ".jpg", in the series' Images
        /// folder. A missing file keeps the current picture, and any exception, including one from
        /// a null selection, is swallowed.
        /// </summary>
        private void LoadImage()
        {
            try
            {
              
                    string ImagePath = string.Format("{0}\\Images\\{1}.jpg", ContainerPath, SelectedProductListItem.Type.ToString());
                    if (System.IO.File.Exists(ImagePath))
                    {
                        // The old image is disposed before the new one is assigned, since
                        // Image.FromFile keeps its file open for as long as the image lives.
                        ImgProduct.Image?.Dispose();
                        ImgProduct.Image = System.Drawing.Image.FromFile(ImagePath);
                    }
               

            }
            catch 
            {
            }
        }
        /// <summary>
        /// Only the parent reference and the designer layout are set here. Catalogues and localized
        /// texts are loaded in the Load handler.
        /// </summary>
        public ucManuelDrawing(Main parentWindow)
        {
            _parentWindow = parentWindow;
          
            InitializeComponent();
        }

        /// <summary>
        /// Appends ThisProject, when there is one, to Projects and returns that same list object
        /// rather than a copy.
        /// </summary>
        public List<Project> GetProject()
        {
            if (ThisProject!=null)
            {
                Projects.Add(ThisProject);
            }
            return Projects;
        }

        private void ucManuelDrawing_Load(object sender, EventArgs e)
        {
            
               
                // ChangeLanguage runs first so that cmbExtension has its localized items and index
                // 0 before Startover disables it.
                ChangeLanguage();
                Startover();
           
        }

        /// <summary>
        /// Each axis sets the line direction, the starting box and the axis used later for the
        /// first item's body rotation; any value other than the five named ones falls through to
        /// +Z.
        /// </summary>
        private void cmbAxis_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Without a project the choice is ignored. btnLayer_Click selects "Z" after creating
            // the project, so the start box is set through this handler. Undo also calls this
            // handler directly, with null arguments, once the last product is removed.
            if (ThisProject != null)
            {
                string item = cmbAxis.SelectedItem.ToString();
                switch (item)
                {
                    case "X":
                        SelectedlineDirection = LineDirection.X;
                        // Each negative axis shares the rotation vector of its positive axis; only
                        // the direction and the start box carry the sign.
                        ThisProject.LastMainbox = MainBox3D.X();
                        ThisProject.BaseRotationVector = new Point3d(1, 0, 0);
                        break;
                    case "-X":
                        SelectedlineDirection = LineDirection.Xn;
                        ThisProject.LastMainbox = MainBox3D.Xn();
                        ThisProject.BaseRotationVector = new Point3d(1, 0, 0);
                        break;
                    case "Y":
                        SelectedlineDirection = LineDirection.Y;
                        ThisProject.LastMainbox = MainBox3D.Y();
                        ThisProject.BaseRotationVector = new Point3d(0, 1, 0);
                        break;
                    case "-Y":
                        SelectedlineDirection = LineDirection.Yn;
                        ThisProject.LastMainbox = MainBox3D.Yn();
                        ThisProject.BaseRotationVector = new Point3d(0, 1, 0);
                        break;
                    case "-Z":
                        SelectedlineDirection = LineDirection.Zn;
                        ThisProject.LastMainbox = MainBox3D.Zn();
                        ThisProject.BaseRotationVector = new Point3d(0, 0, 1);
                        break;
                    default:
                        SelectedlineDirection = LineDirection.Z;
                        ThisProject.LastMainbox = MainBox3D.Z();
                        ThisProject.BaseRotationVector = new Point3d(0, 0, 1);
                        break;
                }
            }
        }

        /// <summary>
        /// The marker chosen here is read only by DrawText, for "GS" labels.
        /// </summary>
        private void cmbExtension_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any index other than 0, including -1 when nothing is selected, gives "U".
            if (cmbExtension.SelectedIndex == 0)
            {
                SelectedExtendedElementDirectionInfo = "●";
            }
            else
            {
                SelectedExtendedElementDirectionInfo = "U";
            }
        }

       

        public void ChangeLanguage()
        {
            // Only the exact culture name "tr-TR" selects the Name column; every other language
            // shows NameEN.
            if (Util.CurrentLanguage == "tr-TR")
            {
                cmbProduct.DisplayMember = "Name";
            }
            else
            {
                cmbProduct.DisplayMember = "NameEN";
            }

            // Clearing and re-adding ties index 0 to the bolt text and index 1 to the slot text.
            // Resetting to index 0 puts the marker back to "●".
            cmbExtension.Items.Clear();
            cmbExtension.Items.Add(Util.GetAppResource("exWithBolt",""));
            cmbExtension.Items.Add(Util.GetAppResource("exWithSlot",""));
            cmbExtension.SelectedIndex = 0;
            // The remaining captions come from the app resources, one key per control.
            btnLayer.Text = Util.GetAppResource("btnLayer","");
            btnAxises.Text = Util.GetAppResource("btnAxises","");
            lblAxis.Text = Util.GetAppResource("lblAxises","");
            btnChooseStartupPoint.Text = Util.GetAppResource("btnChooseStartupPoint","");
            lblProductGroup.Text = Util.GetAppResource("lblProductGroup","");
            lblConductive.Text = Util.GetAppResource("lblConductive","");
            lblSream.Text = Util.GetAppResource("lblSream","");
            lblProduct.Text = Util.GetAppResource("lblProduct","");
            groupBox1.Text= Util.GetAppResource("productProperties","");
            btnAdd.Text = Util.GetAppResource("btnAdd","");
            btnUndo.Text = Util.GetAppResource("btnUndo","");
            btnRevert.Text = Util.GetAppResource("btnRevert","");
            chkZoom.Text = Util.GetAppResource("chkZoom","");
        }
        /// <summary>
        /// Reloads the catalogue XML and resets every selector, so any unsaved selection is lost;
        /// only the layer button stays enabled.
        /// </summary>
        private void Startover(bool autoAddLayer=false)
        {
            // btnLayer is enabled first and then the listed selectors and buttons are disabled, so
            // creating a layer is the only way forward.
            btnRevert.Enabled = false;
            btnUndo.Enabled = false;
            Util.ChangeControlProperties(new Control[] { btnLayer }, ControlPropertyType.Enabled, true);
            Util.ChangeControlProperties(new Control[]
            {
                btnAxises,
                btnAdd,
                btnRevert,
                btnUndo,
                btnChooseStartupPoint,
                cmbAxis,
                cmbExtension,
                cmbProductGroup,
                cmbConductive,
                cmbStream,
                cmbProduct,
                chkZoom
            }, ControlPropertyType.Enabled, false);
            // The three catalogues are re-read from disk on each start-over, so changes to the XML
            // files appear without a restart.
            ProductListItems = SerializationHelper.ReadData<ProductListItem>("ProductListItems.xml");
            ProductSeries = SerializationHelper.ReadData<ProductSerie>("ProductSerie.xml");
            Products = SerializationHelper.ReadData<Product>("Products.xml");

            // Clearing all four combos drops every selection, so the Selected… properties return
            // null until the user picks again.
            cmbProductGroup.Items.Clear();
            cmbConductive.Items.Clear();
            cmbStream.Items.Clear();
            cmbProduct.Items.Clear();

            // Restoring the logo, emptying the properties panel and nulling the handler together
            // keep a product from the last project from being added to the next one.
            ImgProduct.Image = Resources.logo;
            pnlItemProperties.Controls.Clear();
            _CurrentPropertyHandler = null;

            foreach (ProductSerie tmp in ProductSeries)
            {
                cmbProductGroup.Items.Add(tmp);
            }

            // AddItem passes true after a finished project so that the layer prompt opens straight
            // away. btnLayer_Click does not read its EventArgs, so null is accepted.
            if (autoAddLayer)
            {
                btnLayer_Click(btnLayer,null );
            }
        }

        private void cmbProductGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each level of the cascade clears every level below it. pnlItemProperties is not
            // cleared here, so the last handler stays in the panel until another product is
            // picked.
            cmbConductive.Items.Clear();
            cmbStream.Items.Clear();
            cmbProduct.Items.Clear();

            foreach (Conductive tmp in SelectedProductSerie.Conductives)
            {
                cmbConductive.Items.Add(tmp);
            }
        }

        private void cmbConductive_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a conductive refills the streams from its Streams list and empties the
            // product list.
            cmbStream.Items.Clear();
            cmbProduct.Items.Clear();

            foreach (Stream tmp in SelectedConductive.Streams)
            {
                cmbStream.Items.Add(tmp);
            }
        }

        private void cmbStream_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The product list is built from a copy of ProductListItems, so removing DuzboyB for
            // other series leaves the catalogue intact for the next stream change.
            cmbProduct.Items.Clear();
            List<ProductListItem> retList = new List<ProductListItem>(ProductListItems);


            // The DuzboyB item is offered only for the "GS" series.
            if (SelectedProductSerie.Code != "GS")
            {
                // Only the first DuzboyB entry is removed. When there is none, Remove receives
                // null and leaves the list unchanged.
                var straightBItem = retList.FirstOrDefault(c => c.Type.Equals(ProductType.DuzboyB));
                retList.Remove(straightBItem);
            }

            foreach (ProductListItem tmp in retList)
            {
                cmbProduct.Items.Add(tmp);
            }

        }

        private void cmbProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Revert re-runs AddItem with the current handler, so it is disabled here until the
            // next Add.
            btnRevert.Enabled = false;
            LoadImage();
            // Products are narrowed to the selected series code, the conductive type and the list
            // item's product type. The handler receives those rows plus the stream's Value.
            List<Product> retList = Products.Where(c=>c.Group.Equals(SelectedProductSerie.Code)).Where(c=>c.Conductive.Equals(SelectedConductive.Type) && c.Type.Equals(SelectedProductListItem.Type)).ToList();

            // A new handler is built on every product change and replaces the previous one in the
            // panel.
            _CurrentPropertyHandler = new BaseUserControlHandler();
            _CurrentPropertyHandler.LoadControl(retList,SelectedProductListItem.Type,SelectedStream.Value);

            _CurrentPropertyHandler.Dock = DockStyle.Fill;

            pnlItemProperties.Controls.Clear();
            pnlItemProperties.Controls.Add(_CurrentPropertyHandler);
        }

        /// <summary>
        /// Creating a layer starts a new project: the previous ThisProject moves to Projects, a
        /// fresh Project gets the layer name and an origin point, and the selectors are enabled.
        /// </summary>
        private void btnLayer_Click(object sender, EventArgs e)
        {
            try
            {
                string layerName = "";

                // InputBox returns an empty string when cancelled, which ends the handler without
                // any change.
                layerName = Interaction.InputBox(Util.GetAppResource("PSelectLayer",""), Util.GetAppResource("LayerName",""), layerName, -1, -1);

                if (string.IsNullOrEmpty(layerName))
                {
                    return;
                }

                // The layer name stored on the project is taken from ReturnObject, not from the
                // typed text.
                var layerResult = ArxManager.GetInstance().CreateLayer(layerName, 0);
                if (layerResult.ResultType == OperationResultType.Error)
                {
                    MessageBox.Show(Util.GetAppResource("LayerAllreadyCreated",""), Util.GetAppResource("Error",""), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                        // btnLayer, btnRevert and btnUndo stay locked until a first item exists.
                        // ChangeUIControlsStatus changes them after each Add.
                        Util.ChangeControlProperties(new Control[] {btnLayer,btnRevert,btnUndo}, ControlPropertyType.Enabled, false);
                        Util.ChangeControlProperties(new Control[]
                        {
                            btnAxises,
                            btnAdd,
                            btnChooseStartupPoint,
                            cmbAxis,
                            cmbExtension,
                            cmbProductGroup,
                            cmbConductive,
                            cmbStream,
                            cmbProduct,
                            chkZoom
                        }, ControlPropertyType.Enabled, true);
                    if (ThisProject != null)
                    {
                        Projects.Add(ThisProject);
                    }

                        ThisProject = new Project();

                    ThisProject.LayerName = layerResult.ReturnObject.ToString();
                    // A new project starts with one identity-oriented point at the origin.
                    ThisProject.Points.Add(new ProjectPoint() { Mainbox = new MainBox3D(new Point3d(1, 0, 0), new Point3d(0, 1, 0), new Point3d(0, 0, 1)), Position = new Point3d(0, 0, 0) });
                    // The view switches to south-west isometric for each new project.
                    ArxManager.GetInstance().ChangeViewPort(ViewPortDirectionType.SWIsometric);
                    // Setting the axis fires cmbAxis_SelectedIndexChanged, which now has a project
                    // to configure.
                    cmbAxis.SelectedItem = "Z";
                    // Index 0 restores the bolt marker for the new project.
                    cmbExtension.SelectedIndex = 0;
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show(Util.GetAppResource("ErrorInLayerCreate",""), Util.GetAppResource("Error",""), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnChooseStartupPoint_Click(object sender, EventArgs e)
        {
            try
            {
                // The picked point replaces LastPosition, so the next piece starts there;
                // LastMainbox is kept. If the pick throws, the error is reported as an invalid
                // point and the position stays as it was.
                ThisProject.LastPosition = ArxManager.GetInstance().GetPoint(Util.GetAppResource("PleaseChooseStartupPoint",""));
                MessageBox.Show(string.Format(Util.GetAppResource("StartupPointChanged",""), ThisProject.LastPosition.ToString()), Util.GetAppResource("Info",""), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (System.Exception)
            {
                MessageBox.Show(Util.GetAppResource("PleaseSelectCorrectPoint",""), Util.GetAppResource("Error",""), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnAxises_Click(object sender, EventArgs e)
        {
            // Opens FormAxises modally, with the argument true.
            FormAxises frmAxises = new FormAxises(true);
            DialogResult dr = frmAxises.ShowDialog();
            if (dr == DialogResult.OK)
            {
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // AddItem ends with ChangeUIControlsStatus, which disables Revert when there is no
            // first item. Enabling Revert after that call leaves it enabled after any Add.
            AddItem();
            btnRevert.Enabled = true;
        }

        private void btnUndo_Click(object sender, EventArgs e)
        {
            // After an undo, Revert would remove the item before the one just undone, so it is
            // disabled.
            Undo();
            btnRevert.Enabled = false;
        }

        private void btnRevert_Click(object sender, EventArgs e)
        {
            // Revert removes the last piece and draws it again at once, with revert set to true
            // for BindValues and with the handler that is loaded now.
            Undo();
            AddItem(true);
        }

        private Entity ImportRegion(string regionFile)
        {
           // The short overloads read ThisProject.LastMainbox and LastPosition at call time, so
           // the piece goes wherever the project end is when they run.
           return ImportRegion(regionFile, ThisProject.LastMainbox, ThisProject.LastPosition, 0);
        }
        /// <summary>
        /// The DXF is imported at the origin, turned about Z only when baseRotation is not 0,
        /// aligned to the box, and only then moved to point. Aligning before the move keeps the
        /// rotation about the origin rather than about the target. Every caller in this file goes
        /// through the one-argument overload, which passes 0.
        /// </summary>
        private Entity ImportRegion(string regionFile, MainBox3D mainbox, Point3d point, int baseRotation)
        {
            Entity resultRegion = ArxManager.GetInstance().ImportDxfAsEntity($"{ContainerPath}{regionFile}");
            // The base rotation turns the profile about Z before it is aligned to the box, since
            // the DXF is drawn at the origin.
            if (!baseRotation.Equals(0))
            {
                ArxManager.GetInstance().RotateObject(resultRegion, new Point3d(0, 0, 1), baseRotation);
            }
            ArxManager.GetInstance().RotateObjectByMainBox(resultRegion, mainbox);
            ArxManager.GetInstance().MoveObject(resultRegion, new Point3d(0.0, 0.0, 0.0), point);
            // The view is refreshed after each region import.
            ArxManager.GetInstance().UpdateView();
            return resultRegion;
        }

        private Solid3d ImportBlock(string regionFile)
        {
            return ImportBlock(regionFile, ThisProject.LastMainbox, ThisProject.LastPosition);
        }
        /// <summary>
        /// The block is inserted at the origin and aligned before it is moved, for the same reason
        /// as in ImportRegion. The import result is cast to Solid3d, so the drawing file must yield
        /// one.
        /// </summary>
        private Solid3d ImportBlock(string regionFile, MainBox3D mainbox, Point3d point)
        {
            Solid3d resultRegion = (Solid3d)ArxManager.GetInstance().ImportDrawingAsBlock($"{ContainerPath}{regionFile}", new Point3d(0, 0, 0));
            ArxManager.GetInstance().RotateObjectByMainBox(resultRegion, mainbox);
            ArxManager.GetInstance().MoveObject(resultRegion, Point3d.Origin, point);
            return resultRegion;
        }

        private Polyline3d DrawPolyline(DrawingProduct product)
        {
            return DrawPolyline(ThisProject.LastMainbox,ThisProject.LastPosition,product);
        }
        /// <summary>
        /// Sets product.Mainbox and product.Position as outputs. Callers that pass a temporary
        /// product copy those values back onto the real one.
        /// </summary>
        private Polyline3d DrawPolyline(MainBox3D mainbox, Point3d point, DrawingProduct product)
        {
            
            // The sizes are reduced by half the profile before path generation (see
            // ProductSizeCorrection), and the path's last point becomes the product's end
            // position.
            PolylinePointAndMainBox def = ArxUtil.GetPolyPoints(mainbox, point, SelectedProductSerie.Code, product.Type, ProductSizeCorrection(product), product.Angle,product.Direction, false);
            LastProductPoints = def.PolylinePoints;
            // The box returned with the points is stored on the product as its Mainbox.
            product.Mainbox = def.MainBox;
            // The path's last vertex is the product's end, and later pieces start from there.
            product.Position = def.PolylinePoints[def.PolylinePoints.Count - 1];

            // Only straight pieces get outbox markers; type B gets a single pair near the end,
            // while type P gets a pair every 1000 along the run.
            if (product.Type.Equals(ProductType.DuzboyB))
            {
                // The outbox markers span from ThisProject.LastPosition to the new Position, so
                // they measure this piece only while LastPosition is still its start.
                product.Outboxes = GetOutboxes(ThisProject.LastPosition, product.Position,true);
            }
            else if (product.Type.Equals(ProductType.DuzboyP))
            {
                product.Outboxes = GetOutboxes(ThisProject.LastPosition, product.Position, false);
            }

            // The polyline is drawn from the same points as LastProductPoints and is the path that
            // Extrude follows.
            return ArxManager.GetInstance().DrawPolyline(def.PolylinePoints);
        }

        private Solid3d Extrude(Entity regionObject, Polyline3d poly)
        {
            // The entity is cast to Region, so a profile DXF that imports as some other entity
            // type fails at this cast.
            Solid3d resultObject = ArxManager.GetInstance().ExtrudeAlongPath((Autodesk.AutoCAD.DatabaseServices.Region)regionObject, poly);
            // The extruded body takes the current stream's body colour. In Reduksiyon the second
            // half is recoloured after the union.
            ArxManager.GetInstance().ChangeColor(resultObject.Id, SelectedStream.GetBodyColor);
            return resultObject;
        }

        private List<Polyline3d> GetOutboxes(Point3d startPos, Point3d endPos, bool IsBoldOn)
        {
            List<Polyline3d> retList = new List<Polyline3d>();
            if (IsBoldOn)
            {
                // For DuzboyB, the single pair sits at the end, moved by (-50, 0, 0) through
                // GetMovePositionOverLine with the current box.
                Point3d movedPosition = ArxUtil.GetMovePositionOverLine(ThisProject.LastMainbox, endPos, new Point3d(-50, 0, 0), LineDirection.Z, 180);

                // Each marker position gets two outboxes, one on each side of the run (1 and -1).
                retList.Add(DrawOutbox(movedPosition));
                retList.Add(DrawOutbox(movedPosition, -1));

            }
            else
            {
                // The pairs are placed at every full 1000 strictly inside the run. For example, a
                // length of 3500 gives floor(3499 / 1000) = 3 pairs, and exactly 3000 gives 2, so
                // none sits on the end joint.
                int dist = 1000;
                // calcPoint advances cumulatively, so the pairs fall at 1000, 2000, 3000 from the
                // start. A run of length 1 gives floor(0 / 1000) = 0 pairs, and anything shorter
                // gives a negative count, so the loop does not run.
                Point3d calcPoint = startPos;
                var distance = ArxUtil.GetDistanceFromTwoPoint(startPos, endPos);
                int calc = Convert.ToInt32(Math.Floor((distance - 1) / dist));
                for (int i = 0; i < calc; i++)
                {
                    calcPoint = ArxUtil.GetMovePositionOverLine(ThisProject.LastMainbox, calcPoint, new Point3d(dist, 0, 0), LineDirection.Z, 180);
                    retList.Add(DrawOutbox(calcPoint));
                    retList.Add(DrawOutbox(calcPoint, -1));
                }
            }

            // Empty when the run is too short for any pair.
            return retList;
        }
        /// <summary>
        /// Draws a 100 x 100 square with a unit stub from its centre, stood upright and offset half
        /// the stream width to one side; extensionPosition = -1 gives the mirror on the other side.
        /// The stub is what the output-box pick reads.
        /// </summary>
        private Polyline3d DrawOutbox(Point3d currPos,double extensionPosition=1)
        {
            // Vertices 0 to 4 trace the closed square, vertex 5 is its centre and vertex 6 is the
            // stub end; CikisKutusu reads these indices.
            Point3dCollection polyPoints = new Point3dCollection();
            polyPoints.Add(new Point3d(-50, -50, 0));
            polyPoints.Add(new Point3d(-50, 50, 0));
            polyPoints.Add(new Point3d(50, 50, 0));
            polyPoints.Add(new Point3d(50, -50, 0));
            polyPoints.Add(new Point3d(-50, -50, 0));
            polyPoints.Add(new Point3d(0, 0, 0));
            // The stub points toward -extensionPosition on Z, so the mirrored outbox's stub points
            // the other way.
            polyPoints.Add(new Point3d(0,0,-extensionPosition));

            // Half the stream Weight. For a Weight of 120 the square is shifted 60 to the side, or
            // -60 for the mirror.
            var height = SelectedStream.Weight / 2;
            Polyline3d outbox = ArxManager.GetInstance().DrawPolyline(polyPoints);
            // The square is rotated about X first so that it stands upright, then shifted sideways
            // while still at the origin, then aligned to LastMainbox and moved to currPos. This
            // order makes the sideways offset turn with the box.
            ArxManager.GetInstance().RotateObject(outbox, new Point3d(1, 0, 0), 90);
            ArxManager.GetInstance().MoveObject(outbox, new Point3d(0, 0, 0), new Point3d(0, height * extensionPosition, 0));
            ArxManager.GetInstance().RotateObjectByMainBox(outbox, ThisProject.LastMainbox);
            ArxManager.GetInstance().MoveObject(outbox, new Point3d(0, 0, 0), currPos);
            ArxManager.GetInstance().ChangeColor(outbox.Id, Color.Red);

            return outbox;
        }

        private void DrawText()
        {
            // The label belongs to the product just added, so DrawText must run after AddProduct.
            DrawingProduct lastProd = ThisProject.Products.Last();

            if (lastProd!=null)
            {
                // \P is the MText paragraph break, so the order code sits above the sizes. For
                // example, A = 300, B = 200 and C = 0 give the second line "300mm X 200mm"; zero B
                // or C sizes are left out.
                string productText = $"{lastProd.OrderCode}\\P{lastProd.Size.A}mm";
                if (lastProd.Size.B != 0)
                {
                    productText += $" X {lastProd.Size.B}mm";     
                } 
                if (lastProd.Size.C != 0)
                {
                    productText += $" X {lastProd.Size.C}mm";     
                }

                // A stream with Height 100 gives a GS offset of 51. For other series, a Weight of
                // 120 gives an offset of 60.
                var height = SelectedStream.Weight/2;
                // For "GS" the label is offset by half the height plus 1 and stood upright; other
                // series offset it by half the width and lay it flat. It is placed using
                // PrevMainbox at the product's start.
                if (SelectedProductSerie.Code == "GS")
                {
                    height = (SelectedStream.Height/2)+1;
                }
                // The text starts at (0, 20, 0) in local space, with 18 as its size argument,
                // before any rotation.
                MText mtext = ArxManager.GetInstance().CreateText(productText, new Point3d(0, 20, 0), 18);
                if (SelectedProductSerie.Code == "GS")
                {
                    ArxManager.GetInstance().RotateObject(mtext, new Point3d(0, 1, 0), 90);
                    ArxManager.GetInstance().MoveObject(mtext, new Point3d(0, 0, 0), new Point3d(-height, 0, 0));
                }
                else
                {
                    ArxManager.GetInstance().RotateObject(mtext, new Point3d(0,0,1), -90);
                    ArxManager.GetInstance().RotateObject(mtext, new Point3d(1, 0, 0), -90);
                    ArxManager.GetInstance().MoveObject(mtext, new Point3d(0, 0, 0), new Point3d(0, -height, 0));
                }
              
                // The extension marker below uses the end box and end position instead of these,
                // so the label and the marker sit at opposite ends of the piece.
                ArxManager.GetInstance().RotateObjectByMainBox(mtext, ThisProject.PrevMainbox);
                ArxManager.GetInstance().MoveObject(mtext, new Point3d(0, 0, 0), lastProd.StartPosition);

                // Both texts are kept in OtherObjects, together with the product they describe.
                lastProd.OtherObjects.Add(mtext);

                if (SelectedProductSerie.Code == "GS")
                {

                    // "GS" also gets the bolt or slot marker from cmbExtension at the current line
                    // end.
                    MText mtextExtension = ArxManager.GetInstance()
                        .CreateText(SelectedExtendedElementDirectionInfo, new Point3d(-60, 15, 0), 20);

                    // The marker is stood upright and offset in the same way as the GS label, from
                    // its local start at (-60, 15, 0) with size 20.
                    ArxManager.GetInstance().RotateObject(mtextExtension, new Point3d(0, 1, 0), 90);
                    ArxManager.GetInstance()
                        .MoveObject(mtextExtension, new Point3d(0, 0, 0), new Point3d(-height, 0, 0));

                    ArxManager.GetInstance().RotateObjectByMainBox(mtextExtension, ThisProject.LastMainbox);
                    ArxManager.GetInstance().MoveObject(mtextExtension, new Point3d(0, 0, 0), ThisProject.LastPosition);
                    lastProd.OtherObjects.Add(mtextExtension);
                }
            }
        }

        private void AddItem(bool revert=false)
        {
            // Nothing is drawn without a handler or once the project is finished. The finish
            // prompt at the end still runs in both cases.
            if (_CurrentPropertyHandler != null && !ThisProject.IsProjectFinish)
            {

                // BindValues must run before ReturnProduct and ReturnExtendedProperties are read.
                // The revert flag from btnRevert_Click is passed on to it.
                _CurrentPropertyHandler.BindValues(revert);
 
                Product selectedProd = _CurrentPropertyHandler.ReturnProduct;
                List<NamedProperty> extendedProps = _CurrentPropertyHandler.ReturnExtendedProperties;

                // Each extended property falls back to its given default when absent: STREAM to
                // the current stream's name, ANGLE to 180, DIRECTION to Z, and the sizes to 0.
                // StartPosition captures the project end before anything is drawn.
                DrawingProduct drawingResultObject = new DrawingProduct
                {
                    StartPosition = ThisProject.LastPosition,
                    Serie = SelectedProductSerie.Code,
                    Conductive = SelectedConductive.Type.ToString(),
                    Stream = extendedProps.GetPropertyByName("STREAM", SelectedStream.Name),
                    StockCode = extendedProps.GetPropertyByName("STOCKCODE", ""),
                    OrderCode = extendedProps.GetPropertyByName("ORDERCODE", ""),
                    Description = extendedProps.GetPropertyByName("DESC", ""),
                    Weight = extendedProps.GetPropertyByName("WEIGHT", (double)0),
                    Name = selectedProd.Name,
                    Type = selectedProd.Type,
                    Size = new Size3D { A = extendedProps.GetPropertyByName("A", (double)0), B = extendedProps.GetPropertyByName("B", (double)0), C = extendedProps.GetPropertyByName("C", (double)0) },
                    Angle = extendedProps.GetPropertyByName("ANGLE",180),
                    Quantity = 1,
                    Direction = extendedProps.GetPropertyByName("DIRECTION",LineDirection.Z)
                };

                // The body rotation is read only for the first item and turns the starting box
                // about the axis chosen in cmbAxis. A value of zero or below leaves the box
                // untouched.
                if (!ThisProject.HasFirstItem)
                {
                    // The value is stored on the project even when it is 0. The box is turned
                    // about the origin.
                    ThisProject.BaseRotation = extendedProps.GetPropertyByName("BODYROTATION", 0);
                    if (ThisProject.BaseRotation > 0)
                    {
                        ThisProject.LastMainbox = ArxUtil.RotateBox(ThisProject.LastMainbox, new Point3d(0, 0, 0),
                            ThisProject.BaseRotationVector, ThisProject.BaseRotation);
                    }
                }

                // Product types not listed here, such as Duzboy, draw nothing, but the zoom and
                // control updates below still run.
                switch (selectedProd.Type)
                {
                    case ProductType.DuzboyP:
                    case ProductType.DuzboyB:
                    case ProductType.YatayDonus:
                    case ProductType.DikeyDonus:
                    case ProductType.YatayZOfset:
                    case ProductType.DikeyZOfset:
                    case ProductType.YatayDilatasyon:
                    case ProductType.DikeyDilatasyon:
                        // Straight runs, bends, offsets and expansion pieces need an existing
                        // start item; otherwise the user is told to place a feed first.
                        if (ThisProject.HasFirstItem)
                        {
                            // The region is imported before the path so that both start at the
                            // same project end. DrawText runs after AddProduct because it labels
                            // Products.Last().
                            Entity regionObject = ImportRegion(SelectedStream.ProfileFile);
                            Polyline3d poly = DrawPolyline(drawingResultObject);
                            Solid3d resultObject = Extrude(regionObject, poly);
                            drawingResultObject.ProductObject = resultObject;
                            ThisProject.AddProduct(drawingResultObject);
                            DrawText();
                        }
                        else
                        {
                            MessageBox.Show(Util.GetAppResource("AddStartupItemFirstly",""), Util.GetAppResource("Error",""), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        break;
                    case ProductType.PanoUstu:
                    case ProductType.PanoUstuYatay:
                    case ProductType.PanoUstuDikey:
                        // As the first item, the feed block is placed at the start position and
                        // the profile extruded out of it, so the run leads away from the feed.
                        if (!ThisProject.HasFirstItem)
                        {
                            // The feed block and the run both start at the current end, and their
                            // union becomes the first product.
                            Solid3d blockObject = ImportBlock(SelectedStream.FeedFile);

                            Entity regionObject = ImportRegion(SelectedStream.ProfileFile);
                            Polyline3d poly = DrawPolyline(drawingResultObject);
                            Solid3d resultObject = Extrude(regionObject, poly);
                            resultObject = ArxManager.GetInstance().UnionObjects(blockObject, resultObject);

                            drawingResultObject.ProductObject = resultObject;
                            ThisProject.AddProduct(drawingResultObject);
                        }
                        else
                        {
                            // A feed box placed after the first item ends the line. The run is
                            // drawn first, then the feed block is built at the origin, flipped 180
                            // degrees about Y and then about Z so that it faces back along the
                            // run, and only then aligned to the run and moved to its end.
                            Entity regionObject = ImportRegion(SelectedStream.ProfileFile);
                            Polyline3d poly = DrawPolyline(drawingResultObject);
                            Solid3d resultObject = Extrude(regionObject, poly);
                            // AddProduct is called before the block is built, so
                            // drawingResultObject gets no ProductObject here. The union is
                            // attached afterwards through AddObjectToLastProduct.
                            ThisProject.AddProduct(drawingResultObject);
                            // The block is imported with the plain Z box at the origin, so the
                            // flips below act about the origin.
                            Solid3d blockObject = ImportBlock(SelectedStream.FeedFile,MainBox3D.Z(), new Point3d(0.0, 0.0, 0.0));

                            ArxManager.GetInstance().RotateObject(blockObject, new Point3d(0, 1, 0), 180);
                            ArxManager.GetInstance().RotateObject(blockObject, new Point3d(0, 0, 1), 180);
                            ArxManager.GetInstance().RotateObjectByMainBox(blockObject,
                                ThisProject.LastMainbox);
                                    ArxManager.GetInstance()
                                        .MoveObject(blockObject, new Point3d(0.0, 0.0, 0.0), ThisProject.LastPosition);

                                    resultObject = ArxManager.GetInstance().UnionObjects(blockObject, resultObject);
                            ThisProject.AddObjectToLastProduct(resultObject);

                            // CloseLine may leave the project finished, in which case the prompt
                            // at the end of AddItem runs.
                            CloseLine();
                        }

                        // Both feed branches label the piece, after AddProduct.
                        DrawText();
                        break;
                    case ProductType.BeslemeElemani:

                        // The feed box is 100 larger than the stream profile on both cross-section
                        // sides and always 500 deep along the line.
                        Size3D productSize = new Size3D((SelectedStream.Height + 100), (SelectedStream.Weight + 100), 500);
                        // FEEDTYPE is compared with case-sensitive Equals, so "flat" in lower case
                        // takes the non-flat branch.
                        var feedtype = extendedProps.GetPropertyByName("FEEDTYPE", "FLAT");
                        // FEEDTYPE defaults to "FLAT" when the property is absent; any other value
                        // takes the non-flat branch below.
                        if (feedtype.Equals("FLAT"))
                        {
                            if (!ThisProject.HasFirstItem)
                            {
                                // CreateBox builds the box centred on the origin, which is why the
                                // moves below use half the depth. With Height 100 and Weight 120
                                // the box is 200 by 220 by 500.
                                Solid3d blockObject = new Solid3d();
                                blockObject.CreateBox(productSize.A, productSize.B, productSize.C);
                                // The box is registered through CreateDBObject before it is
                                // rotated and moved.
                                ArxManager.GetInstance().CreateDBObject(blockObject, true);
                                ArxManager.GetInstance().RotateObjectByMainBox(blockObject, ThisProject.LastMainbox);
                                // For the first item the box is centred half its depth behind the
                                // start point, so the run starts flush with the box's front face.
                                ArxManager.GetInstance()
                                    .MoveObject(blockObject, new Point3d(0, 0, 0),
                                        ArxUtil.MovePointOverline(ThisProject.LastMainbox, ThisProject.LastPosition,
                                            (-(productSize.C / 2))));

                                // The run starts at the project end, so it leads out of the box's
                                // front face.
                                Entity regionObject = ImportRegion(SelectedStream.ProfileFile);
                                Polyline3d poly = DrawPolyline(drawingResultObject);
                                Solid3d resultObject = Extrude(regionObject, poly);
                                resultObject = ArxManager.GetInstance().UnionObjects(blockObject, resultObject);

                                drawingResultObject.ProductObject = resultObject;
                                ThisProject.AddProduct(drawingResultObject);
                            }
                            else
                            {
                                // In this branch the run is drawn first and the box is then placed
                                // at its far end.
                                Entity regionObject = ImportRegion(SelectedStream.ProfileFile);
                                Polyline3d poly = DrawPolyline(drawingResultObject);
                                Solid3d resultObject = Extrude(regionObject, poly);

                                Solid3d blockObject = new Solid3d();
                                blockObject.CreateBox(productSize.A, productSize.B, productSize.C);
                                ArxManager.GetInstance().CreateDBObject(blockObject, true);
                                ArxManager.GetInstance().RotateObjectByMainBox(blockObject, ThisProject.LastMainbox);
                                // In a later position the box is placed past the straight run of
                                // length A, and half its depth further, so the run ends at the
                                // box's near face. The line is then closed.
                                ArxManager.GetInstance()
                                    .MoveObject(blockObject, new Point3d(0, 0, 0),
                                        ArxUtil.MovePointOverline(ThisProject.LastMainbox, ThisProject.LastPosition,
                                            drawingResultObject.Size.A + (productSize.C / 2)));

                                // With A = 300 the box centre is 550 ahead, so its near face is at
                                // 300, where the run of length A ends.
                                resultObject = ArxManager.GetInstance().UnionObjects(blockObject, resultObject);
                                drawingResultObject.ProductObject = resultObject;
                                ThisProject.AddProduct(drawingResultObject);
                                // A flat feed in a later position closes the line; the non-flat
                                // branch does not.
                                CloseLine();
                            }
                        }
                        else
                        {
                            // For a non-flat feed the run is drawn as one straight path of length
                            // A + B + box depth. For example, with A = 300, B = 200 and a box
                            // depth of 500, the path is 1000 long. It runs through the 500-deep
                            // box, with A on one side and B on the other.
                            DrawingProduct tmpProd=new DrawingProduct() {Type=ProductType.BeslemeElemani,Angle=180,Size = new Size3D(){A= drawingResultObject.Size.A + drawingResultObject.Size.B + productSize.C,B=0,C=0}}; 
                            // tmpProd carries only the type, the angle and the combined length.
                            // Its type gets no size correction and no outboxes in DrawPolyline.
                            Entity regionObject = ImportRegion(SelectedStream.ProfileFile);

                            Polyline3d poly = DrawPolyline(tmpProd);

                            // The real product takes the path's end box and end position from
                            // tmpProd.
                            drawingResultObject.Mainbox = tmpProd.Mainbox;
                            drawingResultObject.Position = tmpProd.Position;

                            Solid3d resultObject = Extrude(regionObject, poly);

                            // The same centred box as for the flat feed, aligned to the current
                            // end box.
                            Solid3d blockObject = new Solid3d();
                            blockObject.CreateBox(productSize.A, productSize.B, productSize.C);
                            ArxManager.GetInstance().CreateDBObject(blockObject, true);
                            ArxManager.GetInstance().RotateObjectByMainBox(blockObject, ThisProject.LastMainbox);
                           
                                     
                           
                            // With no first item yet, the feed box sits centred on the start point
                            // and the extruded run is slid back by A plus half the box depth, so
                            // the run spans from -(A + C/2) to B + C/2 along the line. The back
                            // end is registered as another open line point so that a later line
                            // can start there in the reversed direction.
                            if (!ThisProject.HasFirstItem)
                            {
                                // For example, with A = 300, B = 200 and depth 500, point1 is 550
                                // behind the start and point2 is 450 ahead. The 1000-long run,
                                // moved back by 550, spans exactly from point1 to point2.
                                ArxManager.GetInstance()
                                    .MoveObject(blockObject, new Point3d(0, 0, 0),
                                        ThisProject.LastPosition);
                                var point1 =  ArxUtil.MovePointOverline(ThisProject.LastMainbox, ThisProject.LastPosition,
                                    (-(drawingResultObject.Size.A + productSize.C / 2)));

                                // MoveObject from LastPosition to point1 translates the run by the
                                // difference between the two points and keeps its shape.
                                ArxManager.GetInstance()
                                    .MoveObject(resultObject, ThisProject.LastPosition, point1);

                                var point2 = ArxUtil.MovePointOverline(ThisProject.LastMainbox, ThisProject.LastPosition,
                                    (drawingResultObject.Size.B + productSize.C / 2));

                                // Position becomes the far end (B + C/2 ahead), overriding the end
                                // that DrawPolyline computed from the slid path.
                                drawingResultObject.Position = point2;
                                // The registered point uses the inverse of the start box along
                                // SelectedlineDirection, with the stream Value as its text.
                                ThisProject.AddOtherLinePoint(SelectedStream.Value.ToString(), ThisProject.LastMainbox.Inverse(SelectedlineDirection), point1);

                         
                            }
                            else
                            {
                                // In a later position the box centre is A + C/2 ahead. The run
                                // enters the box after A and leaves it on the far side, reaching B
                                // beyond it.
                                ArxManager.GetInstance()
                                    .MoveObject(blockObject, new Point3d(0, 0, 0),
                                        ArxUtil.MovePointOverline(ThisProject.LastMainbox, ThisProject.LastPosition,
                                            (drawingResultObject.Size.A + (productSize.C / 2))));
                            
                            }

                            // The union makes the box and the run a single product object.
                            resultObject = ArxManager.GetInstance().UnionObjects(blockObject, resultObject);
                            drawingResultObject.ProductObject = resultObject;
                            ThisProject.AddProduct(drawingResultObject);
                        }
               
                        break;
                    case ProductType.YatayTEleman:
                    case ProductType.DikeyTEleman:

                        if (ThisProject.HasFirstItem)
                        {
                            // The main run is a full-length straight piece typed Duzboy, which
                            // gets no outboxes and no size correction.
                            DrawingProduct tmp1 = new DrawingProduct() {Type = ProductType.Duzboy, Angle = 180, Size = new Size3D() {A = drawingResultObject.Size.A, B = 0, C = 0}};
                            Entity region1Object = ImportRegion(SelectedStream.ProfileFile);
                            Polyline3d poly1 = DrawPolyline(tmp1);

                            Solid3d result1Object = Extrude(region1Object, poly1);

                            // The end of the main run is registered as another line point, with
                            // the current stream Value.
                            ThisProject.AddOtherLinePoint(SelectedStream.Value.ToString(),
                                tmp1.Mainbox, tmp1.Position);

                            // The branch keeps the user's Direction, but the angle is forced to 90
                            // and A is halved. For example, with A = 600 the branch starts 300
                            // along the main run.
                            DrawingProduct prod = new DrawingProduct()
                            {
                                Direction = drawingResultObject.Direction,
                                Type = drawingResultObject.Type,
                                Angle = 90,
                                Size = new Size3D()
                                {
                                    A = drawingResultObject.Size.A/2, B = drawingResultObject.Size.B, C = 0
                                }
                            };
                            // The branch keeps the T type, so ProductSizeCorrection lengthens B by
                            // half the Weight (Yatay) or half the Height (Dikey). For example, B =
                            // 200 with a Weight of 120 becomes 260.
                            Entity regionObject = ImportRegion(SelectedStream.ProfileFile);

                            Polyline3d poly = DrawPolyline(prod);

                            // The T product records the branch end, not the end of the main run,
                            // as its box and position.
                            drawingResultObject.Mainbox = prod.Mainbox;
                            drawingResultObject.Position = prod.Position;

                            Solid3d resultObject = Extrude(regionObject, poly);

                            // The branch and the main run are unioned into one object.
                            resultObject = ArxManager.GetInstance().UnionObjects(resultObject, result1Object);

                            drawingResultObject.ProductObject = resultObject;
                            ThisProject.AddProduct(drawingResultObject);
                        }
                        else
                        {
                            MessageBox.Show(Util.GetAppResource("AddStartupItemFirstly",""), Util.GetAppResource("Error",""), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        break;
                    case ProductType.Reduksiyon:
                        if (ThisProject.HasFirstItem)
                        {
                            // The label records the stream change as "[old-new]", using
                            // SelectedStream before ChangeStreamFromName switches it.
                            drawingResultObject.Name += $" [{SelectedStream.Name}-{drawingResultObject.Stream}]";

                            // The first half uses the old stream's profile. Reduksiyon gets no
                            // size correction, so A = 800 gives a half 400 long.
                            DrawingProduct tmp = new DrawingProduct() { Type = drawingResultObject.Type, Angle = 180, Size = new Size3D() { A = drawingResultObject.Size.A / 2, B = 0, C = 0 } };
                            Entity region1Object = ImportRegion(SelectedStream.ProfileFile);
                            Polyline3d poly1 = DrawPolyline(tmp);

                            Solid3d result1Object = Extrude(region1Object, poly1);

                            drawingResultObject.Mainbox = tmp.Mainbox;
                            drawingResultObject.Position = tmp.Position;

                            // The product is added after the first half only; the block and the
                            // second half are attached to it later.
                            ThisProject.AddProduct(drawingResultObject);
                            
                            // A 400-deep block of the old stream's cross-section marks the
                            // reduction point between the two halves.
                            Size3D mainSize = new Size3D(SelectedStream.Height, SelectedStream.Weight, 400);
                            Solid3d blockObject = new Solid3d();
                            // CreateBox centres the 400-deep block on its origin, so after the
                            // move it straddles the end of the first half, 200 on each side.
                            blockObject.CreateBox(mainSize.A, mainSize.B, mainSize.C);
                            ArxManager.GetInstance().CreateDBObject(blockObject, true);
                            ArxManager.GetInstance().RotateObjectByMainBox(blockObject, ThisProject.LastMainbox);
                            ArxManager.GetInstance().MoveObject(blockObject, new Point3d(0, 0, 0), ThisProject.LastPosition);

                            // The block joins the first half before the second half exists.
                            result1Object = ArxManager.GetInstance().UnionObjects(blockObject, result1Object);

                            // The old stream is pushed onto ChangedStreams so that Undo can
                            // restore it; pushes and pops must stay paired with Reduksiyon
                            // products.
                            ThisProject.ChangedStreams.Add( SelectedStream);

                            // Weight is captured before the stream switch so that the offset below
                            // can compare the old and new widths.
                            var rot = (extendedProps.GetPropertyByName("ROTATION", 0));
                            var eskiStream = (SelectedStream.Weight);

                            // Selecting the target stream changes the profile file and colour used
                            // below, and through cmbStream_SelectedIndexChanged it empties
                            // cmbProduct.
                            ChangeStreamFromName(drawingResultObject.Stream);
                           
                            // The path is shifted sideways by ROTATION times half the width
                            // difference. For example, with widths 120 to 80 and ROTATION 1, the
                            // shift is 1 * (40 - 60) = -20. With ROTATION 0 the halves stay
                            // centred.
                            ThisProject.LastPosition = ArxUtil.MovePointOverPoint(ThisProject.LastMainbox,ThisProject.LastPosition, rot*((SelectedStream.Weight/2) - (eskiStream/2)));



                            DrawingProduct prod = new DrawingProduct()
                            {
                                Type = drawingResultObject.Type,
                                Angle = 180,
                                Size =
                    new Size3D() { A = drawingResultObject.Size.A / 2, B = 0, C = 0 }
                            };
                            // The second half uses the new stream's profile and starts from the
                            // shifted position.
                            Entity regionObject = ImportRegion(SelectedStream.ProfileFile);

                            Polyline3d poly = DrawPolyline(prod);

                            Solid3d resultObject = Extrude(regionObject, poly);

                            // The two halves are unioned, and the whole piece takes the new
                            // stream's body colour.
                            resultObject = ArxManager.GetInstance().UnionObjects(result1Object, resultObject);
                            ArxManager.GetInstance()
                                .ChangeColor(resultObject.ObjectId, SelectedStream.GetBodyColor);

                            // The Reduksiyon product's Mainbox and Position were set from the
                            // first half. The project end is advanced to the second half manually
                            // because that half is attached with AddObjectToLastProduct and not
                            // with AddProduct.
                            ThisProject.LastMainbox = prod.Mainbox;
                            ThisProject.LastPosition = prod.Position;

                            ThisProject.AddObjectToLastProduct(resultObject);
                        }
                        // Without a first item, a Reduksiyon draws nothing and shows no message.
                        break;
                    case ProductType.SonlandirmaElemani:
                        if (ThisProject.HasFirstItem)
                        {
                            // The end cap is a 100-deep box with the stream's section. Moved 50
                            // along the line, it spans from the end to 100 beyond it.
                            Solid3d blockObject = new Solid3d();
                            blockObject.CreateBox(SelectedStream.Height, SelectedStream.Weight, 100);
                            ArxManager.GetInstance().CreateDBObject(blockObject, true);
                            ArxManager.GetInstance().RotateObjectByMainBox(blockObject, ThisProject.LastMainbox);
                            ArxManager.GetInstance()
                                .MoveObject(blockObject, new Point3d(0, 0, 0),
                                    ArxUtil.MovePointOverline(ThisProject.LastMainbox, ThisProject.LastPosition,
                                        50));


                            // The cap records the current end as its own box and position.
                            drawingResultObject.Mainbox = ThisProject.LastMainbox;
                            drawingResultObject.Position = ThisProject.LastPosition;
                            drawingResultObject.ProductObject = blockObject;
                            ThisProject.AddProduct(drawingResultObject);

                            // An end cap always closes the current line through CloseLine.
                            CloseLine();
                        }
                        else
                        {
                            MessageBox.Show(Util.GetAppResource("AddStartupItemFirstly",""), Util.GetAppResource("Error",""), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        break;
                    case ProductType.CikisKutusu:
                        if (ThisProject.HasFirstItem)
                        {
                                // An outbox polyline from DrawOutbox has 7 vertices. Vertices 5
                                // and 6 are its centre stub, so fewer than 7 means the pick was
                                // not an outbox.
                                OutboxReturnObject outboxCoordinates = ArxManager.GetInstance().GetPolylinePoints();
                                // When the Collection is null or has fewer than 7 vertices, a
                                // message is written through ArxManager.WriteMessage and nothing
                                // is added.
                                if (outboxCoordinates.Collection!=null && outboxCoordinates.Collection.Count >= 7)
                                {
                                    // Girilen Outbox un olduğu elemanı bulma
                                    DrawingProduct mainProd =
                                        ThisProject.Products.FirstOrDefault(
                                            c => c.Outboxes.Any(d => d.ObjectId.Equals(outboxCoordinates.Polyline.ObjectId)));

                                    // When the picked polyline belongs to no product's Outboxes,
                                    // nothing is added and no message is shown.
                                    if (mainProd != null)
                                    {
                                        Solid3d newObject = new Solid3d();
                                        // The 50-wide box is pulled 25 along the stub, which
                                        // centres it on the stub line.
                                        int addition = -25;
                                        // The output box is the stream Height by 50 by 500.
                                        newObject.CreateBox(SelectedStream.Height, 50, 500);
                                        ArxManager.GetInstance().CreateDBObject(newObject, true);
                                        // Vertices 5 and 6 of the picked outbox give the line
                                        // along which the shift is applied.
                                        var calcPoint = ArxUtil.AddDistanceToLineDirection(
                                            outboxCoordinates.Collection[5], outboxCoordinates.Collection[6],
                                            addition);

                                        // The box is aligned to the box of the product that owns
                                        // the outbox, not to the project end, so it can be placed
                                        // on any earlier straight piece.
                                        ArxManager.GetInstance().RotateObjectByMainBox(newObject, mainProd.Mainbox);
                                        ArxManager.GetInstance()
                                            .MoveObject(newObject, new Point3d(0.0, 0.0, 0.0), calcPoint);

                                        drawingResultObject.ProductObject = newObject;
                                        ThisProject.AddProduct(drawingResultObject);
                                    }
                                }
                                else
                                {
                                    ArxManager.GetInstance().WriteMessage("Please choose valid outbox area");
                                }
                        }
                        else
                        {
                            MessageBox.Show(Util.GetAppResource("AddStartupItemFirstly",""), Util.GetAppResource("Error",""), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        break;
                }

                // When the box is checked, zoom extents and regenall run after every handled Add.
                if (chkZoom.Checked)
                {
                    ArxManager.GetInstance().ZoomExtents();
                    ArxManager.GetInstance().ExecuteCommand("regenall");
                }

                // Control states follow HasFirstItem after each attempt, even one that showed an
                // error.
                ChangeUIControlsStatus();
            }

            // This runs even when nothing was added, so a finished project asks on every Add. Yes
            // starts over and prompts for a new layer; No goes to export.
            if (ThisProject.IsProjectFinish)
            {
                // Yes calls Startover(true), which reloads the catalogues and opens the layer
                // prompt. Any other answer calls the parent's export.
                if (MessageBox.Show(Util.GetAppResource("ThisProjectIsFinish",""), Util.GetAppResource("Info",""), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk)==DialogResult.Yes)
                {
                    Startover(true);
                }
                else
                {
                    _parentWindow.ExportButtonClick();
                }
                return;
            }
        }

        /// <summary>
        /// Converts the nominal sizes to centre-line path lengths by subtracting or adding half the
        /// profile width (horizontal types) or half the height (vertical types). Results below zero
        /// clamp to 0. For example, a horizontal bend with A = 300 and width 120 gives 240.
        /// </summary>
        private Size3D ProductSizeCorrection(DrawingProduct prod)
        {
            // A new Size3D is filled, so prod.Size itself is left untouched.
            Size3D retval=new Size3D();
            retval.A = prod.Size.A;
            retval.B = prod.Size.B;
            retval.C = prod.Size.C;


            // The Dikey cases use half the Height and the Yatay cases use half the Weight.
            var streamHeight = SelectedStream.Height;
            var halfStreamHeight = streamHeight / 2;

            var streamWeight = SelectedStream.Weight;
            var halfStreamWeight = streamWeight / 2;
            // Types without a case here, such as DuzboyP, DuzboyB, the Dilatasyon types, PanoUstu,
            // BeslemeElemani and Reduksiyon, keep their sizes apart from the clamp below.
            switch (prod.Type)
            {

                

                case ProductType.PanoUstuYatay:
                case ProductType.YatayDonus:
                    retval.A = prod.Size.A - (halfStreamWeight);
                    retval.B = prod.Size.B - (halfStreamWeight);
                    break;
                case ProductType.PanoUstuDikey:
                case ProductType.DikeyDonus:
                    retval.A = prod.Size.A - (halfStreamHeight);
                    retval.B = prod.Size.B - (halfStreamHeight);
                    break;
                case ProductType.YatayTEleman:
                    // T pieces lengthen B instead of shortening it. For example, B = 200 with a
                    // Weight of 120 gives 260, and A is left as given.
                    retval.B = prod.Size.B + (halfStreamWeight);
                    break;
                case ProductType.DikeyTEleman:
                    retval.B = prod.Size.B + (halfStreamHeight);
                    break;
                case ProductType.YatayZOfset:
                    // For a YatayZOfset with A = 300, C = 200 and a Weight of 120, A becomes 240
                    // and C becomes 140; B is unchanged.
                    retval.A = prod.Size.A - (halfStreamWeight);
                    retval.C = prod.Size.C - (halfStreamWeight);
                    break;
                case ProductType.DikeyZOfset:
                    retval.A = prod.Size.A - (halfStreamHeight);
                    retval.C = prod.Size.C - (halfStreamHeight);
                    break;
            }

            // For example, A = 40 with a Weight of 120 gives -20, which is clamped to 0.
            if (retval.A < 0)
            {
                retval.A = 0;
            }

            if (retval.B < 0)
            {
                retval.B = 0;
            }
            if (retval.C < 0)
            {
                retval.C = 0;
            }

            return retval;
        }

        private void ChangeUIControlsStatus()
        {
            // Once a first item exists, the layer, axis, start point, extension and catalogue
            // selectors are locked. cmbProduct and btnAdd are not changed by this method.
            if (ThisProject.HasFirstItem)
            {
                Util.ChangeControlProperties(new Control[]
                {
                    btnLayer,
                    btnAxises,
                    btnChooseStartupPoint,
                    cmbAxis,
                    cmbExtension,
                    cmbProductGroup,
                    cmbConductive,
                    cmbStream,
                }, ControlPropertyType.Enabled, false);
                // Undo and Revert are enabled when there is a first item and disabled when there
                // is none.
                Util.ChangeControlProperties(new Control[]
                {
                    btnRevert,
                    btnUndo
                }, ControlPropertyType.Enabled, true);
            }
            else
            {
                // With no first item, the setup controls reopen, as they do after the last Undo.
                Util.ChangeControlProperties(new Control[]
                {
                    btnLayer,
                    btnAxises,
                    btnChooseStartupPoint,
                    cmbAxis,
                    cmbExtension,
                    cmbProductGroup,
                    cmbConductive,
                    cmbStream,
                }, ControlPropertyType.Enabled, true);
                Util.ChangeControlProperties(new Control[]
                {
                    btnRevert,
                    btnUndo
                }, ControlPropertyType.Enabled, false);
            }
        }

        /// <summary>
        /// A Reduksiyon on top of the stack restores the stream that was active before it. When the
        /// last product is removed, the start box and direction are re-derived from cmbAxis.
        /// </summary>
        public void Undo()
        {
            // The Reduksiyon check runs before RemoveLastProduct, because afterwards the last
            // product would be a different one.
            if (ThisProject.Products.Count > 0)
            {
                if (ThisProject.Products.Last().Type.Equals(ProductType.Reduksiyon))
                {
                    // The last entry in ChangedStreams is the stream that was active before that
                    // Reduksiyon. It is selected by name and then popped.
                    ChangeStreamFromName(ThisProject.ChangedStreams.Last().Name);
                    ThisProject.ChangedStreams.RemoveAt(ThisProject.ChangedStreams.Count - 1);
                }
            }

            // RemoveLastProduct is called even when Products is empty.
            ThisProject.RemoveLastProduct();
            if (ThisProject.Products.Count == 0)
            {
                // With no products left, the axis handler rebuilds the start box, the direction
                // and the rotation vector from cmbAxis.
                cmbAxis_SelectedIndexChanged(this, null);
            }
            // regenall refreshes the drawing after the removal.
            ArxManager.GetInstance().ExecuteCommand("regenall");
            ChangeUIControlsStatus();
        }

        /// <summary>
        /// After a line is closed, drawing continues from the next open point, if any, with the
        /// stream named "&lt;stream&gt; A".
        /// </summary>
        public void CloseLine()
        {
            // ClosePoint runs first, and the finished check and LastPoint are read after it.
            ThisProject.ClosePoint();
            if (!ThisProject.IsProjectFinish)
            {
                if (ThisProject.LastPoint != null)
                {
                    // The stream is chosen by name. For example, a point whose Stream is S selects
                    // the stream named "S A"; with no such name the stream stays as it was.
                    ChangeStreamFromName($"{ThisProject.LastPoint.Stream} A");
                }
            }
        }

        private void ExportToExcel()
        {
            // Delegates to the parent window's export, as the No answer in AddItem does.
            _parentWindow.ExportButtonClick();
        }

        /// <summary>
        /// Tries each listed type in turn with the current selections and collects the ones that
        /// threw. Every successful AddItem really draws into the project.
        /// </summary>
        private void btnUnitTest_Click(object sender, EventArgs e)
        {
            // Types that threw are collected here. Message boxes raised by AddItem itself, such as
            // the first-item warning, still appear.
            List<ProductType>errorList=new List<ProductType>();
            foreach (var item in new List<ProductType>()
            {
                ProductType.PanoUstu,
                ProductType.YatayDonus, ProductType.DikeyDonus,
                ProductType.DuzboyB, ProductType.DuzboyP,
                ProductType.YatayZOfset, ProductType.DikeyZOfset, ProductType.YatayTEleman, ProductType.DikeyTEleman,
                ProductType.DikeyDilatasyon, ProductType.YatayDilatasyon
            })
            {
                 try
                {
                    // Each type gets the same filtering and handler setup as in
                    // cmbProduct_SelectedIndexChanged, without LoadImage and without a cmbProduct
                    // selection.
                    List<Product> retList =
                        Products.Where(c => c.Group.Equals(SelectedProductSerie.Code))
                            .Where(c => c.Conductive.Equals(SelectedConductive.Type) && c.Type.Equals(item))
                            .ToList();
                    _CurrentPropertyHandler = new BaseUserControlHandler();
                    _CurrentPropertyHandler.LoadControl(retList, item, SelectedStream.Value);
                    _CurrentPropertyHandler.Dock = DockStyle.Fill;
                    pnlItemProperties.Controls.Clear();
                    pnlItemProperties.Controls.Add(_CurrentPropertyHandler);

                    // AddItem runs without revert, so each type that succeeds draws a piece at the
                    // current project end.
                    AddItem();
                }
                catch (System.Exception)
                {
                    errorList.Add(item);
                }
            }

            // The report starts with a fixed header and lists each failed type followed by a
            // newline. It is shown even when the list is empty.
            StringBuilder sb=new StringBuilder();
            sb.Append("Hata Alınan Elemanlar");
          
                foreach (var item in errorList)
                {
                    sb.Append($"{item.ToString()}{Environment.NewLine}");
                }

                MessageBox.Show(sb.ToString());
        }

        /// <summary>
        /// Releases the designer container when disposing, then disposes the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates the controls, wires each SelectedIndexChanged and Click handler
        /// and the Load handler, fills cmbAxis with the six axis names, checks chkZoom and hides
        /// btnUnitTest.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbProductGroup = new System.Windows.Forms.ComboBox();
            this.cmbConductive = new System.Windows.Forms.ComboBox();
            this.cmbStream = new System.Windows.Forms.ComboBox();
            this.cmbProduct = new System.Windows.Forms.ComboBox();
            this.lblProductGroup = new System.Windows.Forms.Label();
            this.lblConductive = new System.Windows.Forms.Label();
            this.lblSream = new System.Windows.Forms.Label();
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblProductImage = new System.Windows.Forms.Label();
            this.pnlItemProperties = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkZoom = new System.Windows.Forms.CheckBox();
            this.btnChooseStartupPoint = new System.Windows.Forms.Button();
            this.btnAxises = new System.Windows.Forms.Button();
            this.btnRevert = new System.Windows.Forms.Button();
            this.btnLayer = new System.Windows.Forms.Button();
            this.btnUndo = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.ImgProduct = new System.Windows.Forms.PictureBox();
            this.lblAxis = new System.Windows.Forms.Label();
            this.cmbAxis = new System.Windows.Forms.ComboBox();
            this.btnUnitTest = new System.Windows.Forms.Button();
            this.cmbExtension = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ImgProduct)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbProductGroup
            // 
            this.cmbProductGroup.DisplayMember = "Name";
            this.cmbProductGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProductGroup.FormattingEnabled = true;
            this.cmbProductGroup.Location = new System.Drawing.Point(90, 76);
            this.cmbProductGroup.Name = "cmbProductGroup";
            this.cmbProductGroup.Size = new System.Drawing.Size(152, 21);
            this.cmbProductGroup.TabIndex = 0;
            this.cmbProductGroup.SelectedIndexChanged += new System.EventHandler(this.cmbProductGroup_SelectedIndexChanged);
            // 
            // cmbConductive
            // 
            this.cmbConductive.DisplayMember = "Type";
            this.cmbConductive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbConductive.FormattingEnabled = true;
            this.cmbConductive.Location = new System.Drawing.Point(90, 103);
            this.cmbConductive.Name = "cmbConductive";
            this.cmbConductive.Size = new System.Drawing.Size(152, 21);
            this.cmbConductive.TabIndex = 1;
            this.cmbConductive.SelectedIndexChanged += new System.EventHandler(this.cmbConductive_SelectedIndexChanged);
            // 
            // cmbStream
            // 
            this.cmbStream.DisplayMember = "Name";
            this.cmbStream.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStream.FormattingEnabled = true;
            this.cmbStream.Location = new System.Drawing.Point(90, 130);
            this.cmbStream.Name = "cmbStream";
            this.cmbStream.Size = new System.Drawing.Size(152, 21);
            this.cmbStream.TabIndex = 2;
            this.cmbStream.SelectedIndexChanged += new System.EventHandler(this.cmbStream_SelectedIndexChanged);
            // 
            // cmbProduct
            // 
            this.cmbProduct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProduct.FormattingEnabled = true;
            this.cmbProduct.Location = new System.Drawing.Point(10, 157);
            this.cmbProduct.Name = "cmbProduct";
            this.cmbProduct.Size = new System.Drawing.Size(232, 21);
            this.cmbProduct.TabIndex = 3;
            this.cmbProduct.SelectedIndexChanged += new System.EventHandler(this.cmbProduct_SelectedIndexChanged);
            // 
            // lblProductGroup
            // 
            this.lblProductGroup.AutoSize = true;
            this.lblProductGroup.Location = new System.Drawing.Point(8, 79);
            this.lblProductGroup.Name = "lblProductGroup";
            this.lblProductGroup.Size = new System.Drawing.Size(76, 13);
            this.lblProductGroup.TabIndex = 4;
            this.lblProductGroup.Text = "Product Group";
            // 
            // lblConductive
            // 
            this.lblConductive.AutoSize = true;
            this.lblConductive.Location = new System.Drawing.Point(8, 106);
            this.lblConductive.Name = "lblConductive";
            this.lblConductive.Size = new System.Drawing.Size(61, 13);
            this.lblConductive.TabIndex = 4;
            this.lblConductive.Text = "Conductive";
            // 
            // lblSream
            // 
            this.lblSream.AutoSize = true;
            this.lblSream.Location = new System.Drawing.Point(8, 133);
            this.lblSream.Name = "lblSream";
            this.lblSream.Size = new System.Drawing.Size(40, 13);
            this.lblSream.TabIndex = 4;
            this.lblSream.Text = "Stream";
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Location = new System.Drawing.Point(889, 301);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(44, 13);
            this.lblProduct.TabIndex = 4;
            this.lblProduct.Text = "Product";
            // 
            // lblProductImage
            // 
            this.lblProductImage.AutoSize = true;
            this.lblProductImage.Location = new System.Drawing.Point(978, 514);
            this.lblProductImage.Name = "lblProductImage";
            this.lblProductImage.Size = new System.Drawing.Size(76, 13);
            this.lblProductImage.TabIndex = 8;
            this.lblProductImage.Text = "Product Image";
            // 
            // pnlItemProperties
            // 
            this.pnlItemProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItemProperties.Location = new System.Drawing.Point(3, 16);
            this.pnlItemProperties.Name = "pnlItemProperties";
            this.pnlItemProperties.Size = new System.Drawing.Size(226, 135);
            this.pnlItemProperties.TabIndex = 9;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pnlItemProperties);
            this.groupBox1.Location = new System.Drawing.Point(11, 366);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(232, 154);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Properties";
            // 
            // chkZoom
            // 
            this.chkZoom.AutoSize = true;
            this.chkZoom.Checked = true;
            this.chkZoom.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkZoom.Location = new System.Drawing.Point(173, 575);
            this.chkZoom.Name = "chkZoom";
            this.chkZoom.Size = new System.Drawing.Size(78, 17);
            this.chkZoom.TabIndex = 14;
            this.chkZoom.Text = "Auto Zoom";
            this.chkZoom.UseVisualStyleBackColor = true;
            // 
            // btnChooseStartupPoint
            // 
            this.btnChooseStartupPoint.Image = global::FenvoLin.Properties.Resources.vector;
            this.btnChooseStartupPoint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnChooseStartupPoint.Location = new System.Drawing.Point(127, 8);
            this.btnChooseStartupPoint.Name = "btnChooseStartupPoint";
            this.btnChooseStartupPoint.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.btnChooseStartupPoint.Size = new System.Drawing.Size(115, 35);
            this.btnChooseStartupPoint.TabIndex = 16;
            this.btnChooseStartupPoint.Text = "Startup Point";
            this.btnChooseStartupPoint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnChooseStartupPoint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnChooseStartupPoint.UseVisualStyleBackColor = true;
            this.btnChooseStartupPoint.Click += new System.EventHandler(this.btnChooseStartupPoint_Click);
            // 
            // btnAxises
            // 
            this.btnAxises.Image = global::FenvoLin.Properties.Resources.arrow_out;
            this.btnAxises.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAxises.Location = new System.Drawing.Point(877, 382);
            this.btnAxises.Name = "btnAxises";
            this.btnAxises.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.btnAxises.Size = new System.Drawing.Size(110, 35);
            this.btnAxises.TabIndex = 15;
            this.btnAxises.Text = "Axises";
            this.btnAxises.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAxises.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAxises.UseVisualStyleBackColor = true;
            this.btnAxises.Click += new System.EventHandler(this.btnAxises_Click);
            // 
            // btnRevert
            // 
            this.btnRevert.Image = global::FenvoLin.Properties.Resources.arrow_rotate_clockwise;
            this.btnRevert.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRevert.Location = new System.Drawing.Point(92, 566);
            this.btnRevert.Name = "btnRevert";
            this.btnRevert.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnRevert.Size = new System.Drawing.Size(75, 33);
            this.btnRevert.TabIndex = 13;
            this.btnRevert.Text = "Revert";
            this.btnRevert.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRevert.UseVisualStyleBackColor = true;
            this.btnRevert.Click += new System.EventHandler(this.btnRevert_Click);
            // 
            // btnLayer
            // 
            this.btnLayer.Image = global::FenvoLin.Properties.Resources.application_add;
            this.btnLayer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLayer.Location = new System.Drawing.Point(10, 8);
            this.btnLayer.Name = "btnLayer";
            this.btnLayer.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnLayer.Size = new System.Drawing.Size(111, 35);
            this.btnLayer.TabIndex = 12;
            this.btnLayer.Text = "Add Layer";
            this.btnLayer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnLayer.UseVisualStyleBackColor = true;
            this.btnLayer.Click += new System.EventHandler(this.btnLayer_Click);
            // 
            // btnUndo
            // 
            this.btnUndo.Image = global::FenvoLin.Properties.Resources.arrow_turn_left;
            this.btnUndo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUndo.Location = new System.Drawing.Point(11, 566);
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.btnUndo.Size = new System.Drawing.Size(75, 33);
            this.btnUndo.TabIndex = 10;
            this.btnUndo.Text = "Undo";
            this.btnUndo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnUndo.UseVisualStyleBackColor = true;
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Image = global::FenvoLin.Properties.Resources.add;
            this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdd.Location = new System.Drawing.Point(11, 526);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Padding = new System.Windows.Forms.Padding(75, 0, 0, 0);
            this.btnAdd.Size = new System.Drawing.Size(234, 35);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = "Add Item";
            this.btnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // ImgProduct
            // 
            this.ImgProduct.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ImgProduct.ErrorImage = global::FenvoLin.Properties.Resources.logo;
            this.ImgProduct.Image = global::FenvoLin.Properties.Resources.logo;
            this.ImgProduct.Location = new System.Drawing.Point(10, 185);
            this.ImgProduct.Name = "ImgProduct";
            this.ImgProduct.Size = new System.Drawing.Size(232, 176);
            this.ImgProduct.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ImgProduct.TabIndex = 5;
            this.ImgProduct.TabStop = false;
            // 
            // lblAxis
            // 
            this.lblAxis.AutoSize = true;
            this.lblAxis.Location = new System.Drawing.Point(8, 52);
            this.lblAxis.Name = "lblAxis";
            this.lblAxis.Size = new System.Drawing.Size(72, 13);
            this.lblAxis.TabIndex = 18;
            this.lblAxis.Text = "Line Direction";
            // 
            // cmbAxis
            // 
            this.cmbAxis.DisplayMember = "Name";
            this.cmbAxis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAxis.FormattingEnabled = true;
            this.cmbAxis.Items.AddRange(new object[] {
            "X",
            "-X",
            "Y",
            "-Y",
            "Z",
            "-Z"});
            this.cmbAxis.Location = new System.Drawing.Point(90, 49);
            this.cmbAxis.Name = "cmbAxis";
            this.cmbAxis.Size = new System.Drawing.Size(50, 21);
            this.cmbAxis.TabIndex = 17;
            this.cmbAxis.SelectedIndexChanged += new System.EventHandler(this.cmbAxis_SelectedIndexChanged);
            // 
            // btnUnitTest
            // 
            this.btnUnitTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.btnUnitTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUnitTest.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnUnitTest.ForeColor = System.Drawing.Color.White;
            this.btnUnitTest.Location = new System.Drawing.Point(25, 312);
            this.btnUnitTest.Name = "btnUnitTest";
            this.btnUnitTest.Size = new System.Drawing.Size(201, 37);
            this.btnUnitTest.TabIndex = 19;
            this.btnUnitTest.Text = "Tüm Varyasyonları Dene";
            this.btnUnitTest.UseVisualStyleBackColor = false;
            this.btnUnitTest.Visible = false;
            this.btnUnitTest.Click += new System.EventHandler(this.btnUnitTest_Click);
            // 
            // cmbExtension
            // 
            this.cmbExtension.DisplayMember = "Name";
            this.cmbExtension.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExtension.FormattingEnabled = true;
            this.cmbExtension.Items.AddRange(new object[] {
            "X",
            "-X",
            "Y",
            "-Y",
            "Z",
            "-Z"});
            this.cmbExtension.Location = new System.Drawing.Point(146, 49);
            this.cmbExtension.Name = "cmbExtension";
            this.cmbExtension.Size = new System.Drawing.Size(96, 21);
            this.cmbExtension.TabIndex = 20;
            this.cmbExtension.SelectedIndexChanged += new System.EventHandler(this.cmbExtension_SelectedIndexChanged);
            // 
            // ucManuelDrawing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbExtension);
            this.Controls.Add(this.btnUnitTest);
            this.Controls.Add(this.lblAxis);
            this.Controls.Add(this.cmbAxis);
            this.Controls.Add(this.btnChooseStartupPoint);
            this.Controls.Add(this.btnAxises);
            this.Controls.Add(this.chkZoom);
            this.Controls.Add(this.btnRevert);
            this.Controls.Add(this.btnLayer);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnUndo);
            this.Controls.Add(this.lblProductImage);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.ImgProduct);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lblSream);
            this.Controls.Add(this.lblConductive);
            this.Controls.Add(this.lblProductGroup);
            this.Controls.Add(this.cmbProduct);
            this.Controls.Add(this.cmbStream);
            this.Controls.Add(this.cmbConductive);
            this.Controls.Add(this.cmbProductGroup);
            this.Name = "ucManuelDrawing";
            this.Size = new System.Drawing.Size(251, 624);
            this.Load += new System.EventHandler(this.ucManuelDrawing_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ImgProduct)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
