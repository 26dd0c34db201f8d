/*
 * Serves a batch of lateral sections from an in-memory cache on top of the base 3D measurement
 * database handler. InitCache loads in one database action the laterals, their main sections,
 * their to-nodes, each lateral's latest connection observation, the inspections of those
 * observations and all of their observations. The overridden getters return cached rows and fall
 * back to the base queries on a miss. Node elevations are only collected by SetNodeZValue and are
 * written together by BulkSetNodeZValuesList. ClearCache empties every store.
 */
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;

namespace ValvaRia.Measurement3D.VX
{
    /// <summary>
    /// 3Dメジャー専用のDB操作クラス。従来のMeasurement3DDatabaseHandlerは変更せず、追加関数を提供する。
    /// </summary>
    public class Measurement3DDatabaseBulkHandler : Measurement3DDatabaseHandler, IMeasurement3DDatabaseBulkHandler
    {
        #region Cache Variables
        /// <summary>
        /// Pending elevations keyed by node PK; because SetNodeZValue uses TryAdd, the first value
        /// recorded for a node wins until the list is cleared.
        /// </summary>
        private ConcurrentDictionary<Guid, double> newNodeZValuesList = new ConcurrentDictionary<Guid, double>();

        private Dictionary<Guid, SECTION> sections = new Dictionary<Guid, SECTION>();

        private Dictionary<Guid, SECTION> laterals = new Dictionary<Guid, SECTION>();
        private Dictionary<Guid, NODE> toNodes = new Dictionary<Guid, NODE>();

        // Per lateral: the connecting observation of the most recent inspection.
        private Dictionary<Guid, SECOBS> connectionObservationsByLateralPk = new Dictionary<Guid, SECOBS>();

        // All observations of the inspections holding the connection observations, grouped by section.
        private Dictionary<Guid, SECOBS[]> sectionObservations = new Dictionary<Guid, SECOBS[]>();
        private Dictionary<Guid, SECINSP> secinsps = new Dictionary<Guid, SECINSP>();
        /// <summary>
        /// Entry references of the cached connection observations; GetNode uses them to mark
        /// connection nodes as linked to a lateral.
        /// </summary>
        private HashSet<Guid> observationEntryRefs = new HashSet<Guid>();


        #endregion Cache Variables

        public Measurement3DDatabaseBulkHandler(Func<UserDatabase> userDatabaseInterface, Action<Guid?, bool, bool, string> runValidation, TemplateProvider templateProvider) : base(userDatabaseInterface, runValidation, templateProvider)
        {
        }

        public void ClearCache()
        {
            newNodeZValuesList.Clear();
            sections.Clear();
            laterals.Clear();
            toNodes.Clear();
            connectionObservationsByLateralPk.Clear();
            sectionObservations.Clear();
            secinsps.Clear();
            observationEntryRefs.Clear();
        }

        public void InitCache(IEnumerable<Guid> lateralPks)
        {
            // Duplicate PKs in the input collapse here, so each lateral is queried once.
            var lateralPkHashSet = lateralPks.ToHashSet();

            UserDatabase.ExecuteAction(context =>
            {
                // Each store is replaced by a new dictionary, so a second InitCache call discards
                // the earlier batch instead of merging with it.
                laterals = context.SECTION.Where(x => lateralPkHashSet.Contains(x.OBJ_PK)).ToDictionary(x => x.OBJ_PK, x => x);
                var mainPipePksHashSet = laterals.Values.Select(x => x.OBJ_Section_REF).Where(x => x.HasValue).ToHashSet();
                sections = context.SECTION.Where(x => mainPipePksHashSet.Contains(x.OBJ_PK)).ToDictionary(x => x.OBJ_PK, x => x);

                // Rows are sorted by inspection start date, newest first, with a missing date
                // sorted as oldest. GroupBy after AsEnumerable keeps that order inside each group,
                // so First() takes the observation of the latest inspection. For example, if
                // inspection A started after inspection B, the lateral maps to A's observation.
                connectionObservationsByLateralPk = context.SECOBS
                    .Where(t => lateralPkHashSet.Contains(t.OBS_LateralSection_REF ?? Guid.Empty) && t.OBS_Deleted == null)
                    .Join(context.SECINSP, Observation => Observation.OBS_Inspection_FK, Inspection => Inspection.INS_PK, (Observation, Inspection) => new { Observation, Inspection })
                    .OrderByDescending(h => h.Inspection.INS_StartDate ?? DateTime.MinValue)
                    .Select(h => h.Observation)
                    .AsEnumerable()
                    .GroupBy(x => x.OBS_LateralSection_REF ?? Guid.Empty)
                    .ToDictionary(x => x.Key, x => x.First());

                var toNodePksHashSet = laterals.Values.Select(x => x.OBJ_ToNode_REF).ToHashSet();
                toNodes = context.NODE.Where(x => toNodePksHashSet.Contains(x.OBJ_PK)).ToDictionary(x => x.OBJ_PK, x => x);
                // Only the inspections that hold a chosen connection observation are cached, not
                // every inspection of the sections.
                var secinspPksHashSet = connectionObservationsByLateralPk.Values.Select(x => x.OBS_Inspection_FK).ToHashSet();
                secinsps = context.SECINSP.Where(x => secinspPksHashSet.Contains(x.INS_PK)).ToDictionary(x => x.INS_PK, x => x);
                observationEntryRefs = connectionObservationsByLateralPk.Values.Select(x => x.OBS_Entry_REF ?? Guid.Empty).ToHashSet();


                var sectionInspectionPksHashSet = secinsps.Values.Select(x => x.INS_PK).ToHashSet();

                // Each row's inspection is found in secinsps because the filter uses exactly its
                // keys. Observations are grouped by the inspected section, so observations from
                // several cached inspections of one section end up in one array.
                sectionObservations = context.SECOBS
                    .Where(x => sectionInspectionPksHashSet.Contains(x.OBS_Inspection_FK) && x.OBS_Deleted == null)
                    .AsEnumerable()
                    .GroupBy(
                        x => secinsps[x.OBS_Inspection_FK].INS_Section_FK)
                    .ToDictionary(
                        x => x.Key, 
                        x => x.ToArray());
            });
        }

        public static Measurement3DDatabaseBulkHandler Instance { get; private set; }

        /// <summary>
        /// Replaces the shared Instance, so the cache of the previous instance is no longer
        /// reachable through it.
        /// </summary>
        public static Measurement3DDatabaseBulkHandler Reinitialize(Func<UserDatabase> userDatabaseInterface, Action<Guid?, bool, bool, string> runValidation, TemplateProvider templateProvider)
        {
            Instance = new Measurement3DDatabaseBulkHandler(userDatabaseInterface, runValidation, templateProvider);
            return Instance;
        }

        /// <summary>
        /// Only records the value and writes nothing; the database changes when
        /// BulkSetNodeZValuesList runs. A second call for the same node is ignored.
        /// </summary>
        public override void SetNodeZValue(Guid nodePk, double valueToSet)
        {
            newNodeZValuesList.TryAdd(nodePk, valueToSet);
        }

        public void ClearNodeZValuesList() => newNodeZValuesList.Clear();

        public override NODE GetNodeEntity(Guid nodePk)
        {
            if(!toNodes.TryGetValue(nodePk, out NODE node))
            {
                return base.GetNodeEntity(nodePk);
            }
            return node;
        }
        public override Node GetNode(Guid nodePk)
        {
            // Uses the same lookup as GetNodeEntity: the cached to-node first, otherwise the base
            // query.
            NODE node = toNodes.TryGetValue(nodePk, out NODE cachedNode) ? cachedNode : base.GetNodeEntity(nodePk);
            if (node == null) return null;

            // A node of type "CON" counts as linked only if a cached connection observation names
            // it as its entry reference.
            bool isSewerConnectionNode = node.OBJ_Type == "CON";
            bool linkedToLateral = isSewerConnectionNode && observationEntryRefs.Contains(node.OBJ_PK);
            return node.ToNode3DMeasurement(templateProvider, linkedToLateral, isSewerConnectionNode);
        }

        public override Observation[] GetObservationsWithLateralAttached(Guid sectionPK)
        {
            // For a cached lateral, the result holds only the single latest connection observation
            // rather than every attached observation.
            if (!connectionObservationsByLateralPk.TryGetValue(sectionPK, out SECOBS connectionObservation)) return base.GetObservationsWithLateralAttached(sectionPK);
            return new SECOBS[] { connectionObservation }.Select(t => t.ToObservation3DMeasurement()).ToArray();
        }

        public override SECOBS[] GetObservations(Guid sectionPK)
        {
            if (!sectionObservations.TryGetValue(sectionPK, out SECOBS[] result)) return base.GetObservations(sectionPK);
            return result;
        }

        public override SECINSP GetInspection(Guid inspectionPK)
        {
            if (!secinsps.TryGetValue(inspectionPK, out var cached)) return base.GetInspection(inspectionPK);
            return cached;
        }

        public override SECTION GetSectionEntity(Guid SectionPK)
        {
            // Main sections are checked before laterals, and the base query runs only when neither
            // cache holds the PK.
            if(!sections.TryGetValue(SectionPK, out SECTION section))
            {
                if(!laterals.TryGetValue(SectionPK, out SECTION lateral))
                {
                    return base.GetSectionEntity(SectionPK);
                }
                return lateral;
            }
            return section;
        }

        /// <summary>
        /// Loads the listed nodes that are not deleted. Each node with a pending elevation is moved
        /// vertically, and all changes are saved in one call.
        /// </summary>
        public void BulkSetNodeZValuesList(List<Guid> sectionPkList, List<Guid?> sectionNodeIds)
        {
            UserDatabase.ExecuteAction((context) =>
            {
                var newSectionNodeZValues = context.NODE.Where(n => sectionNodeIds.Contains(n.OBJ_PK) && n.OBJ_Deleted == null).ToList();
                foreach (var nodeEntity in newSectionNodeZValues)
                {
                    var shape = ShapeWKT.Parse(nodeEntity.OBJ_Shape_WKT).DeepCopy();
                    if (newNodeZValuesList.TryGetValue(nodeEntity.OBJ_PK, out double elevationToSet))
                    {
                        // The shift is the difference between the pending elevation and the Z of
                        // the stored shape's first point, and Move applies it to every point. For
                        // example, a first-point Z of 10.0 and a pending value of 12.5 raise every
                        // point of the node by 2.5.
                        shape.Move(0, 0, elevationToSet - ShapeWKT.Parse(nodeEntity.OBJ_Shape_WKT).Points.First().Z);
                        nodeEntity.OBJ_Shape_WKT = shape.ToWKTString();
                    }
                }
                // A single save covers every node changed in the loop. Nodes without a pending
                // value are left unchanged.
                context.SaveAndSendMessages(null);
            });
        }
    }
}
