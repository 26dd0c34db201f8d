/*
 * Converts Entity Framework rows for sections, inspections and observations into the report models
 * used for drawing. ToReportSectionModel keeps only live inspections that belong to the section.
 * Each inspection is turned into a model with its observations and abort or passability flags.
 * Inspections and observations that cannot be mapped come back as null and are filtered out, so
 * they drop silently from the result.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.ReportHelpers.Models;
using TORLATIX.ValvaRia.Reporting.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.ValvaRia.Reporting.Base.ReportHelpers
{
    public class MappingHelpers
    {
        public static ReportObservationModel ToReportObservationModel(SECOBS efObservation)
        {
            if (efObservation == null)
            {
                return null;
            }
            // An observation without a distance cannot be placed along the section, so it is
            // skipped.
            if (!efObservation.OBS_Distance.HasValue)
            {
                return null;
            }
            bool OBS_ReverseInsp = efObservation.OBS_ReverseInsp == 1;
            // Only bit 1 of OBS_CodeTypeFlags is passed on to the model.
            bool obsCodeTypeFlag = TORLATIX.Core.CoreLib.BitMaskTest(efObservation.OBS_CodeTypeFlags, 1L);
            return new ReportObservationModel(efObservation.OBS_Distance.Value, OBS_ReverseInsp, obsCodeTypeFlag, efObservation.OBS_Observation, efObservation.OBS_OpCode);
        }

        public static ReportInspectionModel ToReportInspectionModel(SECINSP efInspection, PrintSettings ps)
        {
            Guid inspectionGuid = efInspection.INS_PK;
            var efObservations = PrintingQueriesHelper.GetSectionInspectionObservations(inspectionGuid, ps);

            // The query is deferred: it is built here and only runs when the model enumerates it.
            IEnumerable<ReportObservationModel> observations = efObservations
                .Where(o => !o.OBS_Deleted.HasValue)
                .Select(ToReportObservationModel)
                .Where(o => o != null);

            InspectionDirection? inspectionDirection = ToInspectionDirection(efInspection.INS_InspectionDir);
            // Inspections with an unrecognised direction code are left out of the section
            // entirely.
            if (!inspectionDirection.HasValue)
            {
                return null;
            }

            bool hasAbortInspection = false;
            bool NotPassable = false;
            var mediasNumber = new List<int>();
            float FrontWallOffsetToPenetration = 0;

            // FindAbortInspection fills the ref flags. It receives the full observation list,
            // including rows with OBS_Deleted set.
            UserDatabase.FindAbortInspection(efObservations.ToList(), efInspection, ref hasAbortInspection, ref NotPassable, ref FrontWallOffsetToPenetration, mediasNumber);

            return new ReportInspectionModel(efInspection.INS_PK, observations, inspectionDirection.GetValueOrDefault(), hasAbortInspection, NotPassable);
        }

        public static ReportSectionModel ToReportSectionModel(SECTION efSection, IEnumerable<SECINSP> inspections, PrintSettings ps)
        {
            if (efSection.OBJ_Deleted.HasValue)
            {
                return null;
            }
            IEnumerable<ReportInspectionModel> reportSections = inspections
                .Where(i => !i.INS_Deleted.HasValue && i.INS_Section_FK == efSection.OBJ_PK)
                .Select(i => ToReportInspectionModel(i, ps))
                .Where(i => i != null);
            // A missing length becomes 0 and a missing shape becomes an empty string.
            return new ReportSectionModel(efSection.OBJ_PK, reportSections, efSection.OBJ_Length.GetValueOrDefault(), efSection.OBJ_Shape ?? string.Empty, efSection.OBJ_Size1, efSection.OBJ_Size2);
        }

        private static InspectionDirection? ToInspectionDirection(int? efInspectionDirection)
        {
            // A null code is treated like 1 and counts as downstream, 2 is upstream, and any other
            // value gives null.
            if (efInspectionDirection == null || efInspectionDirection == 1)
                return InspectionDirection.DownStream;

            if (efInspectionDirection == 2)
                return InspectionDirection.UpStream;

            return null;
        }
    }
}
