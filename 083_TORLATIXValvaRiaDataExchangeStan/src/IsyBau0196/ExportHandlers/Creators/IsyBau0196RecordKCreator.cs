/*
 * Maps node entities with their cover, shaft, channel and access parts into the three block-1
 * records of the K file, and section entities into the three block-2 records. Each method fills
 * one fresh record and returns it. The caller picks the parts and passes them in, and a null part
 * leaves that part's fields unset. The export model fetched once in the constructor supplies facts
 * the parameters lack: the cone and plate flags from the node's other parts, and the keys and
 * height accuracy of a section's end nodes. No method writes to a field, so the calls can come in
 * any order.
 */
using System.Linq;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileK;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators.Interfaces;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers.Creators
{
    public class IsyBau0196RecordKCreator : IIsyBauToRecordKCreator
    {
        /// <summary>
        /// Export model shared by all methods; the constructor sets it and it is only read
        /// afterwards.
        /// </summary>
        private readonly ValvariaModelExport m_model;

        public IsyBau0196RecordKCreator(DataExchangeContext context)
        {
            m_model = context.GetValvariaModel<ValvariaModelExport>();
        }

        public FileKBlock1Record1 CreateRecord1(NODE node)
        {
            var record1 = new FileKBlock1Record1();
            record1.NodeKey = node.OBJ_Key;
            record1.OldNodeKey = node.OBJ_OldKey;

            // Coordinates are copied only when the node has WKT geometry; without it the point
            // fields keep their defaults.
            if (!string.IsNullOrEmpty(node.OBJ_Shape_WKT))
            {
                record1.PointX = node.V_OBJ_Shape_WKT_X;
                record1.PointY = node.V_OBJ_Shape_WKT_Y;
                // A Z of exactly zero is treated as absent, so PointZ stays unset for such nodes.
                if (node.V_OBJ_Shape_WKT_Z != 0)
                {
                    record1.PointZ = node.V_OBJ_Shape_WKT_Z;
                }
            }
            record1.PointXyAcc = node.OBJ_Geo_PositionAccuracy.ToInteger();
            record1.PointZAcc = node.OBJ_Geo_HeightAccuracy.ToInteger();

            return record1;
        }

        /// <summary>
        /// Each part argument may be null; a null part leaves the matching group of cover, shaft or
        /// channel fields unset.
        /// </summary>
        public FileKBlock1Record2 CreateRecord2(NODE node, NODPART coverPart, NODPART shachtPart, NODPART channelPart)
        {
            var record2 = new FileKBlock1Record2();
            record2.NodeKey = node.OBJ_Key;
            record2.EntryCount = node.OBJ_EntryCount;
            record2.ConstructionDate = node.OBJ_ConstructionDate;
            record2.Remarks = node.OBJ_Memo;

            if (coverPart != null)
            {
                record2.CoverShape = coverPart.NOP_Shape;
                record2.CoverClass = coverPart.NOP_Class;
                record2.CoverSize1 = coverPart.NOP_Size1;
                record2.CoverSize2 = coverPart.NOP_Size2;
            }

            if (shachtPart != null)
            {
                record2.ShachtShape = shachtPart.NOP_Shape;
                // The cone flag does not come from shachtPart: it is "J" when any part of this
                // node in the model has type "TAP", otherwise "N", and it is only written when a
                // shaft part was passed.
                record2.ShachtHasCone = m_model.NodeParts.Any(x => x.NOP_Node_FK == node.OBJ_PK && x.NOP_Type == "TAP") ? "J" : "N";
                record2.ShachtSize1 = shachtPart.NOP_Size1;
                record2.ShachtSize2 = shachtPart.NOP_Size2;
            }

            if (channelPart != null)
            {
                record2.ChannelShape = channelPart.NOP_Shape;
                record2.ChannelSize1 = channelPart.NOP_Size1;
                record2.ChannelSize2 = channelPart.NOP_Size2;
                record2.ChannelHeight = channelPart.NOP_Height;
                record2.ChannelDepthTo = channelPart.NOP_DepthTo;
                record2.ChannelRingCount = channelPart.NOP_RingCount;
            }

            return record2;
        }

        public FileKBlock1Record3 CreateRecord3(NODE node, NODPART coverPart, NODPART shachtPart, NODPART channelPart, NODPART accPart)
        {
            var record3 = new FileKBlock1Record3();
            record3.NodeKey = node.OBJ_Key;
            record3.Protection = node.OBJ_Protection;

            if (coverPart != null)
            {
                record3.CoverMaterial = coverPart.NOP_Material;
                if (coverPart.V_NOP_HasPlate.HasValue)
                {
                    record3.CoverHasPlate = coverPart.V_NOP_HasPlate.Value ? "J" : "N";
                }
            }

            if (shachtPart != null)
            {
                record3.ShachtMaterial = shachtPart.NOP_Material;
                record3.ShachtClass = shachtPart.NOP_Class.ToInteger();
                // Same pattern as the cone flag in CreateRecord2: "J" when any part of this node
                // has type "RES", otherwise "N".
                record3.ShachtHasPlate = m_model.NodeParts.Any(x => x.NOP_Node_FK == node.OBJ_PK && x.NOP_Type == "RES") ? "J" : "N";
            }

            if (channelPart != null)
            {
                record3.ChannelMaterial = channelPart.NOP_Material;
                record3.ChannelStepMaterial = channelPart.NOP_StepsMaterial;
                record3.ChannelGully = channelPart.NOP_Gully;
            }

            if (accPart != null)
                record3.EasyEntry = accPart.NOP_System == "1" ? "J" : "N";

            return record3;
        }

        public FileKBlock2Record1 CreateRecord1(SECTION section)
        {
            var record1 = new FileKBlock2Record1();
            record1.SectionKey = section.OBJ_Key;
            record1.OldSectionKey = section.OBJ_OldKey;

            // End nodes are resolved by primary key in the model. A set reference with no matching
            // node leaves that end's key and accuracy unset, the same as a null reference.
            if (section.OBJ_FromNode_REF != null)
            {
                var fromNode = m_model.Nodes.FirstOrDefault(x => x.OBJ_PK == section.OBJ_FromNode_REF);
                if (fromNode != null)
                {
                    record1.FromNodeKey = fromNode.OBJ_Key;
                    record1.FromNodeHeightAccuracyLevel = fromNode.OBJ_Geo_HeightAccuracy.ToInteger();
                }
            }
            if (section.OBJ_ToNode_REF != null)
            {
                var toNode = m_model.Nodes.FirstOrDefault(x => x.OBJ_PK == section.OBJ_ToNode_REF);
                if (toNode != null)
                {
                    record1.ToNodeKey = toNode.OBJ_Key;
                    record1.ToNodeHeightAccuracyLevel = toNode.OBJ_Geo_HeightAccuracy.ToInteger();
                }
            }

            record1.FromNodeDepth = section.OBJ_FromNodeDepth;
            record1.ToNodeDepth = section.OBJ_ToNodeDepth;

            // Size1 feeds Height and Size2 feeds Width, matching the order used in the Lh record 3
            // profile.
            record1.Shape = section.OBJ_Shape.ToInteger();
            record1.Height = section.OBJ_Size1.ToInteger();
            record1.Width = section.OBJ_Size2.ToInteger();
            record1.Length = section.OBJ_Length;

            return record1;
        }

        public FileKBlock2Record2 CreateRecord2(SECTION section)
        {
            return new FileKBlock2Record2
            {
                SectionKey = section.OBJ_Key,
                ChannelType = section.OBJ_ChannelType,
                LiningType = section.OBJ_LiningType.ToInteger(),
                Material = section.OBJ_Material,
                State = section.OBJ_State.ToInteger(),
                ConstructionDate = section.OBJ_ConstructionDate,
                StreetName = section.OBJ_Street,
                ProtectionArea = section.OBJ_ProtectionArea.ToInteger(),
                SoilType = section.OBJ_SoilType.ToInteger(),
                GroundWater = section.OBJ_GroundWater.ToInteger()
            };
        }

        public FileKBlock2Record3 CreateRecord3(SECTION section)
        {
            return new FileKBlock2Record3
            {
                SectionKey = section.OBJ_Key
            };
        }
    }
}
