/*
 * Stores, lists and deletes 3D measurements. Adding one takes a section key string and returns a
 * Guid, while listing and deleting use Guid keys.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using System;
using System.Collections.Generic;

namespace ValvaRia.Measurement3D.Interfaces
{
    public interface IMeasurementRepository
    {
        Guid AddMeasurementToDB(TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D measurement3D, string sectionKey);

        IEnumerable<TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D> GetMeasurements(Guid SectionPK);
        void DeleteMeasurement(Guid measurementPK);
    }
}
