// Part of a stand-in for AutoCAD's .NET API (Autodesk.AutoCAD.ApplicationServices, .Core, .Windows
// and .Internal), not AutoCAD itself. The application keeps the open documents (each a database
// and an editor; at start one new drawing, Drawing1.dwg, as AutoCAD does) and the active one, the
// system variables the add-in reads (USERI1..5, USERR1..5, USERS1..5), shows the add-in's
// windows, and queues the strings sent with SendStringToExecute on their document
// (Document.PendingInput) for a host to run as typed input after the current command.
// Only the members the add-in uses (and the few a host needs) are here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        private static readonly Dictionary<string, object> SystemVariables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal static readonly List<Windows.ContextMenuExtension> DefaultContextMenuExtensions = new List<Windows.ContextMenuExtension>();

        static Application()
        {
            for (int i = 1; i <= 5; i++)
            {
                SystemVariables["USERI" + i] = (short)0;
                SystemVariables["USERR" + i] = 0.0;
                SystemVariables["USERS" + i] = "";
            }
        }

        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        /// <summary>The COM application object; here it answers ZoomExtents and ZoomAll (late bound), which have nothing to zoom.</summary>
        public static object AcadApplication { get; } = new AcadApplicationObject();

        public static object GetSystemVariable(string name)
        {
            object value;
            if (!SystemVariables.TryGetValue(name, out value)) throw new ArgumentException("Unknown system variable: " + name);
            return value;
        }

        public static void SetSystemVariable(string name, object value)
        {
            var current = GetSystemVariable(name);
            SystemVariables[name] = Convert.ChangeType(value, current.GetType(), System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>Shows the form modeless; the host's message loop keeps it live.</summary>
        public static void ShowModelessDialog(Form formToShow) => formToShow.Show();

        public static void AddDefaultContextMenuExtension(Windows.ContextMenuExtension extension) => DefaultContextMenuExtensions.Add(extension);
    }

    internal sealed class AcadApplicationObject
    {
        public void ZoomExtents() { }
        public void ZoomAll() { }
    }

    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);

    public class DocumentCollectionEventArgs : EventArgs
    {
        internal DocumentCollectionEventArgs(Document document) { Document = document; }

        public Document Document { get; }
    }

    public class DocumentCollection
    {
        private readonly List<Document> _documents = new List<Document>();
        private Document _active;
        private int _newDrawings;

        /// <summary>As AutoCAD does, the application starts with one new drawing, Drawing1.dwg.</summary>
        internal DocumentCollection() { Add(""); }

        public event DocumentCollectionEventHandler DocumentActivated;

        /// <summary>Setting it activates the document: its database becomes the working database.</summary>
        public Document MdiActiveDocument
        {
            get => _active;
            set
            {
                if (value == _active) return;
                _active = value;
                HostApplicationServices.WorkingDatabase = value?.Database;
                if (value != null) DocumentActivated?.Invoke(this, new DocumentCollectionEventArgs(value));
            }
        }

        /// <summary>Opens a drawing (the DXF subset of Dxf.cs) as a new, active document.</summary>
        public Document Open(string fileName)
        {
            string path = Path.GetFullPath(fileName);
            var db = new Database(false, true);
            db.ReadDwgFile(path, FileShare.Read, true, "");
            return AddDocument(new Document(db, path));
        }

        /// <summary>A new drawing, DrawingN.dwg (from the template's content when a template file is named), made active.</summary>
        public Document Add(string templateFileName)
        {
            var db = new Database(true, false);
            if (!string.IsNullOrEmpty(templateFileName)) DxfReader.Read(db, templateFileName);
            return AddDocument(new Document(db, "Drawing" + ++_newDrawings + ".dwg"));
        }

        private Document AddDocument(Document document)
        {
            _documents.Add(document);
            MdiActiveDocument = document;
            return document;
        }

        internal void Remove(Document document)
        {
            _documents.Remove(document);
            if (_active == document) MdiActiveDocument = _documents.Count > 0 ? _documents[_documents.Count - 1] : null;
        }
    }

    public sealed class DocumentLock : IDisposable
    {
        internal DocumentLock() { }

        public void Dispose() { }
    }

    public class Document
    {
        internal Document(Database database, string name)
        {
            Database = database;
            Name = name;
            Editor = new Editor(this);
            Window = new Windows.Window(Path.GetFileName(name));
        }

        public Database Database { get; }
        public Editor Editor { get; }

        /// <summary>The drawing's full path, or DrawingN.dwg for a new one.</summary>
        public string Name { get; }

        /// <summary>The drawing window; its Text is the drawing's file name.</summary>
        public Windows.Window Window { get; }

        public TransactionManager TransactionManager => Database.TransactionManager;

        /// <summary>Strings sent with SendStringToExecute, waiting for the host to run them as typed input after the current command.</summary>
        public Queue<string> PendingInput { get; } = new Queue<string>();

        /// <summary>Only one command runs at a time here, so a lock has nothing to guard.</summary>
        public DocumentLock LockDocument() => new DocumentLock();

        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand) => PendingInput.Enqueue(command);

        /// <summary>Closes the document without saving; the last other document becomes active.</summary>
        public void CloseAndDiscard() => Application.DocumentManager.Remove(this);
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager => ApplicationServices.Application.DocumentManager;
    }
}

namespace Autodesk.AutoCAD.Windows
{
    public class Window
    {
        internal Window(string text) { Text = text; }

        public string Text { get; }
    }

    public class MenuItem
    {
        public MenuItem(string value) { }

        public event EventHandler Click;
    }

    public class MenuItemCollection
    {
        private readonly List<MenuItem> _items = new List<MenuItem>();

        public int Add(MenuItem value) { _items.Add(value); return _items.Count - 1; }
    }

    public class ContextMenuExtension
    {
        public string Title { get; set; }
        public MenuItemCollection MenuItems { get; } = new MenuItemCollection();
    }
}

namespace Autodesk.AutoCAD.Internal
{
    using Autodesk.AutoCAD.ApplicationServices;

    public static class Utils
    {
        /// <summary>Makes the live ones of these objects the active editor's selection (the next GetSelection takes them); true when any were selected.</summary>
        public static bool SelectObjects(ObjectId[] ids)
        {
            var document = Application.DocumentManager.MdiActiveDocument;
            if (document == null) return false;
            var live = ids.Where(id => !id.IsNull && !id.GetObject(OpenMode.ForRead, true).IsErased).ToList();
            document.Editor.ImpliedSelection = live;
            return live.Count > 0;
        }
    }
}
