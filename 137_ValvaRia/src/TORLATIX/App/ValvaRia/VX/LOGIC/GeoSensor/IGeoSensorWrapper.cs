/*
 * Declares what the wizard commands use to drive a geo sensor device: readiness and capability
 * flags, starting and stopping a measurement, reading inclination, orientation and updated
 * coordinates, calibrating, and reinitialising with new handlers. Distance updates reach
 * subscribers through OnDistanceUpdatedCallback, whose delegate type is declared on
 * GeoSensorWrapper.
 */
using MODEL = ValvaRia.Measurement3D.Models;
using ValvaRia.Measurement3D;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Configuration;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using ValvaRia.Measurement3D.Interfaces;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor
{
    public interface IGeoSensorWrapper
    {
        string LateralNearbyMessage { get; }
        bool DeviceReady { get; }
        bool DeviceSelected { get; }
        bool IsCalibrationAvailable { get; }
        bool DeviceRequiresZDirection { get; }
        bool DeviceSupportsSensorOrientation { get; }
        /// <summary>
        /// Does this device calculate the path with lateral entrance from the observations?
        /// </summary>
        bool DeviceCalculatesPathFromObservations { get; }
        bool OSDConnected { get; }

        /// <summary>
        /// Attaches the ValvaRiaCOMM event handler
        /// </summary>
        void AttachValvaRiaCOMMHandler();
        void StopMeasurement();
        bool TryGetInclination(out double inclination);
        /// <summary>
        /// distance is passed by ref, so the implementation may change the caller's value; the bool
        /// tells whether point can be used.
        /// </summary>
        bool TryUpdateCoordinates(ref double distance, out Point3D point);
        /// <summary>
        /// Success is the return value; when it is false, the reason comes back in error.
        /// </summary>
        bool Start(string sectionKey, string usNodeKey, string dsNodeKey, MeasurementStartParams startParams, double currentDistance, out string error);
        void GetSensorOrientation(out double angleXY, out double angleZ);
        void Calibrate(double calibratedAngle);
        void Reinitialize(IVxMessageHandler messageHandler, IMeasurement3DDatabaseHandler dbHandler, IGisDataProvider gisDataProvider);

        event GeoSensorWrapper.OnDistanceUpdated OnDistanceUpdatedCallback;
    }
}
