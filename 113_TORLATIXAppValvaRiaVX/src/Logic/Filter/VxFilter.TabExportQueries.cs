namespace TORLATIX.App.ValvaRia.VX.LOGIC.Filter {
	#region

	using System;
	using System.Collections.Generic;
	using System.Linq;
	using TORLATIX.Core;
	using TORLATIX.ValvaRia.Data.EF;
	using TORLATIX.ValvaRia.Database;
	using TORLATIX.ValvaRia.Database.Filter;
	using TORLATIX.ValvaRia.DataExchange.Base.Filter;

	#endregion

	/// <summary>
	/// Version of VxFilter that allows queries to be executed on the set of inspections
	/// associated to each section/lateral or node in addition to sections/laterals/nodes
	/// </summary>
	public partial class VxFilter : IVxFilter {
		#region Implementation of IVxFilter

		/// <summary>
		/// Prepares the export queries. 
		/// </summary>
		/// <param name="tab">The tab.</param>
		/// <param name="userEntities">The user entities.</param>
		/// <param name="metaEntities">The meta entities.</param>
		/// <param name="queryDef">The query def.</param>
		/// <returns></returns>
		public VxFilterExportQueries PrepareExportQueries(SewerItemType tab, WCUSEREntities userEntities, WCMETAEntities metaEntities, VXFilterQueryDefinition queryDef = null) {
			// create return value
			var res = new VxFilterExportQueries();

			// The export entity contexts live in fields only for this call; helpers used below
			// read them, and the finally block clears them even when a query throws.
			try {
				m_exportMetaEntities = metaEntities;
				m_exportUserEntities = userEntities;


				switch (tab) {
					case SewerItemType.Node:
						// Prepare node query and execute it to get all keys.
						var nq = PrepareQuery<NODE>("NODE", queryDef ?? NodeActiveFilter).AppendQuery(q => q.Where(x => x.OBJ_Deleted == null));
						res.NodeQuery = nq;

						// Create a new Query with the node inspections.
						res.NodeInspectionQuery = PrepareQuery<NODINSP>("NODE", queryDef ?? NodeActiveFilter).AppendQuery(q => q.Where(x => (x.NODE.OBJ_Deleted == null) && (x.INS_Deleted == null)));

						// Prepare section query and append filter that will return all sections in the node sections in the node rel list. 
						var nodeKeys = nq.ExecuteKeyQuery();
						res.SectionQuery = PrepareNodeSectionQuery(nodeKeys, true);

						// Prepare section inspection query
						res.SectionInspectionQuery = new VxFilterQuery<SECINSP>(from secinsp in userEntities.SECINSP
							join section in userEntities.SECTION
							on secinsp.INS_Section_FK equals section.OBJ_PK
							where secinsp.INS_Deleted == null && section.OBJ_Type != LATERAL
							select secinsp, string.Empty);

						res.SectionInspectionQuery.SetContainCondition("INS_Section_FK", new List<Guid>(res.SectionQuery.ExecuteKeyQuery()));

						// Prepare lateral query and append predicate filtering by node network relationship. 
						res.LateralQuery = PrepareNodeSectionQuery(nodeKeys, false);

						// Like the section and node views, this query is restricted to the keys
						// of the laterals connected to the filtered nodes.
						res.LateralInspectionQuery = new VxFilterQuery<SECINSP>(from secinsp in userEntities.SECINSP
							join section in userEntities.SECTION
							on secinsp.INS_Section_FK equals section.OBJ_PK
							where secinsp.INS_Deleted == null && section.OBJ_Type == LATERAL
							select secinsp, string.Empty);
						res.LateralInspectionQuery.SetContainCondition("INS_Section_FK", new List<Guid>(res.LateralQuery.ExecuteKeyQuery()));
						break;
					case SewerItemType.Section: {
						// Prepare section query and execute it to get all keys.
						var sq = PrepareQuery<SECTION>("SECTION", queryDef ?? SectionActiveFilter).AppendQuery(q => q.Where(_sectionPredicate));
						// The filter is prepared a second time so the exported query is a separate
						// instance from sq, which is executed here to collect keys.
						res.SectionQuery = PrepareQuery<SECTION>("SECTION", queryDef ?? SectionActiveFilter).AppendQuery(q => q.Where(_sectionPredicate));
						res.SectionInspectionQuery = PrepareQuery<SECINSP>("SECTION", queryDef ?? SectionActiveFilter).AppendQuery(q => q.Where(_sectionInspPredicate));

						// Prepare lateral query and append filter that will return all lateral sections connected to one of the keys. 
						var sectionKeys = sq.ExecuteKeyQuery();
						res.LateralQuery = PrepareSectionLateralQuery(sectionKeys);


						// Get all section+lateral keys (either from the section or lateral queries).
						var allKeys = new List<Guid>(sectionKeys);
						// Lateral keys are added to the section keys because lateral inspections
						// and related nodes are looked up for both kinds of item together.
						allKeys.AddRange(res.LateralQuery.ExecuteKeyQuery());

						res.LateralInspectionQuery = new VxFilterQuery<SECINSP>(from secinsp in userEntities.SECINSP
							join section in userEntities.SECTION
							on secinsp.INS_Section_FK equals section.OBJ_PK
							where secinsp.INS_Deleted == null && section.OBJ_Type == LATERAL
							select secinsp, string.Empty);
						// Restricts lateral inspections to the collected keys; without this every
						// non-deleted lateral inspection in the database would be exported.
						res.LateralInspectionQuery.SetContainCondition("INS_Section_FK", allKeys);
						// Nodes are derived from the selected sections and laterals rather than
						// filtered directly, so the node export follows the section selection.
						var nodeIds = this.GetNodeIdsBaseOnSectionLateralIds(allKeys, this.m_exportUserEntities);
						res.NodeQuery = this.PrepareNodesByIdQuery(nodeIds);
						res.NodeInspectionQuery = new VxFilterQuery<NODINSP>(from nodeInsp in userEntities.NODINSP
							join node in userEntities.NODE
							on nodeInsp.INS_Node_FK equals node.OBJ_PK
							where nodeInsp.INS_Deleted == null
							select nodeInsp, string.Empty);
						// Only inspections of the derived nodes are kept; the join alone does not
						// limit them to the selection.
						res.NodeInspectionQuery.SetContainCondition("INS_Node_FK", nodeIds);
						break;
					}
					case SewerItemType.Lateral: {
						VxFilterQuery<SECTION> sq = PrepareQuery<SECTION>("SECTION", queryDef ?? LateralActiveFilter).AppendQuery(q => q.Where(_lateralPredicate));
						res.LateralQuery = sq;
						res.LateralInspectionQuery = PrepareQuery<SECINSP>("SECTION", queryDef ?? LateralActiveFilter).AppendQuery(q => q.Where(_lateralInspPredicate));

						var sectionKeys = sq.ExecuteKeyQuery();
						// Reads the section each lateral references through OBJ_Section_REF, so
						// the parent sections of the filtered laterals are exported too.
						var sectionIds = sq.ExecuteRefKeyQuery(new List<string> { "OBJ_Section_REF" }).ToList();
						res.SectionQuery = this.PrepareSectionByIdQuery(sectionIds);
						// Parent section ids come first, then the lateral keys, so inspections and
						// nodes cover both parents and laterals.
						var allKeys = new List<Guid>(sectionIds);
						allKeys.AddRange(sectionKeys);
						res.SectionInspectionQuery = new VxFilterQuery<SECINSP>(from secinsp in userEntities.SECINSP
							join section in userEntities.SECTION
							on secinsp.INS_Section_FK equals section.OBJ_PK
							where secinsp.INS_Deleted == null && section.OBJ_Type != LATERAL
							select secinsp, string.Empty);
						// Although allKeys also holds lateral keys, the join keeps only
						// non-lateral inspections, so just the parent sections' inspections
						// remain.
						res.SectionInspectionQuery.SetContainCondition("INS_Section_FK", allKeys);
						var nodeIds = this.GetNodeIdsBaseOnSectionLateralIds(allKeys, this.m_exportUserEntities);
						res.NodeQuery = this.PrepareNodesByIdQuery(nodeIds);
						res.NodeInspectionQuery = new VxFilterQuery<NODINSP>(from nodeInsp in userEntities.NODINSP
							join node in userEntities.NODE
							on nodeInsp.INS_Node_FK equals node.OBJ_PK
							where nodeInsp.INS_Deleted == null
							select nodeInsp, string.Empty);
						res.NodeInspectionQuery.SetContainCondition("INS_Node_FK", nodeIds);
						break;
					}
					// Any other tab is exported only when an explicit query definition is given;
					// with none, the method returns null instead of an empty result.
					default:
						// export nothing...
						if (queryDef == null) return null;

						// no combinations above is just one tab
						res.SectionQuery = PrepareQuery<SECTION>("SECTION", queryDef).AppendQuery(query => query.Where(_sectionPredicate));
						res.SectionInspectionQuery = PrepareQuery<SECINSP>("SECTION", queryDef).AppendQuery(query => query.Where(_sectionInspPredicate));
						res.LateralQuery = PrepareQuery<SECTION>("SECTION", queryDef).AppendQuery(query => query.Where(_lateralPredicate));
						res.LateralInspectionQuery = PrepareQuery<SECINSP>("SECTION", queryDef).AppendQuery(query => query.Where(_lateralInspPredicate));
						// Node rows are limited to the NODE, REGION and CONNECTION types and must
						// not be deleted.
						res.NodeQuery = PrepareQuery<NODE>("NODE", queryDef).AppendQuery(query => query.Where(nod => nod.OBJ_Deleted == null && (nod.OBJ_Type == NODE || nod.OBJ_Type == REGION || nod.OBJ_Type == CONNECTION)));
						res.NodeInspectionQuery = PrepareQuery<NODINSP>("NODE", queryDef).AppendQuery(query => query.Where(insp => insp.NODE.OBJ_Deleted == null && insp.INS_Deleted == null));
						break;
				}
			} finally {
				m_exportMetaEntities = null;
				m_exportUserEntities = null;
			}

			return res;
		}

		#endregion
	}
}
