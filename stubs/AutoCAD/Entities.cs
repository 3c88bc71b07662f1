// Part of a stand-in for AutoCAD's .NET API (Autodesk.AutoCAD.DatabaseServices), not AutoCAD itself.
// The drawing's entities. They are not real geometry kernels: each keeps its defining points
// (a region its boundary, a solid the corners of its box, the path it was swept along, or the
// points it was read with) and TransformBy applies the matrix to those points.
// Only the members the add-in uses are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class Entity : DBObject
    {
        private string _layer;

        internal bool HasLayer => _layer != null;

        public string Layer
        {
            get => _layer ?? "0";
            set => _layer = value;
        }

        public Color Color { get; set; } = Color.FromColorIndex(ColorMethod.ByLayer, 256);

        /// <summary>The AutoCAD colour index: 256 by layer, 0 by block, else 1..255.</summary>
        public int ColorIndex
        {
            set => Color = Color.FromColorIndex(ColorMethod.ByAci, (short)value);
        }

        public bool Visible { get; set; } = true;

        /// <summary>Puts the entity on the working database's current layer.</summary>
        public void SetDatabaseDefaults()
        {
            var db = HostApplicationServices.WorkingDatabase;
            Layer = db != null ? db.ClayerName : "0";
        }

        public void SetPropertiesFrom(Entity entity)
        {
            Layer = entity.Layer;
            Color = entity.Color;
            Visible = entity.Visible;
        }

        public abstract void TransformBy(Matrix3d transform);

        public virtual void Explode(DBObjectCollection entitySet) =>
            throw new InvalidOperationException("A " + DxfName + " cannot be exploded.");

        /// <summary>The DXF type name (what a selection filter's code 0 matches).</summary>
        internal abstract override string DxfName { get; }

        /// <summary>The points the entity keeps, in order.</summary>
        internal abstract List<Point3d> GetPoints();
    }

    public abstract class Curve : Entity
    {
        /// <summary>Closed: flagged so, or ending where it starts.</summary>
        internal virtual bool IsClosedLoop
        {
            get
            {
                var points = GetPoints();
                return points.Count >= 4 && points[0] == points[points.Count - 1];
            }
        }
    }

    public class Line : Curve
    {
        public Line(Point3d pointer1, Point3d pointer2) { StartPoint = pointer1; EndPoint = pointer2; }

        public Point3d StartPoint { get; set; }
        public Point3d EndPoint { get; set; }

        public override void TransformBy(Matrix3d transform)
        {
            StartPoint = StartPoint.TransformBy(transform);
            EndPoint = EndPoint.TransformBy(transform);
        }

        internal override string DxfName => "LINE";
        internal override List<Point3d> GetPoints() => new List<Point3d> { StartPoint, EndPoint };
    }

    public enum Poly3dType { SimplePoly = 0 }

    public class PolylineVertex3d : Entity
    {
        public PolylineVertex3d(Point3d position) { Position = position; }

        public Point3d Position { get; set; }

        public override void TransformBy(Matrix3d transform) => Position = Position.TransformBy(transform);

        internal override string DxfName => "VERTEX";
        internal override List<Point3d> GetPoints() => new List<Point3d> { Position };
    }

    /// <summary>
    /// Enumerating gives the vertices' ObjectIds when the polyline is in a database, and the
    /// PolylineVertex3d objects themselves when it is not.
    /// </summary>
    public class Polyline3d : Curve, IEnumerable
    {
        private List<PolylineVertex3d> _vertices = new List<PolylineVertex3d>();

        public Polyline3d() { }

        public Polyline3d(Poly3dType type, Point3dCollection vertices, bool closed)
        {
            foreach (Point3d p in vertices) _vertices.Add(new PolylineVertex3d(p));
            Closed = closed;
        }

        public bool Closed { get; set; }

        internal void AddVertex(Point3d position)
        {
            var vertex = new PolylineVertex3d(position);
            _vertices.Add(vertex);
            if (Database != null) Database.AddObject(vertex);
        }

        public IEnumerator GetEnumerator()
        {
            var live = _vertices.Where(v => !v.IsErased);
            return Database == null ? live.ToList().GetEnumerator() : live.Select(v => v.ObjectId).ToList().GetEnumerator();
        }

        public override void TransformBy(Matrix3d transform)
        {
            foreach (var vertex in _vertices) vertex.TransformBy(transform);
        }

        public override void Explode(DBObjectCollection entitySet)
        {
            var points = GetPoints();
            if (Closed && points.Count > 2) points.Add(points[0]);
            for (int i = 0; i + 1 < points.Count; i++)
            {
                var line = new Line(points[i], points[i + 1]);
                line.SetPropertiesFrom(this);
                entitySet.Add(line);
            }
        }

        internal override bool IsClosedLoop => (Closed && GetPoints().Count >= 3) || base.IsClosedLoop;

        internal override void OnAddedToDatabase()
        {
            foreach (var vertex in _vertices) Database.AddObject(vertex);
        }

        protected override void CopyOwnData() =>
            _vertices = _vertices.Where(v => !v.IsErased).Select(v => (PolylineVertex3d)v.CloneObject()).ToList();

        internal override string DxfName => "POLYLINE";
        internal override List<Point3d> GetPoints() => _vertices.Where(v => !v.IsErased).Select(v => v.Position).ToList();
    }

    public class MText : Entity
    {
        public Point3d Location { get; set; }
        public string Contents { get; set; } = "";
        public double TextHeight { get; set; } = 2.5;

        public override void TransformBy(Matrix3d transform) => Location = Location.TransformBy(transform);

        internal override string DxfName => "MTEXT";
        internal override List<Point3d> GetPoints() => new List<Point3d> { Location };
    }

    public enum TextHorizontalMode { TextLeft = 0 }

    public enum TextVerticalMode { TextBase = 0 }

    public class DBText : Entity
    {
        public Point3d Position { get; set; }
        public string TextString { get; set; } = "";
        public double Height { get; set; } = 2.5;
        public double Rotation { get; set; }
        public TextHorizontalMode HorizontalMode { get; set; }
        public TextVerticalMode VerticalMode { get; set; }

        /// <summary>The text is kept at its position for any alignment, so there is nothing to adjust.</summary>
        public void AdjustAlignment(Database alternateDatabaseToUse) { }

        public override void TransformBy(Matrix3d transform)
        {
            var direction = transform.Apply(new Vector3d(Math.Cos(Rotation), Math.Sin(Rotation), 0));
            Position = Position.TransformBy(transform);
            if (direction.X != 0 || direction.Y != 0) Rotation = Math.Atan2(direction.Y, direction.X);
        }

        internal override string DxfName => "TEXT";
        internal override List<Point3d> GetPoints() => new List<Point3d> { Position };
    }

    public class AttributeDefinition : DBText
    {
        public string Tag { get; set; } = "";
        public int FieldLength { get; set; }

        internal override string DxfName => "ATTDEF";
    }

    public class AttributeReference : DBText
    {
        public string Tag { get; set; } = "";
        public int FieldLength { get; set; }

        /// <summary>Takes the definition's tag, text and place, carried by the block's transform.</summary>
        public void SetAttributeFromBlock(AttributeDefinition attributeDefinition, Matrix3d blockTransform)
        {
            SetPropertiesFrom(attributeDefinition);
            Tag = attributeDefinition.Tag;
            TextString = attributeDefinition.TextString;
            Height = attributeDefinition.Height;
            Rotation = attributeDefinition.Rotation;
            Position = attributeDefinition.Position;
            TransformBy(blockTransform);
        }

        internal override string DxfName => "ATTRIB";
    }

    /// <summary>The attributes of a block reference (their ObjectIds once it is in a database).</summary>
    public class AttributeCollection
    {
        private readonly BlockReference _owner;
        internal List<AttributeReference> Items = new List<AttributeReference>();

        internal AttributeCollection(BlockReference owner) { _owner = owner; }

        public ObjectId AppendAttribute(AttributeReference attributeReference)
        {
            Items.Add(attributeReference);
            if (_owner.Database != null) _owner.Database.AddObject(attributeReference);
            return attributeReference.ObjectId;
        }
    }

    public class DynamicBlockReferenceProperty
    {
        public string PropertyName { get; }
        public object Value { get; set; }
    }

    /// <summary>A plain list kept on the reference; blocks here have no dynamic parameters, so it stays empty.</summary>
    public class DynamicBlockReferencePropertyCollection : IEnumerable
    {
        internal List<DynamicBlockReferenceProperty> Items = new List<DynamicBlockReferenceProperty>();

        public int Count => Items.Count;
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }

    /// <summary>An insert of a block definition, placed by its block transform.</summary>
    public class BlockReference : Entity
    {
        private Matrix3d _transform;

        public BlockReference(Point3d position, ObjectId blockTableRecord)
        {
            BlockTableRecord = blockTableRecord;
            _transform = Matrix3d.Displacement(position.GetAsVector());
            AttributeCollection = new AttributeCollection(this);
            DynamicBlockReferencePropertyCollection = new DynamicBlockReferencePropertyCollection();
        }

        public ObjectId BlockTableRecord { get; internal set; }
        public Matrix3d BlockTransform => _transform;
        public AttributeCollection AttributeCollection { get; private set; }
        public DynamicBlockReferencePropertyCollection DynamicBlockReferencePropertyCollection { get; private set; }
        public bool IsDynamicBlock => DynamicBlockReferencePropertyCollection.Count > 0;

        public Point3d Position
        {
            get { var o = _transform.Column(3); return new Point3d(o.X, o.Y, o.Z); }
            set => _transform = _transform.WithColumn(3, value.GetAsVector());
        }

        /// <summary>The angle of the block's X axis in the XY plane; setting it turns about Z at the position.</summary>
        public double Rotation
        {
            get { var x = _transform.Column(0); return Math.Atan2(x.Y, x.X); }
            set => _transform = Matrix3d.Rotation(value - Rotation, new Vector3d(0, 0, 1), Position) * _transform;
        }

        public Scale3d ScaleFactors
        {
            set
            {
                double[] scales = { value.X, value.Y, value.Z };
                for (int c = 0; c < 3; c++)
                {
                    var axis = _transform.Column(c);
                    double factor = scales[c] / axis.Length;
                    _transform = _transform.WithColumn(c, new Vector3d(axis.X * factor, axis.Y * factor, axis.Z * factor));
                }
            }
        }

        public override void TransformBy(Matrix3d transform)
        {
            _transform = transform * _transform;
            foreach (var attribute in AttributeCollection.Items) attribute.TransformBy(transform);
        }

        /// <summary>Copies of the definition's entities, carried by the block transform.</summary>
        public override void Explode(DBObjectCollection entitySet)
        {
            var block = (BlockTableRecord)BlockTableRecord.GetObject(OpenMode.ForRead);
            foreach (ObjectId id in block)
            {
                var copy = (Entity)id.GetObject(OpenMode.ForRead).CloneObject();
                copy.TransformBy(_transform);
                entitySet.Add(copy);
            }
        }

        internal override void OnAddedToDatabase()
        {
            foreach (var attribute in AttributeCollection.Items) Database.AddObject(attribute);
        }

        protected override void CopyOwnData()
        {
            var attributes = AttributeCollection.Items.Where(a => !a.IsErased).Select(a => (AttributeReference)a.CloneObject()).ToList();
            AttributeCollection = new AttributeCollection(this) { Items = attributes };
            DynamicBlockReferencePropertyCollection = new DynamicBlockReferencePropertyCollection();
        }

        internal override string DxfName => "INSERT";
        internal override List<Point3d> GetPoints() => new List<Point3d> { Position };
    }

    /// <summary>A planar area; here its boundary points.</summary>
    public class Region : Entity
    {
        private List<Point3d> _points = new List<Point3d>();

        internal Region(IEnumerable<Point3d> boundary) { _points.AddRange(boundary); }

        /// <summary>One region for each closed curve of the collection; other curves give none.</summary>
        public static DBObjectCollection CreateFromCurves(DBObjectCollection curveSegments)
        {
            var regions = new DBObjectCollection();
            foreach (DBObject obj in curveSegments)
            {
                if (obj is Curve curve && curve.IsClosedLoop)
                {
                    var region = new Region(curve.GetPoints());
                    region.SetPropertiesFrom(curve);
                    regions.Add(region);
                }
            }
            return regions;
        }

        public override void TransformBy(Matrix3d transform) => _points = _points.Select(p => p.TransformBy(transform)).ToList();

        protected override void CopyOwnData() => _points = new List<Point3d>(_points);

        internal override string DxfName => "REGION";
        internal override List<Point3d> GetPoints() => new List<Point3d>(_points);
    }

    public enum BooleanOperationType { BoolUnite = 0 }

    /// <summary>A solid; here the corners of its box, or the path it was swept along.</summary>
    public class Solid3d : Entity
    {
        private List<Point3d> _points = new List<Point3d>();

        public Solid3d() { }

        internal Solid3d(IEnumerable<Point3d> points) { _points.AddRange(points); }

        /// <summary>A box of the given sizes along X, Y and Z, centred on the origin.</summary>
        public void CreateBox(double xLength, double yLength, double zLength)
        {
            if (xLength <= 0 || yLength <= 0 || zLength <= 0) throw new ArgumentException("A box needs positive sizes.");
            _points.Clear();
            foreach (double z in new[] { -zLength / 2, zLength / 2 })
                foreach (var xy in new[] { (-1, -1), (1, -1), (1, 1), (-1, 1) })
                    _points.Add(new Point3d(xy.Item1 * xLength / 2, xy.Item2 * yLength / 2, z));
        }

        /// <summary>Sweeps the region along the path: the solid keeps the path's points.</summary>
        public void ExtrudeAlongPath(Region region, Curve path, double taperAngle)
        {
            if (region == null || path == null) throw new ArgumentNullException(region == null ? "region" : "path");
            _points = path.GetPoints();
        }

        /// <summary>Unites: this solid takes the other's points and the other is left empty.</summary>
        public void BooleanOperation(BooleanOperationType operation, Solid3d solid)
        {
            _points.AddRange(solid._points);
            solid._points.Clear();
        }

        public override void TransformBy(Matrix3d transform) => _points = _points.Select(p => p.TransformBy(transform)).ToList();

        protected override void CopyOwnData() => _points = new List<Point3d>(_points);

        internal override string DxfName => "3DSOLID";
        internal override List<Point3d> GetPoints() => new List<Point3d>(_points);
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// An entity of a type this stand-in does not know (such as an application's own entity read
    /// from a drawing): it keeps its DXF type name and its points.
    /// </summary>
    public class ProxyEntity : Entity
    {
        private readonly string _dxfName;
        private List<Point3d> _points = new List<Point3d>();

        internal ProxyEntity(string dxfName, IEnumerable<Point3d> points) { _dxfName = dxfName; _points.AddRange(points); }

        public override void TransformBy(Matrix3d transform) => _points = _points.Select(p => p.TransformBy(transform)).ToList();

        protected override void CopyOwnData() => _points = new List<Point3d>(_points);

        internal override string DxfName => _dxfName;
        internal override List<Point3d> GetPoints() => new List<Point3d>(_points);
    }
}
