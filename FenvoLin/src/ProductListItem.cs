/*
 * Two plain data holders: a product list entry with its name, English name and type, and a context
 * menu entry pairing a title with its click handler.
 */
using System;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;

using FenvoLin;
using System.Windows;

namespace FenvoLin
{
    public class ProductListItem
    {
        public string Name { get; set; }
        public string NameEN { get; set; }
        public ProductType Type { get; set; }
    }
    public class AcadContextMenuItem
    {
        public string ItemTitle { get; set; }
        public System.EventHandler EventHandler { get; set; }
    }
}
