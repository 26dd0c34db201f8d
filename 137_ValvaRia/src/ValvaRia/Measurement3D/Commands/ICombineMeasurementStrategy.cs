/*
 * Declares a strategy that merges two 3D measurements taken on one section into a single resulting
 * measurement.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.Commands
{
    public interface ICombineMeasurementStrategy
    {
        TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D CombineMeasurements(Section section, TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D measurement1, TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D measurement2);
    }
}
