/*
 * When the shape-file import config asks for shape recalculation, imported node shapes are
 * compared with those stored in the user database. Each non-deleted stored section attached to a
 * node whose shape differs has its shape cleared, along with the shape of its latest inspection
 * and that inspection's observations. The cleared entities are added to the import model and
 * detached from the database context. The private helpers read fields that HandleRequestInternal
 * sets, so they only work during that call while the database provider is open.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ImportHandlers
{
    public class HaddmsResetShapeHandler : DataExchangeHandler
    {
        private ImportDatabaseProvider m_importDatabaseProvider;

        private ValvariaModelImport _vxModel;
        private DataExchangeImportShapeFilesConfig _configInfo;
        private Dictionary<Guid, NODE> _nodesById;
        private Dictionary<Guid, SECTION> _sectionsById;
        private WCUSEREntities _dbContext;

        public HaddmsResetShapeHandler(DataExchangeHandler successor, ImportDatabaseProvider importDatabaseProvider)
            : base(successor)
        {
            if (importDatabaseProvider == null)
            {
                throw new ArgumentNullException(nameof(importDatabaseProvider));
            }

            m_importDatabaseProvider = importDatabaseProvider;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var dicConfig = context.GetConfig<DataExchangeImportConfig>();

            _configInfo = context.GetConfig<DataExchangeImportShapeFilesConfig>();
            _vxModel = context.GetValvariaModel<ValvariaModelImport>();

            // Returning here when recalculation is off or no nodes were imported means no database
            // connection is opened.
            if (!_configInfo.RecalculateShapes)
            {
                return;
            }

            if (_vxModel.Nodes.Count == 0)
            {
                return;
            }

            using (var dbProvider = m_importDatabaseProvider.GetUserDatabase(dicConfig.DatabaseConnection))
            {
                _dbContext = dbProvider.Entity;

                // Only nodes with a non-blank WKT are indexed, and ToDictionary throws if two
                // imported nodes share an OBJ_PK. Nodes imported without a shape are not compared,
                // and GetNode looks them up in the database instead.
                _nodesById = _vxModel.Nodes.Where(x => !string.IsNullOrWhiteSpace(x.OBJ_Shape_WKT))
                    .ToDictionary(x => x.OBJ_PK, x => x);

                _sectionsById = _vxModel.Sections.ToDictionary(x => x.OBJ_PK, x => x);

                var modifiedNodes = FindNodesWithModifiedShape();
                ResetSectionsShapesForNodes(modifiedNodes);

                // An exception before this point skips the save; the provider is disposed in every case.
                dbProvider.Entity.SaveChanges(false);
            }
        }

        /// <summary>
        /// Only key and WKT are fetched for stored nodes whose keys match the indexed imported
        /// nodes. A node counts as modified when its imported WKT differs from the stored WKT by
        /// exact string comparison. Imported nodes that are not yet stored return no row, so new
        /// nodes never count as modified.
        /// </summary>
        private List<Guid> FindNodesWithModifiedShape()
        {
            var modifiedNodes = new List<Guid>();
            var nodeIds = _nodesById.Keys.ToList();

            var queryResult = _dbContext.NODE.Where(x => nodeIds.Contains(x.OBJ_PK)).Select(x => new { x.OBJ_PK, x.OBJ_Shape_WKT });

            foreach (var node in queryResult)
            {
                var importShape = _nodesById[node.OBJ_PK].OBJ_Shape_WKT;
                if (importShape != node.OBJ_Shape_WKT)
                {
                    modifiedNodes.Add(node.OBJ_PK);
                }
            }

            return modifiedNodes;
        }

        private void ResetSectionsShapesForNodes(List<Guid> modifiedNodes)
        {
            // A section matches when either end references a modified node. Sections with
            // OBJ_Deleted set are excluded.
            var sectionsToReset = _dbContext.SECTION.Where(x => x.OBJ_Deleted == null && (modifiedNodes.Contains(x.OBJ_FromNode_REF.Value) ||
                modifiedNodes.Contains(x.OBJ_ToNode_REF.Value)));

            foreach (var section in sectionsToReset)
            {
                ResetSectionShape(section);
            }
        }

        private void ResetSectionShape(SECTION section)
        {
            // Each end is resolved from the imported nodes first and from the database otherwise.
            var fromNode = GetNode(section.OBJ_FromNode_REF);
            var toNode = GetNode(section.OBJ_ToNode_REF);

            // It is possible that the nodes shapes were not provided for the import to make a node line.
            // In that case skip the section and it's observations.
            if (string.IsNullOrWhiteSpace(fromNode?.OBJ_Shape_WKT) || string.IsNullOrWhiteSpace(toNode?.OBJ_Shape_WKT))
            {
                return;
            }

            // Observations and the inspection are reset before the branch below, so they are reset
            // whether or not the import already carries the section.
            ResetObservationsShape(section.OBJ_PK);

            SECTION sectionToModify = null;

            // If the import already contains this section, only the model's copy has its shape
            // cleared. Otherwise the stored entity is cleared, added to the model, and detached.
            if (_sectionsById.TryGetValue(section.OBJ_PK, out sectionToModify))
            {
                sectionToModify.OBJ_Shape_WKT = null;
                return;
            }

            section.OBJ_Shape_WKT = null;
            _vxModel.Sections.Add(section);
            _dbContext.SECTION.Detach(section);
        }

        private void ResetObservationsShape(Guid sectionId)
        {
            // The latest inspection is the one with the newest start date, and ties go to the
            // highest sort order.
            var latestInspection = _dbContext.SECINSP.Where(x => x.INS_Section_FK == sectionId)
                   .OrderByDescending(x => x.INS_StartDate)
                   .ThenByDescending(x => x.INS_SortOrder)
                   .FirstOrDefault();

            // Observations shape should be reset only for the latest inspection.
            if (latestInspection == null)
            {
                return;
            }

            // ToList takes a snapshot so the loop does not enumerate the navigation collection
            // while its members are being detached.
            foreach (var observation in latestInspection.SECOBS.ToList())
            {
                observation.OBS_Shape_WKT = null;
                _vxModel.SectionObservations.Add(observation);
                _dbContext.SECOBS.Detach(observation);
            }

            latestInspection.INS_Shape_WKT = null;
            _vxModel.SectionInspections.Add(latestInspection);
            _dbContext.SECINSP.Detach(latestInspection);
        }

        private NODE GetNode(Guid? nodeId)
        {
            if (!nodeId.HasValue)
            {
                return null;
            }

            NODE node;
            if (_nodesById.TryGetValue(nodeId.Value, out node))
            {
                return node;
            }

            // This fallback covers ends that were not imported or were imported without a shape,
            // and it returns null when no stored node matches.
            return _dbContext.NODE.FirstOrDefault(x => x.OBJ_PK == nodeId);
        }
    }
}
