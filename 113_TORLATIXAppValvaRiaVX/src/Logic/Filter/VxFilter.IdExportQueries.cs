/*
 * Builds the export queries for items and inspections of all three types from ids selected on one
 * tab, following connections to the other two types. The selected ids are first run against their
 * own table, so only existing objects count. Derived id lists then feed queries for the connected
 * sections, laterals and nodes. Every inspection query excludes rows with INS_Deleted set. The
 * export entities are kept in fields only during the call, and the finally block clears them even
 * on exceptions or the null return.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.DataExchange.Base.Filter;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Filter
{
    public partial class VxFilter : IVxFilter
    {
        /// <summary>
        /// Prepares export queries for VX format based on provided IDs and sewer item type.
        /// </summary>
        public VxFilterExportQueries PrepareExportQueries(IEnumerable<Guid> ids,
            SewerItemType tab, WCUSEREntities userEntities, WCMETAEntities metaEntities)
        {
            var result = new VxFilterExportQueries();

            try
            {
                // Both fields must be set before any helper runs, since UserEntity and
                // MetaDatabase return them instead of the current project's databases.
                m_exportMetaEntities = metaEntities;
                m_exportUserEntities = userEntities;

                switch (tab)
                {
                    case SewerItemType.Node:
                        {
                            // Get node IDs for the selected nodes
                            var nodeQuery = new VxFilterQuery<NODE>(
                                userEntities.NODE.Where(x => ids.Contains(x.OBJ_PK)));
                            // Running the key query turns the requested ids into the ids of nodes
                            // that exist; unknown ids drop out here.
                            var nodeIds = nodeQuery.ExecuteKeyQuery();

                            result.NodeInspectionQuery = new VxFilterQuery<NODINSP>(
                                userEntities.NODINSP.Where(x => nodeIds.Contains(x.INS_Node_FK) && x.INS_Deleted == null)); // Deleted inspections filter

                            result.NodeQuery = nodeQuery;
                            // PrepareNodeSectionQuery is called with true for sections and with
                            // false for laterals, each time from the same node ids.
                            result.SectionQuery = PrepareNodeSectionQuery(nodeIds, true);
                            var sectionIds = result.SectionQuery.ExecuteKeyQuery();

                            // Get sections and laterals for the nodes
                            result.SectionInspectionQuery = new VxFilterQuery<SECINSP>(
                                userEntities.SECINSP.Join(
                                userEntities.SECTION,
                                secinsp => secinsp.INS_Section_FK,
                                section => section.OBJ_PK,
                                (secinsp, section) => new { secinsp, section })
                                .Where(ns => ns.secinsp.INS_Deleted == null && ns.section.OBJ_Type == SECTION && sectionIds.Contains(ns.section.OBJ_PK)) // Deleted inspections filter
                                .Select(ns => ns.secinsp));
                            result.LateralQuery = PrepareNodeSectionQuery(nodeIds, false);
                            var lateralIds = result.LateralQuery.ExecuteKeyQuery();
                            result.LateralInspectionQuery = new VxFilterQuery<SECINSP>(
                                userEntities.SECINSP.Join(
                                userEntities.SECTION,
                                secinsp => secinsp.INS_Section_FK,
                                section => section.OBJ_PK,
                                (secinsp, section) => new { secinsp, section })
                                .Where(ns => ns.secinsp.INS_Deleted == null && ns.section.OBJ_Type == LATERAL && lateralIds.Contains(ns.section.OBJ_PK)) // Deleted inspections filter
                                .Select(ns => ns.secinsp));

                            break;
                        }
                    case SewerItemType.Section:
                        {
                            var sectionQuery = new VxFilterQuery<SECTION>(
                                userEntities.SECTION.Where(x => ids.Contains(x.OBJ_PK)));
                            // Section ids are fixed here and reused for the inspection query and
                            // the lateral lookup.
                            var secIds = sectionQuery.ExecuteKeyQuery();

                            result.SectionInspectionQuery = new VxFilterQuery<SECINSP>(
                                userEntities.SECINSP.Where(x => secIds.Contains(x.INS_Section_FK) && x.INS_Deleted == null)); // Deleted inspections filter
                            result.SectionQuery = sectionQuery;
                            result.LateralQuery = PrepareSectionLateralQuery(secIds);
                            var lateralIds = result.LateralQuery.ExecuteKeyQuery();
                            result.LateralInspectionQuery = new VxFilterQuery<SECINSP>(
                                userEntities.SECINSP.Join(
                                userEntities.SECTION,
                                secinsp => secinsp.INS_Section_FK,
                                section => section.OBJ_PK,
                                (secinsp, section) => new { secinsp, section })
                                .Where(ns => ns.secinsp.INS_Deleted == null && ns.section.OBJ_Type == LATERAL && lateralIds.Contains(ns.section.OBJ_PK)) // Deleted inspections filter
                                .Select(ns => ns.secinsp));

                            // Nodes are looked up from section and lateral ids together. Example:
                            // sections {S1} with laterals {L1, L2} pass {S1, L1, L2}. The lateral
                            // query is run again to get the lateral ids.
                            var secAndLatIds = new List<Guid>(secIds);
                            secAndLatIds.AddRange(result.LateralQuery.ExecuteKeyQuery());
                            var nodeIds = GetNodeIdsBaseOnSectionLateralIds(secAndLatIds, m_exportUserEntities);

                            result.NodeQuery = PrepareNodesByIdQuery(nodeIds);
                            result.NodeInspectionQuery = new VxFilterQuery<NODINSP>(
                                userEntities.NODINSP.Join(
                                userEntities.NODE,
                                nodeInsp => nodeInsp.INS_Node_FK,
                                node => node.OBJ_PK,
                                (nodeInsp, node) => new { nodeInsp, node })
                                .Where(ns => ns.nodeInsp.INS_Deleted == null && nodeIds.Contains(ns.node.OBJ_PK)) // Deleted inspections filter
                                .Select(ns => ns.nodeInsp));
                            break;
                        }
                    case SewerItemType.Lateral:
                        {
                            var latQuery = new VxFilterQuery<SECTION>(
                                userEntities.SECTION.Where(x => ids.Contains(x.OBJ_PK)));
                            var latIds = latQuery.ExecuteKeyQuery();

                            result.LateralInspectionQuery = new VxFilterQuery<SECINSP>(
                                userEntities.SECINSP.Where(x => latIds.Contains(x.INS_Section_FK) && x.INS_Deleted == null)); // Deleted inspections filter
                            result.LateralQuery = latQuery;

                            // Each lateral's OBJ_Section_REF gives the section it belongs to, so
                            // selected laterals pull in those sections.
                            var laterals = latQuery.ExecuteRefKeyQuery(new List<string>() { "OBJ_Section_REF" });
                            var secIds = laterals.ToList();
                            result.SectionQuery = PrepareSectionByIdQuery(secIds);
                            result.SectionInspectionQuery = new VxFilterQuery<SECINSP>(
                                userEntities.SECINSP.Join(
                                userEntities.SECTION,
                                secinsp => secinsp.INS_Section_FK,
                                section => section.OBJ_PK,
                                (secinsp, section) => new { secinsp, section })
                                .Where(ns => ns.secinsp.INS_Deleted == null && ns.section.OBJ_Type == SECTION && secIds.Contains(ns.section.OBJ_PK)) // Deleted inspections filter
                                .Select(ns => ns.secinsp));

                            // The list holds the lateral ids followed by the referenced section
                            // ids, so nodes touching either are found.
                            var bothNodeIds = new List<Guid>(latIds);
                            bothNodeIds.AddRange(secIds);
                            var nodeIds = GetNodeIdsBaseOnSectionLateralIds(bothNodeIds, m_exportUserEntities);

                            result.NodeQuery = PrepareNodesByIdQuery(nodeIds);
                            result.NodeInspectionQuery = new VxFilterQuery<NODINSP>(
                                userEntities.NODINSP.Join(
                                userEntities.NODE,
                                nodeInsp => nodeInsp.INS_Node_FK,
                                node => node.OBJ_PK,
                                (nodeInsp, node) => new { nodeInsp, node })
                                .Where(ns => ns.nodeInsp.INS_Deleted == null && nodeIds.Contains(ns.node.OBJ_PK)) // Deleted inspections filter
                                .Select(ns => ns.nodeInsp));
                            break;
                        }
                    // Any other tab yields null; the finally block still clears the export fields.
                    default:
                        return null;
                }
            }
            finally
            {
                m_exportMetaEntities = null;
                m_exportUserEntities = null;
            }

            return result;
        }
    }
}
