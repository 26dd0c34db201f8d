/*
 * Adds or repairs region nodes for each undeleted TVI job in the user database. For each job it
 * loads that job's filtered export nodes and finds regions (type REG) with no matching region node
 * (node type RN), as well as region nodes whose key equals a region's key. It then inserts new
 * region nodes with inspections and appends "_RN" to the badly keyed ones. GetDataForJob
 * overwrites the per-job fields, so the three steps must run in this order for each job.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ExportHandlers
{
	public class HaddmsRegionNodeCreator : DataExchangeHandler
    {
        public HaddmsRegionNodeCreator(DataExchangeHandler successor, IExportDatabaseProvider exportDatabaseProvider) : base(successor)
        {
            _databaseProvider = exportDatabaseProvider;
        }

        #region Methods
        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _context = context;
            _config = context.GetConfig<DataExchangeGisExportConfig>();

            using (UserDatabase localDatabase = _databaseProvider.CreateUserDatabase(context.GetConfig<DataExchangeExportConfig>().DatabaseConnection))
            {
                List<JOB> jobsOfType = localDatabase.Entity.JOB
                    .Where(job => job.JOB_Type == "TVI" && job.JOB_Deleted == null)
                    .ToList();

                // First throws if the PROJECT or NODINSP table is empty; every job's new nodes and
                // inspections reuse these two values.
                _projectId = localDatabase.Entity.PROJECT.First().PRJ_PK;
                _projectInspection = localDatabase.Entity.NODINSP.First();
                foreach (JOB jobOfType in jobsOfType)
                {
                    // Must run first: the find step reads _filteredNodes and the create step
                    // writes _jobId into new inspections.
                    GetDataForJob(jobOfType);
                    List<KeyAndShape> missingRegionNodeData;
                    List<NODE> regionNodesWrongKeyFormat;
                    FindRegionNodesMissingAndWithWrongKey(out missingRegionNodeData, out regionNodesWrongKeyFormat);
                    CreateMissingRegionNodes(missingRegionNodeData, localDatabase);
                    UpdateRegionNodesWithWrongKey(regionNodesWrongKeyFormat, localDatabase);
                }
            }
        }
        #endregion

        #region PrivateMethods

        private void GetDataForJob(JOB job)
        {
            _jobId = job.JOB_PK;
            ExportDatabase exportDatabase = _databaseProvider.GetExportDatabase(
                _context.GetConfig<DataExchangeExportConfig>().DatabaseConnection,
                _context.GetConfig<DataExchangeExportConfig>().ExportDataFilter,
                _config.ConfigInfo);

            _filteredNodes =
                exportDatabase.FilteredNodes
                    .AddJobCondition(exportDatabase.NodeInspections, _jobId).ExecuteQuery();
        }

        private void FindRegionNodesMissingAndWithWrongKey(out List<KeyAndShape> missingRegionNodeData, out List<NODE> regionNodesWrongKeyFormat)
        {
            List<NODE> regions = _filteredNodes.Where(nod => nod.OBJ_Type == "REG").ToList();
            List<NODE> regionNodes = _filteredNodes.Where(nod => nod.OBJ_NodeType == "RN").ToList();
            // A region is covered when some region node has its exact key or that key plus "_RN".
            // For regions "A", "B" and "C" with region nodes "A_RN" and "B", only "C" is missing
            // and yields its key and shape. Node "B" goes to the wrong-key list and is renamed
            // rather than duplicated.
            missingRegionNodeData = regions.Where(nod => !regionNodes.Any(regNode => regNode.OBJ_Key == nod.OBJ_Key || (regNode.OBJ_Key.StartsWith(nod.OBJ_Key) && nod.OBJ_Key + "_RN" == regNode.OBJ_Key))).Select(nod => new KeyAndShape() { Key = nod.OBJ_Key, RegionShape = nod.OBJ_Shape_WKT }).ToList();
            regionNodesWrongKeyFormat = regionNodes.Where(regNode => regions.Any(region => (regNode.OBJ_Key == region.OBJ_Key))).ToList();
        }

        private void CreateMissingRegionNodes(List<KeyAndShape> missingRegionNodeData, UserDatabase localDatabase)
        {
            // Only the date part is kept, so every inspection created in this call starts at
            // midnight today.
            DateTime theDateOfSomeKir = DateTime.Now.Date; 

            // Numbering continues after the largest stored sort order: a maximum of 40 gives 41,
            // 42 and so on. With no value, GetValueOrDefault gives 0 and numbering starts at 1.
            int nextRegionNodeSortOrder = localDatabase.Entity.NODE.Max(nod => nod.OBJ_SortOrder).GetValueOrDefault() + 1;
            List<NODE> newRegionNodes = new List<NODE>();
            List<NODINSP> newInspections = new List<NODINSP>();
            foreach (KeyAndShape missingRegionNodeDatum in missingRegionNodeData)
            {
                // The region's WKT shape is parsed and turned into a point, which becomes the new
                // node's shape.
                WKTPoint centroid = WKT.Parse(missingRegionNodeDatum.RegionShape).ToWKTPoint();
                var newRegionNode = new NODE()
                {
                    OBJ_PK = Guid.NewGuid(),
                    OBJ_Project_FK = _projectId,
                    OBJ_Key = missingRegionNodeDatum.Key + "_RN",
                    OBJ_Type = "CON",
                    OBJ_NodeType = "RN",
                    OBJ_Shape_WKT = centroid.ToString(),
                    OBJ_SortOrder = nextRegionNodeSortOrder++,
                    OBJ_TimeStamp = DateTime.Now
                };
                newRegionNodes.Add(newRegionNode);
                // Each inspection is tied to its node by both INS_Node_FK and the NODE reference,
                // and copies the template and catalog from the first project inspection.
                newInspections.Add(new NODINSP()
                {
                    INS_PK = Guid.NewGuid(),
                    INS_Node_FK = newRegionNode.OBJ_PK,
                    INS_Job_FK = _jobId,
                    INS_InspectionDir = 2,
                    INS_Type = "TVI",
                    INS_StartDate = theDateOfSomeKir,
                    INS_Template_REF = _projectInspection.INS_Template_REF,
                    INS_Catalog_REF = _projectInspection.INS_Catalog_REF,
                    INS_TimeStamp = DateTime.Now,
                    NODE = newRegionNode
                });

                localDatabase.Entity.NODE.AddObject(newRegionNode);
            }

            // All new nodes are saved together after the loop.
            localDatabase.Entity.SaveChanges(false);

            localDatabase.Clear();

        }

        /// <summary>
        /// The nodes come from _filteredNodes, so the matching rows are loaded from localDatabase
        /// by primary key and renamed there, while the in-memory copies get the same new key.
        /// </summary>
        private void UpdateRegionNodesWithWrongKey(List<NODE> regionNodesWrongKeyFormat, UserDatabase localDatabase)
        {
            var nodesIds = regionNodesWrongKeyFormat.Select(regNode => regNode.OBJ_PK).ToList();
            if (nodesIds.Count == 0)
            {
                return;
            }
            var dbNodes = localDatabase.Entity.NODE.Where(nod => nodesIds.Contains(nod.OBJ_PK)).ToDictionary(nod => nod.OBJ_PK);
            foreach (NODE node in regionNodesWrongKeyFormat)
            {
                node.OBJ_Key = node.OBJ_Key + "_RN";
                dbNodes[node.OBJ_PK].OBJ_Key = node.OBJ_Key;
            }
            localDatabase.Entity.SaveChanges(false);
        }
        private class KeyAndShape
        {
            public string Key { get; set; }
            public string RegionShape { get; set; }
        }

        #endregion


        #region Variables
        DataExchangeGisExportConfig _config;
        private IExportDatabaseProvider _databaseProvider;
        /// <summary>
        /// Per-job state that GetDataForJob replaces for every job.
        /// </summary>
        private List<NODE> _filteredNodes;
        private Guid _jobId;
        private Guid _projectId;
        /// <summary>
        /// The first NODINSP row, used as the source of template and catalog references for new
        /// inspections.
        /// </summary>
        private NODINSP _projectInspection;
        #endregion
    }
}
