/*
 * Reads and writes the sewer data model (sections, nodes, inspections, observations and 3D sensor
 * measurements) for the 3D measurement feature. Each public method obtains a fresh UserDatabase
 * from the injected factory and runs its work inside ExecuteFunc or ExecuteAction with a
 * WCUSEREntities context. Writers change tracked entities and end with SaveAndSendMessages.
 * Private static helpers take an already open context so that several lookups share one unit of
 * work. A measurement is first created with AddMeasurementToDB, which returns its key, and is then
 * updated through SaveMeasurement, SetOffsetsAndCameraPreset and
 * StopMeasurementWithDbContextWhichMightBeNull, or soft-deleted with DeleteMeasurement.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.LOGIC;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using System;
using System.Collections.Generic;
using System.Linq;
using ValvaRia.Backup;
using ValvaRia.Measurement3D;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;
using static TORLATIX.ValvaRia.ObjectContextChangeHandlingExtensions;

namespace ValvaRia.Measurement3D.VX
{
    public class Measurement3DDatabaseHandler : IMeasurement3DDatabaseHandlerWithEntityRepository
    {
        private Action<Guid?, bool, bool, string> runValidationMethod;
        private static readonly ILogger _logger = Logger.Get<Measurement3DDatabaseHandler>(TORLATIX.Core.Logs.VXComponent.Measurement3D);
        private Func<UserDatabase> userDatabaseInterface;
        protected ITemplateProvider templateProvider;
        /// <summary>
        /// Shared handler instance; it is replaced only by Reinitialize.
        /// </summary>
        public static Measurement3DDatabaseHandler Instance { get; private set; }

        /// <summary>
        /// Builds a new handler and stores it in Instance. Callers that kept the previous Instance
        /// still hold the old object with its old factory and template provider.
        /// </summary>
        public static Measurement3DDatabaseHandler Reinitialize(Func<UserDatabase> userDatabaseInterface, Action<Guid?, bool, bool, string> runValidation, TemplateProvider templateProvider)
        {
            Instance = new Measurement3DDatabaseHandler(userDatabaseInterface, runValidation, templateProvider);
            return Instance;
        }

        /// <summary>
        /// Calls the factory on every access, so each database call sees whatever UserDatabase the
        /// factory returns at that moment. It is null when no factory was supplied.
        /// </summary>
        public UserDatabase UserDatabase => userDatabaseInterface?.Invoke();

        /// <summary>
        /// One backup handler per handler instance, used before each new measurement row is
        /// inserted.
        /// </summary>
        private BackupHandler backupHandler = new BackupHandler();

        public Measurement3DDatabaseHandler(Func<UserDatabase> userDatabaseInterface, Action<Guid?, bool, bool, string> runValidation, TemplateProvider templateProvider)
        {
            this.userDatabaseInterface = userDatabaseInterface;
            runValidationMethod = runValidation;
            this.templateProvider = templateProvider;
        }

        /// <summary>
        /// Returns the section row itself, or null when it is missing or marked deleted
        /// (OBJ_Deleted set).
        /// </summary>
        public virtual SECTION GetSectionEntity(Guid SectionPK)
        {
            return UserDatabase.ExecuteFunc((dbContext) =>
            {
                return dbContext.SECTION.FirstOrDefault(x => x.OBJ_PK == SectionPK && x.OBJ_Deleted == null);
            });
        }

        /// <summary>
        /// Finds the section that owns the inspection and converts it to the measurement model.
        /// Returns null when no section row matches.
        /// </summary>
        public ValvaRia.Measurement3D.Models.Section GetSectionByInspection(Guid inspectionPk)
        {
            return UserDatabase.ExecuteFunc((context) =>
            {
                var sectionPK = context.SECINSP.Where(insp => insp.INS_PK == inspectionPk).Select(x => x.INS_Section_FK).FirstOrDefault();
                SECTION section = context.SECTION.FirstOrDefault(s => s.OBJ_PK == sectionPK);
                if (section == null)
                {
                    return null;
                }
                return section.ToSection3DMeasurement();
            });
        }

        /// <summary>
        /// Unlike GetSectionEntity, this lookup has no OBJ_Deleted condition, so a section marked
        /// deleted is still returned and converted.
        /// </summary>
        public ValvaRia.Measurement3D.Models.Section GetSectionById(Guid? sectionPk)
        {
            return UserDatabase.ExecuteFunc((context) =>
            {
                SECTION section = context.SECTION.FirstOrDefault(s => s.OBJ_PK == sectionPk);
                if (section == null)
                {
                    return null;
                }
                return section.ToSection3DMeasurement();
            });
        }

        /// <summary>
        /// Creates the SECMES row for a new 3D measurement after backing up the current project for
        /// the section key, and returns the client-generated key that later updates use.
        /// </summary>
        public Guid AddMeasurementToDB(TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D measurement3D, string sectionKey)
        {
            backupHandler.Backup(WCProject.CurrentProject.ProjectPath, sectionKey);
            // Combined takes precedence over direction. A measurement flagged both combined and
            // forward is stored as "combined".
            var method = measurement3D.IsCombined ? "combined" : (measurement3D.IsForward ? "forward" : "backward");
            Guid measurementPK = Guid.NewGuid();
            // The current points become a WKT line string. If LineStringShape.Create yields null,
            // the null-conditional call leaves MES_TxtValues null.
            String points = LineStringShape.Create(measurement3D.GetCurrentMeasurementPoints().Values)?.ToWKTString();
            UserDatabase.ExecuteAction((dbContext) =>
            {
                // The offsets are stored in the generic dimension columns: start offset in
                // MES_X_Dim and end offset in MES_Y_Dim. SetOffsetsAndCameraPreset writes the same
                // pair.
                var measurementDBEntity = new SECMES()
                {
                    MES_PK = measurementPK,
                    MES_Inspection_FK = measurement3D.InspectionFk,
                    MES_Type = "3DGS",
                    MES_Method = method,
                    MES_Date = measurement3D.Date,
                    MES_StartPoint = measurement3D.StartNodePK.ToString(),
                    MES_X_Dim = (decimal)measurement3D.StartOffset,
                    MES_Y_Dim = (decimal)measurement3D.EndOffset,
                    MES_TxtValues = points
                };
                dbContext.SECMES.AddObject(measurementDBEntity);
                dbContext.SaveAndSendMessages();
            });
            return measurementPK;
        }

        /// <summary>
        /// Opens its own context. Because that context is a WCUSEREntities, the inner call binds to
        /// the private static overload and not back to this method.
        /// </summary>
        public void SaveMeasurement(Guid measurementPK, IEnumerable<Point3D> points, bool end)
        {
            UserDatabase.ExecuteAction((dbContext) =>
            {
                SaveMeasurement(dbContext, measurementPK, points, end);
            });
        }

        /// <summary>
        /// Accepts an untyped context so that callers outside the data layer can pass theirs. When
        /// it is not a WCUSEREntities, for example null, the work falls back to a fresh context.
        /// </summary>
        public void SaveMeasurement(object dbContext, Guid measurementPK, IEnumerable<Point3D> points, bool end)
        {
            WCUSEREntities wCUSEREntities = dbContext as WCUSEREntities;
            if (wCUSEREntities != null) 
            {
                SaveMeasurement(wCUSEREntities, measurementPK, points, end);
            }
            else
            {
                SaveMeasurement(measurementPK, points, end);
            }
        }

        /// <summary>
        /// First throws when the measurement key is unknown, so the row must already exist from
        /// AddMeasurementToDB.
        /// </summary>
        private static void SaveMeasurement(WCUSEREntities dbContext, Guid measurementPK, IEnumerable<Point3D> points, bool end)
        {
            SECMES measurementDBEntityFound = dbContext.SECMES.First(m => m.MES_PK == measurementPK);

            // Null or empty point sets keep the previously stored line string, so a save without
            // points only affects the end time.
            if (points != null && points.Any())
            {
                measurementDBEntityFound.MES_TxtValues = points.ToList().ToWKTString(WKTType.LINESTRING, MeasurementType.Manual);
            }

            if (end)
            {
                // The end time uses local time, set only when the caller marks the measurement as
                // finished.
                measurementDBEntityFound.MES_TimeEnd = DateTime.Now;
            }

            dbContext.SaveAndSendMessages();
        }

        /// <summary>
        /// Excludes nodes marked deleted. Any query exception is logged and turned into null, so
        /// callers cannot tell a failure from a missing node.
        /// </summary>
        private static NODE GetNode(WCUSEREntities context, Guid nodePk)
        {
            try
            {
                return context.NODE.FirstOrDefault(t => t.OBJ_PK == nodePk && t.OBJ_Deleted == null);
            }
            catch (Exception ex)
            {
                _logger.Exception(ex, "");
            }
            return null;
        }

        /// <summary>
        /// True when at least one non-deleted observation names this node as its entry reference.
        /// On an exception the error is logged and false is returned.
        /// </summary>
        private static bool IsNodeConnectedWithObservation(WCUSEREntities context, Guid nodePk)
        {
            try
            {
                return context.SECOBS.Any(x => x.OBS_Deleted == null && x.OBS_Entry_REF == nodePk);
            }
            catch (Exception ex)
            {
                _logger.Exception(ex, "");
            }
            return false;
        }

        public virtual ValvaRia.Measurement3D.Models.Node GetNode(Guid nodePk)
        {
            return UserDatabase.ExecuteFunc((dbcontext) =>
            {
                NODE node = GetNode(dbcontext, nodePk);
                if (node == null)
                {
                    return null;
                }
                // Only nodes of type "CON" are treated as manholes. The && skips the observation
                // query for every other type, so non-manholes always report false.
                var isManhole = node.OBJ_Type == "CON";
                var isConnectedWithObservation = isManhole && IsNodeConnectedWithObservation(dbcontext, nodePk);
                return node.ToNode3DMeasurement(templateProvider, isConnectedWithObservation, isManhole);
            });
        }

        public virtual NODE GetNodeEntity(Guid nodePk)
        {
            return UserDatabase.ExecuteFunc((dbcontext) =>
            {
                return GetNode(dbcontext, nodePk);
            });
        }

        /// <summary>
        /// Hard-deletes the measurement's point rows with a direct store command. Rows whose
        /// MP_SortOrder is at or below the limit stay: keeping 3 deletes sort orders 4, 5 and so
        /// on. Column names come from nameof, which assumes they match the property names.
        /// </summary>
        public void RemoveMeasurementPoints(Guid measurementPK, int numberOfPointsToKeep)
        {
            UserDatabase.ExecuteAction(dbContext =>
            {
                var sql = $@"DELETE FROM SECMP WHERE ""{nameof(SECMP.MP_Measurement_FK)}"" = '{measurementPK}' AND ""{nameof(SECMP.MP_SortOrder)}"" > {numberOfPointsToKeep}";
                dbContext.ExecuteStoreCommand(sql);
            });
        }

        /// <summary>
        /// The To end gets the value only when nodePK is the section's To node. Any other node,
        /// including one matching neither end, writes the From offset. First throws for an unknown
        /// section.
        /// </summary>
        private void UpdateSectionOffset(Guid sectionPK, Guid nodePK, double sectionOffset)
        {
            SECTION section = null;
            UserDatabase.ExecuteAction(dbContext =>
            {
                section = dbContext.SECTION.First(s => s.OBJ_PK == sectionPK);
                if (nodePK == section.OBJ_ToNode_REF)
                {
                    section.OBJ_ToHorizontalOffset = (decimal)sectionOffset;
                }
                else
                {
                    section.OBJ_FromHorizontalOffset = (decimal)sectionOffset;
                }
                dbContext.SaveAndSendMessages();
            });
        }

        /// <summary>
        /// Passing the context typed as object routes through the object overload, which casts it
        /// back. With no usable context, a fresh one is opened and the typed overload is used. Both
        /// paths set the end time.
        /// </summary>
        public void StopMeasurementWithDbContextWhichMightBeNull(object nullableDbContext, Guid measurement, IEnumerable<Point3D> points)
        {
            if (nullableDbContext is WCUSEREntities)
            {
                SaveMeasurement(nullableDbContext, measurement, points, end: true);
            }
            else
            {
                UserDatabase.ExecuteAction(dbContext =>
                {
                    SaveMeasurement(dbContext, measurement, points, end: true);
                });
            }
        }

        /// <summary>
        /// Picks the offset for the section end that the node sits on, falling back to the general
        /// OBJ_Offset and then 0. Example: node is the To node, ToHorizontalOffset null, OBJ_Offset
        /// 0.5 gives 0.5. A node on neither end gets OBJ_Offset or 0.
        /// </summary>
        public double GetOffset(Guid sectionPk, Guid? nodePk)
        {
            // A missing node key is logged as a warning and yields 0 without touching the
            // database.
            if (!nodePk.HasValue)
            {
                Logger.Get<Measurement3DDatabaseHandler>(VXComponent.Measurement3D).Warning($"GetOffset method executed with nodePK=null. sectionPK={sectionPk}, returning 0");
                return 0;
            }

            return UserDatabase.ExecuteFunc(dbContext =>
            {
                // First throws when the section key is unknown.
                var section = dbContext.SECTION.First(s => s.OBJ_PK == sectionPk);
                if (nodePk == section.OBJ_ToNode_REF)
                {
                    return (double)(section.OBJ_ToHorizontalOffset ?? section.OBJ_Offset ?? 0m);
                }

                if (nodePk == section.OBJ_FromNode_REF)
                {
                    return (double)(section.OBJ_FromHorizontalOffset ?? section.OBJ_Offset ?? 0m);
                }

              
                return (double)(section.OBJ_Offset ?? 0m);

            });
        }

        /// <summary>
        /// With no node key nothing is written; only a warning is logged.
        /// </summary>
        public void SetOffset(Guid sectionPk, Guid? nodePk, double newOffset)
        {
            if (nodePk.HasValue)
            {
                UpdateSectionOffset(sectionPk, nodePk.Value, newOffset);
            }
            else
            {
                Logger.Get<Measurement3DDatabaseHandler>(VXComponent.Measurement3D).Warning($"SetOffset method executed with nodePK=null. sectionPK={sectionPk}, offset={newOffset}");
            }
        }

        /// <summary>
        /// Collects the keys of every inspection of the section, then loads all SECOBS rows into
        /// memory and filters them there with In. Neither the inspection query nor the observation
        /// filter has a deleted condition.
        /// </summary>
        public virtual SECOBS[] GetObservations(Guid sectionPK)
        {
            return UserDatabase.ExecuteFunc((dbcontext) =>
            {
                var inspections = dbcontext.SECINSP.Where(x => x.INS_Section_FK == sectionPK)
                                                    .Select(x => x.INS_PK).ToArray();
                return dbcontext.SECOBS.AsEnumerable().Where(x => x.OBS_Inspection_FK.In(inspections)).ToArray();
            });
        }

        /// <summary>
        /// Returns non-deleted observations that reference the lateral, newest inspection start
        /// first. A null start date is treated as DateTime.MinValue and sorts last. Conversion to
        /// the model runs after the context call returns.
        /// </summary>
        public virtual Observation[] GetObservationsWithLateralAttached(Guid lateralId)
        {
            return UserDatabase.ExecuteFunc(ctx =>
            {
                var query = ctx.SECOBS
                    .Where(t => t.OBS_LateralSection_REF == lateralId && t.OBS_Deleted == null)
                    .Join(ctx.SECINSP, Observation => Observation.OBS_Inspection_FK, Inspection => Inspection.INS_PK, (Observation, Inspection) => new { Observation, Inspection })
                    .OrderByDescending(x => x.Inspection.INS_StartDate ?? DateTime.MinValue)
                    .Select(x => x.Observation)
                    .ToArray();
                return query;
            })
                .Select(t => t.ToObservation3DMeasurement())
                .ToArray();
        }

        /// <summary>
        /// Picks the non-deleted inspection with the latest V_INS_DateOfStart. Sorting runs in
        /// memory after AsEnumerable. Returns null when the section has no such inspection.
        /// </summary>
        public Models.SectionInspection GetDefaultInspection(Guid sectionPK)
        {
            return UserDatabase.ExecuteFunc((dbcontext) =>
            {
                var inspection = dbcontext.SECINSP
                    .Where(insp => insp.INS_Section_FK == sectionPK && insp.INS_Deleted == null)
                    .AsEnumerable()
                        .OrderByDescending(insp => insp.V_INS_DateOfStart)
                        .FirstOrDefault();

                if (inspection == null)
                {
                    return null;
                }

                return new Models.SectionInspection()
                {
                    PK = inspection.INS_PK,
                    InspectionDirection = inspection.INS_InspectionDir,
                    StartDate = inspection.INS_StartDate,
                    IsAbandoned = inspection.V_INS_Abandoned
                };
            });
        }

        /// <summary>
        /// Soft delete: the points and the measurement row are flagged through MarkDeleted, not
        /// removed, and both changes go out in one save.
        /// </summary>
        public void DeleteMeasurement(Guid measurementPK)
        {
            UserDatabase.ExecuteAction(context =>
            {
                context.SECMP.Where(mp => mp.MP_Measurement_FK == measurementPK).AsEnumerable().ForEach(x => x.MarkDeleted(context));
                context.SECMES.Where(mes => mes.MES_PK == measurementPK).AsEnumerable().ForEach(x => x.MarkDeleted(context));

                context.SaveAndSendMessages();
            });
        }

        /// <summary>
        /// Returns null for a missing or deleted inspection.
        /// </summary>
        public virtual SECINSP GetInspection(Guid inspectionPK)
        {
            return UserDatabase.ExecuteFunc((dbcontext) => dbcontext.SECINSP.FirstOrDefault(x => x.INS_PK == inspectionPK && x.INS_Deleted == null));
        }

        public bool SectionHasShape(Guid pK)
        {
            // False both for a missing or deleted section and for one whose OBJ_Shape_WKT is null.
            return UserDatabase.ExecuteFunc((dbcontext) => dbcontext.SECTION.FirstOrDefault(x => x.OBJ_PK == pK && x.OBJ_Deleted == null)?.OBJ_Shape_WKT != null);
        }

        /// <summary>
        /// Updates an existing measurement's offsets and points and copies the offsets onto the
        /// owning section's ends. A missing measurement is logged and nothing is saved.
        /// </summary>
        public void SetOffsetsAndCameraPreset(TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D measurement3D)
        {
            UserDatabase.ExecuteAction(dbcontext =>
            {

                var currentMeasurement = dbcontext.SECMES.FirstOrDefault(secmes => secmes.MES_PK == measurement3D.PK);
                if (currentMeasurement == null)
                {
                    Logger.Get<Measurement3DDatabaseHandler>(VXComponent.Measurement3D).Warning($"Measurement with PK {measurement3D.PK} not found in database. Canno");
                    return;
                }
                currentMeasurement.MES_X_Dim = (decimal)measurement3D.StartOffset;
                currentMeasurement.MES_Y_Dim = (decimal)measurement3D.EndOffset;

                // The section is reached through the measurement's inspection. Without that
                // inspection the section offsets are left unchanged.
                Guid? sectionPK = dbcontext.SECINSP.FirstOrDefault(s => s.INS_PK == measurement3D.InspectionFk)?.INS_Section_FK;
                if (sectionPK != null)
                {
                    var section = dbcontext.SECTION.FirstOrDefault(s => s.OBJ_PK == sectionPK);
                    // The start offset goes to whichever end the measurement started from, and the
                    // end offset to the other end. Example: start node equals the From node with
                    // offsets 0.2 and 0.4, so From gets 0.2 and To gets 0.4.
                    section.OBJ_FromHorizontalOffset = measurement3D.StartNodePK == section.OBJ_FromNode_REF ? (decimal)measurement3D.StartOffset : (decimal)measurement3D.EndOffset;
                    section.OBJ_ToHorizontalOffset = measurement3D.StartNodePK == section.OBJ_ToNode_REF ? (decimal)measurement3D.StartOffset : (decimal)measurement3D.EndOffset;
                }
                var measurements = measurement3D.GetCurrentMeasurementPoints().Values;
                // An empty point set keeps the stored line string.
                if (measurements != null && measurements.Any())
                {
                    currentMeasurement.MES_TxtValues = measurements.ToList().ToWKTString(WKTType.LINESTRING, MeasurementType.Manual);
                }

                dbcontext.SaveAndSendMessages();
            });
        }

        /// <summary>
        /// With convert set, the size is first turned into the unit of the OBJ_Size1 column by the
        /// template provider. A null size skips conversion and clears the column. Unknown nodes are
        /// ignored and nothing is saved.
        /// </summary>
        public void SetNodeSize(Guid nodeId, decimal? size, bool convert = false)
        {
            if (convert && size != null)
            {
                var internalSize = templateProvider.ConvertToColumnUnit((double)size, "OBJ_Size1");
                size = (decimal?)internalSize;
            }
            UserDatabase.ExecuteAction((context) =>
            {
                var node = context.NODE.FirstOrDefault(n => n.OBJ_PK == nodeId);
                if (node != null)
                {
                    node.OBJ_Size1 = size;
                    context.SaveAndSendMessages();
                }

            });
        }

        /// <summary>
        /// Replaces the node's whole WKT shape. The lookup does not skip deleted nodes, and unknown
        /// keys change nothing.
        /// </summary>
        public void SetNodeShapeWkt(Guid nodeId, string shapeWkt)
        {
            UserDatabase.ExecuteAction((context) =>
            {
                var node = context.NODE.FirstOrDefault(n => n.OBJ_PK == nodeId);
                if (node != null)
                {
                    node.OBJ_Shape_WKT = shapeWkt;
                    context.SaveAndSendMessages();
                }
            });
        }

        /// <summary>
        /// Writes the depth at the section's From end. A null depth clears it, and an unknown
        /// section is a no-op with no save.
        /// </summary>
        public void SetSectionFromNodeDepth(Guid sectionId, double? depth)
        {
            UserDatabase.ExecuteAction((context) =>
            {
                var node = context.SECTION.FirstOrDefault(n => n.OBJ_PK == sectionId);
                if (node != null)
                {
                    node.OBJ_FromNodeDepth = depth == null ? null : (decimal?)depth;
                    context.SaveAndSendMessages();
                }
            });
        }

        /// <summary>
        /// Same as SetSectionFromNodeDepth, but for the To end depth.
        /// </summary>
        public void SetSectionToNodeDepth(Guid sectionId, double? depth)
        {
            UserDatabase.ExecuteAction((context) =>
            {
                var node = context.SECTION.FirstOrDefault(n => n.OBJ_PK == sectionId);
                if (node != null)
                {
                    node.OBJ_ToNodeDepth = depth == null ? null : (decimal?)depth;
                    context.SaveAndSendMessages();
                }
            });
        }

        /// <summary>
        /// Writes the invert level at the From end. A null value clears it.
        /// </summary>
        public void SetSectionFromNodeInvert(Guid sectionId, double? invert)
        {
            UserDatabase.ExecuteAction((context) =>
            {
                var node = context.SECTION.FirstOrDefault(n => n.OBJ_PK == sectionId);
                if (node != null)
                {
                    node.OBJ_FromNodeInvert = invert == null ? null : (decimal?)invert;
                    context.SaveAndSendMessages();
                }
            });
        }

        /// <summary>
        /// Writes the invert level at the To end. A null value clears it.
        /// </summary>
        public void SetSectionToNodeInvert(Guid sectionId, double? invert)
        {
            UserDatabase.ExecuteAction((context) =>
            {
                var node = context.SECTION.FirstOrDefault(n => n.OBJ_PK == sectionId);
                if (node != null)
                {
                    node.OBJ_ToNodeInvert = invert == null ? null : (decimal?)invert;
                    context.SaveAndSendMessages();
                }
            });
        }

        /// <summary>
        /// Keeps the chamber point's X and Y and replaces only Z. Deleted or unknown nodes are
        /// skipped.
        /// </summary>
        public void SetNodeChamberZ(Guid nodePk, double newChamberZ)
        {
            UserDatabase.ExecuteAction((context) =>
            {
                var node = context.NODE.FirstOrDefault(n => n.OBJ_PK == nodePk && n.OBJ_Deleted == null);
                if (node != null)
                {
                    node.UpdateChamberPoint(chamber =>
                    {
                        return new Point3D(chamber.X, chamber.Y, newChamberZ);
                    });
                    context.SaveAndSendMessages();
                }
            });
        }

        /// <summary>
        /// A null value clears the depth to invert. Deleted or unknown nodes are skipped.
        /// </summary>
        public void SetNodeDepthToInvert(Guid nodePk, double? newDepthToInvert)
        {
            UserDatabase.ExecuteAction((context) =>
            {
                var node = context.NODE.FirstOrDefault(n => n.OBJ_PK == nodePk && n.OBJ_Deleted == null);
                if (node != null)
                {
                    node.OBJ_DepthToInvert = newDepthToInvert == null ? null : (decimal?)newDepthToInvert;
                    context.SaveAndSendMessages();
                }
            });
        }

        /// <summary>
        /// Returns non-deleted "3DGS" measurements whose inspection belongs to the section.
        /// Inspections are not filtered for deletion. Exceptions are logged and give an empty
        /// array, never null.
        /// </summary>
        private static SECMES[] GetMeasurements(WCUSEREntities context, Guid sectionPk)
        {
            try
            {
                var inspectionPks = context.SECINSP.Where(t => t.INS_Section_FK == sectionPk).Select(t => t.INS_PK).ToList();
                return context.SECMES.Where(t => t.MES_Inspection_FK != null && t.MES_Deleted == null && t.MES_Type == "3DGS" && inspectionPks.Contains(t.MES_Inspection_FK.Value)).ToArray();
            }
            catch (Exception ex)
            {
                _logger.Exception(ex, "");
            }
            return Array.Empty<SECMES>();
        }

        /// <summary>
        /// Conversion to the logic model happens after the context call, on the materialized rows.
        /// </summary>
        public IEnumerable<TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D> GetMeasurements(Guid SectionPK)
        {
            return UserDatabase.ExecuteFunc(context => GetMeasurements(context, SectionPK))
                .Select(secmes => secmes.ToMeasurement3D()).ToArray();
        }

        public void UpdateNodeNamesAndTypes(Guid nodePk, string key, string type, string connectionType = null)
        {
            UserDatabase.ExecuteAction((context) =>
            {
                // GetNode returns null for a missing or deleted node, and then nothing is changed.
                var node = GetNode(context, nodePk);
                if (node == null)
                {
                    return;
                }
                UpdateNodeConnectionType(type, connectionType, node);
                node.OBJ_Key = key;
                context.SaveAndSendMessages();
            });
        }

        /// <summary>
        /// Renames the nodes at both ends of a lateral after one of them changed type, and returns
        /// the resulting names as upper and lower. Returns (null, null) when the node, the lateral
        /// or its attaching observation is missing.
        /// </summary>
        public (string upperNodeName, string lowerNodeName) GetUpdatedLateralNodes(Guid lateralPk, Guid nodePk, string type, string connectionType = null)
        {
            // Runs in its own context before the main one. It takes the lateral observation from
            // the most recently started inspection.
            var lateralObservationPk = GetObservationsWithLateralAttached(lateralPk).FirstOrDefault()?.PK;
            return UserDatabase.ExecuteFunc(context =>
            {
                var node = GetNode(context, nodePk);
                if (node != null)
                {
                    var lateral = context.SECTION.FirstOrDefault(s => s.OBJ_PK == lateralPk);
                    var lateralObservation = context.SECOBS.FirstOrDefault(o => o.OBS_PK == lateralObservationPk);
                    if (lateral != null && lateralObservation != null)
                    {
                        // When the given node is the lateral's From node, the other end is its To
                        // node and the given node is the upper one. Otherwise the other end is its
                        // From node and the given node is the lower one.
                        var otherNodeRef = lateral.OBJ_FromNode_REF == nodePk ? lateral.OBJ_ToNode_REF : lateral.OBJ_FromNode_REF;
                        var otherNode = context.NODE.FirstOrDefault(n => n.OBJ_PK == otherNodeRef);
                        var lowerNode = lateral.OBJ_FromNode_REF == nodePk ? otherNode : node;
                        var upperNode = lateral.OBJ_FromNode_REF == nodePk ? node : otherNode;
                        // Default lateral number when the main pipe, its inspection or the
                        // lateral's observation cannot be found.
                        int observationSortOrder = 1;
                        var mainPipe = context.SECTION.FirstOrDefault(x => lateral.OBJ_Section_REF == x.OBJ_PK);
                        if (mainPipe != null)
                        {
                            var mainPipeInsp = GetDefaultInspection(mainPipe.OBJ_PK);
                            if (mainPipeInsp != null)
                            {
                                // Counts only connection observations on
                                // the main pipe's newest inspection, ordered by OBS_SortOrder; the
                                // lateral's position among them becomes its number, starting at 1.
                                var observationIndex = context.SECOBS.Where(o => o.OBS_Inspection_FK == mainPipeInsp.PK && o.OBS_Deleted == null && o.OBS_CodeTypeFlags != null && ((o.OBS_CodeTypeFlags & (long)CodeTypeFlag.ConnectionType) == (long)CodeTypeFlag.ConnectionType))
                                    .OrderBy(x => x.OBS_SortOrder).ToList().FindIndex(x => x.OBS_LateralSection_REF == lateralPk);
                                // Example: connection observations with sort orders 10, 20 and 30,
                                // with the lateral at 30, give index 2 and number 3. When not
                                // found (-1), the number stays 1.
                                observationSortOrder = observationIndex == -1 ? observationSortOrder : observationIndex + 1;
                            }
                        }
                        // The two ends' current names are removed from the forbidden set so that
                        // the renaming may keep or swap them.
                        var forbiddenNames = AutoCreateLateralProperties.GetForbiddenNames(context)
                                        .Where(x => x != upperNode.OBJ_Key && x != lowerNode.OBJ_Key)
                                        .ToHashSet();
                        UpdateNodeConnectionType(type, connectionType, node);
                        AutoCreateLateralsService.UpdateConnectedLateralNodeNames(context, forbiddenNames, lateralObservation, lateral, upperNode, lowerNode, observationSortOrder);
                        // The keys are read after UpdateConnectedLateralNodeNames has run on the
                        // same tracked entities, so the new names are returned. Nothing here calls
                        // SaveAndSendMessages.
                        return (upperNode.OBJ_Key, lowerNode.OBJ_Key);
                    }
                }
                return (null, null);
            });
        }

        /// <summary>
        /// Only changes the tracked entity; the caller saves. A connection subtype is kept only for
        /// type "CON" with a value given. The template decides which of the two columns holds it,
        /// and the other is cleared. In every other case both are cleared.
        /// </summary>
        private void UpdateNodeConnectionType(string type, string connectionType, NODE node)
        {
            node.OBJ_Type = type;
            if (connectionType != null && type == "CON")
            {

                if (this.templateProvider.ConnectionTypeField == ConnectionTypeField.OBJ_ConnectionType)
                {
                    node.OBJ_ConnectionType = connectionType;
                    node.OBJ_NodeType = null;
                }
                else
                {
                    node.OBJ_NodeType = connectionType;
                    node.OBJ_ConnectionType = null;
                }
            }
            else
            {
                node.OBJ_NodeType = null;
                node.OBJ_ConnectionType = null;
            }
        }

        /// <summary>
        /// Shifts the whole node shape vertically so that its first point lands on the requested Z.
        /// Example: first point Z 10 and target 12 move every point up by 2. The shift is applied
        /// to a deep copy, and the first point's Z is read from a second parse.
        /// </summary>
        public virtual void SetNodeZValue(Guid nodePk, double valueToSet)
        {
            UserDatabase.ExecuteAction(context =>
            {
                var node = context.NODE.FirstOrDefault(n => n.OBJ_PK == nodePk && n.OBJ_Deleted == null);
                if (node == null)
                {
                    return;
                }
                var shape = ShapeWKT.Parse(node.OBJ_Shape_WKT).DeepCopy();
                shape.Move(0, 0, valueToSet - ShapeWKT.Parse(node.OBJ_Shape_WKT).Points.First().Z);
                node.OBJ_Shape_WKT = shape.ToWKTString();
                context.SaveAndSendMessages();
            });
        }

        /// <summary>
        /// Returns null for a missing or deleted section; otherwise the parsed OBJ_Shape_WKT.
        /// </summary>
        public ShapeWKT GetSectionShape(Guid pK)
        {
            return UserDatabase.ExecuteFunc((dbcontext) =>
            {
                var section = dbcontext.SECTION.FirstOrDefault(x => x.OBJ_PK == pK && x.OBJ_Deleted == null);
                return section == null ? null : ShapeWKT.Parse(section.OBJ_Shape_WKT);
            });
        }
        /// <summary>
        /// Latest non-deleted "forward" measurement of the inspection by MES_Date, or null when
        /// there is none.
        /// </summary>
        public SECMES GetLastForwardMeasurement(Guid inspectionPk)
        {
            return UserDatabase.ExecuteFunc(dbcontext => dbcontext.SECMES.Where(x => x.MES_Inspection_FK == inspectionPk && x.MES_Method == "forward" && x.MES_Deleted == null).OrderByDescending(x => x.MES_Date).FirstOrDefault());
        }
    }

}
