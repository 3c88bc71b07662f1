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
        /// The caller sets this before export. Each Project becomes one table block, and an empty
        /// list exports only the info block.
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
            // The date uses the current culture's short format and is exported exactly as the user
            // leaves it in the box.
            txtDate.Text =DateTime.Now.ToShortDateString();
            ChangeLanguage();
        }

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
            dynamic excelApplication = new Application();
            // Excel is shown before writing, so the user watches the sheet fill. No save or
            // release of the COM objects is done here.
            excelApplication.Visible = true;
            excelApplication.Workbooks.Add(true);
            excelApplication.Worksheets.Add();
            // The sheet added just before becomes the active one, so all output goes to it and not
            // to the workbook's default sheet.
            dynamic wsPhase = (Worksheet)excelApplication.ActiveSheet;
            wsPhase.Cells[1, 1] = Util.GetAppResource("exPreparer", "Hazırlayan");
            wsPhase.Cells[1, 3] = txtPreparer.Text;
            wsPhase.Cells[2, 1] = Util.GetAppResource("exProjectName", "Proje Adı");
            wsPhase.Cells[2, 3] = txtProject.Text;
            wsPhase.Cells[3, 1] = Util.GetAppResource("exCustomer", "Müşteri Adı");
            wsPhase.Cells[3, 3] = txtCustomer.Text;
            wsPhase.Cells[4, 1] = Util.GetAppResource("exDate", "Tarih");
            wsPhase.Cells[4, 3] = txtDate.Text;
            for(var i=1; i < 5; i++)
            {
                Range cells1noAndcell2no = ((Worksheet)wsPhase).Range["A" + i, "B" + i];
                cells1noAndcell2no.MergeCells = true;
                cells1noAndcell2no.Font.Color = Color.Blue;
                cells1noAndcell2no.Font.Bold = true;
                cells1noAndcell2no.ColumnWidth = 10;
                Range cells3noAndcell4no = ((Worksheet)wsPhase).Range["C" + i, "I" + i];
                cells3noAndcell4no.MergeCells = true;
            }
            // Row 5 is left empty between the info block and the first table. Each project writes
            // a header row, then a layer-name row, then one row per grouped product, and the next
            // project starts directly after.
            var row = 6;
            string mm = Util.GetAppResource("exQty", "mm");
            foreach (var item in projects)
            {
                dynamic q = wsPhase.Cells[row, 1];
                q.Value2 = Util.GetAppResource("exProductCode", "Ürün Kodu");
                q.ColumnWidth = 10;
                dynamic q1 = wsPhase.Cells[row, 2];
                q1.Value2 = Util.GetAppResource("exStream", "Akım");
                q1.ColumnWidth = 10;
                dynamic q2 = wsPhase.Cells[row, 3];
                q2.Value2 = Util.GetAppResource("exConductive", "İletken");
                q2.ColumnWidth = 10;
                dynamic q3 = wsPhase.Cells[row, 4];
                q3.Value2 = Util.GetAppResource("exProductName", "Ürün Adı");
                q3.ColumnWidth = 50;
                dynamic q4 = wsPhase.Cells[row, 5];
                q4.Value2 = Util.GetAppResource("exQuantity", "Miktar");
                q4.ColumnWidth = 10;
                dynamic q5 = wsPhase.Cells[row, 6];
                q5.Value2 = Util.GetAppResource("exALimp", "A");
                q5.ColumnWidth = 10;
                dynamic q6 = wsPhase.Cells[row, 7];
                q6.Value2 = Util.GetAppResource("exBLimp", "B");
                q6.ColumnWidth = 10;
                dynamic q7 = wsPhase.Cells[row, 8];
                q7.Value2 = Util.GetAppResource("exCLimp", "C");
                q7.ColumnWidth = 10;
                dynamic q8 = wsPhase.Cells[row, 9];
                q8.Value2 = Util.GetAppResource("exAngle", "Açı");
                q8.ColumnWidth = 10;
                q8.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                dynamic q9 = wsPhase.Cells[row, 10];
                q9.Value2 = Util.GetAppResource("exWeight", "Ağırlık");
                q9.ColumnWidth = 11;
                q9.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                // The header spans columns A to J, matching the ten columns filled above.
                var tt = wsPhase.Range["A" + row, "J" + row];
                tt.Font.Color = Color.White;
                tt.Interior.Color = Color.Red;
                tt.Font.Bold = true;
                row++;
                var tableHeaderr = wsPhase.Range["A" + row, "J" + row];
                tableHeaderr.MergeCells = true;
                tableHeaderr.Font.Bold = true;
                tableHeaderr.Value2 =item.LayerName;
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
                // Rows are sorted by product type within each layer. Products of the same type
                // keep their original order.
                foreach (var pro in list.OrderBy(c => c.Type))
                {
                    int quantity = pro.Quantity + item.Products.Count(r => r != pro && r.Equals(pro));
                    dynamic q10 = wsPhase.Cells[row, 1];
                    q10.Value2 = pro.OrderCode;
                    dynamic q11 = wsPhase.Cells[row, 2];
                    q11.Value2 = pro.Stream;
                    dynamic q12 = wsPhase.Cells[row, 3];
                    q12.Value2 = pro.Conductive;
                    dynamic q13 = wsPhase.Cells[row, 4];
                    // Only CikisKutusu products get their Description appended in brackets after
                    // the name.
                    if (pro.Type== ProductType.CikisKutusu)
                    {
                        q13.Value2 = $"{pro.Name} [{pro.Description}]";
                    }
                    else
                    {
                        q13.Value2 = pro.Name;
                    }
                    q13.HorizontalAlignment = XlHAlign.xlHAlignLeft;
                    dynamic q14 = wsPhase.Cells[row, 5];
                    // This is the group count after merging: the first product's Quantity plus one
                    // for each duplicate.
                    q14.Value2 = quantity;
                    q14.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                    dynamic q15 = wsPhase.Cells[row, 6];
                    // Zero or negative dimensions give an empty cell. Positive ones are written as
                    // text with the unit suffix, so a length of 1200 becomes "1200 mm". The cell
                    // then holds a string, not a number.
                    q15.Value2 = pro.Size.A > 0 ? $"{pro.Size.A} {mm}":"";
                    q15.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                    dynamic q16 = wsPhase.Cells[row, 7];
                    q16.Value2 = pro.Size.B > 0 ? $"{pro.Size.B} {mm}" : "";
                    q16.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                    dynamic q17 = wsPhase.Cells[row, 8];
                    q17.Value2 = pro.Size.C > 0 ? $"{pro.Size.C} {mm}" : "";
                    q17.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                    dynamic q18 = wsPhase.Cells[row, 9];
                    // An angle of exactly 180 is left blank, and any other value is written as
                    // text.
                    q18.Value2 = pro.Angle!=180?pro.Angle.ToString():"";
                    q18.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                    dynamic q19 = wsPhase.Cells[row, 10];
                    // The weight column is a line total. For example, a unit weight of 2.5 with a
                    // quantity of 4 writes 10.
                    q19.Value2 = pro.Weight*quantity;
                    q19.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                    row++;
                }
            }
        }
    }
}
