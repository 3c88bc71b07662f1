using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace FenvoLin
{
    /// <summary>
    /// Settings the busbar schema tool leaves in a drawing, kept in the Xrecord named
    /// BUSBARSCHEMA_GLOBALDATA of the named objects dictionary:
    ///   10  BasePoint (x, y, z)
    ///   1   TteAbDromus member name
    ///   40  main schema busbar height
    ///   300 handle (hex) of a busbar structure, one per busbar in schema order
    /// </summary>
    public class ProjectGlobalData
    {
        private const string XrecordName = "BUSBARSCHEMA_GLOBALDATA";

        public Point3d BasePoint { get; set; }
        public TteAbDromus TteAbDromus { get; set; }

        private double mainShemaBusbarYukseklik;
        private List<string> busbarOrder = new List<string>();

        public ProjectGlobalData()
        {
            BasePoint = Point3d.Origin;
        }

        public double GetMainShemaBusbarYukseklik()
        {
            return mainShemaBusbarYukseklik;
        }

        /// <summary>
        /// Position of the busbar in the schema order; busbars not in the order come last.
        /// </summary>
        public int GetOrderOfBusbar(BusbarStructure busbar)
        {
            int index = busbarOrder.IndexOf(busbar.Id.Handle.ToString());
            return index < 0 ? int.MaxValue : index;
        }

        public static bool ExistsBusbarShemaDataInDwg()
        {
            return GetBusbarShemaDataInDwg() != null;
        }

        /// <summary>
        /// Reads the settings from ArxManager's cached drawing; null when it has none.
        /// </summary>
        public static ProjectGlobalData GetBusbarShemaDataInDwg()
        {
            Database db = ArxManager.GetInstance()._ThisDatabase;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                DBDictionary nod = (DBDictionary)tr.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForRead);
                if (!nod.Contains(XrecordName))
                    return null;
                Xrecord xrec = (Xrecord)tr.GetObject(nod.GetAt(XrecordName), OpenMode.ForRead);
                ProjectGlobalData data = new ProjectGlobalData();
                foreach (TypedValue value in xrec.Data)
                {
                    switch (value.TypeCode)
                    {
                        case 10: data.BasePoint = (Point3d)value.Value; break;
                        case 1: data.TteAbDromus = (TteAbDromus)Enum.Parse(typeof(TteAbDromus), (string)value.Value); break;
                        case 40: data.mainShemaBusbarYukseklik = Convert.ToDouble(value.Value); break;
                        case 300: data.busbarOrder.Add((string)value.Value); break;
                    }
                }
                tr.Commit();
                return data;
            }
        }

        /// <summary>
        /// Writes the settings into ArxManager's cached drawing.
        /// </summary>
        public static void SetBusbarShemaDataInDwg(ProjectGlobalData data)
        {
            ArxManager arx = ArxManager.GetInstance();
            Write(arx._ThisDocument, arx._ThisDatabase, data);
        }

        /// <summary>
        /// Writes the given settings into the now active drawing.
        /// </summary>
        public static void RevisionUpdateData(ProjectGlobalData data)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Write(doc, doc.Database, data);
        }

        private static void Write(Document doc, Database db, ProjectGlobalData data)
        {
            ResultBuffer rb = new ResultBuffer(
                new TypedValue(10, data.BasePoint),
                new TypedValue(1, data.TteAbDromus.ToString()),
                new TypedValue(40, data.mainShemaBusbarYukseklik));
            foreach (string handle in data.busbarOrder)
                rb.Add(new TypedValue(300, handle));

            using (doc.LockDocument())
            {
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    DBDictionary nod = (DBDictionary)tr.GetObject(db.NamedObjectsDictionaryId, OpenMode.ForWrite);
                    if (nod.Contains(XrecordName))
                    {
                        Xrecord xrec = (Xrecord)tr.GetObject(nod.GetAt(XrecordName), OpenMode.ForWrite);
                        xrec.Data = rb;
                    }
                    else
                    {
                        Xrecord xrec = new Xrecord();
                        xrec.Data = rb;
                        nod.SetAt(XrecordName, xrec);
                        tr.AddNewlyCreatedDBObject(xrec, true);
                    }
                    tr.Commit();
                }
            }
        }
    }
}
