// A stand-in for Excel's interop assembly (Microsoft.Office.Interop.Excel), not Excel itself.
// It plays a visible Excel for Forms/FormExport.cs: it keeps the cells of each sheet and prints
// every value written, with its cell address (for example "B3 = text"), on standard output.
// Only the members FormExport uses are here.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlHAlign
    {
        xlHAlignCenter = -4108,
        xlHAlignLeft = -4131
    }

    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
        }

        public bool Visible { get; set; }

        public Workbooks Workbooks { get; }

        /// <summary>The sheets of the active (last added) workbook.</summary>
        public Worksheets Worksheets => Workbooks.Active.Worksheets;

        public object ActiveSheet => Worksheets.Active;
    }

    public class Workbooks
    {
        private readonly List<Workbook> items = new List<Workbook>();

        internal Workbook Active => items[items.Count - 1];

        /// <summary>A new workbook with one sheet; it becomes the active one.</summary>
        public Workbook Add(object Template)
        {
            var book = new Workbook();
            book.Worksheets.Add();
            items.Add(book);
            return book;
        }
    }

    public class Workbook
    {
        public Workbook()
        {
            Worksheets = new Worksheets();
        }

        public Worksheets Worksheets { get; }
    }

    public class Worksheets
    {
        private readonly List<Worksheet> items = new List<Worksheet>();

        internal Worksheet Active { get; private set; }

        /// <summary>A new sheet before the active one; it becomes the active sheet.</summary>
        public object Add()
        {
            var sheet = new Worksheet();
            items.Insert(Active == null ? 0 : items.IndexOf(Active), sheet);
            Active = sheet;
            return sheet;
        }
    }

    public class Worksheet
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public Worksheet()
        {
            Cells = new Range(this, 1, 1, 1048576, 16384);
            Range = new SheetRanges(this);
        }

        /// <summary>All cells of the sheet; <c>Cells[row, column]</c> is one cell.</summary>
        public Range Cells { get; }

        /// <summary><c>Range["A1", "B1"]</c>: the cells from the first address to the second.</summary>
        public SheetRanges Range { get; }
    }

    public class SheetRanges
    {
        private readonly Worksheet sheet;

        internal SheetRanges(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        public Range this[object Cell1, object Cell2]
        {
            get
            {
                Range.Parse((string)Cell1, out var r1, out var c1);
                Range.Parse((string)Cell2, out var r2, out var c2);
                return new Range(sheet, Math.Min(r1, r2), Math.Min(c1, c2), Math.Max(r1, r2), Math.Max(c1, c2));
            }
        }
    }

    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int row1, column1, row2, column2;

        internal Range(Worksheet sheet, int row1, int column1, int row2, int column2)
        {
            this.sheet = sheet;
            this.row1 = row1;
            this.column1 = column1;
            this.row2 = row2;
            this.column2 = column2;
            Font = new Font();
            Interior = new Interior();
            Style = new Style();
        }

        /// <summary>The cell at row, column counted from this range's top left cell (1-based);
        /// setting it writes that cell's value.</summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int r = row1 + Convert.ToInt32(RowIndex) - 1, c = column1 + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(sheet, r, c, r, c);
            }
            set { ((Range)this[RowIndex, ColumnIndex]).Value2 = value; }
        }

        /// <summary>Setting it writes every cell of the range.</summary>
        public object Value2
        {
            set
            {
                for (var r = row1; r <= row2; r++)
                    for (var c = column1; c <= column2; c++)
                        sheet.Values[CellName(r, c)] = value;
                Console.WriteLine("{0} = {1}", Address, Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }

        public string Address => row1 == row2 && column1 == column2
            ? CellName(row1, column1)
            : CellName(row1, column1) + ":" + CellName(row2, column2);

        public object MergeCells { get; set; }
        public object ColumnWidth { get; set; }
        public object HorizontalAlignment { get; set; }
        public Font Font { get; }
        public Interior Interior { get; }
        public Style Style { get; }

        internal static string CellName(int row, int column)
        {
            var letters = "";
            for (var c = column; c > 0; c = (c - 1) / 26)
                letters = (char)('A' + (c - 1) % 26) + letters;
            return letters + row;
        }

        /// <summary>Reads an address such as "B3".</summary>
        internal static void Parse(string address, out int row, out int column)
        {
            var i = 0;
            column = 0;
            for (; i < address.Length && char.IsLetter(address[i]); i++)
                column = column * 26 + char.ToUpperInvariant(address[i]) - 'A' + 1;
            row = int.Parse(address.Substring(i), CultureInfo.InvariantCulture);
        }
    }

    public class Font
    {
        public object Color { get; set; }
        public object Bold { get; set; }
    }

    public class Interior
    {
        public object Color { get; set; }
    }

    public class Style
    {
        public object HorizontalAlignment { get; set; }
    }
}
