/*
 * Resolves the start and end nodes of one imported section. It reuses nodes already registered in
 * the caller's key-to-GUID dictionary and creates NODE rows for keys not seen before. Ordinary
 * sections take their node keys from HG003 and HG004. Laterals take the start key from HG005 and
 * derive the end key through a chain of fallbacks, ending with a per-instance counter. Node points
 * come from the first and last GP entries of the first GO entry.
 */
using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Entities;
using System.Collections.Generic;


namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import
{
    internal class HgNodeBuilder
    {
        /// <summary>
        /// Kept per builder instance, so generated names continue across sections: 1 gives "NN01",
        /// 2 gives "NN02", and 100 gives "NN100".
        /// </summary>
        private int unknownNodeCounter = 1;

        public void Build(DATAHG hg, SECTION section, ValvariaModelImport vxModel, Dictionary<string, Guid> nodes)
        {
            var datahggo = hg.GO != null ? hg.GO.FirstOrDefault() : null;
            this.Build(datahggo, section, vxModel, hg, nodes);
        }

        private void Build(DATAHGGO datahggo, SECTION section, ValvariaModelImport vxModel, DATAHG hg, Dictionary<string, Guid> nodes)
        {
            var uuid = Guid.Empty;
            // The start node takes the first GP point of the first GO entry, or no point when
            // either list is missing.
            var gp = datahggo != null ? datahggo.GP != null ? datahggo.GP.FirstOrDefault() : null : null;

            var sourceKey = hg.HG003;
            var endKey = hg.HG004;

            if (hg.IsLatheral)
            {
                sourceKey = hg.HG005;
                endKey = null;

                // With HG001 set, only keys that start with HG001, ignoring case, are tried here.
                // Without HG001, HG012 is used directly and may still be null for the fallbacks
                // below.
                if (!string.IsNullOrWhiteSpace(hg.HG001))
                {
                    if (!string.IsNullOrWhiteSpace(hg.HG005) && hg.HG005.StartsWith(hg.HG001, StringComparison.InvariantCultureIgnoreCase))
                        endKey = EvaluateLowerNodeName(hg.HG005);

                    if (endKey == null && !string.IsNullOrWhiteSpace(hg.HG011) && hg.HG011.StartsWith(hg.HG001, StringComparison.InvariantCultureIgnoreCase))
                        endKey = EvaluateLowerNodeName(hg.HG011);
                }
                else
                {
                    endKey = hg.HG012;
                }

                // Fallback for endKey, if no HG012 was specified;
                if (endKey == null && !string.IsNullOrWhiteSpace(hg.HG005))
                    endKey = EvaluateLowerNodeName(hg.HG005);

                if (endKey == null && !string.IsNullOrWhiteSpace(hg.HG011))
                    endKey = EvaluateLowerNodeName(hg.HG011);


                //End with standard fallback. Must be defined as every node requires a key otherwise the database will not read the imported full database
                if (endKey == null)
                    endKey = $"NN{this.unknownNodeCounter++:00}";
            }

            // Source Node
            if (!string.IsNullOrWhiteSpace(sourceKey))
            {
                if (nodes.TryGetValue(sourceKey, out uuid))
                {
                    section.OBJ_FromNode_REF = uuid;
                }
                else
                {
                    var nodeObj = CreateNode(section, gp, sourceKey);
                    section.OBJ_FromNode_REF = nodeObj.OBJ_PK;
                    if (hg.IsLatheral && !string.IsNullOrWhiteSpace(hg.HG010))
                        nodeObj.OBJ_NodeType = hg.HG010;

                    vxModel.Nodes.Add(nodeObj);
                    // Registering the key makes later sections with the same node key reuse this
                    // GUID instead of creating another node.
                    nodes.Add(nodeObj.OBJ_Key, nodeObj.OBJ_PK);
                }
            }
            // End Node
            if (string.IsNullOrWhiteSpace(endKey))
                return;

            // Reached only when there is an end key, so a section without one also gets no complex
            // shape. The end node takes the last GP point only when there are at least two points;
            // a single point belongs to the start node.
            gp = datahggo != null ? datahggo.GP != null && datahggo.GP.Count > 1 ? datahggo.GP.LastOrDefault() : null : null;
            if (nodes.TryGetValue(endKey, out uuid))
            {
                section.OBJ_ToNode_REF = uuid;
            }
            else
            {
                var nodeObj = CreateNode(section, gp, endKey);
                section.OBJ_ToNode_REF = nodeObj.OBJ_PK;

                // A newly created end node of a lateral is typed CON; an already registered node
                // keeps its type.
                if (hg.IsLatheral)
                    nodeObj.OBJ_Type = "CON";

                vxModel.Nodes.Add(nodeObj);
                nodes.Add(endKey, nodeObj.OBJ_PK);
            }
            section.OBJ_Complex_Shape = DwaM150ShapeWktCreator.CreateHgComplexShape(datahggo);
        }

        private static string[] IsybauConnectionTypes = new string[] { "ER", "GA", "RR", "SE", "NN", "AV", "RV", "EG", "BA", "ZG", "DR", "GP", "HA" };
        /// <summary>
        /// Takes the last four characters and, when the first two of them are a listed code,
        /// replaces those two with "AP". Example: "K12GA01" has last four "GA01", so the result is
        /// "K12AP01". A key of four characters or fewer, or one with an unlisted code, gives null.
        /// </summary>
        private static string EvaluateLowerNodeName(string upperKey)
        {
            if (upperKey == null || upperKey.Length <= 4)
                return null;
            var lastFour = upperKey.Substring(upperKey.Length - 4);
            var lowerNodes = lastFour.Substring(0, 2);

            if (IsybauConnectionTypes.Contains(lowerNodes))
            {
                
                var ret = upperKey.Substring(0, upperKey.Length - 4);
                // Only the code at the fourth- and third-last characters changes, so "ERER"
                // becomes "APER".
                lastFour = "AP" + lastFour.Substring(2);
                return ret + lastFour;
            }
            return null;
        }
        /// <summary>
        /// Copies the project and location fields from the section. When there is a point, the
        /// first coordinate comes from GP003 or else GP005, the second from GP004 or else GP006,
        /// and the height from GP007.
        /// </summary>
        private static NODE CreateNode(SECTION section, DATAHGGOGP gp, string objKey)
        {
            var nodeObj = new NODE();
            nodeObj.OBJ_Project_FK = section.OBJ_Project_FK;
            nodeObj.OBJ_PK = Guid.NewGuid();
            nodeObj.OBJ_Type = "NOD";
            nodeObj.OBJ_Key = objKey;
            nodeObj.OBJ_DistrictKey = section.OBJ_DistrictKey;
            nodeObj.OBJ_District = section.OBJ_District;
            nodeObj.OBJ_CommunityKey = section.OBJ_CommunityKey;
            nodeObj.OBJ_Community = section.OBJ_Community;
            nodeObj.OBJ_StreetKey = section.OBJ_StreetKey;
            nodeObj.OBJ_Street = section.OBJ_Street;
            nodeObj.OBJ_Catchment = section.OBJ_Catchment;

            if (gp != null)
            {
                nodeObj.OBJ_Geo_PositionAccuracy = gp.GP008;
                nodeObj.OBJ_Geo_HeightAccuracy = gp.GP009;
                nodeObj.OBJ_Geo_Comment = gp.GP999;
                nodeObj.OBJ_Shape_WKT = TORLATIX.Data.ShapeWKTHelper.ToWKTPoint(gp.GP003 ?? gp.GP005, gp.GP004 ?? gp.GP006, gp.GP007, "");
            }

            return nodeObj;
        }
    }
}
