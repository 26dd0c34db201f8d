/*
 * Turns IsyBau 0196 file Lk blocks into access points and laterals using the base creator helpers.
 * CreateAccessPoint handles the point block. CreateLateral builds the lateral from Record1, links
 * both ends to access points by key, and adds the optional Record2 date and remark.
 */
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileK;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileLk;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Import.Creators.Interfaces;
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ImportHandlers.Creators
{
    /// <summary>
    /// The creator obj.
    /// </summary>
    public class IsyBau0196FromFileLkCreator : IsyBauCommonBaseCreator, IIsyBauFromFileLkCreator
    {
        public IsyBau0196FromFileLkCreator(DataExchangeContext context)
            : base(context)
        {
        }

        public NODE CreateAccessPoint(FileLkBlock1 block1)
        {
            // Without Record1, or when no access point comes back for the key, null is returned.
            var fileLk_b1_r1 = block1.Record1;
            if (fileLk_b1_r1 == null)
            {
                return null;
            }

            var accessPoint = CreateAccessPointByKey(fileLk_b1_r1.AccessPointKey);
            if (accessPoint == null)
            {
                return null;
            }

            accessPoint.OBJ_OldKey = fileLk_b1_r1.OldAccessPointKey;
            accessPoint.OBJ_Geo_PositionAccuracy = fileLk_b1_r1.PointXyAcc.ToString();
            accessPoint.OBJ_Geo_HeightAccuracy = fileLk_b1_r1.PointZAcc.ToString();
            // Accuracies are stored as text and the point as WKT from X, Y and Z, the same way
            // file K nodes are built.
            accessPoint.OBJ_Shape_WKT = TORLATIX.Data.ShapeWKTHelper.ToWKTPoint(fileLk_b1_r1.PointX, fileLk_b1_r1.PointY, fileLk_b1_r1.PointZ, null, false);

            var fileLk_b1_r2 = block1.Record2;
            if (fileLk_b1_r2 != null)
            {
                accessPoint.OBJ_Memo = fileLk_b1_r2.Remarks;
            }

            return accessPoint;
        }

        public SECTION CreateLateral(FileLkBlock2 block2)
        {
            var fileLk_b2_r1 = block2.Record1;
            if (fileLk_b2_r1 == null)
            {
                return null;
            }

            var fileLk_b2_r2 = block2.Record2;

            // Lk laterals carry no street name, so null is passed.
            var lateral = CreateLateralByKey(fileLk_b2_r1.LateralKey, null, fileLk_b2_r1.FromNodeKey, fileLk_b2_r1.ToNodeKey);

            // Only a diameter is given and it is stored as Size1. Size2 is not set here.
            lateral.OBJ_Size1 = fileLk_b2_r1.Diameter == null ? (decimal?)null : Convert.ToDecimal(fileLk_b2_r1.Diameter);
            lateral.OBJ_Length = fileLk_b2_r1.Length;
            // Interpolating a null state or waste-water type yields an empty string.
            lateral.OBJ_State = $"{fileLk_b2_r1.State}";
            lateral.OBJ_Material = fileLk_b2_r1.Material;
            lateral.OBJ_WasteWaterType = $"{fileLk_b2_r1.WasteWaterType}";
            lateral.OBJ_FromNodeDepth = fileLk_b2_r1.FromNodeDepth;
            lateral.OBJ_ToNodeDepth = fileLk_b2_r1.ToNodeDepth;

            // Ends are resolved as access points. A null result leaves that reference unset.
            var fromNode = CreateAccessPointByKey(fileLk_b2_r1.FromNodeKey);
            if (fromNode != null)
            {
                lateral.OBJ_FromNode_REF = fromNode.OBJ_PK;
            }

            var toNode = CreateAccessPointByKey(fileLk_b2_r1.ToNodeKey);
            if (toNode != null)
            {
                lateral.OBJ_ToNode_REF = toNode.OBJ_PK;
            }

            if (fileLk_b2_r2 != null)
            {
                // A construction date not later than SqlDateTime.MinValue, such as
                // default(DateTime), becomes null.
                lateral.OBJ_ConstructionDate = fileLk_b2_r2.ConstructionDate > System.Data.SqlTypes.SqlDateTime.MinValue.Value ? fileLk_b2_r2.ConstructionDate : (DateTime?)null;
                lateral.OBJ_Memo = fileLk_b2_r2.Remarks;
            }

            return lateral;
        }
    }
}
