/*
 * Keeps one device interface from DeviceInterfaceFactory together with the ValvaRiaCOMM link, as a
 * single static Instance that the static Reinitialize replaces and DisposeInstance clears. Once a
 * device interface exists, a System.Timers.Timer fires every 200 ms and OnUpdate reads the
 * distance counter from ValvaRiaCOMM under _deviceLock, passing successful reads to
 * OnDistanceUpdatedCallback. Start takes the same lock, writes the distance into ValvaRiaCOMM,
 * waits briefly for the counter to change and then starts the device measurement, while
 * StopMeasurement stops it and sends Act3DMeasurement with 1. After AttachValvaRiaCOMMHandler is
 * called, ValvaRiaCOMM selection-change events record which distance counter is active.
 */
using System;
using ValvaRia.Measurement3D;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Communication;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Configuration;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.MiraRio;
using ValvaRia.Measurement3D.Interfaces;
using TORLATIX.Core;
using TORLATIX.Core.Logs;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor
{
    /// <summary>
    /// Singleton wrapper around the 3D device interface and the ValvaRiaCOMM link; a timer polls the
    /// distance counter and raises OnDistanceUpdatedCallback.
    /// </summary>
    public class GeoSensorWrapper : IGeoSensorWrapper
    {
        /// <summary>
        /// Set once in the constructor; distance reads and writes, function calls and event
        /// subscription all go through this link.
        /// </summary>
        private ValvaRiaCOMM ValvaRiaCOMM;
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.IBAK3DGSInteraction";

        /// <summary>
        /// Each text is looked up once per instance, when the fields are initialized, with
        /// CLASS_NAME, a text key and an English text passed to Translation.Txt.
        /// </summary>
        private readonly string _lateralNearbyMsg = Translation.Txt(CLASS_NAME, "LateralNearby", "Lateral nearby");
        private readonly string _sectionStartMsg = Translation.Txt(CLASS_NAME, "ReachedStartOfMainInspection", "Reached start of main inspection");
        private readonly string _lateralStartMsg = Translation.Txt(CLASS_NAME, "ReachedStartOfConnectingInspection", "Reached start of connecting inspection");

        // Status messages
        private readonly string _deviceCommErrCap = Translation.Txt(CLASS_NAME, "FailedToConn3DDevCap", "Device communication error");
        private readonly string _deviceConnFailedMsg = Translation.Txt(CLASS_NAME, "FailedToConn3DDevMsg", "Failed to connect to 3D Device");
        private readonly string _errorCap = Translation.Txt(CLASS_NAME, "NoInspectionObjectErrorTitle", "Error");
        private readonly string _noInspMsg = Translation.Txt(CLASS_NAME, "NoInspectionObjectErrorMessage", "No Inspection Object");
        private readonly string _devSetupFailedMsg = Translation.Txt(CLASS_NAME, "DevStartPosFailedMsg", "3D device set up failed. Measurement not started");
        private readonly string _devStartMesFailedMsg = Translation.Txt(CLASS_NAME, "DevStartMesFailedMsg", "3D device failed to start measurement. Measurement not started.");

        // Informational messages
        private readonly string _clearDistCap = Translation.Txt(CLASS_NAME, "DistanceIsNotClearedTitle", "Distance not cleared");
        private readonly string _clearDistMsg = Translation.Txt(CLASS_NAME, "DistanceIsNotClearedMessage", "Do you want to clear distance before starting inspection?");
        private readonly string _hydrostaticCap = Translation.Txt(CLASS_NAME, "HydrostaticHeightTitle", "Hydrostatic Height");

        /// <summary>
        /// Sent with Act3DMeasurement by StopMeasurement, while Start sends 0 for the same
        /// function.
        /// </summary>
        private const int enableDistanceButtons = 1;

        /// <summary>
        /// Becomes true only when the last instance Reinitialize got a non-null device interface
        /// from the factory.
        /// </summary>
        public bool DeviceReady { get; private set; } = false;
        public static GeoSensorWrapper Instance { get; private set; }

        /// <summary>
        /// Any current instance is disposed first, which releases its timer and device interface.
        /// The logger is stored before the constructor runs because the constructor logs through
        /// it.
        /// </summary>
        public static GeoSensorWrapper Reinitialize(ILogger logger, ValvaRiaCOMM valvaRiaCOMM, IVxMessageHandler messageHandler, IMeasurement3DDatabaseHandler dbHandler, IGisDataProvider gisDataProvider)
        {
            if (Instance != null)
            {
                Instance.Dispose();
            }
            _logger = logger;
            Instance = new GeoSensorWrapper(valvaRiaCOMM, messageHandler, dbHandler, gisDataProvider);
            return Instance;
        }

        /// <summary>
        /// Exceptions from Dispose are swallowed, with ObjectDisposedException ignored and others
        /// logged, so Instance is set to null in every case.
        /// </summary>
        public static void DisposeInstance()
        {
            try
            {
                Instance?.Dispose();
            }
            catch (ObjectDisposedException) { }
            catch (Exception exception)
            {
                _logger.Exception(exception, "");
            }
            Instance = null;
        }

        private readonly int _messageDuration = 5000;
        private readonly double _obsProximityRange = 0.15;
        /// <summary>
        /// Polling period in milliseconds, applied to the timer by the instance Reinitialize.
        /// </summary>
        private readonly int _updateInterval = 200;

        /// <summary>
        /// The timer is created before the device interface so that Reinitialize can set its
        /// interval. The timer is enabled only when the factory succeeds.
        /// </summary>
        private GeoSensorWrapper(ValvaRiaCOMM valvaRiaCOMM, IVxMessageHandler messageHandler, IMeasurement3DDatabaseHandler dbHandler, IGisDataProvider gisDataProvider)
        {
            ValvaRiaCOMM = valvaRiaCOMM;
            _updateTimer = new System.Timers.Timer();
            Reinitialize(messageHandler, dbHandler, gisDataProvider);
            _updateTimer.Elapsed += OnUpdate;
        }

        public delegate void OnDistanceUpdated(double distance);
        public event OnDistanceUpdated OnDistanceUpdatedCallback;

        /// <summary>
        /// Can also be called on a live instance to swap the device interface. A failure to dispose
        /// the old interface is logged and ignored. When creation fails, the method returns without
        /// touching the timer, so a timer that was enabled earlier keeps running.
        /// </summary>
        public void Reinitialize(IVxMessageHandler messageHandler, IMeasurement3DDatabaseHandler dbHandler, IGisDataProvider gisDataProvider)
        {
            try
            {
                _deviceInterface?.Dispose();
            }
            catch (Exception exception)
            {
                _logger.Exception(exception, "Cannot dispose current 3d device interface");
            }
            // The error code from the factory is only used in the log line below.
            _deviceInterface = DeviceInterfaceFactory.Create(out var error, messageHandler, dbHandler, gisDataProvider);
            DeviceReady = _deviceInterface != null;
            if (!DeviceReady)
            {
                _logger.Error("Created 3DGS wrapper. Failed to initialize device communication, error code {0}:", error);
                return;
            }
            _logger.Info("Created 3DGS wrapper. Successfully initialized device communication");

            _updateTimer.Interval = _updateInterval;
            _updateTimer.Enabled = true;
        }

        public void AttachValvaRiaCOMMHandler()
        {
            if (ValvaRiaCOMM != null)
            {
                ValvaRiaCOMM.SomethingHappened += OnInterfaceAction;
            }
        }

        /// <summary>
        /// Re-enables the distance buttons in ValvaRiaCOMM once the device stops measuring.
        /// </summary>
        public void StopMeasurement()
        {
            // Calls the device directly, so it needs the device interface, which is null after a
            // failed Reinitialize.
            _deviceInterface.StopMeasurement();
            ValvaRiaCOMM.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.Act3DMeasurement, enableDistanceButtons);
        }

        public bool Start(string sectionKey, string usNodeKey, string dsNodeKey, MeasurementStartParams startParams, double currentDistance, out string error)
        {
            // The polling timer runs on a pool thread: it waits here, so that its position request
            // cannot reach the device between the start position and the start distance.
            lock (_deviceLock)
            {
                LogStart(sectionKey, usNodeKey, dsNodeKey);

                // Only forward starts that have a known Direction are shifted. The shift passes
                // StartPosition, Direction, DirectionZDeg and currentDistance to
                // Vector3DTools.AddDistanceToPoint and writes the result back into the caller's
                // startParams object.
                if (startParams.IsForward)
                {
                    if (startParams.Direction.HasValue)
                    {
                        Point3D newStartPoint = Vector3DTools.AddDistanceToPoint(startParams.StartPosition, startParams.Direction.Value, startParams.DirectionZDeg, currentDistance);
                        startParams.StartPosition = newStartPoint;
                    }
                }
                // The counter is written before StartMeasurement so that the device starts from
                // that distance. currentDistance is then passed by ref, so the device may change
                // it.
                SetDeviceDistanceAndWaitForChange(currentDistance);
                var success = _deviceInterface.StartMeasurement(out error, ref currentDistance, startParams);
                // Reports the distance at once instead of waiting for the next timer tick.
                UpdateDistance();
                ValvaRiaCOMM.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.Act3DMeasurement, 0);
                return success;
            }
        }

        /// <summary>
        /// False when there is no device interface.
        /// </summary>
        public bool DeviceSupportsSensorOrientation => _deviceInterface?.SensorOrientationAvailable() ?? false;

        public bool DeviceRequiresZDirection => false;

        private void LogStart(string sectionKey, string usNodeKey, string dsNodeKey)
        {
            _deviceInterface.LogStart(sectionKey, usNodeKey, dsNodeKey);
        }

        /// <summary>
        /// The timer is disabled while the handler runs, so a slow ValvaRiaCOMM read cannot overlap
        /// the next 200 ms tick. It is re-enabled even when the update throws.
        /// </summary>
        private void OnUpdate(object sender, EventArgs e)
        {
            // The local copy matters because Dispose sets _updateTimer to null. The later
            // comparison keeps a timer that was disposed or replaced during this tick from being
            // enabled again.
            var timer = _updateTimer;
            if (timer == null)
            {
                return;
            }
            timer.Enabled = false;
            try
            {
                lock (_deviceLock)
                {
                    UpdateDistance();
                }
            }
            catch (Exception exception)
            {
                _logger.Exception(exception, "Distance update failed");
            }
            try
            {
                if (_updateTimer == timer)
                {
                    timer.Enabled = true;
                }
            }
            catch (ObjectDisposedException) { }
        }

        /// <summary>
        /// Returns true only when the device's Update returns ReturnCodes.Success. The point is
        /// filled in either way, and currentDistance may be changed by the device.
        /// </summary>
        public bool TryUpdateCoordinates(ref double currentDistance, out Point3D currentPoint)
        {
            return GetPoint(ref currentDistance, out currentPoint) == global::ValvaRia.VideoInterfaces.ReturnCodes.Success;
        }

        /// <summary>
        /// Reports the distance only when ValvaRiaCOMM says the read succeeded, so failed reads never
        /// reach listeners.
        /// </summary>
        private void UpdateDistance()
        {
            var distance = ValvaRiaCOMM.GetValue(global::ValvaRia.VideoInterfaces.Values.DistanceCounter, out var success);
            if (success)
            {
                OnDistanceUpdatedCallback?.Invoke(distance);
            }
        }

        private global::ValvaRia.VideoInterfaces.ReturnCodes GetPoint(ref double distance, out Point3D point)
        {
            // The device gets the distance by ref and returns the three coordinates for it, and
            // they are packed into one Point3D.
            var err = _deviceInterface.Update(ref distance, out var xCoord, out var yCoord, out var zCoord);
            point = new Point3D(xCoord, yCoord, zCoord);
            return err;
        }

        private bool DeviceIsNotTrackingItsPath()
        {
            bool deviceIsNotTrackingItsPath = _deviceInterface is IBAKInterface || _deviceInterface is iPEKInterface;
            return deviceIsNotTrackingItsPath;
        }

        /// <summary>
        /// Set from ValvaRiaCOMM SelectionChanged events by casting the event value to the Values
        /// enum.
        /// </summary>
        private global::ValvaRia.VideoInterfaces.Values _currentDistCounterType;
        private bool _ignoreManualDistanceUpdate;

        /// <summary>
        /// Only SelectionChanged events are handled; every other event type falls through with no
        /// effect.
        /// </summary>
        private void OnInterfaceAction(ValvaRiaCOMM.EventTypes interfaceEvent, int value)
        {
            if (interfaceEvent == ValvaRiaCOMM.EventTypes.SelectionChanged)
            {
                _currentDistCounterType = (global::ValvaRia.VideoInterfaces.Values)value;
                _logger.Debug($"OnInterfaceAction. Current distance counter set to {_currentDistCounterType}");
                return;
            }
        }

        /// <summary>
        /// Stops the device, pauses polling and reads the sensor orientation. It then resets the
        /// counter to currentDistance and restarts through Start before resuming the timer. The
        /// direction returned is built from the angles read before the restart.
        /// _ignoreManualDistanceUpdate is raised only while the counter is being reset.
        /// </summary>
        private Vector3D EndLateralEntraranceProcedure(double currentDistance, string sectionKey, string usNodeKey, string dsNodeKey, MeasurementStartParams startParams)
        {
            _deviceInterface.StopMeasurement();

            _updateTimer.Enabled = false;

            Vector3D currentDirection;
            _deviceInterface.GetSensorOrientation(out var angleXY, out var angleZ);

            currentDirection = Vector3DTools.Vector3DFromAngles(angleXY, angleZ);

            _ignoreManualDistanceUpdate = true;
            SetDeviceDistanceAndWaitForChange(currentDistance);
            _ignoreManualDistanceUpdate = false;

            Start(sectionKey, usNodeKey, dsNodeKey, startParams, currentDistance, out var error);
            _updateTimer.Enabled = true;
            return currentDirection;
        }

        /// <summary>
        /// inclination holds whatever GetValue returned, even when the read failed and the method
        /// returns false.
        /// </summary>
        public bool TryGetInclination(out double inclination)
        {
            inclination = ValvaRiaCOMM.GetValue(global::ValvaRia.VideoInterfaces.Values.InclinationAngleX, out var success);
            return success;
        }

        /// <summary>
        /// Unsubscribes from ValvaRiaCOMM, disposes the device, then stops, detaches, disposes and
        /// clears the timer. Clearing the field lets a tick that is already running see the change
        /// and skip enabling the timer again.
        /// </summary>
        public void Dispose()
        {
            if (ValvaRiaCOMM != null)
            {
                ValvaRiaCOMM.SomethingHappened -= OnInterfaceAction;
            }
            _deviceInterface?.Dispose();
            if (_updateTimer != null)
            {
                _updateTimer.Enabled = false;
                _updateTimer.Elapsed -= OnUpdate;
                _updateTimer.Dispose();
                _updateTimer = null;
            }
        }

        /// <summary>
        /// Reads the counter, writes the target value and, if the old value differed, polls every
        /// 10 ms up to 35 times (350 / 10) until the reading changes. For example, with an old
        /// value of 4.0 and a target of 6.0 shown on the third poll, it returns after about 30 ms.
        /// When the old value already equals the target, no change can be observed, so it returns
        /// at once. A timeout is only logged.
        /// </summary>
        private void SetDeviceDistanceAndWaitForChange(double distanceToSet)
        {
            double currentDistance = ValvaRiaCOMM.GetValue(global::ValvaRia.VideoInterfaces.Values.DistanceCounter, out var success);
            ValvaRiaCOMM.SetValue(global::ValvaRia.VideoInterfaces.Values.DistanceCounter, distanceToSet);
            if (currentDistance == distanceToSet)
            {
                _logger.Debug($"SetDeviceDistanceAndWaitForChange. Can't wait for change; current distance == distance to set");
                return;
            }

            int counter = 0;
            var totalWaitPeriod = 350;
            var waitTimePerIteration = 10;
            var maxIterations = totalWaitPeriod / waitTimePerIteration;

            double newDistance = currentDistance;
            // The loop stops on any change from the old reading, not only on reaching the
            // requested value.
            for (int i = 0; i < maxIterations && newDistance == currentDistance; i++)
            {
                counter++;
                System.Threading.Thread.Sleep(waitTimePerIteration);
                newDistance = ValvaRiaCOMM.GetValue(global::ValvaRia.VideoInterfaces.Values.DistanceCounter, out var changeSuccess);
            }

            if (newDistance == currentDistance)
            {
                _logger.Info("SetDeviceDistanceAndWaitForChange. Distance did not change");
            }
            _logger.Debug($"SetDeviceDistanceAndWaitForChange. {counter * waitTimePerIteration}ms   {newDistance}");
        }

        #region Fields

        private System.Timers.Timer _updateTimer;

        /// <summary>
        /// Start and OnUpdate take this lock, so a timer tick cannot run between the counter write
        /// and StartMeasurement.
        /// </summary>
        private readonly object _deviceLock = new object();

        /// <summary>
        /// Static, so it is shared by every instance, and it is set only by the static
        /// Reinitialize.
        /// </summary>
        private static ILogger _logger;

        #endregion

        public void GetSensorOrientation(out double angleXY, out double angleZ)
        {
            _deviceInterface.GetSensorOrientation(out angleXY, out angleZ);
        }

        public bool IsCalibrationAvailable => _deviceInterface.RequiresCalibration();

        /// <summary>
        /// Also true when there is no device interface at all.
        /// </summary>
        public bool DeviceSelected => _deviceInterface == null || _deviceInterface.DeviceType != ValvaRiaCOMM.Devices.NoDevice;

        public string LateralNearbyMessage => _lateralNearbyMsg;

        /// <summary>
        /// Uses the success flag of a distance-counter read as the connection check and discards
        /// the value.
        /// </summary>
        public bool OSDConnected
        {
            get
            {
                var res = ValvaRiaCOMM.GetValue(global::ValvaRia.VideoInterfaces.Values.DistanceCounter, out var ok);
                return ok;
            }
        }

        /// <summary>
        /// False when there is no device interface.
        /// </summary>
        public bool DeviceCalculatesPathFromObservations => _deviceInterface?.DeviceCalculatesPathFromObservations ?? false;

        public void Calibrate(double calibratedAngle)
        {
            _deviceInterface.AngleCalibration(calibratedAngle);
        }

        private TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Communication.DeviceInterface _deviceInterface;

        private const string Start3DMeasurement = "START_3D_MES";
        private const string Stop3DMeasurement = "STOP_3D_MES";
        private const string EndLateraLEntrance = "END_LATERAL_ENTRANCE";
        private const string MeasurementStatus = "MEAS_STATUS";
        private const string HydroHeight = "HYDRO_HEIGHT";
        private const string CalibrateTxt = "CALIBRATE";
    }
}
