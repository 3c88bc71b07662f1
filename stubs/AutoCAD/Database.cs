// Part of a stand-in for AutoCAD's .NET API (Autodesk.AutoCAD.DatabaseServices), not AutoCAD itself.
// The drawing database: it keeps its objects by handle (hexadecimal, increasing), has the block
// table (model space and block definitions), the layer table with the current layer, the
// registered application table, the named objects dictionary with its Xrecords, and the active
// viewport record. Transactions simply hand out the objects; nothing is ever undone.
// Only the members the add-in uses are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode { ForRead = 0, ForWrite = 1 }

    public struct Handle
    {
        public Handle(long value) { Value = value; }

        public long Value { get; }

        public override string ToString() => Value.ToString("X");
    }

    public struct ObjectId : IEquatable<ObjectId>
    {
        private readonly long _handle;

        internal ObjectId(Database database, long handle) { Database = database; _handle = handle; }

        public static ObjectId Null => default(ObjectId);

        public bool IsNull => Database == null;

        public Database Database { get; }

        public Handle Handle => new Handle(_handle);

        /// <summary>The run-time class of the object; its DxfName is the object's DXF type.</summary>
        public Runtime.RXClass ObjectClass => new Runtime.RXClass(GetObject(OpenMode.ForRead, true).DxfName);

        public DBObject GetObject(OpenMode mode) => GetObject(mode, false);

        public DBObject GetObject(OpenMode mode, bool openErased)
        {
            if (IsNull) throw new InvalidOperationException("The object id is null.");
            DBObject obj;
            if (!Database.Objects.TryGetValue(_handle, out obj))
                throw new InvalidOperationException("No object has the handle " + Handle + ".");
            if (obj.IsErased && !openErased)
                throw new InvalidOperationException("The object " + Handle + " was erased.");
            return obj;
        }

        public bool Equals(ObjectId other) => Database == other.Database && _handle == other._handle;
        public override bool Equals(object obj) => obj is ObjectId id && Equals(id);
        public override int GetHashCode() => _handle.GetHashCode();
        public static bool operator ==(ObjectId a, ObjectId b) => a.Equals(b);
        public static bool operator !=(ObjectId a, ObjectId b) => !a.Equals(b);
    }

    public class ObjectIdCollection : IEnumerable
    {
        private readonly List<ObjectId> _ids = new List<ObjectId>();

        public int Add(ObjectId value) { _ids.Add(value); return _ids.Count - 1; }
        public void Remove(ObjectId value) => _ids.Remove(value);
        public IEnumerator GetEnumerator() => _ids.GetEnumerator();
    }

    public class DBObjectCollection : IEnumerable
    {
        private readonly List<DBObject> _objects = new List<DBObject>();

        public int Add(DBObject value) { _objects.Add(value); return _objects.Count - 1; }
        public DBObject this[int index] => _objects[index];
        public IEnumerator GetEnumerator() => _objects.GetEnumerator();
    }

    public abstract class DBObject : IDisposable
    {
        // The extended data of every application, as one list of groups each starting with 1001.
        private List<TypedValue> _xdata = new List<TypedValue>();

        public ObjectId ObjectId { get; internal set; }
        public ObjectId Id => ObjectId;
        public Database Database => ObjectId.Database;
        public Handle Handle => ObjectId.Handle;
        public bool IsErased { get; private set; }

        public void Erase() => Erase(true);
        public void Erase(bool erasing) { IsErased = erasing; }

        // Objects are always open for write here; these only keep the callers' calling pattern.
        public void UpgradeOpen() { }
        public void DowngradeOpen() { }
        public void Dispose() { }

        /// <summary>
        /// Reading gives the data of all applications (null when there is none). Writing replaces
        /// the data of each application named in the buffer (1001); an application given without
        /// data loses its data. An application must be in the registered application table.
        /// </summary>
        public ResultBuffer XData
        {
            get => _xdata.Count == 0 ? null : new ResultBuffer(_xdata.ToArray());
            set
            {
                if (value == null) return;
                var groups = SplitXData(value.AsArray());
                foreach (var group in groups)
                {
                    string app = (string)group[0].Value;
                    if (Database != null && !Database.RegAppTable.Has(app))
                        throw new InvalidOperationException("The application " + app + " is not registered (RegAppTable).");
                }
                var current = SplitXData(_xdata.ToArray());
                foreach (var group in groups)
                {
                    string app = (string)group[0].Value;
                    int index = current.FindIndex(g => string.Equals((string)g[0].Value, app, StringComparison.OrdinalIgnoreCase));
                    if (index >= 0) current.RemoveAt(index);
                    if (group.Count > 1) current.Add(group);
                }
                _xdata = current.SelectMany(g => g).ToList();
            }
        }

        /// <summary>The application's own group (starting with its 1001), or null when it has none.</summary>
        public ResultBuffer GetXDataForApplication(string applicationName)
        {
            var group = SplitXData(_xdata.ToArray())
                .FirstOrDefault(g => string.Equals((string)g[0].Value, applicationName, StringComparison.OrdinalIgnoreCase));
            return group == null ? null : new ResultBuffer(group.ToArray());
        }

        /// <summary>The DXF type name.</summary>
        internal virtual string DxfName => GetType().Name.ToUpperInvariant();

        private static List<List<TypedValue>> SplitXData(TypedValue[] values)
        {
            var groups = new List<List<TypedValue>>();
            foreach (var value in values)
            {
                if (value.TypeCode == (short)DxfCode.ExtendedDataRegAppName)
                    groups.Add(new List<TypedValue> { value });
                else if (groups.Count == 0)
                    throw new ArgumentException("Extended data must start with an application name (1001).");
                else
                    groups[groups.Count - 1].Add(value);
            }
            return groups;
        }

        /// <summary>A copy that belongs to no database (used by Database.Insert).</summary>
        internal DBObject CloneObject()
        {
            var copy = (DBObject)MemberwiseClone();
            copy.ObjectId = ObjectId.Null;
            copy._xdata = new List<TypedValue>(_xdata);
            copy.CopyOwnData();
            return copy;
        }

        /// <summary>Replaces the copied references to lists with copies of the lists.</summary>
        protected virtual void CopyOwnData() { }

        /// <summary>Called once the object has its id, so it can add the objects it owns.</summary>
        internal virtual void OnAddedToDatabase() { }
    }

    public struct TypedValue
    {
        public TypedValue(int typeCode, object value) { TypeCode = (short)typeCode; Value = value; }

        public short TypeCode { get; }
        public object Value { get; }
    }

    public sealed class ResultBuffer : IEnumerable
    {
        private readonly List<TypedValue> _values = new List<TypedValue>();

        public ResultBuffer(params TypedValue[] values) { _values.AddRange(values); }

        public void Add(TypedValue value) => _values.Add(value);
        public TypedValue[] AsArray() => _values.ToArray();
        public IEnumerator GetEnumerator() => _values.GetEnumerator();
    }

    /// <summary>DXF group codes (the ones the add-in and this stand-in use).</summary>
    public enum DxfCode
    {
        Start = 0,
        LayerName = 8,
        ExtendedDataRegAppName = 1001,
    }

    public class Xrecord : DBObject
    {
        public ResultBuffer Data { get; set; }
    }

    /// <summary>A dictionary of objects by name (the key's case does not matter).</summary>
    public class DBDictionary : DBObject
    {
        private List<KeyValuePair<string, ObjectId>> _entries = new List<KeyValuePair<string, ObjectId>>();

        private int IndexOf(string key) =>
            _entries.FindIndex(e => string.Equals(e.Key, key, StringComparison.OrdinalIgnoreCase) && !e.Value.GetObject(OpenMode.ForRead, true).IsErased);

        internal override string DxfName => "DICTIONARY";

        public bool Contains(string entryName) => IndexOf(entryName) >= 0;

        public ObjectId GetAt(string entryName)
        {
            int index = IndexOf(entryName);
            if (index < 0) throw new KeyNotFoundException("The dictionary has no entry " + entryName + ".");
            return _entries[index].Value;
        }

        /// <summary>Adds the object to the database (if it is not yet there) under the name.</summary>
        public ObjectId SetAt(string searchKey, DBObject newValue)
        {
            if (Database == null) throw new InvalidOperationException("The dictionary is not in a database.");
            ObjectId id = newValue.ObjectId.IsNull ? Database.AddObject(newValue) : newValue.ObjectId;
            int index = IndexOf(searchKey);
            if (index >= 0)
            {
                _entries[index].Value.GetObject(OpenMode.ForWrite).Erase();
                _entries[index] = new KeyValuePair<string, ObjectId>(searchKey, id);
            }
            else
                _entries.Add(new KeyValuePair<string, ObjectId>(searchKey, id));
            return id;
        }
    }

    public abstract class SymbolTableRecord : DBObject
    {
        public string Name { get; set; }
    }

    /// <summary>A table of named records (the name's case does not matter).</summary>
    public abstract class SymbolTable : DBObject, IEnumerable
    {
        private List<ObjectId> _records = new List<ObjectId>();

        private IEnumerable<ObjectId> Live => _records.Where(id => !id.GetObject(OpenMode.ForRead, true).IsErased);

        public bool Has(string key) => Find(key) != null;

        public ObjectId this[string key]
        {
            get
            {
                var record = Find(key);
                if (record == null) throw new KeyNotFoundException("No record named " + key + ".");
                return record.ObjectId;
            }
        }

        internal SymbolTableRecord Find(string key) =>
            Live.Select(id => (SymbolTableRecord)id.GetObject(OpenMode.ForRead))
                .FirstOrDefault(r => string.Equals(r.Name, key, StringComparison.OrdinalIgnoreCase));

        public ObjectId Add(SymbolTableRecord value)
        {
            if (Database == null) throw new InvalidOperationException("The table is not in a database.");
            if (string.IsNullOrEmpty(value.Name)) throw new ArgumentException("A record needs a name.");
            if (Has(value.Name)) throw new ArgumentException("A record named " + value.Name + " already exists.");
            ObjectId id = Database.AddObject(value);
            _records.Add(id);
            return id;
        }

        public IEnumerator GetEnumerator() => Live.ToList().GetEnumerator();
    }

    public class BlockTable : SymbolTable { }

    public class LayerTable : SymbolTable { }

    public class RegAppTable : SymbolTable { }

    public class ViewportTable : SymbolTable { }

    public class RegAppTableRecord : SymbolTableRecord { }

    public class LayerTableRecord : SymbolTableRecord
    {
        public Color Color { get; set; } = Color.FromColorIndex(ColorMethod.ByAci, 7);
    }

    /// <summary>Model space, paper space or a block definition: an ordered list of entities.</summary>
    public class BlockTableRecord : SymbolTableRecord, IEnumerable
    {
        public const string ModelSpace = "*Model_Space";

        private List<ObjectId> _entities = new List<ObjectId>();

        public ObjectId AppendEntity(Entity entity) => Append(entity, 0);

        /// <summary>Appends with the wanted handle when it is free (a drawing being read keeps its handles).</summary>
        internal ObjectId Append(Entity entity, long wantedHandle)
        {
            if (Database == null) throw new InvalidOperationException("The block table record is not in a database.");
            if (!entity.ObjectId.IsNull) throw new InvalidOperationException("The entity is already in a database.");
            // As in AutoCAD, an entity without the database's defaults takes them when appended.
            if (!entity.HasLayer) entity.Layer = Database.ClayerName;
            ObjectId id = Database.AddObject(entity, wantedHandle);
            _entities.Add(id);
            return id;
        }

        /// <summary>Drops the entities (erasing them) so a definition can be built again.</summary>
        internal void Clear()
        {
            foreach (var id in _entities) id.GetObject(OpenMode.ForWrite, true).Erase();
            _entities.Clear();
        }

        public IEnumerator GetEnumerator() =>
            _entities.Where(id => !id.GetObject(OpenMode.ForRead, true).IsErased).ToList().GetEnumerator();
    }

    public enum OrthographicView { TopView = 1, FrontView = 3, LeftView = 5 }

    public class ViewportTableRecord : SymbolTableRecord
    {
        public Vector3d ViewDirection { get; set; } = new Vector3d(0, 0, 1);

        public void SetViewDirection(OrthographicView view)
        {
            switch (view)
            {
                case OrthographicView.TopView: ViewDirection = new Vector3d(0, 0, 1); break;
                case OrthographicView.FrontView: ViewDirection = new Vector3d(0, -1, 0); break;
                case OrthographicView.LeftView: ViewDirection = new Vector3d(-1, 0, 0); break;
            }
        }
    }

    public class Transaction : IDisposable
    {
        internal Transaction() { }

        public DBObject GetObject(ObjectId id, OpenMode mode) => id.GetObject(mode);
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased) => id.GetObject(mode, openErased);

        /// <summary>The object is already kept by the database it was added to; nothing to do.</summary>
        public void AddNewlyCreatedDBObject(DBObject obj, bool add) { }

        public void Commit() { }
        public void Dispose() { }
    }

    public class TransactionManager
    {
        internal TransactionManager() { }

        public Transaction StartTransaction() => new Transaction();
        public DBObject GetObject(ObjectId id, OpenMode mode) => id.GetObject(mode);
        public void QueueForGraphicsFlush() { }
    }

    public static class HostApplicationServices
    {
        private static Database _workingDatabase;

        /// <summary>The database commands work on: the active document's (set again when a document is activated).</summary>
        public static Database WorkingDatabase
        {
            get => _workingDatabase ?? ApplicationServices.Application.DocumentManager.MdiActiveDocument?.Database;
            set => _workingDatabase = value;
        }
    }

    public static class SymbolUtilityServices
    {
        public static void ValidateSymbolName(string name, bool allowVerticalBar)
        {
            const string bad = "<>/\\\":;?*,=`";
            if (string.IsNullOrWhiteSpace(name) || name.Length > 255 || name.Any(c => bad.IndexOf(c) >= 0 || char.IsControl(c))
                || (!allowVerticalBar && name.Contains("|")) || name != name.Trim())
                throw new ArgumentException("Invalid symbol name: " + name);
        }
    }

    public class Database : IDisposable
    {
        internal readonly Dictionary<long, DBObject> Objects = new Dictionary<long, DBObject>();
        private long _nextHandle = 1;

        /// <summary>Both kinds of database start with the tables, layer 0 and model space.</summary>
        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            BlockTableId = AddObject(new BlockTable());
            LayerTableId = AddObject(new LayerTable());
            RegAppTableId = AddObject(new RegAppTable());
            var viewports = new ViewportTable();
            AddObject(viewports);
            NamedObjectsDictionaryId = AddObject(new DBDictionary());
            Clayer = LayerTable.Add(new LayerTableRecord { Name = "0" });
            RegAppTable.Add(new RegAppTableRecord { Name = "ACAD" });
            CurrentSpaceId = BlockTable.Add(new BlockTableRecord { Name = BlockTableRecord.ModelSpace });
            CurrentViewportTableRecordId = viewports.Add(new ViewportTableRecord { Name = "*Active" });
            TransactionManager = new TransactionManager();
        }

        public ObjectId BlockTableId { get; }
        public ObjectId LayerTableId { get; }
        public ObjectId RegAppTableId { get; }
        public ObjectId NamedObjectsDictionaryId { get; }
        public ObjectId CurrentViewportTableRecordId { get; }
        public ObjectId CurrentSpaceId { get; }
        public TransactionManager TransactionManager { get; }

        /// <summary>The file the database was read from; empty for a new drawing.</summary>
        public string Filename { get; internal set; } = "";

        /// <summary>The current layer: new entities go on it.</summary>
        public ObjectId Clayer { get; set; }

        internal string ClayerName => ((LayerTableRecord)Clayer.GetObject(OpenMode.ForRead)).Name;
        internal BlockTable BlockTable => (BlockTable)BlockTableId.GetObject(OpenMode.ForRead);
        internal LayerTable LayerTable => (LayerTable)LayerTableId.GetObject(OpenMode.ForRead);
        internal RegAppTable RegAppTable => (RegAppTable)RegAppTableId.GetObject(OpenMode.ForRead);
        internal DBDictionary NamedObjectsDictionary => (DBDictionary)NamedObjectsDictionaryId.GetObject(OpenMode.ForRead);
        internal BlockTableRecord ModelSpace => (BlockTableRecord)CurrentSpaceId.GetObject(OpenMode.ForRead);

        /// <summary>
        /// Gives the object its id: the wanted handle when it is free (as read from a file), else
        /// the next one.
        /// </summary>
        internal ObjectId AddObject(DBObject obj, long wantedHandle = 0)
        {
            long handle = wantedHandle > 0 && !Objects.ContainsKey(wantedHandle) ? wantedHandle : _nextHandle;
            _nextHandle = Math.Max(_nextHandle, handle + 1);
            Objects[handle] = obj;
            obj.ObjectId = new ObjectId(this, handle);
            obj.OnAddedToDatabase();
            return obj.ObjectId;
        }

        /// <summary>New handles will be above this one.</summary>
        internal void ReserveHandles(long upTo) => _nextHandle = Math.Max(_nextHandle, upTo + 1);

        /// <summary>The layer of that name, made (with colour 7) when the drawing has none.</summary>
        internal void EnsureLayer(string name)
        {
            if (!LayerTable.Has(name)) LayerTable.Add(new LayerTableRecord { Name = name });
        }

        internal void EnsureRegApp(string name)
        {
            if (!RegAppTable.Has(name)) RegAppTable.Add(new RegAppTableRecord { Name = name });
        }

        /// <summary>
        /// Makes (or makes again) the block definition blockName from a copy of the source
        /// database's model space; layers and registered applications it uses come along.
        /// </summary>
        public ObjectId Insert(string blockName, Database dataBase, bool preserveSourceDatabase)
        {
            var block = (BlockTableRecord)BlockTable.Find(blockName);
            if (block == null)
                BlockTable.Add(block = new BlockTableRecord { Name = blockName });
            else
                block.Clear();
            CopyEntities(dataBase.ModelSpace, block);
            return block.ObjectId;
        }

        private void CopyEntities(BlockTableRecord from, BlockTableRecord to)
        {
            foreach (ObjectId id in from)
            {
                var entity = (Entity)id.GetObject(OpenMode.ForRead).CloneObject();
                EnsureLayer(entity.Layer);
                var xdata = entity.XData;
                if (xdata != null)
                    foreach (TypedValue value in xdata)
                        if (value.TypeCode == (short)DxfCode.ExtendedDataRegAppName) EnsureRegApp((string)value.Value);
                // An insert of another block brings that block's definition along (by name).
                if (entity is BlockReference reference)
                {
                    var source = (BlockTableRecord)reference.BlockTableRecord.GetObject(OpenMode.ForRead);
                    var target = (BlockTableRecord)BlockTable.Find(source.Name);
                    if (target == null)
                    {
                        BlockTable.Add(target = new BlockTableRecord { Name = source.Name });
                        CopyEntities(source, target);
                    }
                    reference.BlockTableRecord = target.ObjectId;
                }
                to.AppendEntity(entity);
            }
        }

        /// <summary>Removes from the collection the ids that are in use and so cannot be purged.</summary>
        public void Purge(ObjectIdCollection ids)
        {
            var live = Objects.Values.Where(o => !o.IsErased).ToList();
            foreach (ObjectId id in ids.Cast<ObjectId>().ToList())
            {
                var obj = id.GetObject(OpenMode.ForRead, true);
                bool used = false;
                if (obj is LayerTableRecord layer)
                    used = layer.Name == "0" || id == Clayer || live.OfType<Entity>().Any(e => string.Equals(e.Layer, layer.Name, StringComparison.OrdinalIgnoreCase));
                else if (obj is BlockTableRecord block)
                    used = block.Name.StartsWith("*") || live.OfType<BlockReference>().Any(r => r.BlockTableRecord == id);
                else if (obj is SymbolTable || obj == NamedObjectsDictionary)
                    used = true;
                if (used) ids.Remove(id);
            }
        }

        public ObjectId GetObjectId(bool createIfNotFound, Handle objHandle, int identifier)
        {
            if (!Objects.ContainsKey(objHandle.Value))
                throw new ArgumentException("The drawing has no object with the handle " + objHandle + ".");
            return new ObjectId(this, objHandle.Value);
        }

        /// <summary>Drawings here are kept in the DXF subset that Database.DxfIn reads.</summary>
        public void ReadDwgFile(string fileName, FileShare shareOption, bool allowCPConversion, string password)
        {
            DxfReader.Read(this, fileName);
            Filename = fileName;
        }

        /// <summary>Reads the DXF subset described in Dxf.cs into this database (no log is written).</summary>
        public void DxfIn(string fileName, string logFilename)
        {
            DxfReader.Read(this, fileName);
        }

        public void Dispose() { }
    }
}
