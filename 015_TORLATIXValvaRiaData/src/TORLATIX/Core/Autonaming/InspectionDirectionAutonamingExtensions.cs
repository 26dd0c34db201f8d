/*
 * Extension methods that check whether an autonaming format uses start/end node placeholders and
 * add those placeholder values, ordering the two nodes by inspection direction.
 */
using TORLATIX.Core.Autonaming;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.MQData;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
namespace TORLATIX.Core.Autonaming
{
    public static class InspectionDirectionAutonamingExtensions
    {
        /// <summary>
        /// Inspection direction code meaning upstream; it is also used when a section has no
        /// inspections.
        /// </summary>
        private const int UpstreamInspectionDir = 2;

        public static bool HasStartEndNodeReference(this AutoNamingBase autoNaming, bool isLateral)
        {
            // Laterals use the lateral format, falling back to the section format when that is
            // null.
            string format = (isLateral ? autoNaming.GetLateralFormat(autoNaming.GetAutonamingFormat()) : null)
                ?? autoNaming.GetSectionFormat(autoNaming.GetAutonamingFormat());
            return format.Contains("START_NODE_KEY")
                || format.Contains("END_NODE_KEY");
        }

        public static void AddStartEndNodeReferences(this Dictionary<string, string> values, SECTION section, string fromNodeKey, string toNodeKey)
        {
            // Earliest inspection by start date, then start time.
            var firstInsp = section.SECINSP.OrderBy(insp => insp.INS_StartDate).ThenBy(insp => insp.INS_StartTime).FirstOrDefault();
            int inspectionDir = firstInsp?.INS_InspectionDir ?? UpstreamInspectionDir;
            // Upstream swaps the nodes: for a section from A to B, START_NODE_KEY is B and
            // END_NODE_KEY is A. Dictionary.Add throws if either key is already present.
            if (inspectionDir == UpstreamInspectionDir)
            {
                values.Add("START_NODE_KEY", toNodeKey);
                values.Add("END_NODE_KEY", fromNodeKey);
            }
            else
            {
                values.Add("START_NODE_KEY", fromNodeKey);
                values.Add("END_NODE_KEY", toNodeKey);
            }
        }

        public static void AddStartEndNodeReferencesFromMqSection(this Dictionary<string, string> values, MQSection section, string fromNodeKey, string toNodeKey)
        {
            // Always from-node to to-node; inspection direction plays no part here.
            values.Add("START_NODE_KEY", fromNodeKey);
            values.Add("END_NODE_KEY", toNodeKey);
        }
    }
}
