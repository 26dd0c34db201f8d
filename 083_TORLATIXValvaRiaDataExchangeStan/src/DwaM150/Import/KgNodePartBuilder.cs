/*
 * Ensures each node has one cover (COV), channel (CHN), access (ACC) and bench (BEN) part, then
 * fills them from KG fields. Parts are found through a per-node list in a dictionary the caller
 * owns, so repeated records for the same node reuse the same four parts. Each attribute is set
 * with ??, which keeps the first non-null value.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import
{
    internal class KgNodePartBuilder
    {
        /// <summary>
        /// The caller owns the dictionary and its list for a node is created on first use. Only
        /// this list is searched, never valvariaModel.NodeParts, so parts added elsewhere are not
        /// reused here.
        /// </summary>
        public void BuildParts(NODE node, DATAKG kg, ValvariaModelImport valvariaModel, Dictionary<Guid, List<NODPART>> m_nodeParts)
        {
            List<NODPART> vxNodeParts;
            m_nodeParts.TryGetValue(node.OBJ_PK, out vxNodeParts);
            if (vxNodeParts == null)
            {
                vxNodeParts = new List<NODPART>();
                m_nodeParts[node.OBJ_PK] = vxNodeParts;
            }

            // All four parts are created on every call, even when their KG fields are all empty.
            BuildDeckel(node, kg, valvariaModel, vxNodeParts);
            BuildGerinne(node, kg, valvariaModel, vxNodeParts);
            BuildStep(node, kg, valvariaModel, vxNodeParts);
            BuildBerme(node, kg, valvariaModel, vxNodeParts);
        }

        /// <summary>
        /// A new part goes into both the model and the node's list. The list entry is what lets the
        /// next call find it.
        /// </summary>
        private NODPART GetOrCreatePart(Guid nodePk, ValvariaModelImport valvariaModel, string type, List<NODPART> parts)
        {
            NODPART vxNodePart = parts
                .FirstOrDefault(t => t.NOP_Node_FK == nodePk && t.NOP_Type == type);

            if (vxNodePart == null)
            {
                vxNodePart = NODPART.CreateNODPART(Guid.NewGuid(), nodePk, type);
                valvariaModel.NodeParts.Add(vxNodePart);
                parts.Add(vxNodePart);
            }

            return vxNodePart;
        }

        private void BuildBerme(NODE node, DATAKG kg, ValvariaModelImport valvariaModel, List<NODPART> parts)
        {
            NODPART vxNodePart = GetOrCreatePart(node.OBJ_PK, valvariaModel, "BEN", parts);

            // ?? only skips null. An empty string "" from an earlier record therefore blocks a
            // later non-empty KG320.
            vxNodePart.NOP_Material = vxNodePart.NOP_Material ?? kg.KG320;
        }

        private void BuildStep(NODE node, DATAKG kg, ValvariaModelImport valvariaModel, List<NODPART> parts)
        {
            NODPART vxNodePart = GetOrCreatePart(node.OBJ_PK, valvariaModel, "ACC", parts);
            // The converted KG324 is used only while NOP_Steps is still null.
            vxNodePart.NOP_Steps = vxNodePart.NOP_Steps ?? kg.KG324.ToInteger();
            vxNodePart.NOP_Material = vxNodePart.NOP_Material ?? kg.KG325;

            vxNodePart.NOP_System = vxNodePart.NOP_System ?? kg.KG323;
        }

        private void BuildGerinne(NODE node, DATAKG kg, ValvariaModelImport valvariaModel, List<NODPART> parts)
        {
            NODPART vxNodePart = GetOrCreatePart(node.OBJ_PK, valvariaModel, "CHN", parts);

            vxNodePart.NOP_Shape = vxNodePart.NOP_Shape ?? kg.KG316;
            // KG318 feeds Size1 and KG319 feeds Size2.
            vxNodePart.NOP_Size1 = vxNodePart.NOP_Size1 ?? kg.KG318.ToDecimal();
            vxNodePart.NOP_Size2 = vxNodePart.NOP_Size2 ?? kg.KG319.ToDecimal();
            vxNodePart.NOP_Material = vxNodePart.NOP_Material ?? kg.KG317;
        }

        private void BuildDeckel(NODE node, DATAKG kg, ValvariaModelImport valvariaModel, List<NODPART> parts)
        {
            NODPART vxNodePart = GetOrCreatePart(node.OBJ_PK, valvariaModel, "COV", parts);
            vxNodePart.NOP_Class = vxNodePart.NOP_Class ?? kg.KG312;
            vxNodePart.NOP_Shape = vxNodePart.NOP_Shape ?? kg.KG310;
            // For the cover the order is reversed: KG314 feeds Size1 and KG313 feeds Size2.
            vxNodePart.NOP_Size1 = vxNodePart.NOP_Size1 ?? kg.KG314.ToDecimal();
            vxNodePart.NOP_Size2 = vxNodePart.NOP_Size2 ?? kg.KG313.ToDecimal();
            vxNodePart.NOP_Material = vxNodePart.NOP_Material ?? kg.KG311;
            // KG315 is converted to an integer cover type, again only while it is still null.
            vxNodePart.NOP_CoverType = vxNodePart.NOP_CoverType ?? kg.KG315.ToInteger();
        }

    }
}
