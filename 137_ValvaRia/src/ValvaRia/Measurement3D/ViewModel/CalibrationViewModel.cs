/*
 * Drives a calibration round trip. StartCalibration asks the message handler to begin and raises
 * IsCalibrationInProgress. When the handler's CalibrationEnd fires with an angle, StopCalibration
 * passes that angle to the geosensor wrapper and clears the flag. CancelCalibration aborts through
 * the handler and clears the flag without calibrating the sensor.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System.ComponentModel;

namespace ValvaRia.Measurement3D.ViewModel
{
    internal class CalibrationViewModel : INotifyPropertyChanged
    {
        private IVxMessageHandler _messageHandler;
        private IGeoSensorWrapper _geosensorWrapper;
        private bool _isCalibrationInProgress;

        public CalibrationViewModel(IVxMessageHandler vxMessageHandler, IGeoSensorWrapper geoSensorWrapper)
        {
            this._messageHandler = vxMessageHandler;
            this._geosensorWrapper = geoSensorWrapper;
            // StopCalibration runs whenever the handler reports the end of a calibration, whether
            // or not StartCalibration was called on this instance.
            vxMessageHandler.CalibrationEnd += StopCalibration;
        }

        internal void StartCalibration()
        {
            _messageHandler.StartCalibration();
            IsCalibrationInProgress = true;
        }

        internal void StopCalibration(double angle)
        {
            _geosensorWrapper.Calibrate(angle);
            IsCalibrationInProgress = false;
        }

        internal void CancelCalibration()
        {
            _messageHandler.CancelCalibration();
            IsCalibrationInProgress = false;
        }

        public bool IsCalibrationInProgress
        {
            get => _isCalibrationInProgress;
            // Notifies on every assignment, even when the value is unchanged.
            set
            {
                _isCalibrationInProgress = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsCalibrationInProgress)));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public delegate void CalibrationEndEventHandler();
        public event CalibrationEndEventHandler CalibrationEnd;
    }
}
