/*
 * Gives the rest of the plugin one shared object that holds an AutoCAD document, its database and
 * its editor. Its helper methods prompt the user, change the view, create, transform and erase
 * entities, import DWG and DXF files as blocks, set dynamic block properties and read busbar
 * layout values kept in the named objects dictionary. Every helper reads the three public fields
 * when it is called, so command code that switches drawings must reassign them first. Most editing
 * helpers lock the document, do their work in one transaction, commit, and then call UpdateView to
 * redraw. DrawPolyline and CreateText append through CreateDBObject, the move and rotate helpers
 * go through TransformEntity, and SetCurrentLayer goes through CreateLayer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Runtime;
using System.IO;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.ApplicationServices;

namespace FenvoLin
{
    /// <summary>
    /// After construction the three fields are plain public references. They are not bound to any
    /// document, so a helper acts on whatever they hold at call time, even if the user has since
    /// switched to another drawing.
    /// </summary>
    public class ArxManager
    {
        /// <summary>
        /// Built when the type is first used, so the constructor reads MdiActiveDocument at that
        /// moment. With no drawing open, that dereference throws and the type cannot initialize.
        /// </summary>
        public static ArxManager _Instance = new ArxManager();

        public Editor _ThisEditor;
        public Database _ThisDatabase;
        public Document _ThisDocument;
        public string _ThisLayer;

        /// <summary>
        /// Every caller gets this same instance, so a field reassigned by one command is seen by
        /// all later helper calls.
        /// </summary>
        public static ArxManager GetInstance()
        {
            return _Instance;
        }
        /// <summary>
        /// The editor, database and document all come from the MdiActiveDocument of this moment, so
        /// they start out consistent with each other.
        /// </summary>
        public ArxManager()
        {
            _ThisEditor = Application.DocumentManager.MdiActiveDocument.Editor;
            _ThisDatabase = Application.DocumentManager.MdiActiveDocument.Database;
            _ThisDocument = Application.DocumentManager.MdiActiveDocument;
        }

        //########## SEARCH METHODS ##########
        public void WriteMessage(string message)
        {
            // The transaction only wraps the editor write. Any exception is caught and dropped, so
            // a failed write prints nothing and never reaches the caller.
            try
            {
                using (Transaction tr = _ThisDatabase.TransactionManager.StartTransaction())
                {
                    _ThisEditor.WriteMessage(message);
                    tr.Commit();
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Re-prompts for an entity for as long as the pick fails with PromptStatus.Error. Every
        /// attempt after the first shows errorMessage instead of Message.
        /// </summary>
        public PromptEntityResult GetProptResult(string Message, string errorMessage)
        {
            PromptEntityOptions peo = new PromptEntityOptions(Message);
            PromptEntityResult per;
            do
            {
                per = _ThisEditor.GetEntity(peo);
                // The message is swapped after each attempt, so the first prompt shows Message and
                // each retry shows errorMessage.
                peo.Message = errorMessage;
            }
            while (per.Status == PromptStatus.Error);
            // Only Error repeats the loop. OK, Cancel and None all return, so the caller has to
            // check Status before using ObjectId.
            return per;
        }

        //########## ZOOM METHODS ##########
        public void UpdateView()
        {
            // The document lock lets this redraw run from contexts outside a command, such as a
            // form.
            using (_ThisDocument.LockDocument())
            {
                // Pending graphics are queued first and UpdateScreen then draws them. Without the
                // flush, recent edits may not appear.
                _ThisDatabase.TransactionManager.QueueForGraphicsFlush();
                _ThisEditor.UpdateScreen();
            }
        }


        /// <summary>
        /// Sets the current tiled viewport's view direction from the enum, commits, and then
        /// refreshes the viewports from the database.
        /// </summary>
        public void ChangeViewPort(ViewPortDirectionType type)
        {
            using (_ThisDocument.LockDocument())
            {
                using (Transaction acTrans = _ThisDatabase.TransactionManager.StartTransaction())
                {
                    // CurrentViewportTableRecordId is the active tiled viewport's record. It is
                    // opened for write because its view direction is about to change.
                    ViewportTableRecord vptr = (ViewportTableRecord)acTrans.GetObject(_ThisDatabase.CurrentViewportTableRecordId, OpenMode.ForWrite);
                    switch (type)
                    {
                        case ViewPortDirectionType.Plan:
                            vptr.SetViewDirection(OrthographicView.TopView);
                            break;

                        case ViewPortDirectionType.FrontElevation:
                            vptr.SetViewDirection(OrthographicView.FrontView);
                            break;

                        case ViewPortDirectionType.SideElevation:
                            vptr.SetViewDirection(OrthographicView.LeftView);
                            break;

                        // ViewDirection points from the target toward the viewer. So (-1,-1,1)
                        // looks from the −X, −Y side and from above; the other three isometric
                        // cases flip the X and Y signs.
                        case ViewPortDirectionType.SWIsometric:
                            vptr.ViewDirection = new Vector3d(-1, -1, 1);
                            break;

                        case ViewPortDirectionType.NWIsometric:
                            vptr.ViewDirection = new Vector3d(-1, 1, 1);
                            break;

                        case ViewPortDirectionType.SEIsometric:
                            vptr.ViewDirection = new Vector3d(1, -1, 1);
                            break;

                        case ViewPortDirectionType.NEIsometric:
                            vptr.ViewDirection = new Vector3d(1, 1, 1);
                            break;
                    }
                    // An enum value that no case handles still reaches this commit, and the view
                    // stays unchanged.
                    acTrans.Commit();
                }
            }
            // Called after the lock and transaction are released. It copies the changed viewport
            // record onto the screen.
            _ThisEditor.UpdateTiledViewportsFromDatabase();
        }

        public void ZoomExtents()
        {
            // Calls ZoomExtents late-bound through reflection on the COM application object. There
            // is no lock or transaction, and a failure surfaces as a reflection exception.
            object acadApplication = Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication;
            acadApplication.GetType().InvokeMember("ZoomExtents",
                                  System.Reflection.BindingFlags.InvokeMethod,
                                  null,
                                  acadApplication,
                                  null);
        }
        public void ZoomAll()
        {
            // Same late-bound pattern as ZoomExtents, invoking ZoomAll.
            object acadApplication = Autodesk.AutoCAD.ApplicationServices.Application.AcadApplication;
            acadApplication.GetType().InvokeMember("ZoomAll",
                                  System.Reflection.BindingFlags.InvokeMethod,
                                  null,
                                  acadApplication,
                                  null);
        }


        //########## CREATING OBJECT METHODS ##########
        public OperationResult CreateLayer(string LayerName, short ColorIndex = 0)
        {
            // Makes LayerName the current layer, creating it first when missing. Every outcome
            // comes back as an OperationResult instead of an exception.
            try
            {
                using (_ThisDocument.LockDocument())
                {
                    using (Transaction trans = _ThisDatabase.TransactionManager.StartTransaction())
                    {
                        LayerTable layT = (LayerTable)trans.GetObject(_ThisDatabase.LayerTableId, OpenMode.ForRead);
                        // An existing layer only becomes current. Its color is left as it is and
                        // ColorIndex is ignored.
                        if (layT.Has(LayerName))
                        {
                            _ThisDatabase.Clayer = layT[LayerName];
                            trans.Commit();
                            return new OperationResult { Message = "\nLayer Created", ResultType = OperationResultType.Success, ReturnObject = LayerName };
                        }

                        // Assert: layer with specified name does not exist yet

                        SymbolUtilityServices.ValidateSymbolName(LayerName, false);
                        // ValidateSymbolName above throws for names with characters a symbol name
                        // may not hold. The catch turns that into an Error result before anything
                        // is added.
                        LayerTableRecord ltrec = new LayerTableRecord();
                        ltrec.Name = LayerName;
                        // Colors use the AutoCAD Color Index, where the default 0 stands for
                        // ByBlock.
                        ltrec.Color = Color.FromColorIndex(ColorMethod.ByAci, ColorIndex);
                        // The table was opened for read, so it has to be upgraded before Add can
                        // write to it.
                        layT.UpgradeOpen();
                        ObjectId ltId = layT.Add(ltrec);
                        // Registering the new record lets the transaction own it and close it on
                        // commit.
                        trans.AddNewlyCreatedDBObject(ltrec, true);
                        // The new layer becomes current before the commit, so both changes land
                        // together.
                        _ThisDatabase.Clayer = ltId;
                        trans.Commit();
                        // Printed only after a successful commit, so the message never announces a
                        // layer that was rolled back.
                        _ThisEditor.WriteMessage("\nCreated layer named \"{0}\" with a color index of {1}.\n", LayerName, ColorIndex++);
                        return new OperationResult { Message = "\nLayer Created", ResultType = OperationResultType.Success, ReturnObject = LayerName };
                    }
                }
            }
            catch (System.Exception)
            {
                // Any failure on either path lands here, and the result carries no ReturnObject.
                return new OperationResult { Message = "\nLayer Created", ResultType = OperationResultType.Error };
            }
        }

        public void CreateDBObject(Entity _entity, bool add)
        {
            // Always appends to model space, even when a paper space layout is current. The entity
            // must not already be in a database, or AppendEntity throws.
            using (_ThisDocument.LockDocument())
            {
                using (Transaction trans = _ThisDatabase.TransactionManager.StartTransaction())
                {
                    // TransactionManager.GetObject opens through the top transaction, which here
                    // is trans, so the commit below covers these objects.
                    BlockTable bt = (BlockTable)_ThisDatabase.TransactionManager.GetObject(_ThisDatabase.BlockTableId, OpenMode.ForWrite);
                    BlockTableRecord modelSpaceBlock = (BlockTableRecord)_ThisDatabase.TransactionManager.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                    modelSpaceBlock.AppendEntity(_entity);
                    // add is passed straight through. With true the transaction takes ownership of
                    // the new entity and closes it on commit.
                    trans.AddNewlyCreatedDBObject(_entity, add);
                    trans.Commit();
                }
            }
            // The redraw runs after the lock is released. The passed entity now carries a valid
            // ObjectId that callers can use.
            UpdateView();
        }

        public Solid3d UnionObjects(Solid3d obj1, Solid3d obj2)
        {
            // These placeholders are replaced by the objects opened in the transaction. They are
            // returned only if an exception escapes before that, which the rethrow prevents.
            Solid3d result = new Solid3d();
            Solid3d obj = new Solid3d();
            try
            {
                using (_ThisDocument.LockDocument())
                {
                    using (Transaction trans = _ThisDatabase.TransactionManager.StartTransaction())
                    {
                        // Both solids are reopened by ObjectId, so they must already be
                        // database-resident.
                        result = (Solid3d)trans.GetObject(obj1.ObjectId, OpenMode.ForWrite);
                        obj = (Solid3d)trans.GetObject(obj2.ObjectId, OpenMode.ForWrite);
                        // BoolUnite merges obj2's volume into obj1's solid, and the result is
                        // saved by the commit below.
                        result.BooleanOperation(BooleanOperationType.BoolUnite, obj);
                        trans.Commit();
                    }
                }
                UpdateView();
            }
            catch (System.Exception)
            {
                // The usings have already released the lock and disposed the transaction when the
                // exception is rethrown.
                throw;
            }

            // The returned solid is the object opened for write in the committed transaction.
            return result;
        }

        public void RotateObject(Entity entObj, Point3d rotationVector, double angle)
        {
            // The axis runs from the world origin to rotationVector, and the rotation pivots on
            // the origin itself.
            Point3d origin = new Point3d(0, 0, 0);
            Vector3d rotate = origin.GetVectorTo(rotationVector);
            // Degrees become radians, so 90 turns into π/2.
            Matrix3d matrix = Matrix3d.Rotation(angle * Math.PI / 180, rotate, new Point3d(0, 0, 0));
            // The inverse matrix is applied, so the entity turns by the negative angle. A 90°
            // request about (0,0,1) turns it −90° about the Z axis through the origin.
            TransformEntity(entObj, matrix.Inverse());
        }

        public void ChangeColor(ObjectId Id, System.Drawing.Color color)
        {
            try
            {
                using (_ThisDocument.LockDocument())
                {
                    using (Transaction trans = _ThisDatabase.TransactionManager.StartTransaction())
                    {
                        // The entity is reopened by Id for write inside a locked transaction.
                        Entity entity = (Entity)trans.GetObject(Id, OpenMode.ForWrite);
                        // Color.FromColor builds a true-color value from the RGB of the
                        // System.Drawing color.
                        entity.Color = Autodesk.AutoCAD.Colors.Color.FromColor(color);
                        trans.Commit();
                    }
                }
                UpdateView();
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        public void EraseDBObject(Entity _entity)
        {
            using (_ThisDocument.LockDocument())
            {
                using (Transaction trans = _ThisDatabase.TransactionManager.StartTransaction())
                {
                    // The third argument opens the object even when it is already erased, so
                    // erasing twice does not fail here.
                    DBObject obj = trans.GetObject(_entity.ObjectId, OpenMode.ForWrite, true);
                    ObjectIdCollection objId = new ObjectIdCollection();
                    objId.Add(obj.Id);
                    // Database.Purge keeps in the collection only the ids that nothing else
                    // references.
                    _ThisDatabase.Purge(objId);
                    // Erase(true) marks the object erased, and the commit makes that stick.
                    obj.Erase(true);
                    trans.Commit();
                }
            }

            if (Utils.SelectObjects(new ObjectId[] { _entity.ObjectId }))
            {
            }
            UpdateView();
        }

        public Solid3d ExtrudeAlongPath(Region region, Polyline3d Path)
        {
            try
            {
                // The new solid takes the database defaults, such as the current layer and color,
                // before it is shaped.
                Solid3d acSol3D = new Solid3d();
                acSol3D.SetDatabaseDefaults();
                // The region is swept along the 3D polyline with a taper angle of 0.
                acSol3D.ExtrudeAlongPath(region, Path, 0);
                // The solid is added to model space first, and only then is the path erased.
                CreateDBObject(acSol3D, true);
                EraseDBObject(Path);
                return acSol3D;
            }
            catch (System.Exception)
            {
                // Any failure returns null. If it happens after CreateDBObject, the solid stays in
                // the drawing even though the caller gets null.
                return null;
            }
        }

        public Region GetRegion(Entity _entity)
        {
            try
            {
                DBObjectCollection curves = new DBObjectCollection();
                curves.Add(_entity);
                DBObjectCollection entitySet = new DBObjectCollection();
                // Region.CreateFromCurves builds regions from closed loops, and the results are
                // not added to any database.
                entitySet = Region.CreateFromCurves(curves);
                // Only the first region is returned.
                return entitySet[0] as Region;
            }
            catch
            {
                // An open curve, or a curve that yields no region, ends here with null.
                return null;
            }
        }

        public Point3d GetPoint(string message)
        {
            try
            {
                PromptPointResult pPtRes;
                PromptPointOptions pPtOpts = new PromptPointOptions(message);
                pPtRes = _ThisEditor.GetPoint(pPtOpts);
                Point3d PointResult = pPtRes.Value;

                // A cancelled prompt yields the origin, and so does an exception. Callers cannot
                // tell either from a real pick at (0,0,0).
                if (pPtRes.Status == PromptStatus.Cancel)
                    return new Point3d(0, 0, 0);
                // Statuses other than Cancel, such as None, fall through and return Value as it
                // stands.
                return PointResult;
            }
            catch (System.Exception)
            {
                return new Point3d(0, 0, 0);
            }
        }

        public OutboxReturnObject GetPolylinePoints()
        {
            using (_ThisDocument.LockDocument())
            {
                using (Transaction acTrans = _ThisDatabase.TransactionManager.StartTransaction())
                {
                    try
                    {
                        OutboxReturnObject result = new OutboxReturnObject();
                        Point3dCollection vertexs = new Point3dCollection();
                        BlockTableRecord btr = (BlockTableRecord)acTrans.GetObject(_ThisDatabase.CurrentSpaceId, OpenMode.ForWrite);
                        PromptEntityOptions peo = new PromptEntityOptions("\nSelect Polyline");
                        peo.SetRejectMessage("\nSelected object might be of type polyline only");
                        // false means only exact Polyline3d objects are accepted, not derived
                        // types.
                        peo.AddAllowedClass(typeof(Polyline3d), false);
                        PromptEntityResult per = _ThisEditor.GetEntity(peo);

                        if (per.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
                        {
                            Polyline3d poly = acTrans.GetObject(per.ObjectId, OpenMode.ForRead) as Polyline3d;
                            if (poly != null)
                            {
                                // Enumerating a Polyline3d yields its vertex ids. Each one opens
                                // through the top transaction to read its Position.
                                foreach (ObjectId id in poly)
                                {
                                    vertexs.Add(((PolylineVertex3d)id.GetObject(OpenMode.ForRead)).Position);
                                }
                                result.Polyline = poly;
                                result.Collection = vertexs;
                            }
                        }
                        // When the prompt is not OK, or the object is not a Polyline3d, the result
                        // keeps its default Polyline and Collection.
                        return result;
                    }
                    catch (System.Exception)
                    {
                        // Any exception returns a fresh default result. The transaction is then
                        // disposed without a commit.
                        return new OutboxReturnObject();
                    }
                }

            }
        }
        public void ExecuteCommand(string command)
        {
            // A newline is appended so the string runs as an entered command. SendStringToExecute
            // only queues it, and it runs after the current command returns.
            _ThisDocument.SendStringToExecute(command + "\n", true, false, true);
        }

        public Region CreateRegionFromVertices(DBObject pline)
        {
            DBObjectCollection curves = new DBObjectCollection();
            curves.Add(pline);
            DBObjectCollection entitySet = new DBObjectCollection();
            // Unlike GetRegion, nothing is caught here. A curve that forms no region makes
            // entitySet[0] throw to the caller.
            entitySet = Region.CreateFromCurves(curves);
            Region result = entitySet[0] as Region;

            return result;
        }
        public Polyline3d DrawPolyline(Point3dCollection _vertices)
        {
            // An open simple 3D polyline through the given points, added to model space through
            // the shared instance.
            Polyline3d points = new Polyline3d(Poly3dType.SimplePoly, _vertices, false);
            ArxManager.GetInstance().CreateDBObject(points, true);
            return points;
        }
        public void TransformEntity(Entity ent, Matrix3d matrix)
        {
            try
            {
                using (_ThisDocument.LockDocument())
                {
                    using (Transaction trans = _ThisDatabase.TransactionManager.StartTransaction())
                    {
                        // The entity is reopened by ObjectId, so the instance passed in must be
                        // database-resident.
                        Entity acEnt = (Entity)trans.GetObject(ent.ObjectId, OpenMode.ForWrite);
                        using (acEnt)
                        {
                            // Disposing acEnt inside the transaction only releases the wrapper the
                            // transaction opened, and the commit still saves the transform.
                            acEnt.TransformBy(matrix);
                        }
                        trans.Commit();
                    }
                }
                UpdateView();
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        public void ExplodeObject(Entity ent)
        {
            try
            {
                using (_ThisDocument.LockDocument())
                {
                    using (Transaction trans = _ThisDatabase.TransactionManager.StartTransaction())
                    {

                        DBObjectCollection explodeCollection = new DBObjectCollection();
                        // The entity is opened for write and passed with a new collection to
                        // Explode. Any exception is rethrown after the lock and transaction are
                        // released.
                        Entity acEnt = (Entity)trans.GetObject(ent.ObjectId, OpenMode.ForWrite);
                        using (acEnt)
                        {
                            acEnt.Explode(explodeCollection);
                        }
                        trans.Commit();
                    }
                }
                UpdateView();
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        public void MoveObject(Entity obj, Point3d fromPoint, Point3d toPoint)
        {
            // The vector runs from fromPoint to toPoint. Moving from (0,0,0) to (10,5,0) shifts
            // the entity by (10,5,0).
            Vector3d v = fromPoint.GetVectorTo(toPoint);
            TransformEntity(obj, Matrix3d.Displacement(v));
        }

        public void RotateObjectByMainBox(Entity obj, MainBox3D mainbox)
        {
            // The inverse of the box's matrix is applied, which undoes that matrix's placement on
            // the entity.
            TransformEntity(obj, mainbox.GetMatrix().Inverse());
        }

        public ObjectId SelectLastObjectId()
        {
            ObjectId id = ObjectId.Null;

            // SelectLast picks the most recently added visible entity.
            PromptSelectionResult result = _ThisEditor.SelectLast();

            // An id comes back only when exactly one object is selected. Otherwise the result is
            // ObjectId.Null.
            if (result.Value != null && result.Value.Count == 1)
                id = result.Value[0].ObjectId;

            return id;
        }

        public DBObject SelectObjectByManuel(string commandMessage, bool forErase = false)
        {
            try
            {
                DBObject dBObject = null;
                PromptResult promptResult = _ThisEditor.GetString("\n{0}".FormatWith(commandMessage));
                if (promptResult.Status == PromptStatus.OK)
                {
                    // The typed text is read as a hexadecimal handle, so "2A" becomes 42. Text
                    // that is not hex throws FormatException and reaches the catch.
                    long handleInt64 = Convert.ToInt64(promptResult.StringResult, 16);
                    Handle acHand = new Handle(handleInt64);
                    // false means no id is created when the handle is unknown.
                    ObjectId objId = _ThisDatabase.GetObjectId(false, acHand, 0);
                    // No document lock is taken here. The object is opened for write and committed
                    // even when forErase is false.
                    using (Transaction trans = _ThisDocument.TransactionManager.StartTransaction())
                    {
                        dBObject = trans.GetObject(objId, OpenMode.ForWrite);
                        if (forErase)
                            dBObject.Erase();
                        trans.Commit();
                    }
                }
                return dBObject;
            }
            catch (System.Exception exception)
            {
                // The exception is printed to the command line and null is returned.
                _ThisEditor.WriteMessage("Exception: " + exception);
                return null;
            }
        }

        public Entity ImportFile(string FileName, Point3d MovePoint, Matrix3d ObjectMatrix, double Rotation = 0)
        {
            Entity finalEnt = null;
            using (_ThisDocument.LockDocument())
            {
                // The block name is the file name after the last backslash, with its last four
                // characters cut. C:\lib\Panel.dwg gives Panel, which assumes a three-letter
                // extension.
                string blockName = FileName.Remove(0, FileName.LastIndexOf("\\") + 1);
                blockName = blockName.Substring(0, blockName.Length - 4);
                ObjectId blkRecId = ObjectId.Null;

                using (Database sourceDb = new Database(false, true))
                {

                    // The extension checks are case-sensitive, so a file ending in .DWG matches
                    // neither branch and sourceDb stays empty.
                    if (FileName.LastIndexOf(".dwg") > 0)
                    {
                        sourceDb.ReadDwgFile(FileName, FileShare.Read, true, "");
                    }
                    else if (FileName.LastIndexOf(".dxf") > 0)
                    {
                        // The DXF import writes its log to log.txt under the user application data
                        // folder.
                        sourceDb.DxfIn(FileName, Util.GetUserApplicationDataFolderPath() + @"log.txt");
                    }

                    Transaction tr = _ThisDocument.TransactionManager.StartTransaction();
                    using (tr)
                    {
                        BlockTable bt;
                        bt = (BlockTable)tr.GetObject(_ThisDatabase.BlockTableId, OpenMode.ForRead, false);

                        // Copies the source drawing's model space into a block definition named
                        // blockName. With true, the source database is left unchanged.
                        blkRecId = _ThisDatabase.Insert(blockName, sourceDb, true);

                        bt.UpgradeOpen();
                        // blkRecId is opened through the top transaction tr, and the block is
                        // renamed to blockName.
                        BlockTableRecord block = (BlockTableRecord)blkRecId.GetObject(OpenMode.ForRead, false);
                        block.UpgradeOpen();
                        block.Name = blockName;
                        block.DowngradeOpen();

                        // The reference goes into whichever space is current, not always model
                        // space.
                        BlockTableRecord blockTableRecordCurrentSpace = (BlockTableRecord)_ThisDatabase.CurrentSpaceId.GetObject(OpenMode.ForWrite);

                        using (blockTableRecordCurrentSpace)
                        {
                            BlockReference blockReference = new BlockReference(MovePoint, blkRecId);
                            using (blockReference)
                            {
                                // The identity transform and unit scale leave the reference
                                // exactly at MovePoint.
                                blockReference.TransformBy(Matrix3d.Identity);
                                blockReference.ScaleFactors = new Scale3d(1, 1, 1);
                                blockTableRecordCurrentSpace.AppendEntity(blockReference);
                                tr.AddNewlyCreatedDBObject(blockReference, true);
                                using (BlockTableRecord blockTableRecord = (BlockTableRecord)blockReference.BlockTableRecord.GetObject(OpenMode.ForRead))
                                {
                                    AttributeCollection attCol = blockReference.AttributeCollection;

                                    foreach (ObjectId value in blockTableRecord)
                                    {
                                        // Each entity of the block definition itself is opened for
                                        // write and transformed. So every reference to this
                                        // definition sees ObjectMatrix, and finalEnt ends as the
                                        // last entity listed, or null for an empty definition.
                                        finalEnt = (Entity)value.GetObject(OpenMode.ForWrite);

                                        finalEnt.TransformBy(ObjectMatrix);

                                        AttributeDefinition attDef = finalEnt as AttributeDefinition;

                                        // For each attribute definition, a matching
                                        // AttributeReference is placed through the reference's
                                        // BlockTransform and copies the alignment, rotation, tag
                                        // and field length.
                                        if (attDef != null)
                                        {
                                            AttributeReference attRef = new AttributeReference();
                                            attRef.SetPropertiesFrom(attDef);
                                            attRef.Visible = attDef.Visible;
                                            attRef.SetAttributeFromBlock(attDef, blockReference.BlockTransform);
                                            attRef.HorizontalMode = attDef.HorizontalMode;
                                            attRef.VerticalMode = attDef.VerticalMode;
                                            attRef.Rotation = attDef.Rotation;
                                            attRef.Tag = attDef.Tag;
                                            attRef.FieldLength = attDef.FieldLength;
                                            attRef.AdjustAlignment(_ThisDatabase);
                                            // The attribute is appended to the reference before
                                            // the transaction registers it.
                                            attCol.AppendAttribute(attRef);
                                            tr.AddNewlyCreatedDBObject(attRef, true);
                                        }
                                    }
                                }
                                blockReference.DowngradeOpen();
                            }
                        }
                        block.DowngradeOpen();
                        bt.DowngradeOpen();
                        // Regen runs before the commit, so the new reference and attributes are
                        // drawn.
                        _ThisEditor.Regen();
                        tr.Commit();
                    }
                }
            }
            return finalEnt;
        }

        public Entity ImportDxfAsEntity(string FileName)
        {
            Entity resultEnt = null;
            using (_ThisDocument.LockDocument())
            {
                using (Database sourceDb = new Database(false, true))
                {
                    sourceDb.DxfIn(FileName, Util.GetUserApplicationDataFolderPath() + @"log.txt");
                    // The DXF content always becomes a block definition named "xref".
                    ObjectId newBlock = _ThisDatabase.Insert("xref", sourceDb, true);
                    using (Transaction myT = _ThisDatabase.TransactionManager.StartTransaction())
                    {
                        BlockTableRecord btr = (BlockTableRecord)myT.GetObject(newBlock, OpenMode.ForWrite);
                        // Opening each entity for write leaves resultEnt on the last one in the
                        // definition. It lives inside the block definition, and no reference is
                        // created.
                        foreach (ObjectId i in btr)
                        {
                            resultEnt = (Entity)myT.GetObject(i, OpenMode.ForWrite);
                        }
                        myT.Commit();
                    }
                }
            }
            return resultEnt;
        }

        public DBObject ImportDxfAsBlock(string FileName, Point3d InsertionPoint, Matrix3d InsertionMatrix, double Rotation = 0)
        {
            DBObject resultEnt = null;
            ObjectId blockId = ObjectId.Null;

            using (_ThisDocument.LockDocument())
            {
                using (Database sourceDb = new Database(false, true))
                {
                    // The DXF is read into a side database, which is disposed once this block
                    // ends. Its contents are then inserted as a block named after the file without
                    // its extension.
                    sourceDb.DxfIn(FileName, Util.GetUserApplicationDataFolderPath() + @"log.txt");
                    //Insert the block into the current database 
                    blockId = _ThisDatabase.Insert(Path.GetFileNameWithoutExtension(FileName), sourceDb, true);

                    using (Transaction myT = _ThisDatabase.TransactionManager.StartTransaction())
                    {
                        BlockTable bt = (BlockTable)myT.GetObject(_ThisDatabase.BlockTableId, OpenMode.ForRead);
                        // This reference always goes into model space.
                        BlockTableRecord btr = (BlockTableRecord)myT.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                        using (btr)
                        {
                            // Add a block reference to model space
                            using (BlockReference acBlkRef = new BlockReference(InsertionPoint, blockId))
                            {
                                // InsertionMatrix is applied first. Then the layer is forced to
                                // "0" and Rotation in radians is set, which replaces any rotation
                                // the matrix gave. So the default 0 leaves the reference
                                // unrotated.
                                acBlkRef.TransformBy(InsertionMatrix);
                                acBlkRef.Layer = "0";
                                acBlkRef.Rotation = Rotation;
                                btr.AppendEntity(acBlkRef);
                                myT.AddNewlyCreatedDBObject(acBlkRef, true);

                                // List entities in the block                
                                using (BlockTableRecord blockTableRecord = (BlockTableRecord)acBlkRef.BlockTableRecord.GetObject(OpenMode.ForRead))
                                {
                                    // resultEnt ends as the last entity of the block definition,
                                    // opened for read. No attribute references are made.
                                    foreach (ObjectId objectId in blockTableRecord)
                                    {
                                        resultEnt = objectId.GetObject(OpenMode.ForRead);
                                    }
                                }
                            }
                        }
                        myT.Commit();
                    }
                }
            }
            return resultEnt;
        }

        public Entity ImportDrawingAsBlock(string sourceDrawing, Point3d InsertionPoint)
        {
            Entity finalEnt = null;
            using (_ThisDocument.LockDocument())
            {
                string blockName = sourceDrawing.Remove(0, sourceDrawing.LastIndexOf("\\") + 1);
                // A number from Util.GetRandom(0, 1000) is appended to the name, so Panel.dwg can
                // become Panel417.
                blockName = blockName.Substring(0, blockName.Length - 4) + Util.GetRandom(0, 1000);

                ObjectId blkRecId = ObjectId.Null;

                using (Database sourceDb = new Database(false, true))
                {

                    if (sourceDrawing.LastIndexOf(".dwg") > 0)
                    {
                        sourceDb.ReadDwgFile(sourceDrawing, FileShare.Read, true, "");
                    }
                    else if (sourceDrawing.LastIndexOf(".dxf") > 0)
                    {
                        sourceDb.DxfIn(sourceDrawing, Util.GetUserApplicationDataFolderPath() + @"log.txt");
                    }

                    Transaction tr = _ThisDocument.TransactionManager.StartTransaction();
                    using (tr)
                    {
                        BlockTable bt;
                        bt = (BlockTable)tr.GetObject(_ThisDatabase.BlockTableId, OpenMode.ForRead);

                        blkRecId = _ThisDatabase.Insert(blockName, sourceDb, true);

                        bt.UpgradeOpen();
                        BlockTableRecord block = (BlockTableRecord)blkRecId.GetObject(OpenMode.ForRead);
                        block.UpgradeOpen();
                        block.Name = blockName;
                        block.DowngradeOpen();

                        BlockTableRecord blockTableRecordCurrentSpace = (BlockTableRecord)_ThisDatabase.CurrentSpaceId.GetObject(OpenMode.ForWrite);

                        using (blockTableRecordCurrentSpace)
                        {
                            BlockReference blockReference = new BlockReference(InsertionPoint, blkRecId);
                            using (blockReference)
                            {
                                blockReference.TransformBy(Matrix3d.Identity);
                                blockReference.ScaleFactors = new Scale3d(1, 1, 1);
                                blockTableRecordCurrentSpace.AppendEntity(blockReference);
                                tr.AddNewlyCreatedDBObject(blockReference, true);
                                // The definition is opened for write, but its entities are not
                                // transformed here, unlike in ImportFile.
                                using (BlockTableRecord blockTableRecord = (BlockTableRecord)blockReference.BlockTableRecord.GetObject(OpenMode.ForWrite))
                                {
                                    AttributeCollection attCol = blockReference.AttributeCollection;

                                    // finalEnt ends as the last entity in the definition.
                                    // Attribute definitions get references the same way as in
                                    // ImportFile.
                                    foreach (ObjectId value in blockTableRecord)
                                    {
                                        finalEnt = (Entity)value.GetObject(OpenMode.ForWrite);

                                        AttributeDefinition attDef = finalEnt as AttributeDefinition;

                                        if (attDef != null)
                                        {

                                            AttributeReference attRef = new AttributeReference();
                                            attRef.SetPropertiesFrom(attDef);
                                            attRef.Visible = attDef.Visible;
                                            attRef.SetAttributeFromBlock(attDef, blockReference.BlockTransform);
                                            attRef.HorizontalMode = attDef.HorizontalMode;
                                            attRef.VerticalMode = attDef.VerticalMode;
                                            attRef.Rotation = attDef.Rotation;
                                            attRef.Tag = attDef.Tag;
                                            attRef.FieldLength = attDef.FieldLength;
                                            attRef.AdjustAlignment(_ThisDatabase);
                                            attCol.AppendAttribute(attRef);
                                            tr.AddNewlyCreatedDBObject(attRef, true);
                                        }
                                    }
                                }
                                blockReference.DowngradeOpen();
                            }
                        }
                        block.DowngradeOpen();
                        bt.DowngradeOpen();
                        _ThisEditor.Regen();
                        tr.Commit();
                    }
                }
            }
            return finalEnt;
        }

        public BlockReference CreateBlockReferenceInCurrentSpace(string blockName, Point3d InsertionPoint)
        {
            using (_ThisDocument.LockDocument())
            {
                using (Transaction trans = _ThisDatabase.TransactionManager.StartTransaction())
                {
                    BlockTable bt = (BlockTable)trans.GetObject(_ThisDatabase.BlockTableId, OpenMode.ForRead);

                    // With no such definition, a message is printed and null is returned. The
                    // transaction is disposed without a commit.
                    if (!bt.Has(blockName))
                    {
                        _ThisEditor.WriteMessage("Block definition for " + blockName + " does not exists for CreateBlockReferenceInCurrentSpace() .\n Aborting...");
                        return null;
                    }
                    // This message prints on the success path, before the reference is created.
                    _ThisEditor.WriteMessage("Block " + blockName + " already exists.\n Attempting to create block reference...");

                    BlockTableRecord cs = (BlockTableRecord)_ThisDatabase.CurrentSpaceId.GetObject(
                                                                      OpenMode.ForWrite);
                    BlockTableRecord blockDef = (BlockTableRecord)trans.GetObject(bt[blockName],
                                                                      OpenMode.ForRead);

                    ObjectId ObjId = blockDef.ObjectId;
                    BlockReference blockReference = new BlockReference(InsertionPoint, ObjId);
                    // The identity transform and unit scale keep the reference at InsertionPoint
                    // with no scaling.
                    blockReference.TransformBy(Matrix3d.Identity);
                    blockReference.ScaleFactors = new Scale3d(1, 1, 1);

                    cs.AppendEntity(blockReference);
                    trans.AddNewlyCreatedDBObject(blockReference, true);

                    // Regen runs before the commit, so the new reference is drawn.
                    _ThisEditor.Regen();

                    blockDef.Dispose();
                    bt.Dispose();
                    cs.Dispose();

                    trans.Commit();
                    trans.Dispose();

                    // The returned reference was added through the committed transaction, so it
                    // has a valid ObjectId.
                    return blockReference;
                }
            }
        }

        public void ImportDynamicBlock(string dynamicBlockDWGPath, Point3d BasePoint, Hashtable dynamicBlockProperties, Hashtable dynamicBlockAttributes)
        {
            using (_ThisDocument.LockDocument())
            {
                // C:\lib\Door.dwg becomes Door. Everything from the last ".dwg" on is cut, so the
                // path must contain .dwg in lowercase.
                string blockName = dynamicBlockDWGPath.Remove(0, dynamicBlockDWGPath.LastIndexOf("\\") + 1);
                blockName = blockName.Remove(blockName.LastIndexOf(".dwg"));
                ObjectId blkRecId = ObjectId.Null;

                using (Database sourceDb = new Database(false, true))
                {
                    // The source DWG is read even when the definition already exists and will not
                    // be inserted.
                    sourceDb.ReadDwgFile(dynamicBlockDWGPath, FileShare.Read, true, "");

                    Transaction tr = _ThisDocument.TransactionManager.StartTransaction();
                    using (tr)
                    {
                        BlockTable bt;
                        bt = (BlockTable)tr.GetObject(_ThisDatabase.BlockTableId, OpenMode.ForRead);

                        // An existing definition is reused as is. Otherwise the else branch
                        // inserts it from the file first.
                        if (bt.Has(blockName))
                        {
                            BlockTableRecord blockTableRecord;
                            blockTableRecord = (BlockTableRecord)_ThisDatabase.CurrentSpaceId.GetObject(OpenMode.ForWrite);

                            using (blockTableRecord)
                            {
                                BlockTableRecord block = (BlockTableRecord)tr.GetObject(bt[blockName], OpenMode.ForRead);
                                blkRecId = block.ObjectId;

                                using (BlockReference blockReference = new BlockReference(BasePoint, blkRecId))
                                {
                                    // Unit scale is set before appending, and only on this path.
                                    blockReference.ScaleFactors = new Scale3d(1, 1, 1);
                                    blockTableRecord.AppendEntity(blockReference);

                                    tr.AddNewlyCreatedDBObject(blockReference, true);

                                    if (blockReference != null && blockReference.IsDynamicBlock)
                                    {
                                        DynamicBlockReferencePropertyCollection dynPropCollec = blockReference.DynamicBlockReferencePropertyCollection;
                                        foreach (DynamicBlockReferenceProperty prop in dynPropCollec)
                                        {
                                            // Hashtable keys must match PropertyName exactly, case
                                            // included. Each value is assigned as stored, so its
                                            // type must suit the property.
                                            if (dynamicBlockProperties.ContainsKey(prop.PropertyName.ToString()))
                                            {
                                                prop.Value = dynamicBlockProperties[prop.PropertyName];
                                            }
                                        }
                                        // After the properties change, Position is reset to
                                        // BasePoint.
                                        blockReference.Position = BasePoint;
                                    }

                                    using (BlockTableRecord blockReferenceBlockTableRecord = (BlockTableRecord)blockReference.BlockTableRecord.GetObject(OpenMode.ForRead))
                                    {

                                        AttributeCollection attCol = blockReference.AttributeCollection;

                                        foreach (ObjectId value in blockReferenceBlockTableRecord)
                                        {
                                            Entity ent = (Entity)value.GetObject(OpenMode.ForRead);
                                            AttributeDefinition attDef = ent as AttributeDefinition;

                                            if (attDef != null)
                                            {
                                                AttributeReference attRef = new AttributeReference();
                                                attRef.SetPropertiesFrom(attDef);
                                                attRef.Visible = attDef.Visible;
                                                attRef.SetAttributeFromBlock(attDef, blockReference.BlockTransform);
                                                attRef.HorizontalMode = attDef.HorizontalMode;
                                                attRef.VerticalMode = attDef.VerticalMode;
                                                attRef.Rotation = attDef.Rotation;
                                                // On top of SetAttributeFromBlock, the position is
                                                // offset by BasePoint. A definition at (5,0,0) with
                                                // BasePoint (100,50,0) ends at (105,50,0).
                                                attRef.Position = attDef.Position + BasePoint.GetAsVector();
                                                attRef.Tag = attDef.Tag;
                                                attRef.FieldLength = attDef.FieldLength;
                                                attRef.AdjustAlignment(_ThisDatabase);

                                                attCol.AppendAttribute(attRef);

                                                // A value for this tag from dynamicBlockAttributes
                                                // replaces the text, and ToString makes any value
                                                // type fit. Without one, the definition's default
                                                // text is used.
                                                if (dynamicBlockAttributes.ContainsKey(attRef.Tag))
                                                {
                                                    attRef.TextString = dynamicBlockAttributes[attRef.Tag].ToString();
                                                }
                                                else
                                                { attRef.TextString = attDef.TextString; }

                                                tr.AddNewlyCreatedDBObject(attRef, true);
                                            }
                                        }
                                    }

                                    // This path commits and regenerates on its own and then
                                    // returns, so the DowngradeOpen, Regen and commit at the end
                                    // run only for new definitions.
                                    tr.Commit();
                                    _ThisEditor.Regen();
                                }
                            }
                            return;
                        }
                        else
                        {
                            // false lets the insert consume the side database, which is disposed
                            // after this block anyway.
                            blkRecId = _ThisDatabase.Insert(blockName, sourceDb, false);

                            bt.UpgradeOpen();
                            BlockTableRecord block = (BlockTableRecord)blkRecId.GetObject(OpenMode.ForRead);
                            block.UpgradeOpen();
                            block.Name = blockName;
                            block.DowngradeOpen();

                            BlockTableRecord blockTableRecord;
                            blockTableRecord = (BlockTableRecord)_ThisDatabase.CurrentSpaceId.GetObject(OpenMode.ForWrite);

                            using (blockTableRecord)
                            {
                                using (BlockReference blockReference = new BlockReference(BasePoint, blkRecId))
                                {
                                    blockTableRecord.AppendEntity(blockReference);
                                    tr.AddNewlyCreatedDBObject(blockReference, true);
                                    // From here on the steps match the existing-definition path,
                                    // except that ScaleFactors is not set.
                                    if (blockReference != null && blockReference.IsDynamicBlock)
                                    {
                                        DynamicBlockReferencePropertyCollection dynPropCollec = blockReference.DynamicBlockReferencePropertyCollection;
                                        foreach (DynamicBlockReferenceProperty prop in dynPropCollec)
                                        {
                                            if (dynamicBlockProperties.ContainsKey(prop.PropertyName))
                                            {
                                                prop.Value = dynamicBlockProperties[prop.PropertyName];
                                            }
                                        }
                                        blockReference.Position = BasePoint;
                                    }

                                    using (BlockTableRecord blockReferenceBlockTableRecord = (BlockTableRecord)blockReference.BlockTableRecord.GetObject(OpenMode.ForRead))
                                    {
                                        AttributeCollection attCol = blockReference.AttributeCollection;

                                        foreach (ObjectId value in blockReferenceBlockTableRecord)
                                        {
                                            Entity ent = (Entity)value.GetObject(OpenMode.ForRead);
                                            AttributeDefinition attDef = ent as AttributeDefinition;

                                            if (attDef != null)
                                            {
                                                AttributeReference attRef = new AttributeReference();
                                                attRef.SetPropertiesFrom(attDef);
                                                attRef.Visible = attDef.Visible;
                                                attRef.SetAttributeFromBlock(attDef, blockReference.BlockTransform);
                                                attRef.HorizontalMode = attDef.HorizontalMode;
                                                attRef.VerticalMode = attDef.VerticalMode;
                                                attRef.Rotation = attDef.Rotation;
                                                attRef.Position = attDef.Position + BasePoint.GetAsVector();
                                                attRef.Tag = attDef.Tag;
                                                attRef.FieldLength = attDef.FieldLength;
                                                attRef.TextString = attDef.TextString;
                                                attRef.AdjustAlignment(_ThisDatabase);

                                                attCol.AppendAttribute(attRef);

                                                if (dynamicBlockAttributes.ContainsKey(attRef.Tag))
                                                {
                                                    attRef.TextString = dynamicBlockAttributes[attRef.Tag].ToString();
                                                }else{
                                                    attRef.TextString = attDef.TextString;
                                                }
                                                tr.AddNewlyCreatedDBObject(attRef, true);
                                            }
                                        }
                                    }
                                }
                            }
                            // The block and block table are downgraded back to read before the
                            // final regen and commit.
                            block.DowngradeOpen();
                        }
                        bt.DowngradeOpen();
                        _ThisEditor.Regen();
                        tr.Commit();
                    }
                }
            }
        }

        private void SetDynamicBlockCustomProp(ObjectId BlockID, string propName, string propValue)
        {
            Transaction trans = _ThisDocument.TransactionManager.StartTransaction();
            // BlockID is opened for write through the transaction just started. It must be a
            // BlockReference, or the cast throws.
            BlockReference blockref = (BlockReference)BlockID.GetObject(OpenMode.ForWrite);
            if (blockref.IsDynamicBlock)
            {
                DynamicBlockReferencePropertyCollection pc = blockref.DynamicBlockReferencePropertyCollection;
                foreach (DynamicBlockReferenceProperty prop in pc)
                {
                    // Names are compared in upper case, so "width" matches "Width". Every matching
                    // property receives propValue as a string.
                    if (prop.PropertyName.ToUpper() == propName.ToUpper())
                    {
                        prop.Value = propValue;
                    }
                }
            }
            trans.Commit();
            trans.Dispose();
        }

        public MText CreateText(string text, Point3d loc, double fontSize = 18)
        {
            MText mtext = new MText();
            // The height defaults to 18 drawing units. The text is appended to model space through
            // CreateDBObject.
            mtext.TextHeight = fontSize;
            mtext.Location = loc;
            mtext.Contents = text;
            ArxManager.GetInstance().CreateDBObject(mtext, true);
            return mtext;
        }

        public void ShadowObjectMove(string text)
        {
            ObjectId mtId;
            Point3d mtLoc = Point3d.Origin;
            using (_ThisDocument.LockDocument())
            using (Transaction trans = _ThisDatabase.TransactionManager.StartTransaction())
            {
                // Create a new MText object
                MText mt = new MText();
                mt.Location = mtLoc;
                // In MText codes, \P starts a new paragraph and {\C1;…} colors the enclosed text
                // with color index 1, up to 6 here.
                mt.Contents = "Some text in the default colour..." +
                              "\\P" +
                              "{\\C1;Something red}" +
                              "\\P" +
                              "{\\C2;Something yellow}" +
                              "\\P" +
                              "{\\C3;And} " +
                              "{\\C4;something} " +
                              "{\\C5;multi-}" +
                              "{\\C6;coloured}" +
                              "\\P";

                // Open the block table for read
                BlockTable bt = (BlockTable)trans.GetObject(_ThisDatabase.BlockTableId, OpenMode.ForRead);

                // Open the model space block table record for update
                BlockTableRecord btr = (BlockTableRecord)trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);

                // Add the MText object to model space
                mtId = btr.AppendEntity(mt);
                trans.AddNewlyCreatedDBObject(mt, true);

                // SelectLast picks the MText just appended, which becomes the object dragged
                // below.
                var ss = _ThisEditor.SelectLast();
                if (ss.Status == PromptStatus.OK)
                {
                    var pPtRes = _ThisEditor.Drag(ss.Value, "\nSelect text location: ", (Point3d pt, ref Matrix3d mat) =>
                    {
                        // mtLoc stays at the origin, so each sample shifts the text by the vector
                        // from the origin to the cursor. The cursor at (50,20,0) gives a
                        // displacement of (50,20,0).
                        if (mtLoc == pt)
                            return Autodesk.AutoCAD.EditorInput.SamplerStatus.NoChange;
                        mat = Matrix3d.Displacement(mtLoc.GetVectorTo(pt));
                        return Autodesk.AutoCAD.EditorInput.SamplerStatus.OK;
                    });
                    // Only an accepted drag moves the text and commits. On cancel the transaction
                    // is disposed unsaved, and the MText is not kept.
                    if (pPtRes.Status == PromptStatus.OK)
                    {
                        Matrix3d mat = Matrix3d.Displacement(mtLoc.GetVectorTo(pPtRes.Value));
                        mt.TransformBy(mat);
                        trans.Commit();
                    }
                }
            }
        }

        //########## BUSBAR SCHEMA METHODS ##########
        /// <summary>
        /// Reads a named height from the layout data of the drawing: the Xrecord
        /// BUSBARSCHEMA_LAYOUTDATA of the named objects dictionary, holding pairs of (1 name, 40 value).
        /// Null when the record or the name is missing.
        /// </summary>
        public double? GetPropertyValueFromLayoutData(string name)
        {
            using (Transaction tr = _ThisDatabase.TransactionManager.StartTransaction())
            {
                DBDictionary nod = (DBDictionary)tr.GetObject(_ThisDatabase.NamedObjectsDictionaryId, OpenMode.ForRead);
                // Returning from inside the using disposes the read-only transaction without a
                // commit.
                if (!nod.Contains("BUSBARSCHEMA_LAYOUTDATA"))
                    return null;
                Xrecord xrec = (Xrecord)tr.GetObject(nod.GetAt("BUSBARSCHEMA_LAYOUTDATA"), OpenMode.ForRead);
                TypedValue[] values = xrec.Data.AsArray();
                // i + 1 < Length keeps the pair read inside the array. The first matching pair
                // wins.
                for (int i = 0; i + 1 < values.Length; i++)
                {
                    // For example, the pairs (1,"H"),(40,250.0) return 250 for the name "H". A
                    // name with no code-40 value right after it is passed over.
                    if (values[i].TypeCode == 1 && (string)values[i].Value == name && values[i + 1].TypeCode == 40)
                        return Convert.ToDouble(values[i + 1].Value);
                }
                return null;
            }
        }

        /// <summary>
        /// Lists the layers of the database in a dialog and returns the chosen name; the current
        /// layer's name when the dialog is cancelled.
        /// </summary>
        public string GetLayerNameFromForm(Database db)
        {
            List<string> names = new List<string>();
            string current;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                LayerTable layT = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
                // The names are gathered in table order, and the current layer's name is read in
                // the same transaction.
                foreach (ObjectId id in layT)
                    names.Add(((LayerTableRecord)tr.GetObject(id, OpenMode.ForRead)).Name);
                current = ((LayerTableRecord)tr.GetObject(db.Clayer, OpenMode.ForRead)).Name;
                // The transaction ends before the dialog opens, so no database object stays open
                // while the modal form runs.
                tr.Commit();
            }
            using (LayerSelectForm form = new LayerSelectForm(names, current))
            {
                // Only OK with a non-null LayerName counts. Any other close falls back to the
                // current layer.
                if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK && form.LayerName != null)
                    return form.LayerName;
            }
            return current;
        }

        /// <summary>
        /// Makes the named layer current through CreateLayer, which makes it first when the drawing
        /// lacks it.
        /// </summary>
        public void SetCurrentLayer(string name)
        {
            // CreateLayer's result is dropped. A name it rejects leaves the current layer
            // unchanged, and a new layer gets color index 0.
            CreateLayer(name);
        }
    }
}
