// Part of a stand-in for AutoCAD's .NET API (Autodesk.AutoCAD.EditorInput), not AutoCAD itself.
// The editor is a text command line. Every prompt writes its message to Editor.Output and reads
// the next line of Editor.Input (by default standard output and standard input; a host or a test
// may replace both):
//   a point      x,y,z  (or x,y; z is then 0)
//   an entity    its handle in hexadecimal, e.g. 2A
//   a selection  handles separated by spaces or commas
//   a string     the line as typed
//   cancel       (any case) or the end of input cancels the prompt.
// The line read is echoed to Editor.Output when input does not come from a terminal, so a
// transcript reads like AutoCAD's command line. Only the members the add-in uses are here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus { OK = 5100, Cancel = -5002, Error = -5001 }

    public enum SamplerStatus { OK = 0, NoChange = 1 }

    public delegate SamplerStatus DragCallback(Point3d currentPoint, ref Matrix3d transformation);

    public abstract class PromptOptions
    {
        protected PromptOptions(string message) { Message = message; }

        public string Message { get; set; }
    }

    public class PromptPointOptions : PromptOptions
    {
        public PromptPointOptions(string message) : base(message) { }
    }

    public class PromptEntityOptions : PromptOptions
    {
        internal readonly List<KeyValuePair<Type, bool>> AllowedClasses = new List<KeyValuePair<Type, bool>>();
        internal string RejectMessage = "";

        public PromptEntityOptions(string message) : base(message) { }

        public void SetRejectMessage(string message) => RejectMessage = message;

        public void AddAllowedClass(Type type, bool exactMatch) => AllowedClasses.Add(new KeyValuePair<Type, bool>(type, exactMatch));
    }

    public class PromptResult
    {
        internal PromptResult(PromptStatus status, string stringResult) { Status = status; StringResult = stringResult; }

        public PromptStatus Status { get; }
        public string StringResult { get; }
    }

    public class PromptPointResult : PromptResult
    {
        internal PromptPointResult(PromptStatus status, Point3d value, string text) : base(status, text) { Value = value; }

        public Point3d Value { get; }
    }

    public class PromptEntityResult : PromptResult
    {
        internal PromptEntityResult(PromptStatus status, ObjectId id, string text) : base(status, text) { ObjectId = id; }

        public ObjectId ObjectId { get; }
    }

    public class PromptSelectionResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value) { Status = status; Value = value; }

        public PromptStatus Status { get; }
        public SelectionSet Value { get; }
    }

    public class SelectedObject
    {
        internal SelectedObject(ObjectId id) { ObjectId = id; }

        public ObjectId ObjectId { get; }
    }

    public class SelectionSet
    {
        private readonly List<ObjectId> _ids;

        internal SelectionSet(IEnumerable<ObjectId> ids) { _ids = ids.ToList(); }

        public int Count => _ids.Count;
        public SelectedObject this[int index] => new SelectedObject(_ids[index]);
        public ObjectId[] GetObjectIds() => _ids.ToArray();
    }

    /// <summary>Keeps entities whose type (code 0) and layer (code 8) match; a value may list names separated by commas.</summary>
    public class SelectionFilter
    {
        private readonly TypedValue[] _values;

        public SelectionFilter(TypedValue[] value) { _values = value; }

        internal bool Accepts(Entity entity)
        {
            foreach (var value in _values)
            {
                string actual;
                if (value.TypeCode == (short)DxfCode.Start) actual = entity.DxfName;
                else if (value.TypeCode == (short)DxfCode.LayerName) actual = entity.Layer;
                else throw new NotSupportedException("Selection filters here test only codes 0 and 8, not " + value.TypeCode + ".");
                var names = Convert.ToString(value.Value).Split(',').Select(n => n.Trim());
                if (!names.Any(n => string.Equals(n, actual, StringComparison.OrdinalIgnoreCase))) return false;
            }
            return true;
        }
    }

    public class Editor
    {
        private readonly Document _document;

        internal Editor(Document document) { _document = document; }

        /// <summary>Where prompts read their answers (standard input unless replaced).</summary>
        public static TextReader Input { get; set; } = Console.In;

        /// <summary>Where prompts and messages are written (standard output unless replaced).</summary>
        public static TextWriter Output { get; set; } = Console.Out;

        /// <summary>Objects selected before a command (Internal.Utils.SelectObjects); the next GetSelection takes them.</summary>
        internal List<ObjectId> ImpliedSelection = new List<ObjectId>();

        private Database Database => _document.Database;

        public void WriteMessage(string message, params object[] parameter)
        {
            Output.Write(parameter.Length > 0 ? string.Format(message, parameter) : message);
            Output.Flush();
        }

        /// <summary>Writes the prompt and reads a line; null when cancelled or at the end of input.</summary>
        private static string Ask(string message)
        {
            Output.Write(message.EndsWith(" ") ? message : message + ": ");
            Output.Flush();
            string line = Input.ReadLine();
            if (Input != Console.In || Console.IsInputRedirected) Output.WriteLine(line ?? "");
            else if (line == null) Output.WriteLine();
            Output.Flush();
            if (line == null || line.Trim().Equals("cancel", StringComparison.OrdinalIgnoreCase)) return null;
            return line.Trim();
        }

        private static bool TryParsePoint(string text, out Point3d point)
        {
            point = Point3d.Origin;
            var parts = text.Split(',');
            var values = new double[3];
            if (parts.Length < 2 || parts.Length > 3) return false;
            for (int i = 0; i < parts.Length; i++)
                if (!double.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out values[i])) return false;
            point = new Point3d(values[0], values[1], values[2]);
            return true;
        }

        /// <summary>The live entity with that handle in this document's drawing, or null.</summary>
        private Entity FindEntity(string handleText)
        {
            long handle;
            if (!long.TryParse(handleText, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out handle)) return null;
            DBObject obj;
            return Database.Objects.TryGetValue(handle, out obj) && !obj.IsErased ? obj as Entity : null;
        }

        /// <summary>Asks again until a point (x,y,z) is typed.</summary>
        public PromptPointResult GetPoint(PromptPointOptions options)
        {
            string message = options.Message;
            while (true)
            {
                string line = Ask(message);
                if (line == null) return new PromptPointResult(PromptStatus.Cancel, Point3d.Origin, "");
                Point3d point;
                if (TryParsePoint(line, out point)) return new PromptPointResult(PromptStatus.OK, point, "");
                WriteMessage("\nPoint or option keyword required.");
            }
        }

        /// <summary>An entity by its handle; a handle that names no entity gives Error, a class not allowed asks again.</summary>
        public PromptEntityResult GetEntity(PromptEntityOptions options)
        {
            while (true)
            {
                string line = Ask(options.Message);
                if (line == null) return new PromptEntityResult(PromptStatus.Cancel, ObjectId.Null, "");
                var entity = FindEntity(line);
                if (entity == null)
                {
                    WriteMessage("\n*Invalid selection*");
                    return new PromptEntityResult(PromptStatus.Error, ObjectId.Null, "");
                }
                bool allowed = options.AllowedClasses.Count == 0 || options.AllowedClasses.Any(c =>
                    c.Value ? entity.GetType() == c.Key : c.Key.IsInstanceOfType(entity));
                if (allowed) return new PromptEntityResult(PromptStatus.OK, entity.ObjectId, "");
                WriteMessage(options.RejectMessage);
            }
        }

        public PromptResult GetString(string message)
        {
            string line = Ask(message);
            return line == null ? new PromptResult(PromptStatus.Cancel, "") : new PromptResult(PromptStatus.OK, line);
        }

        /// <summary>
        /// Takes the implied selection when there is one, else asks for handles. Entities the
        /// filter rejects are left out; an empty result is an Error.
        /// </summary>
        public PromptSelectionResult GetSelection(SelectionFilter filter)
        {
            List<Entity> entities;
            if (ImpliedSelection.Count > 0)
            {
                entities = ImpliedSelection.Select(id => id.GetObject(OpenMode.ForRead, true)).OfType<Entity>().Where(e => !e.IsErased).ToList();
                ImpliedSelection.Clear();
            }
            else
            {
                string line = Ask("\nSelect objects");
                if (line == null) return new PromptSelectionResult(PromptStatus.Cancel, null);
                entities = new List<Entity>();
                foreach (var word in line.Split(new[] { ' ', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var entity = FindEntity(word);
                    if (entity == null) WriteMessage("\n" + word + " is not an entity of this drawing.");
                    else if (!entities.Contains(entity)) entities.Add(entity);
                }
            }
            var ids = entities.Where(e => filter == null || filter.Accepts(e)).Select(e => e.ObjectId).ToList();
            WriteMessage("\n" + ids.Count + " found\n");
            return ids.Count == 0
                ? new PromptSelectionResult(PromptStatus.Error, null)
                : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(ids));
        }

        /// <summary>The last entity added to model space (Error when there is none).</summary>
        public PromptSelectionResult SelectLast()
        {
            var last = Database.ModelSpace.Cast<ObjectId>().LastOrDefault();
            return last.IsNull
                ? new PromptSelectionResult(PromptStatus.Error, null)
                : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(new[] { last }));
        }

        /// <summary>Asks for the point the selection is dragged to and lets the callback see it; the objects are not moved.</summary>
        public PromptPointResult Drag(SelectionSet selection, string message, DragCallback callback)
        {
            var result = GetPoint(new PromptPointOptions(message));
            if (result.Status == PromptStatus.OK)
            {
                var matrix = Matrix3d.Identity;
                callback(result.Value, ref matrix);
            }
            return result;
        }

        // There is no screen: these have nothing to redraw.
        public void UpdateScreen() { }
        public void Regen() { }
        public void UpdateTiledViewportsFromDatabase() { }
    }
}
