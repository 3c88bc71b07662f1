using Autodesk.AutoCAD.ApplicationServices;

namespace FenvoLin
{
    public partial class Commands
    {
        private ModelTreeViewForm modelTreeViewForm;

        /// <summary>
        /// Points ArxManager's cached document and editor at the activated document. The cached
        /// database stays: the schema commands leave it at the revision's database so that the
        /// next command treats the reopened drawing as a revision again.
        /// </summary>
        private void Application_DocumentActivated(object sender, DocumentCollectionEventArgs e)
        {
            ArxManager arx = ArxManager.GetInstance();
            arx._ThisDocument = e.Document;
            arx._ThisEditor = e.Document.Editor;
        }
    }
}
