/*
 * Exercises the route geometry of ArxUtil and the point stack of Project without the drawing
 * window. The geometry tests start from WorldBox, whose axes are world X, Y and Z, at the origin,
 * so returned points and axes can be read off directly. The Project tests add pieces made by
 * Placed, whose solids are real database objects. They then check Points, OtherPoints and Products
 * after adding, closing and removing pieces.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Xunit;

namespace FenvoLin.Tests
{
    /// <summary>The route geometry of ArxUtil and the route stack of Project.</summary>
    public class RouteTests
    {
        static MainBox3D WorldBox() => new MainBox3D(new Point3d(1, 0, 0), new Point3d(0, 1, 0), new Point3d(0, 0, 1));

        static void Near(Point3d expected, Point3d actual) => Assert.True(expected.DistanceTo(actual) < 1e-6, $"expected {expected}, got {actual}");

        static PolylinePointAndMainBox Path(ProductType type, double a, double b, double c, int angle, LineDirection direction) =>
            ArxUtil.GetPolyPoints(WorldBox(), Point3d.Origin, "GS", type, new Size3D(a, b, c), angle, direction);

        [Fact]
        public void AStraightPieceRunsAlongTheBoxZAxis()
        {
            var result = Path(ProductType.DuzboyP, 1000, 0, 0, 180, LineDirection.Z);
            Assert.Equal(3, result.PolylinePoints.Count);
            // A 1000 piece starts at the origin and ends 1000 along the box's Z axis, which it
            // leaves unchanged.
            Near(new Point3d(0, 0, 1000), result.PolylinePoints[2]);
            Near(new Point3d(0, 0, 1), new Point3d(result.MainBox.ZX, result.MainBox.ZY, result.MainBox.ZZ));
        }

        [Fact]
        public void ABendTurnsTheRouteAndItsBox()
        {
            var result = Path(ProductType.YatayDonus, 300, 400, 0, 90, LineDirection.X);
            // A runs 300 up Z to the turn, then B runs 400 along Y; afterwards the box's Z points
            // along +Y and its Y along -Z.
            Near(new Point3d(0, 0, 300), result.PolylinePoints[1]);
            Near(new Point3d(0, 400, 300), result.PolylinePoints[2]);
            Near(new Point3d(0, 1, 0), new Point3d(result.MainBox.ZX, result.MainBox.ZY, result.MainBox.ZZ));
            Near(new Point3d(0, 0, -1), new Point3d(result.MainBox.YX, result.MainBox.YY, result.MainBox.YZ));
        }

        [Fact]
        public void AZOffsetShiftsSidewaysWithoutTurning()
        {
            var result = Path(ProductType.YatayZOfset, 200, 300, 400, 90, LineDirection.X);
            Assert.Equal(4, result.PolylinePoints.Count);
            // A runs 200 along Z, then B shifts 300 along Y, then C runs 400 more along Z, ending
            // at z = 200 + 400 = 600.
            Near(new Point3d(0, 300, 200), result.PolylinePoints[2]);
            Near(new Point3d(0, 300, 600), result.PolylinePoints[3]);
            Near(new Point3d(0, 0, 1), new Point3d(result.MainBox.ZX, result.MainBox.ZY, result.MainBox.ZZ));
        }

        [Fact]
        public void GetRotationGivesTheAngleAndTheSideOfTheTurn()
        {
            var up = ArxUtil.GetRotation(Point3d.Origin, new Point3d(0, 0, 500), new Point3d(0, 500, 500), WorldBox());
            // The route goes up Z and then turns toward +Y, giving a 90 degree turn to side Y.
            Assert.Equal(90, up.Angle);
            Assert.Equal(LineDirection.Y, up.Direction);

            var back = ArxUtil.GetRotation(Point3d.Origin, new Point3d(0, 0, 500), new Point3d(-500, 0, 500), WorldBox());
            // Turning toward -X instead gives side Xn.
            Assert.Equal(LineDirection.Xn, back.Direction);
        }

        [Fact]
        public void RotateBoxTurnsTheAxesAboutTheGivenLine()
        {
            var box = ArxUtil.RotateBox(WorldBox(), Point3d.Origin, new Point3d(0, 0, 1), 90);
            // A 90 degree turn about the Z line is counter-clockwise seen from +Z: X goes to +Y, Y
            // goes to -X, and Z stays.
            Near(new Point3d(0, 1, 0), new Point3d(box.XX, box.XY, box.XZ));
            Near(new Point3d(-1, 0, 0), new Point3d(box.YX, box.YY, box.YZ));
            Near(new Point3d(0, 0, 1), new Point3d(box.ZX, box.ZY, box.ZZ));
        }

        static DrawingProduct Placed(ProductType type, double z)
        {
            var solid = new Solid3d();
            solid.CreateBox(10, 10, 10);
            // Adding the 10-unit box solid to the database lets removal erase it, so IsErased can
            // be checked.
            ArxManager.GetInstance().CreateDBObject(solid, true);
            return new DrawingProduct { Type = type, Stream = "630", Mainbox = WorldBox(), Position = new Point3d(0, 0, z), ProductObject = solid };
        }

        [Fact]
        public void WithTwoPointsThePreviousPointIsTheFirst()
        {
            var project = new Project();
            project.Points.Add(new ProjectPoint { Mainbox = WorldBox(), Position = Point3d.Origin });
            project.Points.Add(new ProjectPoint { Mainbox = MainBox3D.X(), Position = new Point3d(0, 0, 1000) });
            Assert.Equal(Point3d.Origin, project.PrevPosition);
            // Same rather than Equal: PrevMainbox returns the stored box of the first point
            // itself.
            Assert.Same(project.Points[0].Mainbox, project.PrevMainbox);
        }

        [Fact]
        public void EvenlyDivisionGivesTheLargestMultipleOfTheDivisor()
        {
            // 4 goes into 10 twice, so the result is 2 × 4 = 8.
            Assert.Equal(8, MathExtentions.EvenlyDivision(10, 4));
        }

        [Fact]
        public void TheNorthEastIsometricViewLooksDownFromAbove()
        {
            ArxManager.GetInstance().ChangeViewPort(ViewPortDirectionType.NEIsometric);
            var db = ArxManager.GetInstance()._ThisDatabase;
            var view = (ViewportTableRecord)db.CurrentViewportTableRecordId.GetObject(OpenMode.ForRead);
            // The north-east isometric view looks from (1, 1, 1) toward the target.
            Assert.Equal(new Vector3d(1, 1, 1), view.ViewDirection);
        }

        [Fact]
        public void AnOutletBoxAddsNoRoutePoint()
        {
            var project = new Project();
            project.AddProduct(Placed(ProductType.DuzboyP, 1000));
            project.AddProduct(Placed(ProductType.CikisKutusu, 0));
            // The DuzboyP adds the only point; the CikisKutusu adds a product but no point, and
            // removing it leaves that point alone.
            Assert.Single(project.Points);
            Assert.Equal(2, project.Products.Count);
            project.RemoveLastProduct();
            Assert.Single(project.Points);
        }

        [Fact]
        public void ATPieceBranchIsReopenedWhenTheLineClosesAndGoesBackOnUndo()
        {
            var project = new Project();
            project.AddProduct(Placed(ProductType.DuzboyP, 1000));
            // The branch point at z 1500 is held apart from Points, in OtherPoints.
            project.AddOtherLinePoint("630", WorldBox(), new Point3d(0, 0, 1500));
            project.AddProduct(Placed(ProductType.YatayTEleman, 2000));

            // Closing the main line moves the waiting branch point onto Points as the last point,
            // so the project is not finished and LastPosition is the branch at (0, 0, 1500).
            project.ClosePoint();
            Assert.False(project.IsProjectFinish);
            Assert.True(project.LastPoint.IsOtherPoint);
            Assert.Equal(new Point3d(0, 0, 1500), project.LastPosition);
            Assert.Empty(project.OtherPoints);

            // The reopened branch point goes back to OtherPoints with the T piece's own point.
            project.RemoveLastPosition();
            Assert.Single(project.Points);
            Assert.Single(project.OtherPoints);

            // As before, the first close reopens the branch and the second closes it, which
            // finishes the project.
            project.ClosePoint();
            project.ClosePoint();
            Assert.True(project.IsProjectFinish);
        }

        [Fact]
        public void UndoingATPieceDropsItsBranchPointAndErasesItsSolid()
        {
            var project = new Project();
            project.AddProduct(Placed(ProductType.DuzboyP, 1000));
            var tPiece = Placed(ProductType.DikeyTEleman, 2000);
            project.AddOtherLinePoint("630", WorldBox(), new Point3d(0, 0, 1500));
            project.AddProduct(tPiece);

            // Removing the DikeyTEleman takes away its point, its branch point and its product,
            // and erases its solid.
            project.RemoveLastProduct();
            Assert.Single(project.Points);
            Assert.Empty(project.OtherPoints);
            Assert.Single(project.Products);
            Assert.True(tPiece.ProductObject.IsErased);
        }
    }
}
