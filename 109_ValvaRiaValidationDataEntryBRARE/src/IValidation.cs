/*
 * Contract for checking a new observation against its IMainSewerObject, its inspection and the
 * other observations, returning a ValidationResult.
 */
using TORLATIX.ValvaRia.Data.Interfaces;
using System.Collections.Generic;

namespace ValvaRia.Validation.DataEntry.BRAREZA
{
    public interface IValidation
    {
        ValidationResult Validate(
            IMainSewerObject mainObject,
            IObjectInspection inspection,
            List<IObservation> otherObservations,
            IObservation newObservation);
    }
}
