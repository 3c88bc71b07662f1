/*
 * Static geometry helpers that turn pairs of points into a LineDirection and an orthonormal frame
 * (MainBox3D), then walk from a last point along that frame to build 3D polyline vertices, turning
 * the frame at each bend. GetPolyPoints and GetMovePositionOverLine do the core work: they read
 * the frame as nine numbers, where indices 0-2, 3-5 and 6-8 are its first, second and third axes,
 * and the third axis is the forward one. RotateBox turns that frame with a throwaway Polyline3d.
 * GetRotation measures the bend angle and side at a middle point, and
 * GetProductRotationByPreviousDirection maps a change of axis to a ProductType. The rest are small
 * vector sums, direction and frame lookups, a colour table, context-menu registration and entity
 * rotation through ArxManager.
 */
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;
using Autodesk.AutoCAD.Windows;
using System.Drawing;
using AcWindows = Autodesk.AutoCAD.Windows;

namespace FenvoLin
{
    /// <summary>
    /// Holds no fields, so every result depends only on the arguments and the helpers it calls; the
    /// Point3d and Vector3d extension methods here are usable wherever FenvoLin is imported.
    /// </summary>
    public static class ArxUtil
    {
        /// <summary>
        /// Builds one context-menu group titled GroupName with one entry per element, in array
        /// order, and registers it as a default extension. An empty array still registers a group
        /// with no entries, and each call adds another group rather than replacing an earlier one.
        /// </summary>
        public static void CreateContextMenu(AcadContextMenuItem[] menuItem,string GroupName)
        {
            AcWindows.ContextMenuExtension ctxExt = new AcWindows.ContextMenuExtension();
            ctxExt.Title = GroupName;
            foreach (var item in menuItem)
            {
                AcWindows.MenuItem mSample = new AcWindows.MenuItem(item.ItemTitle);
                // The method group binds to the delegate held in item.EventHandler at this moment,
                // so assigning a new handler to the item later does not change what this menu
                // entry runs.
                mSample.Click += item.EventHandler.Invoke;
                ctxExt.MenuItems.Add(mSample);
            }
            
            Autodesk.AutoCAD.ApplicationServices.Application.AddDefaultContextMenuExtension(ctxExt);
            
        }

        /// <summary>
        /// Copies the three components unchanged, so the vector (3, 4, 5) becomes the point (3, 4,
        /// 5).
        /// </summary>
        public static Point3d ToPoint3d(this Vector3d vector)
        {
            Point3d p3d = new Point3d(vector.X, vector.Y, vector.Z);
            return p3d;
        }

        /// <summary>
        /// Converts each vector in array order, so the collection index matches the array index. An
        /// empty array gives an empty collection.
        /// </summary>
        public static Point3dCollection ToPoint3d(this Vector3d[] vectors)
        {
            Point3dCollection point3ds = new Point3dCollection();
            for (int i = 0; i < vectors.Length; i++)
            {
                point3ds.Add(vectors[i].ToPoint3d());
            }
            return point3ds;
        }
        /// <summary>
        /// Degrees to radians, for example 90 gives π/2 and 180 gives π.
        /// </summary>
        public static double DegreeToRadian(double angle)
        {
            return Math.PI * angle / 180.0;
        }
        /// <summary>
        /// Turns the frame's axis vectors by angle degrees about a line through the origin, in the
        /// direction from p1 to p2. The rotation is right-handed about that direction, and because
        /// the pivot is the origin the axis values are turned as directions and not moved. The
        /// frame's points are loaded into a temporary Polyline3d only so that TransformBy can do
        /// the work. The first three transformed vertices are then written back as the X, Y and Z
        /// axes, so box.Points() must yield at least three points in that order.
        /// </summary>
        public static MainBox3D RotateBox(MainBox3D box, Point3d p1, Point3d p2, double angle)
        {
            Vector3d vector = p1.GetVectorTo(p2);

            Polyline3d polyline = new Polyline3d(Poly3dType.SimplePoly, box.Points(), false);
            polyline.TransformBy(Matrix3d.Rotation(DegreeToRadian(angle), vector, new Point3d(0, 0, 0)));
            Point3dCollection point3dcollection = new Point3dCollection();
            foreach (PolylineVertex3d point3d in polyline)
            {
                point3dcollection.Add(point3d.Position);
            }
            // The polyline is never added to a database, so it is disposed here once its vertex
            // positions have been copied out.
            polyline.Dispose();

            box.SetXAxis(point3dcollection[0]);
            box.SetYAxis(point3dcollection[1]);
            box.SetZAxis(point3dcollection[2]);

            return box;
        }

        /// <summary>
        /// Unpacks the product's series, type, size, angle and direction into the full overload.
        /// </summary>
        public static PolylinePointAndMainBox GetPolyPoints(MainBox3D mainbox, Point3d LastPoint, DrawingProduct product,bool UseAutoDrawingMode = false)
        {
            return GetPolyPoints(mainbox, LastPoint, product.Serie, product.Type, product.Size, product.Angle, product.Direction, UseAutoDrawingMode);
        }

        /// <summary>
        /// Builds the vertices of one route segment. It goes from LastPoint forward by Size.A along
        /// the frame's third axis to b2, then by Size.B to b3 in a direction between that forward
        /// axis and a side axis, chosen by Angle. Z-offset types add a fourth point. Unless the
        /// type is a Z-offset type, the returned frame is also turned by 180 - Angle degrees for
        /// directions other than Z and the default. Example with the identity frame, LastPoint
        /// (0,0,0), A=100, B=50, Angle=90 and Direction X: b2 = (0,0,100), b3 = (0,50,100), and the
        /// frame is turned 90° about (-1,0,0).
        /// </summary>
        public static PolylinePointAndMainBox GetPolyPoints(MainBox3D mainbox, Point3d LastPoint, string productSerie, ProductType productType, Size3D Size, int Angle, LineDirection Direction, bool UseAutoDrawingMode = false)
        {
            bool IsZOfsetProduct = false;
            Point3dCollection point3DCollection = new Point3dCollection();

            // Works on a component copy so that the caller's mainbox keeps its values. The
            // rotation axes further down are still read from the original values held in Box.
            MainBox3D box = new MainBox3D()
            {
                XX = mainbox.XX,
                XY = mainbox.XY,
                XZ = mainbox.XZ,
                YX = mainbox.YX,
                YY = mainbox.YY,
                YZ = mainbox.YZ,
                ZX = mainbox.ZX,
                ZY = mainbox.ZY,
                ZZ = mainbox.ZZ
            };
            double[] Box = new double[] { mainbox.XX, mainbox.XY, mainbox.XZ, mainbox.YX, mainbox.YY, mainbox.YZ, mainbox.ZX, mainbox.ZY, mainbox.ZZ };
            // Only DikeyZOfset and YatayZOfset take the four-point path, and the frame is never
            // rotated for them.
            if (productType == ProductType.DikeyZOfset || productType == ProductType.YatayZOfset) IsZOfsetProduct = true;
            Point3d p1 = LastPoint;
            point3DCollection.Add(p1);

            // The first leg always runs Size.A along the third axis. A negative A steps backward.
            Point3d b2 = new Point3d((Size.A * Box[6]) + p1.X, (Size.A * Box[7]) + p1.Y, (Size.A * Box[8]) + p1.Z);
            point3DCollection.Add(b2);

            double x, y, z;
            switch (Direction)
            {
                case LineDirection.Z:
                    // For Angle=90 the factor is cos(0)=1 and sin(0)=0, so b3 = b2 - B*Xaxis.
                    // For Angle=180 it is cos(90°)=0 and sin(90°)=1, so b3 = b2 + B*Zaxis and
                    // the route runs straight on.
                    x = (-Math.Cos(Math.PI / 180 * (Angle - 90)) * Size.B * Box[0]) + (Math.Sin(Math.PI / 180 * (Angle - 90)) * Size.B * Box[6]) + b2.X;
                    y = (-Math.Cos(Math.PI / 180 * (Angle - 90)) * Size.B * Box[1]) + (Math.Sin(Math.PI / 180 * (Angle - 90)) * Size.B * Box[7]) + b2.Y;
                    z = (-Math.Cos(Math.PI / 180 * (Angle - 90)) * Size.B * Box[2]) + (Math.Sin(Math.PI / 180 * (Angle - 90)) * Size.B * Box[8]) + b2.Z;
                    break;
                case LineDirection.Xn:
                    // For Xn the side axis is minus the second axis. For Y it is plus the first
                    // axis, for X plus the second axis, and for Yn and the default minus the first
                    // axis. So the side component is (Angle - 90)-dependent and its sign and axis
                    // come from this switch.
                    x = (-Math.Cos(Math.PI / 180 * (Angle - 90)) * Size.B * Box[3]) + (Math.Sin(Math.PI / 180 * (Angle - 90)) * Size.B * Box[6]) + b2.X;
                    y = (-Math.Cos(Math.PI / 180 * (Angle - 90)) * Size.B * Box[4]) + (Math.Sin(Math.PI / 180 * (Angle - 90)) * Size.B * Box[7]) + b2.Y;
                    z = (-Math.Cos(Math.PI / 180 * (Angle - 90)) * Size.B * Box[5]) + (Math.Sin(Math.PI / 180 * (Angle - 90)) * Size.B * Box[8]) + b2.Z;
                    // The frame is turned about its own first axis for Xn, the second for Y, minus
                    // the first for X and minus the second for Yn. At Angle=180 the turn is 0° and
                    // the frame is returned unchanged.
                    if (IsZOfsetProduct == false)
                        box = RotateBox(box, new Point3d(0, 0, 0), new Point3d(Box[0], Box[1], Box[2]), 180 - Angle);
                    break;
                case LineDirection.Y:
                    x = (Math.Cos(Math.PI / 180 * (Angle - 90)) * Size.B * Box[0]) + (Math.Sin(Math.PI / 180 * (Angle - 90)) * Size.B * Box[6]) + b2.X;
                    y = (Math.Cos(Math.PI / 180 * (Angle - 90)) * Size.B * Box[1]) + (Math.Sin(Math.PI / 180 * (Angle - 90)) * Size.B * Box[7]) + b2.Y;
                    z = (Math.Cos(Math.PI / 180 * (Angle - 90)) * Size.B * Box[2]) + (Math.Sin(Math.PI / 180 * (Angle - 90)) * Size.B * Box[8]) + b2.Z;

                    if (IsZOfsetProduct == false)
                        box = RotateBox(box, new Point3d(0, 0, 0), new Point3d(Box[3], Box[4], Box[5]), 180 - Angle);
                    break;
                case LineDirection.X:
                    x = (Math.Cos(Math.PI / 180 * (Angle - 90)) * Size.B * Box[3]) + (Math.Sin(Math.PI / 180 * (Angle - 90)) * Size.B * Box[6]) + b2.X;
                    y = (Math.Cos(Math.PI / 180 * (Angle - 90)) * Size.B * Box[4]) + (Math.Sin(Math.PI / 180 * (Angle - 90)) * Size.B * Box[7]) + b2.Y;
                    z = (Math.Cos(Math.PI / 180 * (Angle - 90)) * Size.B * Box[5]) + (Math.Sin(Math.PI / 180 * (Angle - 90)) * Size.B * Box[8]) + b2.Z;

                    if (IsZOfsetProduct == false)
                        box = RotateBox(box, new Point3d(0, 0, 0), new Point3d(-Box[0], -Box[1], -Box[2]), 180 - Angle);
                    break;
                case LineDirection.Yn:
                    x = (-Math.Cos(Math.PI / 180 * (Angle - 90)) * Size.B * Box[0]) + (Math.Sin(Math.PI / 180 * (Angle - 90)) * Size.B * Box[6]) + b2.X;
                    y = (-Math.Cos(Math.PI / 180 * (Angle - 90)) * Size.B * Box[1]) + (Math.Sin(Math.PI / 180 * (Angle - 90)) * Size.B * Box[7]) + b2.Y;
                    z = (-Math.Cos(Math.PI / 180 * (Angle - 90)) * Size.B * Box[2]) + (Math.Sin(Math.PI / 180 * (Angle - 90)) * Size.B * Box[8]) + b2.Z;

                    if (IsZOfsetProduct == false)
                        box = RotateBox(box, new Point3d(0, 0, 0), new Point3d(-Box[3], -Box[4], -Box[5]), 180 - Angle);
                    break;
                default:
                    x = (-Math.Cos(Math.PI / 180 * (Angle - 90)) * Size.B * Box[0]) + (Math.Sin(Math.PI / 180 * (Angle - 90)) * Size.B * Box[6]) + b2.X;
                    y = (-Math.Cos(Math.PI / 180 * (Angle - 90)) * Size.B * Box[1]) + (Math.Sin(Math.PI / 180 * (Angle - 90)) * Size.B * Box[7]) + b2.Y;
                    z = (-Math.Cos(Math.PI / 180 * (Angle - 90)) * Size.B * Box[2]) + (Math.Sin(Math.PI / 180 * (Angle - 90)) * Size.B * Box[8]) + b2.Z;
                    break;
            }
            Point3d b3 = new Point3d(x, y, z);
            point3DCollection.Add(b3);

            // The extra point lifts Size.C further along the third axis of the unrotated frame,
            // measured from b3. This gives four points instead of three.
            if (IsZOfsetProduct)
            {
                double Point4x = (Size.C * Box[6]) + x;
                double Point4y = (Size.C * Box[7]) + y;
                double Point4z = (Size.C * Box[8]) + z;
                Point3d Point4 = new Point3d(Point4x, Point4y, Point4z);
                point3DCollection.Add(Point4);
            }
            return new PolylinePointAndMainBox()
            {
                MainBox = box,
                PolylinePoints = point3DCollection
            };
        }

        /// <summary>
        /// Measures the bend at line2 between the legs toward line1 and toward line3. It chooses
        /// the side of the outgoing leg from the frame but never returns Z or Zn.
        /// </summary>
        public static LineRotation GetRotation(Point3d line1, Point3d line2, Point3d line3, MainBox3D mainBox)
        {
            LineRotation lineRotation = new LineRotation();
            #region angle
            double angle = MathExtentions.Scalar(
                new Point3d(
                    (line1.X - line2.X),
                    (line1.Y - line2.Y),
                    (line1.Z - line2.Z)
                    ),
                new Point3d(
                    (line3.X - line2.X),
                    (line3.Y - line2.Y),
                    (line3.Z - line2.Z)));
            // Divides the Scalar of the two legs by the product of their TwoLineDistance lengths
            // before Arccos, which is the cosine-of-angle form. Two coincident points make a
            // divisor of zero.
            angle = angle / (MathExtentions.TwoLineDistance(line1, line2) * MathExtentions.TwoLineDistance(line2, line3));
            angle = MathExtentions.Arccos(angle);
            // Treats the Arccos result as radians, converts it to degrees and rounds it to two
            // decimals.
            angle = Math.Round(angle * (180 / Math.PI), 2);
            // A result of exactly 0° after rounding is reported as 180°, so a leg folding straight
            // back gives the same angle as a straight run.
            if (angle == 0) angle = 180;
            lineRotation.Angle = angle;
            #endregion

            #region direction
            // Math.Round without digits rounds to a whole number, so any Scalar between -0.5 and
            // 0.5 counts as zero and takes the Y branch.
            if (Math.Round(MathExtentions.Scalar(new Point3d(mainBox.XX, mainBox.XY, mainBox.XZ), new Point3d(line3.X - line2.X, line3.Y - line2.Y, line3.Z - line2.Z))) == 0)// X düzlemindeyiz
            {
                Point3d Pointx = new Point3d(line3.X - line2.X, line3.Y - line2.Y, line3.Z - line2.Z);
                // Adds one unit of the frame's second axis to the leg and compares lengths. If the
                // shifted vector is longer, the leg points along that axis. For example, the leg
                // (0,200,0) and axis (0,1,0) give (0,201,0), so the result is Y. Equal lengths
                // fall to Yn.
                Point3d Pointxn = new Point3d(Pointx.X + mainBox.YX, Pointx.Y + mainBox.YY, Pointx.Z + mainBox.YZ);
                if (MathExtentions.LineDistance(Pointx) < MathExtentions.LineDistance(Pointxn))
                {
                    lineRotation.Direction = LineDirection.Y;
                }
                else
                {
                    lineRotation.Direction = LineDirection.Yn;
                }
                
            }
            else // Y DÜZLEMİNDEYİZ
            {
                Point3d Pointx = new Point3d(line3.X - line2.X, line3.Y - line2.Y, line3.Z - line2.Z);
                // Same test against the frame's first axis. A shorter shifted vector means the leg
                // points against it, which gives Xn, and equal lengths give X.
                Point3d Pointxn = new Point3d(Pointx.X + mainBox.XX, Pointx.Y + mainBox.XY, Pointx.Z + mainBox.XZ);
                if (MathExtentions.LineDistance(Pointx) > MathExtentions.LineDistance(Pointxn))
                {
                    lineRotation.Direction = LineDirection.Xn;
                }
                else
                {
                    lineRotation.Direction = LineDirection.X;
                }
                
            }
            #endregion
            return lineRotation;
        }

        public static int GetMinRotLen(LineDirection sRot)
        {
            return 480;
        }

        /// <summary>
        /// Maps 2 to orange, 3 to red and 4 to dark red. Every other value, including 0, 1,
        /// negative numbers and anything above 4, gets light green.
        /// </summary>
        public static Color GetColorFromBody(int body)
        {
            switch (body)
            {
                case 2: return Color.Orange;
                case 3: return Color.Red;
                case 4: return Color.DarkRed;
                default:
                    return Color.LightGreen;
            }
        }

        /// <summary>
        /// Swaps each of the six directions with its opposite. Any other enum value comes back as
        /// X.
        /// </summary>
        public static LineDirection ReverDirection(LineDirection lineDirection)
        {
            switch (lineDirection)
            {
                case LineDirection.X: return LineDirection.Xn;
                case LineDirection.Xn: return LineDirection.X;
                case LineDirection.Y: return LineDirection.Yn;
                case LineDirection.Yn: return LineDirection.Y;
                case LineDirection.Z: return LineDirection.Zn;
                case LineDirection.Zn: return LineDirection.Z;
                default:
                    return LineDirection.X;
            }
        }

        /// <summary>
        /// Adds the components one by one, for example (1,2,3) plus (10,20,30) gives (11,22,33).
        /// Point3d is a value type, so reassigning the parameter leaves the caller's point
        /// unchanged.
        /// </summary>
        public static Point3d AddPoint(this Point3d point, Point3d addedPoint)
        {
            point = new Point3d(point.X + addedPoint.X, point.Y + addedPoint.Y, point.Z + addedPoint.Z);
            return point;
        }

        /// <summary>
        /// Steps move units along the frame's third axis, the same step GetPolyPoints uses to reach
        /// b2. A negative move goes backward.
        /// </summary>
        public static Point3d MovePointOverline(MainBox3D mainbox, Point3d lastPosition, double move)
        {
            double[] Box = new double[] { mainbox.XX, mainbox.XY, mainbox.XZ, mainbox.YX, mainbox.YY, mainbox.YZ, mainbox.ZX, mainbox.ZY, mainbox.ZZ };
            Point3d b2 = new Point3d((move * Box[6]) + lastPosition.X, (move * Box[7]) + lastPosition.Y, (move * Box[8]) + lastPosition.Z);
            return b2;
        }

        /// <summary>
        /// Same as MovePointOverline but along the frame's second axis.
        /// </summary>
        public static Point3d MovePointOverPoint(MainBox3D mainbox, Point3d lastPosition, double move)
        {
            double[] Box = new double[] { mainbox.XX, mainbox.XY, mainbox.XZ, mainbox.YX, mainbox.YY, mainbox.YZ, mainbox.ZX, mainbox.ZY, mainbox.ZZ };
            Point3d b2 = new Point3d((move * Box[3]) + lastPosition.X, (move * Box[4]) + lastPosition.Y, (move * Box[5]) + lastPosition.Z);
            return b2;
        }

        /// <summary>
        /// Gives the end point of a two-leg move without touching the frame. It goes move.X along
        /// the third axis, then move.Y by the cos/sin mix of a side axis and the third axis for
        /// angle degrees. With the defaults (Z, 180) the cosine term is 0 and the sine term is 1,
        /// so the result is lastPosition plus (move.X + move.Y) times the third axis.
        /// </summary>
        public static Point3d GetMovePositionOverLine(MainBox3D mainbox,Point3d lastPosition, Point3d move,LineDirection direction = LineDirection.Z, double angle = 180)
        {
            double[] Box = new double[] { mainbox.XX, mainbox.XY, mainbox.XZ, mainbox.YX, mainbox.YY, mainbox.YZ, mainbox.ZX, mainbox.ZY, mainbox.ZZ };
            Point3d p1 = lastPosition;

            Point3d b2 = new Point3d((move.X * Box[6]) + p1.X, (move.X * Box[7]) + p1.Y, (move.X * Box[8]) + p1.Z);
            double x, y, z;
            switch (direction)
            {
                case LineDirection.Z:
                    x = (-Math.Cos(Math.PI / 180 * (angle - 90)) * move.Y * Box[0]) + (Math.Sin(Math.PI / 180 * (angle - 90)) * move.Y * Box[6]) + b2.X;
                    y = (-Math.Cos(Math.PI / 180 * (angle - 90)) * move.Y * Box[1]) + (Math.Sin(Math.PI / 180 * (angle - 90)) * move.Y * Box[7]) + b2.Y;
                    z = (-Math.Cos(Math.PI / 180 * (angle - 90)) * move.Y * Box[2]) + (Math.Sin(Math.PI / 180 * (angle - 90)) * move.Y * Box[8]) + b2.Z;
                    break;
                // The side axes here differ from GetPolyPoints. Xn uses minus the first axis, Y
                // plus the second, X plus the first, Yn minus the second, and Z and the default
                // minus the first.
                case LineDirection.Xn:
                    x = (-Math.Cos(Math.PI / 180 * (angle - 90)) * move.Y * Box[0]) + (Math.Sin(Math.PI / 180 * (angle - 90)) * move.Y * Box[6]) + b2.X;
                    y = (-Math.Cos(Math.PI / 180 * (angle - 90)) * move.Y * Box[1]) + (Math.Sin(Math.PI / 180 * (angle - 90)) * move.Y * Box[7]) + b2.Y;
                    z = (-Math.Cos(Math.PI / 180 * (angle - 90)) * move.Y * Box[2]) + (Math.Sin(Math.PI / 180 * (angle - 90)) * move.Y * Box[8]) + b2.Z;
                    break;
                case LineDirection.Y:
                    x = (Math.Cos(Math.PI / 180 * (angle - 90)) * move.Y * Box[3]) + (Math.Sin(Math.PI / 180 * (angle - 90)) * move.Y * Box[6]) + b2.X;
                    y = (Math.Cos(Math.PI / 180 * (angle - 90)) * move.Y * Box[4]) + (Math.Sin(Math.PI / 180 * (angle - 90)) * move.Y * Box[7]) + b2.Y;
                    z = (Math.Cos(Math.PI / 180 * (angle - 90)) * move.Y * Box[5]) + (Math.Sin(Math.PI / 180 * (angle - 90)) * move.Y * Box[8]) + b2.Z;
                    break;
                case LineDirection.X:
                    x = (Math.Cos(Math.PI / 180 * (angle - 90)) * move.Y * Box[0]) + (Math.Sin(Math.PI / 180 * (angle - 90)) * move.Y * Box[6]) + b2.X;
                    y = (Math.Cos(Math.PI / 180 * (angle - 90)) * move.Y * Box[1]) + (Math.Sin(Math.PI / 180 * (angle - 90)) * move.Y * Box[7]) + b2.Y;
                    z = (Math.Cos(Math.PI / 180 * (angle - 90)) * move.Y * Box[2]) + (Math.Sin(Math.PI / 180 * (angle - 90)) * move.Y * Box[8]) + b2.Z;
                    break;
                case LineDirection.Yn:
                    x = (-Math.Cos(Math.PI / 180 * (angle - 90)) * move.Y * Box[3]) + (Math.Sin(Math.PI / 180 * (angle - 90)) * move.Y * Box[6]) + b2.X;
                    y = (-Math.Cos(Math.PI / 180 * (angle - 90)) * move.Y * Box[4]) + (Math.Sin(Math.PI / 180 * (angle - 90)) * move.Y * Box[7]) + b2.Y;
                    z = (-Math.Cos(Math.PI / 180 * (angle - 90)) * move.Y * Box[5]) + (Math.Sin(Math.PI / 180 * (angle - 90)) * move.Y * Box[8]) + b2.Z;
                    break;
                default:
                    x = (-Math.Cos(Math.PI / 180 * (angle - 90)) * move.Y * Box[0]) + (Math.Sin(Math.PI / 180 * (angle - 90)) * move.Y * Box[6]) + b2.X;
                    y = (-Math.Cos(Math.PI / 180 * (angle - 90)) * move.Y * Box[1]) + (Math.Sin(Math.PI / 180 * (angle - 90)) * move.Y * Box[7]) + b2.Y;
                    z = (-Math.Cos(Math.PI / 180 * (angle - 90)) * move.Y * Box[2]) + (Math.Sin(Math.PI / 180 * (angle - 90)) * move.Y * Box[8]) + b2.Z;
                    break;
            }
            return new Point3d(x, y, z);
        }

        /// <summary>
        /// Shifts currentPosition by a full distance on every world axis where p2 and p1 differ, in
        /// the sign of that difference. Axes with equal components are left alone. The shift is not
        /// normalised, so p1 (0,0,0), p2 (10,-5,0), currentPosition (1,1,1) and distance 2 give
        /// (3,-1,1).
        /// </summary>
        public static Point3d AddDistanceToPointFromLineDirection(Point3d p1,Point3d p2, Point3d currentPosition, double distance)
        {
            double x = currentPosition.X;
            double y = currentPosition.Y;
            double z = currentPosition.Z;
            if (p2.X > p1.X)
            {
                x = x + distance;
            }
            else if (p2.X < p1.X)
            {
                x = x - distance;
            }
            if (p2.Y > p1.Y)
            {
                y = y + distance;
            }
            else if (p2.Y < p1.Y)
            {
                y = y - distance;
            }
            if (p2.Z > p1.Z)
            {
                z = z + distance;
            }
            else if (p2.Z < p1.Z)
            {
                z = z - distance;
            }
            return new Point3d(x, y, z);
        }

        /// <summary>
        /// Same per-axis rule as AddDistanceToPointFromLineDirection, but starting from p1 itself.
        /// If p1 equals p2, p1 comes back unchanged.
        /// </summary>
        public static Point3d AddDistanceToLineDirection(Point3d p1, Point3d p2, double distance)
        {
            double x = p1.X;
            double y = p1.Y;
            double z = p1.Z;
            if (p2.X > p1.X)
            {
                x = x + distance;
            }
            else if (p2.X < p1.X)
            {
                x = x - distance;
            }
            if (p2.Y > p1.Y)
            {
                y = y + distance;
            }
            else if (p2.Y < p1.Y)
            {
                y = y - distance;
            }
            if (p2.Z > p1.Z)
            {
                z = z + distance;
            }
            else if (p2.Z < p1.Z)
            {
                z = z - distance;
            }
            return new Point3d(x,y,z);
        }

        /// <summary>
        /// Returns the absolute difference on the last of X, Y and Z, in that order, whose
        /// components differ after rounding, because each later axis overwrites sum. This is not
        /// the straight-line distance: (0,0,0) to (300,400,0) gives 400. It gives 0 when no axis
        /// differs.
        /// </summary>
        public static double GetDistanceFromTwoPoint(Point3d p1, Point3d p2)
        {
            double sum = 0;
            // Components are rounded to one decimal and then to a whole number by Convert.ToInt32,
            // which rounds halves to even. So differences of under about half a unit count as
            // equal, and values beyond the Int32 range throw OverflowException.
            if (Convert.ToInt32(Math.Round(p2.X, 1)) > Convert.ToInt32(Math.Round(p1.X, 1)))
            {
                sum = p2.X - p1.X;
            }else if (Convert.ToInt32(Math.Round(p2.X, 1)) < Convert.ToInt32(Math.Round(p1.X, 1)))
            {
                sum = p1.X - p2.X;
            }

            if (Convert.ToInt32(Math.Round(p2.Y, 1)) > Convert.ToInt32(Math.Round(p1.Y, 1)))
            {
                sum = p2.Y - p1.Y;
            }else if (Convert.ToInt32(Math.Round(p2.Y, 1)) < Convert.ToInt32(Math.Round(p1.Y, 1)))
            {
                sum = p1.Y - p2.Y;
            }


            if (Convert.ToInt32(Math.Round(p2.Z, 1)) > Convert.ToInt32(Math.Round(p1.Z, 1)))
            {
                sum = p2.Z - p1.Z;
            }else if (Convert.ToInt32(Math.Round(p2.Z, 1)) < Convert.ToInt32(Math.Round(p1.Z, 1)))
            {
                sum = p1.Z - p2.Z;
            }

            return sum;
        }

        /// <summary>
        /// Classifies a change from previousDirection to currentDirection by axis only, so X and Xn
        /// are treated alike, and a reversal such as X to Xn counts as staying on the axis. Staying
        /// on an axis gives duzProductType. Turning gives YatayDonus or DikeyDonus from a table
        /// that depends on the group. Directions outside the six keep the starting YatayDonus.
        /// </summary>
        public static ProductType GetProductRotationByPreviousDirection(LineDirection previousDirection,
            LineDirection currentDirection,
            string productGroup,
            ProductType duzProductType = ProductType.DuzboyB)
        {
            ProductType type = ProductType.YatayDonus;
            // Plain string equality, so the match is case-sensitive and a null group takes the
            // else table.
            if (productGroup == "GS")
            {
                switch (previousDirection)
                {
                    // In the GS table, a turn from X to Y, Y to Z or Z to Y is YatayDonus, while X
                    // to Z, Y to X or Z to X is DikeyDonus.
                    case LineDirection.X:
                    case LineDirection.Xn:
                        switch (currentDirection)
                        {
                            case LineDirection.X:
                            case LineDirection.Xn:
                                type = duzProductType; break;
                            case LineDirection.Y:
                            case LineDirection.Yn:
                                type = ProductType.YatayDonus; break;
                            case LineDirection.Z:
                            case LineDirection.Zn:
                                type = ProductType.DikeyDonus; break;
                        }
                        break;
                    case LineDirection.Y:
                    case LineDirection.Yn:
                        switch (currentDirection)
                        {
                            case LineDirection.X:
                            case LineDirection.Xn:
                                type = ProductType.DikeyDonus; break;
                            case LineDirection.Y:
                            case LineDirection.Yn:
                                type = duzProductType; break;
                            case LineDirection.Z:
                            case LineDirection.Zn:
                                type = ProductType.YatayDonus; break;
                        }
                        break;
                    case LineDirection.Z:
                    case LineDirection.Zn:
                        switch (currentDirection)
                        {
                            case LineDirection.X:
                            case LineDirection.Xn:
                                type = ProductType.DikeyDonus; break;
                            case LineDirection.Y:
                            case LineDirection.Yn:
                                type = ProductType.YatayDonus; break;
                            case LineDirection.Z:
                            case LineDirection.Zn:
                                type = duzProductType; break;
                        }
                        break;
                }
            }
            else
            {
                switch (previousDirection)
                {
                    // The other table swaps the results for X to Y, X to Z, Y to X and Y to Z.
                    // Here Z to X is YatayDonus and Z to Y is DikeyDonus.
                    case LineDirection.X:
                    case LineDirection.Xn:
                        switch (currentDirection)
                        {
                            case LineDirection.X:
                            case LineDirection.Xn:
                                type = duzProductType; break;
                            case LineDirection.Y:
                            case LineDirection.Yn:
                                type = ProductType.DikeyDonus; break;
                            case LineDirection.Z:
                            case LineDirection.Zn:
                                type = ProductType.YatayDonus; break;
                        }
                        break;
                    case LineDirection.Y:
                    case LineDirection.Yn:
                        switch (currentDirection)
                        {
                            case LineDirection.X:
                            case LineDirection.Xn:
                                type = ProductType.YatayDonus; break;
                            case LineDirection.Y:
                            case LineDirection.Yn:
                                type = duzProductType; break;
                            case LineDirection.Z:
                            case LineDirection.Zn:
                                type = ProductType.DikeyDonus; break;
                        }
                        break;
                    case LineDirection.Z:
                    case LineDirection.Zn:
                        switch (currentDirection)
                        {
                            case LineDirection.X:
                            case LineDirection.Xn:
                                type = ProductType.YatayDonus; break;
                            case LineDirection.Y:
                            case LineDirection.Yn:
                                type = ProductType.DikeyDonus; break;
                            case LineDirection.Z:
                            case LineDirection.Zn:
                                type = duzProductType; break;
                        }
                        break;
                }
            }
            return type;
        }

        /// <summary>
        /// Tests X, then Y, then Z, and each later axis that differs overwrites the earlier one, so
        /// Z beats Y, which beats X. (0,0,0) to (5,5,0) gives Y, (0,0,0) to (5,0,-1) gives Zn, and
        /// equal points give Z. Comparisons are exact, so tiny differences count.
        /// </summary>
        public static LineDirection GetLineDirectionByTwoPoints(Point3d p1, Point3d p2)
        {
            LineDirection direction = LineDirection.Z;
            if (p2.X > p1.X)
            {
                direction = LineDirection.X;
            }
            else if (p2.X < p1.X)
            {
                direction = LineDirection.Xn;
            }
            if (p2.Y > p1.Y)
            {
                direction = LineDirection.Y;
            }
            else if (p2.Y < p1.Y)
            {
                direction = LineDirection.Yn;
            }
            if (p2.Z > p1.Z)
            {
                direction = LineDirection.Z;
            }
            else if (p2.Z < p1.Z)
            {
                direction = LineDirection.Zn;
            }
            return direction;
        }

        /// <summary>
        /// Combines GetLineDirectionByTwoPoints and GetMainboxByDirection, so the same axis
        /// priority decides the frame.
        /// </summary>
        public static MainBox3D GetMainBoxCoordinatesFromTwoPoint(Point3d p1, Point3d p2)
        {
            var direction = GetLineDirectionByTwoPoints(p1, p2);
            return GetMainboxByDirection(direction);
        }

        /// <summary>
        /// Returns three unit axes per direction. In each case the third equals the cross product
        /// of the first two, and the third points along the direction of travel. For X, (0,0,-1) ×
        /// (0,1,0) = (1,0,0). Z and any other value get the identity frame.
        /// </summary>
        public static MainBox3D GetMainboxByDirection(LineDirection direction)
        {
            switch (direction)
            {
                case LineDirection.X: return new MainBox3D(new Point3d(0, 0, -1), new Point3d(0, 1, 0), new Point3d(1, 0, 0));
                case LineDirection.Xn: return new MainBox3D(new Point3d(0, 0, 1), new Point3d(0, 1, 0), new Point3d(-1, 0, 0));
                case LineDirection.Y: return new MainBox3D(new Point3d(1, 0, 0), new Point3d(0, 0, -1), new Point3d(0, 1, 0));
                case LineDirection.Yn: return new MainBox3D(new Point3d(1, 0, 0), new Point3d(0, 0, 1), new Point3d(0, -1, 0));
                case LineDirection.Zn: return new MainBox3D(new Point3d(1, 0, 0), new Point3d(0, -1, 0), new Point3d(0, 0, -1));
                default: return new MainBox3D(new Point3d(1, 0, 0), new Point3d(0, 1, 0), new Point3d(0, 0, 1));
            }
        }

        /// <summary>
        /// Returns the positive world axis of the direction, ignoring its sign, so X and Xn both
        /// give (1,0,0). Z, Zn and any other value give (0,0,1).
        /// </summary>
        public static Point3d GetProfileRotationVectorByDirection(LineDirection direction)
        {
            switch (direction)
            {
                case LineDirection.X: return new Point3d(1, 0, 0);
                case LineDirection.Xn: return new Point3d(1, 0, 0);
                case LineDirection.Y: return new Point3d(0, 1, 0);
                case LineDirection.Yn: return new Point3d(0, 1, 0);
                case LineDirection.Zn: return new Point3d(0, 0, 1);
                default: return new Point3d(0, 0, 1);
            }
        }

        /// <summary>
        /// Returns seven points: a 100 by 100 square centred on the origin and closed by repeating
        /// its first corner, then the origin, then a unit point on a world axis. X and Xn put the
        /// square in the XZ plane with (0,1,0). Y and Yn put it in the YZ plane with (1,0,0). Every
        /// other direction uses the XZ square with (0,0,1).
        /// </summary>
        public static Point3dCollection GetOutboxByLine(LineDirection direction)
        {
            Point3dCollection point3DCollection = new Point3dCollection();
            switch (direction)
            {
                case LineDirection.X:
                case LineDirection.Xn:
                    Point3dCollection xOutbox = new Point3dCollection();
                    xOutbox.Add(new Point3d(-50, 0, -50));
                    xOutbox.Add(new Point3d(-50, 0, 50));
                    xOutbox.Add(new Point3d(50, 0, 50));
                    xOutbox.Add(new Point3d(50, 0, -50));
                    xOutbox.Add(new Point3d(-50, 0, -50));
                    xOutbox.Add(new Point3d(0, 0, 0));
                    xOutbox.Add(new Point3d(0, 1, 0));
                    point3DCollection = xOutbox;
                    break;
                case LineDirection.Y:
                case LineDirection.Yn:
                    Point3dCollection yOutbox = new Point3dCollection();
                    yOutbox.Add(new Point3d(0, -50, -50));
                    yOutbox.Add(new Point3d(0, -50, 50));
                    yOutbox.Add(new Point3d(0, 50, 50));
                    yOutbox.Add(new Point3d(0, 50, -50));
                    yOutbox.Add(new Point3d(0, -50, -50));
                    yOutbox.Add(new Point3d(0, 0, 0));
                    yOutbox.Add(new Point3d(1, 0, 0));
                    point3DCollection = yOutbox;
                    break;
                default:
                    Point3dCollection zOutbox = new Point3dCollection();
                    zOutbox.Add(new Point3d(-50, 0, -50));
                    zOutbox.Add(new Point3d(-50, 0, 50));
                    zOutbox.Add(new Point3d(50, 0, 50));
                    zOutbox.Add(new Point3d(50, 0, -50));
                    zOutbox.Add(new Point3d(-50, 0, -50));
                    zOutbox.Add(new Point3d(0, 0, 0));
                    zOutbox.Add(new Point3d(0, 0, 1));
                    point3DCollection = zOutbox;
                    break;
            }
            return point3DCollection;
        }

        /// <summary>
        /// Subtracts the components one by one, p1 minus p2.
        /// </summary>
        public static Point3d PointExtraction(Point3d p1, Point3d p2)
        {
            return new Point3d(p1.X - p2.X, p1.Y - p2.Y, p1.Z - p2.Z);
        }

        /// <summary>
        /// Multiplies each component with its counterpart, so (2,3,4) with (5,6,7) gives
        /// (10,18,28). This is neither a dot nor a cross product.
        /// </summary>
        public static Point3d PointMultiplication(Point3d p1, Point3d p2)
        {
            return new Point3d(p1.X * p2.X, p1.Y * p2.Y, p1.Z * p2.Z);
        }

        /// <summary>
        /// Same sum as AddPoint, without the extension syntax.
        /// </summary>
        public static Point3d PointSum(Point3d p1, Point3d p2)
        {
            return new Point3d(p1.X + p2.X, p1.Y + p2.Y, p1.Z + p2.Z);
        }

        /// <summary>
        /// Takes the direction of the last segment, from the second-to-last point to the last, so
        /// the collection needs at least two points.
        /// </summary>
        public static void RotateObjectByDirection(Entity obj, Point3dCollection collection, double angle)
        {
            LineDirection direction = GetLineDirectionByTwoPoints(collection[collection.Count - 2], collection[collection.Count - 1]);
            RotateObjectByDirection(obj, direction, angle);
        }

        /// <summary>
        /// Passes the signed world axis of the direction and the angle unchanged to
        /// ArxManager.RotateObject. Unlike GetProfileRotationVectorByDirection, Xn here gives
        /// (-1,0,0), and a value outside the six makes no call at all.
        /// </summary>
        public static void RotateObjectByDirection(Entity obj, LineDirection direction, double angle)
        {
            switch (direction)
            {
                case LineDirection.X: ArxManager.GetInstance().RotateObject(obj, new Point3d(1, 0, 0), angle); break;
                case LineDirection.Xn: ArxManager.GetInstance().RotateObject(obj, new Point3d(-1, 0, 0), angle); break;
                case LineDirection.Y: ArxManager.GetInstance().RotateObject(obj, new Point3d(0, 1, 0), angle); break;
                case LineDirection.Yn: ArxManager.GetInstance().RotateObject(obj, new Point3d(0, -1, 0), angle); break;
                case LineDirection.Z: ArxManager.GetInstance().RotateObject(obj, new Point3d(0, 0, 1), angle); break;
                case LineDirection.Zn: ArxManager.GetInstance().RotateObject(obj, new Point3d(0, 0, -1), angle); break;
            }
        }
    }
}
