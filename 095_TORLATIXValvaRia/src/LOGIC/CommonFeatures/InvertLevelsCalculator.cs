/*
 * Recomputes invert levels, meaning cover level minus depth, for section end points and for nodes,
 * then writes any changed values back to the entities. For bulk runs, CalculateSections or
 * CalculateNodes first builds a modal progress box, then runs a batch worker on a background task
 * while that box blocks the UI thread. The worker loads rows into plain data holders, computes in
 * memory and saves each batch. The static CalculateSection and CalculateNode update entities the
 * caller already holds, without saving. When the protection setting is on, protected imported
 * nodes are left unchanged and the bulk node path counts the ones it skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Helpers;

namespace TORLATIX.ValvaRia.LOGIC.CommonFeatures
{
    public class InvertLevelsCalculator
    {
        /// <summary>
        /// Used as the scope key when looking up the translated progress message.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.LOGIC.InvertLevels.InvertLevelsCalculator";

        /// <summary>
        /// Both the progress box and the cancellation source are replaced on every bulk run and
        /// shared between the UI thread and the worker task.
        /// </summary>
        private TORLATIX.Core.frmProgressBox _progressBox;
        private Form _parent;
        private CancellationTokenSource _cancelTokenSource;

        public InvertLevelsCalculator(Form parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// Reset to zero at the start of each CalculateNodes run and written by its worker task; it
        /// counts only protected nodes whose computed invert would differ from the stored one.
        /// CalculateSections never changes it.
        /// </summary>
        public int SkippedProtectedNodeCount { get; private set; }

        /// <summary>
        /// Blocks until the progress dialog closes; the ids are copied into a list once so every
        /// batch reads the same snapshot.
        /// </summary>
        public void CalculateSections(IEnumerable<Guid> sectionIds)
        {
            PrepareProgressBox();
            StartCalculationTaskAndShowProgressBox(sectionIds.ToList(), CalculateManySections);
        }

        public void CalculateNodes(IEnumerable<Guid> nodesId)
        {
            PrepareProgressBox();
            StartCalculationTaskAndShowProgressBox(nodesId.ToList(), CalculateManyNodes);
        }

        /// <summary>
        /// PrepareProgressBox must run first, because this method reads _progressBox.
        /// Progress&lt;int&gt; is built here on the UI thread, so its callbacks run on that thread.
        /// The continuation closes the box on the UI thread however the task ends. If the task
        /// faulted, GetAwaiter().GetResult() rethrows its original exception rather than an
        /// AggregateException.
        /// </summary>
        private void StartCalculationTaskAndShowProgressBox(List<Guid> objectIds, Action<List<Guid>, CancellationToken, IProgress<int>> calculationMethod)
        {
            _cancelTokenSource = new CancellationTokenSource();
            IProgress<int> progress = new Progress<int>(percent =>
            {
                _progressBox.Progesss = percent;
            });

            var calculationTask = Task.Run(() =>
            {
                //Calculate elevations with progress bar update
                calculationMethod.Invoke(objectIds, _cancelTokenSource.Token, progress);
            });
            calculationTask.ContinueWith(ancestor => _progressBox.Close(), TaskScheduler.FromCurrentSynchronizationContext());

            _progressBox.ShowDialog();

            if (calculationTask.IsFaulted)
                calculationTask.GetAwaiter().GetResult();
        }

        private void CalculateManySections(List<Guid> sectionIds, CancellationToken cancelToken, IProgress<int> progress)
        {
            // Each batch is saved on its own, so a cancel leaves the batches already saved in the
            // database.
            var idBatches = sectionIds.SplitIntoParts(2000);

            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                // Scaling by 1.01 keeps per-item progress just below 100 until the final report.
                // For 500 sections, max is 5.05 and 500 / 5.05 truncates to 99; the 100 comes
                // after the loop.
                double max = sectionIds.Count / 100d * 1.01;
                double processed = 0;

                // Loads every non-deleted section once and filters batches in memory. Requested
                // ids that are deleted or absent are silently skipped.
                var allSections = GetInvertLevelsSectionData(context).ToArray();

                foreach (var batch in idBatches)
                {
                    // Returning here leaves the ExecuteAction lambda, so no later batch runs and
                    // the final 100 is not reported.
                    if (cancelToken.IsCancellationRequested)
                        return;

                    var sections = allSections
                        .Where(t => batch.Contains(t.SectionPk))
                        .ToDictionary(t => t.SectionPk);

                    // Collects the ids of both end nodes of the batch's sections; sections without
                    // a node reference add nothing.
                    var nodeIds = sections.Values
                        .Where(t => t.FromNode.HasValue)
                        .Select(t => t.FromNode.Value)
                        .Union(sections.Values
                            .Where(x => x.ToNode.HasValue)
                            .Select(x => x.ToNode.Value))
                            .Distinct().ToList();

                    // Only non-deleted nodes come back, so an end whose node is deleted or missing
                    // keeps its stored invert.
                    var nodes = GetInvertLevelsNodeData(context, nodeIds).ToDictionary(t => t.NodePk);

                    sections.Values.ForEach(section =>
                    {
                        // This return only skips the current item, because it sits inside the
                        // ForEach delegate. Items already computed in the batch are still written
                        // and saved below.
                        if (cancelToken.IsCancellationRequested)
                            return;

                        UpdateInvertLevelsData(section, nodes);

                        progress.Report((int)(++processed / max));
                    });

                    // Only sections whose data reports changes are fetched as tracked entities,
                    // which keeps each save small.
                    var updateSectionPks = sections.Values.Where(t => t.HasChanges).Select(t => t.SectionPk).ToList();
                    context.SECTION.Where(t => updateSectionPks.Contains(t.OBJ_PK)).ForEach(t =>
                    {
                        var sectionData = sections.GetValue(t.OBJ_PK);

                        UpdateEntity(t, sectionData);
                    });

                    // Commits this batch before the next one starts.
                    context.SaveChanges(false);
                }

                progress.Report(100);
            });
        }

        /// <summary>
        /// Works on entities the caller already loaded and does not save. Null nodes are dropped.
        /// GroupBy keeps ToDictionary from throwing when both ends reference the same node.
        /// </summary>
        public static void CalculateSection(SECTION section, NODE fromNode, NODE toNode)
        {
            if (section == null)
            {
                Logger.Get<InvertLevelsCalculator>(VXComponent.GUI).Error("Cannot calculate section invert levels because section is null");
                return;
            }

            var sectionData = GetInvertLevelsData(section);
            var nodeIds = new[] { fromNode, toNode}.Where(t=>t!=null).Select(t => GetInvertLevelsData(t)).GroupBy(t => t.NodePk).ToDictionary(t => t.Key, t => t.First());

            UpdateInvertLevelsData(sectionData, nodeIds);

            if (sectionData.HasChanges)
                UpdateEntity(section, sectionData);
        }

        /// <summary>
        /// explicitUserEdit bypasses the imported-node protection, so a direct user edit always
        /// recomputes the invert.
        /// </summary>
        public static void CalculateNode(NODE node, bool explicitUserEdit = false)
        {
            if (node == null)
            {
                Logger.Get<InvertLevelsCalculator>(VXComponent.GUI).Error("Cannot calculate node invert levels because node is null");
                return;
            }

            if (!explicitUserEdit && IsProtectedFromAutomaticRecalculation(node))
                return;

            var nodeData = GetInvertLevelsData(node);

            UpdateInvertLevelsData(nodeData);

            if (nodeData.HasChanges)
                UpdateEntity(node, nodeData);
        }

        /// <summary>
        /// Protection applies only when the setting is on and the node is physical. It then depends
        /// on IsProtectedImportedNode, with the baseline flag false when the node has no context.
        /// </summary>
        private static bool IsProtectedFromAutomaticRecalculation(NODE node)
        {
            var uiSettings = UISettings.Current;
            if (uiSettings?.GeneralSettings_ProtectImportedNodeGeometry != true)
                return false;

            if (!ImportedNodeProtection.IsPhysicalNode(node))
                return false;

            var context = node.GetContext<WCUSEREntities>();
            var hasImportedBaseline = context != null &&
                ImportedGeometryMetadataStore.HasBaseline(context, node.OBJ_PK);

            return ImportedNodeProtection.IsProtectedImportedNode(node, hasImportedBaseline);
        }

        /// <summary>
        /// For example, cover 100.50 and depth 2.30 give an invert of 98.20. If the node is missing
        /// or either value is null, the lifted subtraction yields null and the stored invert is
        /// kept.
        /// </summary>
        private static void UpdateInvertLevelsData(InvertLevelsSectionData sectionData, Dictionary<Guid, InvertLevelsNodeData> nodesData)
        {
            decimal? fromNodeInvert = sectionData.FromNode.HasValue ? nodesData.GetValue(sectionData.FromNode.Value)?.CoverLevel - sectionData.FromNodeDepth : null;
            sectionData.FromNodeInvert = fromNodeInvert ?? sectionData.FromNodeInvert;

            decimal? toNodeInvert = sectionData.ToNode.HasValue ? nodesData.GetValue(sectionData.ToNode.Value)?.CoverLevel - sectionData.ToNodeDepth : null;
            sectionData.ToNodeInvert = toNodeInvert ?? sectionData.ToNodeInvert;
        }

        /// <summary>
        /// Unlike the section overload, there is no fallback here: whatever the subtraction yields
        /// replaces the stored invert.
        /// </summary>
        private static void UpdateInvertLevelsData(InvertLevelsNodeData nodeData)
        {
            var nodeInvert = nodeData.CoverLevel - nodeData.DepthToInvert;
            nodeData.NodeInvert = nodeInvert;
        }

        /// <summary>
        /// The depths are copied back as well, although the calculation only changes the two
        /// inverts.
        /// </summary>
        private static void UpdateEntity(SECTION section, InvertLevelsSectionData sectionData)
        {
            section.OBJ_FromNodeDepth = sectionData.FromNodeDepth;
            section.OBJ_FromNodeInvert = sectionData.FromNodeInvert;
            section.OBJ_ToNodeDepth = sectionData.ToNodeDepth;
            section.OBJ_ToNodeInvert = sectionData.ToNodeInvert;
        }

        private static void UpdateEntity(NODE node, InvertLevelsNodeData nodeData)
        {
            node.OBJ_NodeInvert = nodeData.NodeInvert;
        }

        /// <summary>
        /// Same batch pattern as sections but with 5000 ids per batch. Protected nodes are split
        /// off before calculation.
        /// </summary>
        private void CalculateManyNodes(List<Guid> nodeIds, CancellationToken cancelToken, IProgress<int> progress)
        {
            var idBatches = nodeIds.SplitIntoParts(5000);

            SkippedProtectedNodeCount = 0;

            WCProject.CurrentProject.UserDatabase.ExecuteAction(context =>
            {
                double max = nodeIds.Count / 100d * 1.01;
                double processed = 0;

                // Passing null loads every non-deleted node in a single query.
                var allNodes = GetInvertLevelsNodeData(context, null).ToArray(); // initial fetch to reduce number of queries to DB
                // Worked out once for all requested ids, not per batch.
                var protectedNodeIds = GetProtectedNodeIds(context, nodeIds);

                foreach (var batch in idBatches)
                {
                    if (cancelToken.IsCancellationRequested)
                        return;

                    var batchNodes = allNodes
                        .Where(t => batch.Contains(t.NodePk))
                        .ToList();

                    // Protected nodes are neither recalculated nor counted toward progress. They
                    // only add to the skip count when their invert would actually change.
                    SkippedProtectedNodeCount += CountProtectedNodesThatWouldChange(
                        batchNodes.Where(t => protectedNodeIds.Contains(t.NodePk)));

                    var nodes = batchNodes
                        .Where(t => !protectedNodeIds.Contains(t.NodePk))
                        .ToDictionary(t => t.NodePk);

                    nodes.Values.ForEach(node =>
                    {
                        if (cancelToken.IsCancellationRequested)
                            return;

                        UpdateInvertLevelsData(node);

                        progress.Report((int)(++processed / max));
                    });

                    var updateNodePks = nodes.Values.Where(t => t.HasChanges).Select(t => t.NodePk).ToList();
                    context.NODE.Where(t => updateNodePks.Contains(t.OBJ_PK)).ForEach(t =>
                    {
                        var nodeData = nodes.GetValue(t.OBJ_PK);

                        UpdateEntity(t, nodeData);
                    });

                    context.SaveChanges(false);
                }

                progress.Report(100);
            });
        }

        /// <summary>
        /// Counts protected imported nodes whose calculated invert differs from the
        /// stored invert, i.e. nodes where the protection prevented a real change.
        /// </summary>
        private static int CountProtectedNodesThatWouldChange(IEnumerable<InvertLevelsNodeData> protectedNodes)
        {
            return protectedNodes.Count(node =>
            {
                // For example, a stored 98.00 against cover 100.50 minus depth 2.30, which is
                // 98.20, counts as a change. A null on only one side also differs.
                var wouldBeInvert = node.CoverLevel - node.DepthToInvert;
                return node.NodeInvert != wouldBeInvert;
            });
        }

        /// <summary>
        /// With no ids given, every non-deleted section is returned. The method group binds to
        /// Enumerable.Select, so the mapping runs in memory after the query.
        /// </summary>
        private static List<InvertLevelsSectionData> GetInvertLevelsSectionData(WCUSEREntities context, System.Collections.Generic.IEnumerable<Guid> sectionIds = null)
        {
            return (sectionIds == null ? context.SECTION.Where(section => section.OBJ_Deleted == null)
                : context.SECTION.Where(section => sectionIds.Contains(section.OBJ_PK) && section.OBJ_Deleted == null))
                .Select(GetInvertLevelsData).ToList();
        }

        /// <summary>
        /// Both branches materialize the entities with ToList before mapping, so
        /// GetInvertLevelsData runs in memory and not as part of the database query.
        /// </summary>
        private static List<InvertLevelsNodeData> GetInvertLevelsNodeData(WCUSEREntities context, System.Collections.Generic.IEnumerable<Guid> nodeIds)
        {
            return (nodeIds == null ? context.NODE.Where(node => node.OBJ_Deleted == null).ToList()
                : context.NODE.Where(node => nodeIds.Contains(node.OBJ_PK) && node.OBJ_Deleted == null).ToList())
                .Select(GetInvertLevelsData).ToList();
        }

        /// <summary>
        /// Returns an empty set when the setting is off. A null or empty id list widens the query
        /// to every non-deleted node.
        /// </summary>
        private static HashSet<Guid> GetProtectedNodeIds(WCUSEREntities context, IEnumerable<Guid> nodeIds)
        {
            var uiSettings = UISettings.Current;
            if (uiSettings?.GeneralSettings_ProtectImportedNodeGeometry != true)
                return new HashSet<Guid>();

            // Reuses the caller's list when it already is one, so no copy is made.
            var idList = nodeIds as IList<Guid> ?? nodeIds?.ToList();
            var query = idList != null && idList.Count > 0
                ? context.NODE.Where(node => idList.Contains(node.OBJ_PK) && node.OBJ_Deleted == null)
                : context.NODE.Where(node => node.OBJ_Deleted == null);

            // Only four columns are read. The physical-node test runs in memory after ToList.
            var candidates = query
                .Select(node => new
                {
                    node.OBJ_PK,
                    node.OBJ_Type,
                    node.OBJ_ConnectionType,
                    node.OBJ_ActivityType
                })
                .ToList()
                .Where(node => ImportedNodeProtection.IsPhysicalNode(node.OBJ_Type, node.OBJ_ConnectionType))
                .ToList();

            if (candidates.Count == 0)
                return new HashSet<Guid>();

            // Asks the metadata store which candidate nodes have an imported baseline, so this
            // takes one lookup for the whole candidate set rather than one per node.
            var importedBaselineIds = ImportedGeometryMetadataStore.GetImportedNodeIds(
                context,
                candidates.Select(t => t.OBJ_PK));

            return new HashSet<Guid>(candidates
                .Where(node => ImportedNodeProtection.IsImportedNode(
                    node.OBJ_ActivityType,
                    importedBaselineIds.Contains(node.OBJ_PK)))
                .Select(node => node.OBJ_PK));
        }

        private static InvertLevelsSectionData GetInvertLevelsData(SECTION section)
        {
            var value = new InvertLevelsSectionData
            {
                SectionPk = section.OBJ_PK,
                FromNode = section.OBJ_FromNode_REF,
                FromNodeDepth = section.OBJ_FromNodeDepth,
                FromNodeInvert = section.OBJ_FromNodeInvert,
                ToNode = section.OBJ_ToNode_REF,
                ToNodeDepth = section.OBJ_ToNodeDepth,
                ToNodeInvert = section.OBJ_ToNodeInvert
            };
            // EndInit is called only after every captured field has been set from the entity.
            value.EndInit();

            return value;
        }

        private static InvertLevelsNodeData GetInvertLevelsData(NODE node)
        {
            var value = new InvertLevelsNodeData
            {
                NodePk = node.OBJ_PK,
                DepthToInvert = node.OBJ_DepthToInvert,
                ShapeWkt = node.OBJ_Shape_WKT,
                NodeInvert = node.OBJ_NodeInvert
            };
            // In the GDMS template the cover level comes from OBJ_Size4; otherwise it is the Z
            // value of the node shape.
            value.CoverLevel = StandardSpecificLogic.IsGdms(WCProject.CurrentProject.CurrentTemplateLateral.Name)
                ? node.OBJ_Size4
                : node.V_OBJ_Shape_WKT_Z;
            value.EndInit();

            return value;
        }

        /// <summary>
        /// Builds a fresh dialog for each run and centers it over the parent form when there is
        /// one.
        /// </summary>
        private void PrepareProgressBox()
        {
            _progressBox = new TORLATIX.Core.frmProgressBox
            {
                Owner = _parent,
                ShowTime = false,
                ShowCancelButton = true,
                ShowInTaskbar = true,
                Width = 500,
                Height = 300,
                MaximizeBox = false,
                Message = Translation.Txt(CLASS_NAME, "ProgressBoxMessage", "Calculating altitudes"),
                Caption = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Name,
                Progesss = 0,
                StartPosition = FormStartPosition.Manual
            };
            // The handler reads _cancelTokenSource only when clicked, by which time
            // StartCalculationTaskAndShowProgressBox has created it. Cancelling closes the box, so
            // ShowDialog returns without waiting for the worker.
            _progressBox.CancelEvent += (sender) =>
            {
                _cancelTokenSource.Cancel();
                _progressBox.Close();
            };
            //set location over main form
            if (_parent != null)
            {
                // For a parent at Left 100 with Width 1200, the center is x = 700 and the 500-wide
                // box gets Left 450.
                var x = _parent.Left + _parent.Width / 2;
                var y = _parent.Top + _parent.Height / 2;
                _progressBox.Left = x - (_progressBox.Width / 2);
                _progressBox.Top = y - (_progressBox.Height / 2);
            }
        }
    }
}
