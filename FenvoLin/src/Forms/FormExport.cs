/*
 * Takes preparer, customer, project and date text from the user and writes it into a new, visible
 * Excel workbook through COM interop, along with a product list for each project. On load, the
 * date box is prefilled and the visible captions are replaced with `Util.GetAppResource` strings,
 * which fall back to the Turkish defaults. The caller must fill the public `projects` list before
 * Export is clicked. Each project becomes a red header row, then a merged layer-name row, then one
 * row per distinct product sorted by `Type`. The form captions and the sheet labels use the same
 * resource keys.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Application = Microsoft.Office.Interop.Excel.Application;

namespace FenvoLin.Forms
{
    public partial class FormExport : Form
    {
       
        /// <summary>
        /// The caller fills this list before the user clicks Export. If it is empty, the sheet gets
        /// only the four info rows.
        /// </summary>
        public List<Project> projects=new List<Project>();
        public FormExport()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormExport_Load(object sender, EventArgs e)
        {
            // `ToShortDateString` formats the date in the current culture. The export writes this
            // box's text as it stands, so any edit the user makes is exported as plain text, not
            // as a date value.
            txtDate.Text =DateTime.Now.ToShortDateString();
            ChangeLanguage();
        }

        /// <summary>
        /// Only the visible captions are localized. The hidden line-name label and the example
        /// hints keep their designer text.
        /// </summary>
        private void ChangeLanguage()
        {
            lblDescription.Text = Util.GetAppResource("exDescription", "Çizdiğiniz projenin bilgilerini Excel Programına Aktarmak İçin Lütfen Aşağıdaki Formu Doldurunuz");
            lblPreparer.Text= Util.GetAppResource("exPreparer", "Hazırlayan");
            lblCustomerName.Text=Util.GetAppResource("exCustomer", "Müşteri Adı");
            lblProjectName.Text= Util.GetAppResource("exProjectName", "Proje Adı");
            lblDate.Text=Util.GetAppResource("exDate", "Tarih");
            btnClose.Text= Util.GetAppResource("btnClose", "Kapat");
            btnExport.Text= Util.GetAppResource("btnExport", "Export");
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Excel is shown and left open for the user; nothing here saves or closes the
            // workbook. `Worksheets.Add` inserts a new sheet and makes it active, so `ActiveSheet`
            // below is that new sheet.
            dynamic excelApplication = new Application();
            excelApplication.Visible = true;
            excelApplication.Workbooks.Add(true);
            excelApplication.Worksheets.Add();
            dynamic worksheet = (Worksheet)excelApplication.ActiveSheet;
            worksheet.Cells[1, 1] = Util.GetAppResource("exPreparer", "Hazırlayan");
            worksheet.Cells[1, 3] = txtPreparer.Text;
            worksheet.Cells[2, 1] = Util.GetAppResource("exProjectName", "Proje Adı");
            worksheet.Cells[2, 3] = txtProject.Text;
            worksheet.Cells[3, 1] = Util.GetAppResource("exCustomer", "Müşteri Adı");
            worksheet.Cells[3, 3] = txtCustomer.Text;
            worksheet.Cells[4, 1] = Util.GetAppResource("exDate", "Tarih");
            worksheet.Cells[4, 3] = txtDate.Text;
            // `i` runs from 1 to 4, one pass for each info row written above.
            for(var i=1; i < 5; i++)
            {
                Range labelCells = ((Worksheet)worksheet).Range["A" + i, "B" + i];
                labelCells.MergeCells = true;
                labelCells.Font.Color = Color.Blue;
                labelCells.Font.Bold = true;
                labelCells.ColumnWidth = 10;
                Range valueCells = ((Worksheet)worksheet).Range["C" + i, "I" + i];
                valueCells.MergeCells = true;
            }
            // Row 5 stays empty as a gap between the info block and the first project block.
            var row = 6;
            // This suffix is appended to nonzero A, B and C sizes in the product rows.
            string mm = Util.GetAppResource("exQty", "mm");
            foreach (var item in projects)
            {
                // The ten-column header (A to J) is written again for every project. Each project
                // block therefore starts with its own header, and the column widths are set again
                // with the same values.
                dynamic productCodeHeader = worksheet.Cells[row, 1];
                productCodeHeader.Value2 = Util.GetAppResource("exProductCode", "Ürün Kodu");
                productCodeHeader.ColumnWidth = 10;
                dynamic streamHeader = worksheet.Cells[row, 2];
                streamHeader.Value2 = Util.GetAppResource("exStream", "Akım");
                streamHeader.ColumnWidth = 10;
                dynamic conductiveHeader = worksheet.Cells[row, 3];
                conductiveHeader.Value2 = Util.GetAppResource("exConductive", "İletken");
                conductiveHeader.ColumnWidth = 10;
                dynamic productNameHeader = worksheet.Cells[row, 4];
                productNameHeader.Value2 = Util.GetAppResource("exProductName", "Ürün Adı");
                productNameHeader.ColumnWidth = 50;
                dynamic quantityHeader = worksheet.Cells[row, 5];
                quantityHeader.Value2 = Util.GetAppResource("exQuantity", "Miktar");
                quantityHeader.ColumnWidth = 10;
                dynamic aHeader = worksheet.Cells[row, 6];
                aHeader.Value2 = Util.GetAppResource("exALimp", "A");
                aHeader.ColumnWidth = 10;
                dynamic bHeader = worksheet.Cells[row, 7];
                bHeader.Value2 = Util.GetAppResource("exBLimp", "B");
                bHeader.ColumnWidth = 10;
                dynamic cHeader = worksheet.Cells[row, 8];
                cHeader.Value2 = Util.GetAppResource("exCLimp", "C");
                cHeader.ColumnWidth = 10;
                dynamic angleHeader = worksheet.Cells[row, 9];
                angleHeader.Value2 = Util.GetAppResource("exAngle", "Açı");
                angleHeader.ColumnWidth = 10;
                angleHeader.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                dynamic weightHeader = worksheet.Cells[row, 10];
                weightHeader.Value2 = Util.GetAppResource("exWeight", "Ağırlık");
                weightHeader.ColumnWidth = 11;
                weightHeader.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                var headerRow = worksheet.Range["A" + row, "J" + row];
                headerRow.Font.Color = Color.White;
                headerRow.Interior.Color = Color.Red;
                headerRow.Font.Bold = true;
                row++;
                // The layer name fills a single cell merged across A:J, directly under that
                // project's header.
                var layerRow = worksheet.Range["A" + row, "J" + row];
                layerRow.MergeCells = true;
                layerRow.Font.Bold = true;
                layerRow.Value2 =item.LayerName;
                row++;
                var list = new List<DrawingProduct>();
                foreach (var product in item.Products)
                {
                    // Grouping relies on DrawingProduct.Equals. The first matching product stays
                    // in the list; its repeats are counted when its row is written.
                    var existing = list.FirstOrDefault(r => r.Equals(product));
                    if (existing == null)
                        list.Add(product);
                }
                // Products are sorted by `Type`. `OrderBy` is stable, so products of the same
                // `Type` keep the order in which they were first seen.
                foreach (var pro in list.OrderBy(c => c.Type))
                {
                    // `r != pro` leaves out the kept product, so only its repeats are added. For
                    // example, if three equal entries are present and the first has `Quantity` 2,
                    // the result is 2 + 2 = 4.
                    int quantity = pro.Quantity + item.Products.Count(r => r != pro && r.Equals(pro));
                    dynamic orderCodeCell = worksheet.Cells[row, 1];
                    orderCodeCell.Value2 = pro.OrderCode;
                    dynamic streamCell = worksheet.Cells[row, 2];
                    streamCell.Value2 = pro.Stream;
                    dynamic conductiveCell = worksheet.Cells[row, 3];
                    conductiveCell.Value2 = pro.Conductive;
                    dynamic nameCell = worksheet.Cells[row, 4];
                    // For CikisKutusu products, the name cell becomes "Name [Description]". All
                    // other types show just `Name`.
                    if (pro.Type== ProductType.CikisKutusu)
                    {
                        nameCell.Value2 = $"{pro.Name} [{pro.Description}]";
                    }
                    else
                    {
                        nameCell.Value2 = pro.Name;
                    }
                    nameCell.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                    dynamic quantityCell = worksheet.Cells[row, 5];
                    // This is the group count after merging: the first product's Quantity plus one
                    // for each duplicate.
                    quantityCell.Value2 = quantity;
                    quantityCell.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                    dynamic aCell = worksheet.Cells[row, 6];
                    // A size of zero or less leaves the cell empty. For example, A = 250 with the
                    // suffix "mm" gives "250 mm".
                    aCell.Value2 = pro.Size.A > 0 ? $"{pro.Size.A} {mm}":"";
                    aCell.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                    dynamic bCell = worksheet.Cells[row, 7];
                    bCell.Value2 = pro.Size.B > 0 ? $"{pro.Size.B} {mm}" : "";
                    bCell.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                    dynamic cCell = worksheet.Cells[row, 8];
                    cCell.Value2 = pro.Size.C > 0 ? $"{pro.Size.C} {mm}" : "";
                    cCell.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                    dynamic angleCell = worksheet.Cells[row, 9];
                    // An angle of exactly 180 is left blank. Any other angle is written as its
                    // string form.
                    angleCell.Value2 = pro.Angle!=180?pro.Angle.ToString():"";
                    angleCell.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                    dynamic weightCell = worksheet.Cells[row, 10];
                    // The per-unit `Weight` is multiplied by the group quantity. For example, 1.5
                    // × 4 = 6.
                    weightCell.Value2 = pro.Weight*quantity;
                    weightCell.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                    // `row` moves down one for each product, so the next project's header follows
                    // directly after the last product, with no empty row.
                    row++;
                }
            }
        }
    }
}
