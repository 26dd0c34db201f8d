/*
 * Turns a node's WKT shape and the shapes of its parts into GO entries on a KG record. BuildGo
 * replaces kg.GO and adds one "D"/"Pkt" entry for each point of the node's own shape. It then adds
 * one entry per part of the node that nodePartFromKa rejects, typed from the part type and holding
 * all points of the part's shape. Part entries reuse the point builder on the tail of the list,
 * then gather those temporary entries into one and remove them.
 */
using System.Globalization;
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using static TORLATIX.Data.ShapeWKTHelper;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Export
{
    internal class KgGoBuilder
    {
        /// <summary>
        /// Parts for which nodePartFromKa returns true get no GO entry here.
        /// </summary>
        public void BuildGo(NODE node, DATAKG kg, ValvariaModelExport valvariaModel, Func<NODPART, bool> nodePartFromKa)
        {
            kg.GO = new List<DATAKGGO>();
            BuildKgGo(node.OBJ_Shape_WKT, kg);

            // Parts are matched on their node reference.
            foreach (var nodePart in valvariaModel.NodeParts.Where(x => x.NOP_Node_FK == node.OBJ_PK && !nodePartFromKa(x)))
            {
                BuildKgGo(kg, nodePart);
            }
        }

        /// <summary>
        /// The part's own entry receives a type and the points of the part shape.
        /// </summary>
        private void BuildKgGo(DATAKG kg, NODPART nodePart)
        {
            DATAKGGO subGo = new DATAKGGO();
            subGo.GO002 = GetGO002(nodePart.NOP_Type);

            // Example: with 4 entries present, a part with 5 points adds entries 4 to 8; their 5
            // points move into subGo, the 5 entries are removed, and subGo becomes entry 4.
            int start = kg.GO.Count;
            BuildKgGo(nodePart.NOP_Shape_WKT, kg);
            subGo.GP = kg.GO.Skip(start).SelectMany(g => g.GP).ToList();
            kg.GO.RemoveRange(start, kg.GO.Count - start);

            subGo.GO001 = string.Empty;
            subGo.GO003 = string.Empty;
            subGo.GO999 = string.Empty;

            kg.GO.Add(subGo);
        }

        private void BuildKgGo(string shapeString, DATAKG kg)
        {
            // Shape types other than point, line and polygon add nothing.
            var shapeType = shapeString.GetShapeTypeFromString();

            switch (shapeType)
            {
                case WktShapeType.Point:
                    var points = shapeString.FromWktLineToPointWkt("F3");
                    BuildGo(kg, points);
                    break;
                case WktShapeType.Line:
                    var pointsLine = shapeString.FromWktLineToPointWkt("F3");
                    BuildGo(kg, pointsLine);
                    break;
                case WktShapeType.Polygon:
                    // Points of several polygons are appended one polygon after another.
                    var polygons = shapeString.FromWktPolygon("F3");

                    foreach (var polygon in polygons)
                    {
                        BuildGo(kg, polygon);
                    }
                    break;
            }
        }

        private void BuildGo(DATAKG kg, IEnumerable<WktPoint> points)
        {
            foreach (var point in points)
            {
                // Coordinates use three decimals with a dot; a missing coordinate leaves its field
                // null.
                DATAKGGOGP gp = new DATAKGGOGP()
                                {
                                    GP003 = point.X?.ToString("F3", CultureInfo.InvariantCulture),
                                    GP004 = point.Y?.ToString("F3", CultureInfo.InvariantCulture),
                                    GP007 = point.Z?.ToString("F3", CultureInfo.InvariantCulture),
                                };

                DATAKGGO go = new DATAKGGO()
                              {
                                  GO002 = "D",
                                  GO003 = "Pkt",
                              };

                go.GP = new List<DATAKGGOGP>();
                go.GP.Add(gp);

                kg.GO.Add(go);
            }
        }

        //Convert ObjectType NOP to specific value from Model
        private string GetGO002(string objType)
        {
            // BLD, COV and CHN each map to their own letter; SEC and every other type give "H".
            switch (objType)
            {
                case "BLD":
                    return "B";
                case "COV":
                    return "D";
                case "CHN":
                    return "G";
                case "SEC":
                    return "H";
                default:
                    return "H";
            }
        }
    }
}
