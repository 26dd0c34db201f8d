/*
 * Drives a scan through three states (NotStarted, Running and Paused) and exposes them as
 * commands, tooltips, icons and a measurement list for the form to bind to. One start/pause
 * command cycles through the states by calling the service, and a stop command ends the scan. Stop
 * also replaces the model with a fresh one and reloads the list. After each transition,
 * UpdateButtonStates raises PropertyChanged and CanExecuteChanged so the bound buttons refresh.
 * Device connection changes from the service trigger the same refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.UI.Video.Helpers;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia;

namespace TORLATIX.App.ValvaRia.VX.UI.Spirallo
{
    /// <summary>
    /// ToF measurement view model class
    /// </summary>
    public class SpiralloScanViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Key prefix for translated tooltips; it matches the prefix in the form's button
        /// AccessibleName values.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.Spirallo.SpiralloScanViewModel";
        private SpiralloScanService _spiralloScanService;
        private SpiralloScanModel _model;
        private readonly Image _startButtonIcon;
        private readonly Image _stopButtonIcon;
        private readonly Image _pauseButtonIcon;
        private readonly string _stopScanToolTipText;
        private readonly string _startScanToolTipText;
        private readonly string _pauseScanToolTipText;
        private readonly string _resumeScanToolTipText;
        private readonly ISpiralloMeasurementRepository _measurementRepository;
        /// <summary>
        /// A null value becomes Guid.Empty in the model, and measurements are then loaded for that
        /// key.
        /// </summary>
        private Guid? _inspectionFk;
        private static readonly ILogger _logger = Logger.Get<SpiralloScanViewModel>(VXComponent.VideoInspection);

        /// <summary>
        /// The same list instance is cleared and refilled, so a control bound to it as its data
        /// source keeps working.
        /// </summary>
        public BindingList<MeasurementRowViewModel> Measurements { get; private set; } = new BindingList<MeasurementRowViewModel>();

        public SpiralloScanViewModel(ISpiralloMeasurementRepository measurementRepository, Guid? inspectionFk)
        {
            _inspectionFk = inspectionFk;
            InitializeModel();
            // Start/pause is enabled only by device connection, not by the scan state; with no
            // service it is disabled.
            StartPauseCommand = new RelayCommand(OnStartPause, _ =>
            {
                return _spiralloScanService?.IsDeviceConnected ?? false;
            });
            StopCommand = new RelayCommand(OnStop, _ => CanStop);
            // Start is allowed from NotStarted or Paused, and the service stop is allowed from
            // Running or Paused.
            ServiceStartCommand = new RelayCommand(OnServiceStart,
                _ => _model.State == SpiralloScanState.NotStarted || _model.State == SpiralloScanState.Paused);
            ServiceStopCommand = new RelayCommand(OnServiceStop,
                _ => _model.State == SpiralloScanState.Running || _model.State == SpiralloScanState.Paused);
            _startScanToolTipText = Translation.Tip(CLASS_NAME, "startScanButton", "Start the scan");
            _stopScanToolTipText = Translation.Tip(CLASS_NAME, "stopScanButton", "Stop the scan");
            _resumeScanToolTipText = Translation.Tip(CLASS_NAME, "resumeScanButton", "Resume the scan");
            _pauseScanToolTipText = Translation.Tip(CLASS_NAME, "pauseScanButton", "Pause the scan");
            // Each icon is loaded in its own try block, so a missing resource leaves only that
            // icon null and the matching button shows no image.
            try
            {
                _startButtonIcon = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("icon-spirallo-2-start-32x32");
            }
            catch
            {
                _startButtonIcon = null;
            }

            try
            {
                _pauseButtonIcon = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("icon-spirallo-2-pause-32x32");
            }
            catch
            {
                _pauseButtonIcon = null;
            }

            try
            {
                _stopButtonIcon = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("icon-spirallo-2-stop-32x32");
            }
            catch
            {
                _stopButtonIcon = null;
            }

            _measurementRepository = measurementRepository;
            // The service is created after the repository field is set, so the service receives
            // the same repository.
            _spiralloScanService = new SpiralloScanService(_measurementRepository);

            // Subscribe to the service's PropertyChanged event to refresh button state when device connection changes
            _spiralloScanService.PropertyChanged += SpiralloScanService_PropertyChanged;

            // The list is loaded after InitializeModel, because it filters by the model's
            // InspectionFK.
            LoadMeasurements();
            UpdateButtonStates();
        }

        private void SpiralloScanService_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // When the device connection state changes, update button states
            if (e.PropertyName == nameof(SpiralloScanService.IsDeviceConnected))
            {
                UpdateButtonStates();
            }
        }

        /// <summary>
        /// Creates a model with a new PK on each call, so every start after a stop records a
        /// measurement under a new key while keeping the inspection key.
        /// </summary>
        private void InitializeModel()
        {
            _model = new SpiralloScanModel();
            _model.State = SpiralloScanState.NotStarted;
            _model.PK = Guid.NewGuid();
            _model.InspectionFK = _inspectionFk ?? Guid.Empty;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public System.Windows.Input.ICommand StartPauseCommand { get; }
        public System.Windows.Input.ICommand StopCommand { get; }
        public System.Windows.Input.ICommand ServiceStartCommand { get; }
        public System.Windows.Input.ICommand ServiceStopCommand { get; }

        /// <summary>
        /// Running shows the pause text, Paused shows the resume text, and NotStarted shows the
        /// start text.
        /// </summary>
        public string StartPauseButtonTooltip
        {
            get
            {
                switch (_model.State)
                {
                    case SpiralloScanState.Running:
                        return _pauseScanToolTipText;
                    case SpiralloScanState.Paused:
                        return _resumeScanToolTipText;
                    default:
                        return _startScanToolTipText;
                }
            }
        }

        public string StopPauseButtonTooltip
        {
            get { return _stopScanToolTipText; }
        }

        /// <summary>
        /// True in Running and Paused, so stop is available once a scan has begun, including while
        /// it is paused.
        /// </summary>
        public bool CanStop => _model.State != SpiralloScanState.NotStarted;

        /// <summary>
        /// Only Running shows the pause icon; Paused and NotStarted both show the start icon, which
        /// matches the resume action.
        /// </summary>
        public Image StartPauseButtonIcon
        {
            get
            {
                switch (_model.State)
                {
                    case SpiralloScanState.Running:
                        return _pauseButtonIcon;
                    default:
                        return _startButtonIcon;
                }
            }
        }

        public Image StopButtonIcon
        {
            get { return _stopButtonIcon; }
        }

        /// <summary>
        /// Dispatches by current state: NotStarted starts a new measurement, Paused resumes it and
        /// Running pauses it.
        /// </summary>
        private void OnStartPause()
        {
            switch (_model.State)
            {
                case SpiralloScanState.NotStarted:
                    OnServiceStart();
                    break;

                case SpiralloScanState.Paused:
                    OnServiceResume();
                    break;

                case SpiralloScanState.Running:
                    OnServicePause();
                    _model.State = SpiralloScanState.Paused;
                    break;
            }

            UpdateButtonStates();
        }

        private void OnStop()
        {
            OnServiceStop();
            UpdateButtonStates();
        }

        private void OnServiceStart()
        {
            _logger.Info($"Starting Spirallo TOF measurement for model: {_model.PK}, inspection: {_model.InspectionFK}");
            _measurementRepository?.ClearTofUniqueMeasurementData();
            _model.DateOfStart = DateTime.Now;
            // Builds the file path under the project's Module/Spirallo folder with a name from the
            // start time to the second; for example, a start at 14:05:09 gives a name ending in
            // _14_05_09.ini.
            _model.FileName = Path.Combine(
                WCProject.CurrentProject.ThisProject.PRJ_Path,
                    "Module",
                    "Spirallo",
                    _model.DateOfStart.ToString("yyyy_MM_dd_HH_mm_ss") + ".ini"
                );
            // The state changes to Running only after the service call returns, so an exception
            // from the service leaves the state at NotStarted.
            _spiralloScanService.StartTofMeasurement(_model);
            _model.State = SpiralloScanState.Running;
            UpdateButtonStates();
        }

        private void OnServiceResume()
        {
            _logger.Info($"Resuming Spirallo TOF measurement for model: {_model.PK}, inspection: {_model.InspectionFK}");
            _spiralloScanService.ResumeTofMeasurement(_model);
            _model.State = SpiralloScanState.Running;
            UpdateButtonStates();
        }

        private void OnServicePause()
        {
            _logger.Info($"Pausing Spirallo TOF measurement for model: {_model.PK}, inspection: {_model.InspectionFK}");
            _spiralloScanService.PauseTofMeasurement();
            _model.State = SpiralloScanState.Paused;
            UpdateButtonStates();
        }

        /// <summary>
        /// Stops the service, replaces the model with a fresh NotStarted one under a new PK, and
        /// reloads the list so the finished measurement appears in it.
        /// </summary>
        private void OnServiceStop()
        {
            _logger.Info($"Stopping Spirallo TOF measurement for model: {_model.PK}, inspection: {_model.InspectionFK}");
            _spiralloScanService?.StopTofMeasurement();
            InitializeModel();
            _model.State = SpiralloScanState.NotStarted;
            LoadMeasurements();
            UpdateButtonStates();
        }

        /// <summary>
        /// Raises changes for the icon, tooltip and stop flag, then asks each command to re-query
        /// CanExecute.
        /// </summary>
        private void UpdateButtonStates()
        {
            OnPropertyChanged(nameof(StartPauseButtonIcon));
            OnPropertyChanged(nameof(StartPauseButtonTooltip));
            OnPropertyChanged(nameof(CanStop));
            (StartPauseCommand as RelayCommand)?.RaiseCanExecuteChanged();
            (ServiceStartCommand as RelayCommand)?.RaiseCanExecuteChanged();
            (ServiceStopCommand as RelayCommand)?.RaiseCanExecuteChanged();
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void LoadMeasurements()
        {
            Measurements.Clear();
            // A null repository or a null result leaves the list empty.
            Measurements.AddRange(_measurementRepository?.GetMeasurementsByInspection(_model.InspectionFK) ?? Enumerable.Empty<MeasurementRowViewModel>());
            OnPropertyChanged(nameof(Measurements));
        }
    }
}
