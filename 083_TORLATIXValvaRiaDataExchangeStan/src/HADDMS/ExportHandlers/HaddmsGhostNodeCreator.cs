/*
 * For each undeleted "TVI" job, sections, laterals and nodes are filtered for that job, and every
 * section from/to node reference that is null or points outside the filtered nodes is redirected
 * to a newly generated id. Each new id then becomes a ghost node with its own inspection, and it
 * copies the shape of the original node where one exists. The steps share state through fields and
 * must run in this order per job: FindMissingNodesIds builds _newNodeMapping, LoadMissingNodes
 * reads its keys, and GenerateGhostNodes uses both before one commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.FromShapeFiles.Export;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.SDK.GIS;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ExportHandlers
{
    /// <summary>
    /// Creates ghost nodes for nodes that are referenced in from_node and to_node properties of sections, but are missing from the exported nodes or not set at all.
    /// </summary>
    public partial class HaddmsGhostNodeCreator : DataExchangeHandler
    {
        #region private members

        /// <summary>
        /// Original nodes that sections referenced outside the filtered set, keyed by their
        /// original id; rebuilt for each job by LoadMissingNodes.
        /// </summary>
        Dictionary<Guid, TORLATIX.ValvaRia.Data.EF.NODE> _missingNodes;
        IExportDatabaseProvider _databaseProvider;
        /// <summary>
        /// KVP<old node id, new node id>
        /// </summary>
        Dictionary<Guid, Guid> _newNodeMapping;
        /// <summary>
        /// Keyed by ghost id and filled only when an existing from-node reference is replaced; it
        /// is created once and never cleared, so entries accumulate across jobs.
        /// </summary>
        Dictionary<Guid, SECTION> _sectionsWithUpdatedFromNode = new Dictionary<Guid, SECTION>();
        IEnumerable<SECTION> _filteredSections;
        IEnumerable<NODE> _filteredNodes;
        Guid _projectId;
        /// <summary>
        /// First NODINSP row of the database; its template and catalog references are copied onto
        /// every ghost node inspection.
        /// </summary>
        NODINSP _projectInspection;
        Guid _jobId;

        #endregion

        public HaddmsGhostNodeCreator(DataExchangeHandler successor,
            IExportDatabaseProvider databaseProvider)
            : base(successor)
        {
            _databaseProvider = databaseProvider;
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            _context = context;
            var valvariaModel = context.GetValvariaModel<ValvariaModelExport>();
            DataExchangeGisExportConfig config = context.GetConfig<DataExchangeGisExportConfig>();
            using (UserDatabase userDatabase = _databaseProvider.CreateUserDatabase(_context.GetConfig<DataExchangeExportConfig>()
                .DatabaseConnection))
            {
                // First() throws InvalidOperationException if the PROJECT or NODINSP table is
                // empty.
                _projectId = userDatabase.Entity.PROJECT.First().PRJ_PK;
                _projectInspection = userDatabase.Entity.NODINSP.First();
                var jobs = userDatabase.Entity.JOB.Where(job => job.JOB_Type == "TVI" && job.JOB_Deleted == null).ToList();
                foreach (var job in jobs)
                {
                    _jobId = job.JOB_PK;
                    // The export database and its filters are built again for each job.
                    ExportDatabase exportDatabase = _databaseProvider.GetExportDatabase(_context.GetConfig<DataExchangeExportConfig>().DatabaseConnection,
                        _context.GetConfig<DataExchangeExportConfig>().ExportDataFilter,
                        config.ConfigInfo);
                    // Sections and laterals are merged so that both kinds of segment are checked
                    // for missing end nodes.
                    _filteredSections = exportDatabase.FilteredSections.AddJobCondition(exportDatabase.SectionInspections, _jobId).ExecuteQuery(true, -1, -1).Union(exportDatabase.FilteredLaterals.AddJobCondition(exportDatabase.SectionInspections, _jobId).ExecuteQuery(true, -1, -1));
                    _filteredNodes = exportDatabase.FilteredNodes.AddJobCondition(exportDatabase.NodeInspections, _jobId).ExecuteQuery(true, -1, -1);

                    HashSet<Guid> missingNodesIds = FindMissingNodesIds(userDatabase);
                    LoadMissingNodes(userDatabase);
                    GenerateGhostNodes(missingNodesIds, userDatabase);
                }
            }
        }

        private void GenerateGhostNodes(HashSet<Guid> missingNodesIds, UserDatabase userDatabase)
        {
            DateTime inspectionDate = DateTime.Now.Date;
            // Numbering continues after the existing ghost keys: with 3 "Auto_GN_" nodes already
            // stored, the first new key is Auto_GN_0004; past 9999 the number grows to five
            // digits.
            int i = userDatabase.Entity.NODE.Count(x => x.OBJ_Key.StartsWith("Auto_GN_"));
            foreach (Guid nodeId in missingNodesIds)
            {
                NODE previousNode = null;
                // Reverse lookup from ghost id to original id; ids created for null references
                // have no entry, so the default pair gives Guid.Empty and the ghost gets no shape.
                Guid oldNodeId = _newNodeMapping.FirstOrDefault(x => x.Value == nodeId).Key;
                if (oldNodeId != Guid.Empty)
                {
                    // A reference to a node that is not in the database also leaves previousNode
                    // null.
                    _missingNodes.TryGetValue(oldNodeId, out previousNode);
                }

                i++;
                NODE newNode = new NODE
                {
                    OBJ_PK = nodeId,
                    OBJ_Project_FK = _projectId,
                    OBJ_Type = "CON",
                    OBJ_NodeType = "GN",
                    OBJ_ProfileState = "New",
                    OBJ_Key = $"Auto_GN_{i:0000}",
                    OBJ_Shape_WKT = previousNode?.OBJ_Shape_WKT,
                    OBJ_Unit = "m",
                    OBJ_TimeStamp = DateTime.Now
                };
                // The inspection is linked to newNode through its NODE property rather than added
                // on its own.
                NODINSP ghostNodesInspection = new NODINSP
                {
                    INS_PK = Guid.NewGuid(),
                    INS_Node_FK = nodeId,
                    INS_Job_FK = _jobId,
                    INS_InspectionDir = 2,
                    INS_Type = "TVI",
                    INS_StartDate = inspectionDate,
                    INS_Template_REF = _projectInspection.INS_Template_REF,
                    INS_Catalog_REF = _projectInspection.INS_Catalog_REF,
                    INS_TimeStamp = DateTime.Now,
                    NODE = newNode
                };
                RegenerateSectionKeys(userDatabase.Entity, newNode);
                userDatabase.Entity.NODE.AddObject(newNode);
            }
            // One commit per job; the SECTION entities changed in FindMissingNodesIds come from
            // this same context, so their new node references are saved here too.
            userDatabase.Commit(true, false);
        }

        /// <summary>
        /// Returns the ids of ghost nodes to create and rewrites section references to point at
        /// them.
        /// </summary>
        private HashSet<Guid> FindMissingNodesIds(UserDatabase userDatabase) 
        {
            // Reset per job, so a ghost node is shared only between sections of the same job.
            _newNodeMapping = new Dictionary<Guid, Guid>();
            HashSet<Guid> ghostNodeIds = new HashSet<Guid>();
			HashSet<Guid> presentNodesIds = new HashSet<Guid>(_filteredNodes.Select(x => x.OBJ_PK));
			List<Guid> sectionIds = _filteredSections.Select(x => x.OBJ_PK).ToList();
            // Sections are loaded again from userDatabase so that the reference edits below are
            // made on entities this context will commit.
            List<SECTION> sections = userDatabase.Entity.SECTION.Where(x => sectionIds.Contains(x.OBJ_PK)).ToList();
            foreach (SECTION section in sections)
			{
                if (section.OBJ_FromNode_REF != null ) 
                {
                    if (!presentNodesIds.Contains(section.OBJ_FromNode_REF.Value))
                    {
                        Guid generatedGhostNodeId;
                        // If two sections both reference missing node X, the first creates ghost G
                        // and records X→G, and the second reuses G instead of creating another.
                        if (!_newNodeMapping.TryGetValue(section.OBJ_FromNode_REF.Value, out generatedGhostNodeId))
                        {
                            generatedGhostNodeId = Guid.NewGuid();
                            ghostNodeIds.Add(generatedGhostNodeId);
                            _newNodeMapping.Add(section.OBJ_FromNode_REF.Value, generatedGhostNodeId);
                        }
                        section.OBJ_FromNode_REF = generatedGhostNodeId;
                        _sectionsWithUpdatedFromNode[generatedGhostNodeId] = section;
                    }
                }
                else 
                {
					// A null reference always gets a fresh ghost id with no mapping entry, so it
					// is never shared with another section.
					Guid generatedGhostNodeId = Guid.NewGuid();
					ghostNodeIds.Add(generatedGhostNodeId);
					section.OBJ_FromNode_REF = generatedGhostNodeId;
				}

				if (section.OBJ_ToNode_REF != null) 
                {
					if (!presentNodesIds.Contains(section.OBJ_ToNode_REF.Value))
                    {
						Guid generatedGhostNodeId;
						if (!_newNodeMapping.TryGetValue(section.OBJ_ToNode_REF.Value, out generatedGhostNodeId))
						{
							generatedGhostNodeId = Guid.NewGuid();
							ghostNodeIds.Add(generatedGhostNodeId);
							_newNodeMapping.Add(section.OBJ_ToNode_REF.Value, generatedGhostNodeId);
						}
						section.OBJ_ToNode_REF = generatedGhostNodeId;
					}
				}
				else 
                {
					Guid generatedGhostNodeId = Guid.NewGuid();
					ghostNodeIds.Add(generatedGhostNodeId);
					section.OBJ_ToNode_REF = generatedGhostNodeId;
				}
			}
            return ghostNodeIds;
        }

        private void LoadMissingNodes(UserDatabase userDatabase)
        {
            // Keys of the mapping are the original node ids, which are used to load those nodes'
            // shapes.
            List<Guid> nodesToLoadIds = _newNodeMapping.Keys.ToList();
            _missingNodes = userDatabase.Entity.NODE.Where(x => nodesToLoadIds.Contains(x.OBJ_PK)).ToDictionary(x => x.OBJ_PK,
                x => x);
        }
    }
}
