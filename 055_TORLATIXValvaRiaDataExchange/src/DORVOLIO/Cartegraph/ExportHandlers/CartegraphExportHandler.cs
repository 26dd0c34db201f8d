/*
 * Pushes completed sewer-main and storm-pipe inspections from the standard model to Cartegraph,
 * one pipe at a time. For each pipe, the handler confirms the asset exists remotely, fetches the
 * inspections already there by ID, and splits the local pairs into creates and updates. New
 * inspections are posted with a marker in their notes that carries the local INS_PK. The records
 * returned by the post are matched back to their local pair through that marker, given their new
 * Cartegraph ID, and saved again with the marker stripped. Finally, the Cartegraph tasks these
 * inspections reference get their priority and start and stop dates set from the inspection date.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.ExportHandlers
{
    using TORLATIX.Core;
    using TORLATIX.Core.Logs;
    using TORLATIX.ValvaRia.Data.EF;
    using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Helpers;
    using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model;
    using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Interfaces;
    using TORLATIX.ValvaRia.DataExchange.Base.Common;
    using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// CartegraphSaveCartegraphIdsInVx reads the INS_Foreign_REF values this handler sets, so it
    /// only sees new IDs if it runs after this handler.
    /// </summary>
    public class CartegraphExportHandler : DataExchangeHandler
    {
        /// <summary>
        /// Translation key scope passed to every Translation.Txt call in this class.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.ExportHandlers.CartegraphExportHandler";

        private CartegraphStandardModel _standardModel;

        private Services.CartegraphService _service;

        protected IGISService _gisService;

        private CartegraphExportConfig _config;

        public CartegraphExportHandler(DataExchangeHandler successor)
            : base(successor)
        {
        }

        /// <summary>
        /// Loads config, model and service into the fields that every export method below relies
        /// on, so these assignments must come before any other work. An empty section list only
        /// logs a warning, and the loop then does nothing.
        /// </summary>
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _context = context;
            _config = context.GetConfig<CartegraphExportConfig>();
            _standardModel = context.GetStandardModel<CartegraphStandardModel>();
            _service = _config.CartegraphService;
            _gisService = _config?.GISService;

            if (_standardModel.cgSections.Count == 0)
            {
                string msg = Translation.Txt(CLASS_NAME, "ExportcgSewerMainNoDataToExport", "No completed inspections to export found. Please try adjusting the filter.");
                _context.LogWarning(msg);
            }

            try
            {
                // Dispatches on the runtime type; any other ICartegraphPipe implementation is
                // skipped without a message.
                foreach (ICartegraphPipe cartegraphPipe in _standardModel.cgSections)
                {
                    switch (cartegraphPipe)
                    {
                        case cgSewerMainsClass cgSewerMain:
                            this.ExportSewerMain(cgSewerMain);
                            break;
                        case cgStormPipesClass cgStormPipe:
                            this.ExportStormPipe(cgStormPipe);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure ends the loop, so pipes after the failing one are not exported; this
                // includes the exception thrown for missing task IDs. The error is logged, not
                // rethrown. Errors from Task.Result arrive wrapped in an AggregateException, which
                // is why the inner message is preferred.
                if (ex.InnerException != null)
                {
                    _context.LogError(ex.InnerException.Message);
                }
                else
                {
                    _context.LogError(ex.Message);
                }
            }
        }

        private void ExportSewerMain(cgSewerMainsClass cgSewerMain)
        {
            // The two lambdas supply the type-specific attachment handling for existing
            // inspections and for newly created ones.
            ExportPipe<cgSewerMainsClass, cgSewerMains_cgInspectionsClass, SewerMainInspectionExportItem>(cgSewerMain, _standardModel.InspectionsByAssetId, "cgSewerMainsClass", "asset",
                (local, existing) => CartegraphAttachmentsHelper.RemoveExistingAttachments(local, existing),
                inspection => inspection.cgSewerMains_cgInspections_cgAttachmentsClass = null);
        }

        private void ExportStormPipe(cgStormPipesClass cgStormPipe)
        {
            // Same flow as ExportSewerMain, but with the storm pipe inspection map, class name and
            // attachment property.
            ExportPipe<cgStormPipesClass, cgStormPipes_cgInspectionsClass, StormPipeInspectionExportItem>(cgStormPipe, _standardModel.StormPipeInspectionsByAssetId, "cgStormPipesClass", "storm pipe asset",
                (local, existing) => CartegraphAttachmentsHelper.RemoveExistingAttachments(local, existing),
                inspection => inspection.cgStormPipes_cgInspections_cgAttachmentsClass = null);
        }

        private void ExportPipe<TPipe, TInspection, TItem>(
            TPipe pipe,
            Dictionary<string, List<TItem>> inspectionPairsByAssetId,
            string cartegraphClassName,
            string warningAssetLabel,
            Action<TInspection, TInspection> removeExistingAttachments,
            Action<TInspection> clearAttachments)
            where TPipe : class, ICartegraphPipe
            where TInspection : class, ICartegraphInspectionModel
            where TItem : class, IInspectionExportItem<TInspection>
        {
            // Looks the asset up by ID with a filter such as [ID] = "P-1", blocking on the result.
            // Only the first match is used, and that remote record, with its Oid, is what gets
            // passed on.
            List<TPipe> pipesInCartegraph = _service.ClassesGet<TPipe>(
                $"[ID] = \"{pipe.IDField}\"", 1000, 0)
                .Result;
            // A pipe missing from Cartegraph is logged as an error and skipped; the loop continues
            // with the next pipe.
            if (pipesInCartegraph.Count == 0)
            {
                string error = Translation.Txt(CLASS_NAME, "gSewerMainNotExistStop", "Asset {0} doesn't exist in {1}. No data exported.", pipe.IDField, cartegraphClassName);
                _context.LogError(error);
                return;
            }

            TPipe pipeInCartegraph = pipesInCartegraph[0];

            this._context.LogInfo(Translation.Txt(CLASS_NAME, "ExportcgSewerMainData", "Exporting data for asset: {0}", pipeInCartegraph.IDField));
            this.ExportInspections(pipeInCartegraph, inspectionPairsByAssetId, warningAssetLabel, removeExistingAttachments, clearAttachments);
        }

        private void ExportInspections<TPipe, TInspection, TItem>(
            TPipe pipe,
            Dictionary<string, List<TItem>> inspectionPairsByAssetId,
            string warningAssetLabel,
            Action<TInspection, TInspection> removeExistingAttachments,
            Action<TInspection> clearAttachments)
            where TPipe : class, ICartegraphPipe
            where TInspection : class, ICartegraphInspectionModel
            where TItem : class, IInspectionExportItem<TInspection>
        {
            this._context.LogInfo(Translation.Txt(CLASS_NAME, "ExportcgSewerMain_cgInspections", "Exporting Inspections for Asset: {0}", pipe.IDField));

            // A pipe with no pairs under its ID only gets a log warning, and no task update runs
            // for it.
            if (!inspectionPairsByAssetId.TryGetValue(pipe.IDField, out List<TItem> inspectionPairs))
            {
                _logger.Warning($"No inspection pairs found for {warningAssetLabel} {pipe.IDField}.");
                return;
            }
            _logger.Info($"Found {inspectionPairs.Count} inspection pairs for {warningAssetLabel} {pipe.IDField}.");

            List<TInspection> inspectionsCreated = new List<TInspection>();
            List<TItem> pairsToCreate = new List<TItem>();
            List<TItem> pairsToUpdate = new List<TItem>();

            // Null inspection IDs are passed in here and filtered out inside
            // GetExistingInspectionsById.
            Dictionary<string, TInspection> existingInspectionsById = this.GetExistingInspectionsById<TInspection>(
                inspectionPairs.Select(p => p.CgInspection?.IDField).ToList()
            );

            this.ClassifyInspectionPairs(
                inspectionPairs, pipe, existingInspectionsById,
                pairsToCreate, pairsToUpdate, removeExistingAttachments);

            if (pairsToCreate.Count > 0)
            {
                inspectionsCreated.AddRange(this.CreateInspections(pairsToCreate, clearAttachments));
            }

            // Created and updated inspections are collected together so their tasks are handled in
            // one call. All updates go out in a single put.
            inspectionsCreated.AddRange(this.UpdateInspections(
                pairsToUpdate.Select(p => p.CgInspection).ToList()
            ));

            // Each created or updated inspection contributes its task ID and inspection date. A
            // missing task ID on any of them aborts the task update with an exception.
            UpdateCartegraphTasksCore(
                inspectionsCreated
                    .Select(i => (i?.TaskIDField, i?.InspectionDateField))
                    .ToList()
            );
        }

        /// <summary>
        /// Fetches remote inspections for the given IDs in one query. For example, IDs ["I1", null,
        /// "I1", "I2"] become the filter [ID] IN ("I1","I2") with a page size of 2. When no usable
        /// ID remains, it returns an empty map without calling the service.
        /// </summary>
        private Dictionary<string, T> GetExistingInspectionsById<T>(List<string> inspectionIds)
            where T : class, ICartegraphModel
        {
            List<string> uniqueIds = inspectionIds
                .Where(id => !string.IsNullOrEmpty(id))
                .Distinct()
                .ToList();
            if (uniqueIds.Count == 0)
            {
                return new Dictionary<string, T>();
            }

            string idFilter = $"[ID] IN (\"{string.Join("\",\"", uniqueIds)}\")";

            // Records without an ID are dropped, and repeated IDs keep their first record, so
            // ToDictionary cannot hit a duplicate key.
            return _service
                .ClassesGet<T>(idFilter, uniqueIds.Count, 0)
                .Result
                .Where(x => !string.IsNullOrEmpty(x.IDField))
                .GroupBy(x => x.IDField)
                .ToDictionary(g => g.Key, g => g.First());
        }

        /// <summary>
        /// Fills pairsToCreate and pairsToUpdate in place. Pairs missing either side are left out
        /// of both lists and so are not exported.
        /// </summary>
        private void ClassifyInspectionPairs<TPipe, TInspection, TItem>(
            List<TItem> inspectionPairs,
            TPipe pipe,
            Dictionary<string, TInspection> existingInspectionsById,
            List<TItem> pairsToCreate,
            List<TItem> pairsToUpdate,
            Action<TInspection, TInspection> removeExistingAttachments)
            where TPipe : class, ICartegraphPipe
            where TInspection : class, ICartegraphInspectionModel
            where TItem : class, IInspectionExportItem<TInspection>
        {
            foreach (TItem pair in inspectionPairs)
            {
                TInspection cgInspection = pair.CgInspection;
                SECINSP secInsp = pair.SecInsp;

                if (cgInspection == null || secInsp == null)
                {
                    continue;
                }

                TInspection existingInspection = null;
                // An inspection counts as existing only when its local ID is set and found
                // remotely. The remote Oid is then copied so the update targets that record.
                if (!string.IsNullOrEmpty(cgInspection.IDField) &&
                    existingInspectionsById.TryGetValue(cgInspection.IDField, out existingInspection))
                {
                    cgInspection.Oid = existingInspection?.Oid;
                }

                // Every exported inspection is parented to the Oid of the pipe record fetched from
                // Cartegraph.
                cgInspection.ParentOid = pipe.Oid;

                if (existingInspection == null)
                {
                    // Tags the notes with the INS_PK so CreateInspections can find this pair in
                    // the post response. For example, notes "crack" become
                    // VALVARIA_INS_PK:<guid>|crack.
                    cgInspection.NotesField = AddInspectionMarker(cgInspection.NotesField, secInsp.INS_PK);
                    pairsToCreate.Add(pair);
                    continue;
                }

                removeExistingAttachments(cgInspection, existingInspection);
                pairsToUpdate.Add(pair);
            }
        }

        /// <summary>
        /// Posts all new inspections in one call, then pairs each returned record with its source
        /// by the INS_PK read from its notes marker.
        /// </summary>
        private List<TInspection> CreateInspections<TInspection, TItem>(
            List<TItem> pairsToCreate,
            Action<TInspection> clearAttachments)
            where TInspection : class, ICartegraphInspectionModel
            where TItem : class, IInspectionExportItem<TInspection>
        {
            List<TInspection> inspections = pairsToCreate
                .Select(p => p.CgInspection)
                .Where(i => i != null)
                .ToList();

            if (inspections.Count == 0)
            {
                return new List<TInspection>();
            }

            List<TInspection> createdInspections = _service.ClassesPost<TInspection>(inspections).Result;
            List<TInspection> inspectionsToUpdateAfterPost = new List<TInspection>();
            List<TInspection> result = new List<TInspection>();

            // Keyed by the Guid string in the same form AddInspectionMarker wrote, so extracted
            // PKs compare equal. Duplicate PKs keep the first pair.
            Dictionary<string, TItem> pairsByInspectionPk = pairsToCreate
                .Where(p => p.SecInsp != null)
                .GroupBy(p => p.SecInsp.INS_PK.ToString())
                .ToDictionary(g => g.Key, g => g.First());

            foreach (TInspection createdInspection in createdInspections)
            {
                // A returned record without a readable marker, or with an unknown PK, is skipped.
                // It gets no ID written back, no follow-up put and no task update.
                if (!TryExtractInspectionPk(createdInspection?.NotesField, out string inspectionPk) ||
                    !pairsByInspectionPk.TryGetValue(inspectionPk, out TItem matchedPair))
                {
                    continue;
                }

                // The new Cartegraph ID goes to both the export model and the local SECINSP row,
                // where CartegraphSaveCartegraphIdsInVx later persists it.
                matchedPair.CgInspection.IDField = createdInspection.IDField;
                matchedPair.SecInsp.INS_Foreign_REF = createdInspection.IDField;
                // The post stored the marker remotely, so the stripped notes are copied onto the
                // returned record and written back by the put below.
                matchedPair.CgInspection.NotesField = RemoveInspectionMarker(createdInspection.NotesField);
                createdInspection.NotesField = matchedPair.CgInspection.NotesField;
                clearAttachments(createdInspection);

                inspectionsToUpdateAfterPost.Add(createdInspection);
                result.Add(createdInspection);
                _context.LogInfo(Translation.Txt(CLASS_NAME, "InspectionCreated", "Created inspection {0}", createdInspection.IDField));
            }

            if (inspectionsToUpdateAfterPost.Count > 0)
            {
                // One blocking batch put removes the markers from all matched records.
                _service.ClassesPut<TInspection>(inspectionsToUpdateAfterPost).Wait();
            }

            return result;
        }

        /// <summary>
        /// The result always starts with the prefix and contains a '|', even when the existing
        /// notes are null.
        /// </summary>
        private static string AddInspectionMarker(string existingNotes, Guid inspectionPk)
        {
            return $"{CartegraphConstants.InspectionMarkerPrefix}{inspectionPk}" +
                $"|{existingNotes ?? string.Empty}";
        }

        /// <summary>
        /// Reads the text between the prefix and the first '|'. With the 16-character prefix,
        /// "VALVARIA_INS_PK:abc|x" has its '|' at index 19, giving Substring(16, 3) = "abc".
        /// </summary>
        private static bool TryExtractInspectionPk(string notesField, out string inspectionPk)
        {
            inspectionPk = null;
            if (string.IsNullOrEmpty(notesField) || !notesField.StartsWith(CartegraphConstants.InspectionMarkerPrefix, StringComparison.Ordinal))
            {
                return false;
            }

            int separatorIndex = notesField.IndexOf('|');
            // Covers both a missing '|' (index -1) and an empty PK, where the '|' comes right
            // after the prefix.
            if (separatorIndex <= CartegraphConstants.InspectionMarkerPrefix.Length)
            {
                return false;
            }

            inspectionPk = notesField.Substring(CartegraphConstants.InspectionMarkerPrefix.Length,
                separatorIndex - CartegraphConstants.InspectionMarkerPrefix.Length);
            return !string.IsNullOrEmpty(inspectionPk);
        }

        /// <summary>
        /// Returns everything after the first '|'; notes without the prefix come back unchanged.
        /// </summary>
        private static string RemoveInspectionMarker(string notesField)
        {
            if (string.IsNullOrEmpty(notesField) || !notesField.StartsWith(CartegraphConstants.InspectionMarkerPrefix, StringComparison.Ordinal))
            {
                return notesField;
            }

            int separatorIndex = notesField.IndexOf('|');
            // A marker with no '|', or with nothing after it as when the original notes were
            // empty, yields an empty string.
            if (separatorIndex < 0 || separatorIndex + 1 >= notesField.Length)
            {
                return string.Empty;
            }

            return notesField.Substring(separatorIndex + 1);
        }

        /// <summary>
        /// Puts all given inspections in one call and returns the service's response list, not the
        /// input. An empty input skips the call.
        /// </summary>
        private List<T> UpdateInspections<T>(
            List<T> inspectionsToUpdate) where T : class, ICartegraphModel
        {
            if (inspectionsToUpdate.Count == 0)
            {
                return new List<T>();
            }
            List<T> result = _service.ClassesPut(inspectionsToUpdate).Result;
            foreach (T insp in result)
            {           
                _context.LogInfo(Translation.Txt(CLASS_NAME, "InspectionUpdated", "Updated inspection {0}", insp.IDField));
            }

            return result;
        }

        /// <summary>
        /// Sets each referenced task to Medium priority, with start and stop dates equal to its
        /// inspection date. It fetches up to 1000 tasks in one query and puts them back one at a
        /// time.
        /// </summary>
        private void UpdateCartegraphTasksCore(List<(string TaskId, DateTime? InspectionDate)> inspectionTaskData)
        {
            var msg = Translation.Txt(CLASS_NAME, "ExportcgTasks", "Updating inspections' corresponding Tasks.");

            _context.LogInfo(msg);

            // One missing task ID logs an error and throws before any task changes.
            // HandleRequestInternal catches it, which also ends the export of the remaining pipes.
            int missingTaskIdCount = inspectionTaskData.Count(i => string.IsNullOrEmpty(i.TaskId));
            if (missingTaskIdCount > 0)
            {
                string errorMsg = Translation.Txt(CLASS_NAME, "MissingTaskIDs",
                    "Cannot update tasks: {0} inspections have missing or empty TaskIDField. Please ensure all inspections have valid Task IDs before exporting.",
                    missingTaskIdCount);
                _context.LogError(errorMsg);
                throw new InvalidOperationException(errorMsg);
            }

            List<(string TaskId, DateTime? InspectionDate)> validTasks = inspectionTaskData
                .Where(i => !string.IsNullOrEmpty(i.TaskId))
                .ToList();

            // Quotes are trimmed and re-added so IDs that already carry quotes are not doubled;
            // for example, T1 and "T2" give "T1","T2".
            string taskIdFilter = string.Join(",", validTasks.Select(i => "\"" + i.TaskId.Trim('"') + "\""));

            // Reached only when no inspections were created or updated, since every entry has a
            // task ID after the check above.
            if (string.IsNullOrWhiteSpace(taskIdFilter))
            {
                _logger.Warning("No valid TaskIDField values found. Skipping task update.");
                return;
            }

            List<cgTasksClass> ret = _service.ClassesGet<cgTasksClass>(
                $"[ID] IN ({taskIdFilter})", 1000, 0).Result;

            foreach (cgTasksClass cgTask in ret)
            {
                cgTask.PriorityField = "Medium";
                // If two inspections share a task, the first one's date is used. The comparison is
                // against the trimmed ID, matching the filter above.
                var taskData = validTasks.FirstOrDefault(i => i.TaskId.Trim('"') == cgTask.IDField);
                cgTask.StartDateField = taskData.InspectionDate;
                cgTask.StopDateField = taskData.InspectionDate;
                _service.ClassesPut<cgTasksClass>(cgTask).Wait();
            }
        }

        /// <summary>
        /// Static logger shared by all instances, used for the diagnostic lines that do not go to
        /// the context log.
        /// </summary>
        private static readonly ILogger _logger = Logger.Get(nameof(CartegraphExportHandler), VXComponent.Cartegraph);
    }
}
