/*
 * Validates a newly entered node observation. When it carries a continuous-defect code, the
 * matching observations are gathered and the MACP minimum-length rule is applied with the template
 * name and unit text given at construction; the distance-or-depth check runs in every case.
 */
using TORLATIX.ValvaRia.Data.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.Extensions;

namespace ValvaRia.Validation.DataEntry.BRAREZA
{
    public class BrarezaNodobsValidation : IValidation
    {
        private readonly string _templateName;
        private readonly string _projectUnitText;

        public BrarezaNodobsValidation(string templateName, string projectUnitText)
        {
            _templateName = templateName;
            _projectUnitText = projectUnitText;
        }

        public ValidationResult Validate(IMainSewerObject mainObject, IObjectInspection inspection,
            List<IObservation> allObservations, IObservation newObservation)
        {
            var result = new ValidationResult();
            // The code's first character is dropped and the rest kept, so "A12" yields "12" and
            // the filter below matches any three-character code ending in "12"; a one-character
            // code yields an empty remainder that every one-character code matches.
            var cdNumber = string.IsNullOrEmpty(newObservation.OBS_CD_Code1) ? null : newObservation.OBS_CD_Code1.Substring(1);

            if (cdNumber != null)
            {
                // All non-deleted observations whose continuous-defect code has the same remainder
                // are gathered. The length check then uses the first start and first end it finds
                // among them.
                var cds = allObservations.Where(x => !x.OBS_Deleted.HasValue && x.OBS_CD_Code1?.Length == cdNumber.Length + 1 && x.OBS_CD_Code1.EndsWith(cdNumber)).ToList();

                // newObservation is passed as the edited observation, so if it is the group's
                // start or end, its own distance is used, or 0 when that distance is null.
                BrarezaDataEntryValidation.ValidateDistanceForContinuousDefectMacp(result, newObservation, newObservation.V_OBS_Distance ?? 0m, newObservation.V_OBS_Distance ?? 0m, cds, _templateName, _projectUnitText);
            }

            BrarezaDataEntryValidation.CheckDistanceOrDepth(result, newObservation?.V_OBS_Distance);

            return result;
        }
    }
}
