/*
 * Exposes events raised when a measurement is added or deleted.
 */
namespace ValvaRia.Measurement3D;

public interface IMeasurementCrudExecuted
{
    event MeasurementChangedEventHandler MeasurementAdded;

    event MeasurementChangedEventHandler MeasurementDeleted;
}
