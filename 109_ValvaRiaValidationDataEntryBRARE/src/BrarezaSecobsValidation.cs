/*
 * Validates a newly entered section observation: it first applies the PACP/LACP continuous-defect
 * length rule to the other observations, then runs the catalogue-specific checks chosen from the
 * inspection's catalogue.
 */
using TORLATIX.ValvaRia.Data.Extensions;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Standards;
using System;
using System.Collections.Generic;

namespace ValvaRia.Validation.DataEntry.BRAREZA
{
    public class BrarezaSecobsValidation : IValidation
    {
        public ValidationResult Validate(IMainSewerObject mainObject, IObjectInspection inspection,
            List<IObservation> otherObservations, IObservation newObservation)
        {
            var result = new ValidationResult();
            var catHelper = CatalogHelper.GetCatalogHelper(inspection.INS_Catalog_REF ?? Guid.Empty);
            var pipeUsage = mainObject.OBJ_Usage;
            var inspPurpose = inspection.INS_Purpose;

            BrarezaDataEntryValidation.ValidateDistanceForContinuousDefectPacpLacp(result, newObservation, newObservation.V_OBS_Distance ?? 0m,
                newObservation.V_OBS_Distance ?? 0m, otherObservations, String.Empty, String.Empty);

            // The lambda returns its first argument unchanged, so the distance step of the common
            // sequence adds nothing here, while the other catalogue checks still run.
            return BrarezaDataEntryValidation.ValidateBrarezaSecobs(result, catHelper, otherObservations, newObservation, pipeUsage, inspPurpose,
                (v, _, __, ___, ____) => v);
        }
    }
}
