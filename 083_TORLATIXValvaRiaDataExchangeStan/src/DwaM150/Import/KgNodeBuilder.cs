/*
 * Builds one NODE per distinct KG001 key, so manhole records sharing a key merge into a single
 * node. A new node takes the first project's key, type "NOD" and a complex shape from its GO
 * objects. Every non-empty KG field then overwrites the matching node attribute, so a later
 * record's value wins. Part and inspection building follows, with parts cached per node across
 * calls. ClearWorkData empties both caches, after which a repeated key creates a fresh node.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import
{
    internal class KgNodeBuilder
    {
        /// <summary>
        /// This fills cover, channel, step and bench parts from KG fields, not from GO objects.
        /// </summary>
        private readonly KgNodePartBuilder m_nodeGoPartBuilder = new KgNodePartBuilder();

        private readonly KgKaNodePartBuilder m_kaNodePartBuilder = new KgKaNodePartBuilder();
        private readonly KgKiNodInspBuilder m_kgKiNodInspBuilder = new KgKiNodInspBuilder();


        /// <summary>
        /// Node parts grouped by node key. Both part builders share this cache, so records with the
        /// same KG001 reuse the parts already built instead of adding duplicates.
        /// </summary>
        private readonly Dictionary<Guid, List<NODPART>> m_nodeParts = new Dictionary<Guid, List<NODPART>>();
        /// <summary>
        /// Nodes by KG001. The lookup is exact and case-sensitive and lasts until ClearWorkData.
        /// </summary>
        private readonly Dictionary<string, NODE> m_nodes = new Dictionary<string, NODE>();

        public void BuildNode(DATAKG dataKg, ValvariaModelImport importModel, DataExchangeContext context)
        {
            // A null KG001 makes Dictionary.TryGetValue throw ArgumentNullException.
            string key = dataKg.KG001;
            NODE vxNode;
            m_nodes.TryGetValue(key, out vxNode);

            if (vxNode == null)
            {
                vxNode = new NODE()
                {
                    OBJ_PK = Guid.NewGuid(),
                    OBJ_Key = key,
                    OBJ_Project_FK = importModel.Projects[0].PRJ_PK,
                    OBJ_Type = "NOD",
                    OBJ_Complex_Shape = DwaM150ShapeWktCreator.CreateKgComplexShape(dataKg.GO)
                };
                importModel.Nodes.Add(vxNode);
                m_nodes[key] = vxNode;
            }

            // Only non-empty values overwrite. If one record has KG105 "123" and a later record
            // with the same key has "", the node keeps "123".
            if (!string.IsNullOrEmpty(dataKg.KG105)) vxNode.OBJ_CommunityKey = dataKg.KG105;
            if (!string.IsNullOrEmpty(dataKg.KG106)) vxNode.OBJ_DistrictKey = dataKg.KG106;
            if (!string.IsNullOrEmpty(dataKg.KG107)) vxNode.OBJ_Catchment = dataKg.KG107;
            if (!string.IsNullOrEmpty(dataKg.KG108)) vxNode.OBJ_AssetNumber = dataKg.KG108;

            if (!string.IsNullOrEmpty(dataKg.KG306)) vxNode.OBJ_System = dataKg.KG306;
            if (!string.IsNullOrEmpty(dataKg.KG401)) vxNode.OBJ_State = dataKg.KG401;
            if (!string.IsNullOrEmpty(dataKg.KG211)) vxNode.OBJ_DepthToInvert = dataKg.KG211.ToDecimal();
            if (!string.IsNullOrEmpty(dataKg.KG304)) vxNode.OBJ_Material = dataKg.KG304;
            if (!string.IsNullOrEmpty(dataKg.KG307)) vxNode.OBJ_Shape = dataKg.KG307;
            if (!string.IsNullOrEmpty(dataKg.KG308)) vxNode.OBJ_Size1 = dataKg.KG308.ToDecimal();
            if (!string.IsNullOrEmpty(dataKg.KG309)) vxNode.OBJ_Size2 = dataKg.KG309.ToDecimal();
            if (!string.IsNullOrEmpty(dataKg.KG305)) vxNode.OBJ_NodeType = dataKg.KG305;
            if (!string.IsNullOrEmpty(dataKg.KG404)) vxNode.OBJ_Situation = dataKg.KG404;
            if (!string.IsNullOrEmpty(dataKg.KG302)) vxNode.OBJ_Usage = dataKg.KG302;
            if (!string.IsNullOrEmpty(dataKg.KG301)) vxNode.OBJ_Drainage = dataKg.KG301;
            if (!string.IsNullOrEmpty(dataKg.KG321)) vxNode.OBJ_Protection = dataKg.KG321;
            if (!string.IsNullOrEmpty(dataKg.KG322)) vxNode.OBJ_ProtectionMaterial = dataKg.KG322;
            if (!string.IsNullOrEmpty(dataKg.KG405)) vxNode.OBJ_GroundWater = dataKg.KG405;
            if (!string.IsNullOrEmpty(dataKg.KG406)) vxNode.OBJ_FloodArea = dataKg.KG406;
            if (!string.IsNullOrEmpty(dataKg.KG403)) vxNode.OBJ_ProtectionArea = dataKg.KG403;
            if (!string.IsNullOrEmpty(dataKg.KG320)) vxNode.OBJ_Benching = dataKg.KG320;

            if (!string.IsNullOrEmpty(dataKg.KG326)) vxNode.OBJ_Measuring = dataKg.KG326;
            if (!string.IsNullOrEmpty(dataKg.KG103)) vxNode.OBJ_CityKey = dataKg.KG103;
            if (!string.IsNullOrEmpty(dataKg.KG104)) vxNode.OBJ_City = dataKg.KG104;
            if (!string.IsNullOrEmpty(dataKg.KG101)) vxNode.OBJ_StreetKey = dataKg.KG101;
            if (!string.IsNullOrEmpty(dataKg.KG102)) vxNode.OBJ_Street = dataKg.KG102;
            if (!string.IsNullOrEmpty(dataKg.KG402)) vxNode.OBJ_Ownership = dataKg.KG402;
            if (!string.IsNullOrEmpty(dataKg.KG407)) vxNode.OBJ_DataState = dataKg.KG407;
            if (!string.IsNullOrEmpty(dataKg.KG408)) vxNode.OBJ_RetainIncidence = dataKg.KG408;
            if (!string.IsNullOrEmpty(dataKg.KG999)) vxNode.OBJ_Memo = dataKg.KG999;

            // The point shape is set by the first record that yields a non-empty string. Later
            // records for the same node do not replace it.
            if (string.IsNullOrEmpty(vxNode.OBJ_Shape_WKT))
            {
                vxNode.OBJ_Shape_WKT = DwaM150ShapeWktCreator.CreateShapeString(dataKg.GO);
            }

            // Both part builders receive the same cache, so each node's part list grows across
            // records until ClearWorkData.
            m_nodeGoPartBuilder.BuildParts(vxNode, dataKg, importModel, m_nodeParts);
            m_kaNodePartBuilder.Build(dataKg.KA, vxNode, importModel, m_nodeParts);
            m_kgKiNodInspBuilder.Build(dataKg.KI, vxNode, importModel);

        }

        /// <summary>
        /// Call this between imports. Otherwise a KG001 seen earlier would update a node from the
        /// previous run.
        /// </summary>
        internal void ClearWorkData()
        {
            m_nodeParts.Clear();
            m_nodes.Clear();
        }
    }
}
