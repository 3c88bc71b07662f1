using Autodesk.AutoCAD.ApplicationServices;

namespace FenvoLin
{
    public partial class Commands
    {
        private ModelTreeViewForm modelTreeViewForm;

        /// <summary>
        /// Points ArxManager's cached document, database and editor at the activated document.
        /// </summary>
        private void Application_DocumentActivated(object sender, DocumentCollectionEventArgs e)
        {
            ArxManager arx = ArxManager.GetInstance();
            arx._ThisDocument = e.Document;
            arx._ThisDatabase = e.Document.Database;
            arx._ThisEditor = e.Document.Editor;
        }
    }
}
