using System.Linq;

using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming
{
    public static class InspectionDirectionAutonamingExtensions
    {
        /// <summary>
        /// Adds the start/end node settings based on the "Inspection direction" logic.
        /// </summary>
        /// <remarks>
        /// The "Inspection direction" of the first inspection performed chronologically is used:
        /// 2 (AWAY) or no direction swaps the nodes, any other value keeps them (TOWARDS).
        /// </remarks>
        public static void AddStartEndNodeParametrs(this SectionAutoNamingParameters parameters, WCUSEREntities context, string fromNodeKey, string toNodeKey)
        {
            // Deleted inspections are skipped; ordering by date then time picks the earliest one,
            // and a section with none, or a null direction, falls back to 2.
            var inspDir = context.SECINSP
                        .Where(insp => insp.INS_Section_FK == parameters.SectionPk
                                && insp.INS_Deleted == null)
                        .OrderBy(insp => insp.INS_StartDate)
                        .ThenBy(insp => insp.INS_StartTime)
                        .Select(insp => insp.INS_InspectionDir)
                        .FirstOrDefault() ?? 2;

            // Direction 2 means the section was inspected from the to-node, so the keys are
            // swapped: from "A" to "B" gives start "B", end "A".
            if(inspDir == 2) //AWAY DIRECTION
            {
                parameters.StartNodeKey = toNodeKey;
                parameters.EndNodeKey = fromNodeKey;
            }
            else //TOWARDS DIRECTION
            {
                parameters.StartNodeKey = fromNodeKey;
                parameters.EndNodeKey = toNodeKey;
            }
        }
    }
}
