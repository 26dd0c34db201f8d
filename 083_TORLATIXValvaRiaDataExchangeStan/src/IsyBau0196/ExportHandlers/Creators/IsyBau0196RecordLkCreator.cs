/*
 * Builds the LK records of an IsyBau 0196 export. Block 1 comes from a NODE, with coordinates,
 * accuracies, a point-object code and remarks. Block 2 comes from a lateral SECTION, with end-node
 * keys, depths, size, material and state. The constructor fetches the export model from the
 * context once; it is used only to turn a lateral's node references into node keys. Each method
 * returns a fresh record, and any field it does not set keeps its default.
 */
using System;
using System.Linq;

using TORLATIX.Core;

using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.FileLk;
using TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Export.Creators.Interfaces;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBau0196.ExportHandlers.Creators
{
    public class IsyBau0196RecordLkCreator : IIsyBauToRecordLkCreator
    {
        private readonly ValvariaModelExport m_model;
        /// <summary>
        /// Codes are matched as substrings of the upper-cased node key, and the first entry in this
        /// order wins; for example, key "XAPER1" contains both "AP" and "ER" and gets "AP".
        /// </summary>
        private readonly string[] m_punktObjects = { "AP", "ER", "AV", "RV", "EG", "BA", "ZG", "DR", "GP", "GA", "RR", "SE", "NN" };

        public IsyBau0196RecordLkCreator(DataExchangeContext context)
        {
            m_model = context.GetValvariaModel<ValvariaModelExport>();
        }
        
        public FileLkBlock1Record1 CreateRecord1(NODE node)
        {
            var record = new FileLkBlock1Record1();

            record.AccessPointKey = node.OBJ_Key;
            record.OldAccessPointKey = node.OBJ_OldKey;
            // An empty or null WKT leaves all three coordinates unset.
            if (!string.IsNullOrEmpty(node.OBJ_Shape_WKT)) {
                var points = ShapeWKTHelper.FromWktLineToPointWkt(node.OBJ_Shape_WKT, null);
                if (points != null && points.Count() > 0) {
                    // When the helper yields several points, the one with the largest Z is used;
                    // for example, Z values 10.2 and 12.5 pick the 12.5 point.
                    var point = points.OrderByDescending(t => t.Z).FirstOrDefault();
                    record.PointX = point.X;
                    record.PointY = point.Y;
                    record.PointZ = point.Z;
                } else {
                    // Used when the helper yields no points; it reads the coordinates straight
                    // from the same WKT.
                    record.PointX = ShapeWKTHelper.GetX(node.OBJ_Shape_WKT);
                    record.PointY = ShapeWKTHelper.GetY(node.OBJ_Shape_WKT);
                    record.PointZ = ShapeWKTHelper.GetZ(node.OBJ_Shape_WKT);
                }
            }

            record.PointXyAcc = node.OBJ_Geo_PositionAccuracy.ToInteger();
            record.PointZAcc = node.OBJ_Geo_HeightAccuracy.ToInteger();
            record.ConstructionDate = node.OBJ_ConstructionDate;

            return record;
        }

        public FileLkBlock1Record2 CreateRecord2(NODE node)
        {
            var record = new FileLkBlock1Record2();

            record.AccessPointKey = node.OBJ_Key;
            if (!string.IsNullOrEmpty(node.OBJ_Key)) {
                // The method-group Contains tests each code against the key; PunktObjekt is null
                // when no code occurs in it.
                record.PunktObjekt = m_punktObjects.FirstOrDefault(node.OBJ_Key.ToUpperInvariant().Contains);
            }

            record.Remarks = node.OBJ_Memo;

            return record;
        }

        public FileLkBlock2Record1 CreateRecord1(SECTION lateral)
        {
            var record = new FileLkBlock2Record1();

            record.LateralKey = lateral.OBJ_Key;
            if (lateral.OBJ_FromNode_REF.HasValue)
            {
                // A linear search of all exported nodes for each lateral; the key stays null when
                // the reference matches no node.
                record.FromNodeKey = m_model.Nodes.Where(x => x.OBJ_PK == lateral.OBJ_FromNode_REF).Select(x => x.OBJ_Key).FirstOrDefault();
            }

            if (lateral.OBJ_ToNode_REF.HasValue)
            {
                record.ToNodeKey = m_model.Nodes.Where(x => x.OBJ_PK == lateral.OBJ_ToNode_REF).Select(x => x.OBJ_Key).FirstOrDefault();
            }

            record.FromNodeDepth = lateral.OBJ_FromNodeDepth;
            record.ToNodeDepth = lateral.OBJ_ToNodeDepth;
            record.Diameter = lateral.OBJ_Size1.ToInteger();
            record.Length = lateral.OBJ_Length;
            record.State = lateral.OBJ_State.ToInteger();
            record.Material = lateral.OBJ_Material;
            record.WasteWaterType = lateral.OBJ_WasteWaterType.ToInteger();

            return record;
        }

        public FileLkBlock2Record2 CreateRecord2(SECTION lateral)
        {
            return new FileLkBlock2Record2
            {
                LateralKey = lateral.OBJ_Key,
                ConstructionDate = lateral.OBJ_ConstructionDate,
                Remarks = lateral.OBJ_Memo,
            };
        }
    }
}
