using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.Standards.HADDMS.ExportHandlers
{
    public partial class HaddmsGhostNodeCreator
    {
        /// <summary>
        /// The section whose missing from-node the ghost node replaces is named anew by the project's
        /// section naming from its nodes' keys; where the naming gives no key, the key stays.
        /// </summary>
        private void RegenerateSectionKeys(WCUSEREntities entities, NODE ghostNode)
        {
            if (!_sectionsWithUpdatedFromNode.TryGetValue(ghostNode.OBJ_PK, out SECTION section))
            {
                return;
            }

            Guid toNodeId = section.OBJ_ToNode_REF.GetValueOrDefault();
            NODE toNode = entities.NODE.FirstOrDefault(x => x.OBJ_PK == toNodeId);
            var values = new Dictionary<string, string>
            {
                { "OBJ_FromNode_REF", ghostNode.OBJ_Key },
                { "OBJ_ToNode_REF", toNode?.OBJ_Key },
                { "OBJ_FromNode_REF.OBJ_AssetNumber", ghostNode.OBJ_AssetNumber },
                { "OBJ_ToNode_REF.OBJ_AssetNumber", toNode?.OBJ_AssetNumber },
                { nameof(SECTION.OBJ_PLRSuffix), section.OBJ_PLRSuffix },
                { nameof(SECTION.OBJ_GroupNo), section.OBJ_GroupNo },
                { nameof(SECTION.OBJ_Group), section.OBJ_Group },
                { nameof(SECTION.OBJ_AssetNumber), section.OBJ_AssetNumber }
            };
            string key = AutoNaming.ProjectInstance.GetDefaultSectionKey(values, section.V_OBJ_IsLateral);
            if (!string.IsNullOrWhiteSpace(key))
            {
                section.OBJ_Key = key;
            }
        }
    }
}
