/*
 * Runs a time-of-flight measurement on the device and streams its points to a file through the
 * repository. Start prepares the measurement and the model's file and starts both a 50 ms polling
 * timer and the device. Each tick copies the device's available points into a queue, and the queue
 * is written out in batches once it holds 100 points. Pause and Resume stop and restart the timer
 * and the device, with Pause writing out the queue first. Stop either deletes an empty file or
 * writes the rest, then finishes the measurement. StartTofMeasurement must run first, because
 * every later call reads model.FileName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Timers;
using TORLATIX.Core.Logs;
using TORLATIX.MiraRio;

namespace TORLATIX.App.ValvaRia.VX.UI.Spirallo
{
    /// <summary>
    /// ToF measurement service class
    /// </summary>
    public class SpiralloScanService : IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Tolerance subtracted from the highest MeterCounter in a batch to get the cutoff for the
        /// points that are written.
        /// </summary>
        private const double METER_COUNTER_MAX_VALUE_VARIATION = 0.05;
        /// <summary>
        /// Queue size at which a tick writes the buffered points to the file.
        /// </summary>
        private const int FLUSH_TO_FILE_TRESHOLD = 100;
        private const int DEFAULT_QUEUE_CAPACITY = 128;
        private SpiralloScanModel model;
        private ILogger _logger = Logger.Get<SpiralloScanService>(VXComponent.VideoInspection);
        /// <summary>
        /// Polls the device every 50 ms while a measurement runs; Elapsed is raised on a thread
        /// pool thread.
        /// </summary>
        private readonly System.Timers.Timer _tofDataReaderTimer = new System.Timers.Timer(50.0);
        private readonly Queue<TofDataPoint> _tofDataPoints = new Queue<TofDataPoint>(DEFAULT_QUEUE_CAPACITY);
        private readonly ISpiralloMeasurementRepository _measurementRepository;
        private bool _disposed;
        private readonly ValvaRiaCOMM _device;

        public SpiralloScanService(ISpiralloMeasurementRepository measurementRepository)
        {
            _measurementRepository = measurementRepository;
            // The device events are hooked only if a device object exists at construction time;
            // Dispose unhooks them.
            _device = Super.ValvaRiaCOMM;
            if (_device != null)
            {
                _device.SomethingHappened += ValvaRiaCOMM_SomethingHappened;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void StartTofMeasurement(SpiralloScanModel model)
        {
            this.model = model;
            InitializeFile();
            _measurementRepository?.ClearTofUniqueMeasurementData();
            // Removing the handler before adding it keeps it attached once, even when
            // StartTofMeasurement is called again on the same service.
            _tofDataReaderTimer.Elapsed -= TofDataReaderTimer_Tick;
            _tofDataReaderTimer.Elapsed += TofDataReaderTimer_Tick;
            _tofDataReaderTimer.Start();
            Super.ValvaRiaCOMM.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.ToFStartToF, 0, 0, 0, null);
        }

        public void StopTofMeasurement()
        {
            Super.ValvaRiaCOMM.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.ToFFinish, 0, 0, 0, null);
            _tofDataReaderTimer.Stop();
            // The file is deleted only when nothing is buffered, the repository holds no unique
            // data and the file exists; in every other case the buffered points are appended to
            // it.
            if (!_tofDataPoints.Any() && _measurementRepository.UniqueMeasurementDataCount <= 0 && File.Exists(model.FileName))
            {
                File.Delete(model.FileName);
            }
            else
            {
                using (var sw = new System.IO.StreamWriter(model.FileName, true, System.Text.Encoding.UTF8))
                {
                    _measurementRepository?.FlushTofData(sw, _tofDataPoints);
                }
            }
            // The repository finishes the measurement in either case, and the buffer and unique
            // data are then reset for the next start.
            _measurementRepository?.FinishMeasurement(model);
            _tofDataPoints.Clear();
            _measurementRepository?.ClearTofUniqueMeasurementData();
        }

        private void TofDataReaderTimer_Tick(object sender, EventArgs e)
        {
            foreach (var tofDataPoint in ReadToFData())
            {
                _tofDataPoints.Enqueue(tofDataPoint);
                _logger.Trace(
                    $"Got Spirallo ToF point: meterCounter: {tofDataPoint.MeterCounter}, distance: {tofDataPoint.Distance}, panAngle:{tofDataPoint.PanAngle}");
            }

            // Example: with 100 buffered points and a highest MeterCounter of 12.30, the cutoff is
            // 12.25. The points are written from the first point at or above 12.25 onward, and the
            // whole buffer is then cleared.
            if (_tofDataPoints.Count >= FLUSH_TO_FILE_TRESHOLD)
            {
                var maxValue = _tofDataPoints.Select(s => s.MeterCounter).Max() - METER_COUNTER_MAX_VALUE_VARIATION;
                var flushableData = new Queue<TofDataPoint>(_tofDataPoints.SkipWhile(dp => dp.MeterCounter < maxValue));
                using (var sw = new System.IO.StreamWriter(model.FileName, true, System.Text.Encoding.UTF8))
                {
                    _measurementRepository?.FlushTofData(sw, flushableData);
                }

                _tofDataPoints.Clear();
            }
        }

        private void InitializeFile()
        {
            _measurementRepository?.InitializeMeasurement(model);
        }

        /// <summary>
        /// Returns true only when a device exists and it reports rcOK for the start function;
        /// without a device the comparison is false.
        /// </summary>
        public bool IsDeviceConnected =>
            _device?.CheckFunction(global::ValvaRia.VideoInterfaces.Functions.ToFStartToF) == global::ValvaRia.VideoInterfaces.ReturnCodes.rcOK;

        private void ValvaRiaCOMM_SomethingHappened(
            ValvaRiaCOMM.EventTypes evt,
            int value)
        {
            // Forwards a change in device activity as a change of IsDeviceConnected, which the
            // view model uses to re-evaluate its start button.
            if (evt == ValvaRiaCOMM.EventTypes.Event_DeviceActiveChanged)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsDeviceConnected)));
            }
        }

        /// <summary>
        /// Reads the ToF data points currently available on the device.
        /// </summary>
        /// <returns>ToF data</returns>
        private static IEnumerable<TofDataPoint> ReadToFData()
        {
            var b_valid = false;
            // Reads the count of available points and then takes at most that many entries from
            // the device's data list.
            var measurementsCount =
                Super.ValvaRiaCOMM.GetValue(global::ValvaRia.VideoInterfaces.Values.ToFGetMesaurementCount, out b_valid);
            return Super.ValvaRiaCOMM.GetValuesList<TofDataPoint>(global::ValvaRia.VideoInterfaces.Values.ToFGetMeasurementData, out b_valid)
                .Take((int)measurementsCount);
        }

        internal void ResumeTofMeasurement(SpiralloScanModel model)
        {
            // The timer starts again before the device resumes, and it appends to the same queue
            // and file as before.
            _tofDataReaderTimer.Start();
            Super.ValvaRiaCOMM.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.ToFResume, 0, 0, 0, null);
        }

        internal void PauseTofMeasurement()
        {
            _tofDataReaderTimer.Stop();
            // Writes the buffered points before the device is paused.
            using (var sw = new System.IO.StreamWriter(model.FileName, true, System.Text.Encoding.UTF8))
            {
                _measurementRepository?.FlushTofData(sw, _tofDataPoints);
            }

            Super.ValvaRiaCOMM.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.ToFPause, 0, 0, 0, null);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The _disposed flag makes repeated Dispose calls do nothing.
            if (!_disposed)
            {
                if (disposing)
                {
                    _tofDataReaderTimer.Elapsed -= TofDataReaderTimer_Tick;
                    _tofDataReaderTimer?.Dispose();
                    if (_device != null)
                    {
                        _device.SomethingHappened -= ValvaRiaCOMM_SomethingHappened;
                    }
                }

                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
