using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.CommonBase
{
    public static class PipeGraphHelper
    {
        /// <summary>
        /// Based on section flow direction and inspection direction - determines from which node the inspection starts.
        /// </summary>
        /// <param name="flowDir">Could be: 0 - unknown, 1 - down, 2 - up. >2 always unknown</param>
        /// <param name="inspDir">Could be: 0 - unknown, 1 - downstream, 2 - upstream, 3 - top to bottom, 4 - bottom to top. So, basically 0 - unknown, 1 - down, 2 - up.</param>
        /// <returns>True - inspection starts from the start node (SectionStart), false - inspection starts from the end node (SectionEnd).</returns>
        public static bool IsFromNodeStart(int flowDir, int inspDir)
        {
            // For unknown inspection directions and for directions 3 and 4, the start node is
            // assumed.
            if (!IsInspectionDirDownstreamOrUpstream(inspDir))
            {
                return true;
            }

            // (1 - down2 - up)
            if ((flowDir == 1 && inspDir == 1) || (flowDir == 2 && inspDir == 2))
            {
                return true;
            }

            // With unknown flow, a downstream inspection is taken to start at the start node.
            // Unknown flow with an upstream inspection, or flow opposite to the inspection
            // direction, yields the end node.
            return flowDir != 1 && flowDir != 2 && inspDir == 1;
        }


        /// <summary>
        /// Symbol numbers 1–4 map to images. Every other value, including -1 and 0, shows the
        /// unknown-flow image.
        /// </summary>
        public static string GetSymbolFilename(int symbolNumber)
        {
            switch (symbolNumber)
            {
                case 1: return "flowIn.png";
                case 2: return "flowAgainst.png";
                case 3: return "flowDownThenUp.png";
                case 4: return "flowUpThenDown.png";
            }

            return "flowUnknown.png";
        }


        /// <summary>
        /// Returns true if inspection (on section) should be inspected
        /// from the prick (or join) defined in the section start. Returns false
        /// if the inspection starts from the end node. Returns null if conditions
        /// are not met.
        /// </summary>
        /// <param name="section"></param>
        /// <param name="inspection"></param>
        /// <returns></returns>
        public static bool? IsFromNodeStart(SECTION section, SECINSP inspection)
        {
            if (section == null || inspection == null || inspection.INS_InspectionDir == null)
            {
                return null;
            }

            // A null inspection or a null inspection direction has already returned null above.
            if (inspection.INS_Section_FK != section.OBJ_PK)
            {
                return null;
            }

            // Convert.ToInt32 maps a null flow direction to 0, which means unknown.
            var flowDir = Convert.ToInt32(section.OBJ_FlowDir);
            // INS_InspectionDir is known to be non-null here.
            var inspDir = inspection.INS_InspectionDir.Value;

            return IsFromNodeStart(flowDir, inspDir);
        }


        public static int GetWaterFlowSymbolNumber(SECTION sec, SECINSP secInsp)
        {
            // A null inspection or a null direction becomes 0, which is returned directly as a
            // symbol number below.
            int inspDir = secInsp?.INS_InspectionDir ?? 0;

            // For values other than 1 and 2, the inspection direction itself becomes the symbol.
            // Directions 3 and 4 select the down-then-up and up-then-down images.
            if (!IsInspectionDirDownstreamOrUpstream(inspDir))
            {
                return inspDir;
            }

            bool? isFromNodeStart = IsFromNodeStart(sec, secInsp);

            const int symbol = -1;

            if (sec == null || secInsp == null || isFromNodeStart == null)
            {
                return symbol;
            }

            // Symbol number on a flow object
            if (isFromNodeStart == true)
            {
                // The inspection starts at the start node, which gives symbol 1, flowIn.png.
                return 1;
            }

            // Symbol number on a flow object
            if (isFromNodeStart == false)
            {
                // The inspection starts at the end node, which gives symbol 2, flowAgainst.png.
                return 2;
            }

            return symbol;
        }

        public static bool IsInspectionDirDownstreamOrUpstream(int insDir)
        {
            return (insDir == 1 || insDir == 2);
        }
    }
}
