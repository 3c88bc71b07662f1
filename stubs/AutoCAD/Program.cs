// Part of a stand-in for AutoCAD, not AutoCAD itself: the program (bin/AutoCAD.exe, run with Mono).
// On start it makes the registry keys AutoCAD's setup leaves (HKCU\Software\Autodesk\AutoCAD\R19.1
// with CurVer, and ...\R19.1\<CurVer>\Applications), loads each add-in registered there whose
// LOADCTRLS has bit 2 (load at start) from its LOADER path, and registers its [CommandMethod]s
// by global name. It opens the drawing named on its command line, else keeps the new Drawing1.dwg.
// Its command line is standard input: "Command: " is written before each command line is read,
// and the line read is echoed; Editor prompts read the following lines (Editor.Input is the same
// line source). Strings sent with SendStringToExecute run as typed input after the current
// command, in the document they were sent to. While it waits for a line it pumps Windows Forms
// messages, so modeless windows stay live. Its own commands: OPEN, CLOSE, LIST, SETVAR, REGENALL,
// QUIT. The end of input ends it too, closing its windows.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Microsoft.Win32;
using Forms = System.Windows.Forms;

namespace Autodesk.AutoCAD
{
    internal static class Program
    {
        private const string ReleaseKey = @"Software\Autodesk\AutoCAD\R19.1";
        private const string ProductKey = "ACAD-D001:409";

        private static readonly Dictionary<string, MethodInfo> Commands = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<(Document, Type), object> Instances = new Dictionary<(Document, Type), object>();
        private static readonly List<Document> Documents = new List<Document>();
        private static readonly LineSource Input = new LineSource();
        private static readonly LineWriter Output = new LineWriter(Console.Out);

        private static DocumentCollection Manager => ApplicationServices.Application.DocumentManager;

        [STAThread]
        private static int Main(string[] args)
        {
            Editor.Input = Input;
            Editor.Output = Output;
            Documents.Add(Manager.MdiActiveDocument);
            Manager.DocumentActivated += (s, e) => { if (!Documents.Contains(e.Document)) Documents.Add(e.Document); };
            LoadAddIns();
            if (args.Length > 0)
            {
                var first = Manager.MdiActiveDocument;
                try
                {
                    Manager.Open(args[0]);
                    Close(first);
                }
                catch (System.Exception e) { Say("Cannot open " + args[0] + ": " + e.Message); }
            }
            var reader = new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null) Input.Lines.Add(line);
                Input.Lines.CompleteAdding();
            }) { IsBackground = true };
            reader.Start();
            while (true)
            {
                if (!Output.AtLineStart) Output.WriteLine();
                Output.Write("Command: ");
                string line = Input.Next(true);
                Output.WriteLine(line ?? "");
                if (line == null || !Run(line)) break;
            }
            foreach (var form in Forms.Application.OpenForms.Cast<Forms.Form>().ToList()) form.Close();
            Output.Flush();
            return 0;
        }

        /// <summary>Makes the keys when missing, then loads the add-ins registered to load at start.</summary>
        private static void LoadAddIns()
        {
            string product;
            using (var release = Registry.CurrentUser.CreateSubKey(ReleaseKey))
            {
                product = release.GetValue("CurVer") as string;
                if (string.IsNullOrEmpty(product)) release.SetValue("CurVer", product = ProductKey);
            }
            using (var applications = Registry.CurrentUser.CreateSubKey(ReleaseKey + @"\" + product + @"\Applications"))
                foreach (var name in applications.GetSubKeyNames())
                    using (var app = applications.OpenSubKey(name))
                    {
                        var loader = app.GetValue("LOADER") as string;
                        if ((Convert.ToInt32(app.GetValue("LOADCTRLS", 0)) & 2) == 0 || string.IsNullOrEmpty(loader)) continue;
                        try { Register(Assembly.LoadFrom(loader.Replace('\\', '/'))); }
                        catch (System.Exception e) { Say("Cannot load " + name + " (" + loader + "): " + e.Message); }
                    }
        }

        private static void Register(Assembly assembly)
        {
            Type[] types;
            try { types = assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            foreach (var method in types.SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)))
                foreach (CommandMethodAttribute attribute in method.GetCustomAttributes(typeof(CommandMethodAttribute), false))
                    Commands[attribute.GlobalName] = method;
        }

        /// <summary>Runs one command line; false when the program is to end.</summary>
        private static bool Run(string line)
        {
            string name = line.Trim().TrimStart('_', '.');
            if (name.Length == 0) return true;
            var document = Manager.MdiActiveDocument;
            try
            {
                switch (name.ToUpperInvariant())
                {
                    case "QUIT": return false;
                    case "REGENALL": return true;
                    case "OPEN":
                        string path = Ask("Enter name of drawing to open");
                        if (path != null) Manager.Open(path);
                        return true;
                    case "CLOSE":
                        if (document == null) { Say("No drawing is open."); return true; }
                        while (true)
                        {
                            string answer = Ask("Discard changes to " + document.Name + "? [Yes/No] <Yes>");
                            if (answer == null || answer.StartsWith("N", StringComparison.OrdinalIgnoreCase)) return true;
                            if (answer.Length == 0 || answer.StartsWith("Y", StringComparison.OrdinalIgnoreCase)) break;
                            Say("Invalid option keyword.");
                        }
                        Close(document);
                        return true;
                    case "SETVAR":
                        string variable = Ask("Enter variable name");
                        if (string.IsNullOrEmpty(variable)) return true;
                        var current = ApplicationServices.Application.GetSystemVariable(variable);
                        string value = Ask("Enter new value for " + variable.ToUpperInvariant() + " <" + Convert.ToString(current, CultureInfo.InvariantCulture) + ">");
                        if (!string.IsNullOrEmpty(value)) ApplicationServices.Application.SetSystemVariable(variable, value);
                        return true;
                    case "LIST":
                        if (document == null) Say("No drawing is open.");
                        else foreach (ObjectId id in document.Database.ModelSpace) List((Entity)id.GetObject(OpenMode.ForRead));
                        return true;
                }
                MethodInfo method;
                if (!Commands.TryGetValue(name, out method))
                {
                    Say("Unknown command \"" + name.ToUpperInvariant() + "\".");
                    return true;
                }
                object target = null;
                if (!method.IsStatic && !Instances.TryGetValue((document, method.DeclaringType), out target))
                    Instances[(document, method.DeclaringType)] = target = Activator.CreateInstance(method.DeclaringType);
                method.Invoke(target, null);
            }
            catch (System.Exception e)
            {
                Say("Exception in " + name + ": " + ((e as TargetInvocationException)?.InnerException ?? e));
            }
            return true;
        }

        private static void Close(Document document)
        {
            document.CloseAndDiscard();
            Documents.Remove(document);
        }

        private static void Say(string message)
        {
            if (!Output.AtLineStart) Output.WriteLine();
            Output.WriteLine(message);
        }

        /// <summary>A prompt of the editor's kind; null when cancelled or at the end of input.</summary>
        private static string Ask(string message)
        {
            if (!Output.AtLineStart) Output.WriteLine();
            var result = new Editor(null).GetString(message);
            return result.Status == PromptStatus.OK ? result.StringResult : null;
        }

        /// <summary>One entity: handle, type, layer, colour; points (extents for solids and regions), text, block, XData.</summary>
        private static void List(Entity entity)
        {
            var color = entity.Color;
            string colour = color.ColorMethod == ColorMethod.ByColor ? color.Red + "," + color.Green + "," + color.Blue
                : color.ColorIndex == 256 ? "BYLAYER" : color.ColorIndex == 0 ? "BYBLOCK" : color.ColorIndex.ToString(CultureInfo.InvariantCulture);
            Say(entity.Handle + " " + entity.DxfName + " layer: " + entity.Layer + " colour: " + colour);
            var points = entity.GetPoints();
            if ((entity is Solid3d || entity is Region) && points.Count > 0)
                Say("  extents: " + Format(new Point3d(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z)))
                    + " " + Format(new Point3d(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z))));
            else if (points.Count > 0)
                Say("  points: " + string.Join(" ", points.Select(Format)));
            if (entity is MText mtext) Say("  text: " + mtext.Contents);
            if (entity is DBText text) Say("  text: " + text.TextString);
            if (entity is BlockReference reference)
                Say("  block: " + ((BlockTableRecord)reference.BlockTableRecord.GetObject(OpenMode.ForRead)).Name);
            var xdata = entity.XData;
            if (xdata != null)
                Say("  xdata: " + string.Join(" ", xdata.AsArray().Select(v => "(" + v.TypeCode + "," +
                    (v.Value is Point3d p ? Format(p) : Convert.ToString(v.Value, CultureInfo.InvariantCulture)) + ")")));
        }

        private static string Format(Point3d p) => "(" + Number(p.X) + "," + Number(p.Y) + "," + Number(p.Z) + ")";

        private static string Number(double value) => (Math.Round(value, 6) + 0.0).ToString("0.######", CultureInfo.InvariantCulture);

        /// <summary>
        /// The lines typed: first those sent with SendStringToExecute (taken over at the command
        /// prompt only), then those of standard input. Waiting pumps window messages.
        /// </summary>
        private sealed class LineSource : TextReader
        {
            public readonly BlockingCollection<string> Lines = new BlockingCollection<string>();
            private readonly Queue<string> _sent = new Queue<string>();

            public override string ReadLine() => Next(false);

            public string Next(bool atCommandPrompt)
            {
                while (true)
                {
                    if (atCommandPrompt && _sent.Count == 0) TakeSent();
                    if (_sent.Count > 0) return _sent.Dequeue();
                    string line;
                    bool pump = Forms.Application.OpenForms.Count > 0;
                    if (Lines.TryTake(out line, pump ? 15 : 100)) return line;
                    if (Lines.IsCompleted) return null;
                    if (pump) Forms.Application.DoEvents();
                }
            }

            /// <summary>The strings sent to one document (the active one first), which is made active.</summary>
            private void TakeSent()
            {
                var document = Documents.OrderBy(d => d == Manager.MdiActiveDocument ? 0 : 1).FirstOrDefault(d => d.PendingInput.Count > 0);
                if (document == null) return;
                Manager.MdiActiveDocument = document;
                var text = string.Concat(document.PendingInput).Replace("\r", "");
                document.PendingInput.Clear();
                var lines = text.Split('\n').ToList();
                if (lines[lines.Count - 1].Length == 0) lines.RemoveAt(lines.Count - 1);
                lines.ForEach(_sent.Enqueue);
            }
        }

        /// <summary>Standard output that knows whether the last thing written ended a line.</summary>
        private sealed class LineWriter : TextWriter
        {
            private readonly TextWriter _writer;

            public LineWriter(TextWriter writer) { _writer = writer; }

            public bool AtLineStart { get; private set; } = true;

            public override System.Text.Encoding Encoding => _writer.Encoding;

            public override void Write(char value)
            {
                _writer.Write(value);
                AtLineStart = value == '\n';
            }

            public override void Write(string value)
            {
                if (string.IsNullOrEmpty(value)) return;
                _writer.Write(value);
                AtLineStart = value[value.Length - 1] == '\n';
            }

            public override void Flush() => _writer.Flush();
        }
    }
}
