using System.Windows.Forms;

namespace FenvoLin
{
    /// <summary>
    /// Model tree window of the busbar schema; the commands only create and refresh it.
    /// </summary>
    public class ModelTreeViewForm : Form
    {
    }
}
