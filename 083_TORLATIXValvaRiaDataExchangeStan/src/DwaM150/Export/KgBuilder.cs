/*
 * Builds one KG record for each exported node and adds it to the first input file's KG list, which
 * Build replaces. Nodes are chosen by the export filter. A section or lateral filter takes the
 * nodes at either end of a filtered section, a node filter takes the filtered nodes, and any other
 * filter takes every node. BuildKg copies the node's fields and reads its ACC, COV, CHN and BEN
 * parts. It adds coordinates unless they are switched off, and lets the KA and KI builders extend
 * the record before adding it. Build needs model.InputFiles to hold at least one file.
 */
using System.Globalization;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;


namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export
{
    internal class KgBuilder
    {
        /// <summary>
        /// One builder of each kind serves every node in the export.
        /// </summary>
        private readonly KgKaBuilder m_kaBuilder = new KgKaBuilder();
        private readonly KgKiBuilder m_kiBuilder = new KgKiBuilder();

        public void Build(DwaM150StandardModel model, ValvariaModelExport valvariaModel, DataExchangeExportConfig config)
        {
            model.InputFiles[0].ItemsKg = new System.Collections.Generic.List<DATAKG>();

            System.Collections.Generic.List<System.Guid?> nodesToExport = null;
            System.Collections.Generic.IEnumerable<NODE> nodesEnum = valvariaModel.Nodes;
            if (config.ExportDataFilter == TORLATIX.Core.SewerItemType.Section ||
                config.ExportDataFilter == TORLATIX.Core.SewerItemType.Lateral)
            {
                // Start and end nodes are gathered into one list that is used only for membership,
                // so a node shared by two sections is still exported once, because the nodes are
                // filtered rather than the references.
                nodesToExport = valvariaModel.FilteredSections
                    .Select(t => t.OBJ_FromNode_REF)
                    .ToList();
                nodesToExport.AddRange(valvariaModel.FilteredSections
                    .Select(t => t.OBJ_ToNode_REF));
                nodesEnum = nodesEnum
                    .Where(t => nodesToExport.Contains(t.OBJ_PK));
            }
            else if (config.ExportDataFilter == TORLATIX.Core.SewerItemType.Node)
            {
                nodesEnum = valvariaModel.FilteredNodes;
            }

            // Records are added in the order the chosen nodes are enumerated.
            foreach (NODE node in nodesEnum)
            {
                this.BuildKg(node, model, valvariaModel, config);
            }
        }

        //Get NODPART for NODE
        private NODPART GetNODPART(NODE node, string type, ValvariaModelExport exportModel)
        {
            // Picks the first non-deleted part of the given type; a missing part yields an empty
            // NODPART, so callers read nulls and fall back to empty strings without null checks.
            NODPART result = exportModel.NodeParts.Where(t => t.NOP_Node_FK == node.OBJ_PK && t.NOP_Type == type && !t.NOP_Deleted.HasValue).FirstOrDefault() ?? new NODPART();

            return result;
        }

        private void BuildKg(NODE node, DwaM150StandardModel model, ValvariaModelExport exportModel, DataExchangeExportConfig config)
        {
            NODPART nodePartACC = GetNODPART(node, "ACC", exportModel);
            NODPART nodePartCOV = GetNODPART(node, "COV", exportModel);
            NODPART nodePartCHN = GetNODPART(node, "CHN", exportModel);
            NODPART nodePartBEN = GetNODPART(node, "BEN", exportModel);
            DATAKG newKg = new DATAKG();

            newKg.KG001 = node.OBJ_Key ?? string.Empty;

            newKg.KG301 = node.OBJ_Drainage ?? string.Empty;

            newKg.KG302 = node.OBJ_Usage ?? string.Empty;


            newKg.KG304 = node.OBJ_Material ?? string.Empty;

            newKg.KG306 = node.OBJ_System ?? string.Empty;

            newKg.KG307 = node.OBJ_Shape ?? string.Empty;

            // The format "#####" drops decimals, so 300 gives "300" and 0 gives an empty string.
            newKg.KG308 = node.OBJ_Size1.HasValue ? node.OBJ_Size1.Value.ToString("#####", CultureInfo.InvariantCulture) : string.Empty;

            newKg.KG309 = node.OBJ_Size2.HasValue ? node.OBJ_Size2.Value.ToString("#####", CultureInfo.InvariantCulture) : string.Empty;

            newKg.KG108 = node.OBJ_AssetNumber ?? string.Empty;

            newKg.KG305 = node.OBJ_NodeType ?? string.Empty;

            newKg.KG321 = node.OBJ_Protection ?? string.Empty;

            newKg.KG322 = node.OBJ_ProtectionMaterial ?? string.Empty;

            newKg.KG323 = nodePartACC.NOP_System ?? string.Empty;

            // Steps use "###", so 0 steps also gives an empty string.
            newKg.KG324 = nodePartACC.NOP_Steps.HasValue ? nodePartACC.NOP_Steps.Value.ToString("###", CultureInfo.InvariantCulture) : string.Empty;

            newKg.KG325 = string.Empty; // will be set later if z schemaType is used

            newKg.KG326 = node.OBJ_Measuring ?? string.Empty;

            newKg.KG310 = nodePartCOV.NOP_Shape ?? string.Empty;

            newKg.KG311 = nodePartCOV.NOP_Material ?? string.Empty;

            newKg.KG312 = nodePartCOV.NOP_Class ?? string.Empty;

            // Cover sizes are multiplied by 1000 before formatting, so 0.625 gives "625". KG313
            // takes Size2 and KG314 takes Size1.
            newKg.KG313 = nodePartCOV.NOP_Size2.HasValue ? (nodePartCOV.NOP_Size2.Value * 1000).ToString("#####", CultureInfo.InvariantCulture) : string.Empty;

            newKg.KG314 = nodePartCOV.NOP_Size1.HasValue ? (nodePartCOV.NOP_Size1.Value * 1000).ToString("#####", CultureInfo.InvariantCulture) : string.Empty;

            newKg.KG315 = nodePartCOV.NOP_CoverType.HasValue ? nodePartCOV.NOP_CoverType.Value.ToString("0", CultureInfo.InvariantCulture) : string.Empty;

            // Only schema Z fills KG325 and the CHN and BEN fields; there KG316, KG317 and KG320
            // are copied without an empty-string fallback.
            if (model.GetSchemaType() == DwaM150.Entities.schemaType.Z)
            {
                newKg.KG325 = nodePartACC.NOP_Material ?? string.Empty;

                newKg.KG316 = nodePartCHN.NOP_Shape;
                newKg.KG317 = nodePartCHN.NOP_Material;
                if (nodePartCHN.NOP_Size2.HasValue)
                {
                    newKg.KG318 = nodePartCHN.NOP_Size2.Value.ToString("#####", CultureInfo.InvariantCulture);
                }
                if (nodePartCHN.NOP_Size1.HasValue)
                {
                    newKg.KG319 = nodePartCHN.NOP_Size1.Value.ToString("#####", CultureInfo.InvariantCulture);
                }
                newKg.KG320 = nodePartBEN.NOP_Material;
            }


            newKg.KG401 = node.OBJ_State ?? string.Empty;

            newKg.KG403 = node.OBJ_ProtectionArea ?? string.Empty;

            newKg.KG404 = node.OBJ_Situation ?? string.Empty;

            newKg.KG405 = node.OBJ_GroundWater ?? string.Empty;

            newKg.KG406 = node.OBJ_FloodArea ?? string.Empty;

            // Depth keeps three decimals, so 2.5 gives "2.500".
            newKg.KG211 = node.OBJ_DepthToInvert.HasValue ? node.OBJ_DepthToInvert.Value.ToString("######0.000", CultureInfo.InvariantCulture) : string.Empty;

            newKg.KG101 = node.OBJ_StreetKey ?? string.Empty;

            newKg.KG102 = node.OBJ_Street ?? string.Empty;

            newKg.KG103 = node.OBJ_CityKey ?? string.Empty;

            newKg.KG104 = node.OBJ_City ?? string.Empty;

            newKg.KG105 = node.OBJ_CommunityKey ?? string.Empty;

            newKg.KG106 = node.OBJ_DistrictKey ?? string.Empty;

            newKg.KG107 = node.OBJ_Catchment ?? string.Empty;

            newKg.KG402 = node.OBJ_Ownership ?? string.Empty;

            newKg.KG407 = node.OBJ_DataState ?? string.Empty;

            newKg.KG999 = node.OBJ_Memo ?? string.Empty;

            // With coordinates switched off, GO is not assigned at all.
            if (!config.ExportWithoutCoordinates)
            {
                newKg.GO =
                    DwaM150ShapeWktCreator.GetKgGo(node);
            }

            // The KA and KI builders run after all KG fields are set and before the record is
            // added to the list.
            m_kaBuilder.Build(newKg, node, exportModel);

            m_kiBuilder.Build(newKg, node, exportModel, model);

            model.InputFiles[0].ItemsKg.Add(newKg);
        }
    }
}
