/*
 * Runs two long database jobs under a modal progress dialog owned by the main form. The first
 * loads every entity with a shape and hands it to VxMeasurement3DUpdater. The second tries a
 * backup first. It then works through the active form's main object ids in batches of 1000. For
 * each section it replays one stored 3D measurement and gives the result, with the section's
 * upstream node, to AdjustZLevelOfEndNodeCommand. The shared Measurement3DDatabaseBulkHandler
 * singleton is initialised with the ids, has its node Z list cleared and then written once per
 * batch, and is cleared at the end.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using static TORLATIX.ValvaRia.WCProject;
using System;
using System.Linq;

using ValvaRia.Backup;
using ValvaRia.Measurement3D;
using ValvaRia.Measurement3D.Commands;
using ValvaRia.Measurement3D.Models;
using ValvaRia.Measurement3D.VX;

namespace TORLATIX.App.ValvaRia.VX.Helpers
{
    internal class Measurement3DCoordinatesManipulationTools
    {
        /// <summary>
        /// Passed as the scope of every Translation.Txt lookup, so the texts below are looked up
        /// under this name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.MainForm";

        internal static void RecalculateShapesFrom3dMeasurement()
        {
            var migratingMeasurementsDialog = new GenericProgressBarDialogHandler()
            {
                Text = Translation.Txt(CLASS_NAME, "MigratingMeasurementsInProgress", "Migrate measurements to version 15"),
                Title= Translation.Txt(CLASS_NAME, "MigratingMeasurementsTitle", "Migrating measurements"),
            };
            using (var progressBarDialog = new DIALOGS.ProgressBarDialog(migratingMeasurementsDialog))
            {
                // Entities are queried before the dialog opens, on the calling thread.
                var entities = WCProject.CurrentProject.UserDatabase
                    .ExecuteFunc(context => MQInitHelper.GetMqEntitiesWithShape(context));

                // Progress goes through the dialog's thread-safe setter, so the updater can report
                // from whatever thread runs the process.
                var measurementUpdater = new VxMeasurement3DUpdater(
                    WCProject.CurrentProject.UserDatabase,
                    progress => { progressBarDialog.SetProgressThreadSafe(progress); });
                // The work is assigned before ShowDialog, so the handler already holds it when the
                // dialog opens.
                migratingMeasurementsDialog.ProcessToPerform = () => measurementUpdater.UpdateMeasurements(entities);
                progressBarDialog.ShowDialog(Super.TheMainForm);
            }
        }

        internal static void UpdateZOfNodesBasedOnMeasurementWithProgressBar()
        {
            string backupError;
            // An empty or null result from MakeBackup counts as failure. That failure is only
            // logged, and the update still goes ahead.
            if (string.IsNullOrEmpty(BackupDatabase.MakeBackup(WCProject.CurrentProject.ProjectPath, out backupError, null, "")))
            {
                Logger.Get<Measurement3DCoordinatesManipulationTools>(VXComponent.GIS).Error("Cannot create backup. Message: " + backupError);
            }

            var dialog = new GenericProgressBarDialogHandler()
            {
                Text = Translation.Txt(CLASS_NAME, "UpdatingZOfUpperNodes", "Updating Z of upper nodes"),
                Title = Translation.Txt(CLASS_NAME, "UpdatingZOfUpperNodes", "Updating Z of upper nodes"),
            };
            using (var progressBarDialog = new DIALOGS.ProgressBarDialog(dialog))
            {
                // Each percentage the worker reports is passed straight to the dialog's
                // thread-safe setter.
                dialog.ProcessToPerform = () => UpdateZOfNodesBasedOnMeasurement(x => { progressBarDialog.SetProgressThreadSafe(x); });
                progressBarDialog.ShowDialog(Super.TheMainForm);
            }
        }

        /// <summary>
        /// Reports progress through progressMethod as an integer percentage over all batches.
        /// </summary>
        private static void UpdateZOfNodesBasedOnMeasurement(Action<int> progressMethod)
        {

            var bulkSize = 1000;
            var ids = WCProject.CurrentProject.GetActiveForm().CurrentMainObjectIds().ToArray();
            // An empty selection returns before the bulk handler's cache is initialised, so
            // nothing needs clearing.
            if (ids?.Length == 0)
            {
                return;
            }

            Measurement3DDatabaseBulkHandler.Instance.InitCache(ids);
            // The batch count is ids.Length / bulkSize + 1. For example, 2500 ids give 3
            // iterations that cover ids 0–999, 1000–1999 and 2000–2499.
            for (int j = 0; j < ids.Length / bulkSize + 1; j++)
            {
                Guid[] batch = ids.Skip(j * bulkSize).Take(bulkSize).ToArray();
                // Sections of the batch that are not deleted, keyed by PK so that the inspection
                // keys below can index them.
                var sections = WCProject.CurrentProject.UserDatabase.ExecuteFunc(x =>
                {
                    return x.SECTION.Where(s => s.OBJ_Deleted == null && batch.Contains(s.OBJ_PK)).Select(y =>
                        new Section()
                        {
                            PK = y.OBJ_PK,
                            DownstreamNodeFK = y.OBJ_ToNode_REF,
                            UpstreamNodeFK = y.OBJ_FromNode_REF,
                            FromNodeDepth = (double?)y.OBJ_FromNodeDepth,
                            ToNodeDepth = (double?)y.OBJ_ToNodeDepth,
                        }).ToDictionary(section => section.PK, section => section);
                });

                // Joins live inspections of the batch's sections to live measurements that have
                // text values. Results are ordered by method, then date, and grouped by section,
                // and First keeps a single measurement per section.
                var sectionInspection = WCProject.CurrentProject.UserDatabase.ExecuteFunc(x =>
                    x.SECINSP.Where(insp => insp.INS_Deleted == null && batch.Contains(insp.INS_Section_FK)).Join(x.SECMES.Where(m => m.MES_Deleted == null && m.MES_TxtValues != null),
                            insp => insp.INS_PK,
                            mes => mes.MES_Inspection_FK,
                            (insp, m) => new
                            {
                                INS_Section_FK = insp.INS_Section_FK,
                                MES_PK = m.MES_PK,
                                MES_Method = m.MES_Method,
                                MES_Date = m.MES_Date,
                                MES_StartPoint = m.MES_StartPoint,
                                INS_InspectionDir = insp.INS_InspectionDir,
                                MES_TxtValues = m.MES_TxtValues
                            })
                        .OrderBy(res => res.MES_Method)
                        .ThenBy(res => res.MES_Date)
                        .GroupBy(res => res.INS_Section_FK)
                        .ToDictionary(res => res.Key, res => res.First()));

                // One model and one command serve the whole batch. Section, Measurement3D and Node
                // are overwritten on the model for each section before the command is checked.
                AdjustZLevelOfEndNodeModel adjustZLevelOfEndNodeTrial = new AdjustZLevelOfEndNodeModel();
                var gisDataProvider = new GisDataProvider(Measurement3DDatabaseBulkHandler.Instance);
                AdjustZLevelOfEndNodeCommand adjustZLevelOfEndNodeCommand =
                    new AdjustZLevelOfEndNodeCommand(
                        adjustZLevelOfEndNodeTrial,
                        Measurement3DDatabaseBulkHandler.Instance,
                        gisDataProvider);


                int counter = 0;
                // Resets the handler's node Z list so that each batch starts empty before its bulk
                // write.
                Measurement3DDatabaseBulkHandler.Instance.ClearNodeZValuesList();
                foreach (var sectionPk in sectionInspection.Keys)
                {
                    counter++;
                    // Integer arithmetic: batch share plus the position within the batch. With 3
                    // batches, j = 1 and counter 5 of 10, this gives 100/3 = 33 plus 500/10/3 =
                    // 16, which is 49.
                    progressMethod.Invoke(100 * j / (ids.Length / bulkSize + 1) + 100 * counter / sectionInspection.Keys.Count() / (ids.Length / bulkSize + 1));

                    var section = sections[sectionPk];
                    // Only the upstream node is loaded. Sections whose upstream node row is not
                    // found are skipped.
                    var nodePkToCheck = section.UpstreamNodeFK;
                    var node = WCProject.CurrentProject.UserDatabase.ExecuteFunc(x => x.NODE.FirstOrDefault(n => n.OBJ_PK ==
                                                                                                                 nodePkToCheck));
                    if (node == null)
                    {
                        continue;
                    }
                    adjustZLevelOfEndNodeTrial.Section = section;
                    // If MES_StartPoint is not a GUID, the start end is inferred instead.
                    // Inspection direction 1 picks the upstream node and any other value picks the
                    // downstream node, with Guid.Empty when that reference is null.
                    if (!Guid.TryParse(sectionInspection[section.PK].MES_StartPoint, out Guid pointEnd))
                    {
                        pointEnd = sectionInspection[section.PK].INS_InspectionDir == 1
                            ? (section.UpstreamNodeFK ?? Guid.Empty)
                            : (section.DownstreamNodeFK ?? Guid.Empty);
                    }

                    // The direction flag is true only when the method string equals "forward".
                    adjustZLevelOfEndNodeTrial.Measurement3D = new Measurement3D(
                        Logger.Get<Measurement3DCoordinatesManipulationTools>(VXComponent.GIS),
                        sectionInspection[section.PK].MES_Method == "forward",
                        pointEnd,
                        false);
                    // The measurement's WKT points are replayed in order. Point 0 starts the
                    // measurement and each later point is fed to Update with its index.
                    var pts = ShapeWKT.Parse(sectionInspection[section.PK].MES_TxtValues).Points.ToArray();
                    adjustZLevelOfEndNodeTrial.Measurement3D.Start(0, pts[0]);
                    for (int i = 1; i < pts.Length; i++)
                    {
                        adjustZLevelOfEndNodeTrial.Measurement3D.Update(i, pts[i], true);
                    }

                    // Node PK, cover Z and a virtual flag set only for type "CON" are what the
                    // command receives about the end node.
                    adjustZLevelOfEndNodeTrial.Node = new Node()
                    {
                        PK = node.OBJ_PK,
                        CoverZ = (double?)node.V_OBJ_Shape_WKT_Z,
                        IsVirtualNode = node.OBJ_Type == "CON"
                    };

                    // Execute runs only when CanExecute allows it, so sections the command rejects
                    // leave the node untouched.
                    if (adjustZLevelOfEndNodeCommand.CanExecute(null))
                    {
                        adjustZLevelOfEndNodeCommand.Execute(null);
                    }

                }

                var sectionPkList = sectionInspection.Keys.ToList();
                // Both end nodes of every processed section, deduplicated, are passed with the
                // section keys to the bulk write. Null references can appear in this list.
                var nodePkList = sections.Where(s => sectionPkList.Contains(s.Key))
                    .SelectMany(s => new[] { s.Value.DownstreamNodeFK, s.Value.UpstreamNodeFK }).Distinct().ToList();
                Measurement3DDatabaseBulkHandler.Instance.BulkSetNodeZValuesList(sectionPkList, nodePkList);
            }

            // Runs once after all batches, releasing the cache set up by InitCache.
            Measurement3DDatabaseBulkHandler.Instance.ClearCache();
        }
    }
}
