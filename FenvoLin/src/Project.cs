/*
 * Holds the state of one drawing run: an ordered list of placed products, the path of
 * ProjectPoints they produced, and an OtherPoints list of pending branch points that is used as a
 * stack. AddProduct appends a product and, except for CikisKutusu, a path point. ClosePoint moves
 * the newest pending point onto the path, or marks the project finished when none remain.
 * RemoveLastProduct undoes one product by erasing its entities through ArxManager and rolling the
 * path back with RemoveLastPosition.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenvoLin
{
    public class Project
    {
        public String LayerName { get; set; }

        public int BaseRotation { get; set; }

        public Point3d BaseRotationVector { get; set; }

        public List<ProjectPoint> Points { get; set; }

        /// <summary>
        /// Used as a stack: AddOtherLinePoint and RemoveLastPosition push onto the end, and
        /// ClosePoint and RemoveLastProduct take from the end.
        /// </summary>
        public List<ProjectPoint> OtherPoints { get; set; }
            
        public List<Stream> ChangedStreams { get; set; }

        public List<DrawingProduct> Products { get; set; }

        public Boolean IsProjectFinish { get; set; }

        public MainBox3D FirstMainbox
        {
            get
            {
                return this.Points.First().Mainbox;
            }
        }

        /// <summary>
        /// The getter throws on an empty Points list, while the setter does nothing in that case.
        /// </summary>
        public MainBox3D LastMainbox
        {
            get
            {
                return this.Points.Last().Mainbox;
            }
            set
            {
                if (this.Points.Count > 0)
                {
                    this.Points.Last().Mainbox = value;
                }
            }
        }

        public MainBox3D PrevMainbox
        {
            get
            {
                // With one point it returns that point.
                if(this.Points.Count > 1)
                {
                    return this.Points[this.Points.Count - 2].Mainbox;
                }
                else
                {
                    return this.Points.Last().Mainbox;
                }
            }
        }

        public Point3d LastPosition
        {
            get
            {
                return this.Points.Last().Position;
            }
            set
            {
                if (this.Points.Count > 0)
                {
                    this.Points.Last().Position = value;
                }
            }
        }

        /// <summary>
        /// With three points this returns Points[1].Position. With one point it falls back to that
        /// same point, and with none it throws.
        /// </summary>
        public Point3d PrevPosition
        {
            get
            {
                if (this.Points.Count > 1)
                {
                    return this.Points[this.Points.Count - 2].Position;
                }
                else
                {
                    return this.Points.Last().Position;
                }
            }
        }

        public ProjectPoint LastPoint
        {
            get
            {
                return this.Points.Last();
            }
        }

        /// <summary>
        /// True once any product has been added, whatever its type.
        /// </summary>
        public Boolean HasFirstItem
        {
            get
            {
                return (this.Products.Count > 0) ? true : false;
            }
        }

        public Project()
        {
            this.Points = new List<ProjectPoint>();
            this.OtherPoints = new List<ProjectPoint>();
            this.ChangedStreams = new List<Stream>();
            this.Products = new List<DrawingProduct>();
        }


        /// <summary>
        /// A point that ClosePoint took from OtherPoints is pushed back there before it is removed,
        /// and then the point before it is removed too. For example, path [A, B, C] with C from
        /// ClosePoint leaves [A], and C is back in OtherPoints.
        /// </summary>
        public void RemoveLastPosition()
        {
            if (this.Points.Count > 0)
            {
                ProjectPoint lastPoint = this.Points.Last();

                if (lastPoint.IsOtherPoint)
                {
                    this.OtherPoints.Add(
                        new ProjectPoint {
                            Stream = lastPoint.Stream,
                            Mainbox = lastPoint.Mainbox,
                            Position = lastPoint.Position
                        }
                        );
                    this.Points.RemoveAt(this.Points.Count - 1);
                }

                if (this.Points.Count > 0)
                {
                    this.Points.RemoveAt(this.Points.Count - 1);
                }

                // Any removal reopens the path, so the finished flag is cleared.
                this.IsProjectFinish = false;
            }
        }

        public void RemoveLastProduct()
        {
            if (this.Products.Count > 0)
            {
                DrawingProduct lastProduct = this.Products.Last();

                foreach (Polyline3d item in lastProduct.Outboxes)
                {
                    ArxManager.GetInstance().EraseDBObject(item);
                }

                ArxManager.GetInstance().EraseDBObject(lastProduct.ProductObject);

                // CikisKutusu products never added a path point in AddProduct, so they must not
                // remove one here.
                if (!lastProduct.Type.Equals(ProductType.CikisKutusu))
                {
                    this.RemoveLastPosition();
                }

                // For the two T-element types the newest OtherPoints entry is dropped as well.
                // This runs after RemoveLastPosition, which may itself have appended to
                // OtherPoints.
                if (lastProduct.Type.Equals(ProductType.YatayTEleman) || lastProduct.Type.Equals(ProductType.DikeyTEleman))
                {
                    this.OtherPoints.RemoveAt(this.OtherPoints.Count - 1);
                }

                foreach(Entity item in lastProduct.OtherObjects)
                {
                    ArxManager.GetInstance().EraseDBObject(item);
                }

                this.Products.RemoveAt(this.Products.Count - 1);
            }
        }

        /// <summary>
        /// Replaces the solid of the newest product, so a later RemoveLastProduct erases this one.
        /// Does nothing when there is no product.
        /// </summary>
        public void AddObjectToLastProduct(Solid3d solid)
        {
            if (this.Products.Count > 0)
            {
                DrawingProduct lastProduct = this.Products.Last();
                lastProduct.ProductObject = solid;
            }
        }

        public void AddOtherLinePoint(String stream, MainBox3D mainbox, Point3d position)
        {
            this.OtherPoints.Add(new ProjectPoint
            {
                Stream = stream,
                Mainbox = mainbox,
                Position = position
            });

        }

        public void AddProduct(DrawingProduct drawingProduct)
        {
            // Only non-CikisKutusu products extend the path, each with IsOtherPoint false.
            if (!drawingProduct.Type.Equals(ProductType.CikisKutusu))
            {
                this.Points.Add(new ProjectPoint
                {
                    Stream = drawingProduct.Stream,
                    Mainbox = drawingProduct.Mainbox,
                    Position = drawingProduct.Position,
                    IsOtherPoint = false
                });
            }

            this.Products.Add(drawingProduct);
        }

        /// <summary>
        /// Resumes the newest pending branch by moving it from OtherPoints onto the path with
        /// IsOtherPoint true, which RemoveLastPosition uses to undo the move. With nothing pending,
        /// the project is marked finished.
        /// </summary>
        public void ClosePoint()
        {
            if (this.OtherPoints.Count > 0)
            {
                ProjectPoint lastPoint = this.OtherPoints.Last();

                this.Points.Add(new ProjectPoint
                {
                    Stream = lastPoint.Stream,
                    Mainbox = lastPoint.Mainbox,
                    Position = lastPoint.Position,
                    IsOtherPoint = true
                });

                this.OtherPoints.RemoveAt(this.OtherPoints.Count - 1);

                this.IsProjectFinish = false;
            }
            else
            {
                this.IsProjectFinish = true;
            }

        }


        public event ProductAddedHandler OnProductAdded;
        public delegate void ProductAddedHandler(object sender, EventArgs e);

    }
}
