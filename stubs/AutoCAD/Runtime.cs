// Part of a stand-in for AutoCAD's .NET API (Autodesk.AutoCAD.Runtime), not AutoCAD itself.
// The attribute that names a command: a host registers each [CommandMethod] method of a loaded
// add-in by its GlobalName and runs it when that name is typed; and the run-time class of an
// object (its DXF type name). Only the members the add-in uses.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    [Flags]
    public enum CommandFlags { Modal = 0, UsePickSet = 2 }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName, CommandFlags flags)
        {
            GlobalName = globalName;
        }

        public CommandMethodAttribute(string groupName, string globalName, string localizedNameId, CommandFlags flags,
            Type contextMenuExtensionType, string helpFileName, string helpTopic)
            : this(globalName, flags)
        {
        }

        /// <summary>The name the command is typed by.</summary>
        public string GlobalName { get; }
    }

    /// <summary>The run-time class of a database object (ObjectId.ObjectClass).</summary>
    public class RXClass
    {
        internal RXClass(string dxfName) { DxfName = dxfName; }

        public string DxfName { get; }
    }
}
