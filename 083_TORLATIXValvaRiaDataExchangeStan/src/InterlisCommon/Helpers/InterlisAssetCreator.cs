/*
 * Builds and caches NODE records for an import, keyed by a unique object id, so that repeated
 * calls with the same id return the same node. On first sight of an id the node is added to the
 * model together with one "TVI" node inspection. When different ids share a name, later nodes get
 * a numeric suffix, and the plain name is kept in OBJ_OldKey.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Linq;


namespace TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Helpers
{
    class InterlisAssetCreator
    {
        /// <summary>
        /// Owns the id-to-node mapping for this instance, so nodes are only deduplicated within one
        /// creator.
        /// </summary>
        private Dictionary<String, NODE> _nodes = new Dictionary<String, NODE>();
        private Dictionary<string, string> _oidOriginalNodeNames = new Dictionary<string, string>();

        internal NODE? GetNode(String uniqueObjId)

        {
            return _nodes.TryGetValue(uniqueObjId, out NODE? node) ? node : null;  
        }

        internal NODE GetOrCreateNode(String uniqueObjId, String name, ValvariaModelImport model, JOB? job = null) 
        {
            var node = GetNode(uniqueObjId);
            if (node == null)
            {                
                // Counts earlier ids that registered the same original name. For example, the
                // third distinct id named "S1" finds 2 and becomes "S1_2".
                int oidDuplicateCount = _oidOriginalNodeNames.Values.Count(t => t == name);
                string newName = oidDuplicateCount > 0 ? $"{name}_{oidDuplicateCount}" : name;                

                // The original name is recorded before the node exists, so the next id with this
                // name sees a count one higher.
                _oidOriginalNodeNames.Add(uniqueObjId, name);
                // OBJ_Project_FK takes the first project's key, or Guid.Empty when the model has
                // no projects.
                node = new NODE
                {
                    OBJ_PK = Guid.NewGuid(),
                    OBJ_Type = "NOD",
                    OBJ_Key = newName,
                    OBJ_Project_FK = model.Projects.Select(t => t.PRJ_PK).FirstOrDefault(),
                    OBJ_OldKey = name != newName ? name : null
                };                

                _nodes.Add(uniqueObjId, node);
                model.Nodes.Add(node);

                // Create default job if not set
                job = job ?? model.Jobs.FirstOrDefault(t => t.JOB_Type == "TVI" && t.JOB_IsDefault == true);

                // If no job was passed and no default TVI job exists, the job, catalog and
                // template references stay null.
                var insp = new NODINSP
                {
                    INS_PK = Guid.NewGuid(),
                    INS_Node_FK = node.OBJ_PK,
                    INS_Type = "TVI",
                    INS_Job_FK = job?.JOB_PK,
                    INS_Catalog_REF = job?.JOB_DefNodeCat_REF,
                    INS_Template_REF = job?.JOB_DefNodeTpl_REF,
                };                

                model.NodeInspections.Add(insp);
            }

            return node;
        }
    }
}
