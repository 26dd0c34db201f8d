/*
 * Maps IsyBau 0196 file K blocks onto NODE, node-part and SECTION entities using the lookup and
 * creation helpers inherited from IsyBauCommonBaseCreator. CreateNode needs block Record1 for the
 * key and position, then copies optional Record2 and Record3 values. The Cover, Channel, Shacht
 * and Acc methods each turn the columns of one Record2 or Record3 into a typed node part keyed by
 * the record's node key, and skip records whose relevant fields are all empty. CreateSection
 * builds a section from block Record1, links its end nodes by primary key and copies optional
 * Record2 attributes. The class keeps no fields of its own.
 */
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileK;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators.Interfaces;
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ImportHandlers.Creators
{
    /// <summary>
    /// The creator obj.
    /// </summary>
    public class IsyBau0196FromFileKCreator : IsyBauCommonBaseCreator, IIsyBauFromFileKCreator
    {
        public IsyBau0196FromFileKCreator(DataExchangeContext context)
            : base(context)
        {
        }


        /// <summary>
        /// Create node object
        /// </summary>
        /// <returns>The <see cref="NODE"/>.</returns>
        public NODE CreateNode(FileKBlock1 block1)
        {
            // Record1 carries the key and coordinates. Without it, or when CreateNodeByKey yields
            // null, null is returned and Record2 and Record3 are ignored.
            var fileK_b1_r1 = block1.Record1;
            if (fileK_b1_r1 == null)
            {
                return null;
            }

            var node = CreateNodeByKey(fileK_b1_r1.NodeKey);

            if (node == null)
            {
                return null;
            }

            node.OBJ_OldKey = fileK_b1_r1.OldNodeKey;
            // Accuracy codes are stored as text via ToString. The point is written as WKT from X,
            // Y and Z, with the helper's last two arguments fixed to null and false.
            node.OBJ_Geo_PositionAccuracy = fileK_b1_r1.PointXyAcc.ToString();
            node.OBJ_Geo_HeightAccuracy = fileK_b1_r1.PointZAcc.ToString();
            node.OBJ_Shape_WKT = TORLATIX.Data.ShapeWKTHelper.ToWKTPoint(fileK_b1_r1.PointX, fileK_b1_r1.PointY, fileK_b1_r1.PointZ, null, false);

            var fileK_b1_r2 = block1.Record2;

            if (fileK_b1_r2 != null)
            {
                node.OBJ_EntryCount = fileK_b1_r2.EntryCount;
                node.OBJ_Memo = fileK_b1_r2.Remarks;
                // A date not later than SqlDateTime.MinValue, such as default(DateTime), becomes
                // null. Later dates are kept as they are.
                node.OBJ_ConstructionDate = fileK_b1_r2.ConstructionDate > System.Data.SqlTypes.SqlDateTime.MinValue.Value ? fileK_b1_r2.ConstructionDate : (DateTime?)null;
            }

            var fileK_b1_r3 = block1.Record3;

            if (fileK_b1_r3 != null)
            {
                node.OBJ_Protection = fileK_b1_r3.Protection;
            }

            return node;
        }

        /// <summary>
        /// The Record2 and Record3 overloads of CreateCover, CreateChannel and CreateShacht set
        /// different columns for the same part type and node key, so calling both for one node
        /// never writes the same column twice.
        /// </summary>
        public void CreateCover(FileKBlock1Record2 record2)
        {
            if (record2 == null)
            {
                return;
            }

            // A cover part is created only if at least one cover field is filled. Null or empty
            // strings count as missing.
            if (string.IsNullOrEmpty(record2.CoverShape) && string.IsNullOrEmpty(record2.CoverClass) && !record2.CoverSize1.HasValue && !record2.CoverSize2.HasValue)
            {
                return;
            }

            var nodePart = CreateNodePartByTypeAndNodeKey("COV", record2.NodeKey);
            nodePart.NOP_Shape = record2.CoverShape;
            nodePart.NOP_Class = record2.CoverClass;
            nodePart.NOP_Size1 = record2.CoverSize1;
            nodePart.NOP_Size2 = record2.CoverSize2;
        }

        public void CreateCover(FileKBlock1Record3 record3)
        {
            if (record3 == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(record3.CoverMaterial) && string.IsNullOrEmpty(record3.CoverHasPlate))
            {
                return;
            }

            var nodePart = CreateNodePartByTypeAndNodeKey("COV", record3.NodeKey);
            nodePart.NOP_Material = record3.CoverMaterial;
            // The plate flag keeps the nullable result of the Ja/Nein conversion as it is.
            nodePart.V_NOP_HasPlate = record3.CoverHasPlate.ToBoolFromIsyBauJaNeinString();
        }

        public void CreateChannel(FileKBlock1Record2 record2)
        {
            if (record2 == null)
            {
                return;
            }

            // A channel part needs at least one of shape, the two sizes, height, depth or ring
            // count.
            if (
                string.IsNullOrEmpty(record2.ChannelShape)
                && !record2.ChannelSize1.HasValue
                && !record2.ChannelSize2.HasValue
                && !record2.ChannelHeight.HasValue
                && !record2.ChannelDepthTo.HasValue
                && !record2.ChannelRingCount.HasValue
            )
            {
                return;
            }

            var nodePart = CreateNodePartByTypeAndNodeKey("CHA", record2.NodeKey);
            nodePart.NOP_Shape = record2.ChannelShape;
            nodePart.NOP_Size1 = record2.ChannelSize1;
            nodePart.NOP_Size2 = record2.ChannelSize2;
            nodePart.NOP_Height = record2.ChannelHeight;
            nodePart.NOP_DepthTo = record2.ChannelDepthTo;
            nodePart.NOP_RingCount = record2.ChannelRingCount;
        }

        public void CreateChannel(FileKBlock1Record3 record3)
        {
            if (record3 == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(record3.ChannelMaterial) && string.IsNullOrEmpty(record3.ChannelStepMaterial) && !record3.ChannelGully.HasValue)
            {
                return;
            }

            var nodePart = CreateNodePartByTypeAndNodeKey("CHA", record3.NodeKey);
            nodePart.NOP_Material = record3.ChannelMaterial;
            nodePart.NOP_StepsMaterial = record3.ChannelStepMaterial;
            nodePart.NOP_Gully = record3.ChannelGully;
        }

        public void CreateShacht(FileKBlock1Record2 record2)
        {
            if (record2 == null)
            {
                return;
            }

            // The cone flag counts as content. A record with only that flag still creates an SHA
            // part, with null shape and sizes.
            if (
                string.IsNullOrEmpty(record2.ShachtHasCone)
                && string.IsNullOrEmpty(record2.ShachtShape)
                && !record2.ShachtSize1.HasValue
                && !record2.ShachtSize2.HasValue
            )
            {
                return;
            }

            var nodePart = CreateNodePartByTypeAndNodeKey("SHA", record2.NodeKey);
            nodePart.NOP_Shape = record2.ShachtShape;
            nodePart.NOP_Size1 = record2.ShachtSize1;
            nodePart.NOP_Size2 = record2.ShachtSize2;

            // A separate TAP part for the same node is added only when the conversion returns
            // true. False or null adds none.
            if(record2.ShachtHasCone.ToBoolFromIsyBauJaNeinString() == true)
            {
                CreateNodePartByTypeAndNodeKey("TAP", record2.NodeKey);
            }
        }

        public void CreateShacht(FileKBlock1Record3 record3)
        {
            if (record3 == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(record3.ShachtHasPlate) && string.IsNullOrEmpty(record3.ShachtMaterial) && !record3.ShachtClass.HasValue)
            {
                return;
            }

            var nodePart = CreateNodePartByTypeAndNodeKey("SHA", record3.NodeKey);
            nodePart.NOP_Material = record3.ShachtMaterial;
            // String interpolation turns a missing class into an empty string, not null. This
            // happens when only the material or plate flag is set.
            nodePart.NOP_Class = $"{record3.ShachtClass}";

            // As with the cone, only a true plate flag adds an extra part, here of type RES.
            if (record3.ShachtHasPlate.ToBoolFromIsyBauJaNeinString() == true)
            {
                CreateNodePartByTypeAndNodeKey("RES", record3.NodeKey);
            }
        }

        public void CreateAcc(FileKBlock1Record3 record3)
        {
            if (record3 == null)
            {
                return;
            }

            // When the conversion gives null, no ACC part is created. Otherwise true is stored as
            // "1" and false as "0".
            var easyEntry = record3.EasyEntry.ToBoolFromIsyBauJaNeinString();
            if (!easyEntry.HasValue)
            {
                return;
            }

            var nodePart = CreateNodePartByTypeAndNodeKey("ACC", record3.NodeKey);
            nodePart.NOP_System = easyEntry.Value ? "1" : "0";
        }

        public SECTION CreateSection(FileKBlock2 block2)
        {
            // Record1 holds the section key and both end-node keys, and without it null is
            // returned. Record2 is optional and supplies the street name and the attributes copied
            // at the end.
            var fileK_b2_r1 = block2.Record1;
            if (fileK_b2_r1 == null)
            {
                return null;
            }

            string streetName = null;
            var fileK_b2_r2 = block2.Record2;

            if (fileK_b2_r2 != null)
            {
                streetName = fileK_b2_r2.StreetName;
            }

            var section = CreateSectionByKey(fileK_b2_r1.SectionKey, streetName, fileK_b2_r1.FromNodeKey, fileK_b2_r1.ToNodeKey);

            section.OBJ_OldKey = fileK_b2_r1.OldSectionKey;
            // Interpolating a null shape yields an empty string.
            section.OBJ_Shape = $"{fileK_b2_r1.Shape}";
            section.OBJ_Size1 = fileK_b2_r1.Height;
            section.OBJ_Size2 = fileK_b2_r1.Width == null ? (decimal?)null : Convert.ToDecimal(fileK_b2_r1.Width);
            section.OBJ_Length = fileK_b2_r1.Length;
            section.OBJ_FromNodeDepth = fileK_b2_r1.FromNodeDepth;
            section.OBJ_ToNodeDepth = fileK_b2_r1.ToNodeDepth;
            // Flow direction is set to 1 for every section built here.
            section.OBJ_FlowDir = 1;
            // Each end node is resolved by key and its primary key becomes the section reference.
            // Its height accuracy is filled from the section record only while still null, so a
            // value already set by CreateNode is kept.
            var fromNode = CreateNodeByKey(fileK_b2_r1.FromNodeKey);

            if (fromNode != null)
            {
                section.OBJ_FromNode_REF = fromNode.OBJ_PK;
                fromNode.OBJ_Geo_HeightAccuracy = fromNode.OBJ_Geo_HeightAccuracy ?? Convert.ToString(fileK_b2_r1.FromNodeHeightAccuracyLevel);
            }

            var toNode = CreateNodeByKey(fileK_b2_r1.ToNodeKey);

            if (toNode != null)
            {
                section.OBJ_ToNode_REF = toNode.OBJ_PK;
                toNode.OBJ_Geo_HeightAccuracy = toNode.OBJ_Geo_HeightAccuracy ?? Convert.ToString(fileK_b2_r1.ToNodeHeightAccuracyLevel);
            }

            if (fileK_b2_r2 != null)
            {
                section.OBJ_ChannelType = fileK_b2_r2.ChannelType;
                // These interpolated fields become empty strings when the source value is null.
                section.OBJ_LiningType = $"{fileK_b2_r2.LiningType}";
                section.OBJ_Material = fileK_b2_r2.Material;
                section.OBJ_State = $"{fileK_b2_r2.State}";
                // This uses the same date rule as CreateNode: values not later than
                // SqlDateTime.MinValue become null.
                section.OBJ_ConstructionDate = fileK_b2_r2.ConstructionDate > System.Data.SqlTypes.SqlDateTime.MinValue.Value ? fileK_b2_r2.ConstructionDate : (DateTime?)null;
                section.OBJ_ProtectionArea = $"{fileK_b2_r2.ProtectionArea}";
                section.OBJ_SoilType = $"{fileK_b2_r2.SoilType}";
                section.OBJ_GroundWater = $"{fileK_b2_r2.GroundWater}";
            }

            return section;
        }
    }
}
