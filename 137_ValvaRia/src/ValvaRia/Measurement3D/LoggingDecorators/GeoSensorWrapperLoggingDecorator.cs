/*
 * Wraps an IGeoSensorWrapper, forwarding method calls and property reads to it and writing debug
 * log lines around the method calls. Properties pass straight through without logging. The wrapped
 * sensor's distance event is re-raised through this object's own OnDistanceUpdatedCallback, but
 * only when the value differs from the last one forwarded, which keeps repeated readings out of
 * both the log and the subscribers. Start also logs at error level when the wrapped call reports
 * an error text.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Configuration;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using ValvaRia.Measurement3D.Interfaces;

namespace ValvaRia.Measurement3D.LoggingDecorators
{
    class GeoSensorWrapperLoggingDecorator : IGeoSensorWrapper
    {
        private IGeoSensorWrapper geoSensorWrapper;
        private ILogger logger;

        public GeoSensorWrapperLoggingDecorator( IGeoSensorWrapper geoSensorWrapper )
        {
            logger = Logger.Get<GeoSensorWrapperLoggingDecorator>( VXComponent.GEO_SENSOR );
            this.geoSensorWrapper = geoSensorWrapper;
            // The handler reads _lastLoggedDistance, which field initialization has already set to
            // NaN before the constructor body runs.
            geoSensorWrapper.OnDistanceUpdatedCallback += ( distance ) =>
            {
                // Only changed distances are forwarded: for readings 5.0, 5.0, 5.2, subscribers
                // get 5.0 and 5.2. Starting from NaN lets the first reading always pass, because
                // NaN compares unequal to every value. This includes NaN itself, so a NaN reading
                // is forwarded every time.
                if(_lastLoggedDistance != distance)
                {
                    logger.Debug( $"OnDistanceUpdatedCallback raised. distance={distance}" );
                    // ?.Invoke skips raising when nothing is subscribed, but _lastLoggedDistance
                    // is still updated, so a later subscriber gets nothing until the distance
                    // changes.
                    OnDistanceUpdatedCallback?.Invoke( distance );
                    _lastLoggedDistance = distance;
                }
            };
        }

        /// <summary>
        /// Raised only from the handler attached in the constructor.
        /// </summary>
        public event GeoSensorWrapper.OnDistanceUpdated OnDistanceUpdatedCallback;

        public string LateralNearbyMessage => geoSensorWrapper.LateralNearbyMessage;

        public bool DeviceReady => geoSensorWrapper.DeviceReady;

        public bool DeviceSelected => geoSensorWrapper.DeviceSelected;

        public bool OSDConnected => geoSensorWrapper.OSDConnected;

        public bool IsCalibrationAvailable => geoSensorWrapper.IsCalibrationAvailable;

        public bool DeviceRequiresZDirection => geoSensorWrapper.DeviceRequiresZDirection;

        public bool DeviceSupportsSensorOrientation => geoSensorWrapper.DeviceSupportsSensorOrientation;

        public bool DeviceCalculatesPathFromObservations => geoSensorWrapper.DeviceCalculatesPathFromObservations;

        /// <summary>
        /// Last distance forwarded to subscribers; NaN means none yet.
        /// </summary>
        private double _lastLoggedDistance = double.NaN;

        public void AttachValvaRiaCOMMHandler()
        {
            logger.Debug( "AttachValvaRiaCOMMHandler called" );
            geoSensorWrapper.AttachValvaRiaCOMMHandler();
        }

        public void Calibrate( double calibratedAngle )
        {
            logger.Debug( $"Calibrate called. Angle={calibratedAngle}" );
            geoSensorWrapper.Calibrate( calibratedAngle );
        }

        public void GetSensorOrientation( out double angleXY, out double angleZ )
        {
            logger.Debug( $"GetSensorOrientation called" );
            geoSensorWrapper.GetSensorOrientation( out angleXY, out angleZ );
            logger.Debug( $"angleXY={angleXY}, angleZ={angleZ}" );
        }

        public void Reinitialize( IVxMessageHandler messageHandler, IMeasurement3DDatabaseHandler dbHandler, IGisDataProvider gisDataProvider )
        {
            logger.Debug( $"Reinitialize called" );
            geoSensorWrapper.Reinitialize( messageHandler, dbHandler, gisDataProvider );
        }

        public bool Start( string sectionKey, string usNodeKey, string dsNodeKey, MeasurementStartParams startParams, double currentDistance, out string error )
        {
            // The ?. chain short-circuits, so a null startParams or a null Direction logs empty
            // fields instead of throwing.
            logger.Debug( $"Start called. SectionKey={sectionKey}, UsNodeKey={usNodeKey}, dsnodeKey={dsNodeKey}, startPosition={startParams?.StartPosition.X} {startParams?.StartPosition.Y} {startParams?.StartPosition.Z}, direction={startParams?.Direction?.X} {startParams?.Direction?.Y} {startParams?.Direction?.Z}, directionz={startParams?.DirectionZDeg}, isForward={startParams?.IsForward}, currentDistance={currentDistance}" );
            var res = geoSensorWrapper.Start( sectionKey, usNodeKey, dsNodeKey, startParams, currentDistance, out error );
            // The error text, not the returned bool, decides whether the error line is written;
            // res is returned unchanged either way.
            if (!string.IsNullOrEmpty( error ))
            {
                logger.Error( "Start failed. Error=" + error );
            }
            return res;
        }

        public void StopMeasurement()
        {
            logger.Debug( "StopMeasurement called" );
            geoSensorWrapper.StopMeasurement();
        }

        public bool TryGetInclination( out double inclination )
        {
            logger.Debug( "TryGetInclination called" );
            var res = geoSensorWrapper.TryGetInclination( out inclination );
            logger.Debug( $"inclination={inclination}" );

            return res;
        }

        public bool TryUpdateCoordinates( ref double distance, out Point3D point )
        {
            logger.Debug( $"TryUpdateCoordinates called. distance={distance}" );
            var res = geoSensorWrapper.TryUpdateCoordinates( ref distance, out point );
            // Logged after the call because distance is passed by ref and may have been changed by
            // the wrapped sensor, and point is only assigned by that call.
            logger.Debug( $"TryUpdateCoordinates returned {res} with distance={distance} and point={point.X} {point.Y} {point.Z}" );

            return res;
        }
    }
}
