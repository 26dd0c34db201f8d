using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;

using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.LOGIC.Interfaces;


using TORLATIX.App.ValvaRia.VX;

using TORLATIX.App.ValvaRia.VX.LOGIC.Observations;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    /// <summary>
    /// Resets the sort-order field across all entities and all records.
    /// </summary>
    public class ResetSortOrderHandler : IProgressBarDialogUser, IDisposable
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.ResetSortOrderHandler";
        private const int TakeSize = 70;

        private ProgressBarDialog _progressBarDialog;
        private bool _disposed;

        /// <summary>
        /// Constructor for the class
        /// </summary>
        public ResetSortOrderHandler()
        {
            _progressBarDialog = new ProgressBarDialog(this);
            // The total is counted once, at construction time. Rows added later are not reflected
            // in it.
            ProgressBarMaxCount = CalculateItemsCountForProgressBar();
        }

        /// <summary>
        /// Trigger to show result pop-up
        /// </summary>
        public bool ShowResultPopup => true;

        /// <summary>
        /// User Database
        /// </summary>
        private TORLATIX.ValvaRia.Database.UserDatabase database => TORLATIX.ValvaRia.WCProject.CurrentProject.UserDatabase;

        /// <summary>
        /// Max count of items for the progress bar
        /// </summary>
        private int ProgressBarMaxCount
        {
            get;
            set;
        }

        /// <summary>
        /// Regenerates the sort-order of sections and nodes
        /// </summary>
        public void PerformProcess()
        {
            try
            {
                // Nodes continue the running total from sections so that the progress bar keeps
                // rising across both phases.
                var totalProcessedItems = ProceedWithSections(0);

                ProceedWithNodes(totalProcessedItems);

                TORLATIX.Core.ProgressNotification.ProgressSimple(
                    Super.TheMainForm,
                    1,
                    TORLATIX.Core.Translation.Msg(
                        CLASS_NAME,
                        "ReorderSortOrderWorkerFinishedMessage",
                        "Regenerate sort-order has been finished"));
            }
            catch
            {
                TORLATIX.Core.ProgressNotification.ProgressSimple(
                    Super.TheMainForm,
                    1,
                    TORLATIX.Core.Translation.Msg(
                        CLASS_NAME,
                        "ReorderSortOrderWorkerCancelledMessage",
                        "Regenerate sort-order has been cancelled"));

                // The cancellation message is shown before the exception is rethrown, so the
                // caller still sees the failure.
                throw;
            }
        }

        /// <summary>
        /// Proceed with sections
        /// Take first TakeSize records by the sort order from 1 in asc. order and set the new sort order and recount.
        /// If everything goes well all sections should have sort order filled. If record is deleted it has to get 0 value. 
        /// </summary>
        private int ProceedWithSections(int totalProcessedItems)
        {
            var sortOrder = 1;

            // Chunking has to work on asc. ordering of sort-order value. And we need to rebuilt it from scratch so the order there
            // would be possible wrong because some sections might not have it set. To go around ignore those that have been processed.
            var processedIds = new List<Guid>();

            ProcessedEntity(
                (Int32 procesed) =>
                {
                    return
                       database.ExecuteFunc(
                           (context) =>
                           {
                               // Already-processed ids are excluded from the query, so every pass
                               // reads rows that have not been seen yet, even while sort orders
                               // are being rewritten. The processedIds list grows by up to 70 ids
                               // per pass and is sent with every query.
                               var secQuery = context.SECTION
                                   // Take only sections that have not been processed yet
                                   .Where(
                                       (section) => !processedIds.Contains(section.OBJ_PK))
                                   .OrderBy(
                                       (f) => f.OBJ_SortOrder)
                                   // Take first N values.
                                   .Take(TakeSize);

                               var sectionsToProcess = secQuery.ToList();

                               var sectionsCount = 0;
                               var processedItems = 0;

                               foreach (var section in sectionsToProcess)
                               {
                                   // if this section was deleted has to get 0 value, otherwise we need to set the next free value.
                                   section.OBJ_SortOrder = section.OBJ_Deleted.HasValue ? 0 : sortOrder++;

                                   // there might be as much new values to be written.
                                   sectionsCount++;

                                   totalProcessedItems++;
                                   processedItems++;

                                   // Read all inspections.
                                   var processedInspectionsCount = UpdateSecInspRecordsSortOrder(section);

                                   totalProcessedItems += processedInspectionsCount;
                                   processedItems += processedInspectionsCount;

                                   processedIds.Add(section.OBJ_PK);

                                   // The percentage comes from integer division: 35 of 700 items
                                   // gives 5. It can go past 100 when rows are added after the
                                   // total was counted, and it divides by zero when the database
                                   // is empty.
                                   _progressBarDialog.SetProgressThreadSafe(totalProcessedItems * 100 / ProgressBarMaxCount, null);
                               }

                               // DO NOT USE ASYNC SAVING !!!!
                               // It can - and will - update section but it will mess sort-order and it will repeat again and again!!!
                               context.SaveChanges(false);

                               // return number of processed sections to know whether to repeat it again.
                               return sectionsCount;
                           });
                });

            return totalProcessedItems;
        }

        /// <summary>
        /// Proceed with nodes
        /// Take first TakeSize records by the sort order from 1 in asc. order and set the new sort order and recount.
        /// If everything goes well all nodes should have sort order filled. If record is deleted it has to get 0 value. 
        /// </summary>
        private int ProceedWithNodes(int totalProcessedItems)
        {
            var sortOrder = 1;

            // Chunking has to work on asc. ordering of sort-order value. And we need to rebuilt it from scratch so the order there
            // would be possible wrong because some nodes might not have it set. To go around ignore those that have been processed.
            var processedIds = new List<Guid>();

            ProcessedEntity(
                // Next Chunk is being read when previous one has been processed. Because of that this function ignores those IDs that have already
                // been processed.
                (Int32 procesed) =>
                {
                    return
                       database.ExecuteFunc(
                           (context) =>
                           {
                               // Already-processed ids are excluded from the query, so every pass
                               // reads rows that have not been seen yet, even while sort orders
                               // are being rewritten.
                               var secQuery = context.NODE
                                   // Take only nodes that have not been processed yet
                                   .Where(
                                       (node) => !processedIds.Contains(node.OBJ_PK))
                                   .OrderBy(
                                       (f) => f.OBJ_SortOrder)
                                   // Take first N values.
                                   .Take(TakeSize);

                               var nodesToProcess = secQuery.ToList();

                               var nodesCount = 0;
                               var processedItems = 0;

                               foreach (var node in nodesToProcess)
                               {
                                   // Update count of not deleted Node Entries
                                   node.OBJ_EntryCount = node.NODENTRY.Count(
                                       (entry) => !entry.NOE_Deleted.HasValue);

                                   // if this node was deleted has to get 0 value, otherwise we need to set the next free value.
                                   node.OBJ_SortOrder = node.OBJ_Deleted.HasValue ? 0 : sortOrder++;

                                   // there might be as much new values to be written.
                                   nodesCount++;

                                   totalProcessedItems++;
                                   processedItems++;

                                   // Read all inspections.
                                   var processedInspectionsCount = UpdateNodeInsRecordsSortOrder(node);
                                   processedInspectionsCount += UpdateNodeEntriesRecordsSortOrder(node);
                                   processedInspectionsCount += UpdateNodePartsRecordsSortOrder(node);

                                   totalProcessedItems += processedInspectionsCount;
                                   processedItems += processedInspectionsCount;

                                   processedIds.Add(node.OBJ_PK);

                                   _progressBarDialog.SetProgressThreadSafe(totalProcessedItems * 100 / ProgressBarMaxCount, null);
                               }

                               // DO NOT USE ASYNC SAVING !!!!
                               // It can - and will - update node but it will mess sort-order and it will repeat again and again!!!
                               context.SaveChanges(false);

                               // return number of processed nodes to know whether to repeat it again.
                               return nodesCount;
                           });
                });

            return totalProcessedItems;
        }

        /// <summary>
        /// Processed the entity
        /// </summary>
        /// <param name="proceedEntity"></param>
        private void ProcessedEntity(Func<Int32, Int32> proceedEntity)
        {
            var index = 0;
            var processSuccessful = true;

            // Processed by taking first N values according to the sort order and then writing sort order to them.
            // Do NOT PROCESS These parallel / parallelly because this has to be sequential, it cannot be done in parallel at all!
            do
            {
                var numberOfProcessed = proceedEntity(index);

                // The loop stops on the first chunk that returns 0 rows. The index is accumulated
                // but never read by the callbacks.
                processSuccessful = numberOfProcessed > 0;
                index += numberOfProcessed;
            }
            while (processSuccessful);
        }

        /// <summary>
        /// Update sort records Inspection records
        /// 
        /// Order by: Date, Old sort order, rest does not matter here
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private int UpdateNodeInsRecordsSortOrder(NODE node)
        {
            var inspections =
                node.NODINSP
                    .OrderBy((item) => item.INS_TimeStamp)
                    .ThenBy((item) => item.INS_SortOrder)
                    .ToList();

            int newSortOrder = 1;
            var processedObservations = 0;

            foreach (var inspection in inspections)
            {
                // Inspections are ordered by timestamp first and then by their old sort order; a
                // deleted inspection gets 0.
                inspection.INS_SortOrder = inspection.INS_Deleted.HasValue ? 0 : newSortOrder++;

                processedObservations += UpdateNodeObsRecordsSortOrder(inspection);
            }

            return inspections.Count + processedObservations;
        }

        /// <summary>
        /// Update sort order Node OBservations of the inspection
        /// 
        /// Order by: Default sort by function
        /// </summary>
        /// <param name="inspection"></param>
        /// <returns></returns>
        private int UpdateNodeObsRecordsSortOrder(NODINSP inspection)
        {
            // Deleted observations are never renumbered and are not included in the returned
            // count.
            var secObs = inspection.NODOBS.Where((item) => !item.OBS_Deleted.HasValue).ToList();

            if (secObs.Count > 0)
            {
                // Calculate sort order to be ordered correctly
                ObservationOrderHelpers.UpdateSortOrder(secObs, inspection);

                // Re-read to be ordered correctly
                secObs = secObs.OrderBy((X) => X.OBS_SortOrder).ToList();

                // Recalculate Distance to OBSERVATION sets also distance of stones etc.
                var obsLen = CalculateInspectionLength(inspection) ?? 0;
                foreach (NODOBS observation in secObs)
                {
                    if (!inspection.INS_Deleted.HasValue &&
                        inspection.INS_InspectedLength.HasValue &&
                        observation.OBS_Depth.HasValue)
                    {
                        // Depth-to-go also subtracts obsLen, which is the negated shallowest
                        // depth, so the net effect adds that depth back: length 12, depth 3,
                        // shallowest depth 1 gives 12 - 3 - (-1) = 10.
                        observation.OBS_DepthToGo = (inspection.INS_InspectedLength - observation.OBS_Depth) - obsLen;
                    }
                }

                // continuous defect codes
                UpdateContinuousDefectCodes(secObs);
            }

            return secObs.Count;
        }

        /// <summary>
        /// Update Continous Defect Codes
        /// </summary>
        /// <param name="observations"></param>
        private void UpdateContinuousDefectCodes(List<NODOBS> observations)
        {
            // set these so linking works even with sort order reset
            var order = 1;

            //update continuouse defect pair code
            foreach (NODOBS nodObs in observations)
            {
                // We do recalculation only if this is Continuous Defect & beginning tag - number has to match between start & end tags,
                // number might be defined many times (on all codes) but should be always the same!
                if (IsContinuousDefectObservation(nodObs) == false ||
                    IsContinuousDefectStartObservation(nodObs) == false)
                {
                    continue;
                }

                // Get order from the code of the observation to ensure ordering is the same.
                var continuousDefectOrder = nodObs.OBS_CD_Code1.Substring(1);
                // The format specifier pads the number to two digits, so 1 becomes "01" and 12
                // becomes "12". Values from 100 upward take three digits and no longer match a
                // two-digit suffix.
                var nextOrder = $"{order:00}";

                // When a start already carries the expected number, nothing is rewritten, but the
                // counter still advances so that the next start gets the following number.
                if (continuousDefectOrder.Equals(nextOrder))
                {
                    order++;
                    continue;
                }

                // The first character of the code is kept and only the numeric suffix is replaced.
                // The partner lookups below search by the old suffix, so they must use
                // continuousDefectOrder and not the code that was just changed.
                var code = nodObs.OBS_CD_Code1.Substring(0, 1);
                nodObs.OBS_CD_Code1 = $"{code}{nextOrder}";

                // UpdateSortOrder has switched Primary & Secondary Codes so both have to be checked to find correct one!
                var changeObservation = GetContinuousDefectChangeObservation(nodObs, continuousDefectOrder, observations);

                // Only the first change observation ("5") carrying the old number is renumbered.
                // Any further changes that share that number keep the old suffix.
                if (changeObservation != null)
                {
                    var changedCode = changeObservation.OBS_CD_Code1.Substring(0, 1);
                    changeObservation.OBS_CD_Code1 = $"{changedCode}{nextOrder}";
                }

                // The end observation is the first one whose Code2 is "9" and whose suffix equals
                // the old number. It is renumbered to match the start.
                var observation = GetContinuousDefectEndObservation(nodObs, continuousDefectOrder, observations);

                if (observation != null)
                {
                    var code2 = observation.OBS_CD_Code1.Substring(0, 1);
                    observation.OBS_CD_Code1 = $"{code2}{nextOrder}";
                }

                // Use next order
                order++;
            }
        }

        /// <summary>
        /// Get observation which continues the defect in the node inspection.
        /// 
        /// If this is an open defect - there is no continuation so we should not even die there.
        /// </summary>
        /// <param name="nodObs">Main code</param>
        /// <param name="continuousDefectOrder">Number that is watching pairs of codes</param>
        /// <param name="observations">List of codes</param>
        /// <returns></returns>
        private NODOBS GetContinuousDefectChangeObservation(NODOBS nodObs, String continuousDefectOrder, List<NODOBS> observations)
        {
            // Open defects have no change or end partner, so the lookup is skipped and null is
            // returned.
            if (IsOpenContinuousDefectObservation(nodObs))
            {
                return null;
            }

            // Find follow up for this continous defect
            return observations.FirstOrDefault((obs) => obs.OBS_CD_Code2 != null &&
                                                        obs.OBS_CD_Code2 == "5" &&
                                                        obs.OBS_CD_Code1 != null &&
                                                        obs.OBS_CD_Code1.Substring(1).Equals(continuousDefectOrder));
        }

        /// <summary>
        /// Get observation which end the defect in the node inspection.
        /// 
        /// If this is an open defect - there is no end so we should not even die there.
        /// </summary>
        /// <param name="nodObs"></param>
        /// <param name="observations"></param>
        /// <returns></returns>
        private NODOBS GetContinuousDefectEndObservation(NODOBS nodObs, String continuousDefectOrder, List<NODOBS> observations)
        {
            if (IsOpenContinuousDefectObservation(nodObs))
            {
                return null;
            }

            // Find follow up for this continous defect
            return observations.FirstOrDefault((obs) => obs.OBS_CD_Code2 != null &&
                                                        obs.OBS_CD_Code2 == "9" &&
                                                        obs.OBS_CD_Code1 != null &&
                                                        obs.OBS_CD_Code1.Substring(1).Equals(continuousDefectOrder));
        }

        /// <summary>
        /// Is this observation both open and continuous defect?
        /// </summary>
        /// <param name="nodObs"></param>
        /// <returns></returns>
        private Boolean IsOpenContinuousDefectObservation(NODOBS nodObs)
        {
            return nodObs.V_OBS_OpenContDefect;
        }

        /// <summary>
        /// Is this the start one of continuous defect
        /// </summary>
        /// <param name="nodObs"></param>
        /// <returns></returns>
        private Boolean IsContinuousDefectStartObservation(NODOBS nodObs)
        {
            return nodObs.OBS_CD_Code2 == "1";
        }

        /// <summary>
        /// Is this observation continuous defect? Fast determination.
        /// </summary>
        /// <param name="nodObs"></param>
        /// <returns></returns>
        private Boolean IsContinuousDefectObservation(NODOBS nodObs)
        {
            // Continuous defects are recognised by bit 128 of the code-type flags.
            return CoreLib.BitMaskTest(nodObs.OBS_CodeTypeFlags, 128L);
        }

        /// <summary>
        /// Update sort records NodeEntries records
        /// 
        /// Order by: NodeEntrySortOrder
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private Int32 UpdateNodeEntriesRecordsSortOrder(NODE node)
        {
            // Entries are kept in their existing relative order. Deleted entries get 0 and the
            // rest are numbered from 1.
            var inspections =
                node.NODENTRY
                    .OrderBy((item) => item.NOE_SortOrder)
                    .ToList();

            int newSortOrder = 1;
            foreach (var inspection in inspections)
            {
                inspection.NOE_SortOrder = inspection.NOE_Deleted.HasValue ? 0 : newSortOrder++;
            }

            return inspections.Count;
        }

        /// <summary>
        /// Update sort records NodePart records
        /// 
        /// Order by: NodePart SortOrder
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private int UpdateNodePartsRecordsSortOrder(NODE node)
        {
            // Parts are kept in their existing relative order. Deleted parts get 0 and the rest
            // are numbered from 1.
            var inspections =
                node.NODPART
                .OrderBy((item) => item.NOP_SortOrder)
                .ToList();

            int newSortOrder = 1;
            foreach (var inspection in inspections)
            {
                inspection.NOP_SortOrder = inspection.NOP_Deleted.HasValue ? 0 : newSortOrder++;
            }

            return inspections.Count;
        }

        /// <summary>
        /// Calculate inspection length - based on NODOBS.
        /// </summary>
        /// <param name="inspection">Node inspection</param>
        /// <returns>Negated depth of the shallowest observation</returns>
        private static Decimal? CalculateInspectionLength(NODINSP inspection)
        {
            var dir = -1;

            // obsLen is the shallowest non-deleted depth multiplied by -1. With depths 1.2, 3.0
            // and 5.5 it is -1.2; when no observation has a depth it is null, and the caller
            // treats that as 0.
            var obsLen =
                (from item in inspection.NODOBS
                 where item.OBS_Deleted == null && item.OBS_Depth != null
                 orderby item.OBS_Depth
                 select item.OBS_Depth * dir)
                    .FirstOrDefault();

            var startDist =
                (from item in inspection.NODOBS
                 where item.OBS_Deleted == null && item.OBS_Depth != null
                 orderby item.OBS_Depth
                 select item.OBS_Depth)
                    .FirstOrDefault();

            var endDist =
                (from item in inspection.NODOBS
                 where item.OBS_Deleted == null && item.OBS_Depth != null
                 orderby item.OBS_Depth descending
                 select item.OBS_Depth)
                    .FirstOrDefault();

            Decimal result = -1;

            if (startDist != null && endDist != null)
            {
                // For the same depths, result = 5.5 + (-1.2) = 4.3, which is the span from the
                // shallowest to the deepest observation. The else branch can only run when
                // startDist is null, and endDist is then null as well, so result stays at -1.
                result = (decimal)endDist + (decimal)obsLen;
            }
            else
            {
                if (endDist != null) result = (Decimal)endDist;
            }

            // When no observation has a depth, result stays at -1 and the stored length is left
            // untouched. A length of exactly 0 (a single depth of 0) is still written.
            if (result >= 0) inspection.INS_InspectedLength = result;

            return obsLen;
        }

        /// <summary>
        /// Update sort records SectionInsp records
        /// 
        /// Order by: Date, Old sort order, rest does not matter here
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        private int UpdateSecInspRecordsSortOrder(SECTION section)
        {
            var inspections = 
                section.SECINSP
                    .OrderBy((item) => item.INS_TimeStamp)
                    .ThenBy((item) => item.INS_SortOrder)
                    .ToList();

            int newSortOrder = 1;
            var processedObservations = 0;

            foreach (var inspection in inspections)
            {
                //Lateral no
                inspection.INS_SatNo = inspection.SECOBS.Count(
                    (obs) => !obs.OBS_Deleted.HasValue && IsLateralOpCodeType(obs)).ToString();

                // The lateral count is stored as a string and is recomputed before the
                // observations are reordered.
                inspection.INS_SortOrder = inspection.INS_Deleted.HasValue ? 0 : newSortOrder++;

                processedObservations += UpdateSecObsRecordsSortOrder(inspection);
            }

            return inspections.Count + processedObservations;
        }

        public static bool IsLateralOpCodeType(SECOBS obs)
        {
            // An observation counts as a lateral when flag bit 8 or bit 16 is set. Only the
            // non-deleted ones are counted.
            return
                (obs.OBS_CodeTypeFlags & 8) == 8 ||
                (obs.OBS_CodeTypeFlags & 16) == 16;
        }

        /// <summary>
        /// Update sort order SEC Observations of the inspection
        /// 
        /// Order by: Default sort by function
        /// </summary>
        /// <param name="inspection"></param>
        /// <returns></returns>
        private int UpdateSecObsRecordsSortOrder(SECINSP inspection)
        {
            var secObs = inspection.SECOBS.Where((item) => !item.OBS_Deleted.HasValue).ToList();

            if (secObs.Count > 0)
            {
                // Calculate sort order to be ordered correctly
                ObservationOrderHelpers.UpdateSortOrder(secObs, inspection);

                // Re-read to be ordered correctly
                secObs = secObs.OrderBy((X) => X.OBS_SortOrder).ToList();

                // The length has to be recalculated before the distance-to-go values, which depend
                // on it.
                RecalculateCalculateInspectionLength(inspection);

                // Recalculate Distance to OBSERVATION sets also distance of stones etc.
                foreach (SECOBS observation in secObs)
                {
                    if (!observation.OBS_Deleted.HasValue &&
                        inspection.INS_InspectedLength.HasValue &&
                        observation.OBS_Distance.HasValue)
                    {
                        // Distance-to-go is inspected length minus the observation's distance;
                        // with length 42.5 and distance 10.0 it becomes 32.5. Observations past
                        // the recalculated length end up with a negative value.
                        observation.OBS_DistanceToGo = inspection.INS_InspectedLength - observation.OBS_Distance;
                    }
                }

                // continuous defect codes
                UpdateContinuousDefectCodes(secObs);
            }

            return secObs.Count;
        }

        /// <summary>
        /// Update Continous Defect Codes
        /// </summary>
        /// <param name="observations"></param>
        private void UpdateContinuousDefectCodes(List<SECOBS> observations)
        {
            // set these so linking works even with sort order reset
            var order = 1;

            //update continuouse defect pair code
            foreach (SECOBS secObs in observations)
            {
                // We do recalculation only if this is Continuous Defect & beginning tag - number has to match between start & end tags,
                // number might be defined many times (on all codes) but should be always the same!
                if (IsContinuousDefectObservation(secObs) == false ||
                    IsContinuousDefectStartObservation(secObs) == false)
                {
                    continue;
                }

                // Get order from the code of the observation to ensure ordering is the same.
                var continuousDefectOrder = secObs.OBS_CD_Code1.Substring(1);
                var nextOrder = $"{order:00}";

                // When a start already carries the expected number, nothing is rewritten, but the
                // counter still advances so that the next start gets the following number.
                if (continuousDefectOrder.Equals(nextOrder))
                {
                    order++;
                    continue;
                }

                // Only the numeric suffix is replaced. The partner lookups below still search by
                // the old suffix held in continuousDefectOrder.
                var code = secObs.OBS_CD_Code1.Substring(0, 1);
                secObs.OBS_CD_Code1 = $"{code}{nextOrder}";

                // UpdateSortOrder has switched Primary & Secondary Codes so both have to be checked to find correct one!
                var changeObservation = GetContinuousDefectChangeObservation(secObs, continuousDefectOrder, observations);

                if (changeObservation != null)
                {
                    var changedCode = changeObservation.OBS_CD_Code1.Substring(0, 1);
                    changeObservation.OBS_CD_Code1 = $"{changedCode}{nextOrder}";
                }

                var observation = GetContinuousDefectEndObservation(secObs, continuousDefectOrder, observations);

                if (observation != null)
                {
                    var code2 = observation.OBS_CD_Code1.Substring(0, 1);
                    observation.OBS_CD_Code1 = $"{code2}{nextOrder}";
                }

                // Use next order
                order++;
            }
        }

        /// <summary>
        /// Get observation which continues the defect in the section inspection.
        /// 
        /// If this is an open defect - there is no continuation so we should not even die there.
        /// </summary>
        /// <param name="secObs">Main code</param>
        /// <param name="continuousDefectOrder">Number that is watching pairs of codes</param>
        /// <param name="observations">List of codes</param>
        /// <returns></returns>
        private SECOBS GetContinuousDefectChangeObservation(SECOBS secObs, String continuousDefectOrder, List<SECOBS> observations)
        {
            if (IsOpenContinuousDefectObservation(secObs))
            {
                return null;
            }

            // Find follow up for this continous defect
            return observations.FirstOrDefault((obs) => obs.OBS_CD_Code2 != null &&
                                                        obs.OBS_CD_Code2 == "5" &&
                                                        obs.OBS_CD_Code1 != null &&
                                                        obs.OBS_CD_Code1.Substring(1).Equals(continuousDefectOrder));
        }

        /// <summary>
        /// Get observation which end the defect in the section inspection.
        /// 
        /// If this is an open defect - there is no end so we should not even die there.
        /// </summary>
        /// <param name="secObs"></param>
        /// <param name="observations"></param>
        /// <returns></returns>
        private SECOBS GetContinuousDefectEndObservation(SECOBS secObs, String continuousDefectOrder, List<SECOBS> observations)
        {
            // Open defects have no end partner, so null is returned before any search.
            if (IsOpenContinuousDefectObservation(secObs))
            {
                return null;
            }

            // Find follow up for this continous defect
            return observations.FirstOrDefault((obs) => obs.OBS_CD_Code2 != null &&
                                                        obs.OBS_CD_Code2 == "9" &&
                                                        obs.OBS_CD_Code1 != null &&
                                                        obs.OBS_CD_Code1.Substring(1).Equals(continuousDefectOrder));
        }

        /// <summary>
        /// Is this observation both open and continuous defect?
        /// </summary>
        /// <param name="secObs"></param>
        /// <returns></returns>
        private Boolean IsOpenContinuousDefectObservation(SECOBS secObs)
        {
            return secObs.V_OBS_OpenContDefect;
        }

        /// <summary>
        /// Is this the start one of continuous defect
        /// </summary>
        /// <param name="secObs"></param>
        /// <returns></returns>
        private Boolean IsContinuousDefectStartObservation(SECOBS secObs)
        {
            return secObs.OBS_CD_Code2 == "1";
        }

        /// <summary>
        /// Is this observation continuous defect? Fast determination.
        /// </summary>
        /// <param name="secObs"></param>
        /// <returns></returns>
        private Boolean IsContinuousDefectObservation(SECOBS secObs)
        {
            // Continuous defects are recognised by bit 128 of the code-type flags.
            return CoreLib.BitMaskTest(secObs.OBS_CodeTypeFlags, 128L);
        }

        /// <summary>
        /// Recalculate length to be stored
        /// </summary>
        /// <param name="inspection"></param>
        private static void RecalculateCalculateInspectionLength(SECINSP inspection)
        {
            var startDist =
                (from item in inspection.SECOBS
                 where item.OBS_Deleted == null && item.OBS_Distance != null
                 orderby item.OBS_Distance
                 select item.OBS_Distance)
                    .FirstOrDefault();

            var endDist =
                (from item in inspection.SECOBS
                 where item.OBS_Deleted == null && item.OBS_Distance != null
                 orderby item.OBS_Distance descending
                 select item.OBS_Distance)
                    .FirstOrDefault();

            var length = 0m;

            if (startDist != null && endDist != null)
            {
                // With distances 2.0 and 47.5 the length is 45.5. The else-if branch can never
                // run, because startDist and endDist are both null or both set.
                length = (Decimal)endDist - (Decimal)startDist;
            }
            else if (endDist != null)
            {
                length = (Decimal)endDist;
            }

            var current = inspection.INS_InspectedLength;
            // The stored length only ever grows: a shorter span from the observations never
            // overwrites it. A null length is filled in when the observations give a span.
            if (length > (current ?? 0))
            {
                inspection.INS_InspectedLength = length;
            }
        }

        /// <summary>
        /// Calculates the maximum number of items for the progress bar
        /// </summary>
        /// <returns>Count of items to be processed</returns>
        private int CalculateItemsCountForProgressBar()
        {
            // The total counts every row, deleted ones included, because the processing loops
            // count deleted rows as well.
            return
                database.Entity.SECINSP.Count() +
                database.Entity.SECTION.Count() +
                database.Entity.SECOBS.Count() +
                database.Entity.NODINSP.Count() +
                database.Entity.NODOBS.Count() +
                database.Entity.NODE.Count() +
                database.Entity.NODENTRY.Count() +
                database.Entity.NODPART.Count();
        }

        /// <summary>
        /// Provides the dialog title text
        /// </summary>
        /// <returns></returns>
        public string GetDialogTitle()
        {
            return TORLATIX.Core.Translation.Txt(CLASS_NAME, "FormResetSortOrderHandlerDialog", "Regenerate Sort-Order");
        }

        /// <summary>
        /// Provides the label text for the dialog
        /// </summary>
        /// <returns></returns>
        public string GetLabelText()
        {
            return TORLATIX.Core.Translation.Txt(CLASS_NAME,
                "ReorderSortOrderWorkerLoadedMessage",
                "Regenerating data. It might take a while, please be patient...");
        }

        /// <summary>
        /// Nothing here... But we need to comply with the interface
        /// </summary>
        public void PerformPostProcess()
        {

        }

        /// <summary>
        /// Shows the ProgressBarDialog
        /// </summary>
        /// <returns></returns>
        public DialogResult Show()
        {
            return _progressBarDialog.ShowDialog();
        }

        /// <summary>
        /// Disposes the object
        /// </summary>
        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            // The dialog is disposed before the reference is dropped.
            _progressBarDialog?.Dispose();
            _progressBarDialog = null;
        }
    }
}
