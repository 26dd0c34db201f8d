/*
 * For one manhole data record, turns each geometry object whose GO002 is "D" or "G" into a new
 * node part linked to the given node and adds it to the import model. The part type comes from
 * GO002. The object's GP points, read as invariant-culture decimals, become a polygon WKT when
 * there are any.
 */
using TORLATIX.Core;
using TORLATIX.Data;
using static TORLATIX.Data.ShapeWKTHelper;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import
{
    internal class KgNodPartBuilder
    {
        public void BuildNodePart(NODE node, DATAKG kg, ValvariaModelImport valvariaModel)
        {
            // Only GO002 values exactly "D" or "G" qualify, and case matters, so "d" is skipped.
            List<DATAKGGO> goList = kg.GO.Where(x => !string.IsNullOrWhiteSpace(x.GO002) && (x.GO002 == "D" || x.GO002 == "G"))
                .ToList();

            foreach (DATAKGGO datakggo in goList)
            {
                // No existing part is looked up, so calling this twice for the same record adds a
                // second set of parts.
                NODPART nodePart = CreateNodPart(datakggo, node);
                valvariaModel.NodeParts.Add(nodePart);
            }
        }

        private NODPART CreateNodPart(DATAKGGO datakggo, NODE node)
        {
            NODPART nodePart = new NODPART
            {
                NOP_Node_FK = node.OBJ_PK,
                NOP_Type = GetNodPartType(datakggo),
                NOP_PK = Guid.NewGuid()
            };

            // Each GP row becomes one point in list order: GP003 as X, GP004 as Y and GP007 as Z.
            List<WktPoint> wktPoints = datakggo.GP
                                        .Select(gp => new WktPoint
                                        {
                                            X = gp.GP003.ToDecimal(CultureInfo.InvariantCulture),
                                            Y = gp.GP004.ToDecimal(CultureInfo.InvariantCulture),
                                            Z = gp.GP007.ToDecimal(CultureInfo.InvariantCulture)
                                        })
                                        .ToList();
            // With no GP rows, NOP_Shape_WKT stays unset. The single list passed inside the array
            // becomes the polygon's one ring.
            if (wktPoints.Any())
            {
                nodePart.NOP_Shape_WKT = ShapeWKTHelper.ToPolygon(new List<WktPoint>[] { wktPoints });
            }

            return nodePart;
        }

        /// <summary>
        /// Maps a GO002 code to a part type, for example "G" to "CHN". Any other code, including
        /// null, falls to the default and yields "COV".
        /// </summary>
        private string GetNodPartType(DATAKGGO datakggo)
        {
            switch (datakggo.GO002)
            {
                case "B":
                    return "BLD";
                case "D":
                    return "COV";
                case "G":
                    return "CHN";
                case "H":
                    return "SEC";
                default:
                    return "COV";
            }
        }
    }
}
