/*
 * Computes default keys for imported sections using the shared AutoNaming instance. For the whole
 * loop, that instance is switched to the naming format from the import configuration, then
 * switched back. For each section in the import model it builds a field dictionary from the
 * section and its two referenced nodes, asks AutoNaming for a key, and overwrites OBJ_Key only
 * when a key comes back. Because AutoNaming.DefaultInstance is global, the current format must be
 * read before the switch and restored after the loop, so later callers see the format they expect.
 */
using TORLATIX.Core;
using TORLATIX.Core.Autonaming;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Miraculix.ImportHandlers
{
    public class DefaultKeyMiraculixHandler : DefaultKeyHandler
    {
        public DefaultKeyMiraculixHandler(DataExchangeHandler successor) : base(successor)
        {
        }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var model = context.GetValvariaModel<ValvariaModelImport>();
            // Saved so the global format can be put back once every section has been keyed.
            var originalIdFormat = AutoNaming.DefaultInstance.GetAutonamingFormat();
            var importConfig = context.GetConfig<DataExchangeImportConfigMiraculix>();
            var importIdFormat = importConfig.Autonaming;
            AutoNaming.DefaultInstance.SetAutonamingFormat(importIdFormat);
            
            foreach (var section in model.Sections)
            {
                var defaultSectionKey = AutoNaming.DefaultInstance.GetDefaultSectionKey(
                    PrepareSectionDataForDefault(section, model),
                    section.V_OBJ_IsLateral,
                    null);

                // A null key leaves the section's existing OBJ_Key unchanged.
                if (defaultSectionKey != null)
                {
                    section.OBJ_Key = defaultSectionKey;
                }
            }

            AutoNaming.DefaultInstance.SetAutonamingFormat(originalIdFormat);
        }

        /// <summary>
        /// Dictionary keys are property names, and node asset numbers use dotted keys such as
        /// "OBJ_FromNode_REF.OBJ_AssetNumber". A missing node gives null values; its entries are
        /// still added.
        /// </summary>
        private Dictionary<string, string> PrepareSectionDataForDefault(SECTION section, ValvariaModelImport context)
        {
            var fromNode = GetNode(section.OBJ_FromNode_REF, context);
            var toNode = GetNode(section.OBJ_ToNode_REF, context);

            var sectionData = new Dictionary<string, string>
            {
                {nameof(section.OBJ_FromNode_REF), fromNode?.OBJ_Key},
                {nameof(section.OBJ_ToNode_REF), toNode?.OBJ_Key},
                {nameof(section.OBJ_FromNode_REF) + "." + nameof(NODE.OBJ_AssetNumber), fromNode?.OBJ_AssetNumber},
                {nameof(section.OBJ_ToNode_REF) + "." + nameof(NODE.OBJ_AssetNumber), toNode?.OBJ_AssetNumber},
                {nameof(section.OBJ_PLRSuffix), section.OBJ_PLRSuffix},
                {nameof(section.OBJ_GroupNo), section.OBJ_GroupNo},
                {nameof(section.OBJ_Group), section.OBJ_Group},
                {nameof(section.OBJ_AssetNumber), section.OBJ_AssetNumber}
            };

            if (AutoNaming.DefaultInstance.HasStartEndNodeReference(section.V_OBJ_IsLateral))
            {
                sectionData.AddStartEndNodeReferences(section, fromNode?.OBJ_Key, toNode?.OBJ_Key);
            }

            return sectionData;
        }

        private NODE GetNode(Guid? nodeId, ValvariaModelImport context)
        {
            // Both a null id and Guid.Empty mean there is no node reference, so no lookup is made.
            if (!nodeId.HasValue || nodeId.Value == Guid.Empty)
            {
                return null;
            }

            // Searches all imported nodes in order and returns null when no node has this id.
            return context.Nodes.FirstOrDefault(x => x.OBJ_PK == nodeId.Value);
        }
    }
}
