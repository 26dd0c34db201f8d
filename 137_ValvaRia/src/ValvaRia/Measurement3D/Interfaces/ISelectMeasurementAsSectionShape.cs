/*
 * Selects a stored measurement, by key, as a section's shape, with optional extra arguments.
 */
using System;

namespace ValvaRia.Measurement3D.Interfaces
{
    public interface ISelectMeasurementAsSectionShape
    {
        void SelectMeasurementAsSectionShape(Guid measurementPk, SelectMeasurementAsSectionShapeArgs args = null);
    }
}
