/*
 * Builds the export queries for sections, laterals, nodes, their inspections and job positions
 * from an export filter definition. Explicit id lists seed queries first, and a per-kind filter
 * definition, or any active connected filter, then replaces them with filtered queries that add
 * the class's section and lateral predicates or deleted-row checks. Any kind still without a query
 * is derived from the ids the others resolve: sections from nodes and laterals, laterals from
 * nodes and sections, nodes from sections and laterals. The entity contexts sit in fields only
 * while the call runs, and JoinConditions merges two condition lists with "&&" defaults.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.EF.Database_Extensions;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Linq.Expressions;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF.Common.Database;
using TORLATIX.ValvaRia.DataExchange.Base.Filter;
using Task = System.Threading.Tasks.Task;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Filter
{
    public partial class VxFilter : IVxFilter
    {
        #region API for export
        public VxFilterExportQueries PrepareExportQueries(VxFilterExportQueriesDefinition filterQueryDefinitions, WCUSEREntities userEntities, WCMETAEntities metaEntities)
        {
            // With no filter at all, the work goes to the overload taking SewerItemType.NotDefined
            // and a null last argument.
            if (!filterQueryDefinitions.HasFilter)
            {
                return this.PrepareExportQueries(SewerItemType.NotDefined, userEntities, metaEntities, null);
            }

            // Taken from the section filter first; the node filter is used only when the section
            // filter gave none, and the lateral filter never supplies it.
            VXFilterQueryDefinition jobPositionFilter = null;
            VxFilterExportQueries queries = new VxFilterExportQueries();
            try
            {
                // Held in fields only for this call; the finally block resets them to null even if
                // a query throws.
                m_exportMetaEntities = metaEntities;
                m_exportUserEntities = userEntities;

                //sections
                VxFilterQuery<SECTION> secQuery;
                if (filterQueryDefinitions.SectionIds != null)
                {
                    var sectionIds = filterQueryDefinitions.SectionIds;
                    // Section inspections are limited to the same ids through their section
                    // foreign key and leave out rows whose INS_Deleted is set.
                    secQuery = new VxFilterQuery<SECTION>(userEntities.SECTION.Where(x => sectionIds.Contains(x.OBJ_PK)), "");
                    queries.SectionInspectionQuery = new VxFilterQuery<SECINSP>(userEntities.SECINSP.Where(x => sectionIds.Contains(x.INS_Section_FK) && x.INS_Deleted == null), "");
                    queries.SectionQuery = secQuery;
                }

                //laterals
                if (filterQueryDefinitions.LateralIds != null)
                {
                    var lateralIds = filterQueryDefinitions.LateralIds;
                    // Laterals are rows of the SECTION table too, so they follow the same pattern
                    // as sections.
                    VxFilterQuery<SECTION> latQuery = new VxFilterQuery<SECTION>(userEntities.SECTION.Where(x => lateralIds.Contains(x.OBJ_PK)), "");
                    queries.LateralInspectionQuery = new VxFilterQuery<SECINSP>(userEntities.SECINSP.Where(x => lateralIds.Contains(x.INS_Section_FK) && x.INS_Deleted == null),
                        "");
                    queries.LateralQuery = latQuery;
                }

                // nodes
                if (filterQueryDefinitions.NodeIds != null)
                {
                    var nodeIds = filterQueryDefinitions.NodeIds;
                    // Node inspections match on INS_Node_FK and likewise skip deleted inspections.
                    VxFilterQuery<NODE> nodeQuery = new VxFilterQuery<NODE>(userEntities.NODE.Where(x => nodeIds.Contains(x.OBJ_PK)), "");
                    queries.NodeInspectionQuery = new VxFilterQuery<NODINSP>(userEntities.NODINSP.Where(x => nodeIds.Contains(x.INS_Node_FK) && x.INS_Deleted == null),
                        "");
                    queries.NodeQuery = nodeQuery;
                }

                // =====
                // === SECTION
                if (filterQueryDefinitions.SectionFilter != null || this.IsAnyConnectedFilterActive())
                {
                    // Replaces any id-based section query set above. PrepareQuery still runs when
                    // SectionFilter is null but a connected filter is active, and
                    // _sectionPredicate is always appended.
                    queries.SectionQuery = PrepareQuery<SECTION>("SECTION", filterQueryDefinitions.SectionFilter, null).AppendQuery(q => q.Where(_sectionPredicate));
                    // The inspection query is built against the "SECTION" name as well, narrowed
                    // by the inspection predicate.
                    queries.SectionInspectionQuery = PrepareQuery<SECINSP>("SECTION", filterQueryDefinitions.SectionFilter, null)
                        .AppendQuery(q => q.Where(_sectionInspPredicate));

                    // The ?? keeps a job position filter that is already set.
                    jobPositionFilter = jobPositionFilter ?? filterQueryDefinitions.SectionFilter?.GetJobPosQueryDefinition();
                }

                // === LATERAL
                if (filterQueryDefinitions.LateralFilter != null || this.IsAnyConnectedFilterActive())
                {
                    // Laterals use the "SECTION" name with their own predicates and do not supply
                    // a job position filter.
                    queries.LateralQuery = PrepareQuery<SECTION>("SECTION", filterQueryDefinitions.LateralFilter, null).AppendQuery(q => q.Where(_lateralPredicate));
                    queries.LateralInspectionQuery =
                        PrepareQuery<SECINSP>("SECTION", filterQueryDefinitions.LateralFilter, null).AppendQuery(q => q.Where(_lateralInspPredicate));
                }

                // === NODE
                if (filterQueryDefinitions.NodeFilter != null || this.IsAnyConnectedFilterActive())
                {
                    // Nodes must not be deleted, and node inspections need both the node and the
                    // inspection undeleted.
                    VxFilterQuery<NODE> nodeQueryEx = PrepareQuery<NODE>("NODE", filterQueryDefinitions.NodeFilter, null).AppendQuery(q => q.Where(x => x.OBJ_Deleted == null));
                    queries.NodeQuery = nodeQueryEx;
                    queries.NodeInspectionQuery = PrepareQuery<NODINSP>("NODE", filterQueryDefinitions.NodeFilter, null)
                        .AppendQuery(q => q.Where(x => x.NODE.OBJ_Deleted == null && x.INS_Deleted == null));

                    jobPositionFilter = jobPositionFilter ?? filterQueryDefinitions.NodeFilter?.GetJobPosQueryDefinition();
                }

                // Runs only when at least one kind has no query. Missing queries give empty id
                // lists, so the derivation still works. Example: with only a node query,
                // resultSecIds and resultLatIds start empty and both sections and laterals come
                // from nodes.
                if (queries.SectionQuery == null || queries.LateralQuery == null || queries.NodeQuery == null)
                {
                    var resultSecIds = queries.SectionQuery?.ExecuteKeyQuery() ?? new List<Guid>();
                    var resultLatIds = queries.LateralQuery?.ExecuteKeyQuery() ?? new List<Guid>();
                    var resultNodeIds = queries.NodeQuery?.ExecuteKeyQuery() ?? new List<Guid>();

                    if (queries.SectionQuery == null)
                    {
                        // The flag is true here for sections and false below for laterals.
                        var resultSecIdsFromNodes = PrepareNodeSectionQuery(resultNodeIds, true).ExecuteKeyQuery();

                        // Each lateral's OBJ_Section_REF value names a parent section. Those ids
                        // are merged with the sections from nodes and duplicates are removed.
                        var resultSecIdsFromLats = queries.LateralQuery?.ExecuteRefKeyQuery(new List<string> { "OBJ_Section_REF" }).ToList<Guid>() ?? new List<Guid>();
                        var combined = resultSecIdsFromNodes.Concat(resultSecIdsFromLats).Distinct().ToList<Guid>();
                        queries.SectionQuery = PrepareSectionByIdQuery(combined);

                        // The inspection query joins SECINSP to SECTION and keeps undeleted rows.
                        // SetContainCondition then limits INS_Section_FK to the derived section
                        // ids.
                        queries.SectionInspectionQuery = new VxFilterQuery<SECINSP>(userEntities.SECINSP.Join(userEntities.SECTION, secinsp => secinsp.INS_Section_FK,
                                section => section.OBJ_PK,
                                (secinsp, section) => new {secinsp, section}).Where(joined => joined.secinsp.INS_Deleted == null)
                            .Select(joined => joined.secinsp), "");
                        queries.SectionInspectionQuery.SetContainCondition("INS_Section_FK", combined);
                    }

                    if (queries.LateralQuery == null)
                    {
                        var resultLatIdsFromNodes = PrepareNodeSectionQuery(resultNodeIds, false).ExecuteKeyQuery();
                        // resultSecIds comes from the section query as it stood before the section
                        // derivation above, so sections derived there do not feed lateral
                        // discovery.
                        var resultLatIdsFromSections = PrepareSectionLateralQuery(resultSecIds).ExecuteKeyQuery();
                        var combinedLats = resultLatIdsFromNodes.Concat(resultLatIdsFromSections).Distinct().ToList<Guid>();

                        // Appended so that the node derivation below also covers the laterals
                        // found here.
                        resultLatIds.AddRange(combinedLats);

                        queries.LateralQuery = PrepareLateralByIdQuery(combinedLats);

                        // Built the same way as the section inspection query, limited to the
                        // derived lateral ids.
                        queries.LateralInspectionQuery = new VxFilterQuery<SECINSP>(userEntities.SECINSP.Join(userEntities.SECTION, secinsp => secinsp.INS_Section_FK,
                                section => section.OBJ_PK,
                                (secinsp, section) => new {secinsp, section}).Where(joined => joined.secinsp.INS_Deleted == null)
                            .Select(joined => joined.secinsp), "");
                        queries.LateralInspectionQuery.SetContainCondition("INS_Section_FK", combinedLats);
                    }

                    if (queries.NodeQuery == null)
                    {
                        // Sections and laterals share the SECTION id space, so one merged,
                        // deduplicated list is passed on to find their nodes.
                        var resultNodeIdsFromSections = resultSecIds.Concat(resultLatIds).Distinct().ToList<Guid>();

                        var resultNodeIdsFromSectionsLateralsIds = GetNodeIdsBaseOnSectionLateralIds(resultNodeIdsFromSections, this.m_exportUserEntities);

                        queries.NodeQuery = PrepareNodesByIdQuery(resultNodeIdsFromSectionsLateralsIds);

                        queries.NodeInspectionQuery = new VxFilterQuery<NODINSP>(userEntities.NODINSP.Join(userEntities.NODE, nodeInsp => nodeInsp.INS_Node_FK,
                                node => node.OBJ_PK,
                                (nodeInsp, node) => new {nodeInsp, node}).Where(joined => joined.nodeInsp.INS_Deleted == null)
                            .Select(joined => joined.nodeInsp), "");
                        // Node inspections are limited to the derived node ids through
                        // INS_Node_FK.
                        queries.NodeInspectionQuery.SetContainCondition("INS_Node_FK", resultNodeIdsFromSectionsLateralsIds);
                    }
                }

                // === JOBPOS
                if (jobPositionFilter != null)
                {
                    // Built only when a section or node filter supplied a job position definition;
                    // otherwise JobPosQuery stays unset.
                    queries.JobPosQuery = PrepareQuery<JOBPOS>("JOBPOS", jobPositionFilter, null).AppendQuery(t => t.Where(x => x.POS_Deleted == null));
                }
            }
            finally
            {
                // Clearing these keeps the contexts from outliving the call.
                this.m_exportMetaEntities = null;
                this.m_exportUserEntities = null;
            }

            // Section, lateral and node queries are always set by this point, either filtered,
            // id-based or derived.
            return queries;
        }

        #endregion

        #region helper
        /// <summary>
        /// Joins tabFilter and the definition with '&&' operation
        /// </summary>
        private VXFilterQueryDefinition JoinConditions(VXFilterQueryDefinition tabFilter, VXFilterQueryDefinition def)
        {
            // A null def returns the tabFilter instance itself, not a copy.
            if (def == null)
            {
                return tabFilter;
            }
            // Only the list is new. The condition objects are shared with both inputs, so the
            // operator changes below alter them too.
            var result = new VXFilterQueryDefinition
            {
                Conditions = tabFilter.Conditions.Concat(def.Conditions).ToList()
            };

            // The last condition is skipped because it links to nothing after it, and operators
            // that are already set are kept. Example: A(""), B("||"), C("") become A("&&"),
            // B("||"), C("").
            for (int i = 0; i < result.Conditions.Count - 1; i++)
            {
                var condition = result.Conditions[i];

                if (string.IsNullOrEmpty(condition.LogicOperator))
                {
                    condition.LogicOperator = "&&";
                }
            }

            return result;
        }

        #endregion
    }
}
