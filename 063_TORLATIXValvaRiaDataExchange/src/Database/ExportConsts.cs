/*
 * Holds fixed export column names: length summary fields for the main object and its inspections,
 * the inspection video name field, and the observation media fields.
 */
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.DataExchange.Database
{
    public static class ExportConsts
    {
        public static readonly string[] MainSummaryFields = new[] { "OBJ_Length" };

        public static readonly string[] InspectionSummaryFields = new[] { "INS_InspectedLength" };

        /// <summary>
        /// Video names for whole inspection
        /// </summary>
        public static readonly string InspectionVideoNamesField = "V_INS_SectionInsVideos";

        /// <summary>
        /// Yields the main fields first, then the inspection ones: "OBJ_Length", then
        /// "INS_InspectedLength".
        /// </summary>
        public static IEnumerable<string> SummaryFields => MainSummaryFields.Concat(InspectionSummaryFields);

        /// <summary>
        /// Builds a new array on each read.
        /// </summary>
        public static IEnumerable<string> ObsMediaFields => new[] { "V_OBS_Picture1", "V_OBS_Picture2", "V_OBS_Clip" };
    }
}
