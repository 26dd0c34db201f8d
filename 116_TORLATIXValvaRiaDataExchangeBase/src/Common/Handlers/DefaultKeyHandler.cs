/*
 * Fills in missing node keys, section asset numbers and section keys of an imported model using
 * auto-naming rules. Nodes are handled first and indexed by primary key, so section defaults can
 * read the keys and asset numbers of their start and end nodes, including keys generated earlier
 * in the same run. The rules come from the import config's AutoNamingModel when one is set,
 * otherwise from AutoNaming.DefaultInstance. A value that is already non-blank is never
 * overwritten.
 */
using TORLATIX.Core;
using TORLATIX.Core.Autonaming;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.Database;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common.Handlers
{
    public class DefaultKeyHandler : DataExchangeHandler
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.Exchange.Common.Handlers.DefaultKeyHandler";

        protected override string StatusText
        {
            get { return Translation.Txt(CLASS_NAME, "DefaultKeyHandler_StatusText", "Setting default keys"); }
        }

        /// <summary>
        /// Keyed by node OBJ_PK; it is filled and emptied within a single HandleRequestInternal
        /// call, so it holds nothing between runs.
        /// </summary>
        private readonly Dictionary<Guid, NODE> nodeDictionary = new Dictionary<Guid, NODE>();

        public DefaultKeyHandler(DataExchangeHandler successor)
            : base(successor)
        { }

        protected override void HandleRequestInternal(DataExchangeContext context)
        {
            var standardModel = context.GetValvariaModel<ValvariaModelImport>();
            var config = context.GetConfig<DataExchangeImportConfig>();
            // A null config and a config without an AutoNamingModel both fall back to the default
            // naming instance.
            var autoNaming = config?.AutoNamingModel != null
                ? new CustomAutonaming(config.AutoNamingModel) : AutoNaming.DefaultInstance;

            foreach (NODE node in standardModel.Nodes)
            {
                if (String.IsNullOrWhiteSpace(node.OBJ_Key))
                {
                    var key = autoNaming.GetDefaultNodeKey(PrepareNodeDataForDefault(node));
                    // If the generator returns a null key, the node's key stays blank.
                    if (key != null)
                        node.OBJ_Key = key;
                }
                // Every node is indexed, whether or not it has a key; a later node with the same
                // OBJ_PK replaces an earlier one.
                nodeDictionary[node.OBJ_PK] = node;
            }

            foreach (SECTION section in standardModel.Sections)
            {
                if (String.IsNullOrWhiteSpace(section.OBJ_AssetNumber))
                {
                    var asset = autoNaming.GetDefaultSectionAssetNumber(
                        PrepareSectionDataForDefault(section,standardModel,autoNaming), section.V_OBJ_IsLateral);
                    if (asset != null)
                        section.OBJ_AssetNumber = asset;
                }
                // The asset number is assigned before this step and the input data is built again,
                // so GetDefaultSectionKey already sees any asset number generated just above.
                if (String.IsNullOrWhiteSpace(section.OBJ_Key))
                {
                    var key = autoNaming.GetDefaultSectionKey(
                        PrepareSectionDataForDefault(section, standardModel, autoNaming), section.V_OBJ_IsLateral);
                    if (key != null)
                        section.OBJ_Key = key;
                }
            }

            // Clearing releases the references to this model's nodes once all sections are done.
            nodeDictionary.Clear();
        }

        private Dictionary<string, string> PrepareNodeDataForDefault(NODE node)
        {
            return new Dictionary<string, string>
            {
                {"OBJ_Group", node.OBJ_Group},
                {"OBJ_AssetNumber", node.OBJ_AssetNumber},
                {"OBJ_GroupNo", node.OBJ_GroupNo}
            };
        }

        private Dictionary<string, string> PrepareSectionDataForDefault(SECTION section, 
            ValvariaModelImport context, 
            AutoNamingBase autoNaming)
        {
            // Start and end nodes are looked up only in nodeDictionary; a missing or unset
            // reference gives null, and the null-conditional reads below then store null values.
            var startNode = GetNode(section.OBJ_FromNode_REF, context);
            var endNode = GetNode(section.OBJ_ToNode_REF, context);

            var data = new Dictionary<string, string>
            {
                {"OBJ_FromNode_REF", startNode?.OBJ_Key},
                {"OBJ_ToNode_REF", endNode?.OBJ_Key},
                {"OBJ_FromNode_REF.OBJ_AssetNumber", startNode?.OBJ_AssetNumber},
                {"OBJ_ToNode_REF.OBJ_AssetNumber", endNode?.OBJ_AssetNumber},
                {"OBJ_PLRSuffix", section.OBJ_PLRSuffix},
                {"OBJ_GroupNo", section.OBJ_GroupNo},
                {"OBJ_Group", section.OBJ_Group},                
                {"OBJ_AssetNumber", section.OBJ_AssetNumber}
            };

            // Extra start and end node entries are added only when the naming rules report that
            // this kind of section, lateral or not, uses them.
            if (autoNaming.HasStartEndNodeReference(section.V_OBJ_IsLateral))
                data.AddStartEndNodeReferences(section, startNode?.OBJ_Key, endNode?.OBJ_Key);

            return data;
        }

        private NODE GetNode(Guid? nodeId, ValvariaModelImport context)
        {
            // Null and Guid.Empty both mean there is no node; TryGetValue leaves node null when
            // the id has not been indexed.
            if (!nodeId.HasValue || nodeId.Value == Guid.Empty) return null;
            NODE node;
            nodeDictionary.TryGetValue(nodeId.Value, out node);
            return node;
        }

    }
}
