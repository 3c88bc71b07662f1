// Part of a stand-in for AutoCAD's .NET API, not AutoCAD itself: the reader behind
// Database.DxfIn, Database.ReadDwgFile and DocumentCollection.Open. Drawings here are plain
// ASCII DXF files (pairs of lines: a group code, then its value). The subset it reads:
//
//   HEADER    $CLAYER (value under code 8) becomes the current layer.
//   TABLES    LAYER records: 2 name, 62 colour index (a negative one is taken as positive).
//             APPID records: 2 name (applications named by XData are registered anyway).
//   BLOCKS    BLOCK (2 name) ... ENDBLK: the entities between make that block definition
//             (blocks whose names start with * are skipped; the base point is taken as 0,0,0).
//   ENTITIES  the entities of model space. Every entity may have 5 handle (hex; kept when it is
//             free in the drawing, and objects made while reading get handles above the
//             file's), 8 layer (made when missing), 62 colour index, and XData from its first
//             1001 (application name, registered when missing) on: 1000/1002/1003/1005 text,
//             1004 binary as text, 1010/1011/1012/1013 with their 1020../1030.. a point,
//             1040-1042 real, 1070 16-bit and 1071 32-bit integer. Text values (codes 1, 3 and
//             1000) keep their spaces; all other values are trimmed. The types:
//               LINE        10/20/30 start, 11/21/31 end
//               LWPOLYLINE  10/20 per vertex, 38 elevation (z), 70 flag 1 = closed  -> Polyline3d
//               POLYLINE    70 flag 1 = closed, then VERTEX records (10/20/30) up to SEQEND -> Polyline3d
//               REGION      10/20/30 per boundary point (ACIS data, codes 1 and 3, is ignored)
//               3DSOLID     10/20/30 per point (ACIS data ignored)
//               MTEXT       10/20/30 location, 40 height, 3 (text chunks) and 1 (last chunk)
//               TEXT        10/20/30 position, 40 height, 1 text, 50 rotation in degrees
//               ATTDEF      as TEXT, with 2 tag
//               INSERT      2 block name, 10/20/30 position, 41/42/43 scale, 50 rotation in
//                           degrees; with 66 = 1, ATTRIB records (2 tag, 1 text, 10/20/30) up to SEQEND
//               any other   (such as an application's own type) a ProxyEntity keeping its
//                           type name (ObjectId.ObjectClass.DxfName) and every point given
//                           with codes 10..18 (and their 20../30..), in order.
//   OBJECTS   the first DICTIONARY is the named objects dictionary: its entries are 3 name
//             followed by 350 (or 360) handle of a DICTIONARY or XRECORD in the same section.
//             An XRECORD's data are all its pairs except 5, 100, 102, 330, 360 and the 280 right
//             after "100 AcDbXrecord"; each becomes a TypedValue (10/20/30 and the like as one
//             Point3d, codes 38-59, 140-149, 460-469 real, 60-79, 170-179, 270-289, 370-389,
//             400-409 short, 90-99, 420-429, 440-449 int, 160-169, 450-459 long, 290-299
//             bool, all others text).
// Sections other than these are skipped, and no log file is written. An entity's colour may
// also be a true colour, 420 = red * 65536 + green * 256 + blue (after its 62).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    internal static class DxfReader
    {
        private struct Pair
        {
            public int Code;
            public string Value;
        }

        public static void Read(Database db, string path)
        {
            var pairs = ReadPairs(path);
            // Objects made while reading (layers, applications) take handles above the file's,
            // so the entities can keep theirs.
            foreach (var pair in pairs)
            {
                long handle;
                if (pair.Code == 5 && long.TryParse(pair.Value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out handle))
                    db.ReserveHandles(handle);
            }
            string clayer = null;
            int i = 0;
            while (i < pairs.Count)
            {
                if (pairs[i].Code == 0 && pairs[i].Value == "EOF") break;
                if (pairs[i].Code != 0 || pairs[i].Value != "SECTION" || i + 1 >= pairs.Count) { i++; continue; }
                string section = pairs[i + 1].Value;
                i += 2;
                int end = i;
                while (end < pairs.Count && !(pairs[end].Code == 0 && pairs[end].Value == "ENDSEC")) end++;
                var body = pairs.GetRange(i, end - i);
                switch (section)
                {
                    case "HEADER":
                        for (int k = 0; k + 1 < body.Count; k++)
                            if (body[k].Code == 9 && body[k].Value == "$CLAYER") clayer = body[k + 1].Value;
                        break;
                    case "TABLES": ReadTables(db, Records(body)); break;
                    case "BLOCKS": ReadBlocks(db, Records(body)); break;
                    case "ENTITIES": ReadEntities(db, db.ModelSpace, Records(body)); break;
                    case "OBJECTS": ReadObjects(db, Records(body)); break;
                }
                i = end + 1;
            }
            if (clayer != null)
            {
                db.EnsureLayer(clayer);
                db.Clayer = db.LayerTable[clayer];
            }
        }

        private static List<Pair> ReadPairs(string path)
        {
            var lines = File.ReadAllLines(path);
            var pairs = new List<Pair>();
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                int code;
                if (!int.TryParse(lines[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out code))
                    throw new InvalidDataException(path + ": line " + (i + 1) + " is not a group code: " + lines[i]);
                // Text keeps its spaces; every other value is trimmed.
                string value = code == 1 || code == 3 || code == 1000 ? lines[i + 1].TrimEnd('\r') : lines[i + 1].Trim();
                if (code != 999) pairs.Add(new Pair { Code = code, Value = value });
            }
            return pairs;
        }

        /// <summary>Splits a section into records, each starting with its code 0 pair.</summary>
        private static List<List<Pair>> Records(List<Pair> body)
        {
            var records = new List<List<Pair>>();
            foreach (var pair in body)
            {
                if (pair.Code == 0) records.Add(new List<Pair>());
                if (records.Count > 0) records[records.Count - 1].Add(pair);
            }
            return records;
        }

        private static string Type(List<Pair> record) => record[0].Value;

        private static string Text(List<Pair> record, int code, string fallback = null)
        {
            foreach (var pair in record) if (pair.Code == code) return pair.Value;
            return fallback;
        }

        private static double Real(List<Pair> record, int code, double fallback = 0)
        {
            string text = Text(record, code);
            return text == null ? fallback : double.Parse(text, CultureInfo.InvariantCulture);
        }

        private static bool IsPointCode(int code) =>
            (code >= 10 && code <= 18) || (code >= 110 && code <= 112) || code == 210 || (code >= 1010 && code <= 1013);

        /// <summary>The points of code c (with c+10 and c+20 after it), in order; the pairs before XData only.</summary>
        private static List<Point3d> Points(List<Pair> record, int code, double defaultZ = 0)
        {
            var points = new List<Point3d>();
            var pairs = BeforeXData(record);
            for (int i = 0; i < pairs.Count; i++)
            {
                if (pairs[i].Code != code) continue;
                points.Add(PointAt(pairs, i, defaultZ));
            }
            return points;
        }

        private static Point3d PointAt(List<Pair> pairs, int i, double defaultZ = 0)
        {
            int code = pairs[i].Code;
            double x = double.Parse(pairs[i].Value, CultureInfo.InvariantCulture), y = 0, z = defaultZ;
            if (i + 1 < pairs.Count && pairs[i + 1].Code == code + 10)
                y = double.Parse(pairs[i + 1].Value, CultureInfo.InvariantCulture);
            if (i + 2 < pairs.Count && pairs[i + 2].Code == code + 20)
                z = double.Parse(pairs[i + 2].Value, CultureInfo.InvariantCulture);
            return new Point3d(x, y, z);
        }

        private static List<Pair> BeforeXData(List<Pair> record) => record.TakeWhile(p => p.Code != 1001).ToList();

        /// <summary>TypedValues of the pairs, a point's three codes making one Point3d.</summary>
        private static List<TypedValue> Values(List<Pair> pairs)
        {
            var values = new List<TypedValue>();
            for (int i = 0; i < pairs.Count; i++)
            {
                int code = pairs[i].Code;
                if (IsPointCode(code))
                {
                    values.Add(new TypedValue(code, PointAt(pairs, i)));
                    while (i + 1 < pairs.Count && (pairs[i + 1].Code == code + 10 || pairs[i + 1].Code == code + 20)) i++;
                    continue;
                }
                values.Add(new TypedValue(code, Value(code, pairs[i].Value)));
            }
            return values;
        }

        private static bool In(int code, int from, int to) => code >= from && code <= to;

        private static object Value(int code, string text)
        {
            var c = CultureInfo.InvariantCulture;
            if (In(code, 38, 59) || In(code, 140, 149) || In(code, 460, 469) || In(code, 1040, 1042)) return double.Parse(text, c);
            if (In(code, 60, 79) || In(code, 170, 179) || In(code, 270, 289) || In(code, 370, 389) || In(code, 400, 409) || code == 1070) return short.Parse(text, c);
            if (In(code, 90, 99) || In(code, 420, 429) || In(code, 440, 449) || code == 1071) return int.Parse(text, c);
            if (In(code, 160, 169) || In(code, 450, 459)) return long.Parse(text, c);
            if (In(code, 290, 299)) return text != "0";
            return text;
        }

        private static void ReadTables(Database db, List<List<Pair>> records)
        {
            foreach (var record in records)
            {
                if (Type(record) == "LAYER")
                {
                    string name = Text(record, 2);
                    if (name == null) continue;
                    db.EnsureLayer(name);
                    string color = Text(record, 62);
                    if (color != null)
                    {
                        var layer = (LayerTableRecord)db.LayerTable.Find(name);
                        layer.Color = Colors.Color.FromColorIndex(Colors.ColorMethod.ByAci, Math.Abs(short.Parse(color, CultureInfo.InvariantCulture)));
                    }
                }
                else if (Type(record) == "APPID" && Text(record, 2) != null)
                    db.EnsureRegApp(Text(record, 2));
            }
        }

        private static void ReadBlocks(Database db, List<List<Pair>> records)
        {
            int i = 0;
            while (i < records.Count)
            {
                if (Type(records[i]) != "BLOCK") { i++; continue; }
                string name = Text(records[i], 2, "");
                int end = i + 1;
                while (end < records.Count && Type(records[end]) != "ENDBLK") end++;
                if (!name.StartsWith("*") && name != "")
                {
                    var block = (BlockTableRecord)db.BlockTable.Find(name);
                    if (block == null) db.BlockTable.Add(block = new BlockTableRecord { Name = name });
                    ReadEntities(db, block, records.GetRange(i + 1, end - i - 1));
                }
                i = end + 1;
            }
        }

        private static void ReadEntities(Database db, BlockTableRecord owner, List<List<Pair>> records)
        {
            int i = 0;
            while (i < records.Count)
            {
                var record = records[i++];
                // The records that belong to this one (VERTEX or ATTRIB up to SEQEND).
                var followers = new List<List<Pair>>();
                if (Type(record) == "POLYLINE" || (Type(record) == "INSERT" && Text(record, 66) == "1"))
                {
                    while (i < records.Count && Type(records[i]) != "SEQEND") followers.Add(records[i++]);
                    i++;
                }
                var entity = MakeEntity(db, record, followers);

                var common = BeforeXData(record);
                string layer = Text(common, 8, "0");
                db.EnsureLayer(layer);
                entity.Layer = layer;
                string color = Text(common, 62);
                if (color != null) entity.ColorIndex = short.Parse(color, CultureInfo.InvariantCulture);
                string trueColor = Text(common, 420);
                if (trueColor != null) entity.Color = Colors.Color.FromColor(System.Drawing.Color.FromArgb(int.Parse(trueColor, CultureInfo.InvariantCulture)));
                long handle = 0;
                string handleText = Text(common, 5);
                if (handleText != null) long.TryParse(handleText, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out handle);
                owner.Append(entity, handle);

                var xdata = Values(record.SkipWhile(p => p.Code != 1001).ToList());
                if (xdata.Count > 0)
                {
                    foreach (var value in xdata)
                        if (value.TypeCode == (short)DxfCode.ExtendedDataRegAppName) db.EnsureRegApp((string)value.Value);
                    entity.XData = new ResultBuffer(xdata.ToArray());
                }
            }
        }

        private static Entity MakeEntity(Database db, List<Pair> record, List<List<Pair>> followers)
        {
            var pairs = BeforeXData(record);
            switch (Type(record))
            {
                case "LINE":
                    return new Line(Points(pairs, 10).FirstOrDefault(), Points(pairs, 11).FirstOrDefault());
                case "LWPOLYLINE":
                    return new Polyline3d(Poly3dType.SimplePoly, new Point3dCollection(Points(pairs, 10, Real(pairs, 38))),
                        (((int)Real(pairs, 70)) & 1) == 1);
                case "POLYLINE":
                    var polyline = new Polyline3d { Closed = (((int)Real(pairs, 70)) & 1) == 1 };
                    foreach (var vertex in followers.Where(f => Type(f) == "VERTEX"))
                        polyline.AddVertex(Points(vertex, 10).FirstOrDefault());
                    return polyline;
                case "REGION":
                    return new Region(Points(pairs, 10));
                case "3DSOLID":
                    return new Solid3d(Points(pairs, 10));
                case "MTEXT":
                    return new MText
                    {
                        Location = Points(pairs, 10).FirstOrDefault(),
                        TextHeight = Real(pairs, 40, 2.5),
                        Contents = string.Concat(pairs.Where(p => p.Code == 3).Select(p => p.Value)) + Text(pairs, 1, ""),
                    };
                case "TEXT":
                    return FillText(new DBText(), pairs);
                case "ATTDEF":
                    var definition = FillText(new AttributeDefinition(), pairs);
                    definition.Tag = Text(pairs, 2, "");
                    return definition;
                case "INSERT":
                    string name = Text(pairs, 2, "");
                    var block = (BlockTableRecord)db.BlockTable.Find(name);
                    if (block == null) db.BlockTable.Add(block = new BlockTableRecord { Name = name });
                    var reference = new BlockReference(Points(pairs, 10).FirstOrDefault(), block.ObjectId)
                    {
                        ScaleFactors = new Scale3d(Real(pairs, 41, 1), Real(pairs, 42, 1), Real(pairs, 43, 1)),
                        Rotation = Real(pairs, 50) * Math.PI / 180,
                    };
                    foreach (var attribute in followers.Where(f => Type(f) == "ATTRIB"))
                    {
                        var attributeReference = FillText(new AttributeReference(), attribute);
                        attributeReference.Tag = Text(attribute, 2, "");
                        attributeReference.Layer = Text(attribute, 8, "0");
                        reference.AttributeCollection.AppendAttribute(attributeReference);
                    }
                    return reference;
                default:
                    var points = new List<Point3d>();
                    for (int i = 0; i < pairs.Count; i++)
                        if (pairs[i].Code >= 10 && pairs[i].Code <= 18) points.Add(PointAt(pairs, i));
                    return new ProxyEntity(Type(record), points);
            }
        }

        private static T FillText<T>(T text, List<Pair> pairs) where T : DBText
        {
            text.Position = Points(pairs, 10).FirstOrDefault();
            text.Height = Real(pairs, 40, 2.5);
            text.TextString = Text(pairs, 1, "");
            text.Rotation = Real(pairs, 50) * Math.PI / 180;
            return text;
        }

        private static void ReadObjects(Database db, List<List<Pair>> records)
        {
            var byHandle = new Dictionary<string, List<Pair>>(StringComparer.OrdinalIgnoreCase);
            foreach (var record in records)
            {
                string handle = Text(record, 5);
                if (handle != null) byHandle[handle] = record;
            }
            var root = records.FirstOrDefault(r => Type(r) == "DICTIONARY");
            if (root != null) Fill(db.NamedObjectsDictionary, root, byHandle, new HashSet<List<Pair>> { root });
        }

        private static void Fill(DBDictionary target, List<Pair> dictionary, Dictionary<string, List<Pair>> byHandle, HashSet<List<Pair>> seen)
        {
            for (int i = 0; i + 1 < dictionary.Count; i++)
            {
                if (dictionary[i].Code != 3 || (dictionary[i + 1].Code != 350 && dictionary[i + 1].Code != 360)) continue;
                List<Pair> entry;
                if (!byHandle.TryGetValue(dictionary[i + 1].Value, out entry) || !seen.Add(entry)) continue;
                if (Type(entry) == "XRECORD")
                    target.SetAt(dictionary[i].Value, new Xrecord { Data = new ResultBuffer(Values(XrecordData(entry)).ToArray()) });
                else if (Type(entry) == "DICTIONARY")
                {
                    var child = new DBDictionary();
                    target.SetAt(dictionary[i].Value, child);
                    Fill(child, entry, byHandle, seen);
                }
            }
        }

        private static List<Pair> XrecordData(List<Pair> record)
        {
            var data = new List<Pair>();
            for (int i = 1; i < record.Count; i++)
            {
                var pair = record[i];
                if (pair.Code == 5 || pair.Code == 100 || pair.Code == 102 || pair.Code == 330 || pair.Code == 360) continue;
                if (pair.Code == 280 && record[i - 1].Code == 100 && record[i - 1].Value == "AcDbXrecord") continue;
                data.Add(pair);
            }
            return data;
        }
    }
}
