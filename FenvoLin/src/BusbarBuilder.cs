using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace FenvoLin
{
    /// <summary>
    /// Draws the lines of the busbar schema between a busbar structure and its partner. Each line
    /// is a 3D polyline on the current layer whose XData of the application
    /// BUSBARSCHEMA_CONSTRUCTION hold:
    ///   1001 regapp name
    ///   1000 BusbarConstructionType or MaccablinType member name
    /// </summary>
    public static class BusbarBuilder
    {
        /// <summary>
        /// DXF type name of the schema tool's busbar structure entities.
        /// </summary>
        public const string BusbarStructureObjectTypeName = "BUSBARSTRUCTURE";

        /// <summary>
        /// Application name of the XData that carry a structure's BusbarStructureData.
        /// </summary>
        public const string BusbarStructureRegAppName = "BUSBARSCHEMA";

        private const string ConstructionRegAppName = "BUSBARSCHEMA_CONSTRUCTION";

        // Names of the heights in the drawing's layout data (ArxManager.GetPropertyValueFromLayoutData).
        public const string busbarGerisiMinMaccablinPropName = "BusbarGerisiMinMaccablin";
        public const string busbarDisMinMaccablinPropName = "BusbarDisMinMaccablin";
        public const string busbarGerisiMinSuspendPropName = "BusbarGerisiMinSuspend";

        public static void CreateBustransfer(ObjectId id, BusbarConstructionType type)
        {
            DrawMainSchemaLine(id, type);
        }

        public static void CreateConnection(ObjectId id, BusbarConstructionType type)
        {
            DrawMainSchemaLine(id, type);
        }

        public static void CreateConnectionLine(ObjectId id, BusbarConstructionType type)
        {
            DrawMainSchemaLine(id, type);
        }

        public static void CreateInMaccablin(BusbarStructure from, BusbarStructure to, double z)
        {
            DrawLine(from, to, z, from.BusbarStructureData.maccablinType.ToString());
        }

        public static void CreateOutMaccablin(BusbarStructure from, BusbarStructure to, double z)
        {
            DrawLine(from, to, z, from.BusbarStructureData.maccablinType.ToString());
        }

        public static void CreateSolMaccablin(BusbarStructure from, BusbarStructure to, double z)
        {
            DrawLine(from, to, z, from.BusbarStructureData.maccablinType.ToString());
        }

        public static void CreateInSuspend(BusbarStructure from, BusbarStructure to, double z)
        {
            DrawLine(from, to, z, from.BusbarStructureData.maccablinType.ToString());
        }

        public static void CreateOutSuspend(BusbarStructure from, BusbarStructure to, double z)
        {
            DrawLine(from, to, z, from.BusbarStructureData.maccablinType.ToString());
        }

        /// <summary>
        /// Line between the busbar and its partner at base Z + half the main busbar height (itself
        /// halved for AB) + 100. Example: height 800, AB: z = base Z + 200 + 100.
        /// </summary>
        private static void DrawMainSchemaLine(ObjectId id, BusbarConstructionType type)
        {
            BusbarStructure from = new BusbarStructure(id);
            BusbarStructure to = new BusbarStructure(from.BusbarStructureData.swithBoxFrom, from.BusbarStructureData.swithBoxTo);
            ProjectGlobalData globalData = ProjectGlobalData.GetBusbarShemaDataInDwg();
            double busbarMainHeight = globalData.GetMainShemaBusbarYukseklik();
            if (globalData.TteAbDromus == TteAbDromus.AB)
                busbarMainHeight = busbarMainHeight / 2;
            DrawLine(from, to, globalData.BasePoint.Z + busbarMainHeight / 2 + 100, type.ToString());
        }

        /// <summary>
        /// Draws the polyline from the transfer base point of one busbar to the other's at height z
        /// and tags it with the given type name.
        /// </summary>
        private static void DrawLine(BusbarStructure from, BusbarStructure to, double z, string type)
        {
            ConnectionLineObject connection = new ConnectionLineObject();
            connection.BusbarFrom = from;
            connection.BusbarTo = to;
            connection.FromPoint = new Point3d(from.BusbarStructureData.transferBasePoint.X, from.BusbarStructureData.transferBasePoint.Y, z);
            connection.ToPoint = new Point3d(to.BusbarStructureData.transferBasePoint.X, to.BusbarStructureData.transferBasePoint.Y, z);
            connection.CreateDrawing();

            ArxManager arx = ArxManager.GetInstance();
            using (arx._ThisDocument.LockDocument())
            {
                using (Transaction tr = arx._ThisDatabase.TransactionManager.StartTransaction())
                {
                    RegAppTable rat = (RegAppTable)tr.GetObject(arx._ThisDatabase.RegAppTableId, OpenMode.ForRead);
                    if (!rat.Has(ConstructionRegAppName))
                    {
                        RegAppTableRecord ratr = new RegAppTableRecord();
                        ratr.Name = ConstructionRegAppName;
                        rat.UpgradeOpen();
                        rat.Add(ratr);
                        tr.AddNewlyCreatedDBObject(ratr, true);
                    }
                    Entity line = (Entity)tr.GetObject(connection.Drawing.ObjectId, OpenMode.ForWrite);
                    line.XData = new ResultBuffer(
                        new TypedValue(1001, ConstructionRegAppName),
                        new TypedValue(1000, type));
                    tr.Commit();
                }
            }
        }
    }
}
