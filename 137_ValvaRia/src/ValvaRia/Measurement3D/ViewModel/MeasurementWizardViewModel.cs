/*
 * Runs a step-by-step 3D pipe measurement wizard for one section. It holds the selected section,
 * its upstream and downstream nodes, the current inspection and the active measurement, and
 * exposes them to bindings through INotifyPropertyChanged. Set, which Reinitialize calls on a
 * fresh instance, must run first: it wraps the database, message, sensor, GIS and validation
 * services in logging decorators, subscribes to their change events and builds every command
 * field, handing the commands this view model and shared model objects. Section, node, inspection
 * and observation changes arrive through message handler events, and distance readings arrive
 * through the sensor decorator's callback. CurrentStep records the wizard position, and the nested
 * commands and ValidateStateAndChangeStep move it and refresh each other's CanExecute state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes;
using ValvaRia.Measurement3D.Commands;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.LoggingDecorators;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.ViewModel
{
    /// <summary>
    /// Most state is kept in private fields at the bottom of the class. The nested command classes
    /// read and write those fields directly, bypassing the property setters and their change
    /// notifications.
    /// </summary>
    public class MeasurementWizardViewModel : INotifyPropertyChanged, IMeasurementWizardViewModel
    {
        /// <summary>
        /// The three options carry explicit values 0, 1 and 2, and the selected one is stored in
        /// PlotNodeSelectedOption.
        /// </summary>
        public enum PlotNodeOptions
        {
            DoNothing = 0x00,
            PlotAtTheEndOfMeasurement = 0x01,
            ManuallyPlotInMap = 0x02
        }
        /// <summary>
        /// This column name is passed to ConvertToColumnUnit when SetNodeSize writes a node
        /// diameter, so the value is converted to that column's unit before it is saved.
        /// </summary>
        private static readonly string nodeDiameterProperty = "OBJ_Size1";
        /// <summary>
        /// Every Translation.Txt call in InitializeTranslations uses this as the first key part, so
        /// changing it changes which translated strings are looked up.
        /// </summary>
        private static string CLASS_NAME = "ValvaRia.Measurement3D.ViewModel.MeasurementWizardViewModel";
        private TORLATIX.Core.Logs.Logger _logger = TORLATIX.Core.Logs.Logger.Get<MeasurementWizardViewModel>(VXComponent.Map3D);
        /// <summary>
        /// This is the tolerance on the absolute distance difference in OnDistanceUpdatedCallback.
        /// With a current distance of 12.40 and a lateral observation at 12.50, the difference is
        /// 0.10, which is below 0.15, so IsLateralNearby becomes true.
        /// </summary>
        private const double LATERAL_NOTIFICATION_RADIUS = 0.15;

        /// <summary>
        /// These are the steps in which the Section setter refuses a change: it logs the message
        /// for the current step and keeps the old section. The steps are the questions and entries
        /// that come after a measurement, so the data they collect stays tied to the section just
        /// measured.
        /// </summary>
        private readonly Dictionary<WizardStep, string> _stepsWarningsDuringMeasurement = new Dictionary<WizardStep, string>()
        {
            {  WizardStep.OverwriteSectionShapeQuestion, "Trying to change section before user accepts or discards section shape. Change is aborted. Accept or decline shape first" },
            {  WizardStep.OffsetAndPresetAtEndNode, "Trying to change section before user enters end offset. Insert all data for previous measurement first" },
{ WizardStep.EndNodeTypeSelection, "Trying to change section before user enters end node type selection. Insert all data for previous measurement first" },
{ WizardStep.LateralUpperNodeConfirmedQuestion, "Trying to change section before user enters lateral upper node confirmed question. Insert all data for previous measurement first" },
{ WizardStep.CentraliseCameraInMainPipeAfterMeasurement, "Trying to change section before user enters centralisation after measurement. Insert all data for previous measurement first" },
{ WizardStep.MakeBackwardsMeasurementQuestion, "Trying to change section before user enters lateral make backwards question. Insert all data for previous measurement first" },
{ WizardStep.PlotNodeQuestion, "Trying to change section before user enters plot target node question. Insert all data for previous measurement first" },
{ WizardStep.UpdateZLevelOfEndNodeQuestion, "Trying to change section before answering update z level of end node question. Insert all data for previous measurement first" }
        };

        /// <summary>
        /// Each Reinitialize call replaces this with a newly built instance.
        /// </summary>
        public static MeasurementWizardViewModel Instance { get; private set; }

        /// <summary>
        /// Set builds all of these. Many are also handed to NextStepCommand's constructor, so they
        /// must already exist when that constructor runs.
        /// </summary>
        internal StartMeasurementCommand startMeasurementCommand;
        internal StopMeasurementCommand stopMeasurementCommand;
        internal ApplyEndOffsetAndCameraPresetCommand applyEndOffsetAndCameraPresetCommand;
        public CancelMeasurementCommand cancelMeasurementCommand;
        internal PreviousStepCommand previousStepCommand;
        internal NextStepCommand nextStepCommand;
        internal StartLateralEntranceProcedureCommand startLateralEntranceCommand;
        internal StopLateralEntranceProcedureCommand stopLateralEntranceCommand;
        internal ReinitializeCommand reinitializeCommand;
        internal CancelOverwriteSectionShapeCommand cancelOverwriteSectionShapeCommand;
        internal SetBackwardMeasurementCommand setBackwardMeasurementCommand;
        internal OverwriteSectionShapeWithUpperNotNodeConfirmedCommand overwriteShapeWithNotNodeConfirmedCommand;
        internal OverwriteSectionShapeCommand overwriteSectionShapeCommand;
        internal PlotNodeInMapCommand plotNodeCommand;
        internal CorrectDriftAfterLateralBackwardMeasurementCommand correctDriftCommand;
        internal UpdateNodeTypeCommand updateNodeTypeCommand;
        internal AdjustZLevelOfEndNodeCommand adjustZLevelOfEndNodeCommand;
        private UpdateZLevelOfEndNodeViewModel updateZLevelOfEndViewModel;

        /// <summary>
        /// Set stores these wrapped in logging decorators. The exception is templateProvider, which
        /// is kept as given.
        /// </summary>
        private IMeasurement3DDatabaseHandler dbHandler;
        private IVxMessageHandler messageHandler;
        private IGeoSensorWrapper geoSensorWrapper;
        private IGisDataProvider gisDataProvider;
        private ITemplateProvider templateProvider;
        internal IValidationHandler validationHandler;

        /// <summary>
        /// Creates a new instance of the measurement wizard and sets it up with the given handlers and providers
        /// </summary>
        public static MeasurementWizardViewModel Reinitialize(IMeasurement3DDatabaseHandler dbHandler, IVxMessageHandler messageHandler, IGeoSensorWrapper geosensorWrapper, IGisDataProvider gisDataProvider, IValidationHandler validationHandler, ITemplateProvider templateProvider, ISettingsProvider settingsProvider)
        {
            // Because a new object is built on every call, the step, section, measurement and
            // command state all start from their defaults instead of carrying over from the
            // previous instance.
            Instance = new MeasurementWizardViewModel();
            Instance.Set(dbHandler, messageHandler, geosensorWrapper, gisDataProvider, validationHandler, templateProvider, settingsProvider);
            return Instance;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Besides storing the value, the setter pushes the measurement into
        /// adjustZLevelOfEndNodeModel and refreshes the commands whose CanExecute depends on it. It
        /// raises no PropertyChanged. Null is accepted, and CancelMeasurementCommand relies on that
        /// when it clears the measurement.
        /// </summary>
        public TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D Measurement3D
        {
            get => measurement3D;
            set
            {
                measurement3D = value;
                adjustZLevelOfEndNodeModel.Measurement3D = value;
                adjustZLevelOfEndNodeCommand?.RaiseCanExecuteChanged();
                setBackwardMeasurementCommand?.RaiseCanExecuteChanged();
                overwriteShapeWithNotNodeConfirmedCommand?.RaiseCanExecuteChanged();
                overwriteSectionShapeCommand?.RaiseCanExecuteChanged();
            }
        }
        /// <summary>
        /// This is null when no measurement exists.
        /// OverwriteSectionShapeWithUpperNotNodeConfirmedCommand can only execute while it has a
        /// value.
        /// </summary>
        public Guid? MeasurementPK => measurement3D?.PK;
        /// <summary>
        /// Each DirectionClockViewModel created by GetDirectionClockViewModel receives this same
        /// object, so all of them share one Direction unless the internal setter replaces it.
        /// </summary>
        private ValvaRia.Measurement3D.Models.Direction direction = new ValvaRia.Measurement3D.Models.Direction();
        public ValvaRia.Measurement3D.Models.Direction Direction { get => direction; 
            internal set => direction = value; 
        }
        
        /// <summary>
        /// Set must have run before this setter is used, because plotNodeCommand is called without
        /// a null check.
        /// </summary>
        public Node UpstreamNode
        {
            get => _upstreamNode;
            set
            {
                // When the stored node is null, any value is accepted, including null again.
                // Otherwise Equals decides, so a clone that compares unequal still triggers the
                // updates. StartNode is re-announced because it may resolve to this node.
                if (_upstreamNode == null ||  !_upstreamNode.Equals(value))
                {
                    _upstreamNode = value;
                    adjustZLevelOfEndNodeModel.Node = _upstreamNode;
                    adjustZLevelOfEndNodeCommand?.RaiseCanExecuteChanged();
                    OnPropertyChanged();
                    OnPropertyChanged(nameof(StartNode));
                    plotNodeCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// This works like UpstreamNode, but it does not touch the z-level model, which only
        /// follows the upstream node here.
        /// </summary>
        public Node DownstreamNode
        {
            get => _downstreamNode;
            set
            {
                if (_downstreamNode == null || !_downstreamNode.Equals(value))
                {
                    _downstreamNode = value;
                    OnPropertyChanged();
                    OnPropertyChanged(nameof(StartNode));
                    plotNodeCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Because == binds tighter than ^, this evaluates as (IsForward ?? true) XOR
        /// (IsFromDownStreamNode == true). Forward from the upstream side gives true^false, so the
        /// upstream node is used. Forward from downstream gives true^true, so the downstream node
        /// is used. Backward from downstream gives false^true, so the upstream node is used. An
        /// unanswered IsForward counts as forward.
        /// </summary>
        public Node StartNode => (insertionModel.IsForward ?? true) ^ insertionModel.IsFromDownStreamNode == true
            ? UpstreamNode
            : DownstreamNode;

        public string StatusText
        {
            get => _statusText;
            set
            {
                _statusText = value;
                OnPropertyChanged();
            }
        }

        public Section Section
        {
            get => _section;
            set
            {
                // No state is touched while a measurement runs or while a post-measurement step is
                // open, and the caller is not told that the change was dropped, apart from the log
                // entry.
                if (IsMeasurementInProgress)
                {
                    _logger.Warning("Trying to change section while measurement is in progress. Change is aborted. Stop or cancel measurement first");
                    return;
                }
                if (_stepsWarningsDuringMeasurement.ContainsKey(CurrentStep))
                {
                    _logger.Warning(_stepsWarningsDuringMeasurement[CurrentStep]);
                    return;
                }
                // Null is mapped to Guid.Empty, so going from no section to no section, or
                // reloading the same section, is not "new" and keeps the current step. Only a
                // different PK resets the wizard to InsertionPreview.
                var isNew = (_section?.PK ?? Guid.Empty) != (value?.PK ?? Guid.Empty);

                _section = value;

                // Both nodes are reloaded from the database on every accepted set. Their setters
                // fire notifications and refresh the plot command even when the same section is
                // reassigned.
                UpstreamNode = _section?.UpstreamNodeFK != null ? dbHandler.GetNode(_section.UpstreamNodeFK.Value) : null;
                DownstreamNode = _section?.DownstreamNodeFK != null ? dbHandler.GetNode(_section.DownstreamNodeFK.Value) : null;
                // Assigning Inspection runs InspectionModifiedHandler, but the guard above has
                // already rejected in-progress measurements, so the path recalculation there
                // cannot run from this call.
                Inspection = _section == null ? null : dbHandler.GetDefaultInspection(_section.PK);
                adjustZLevelOfEndNodeModel.Section = value;
                adjustZLevelOfEndNodeCommand?.RaiseCanExecuteChanged();
                // The reset comes before validation so that ValidateStateAndChangeStep can still
                // force Invalid when the device or section data is unusable.
                if (isNew)
                {
                    CurrentStep = WizardStep.InsertionPreview;
                }

                ValidateStateAndChangeStep();
                OnPropertyChanged();
                startMeasurementCommand?.RaiseCanExecuteChanged();
                nextStepCommand?.RaiseCanExecuteChanged();
            }
        }

        public bool IgnoreAbandonedForNextExecution { get; set; }

        public SectionInspection Inspection
        {
            get => _inspection;
            set
            {
                // The handler runs on every assignment, before the new value is stored, so it
                // still sees the previous inspection. _isAbandoned is updated even when the
                // inspection itself is kept.
                InspectionModifiedHandler();
                _isAbandoned = value?.IsAbandoned ?? false;

                // The inspection is only replaced when its PK or its direction differs.
                // Reassigning an equal inspection leaves the old object in place and raises
                // nothing.
                if (_inspection?.PK != value?.PK || _inspection?.InspectionDirection != value?.InspectionDirection)
                {
                    _inspection = value;
                    OnPropertyChanged();
                }
            }
        }

        public WizardStep CurrentStep
        {
            get => _currentStep;
            set
            {
                // This runs whenever the wizard was on DirectionClock, including when the same
                // step is assigned again. Direction selection in the message handler is therefore
                // ended before any step change.
                if (_currentStep == WizardStep.DirectionClock)
                {
                    messageHandler.StopSelectingDirection();
                }

                // PropertyChanged and the navigation commands' CanExecuteChanged are raised even
                // if the value did not change.
                _currentStep = value;
                OnPropertyChanged();
                nextStepCommand?.RaiseCanExecuteChanged();
                previousStepCommand?.RaiseCanExecuteChanged();
                startLateralEntranceCommand?.RaiseCanExecuteChanged();
                stopLateralEntranceCommand?.RaiseCanExecuteChanged();
            }
        }

        public bool IsMeasurementInProgress
        {
            get => _isMeasurementInProgress;
            set
            {
                // PropertyChanged and the CanExecuteChanged events of the start, cancel, stop and
                // previous-step commands are raised even if the value is unchanged.
                _isMeasurementInProgress = value;
                startMeasurementCommand?.RaiseCanExecuteChanged();
                cancelMeasurementCommand?.RaiseCanExecuteChanged();
                stopMeasurementCommand?.RaiseCanExecuteChanged();
                previousStepCommand?.RaiseCanExecuteChanged();
                OnPropertyChanged();
            }
        }

        public string MeasurementStatus
        {
            get => _measurementStatus;
            set
            {
                _measurementStatus = value;
                OnPropertyChanged();
            }
        }

        public double CurrentDistance
        {
            get => _currentDistance;
            set
            {
                // Identical readings are skipped so bindings are not notified for repeated sensor
                // values.
                if (value == _currentDistance)
                {
                    return;
                }
                _currentDistance = value;
                OnPropertyChanged();
            }
        }

        public bool? UserWantsToPerformLateralEntrance
        {
            get => _userWantsToPerformLateralEntrance;
            internal set => _userWantsToPerformLateralEntrance = value;
        }

        public bool LateralEntranceAvailable 
        { 
            get
            {
                // The device's current answer is read on every get and written into the field, so
                // a value assigned through the internal setter only lasts until the next read.
                var v = geoSensorWrapper.DeviceSupportsSensorOrientation;
                if(_lateralEntranceAvailable != v)
                {
                    _lateralEntranceAvailable = v;
                }
                return _lateralEntranceAvailable!.Value;
            }
            internal set
            {
                _lateralEntranceAvailable = value;
            } 
        }

        public bool IsCalibrationAvailable => geoSensorWrapper.IsCalibrationAvailable;

        public Observation NearestObservation
        {
            get => _nearestObservation;
            set
            {
                // A null observation is ignored, so the last known observation is kept. An
                // observation with the same PK as the stored one is also ignored, even if its
                // distances differ.
                if (value != null
                    && (_nearestObservation == null || value.PK != _nearestObservation.PK)
                    )
                {
                    _nearestObservation = value;
                    OnPropertyChanged();
                }
            }
        }

        public PlotNodeOptions PlotNodeSelectedOption { get; set; }

        /// <summary>
        /// These forwarding properties return null until Set has supplied the providers.
        /// </summary>
        public string TemplateUnit => templateProvider?.GetTemplateUnit();
        public string LateralNearbyMessage => geoSensorWrapper?.LateralNearbyMessage;
        public bool? IsInsertedAtDownstreamNode => insertionModel.IsFromDownStreamNode;
        public bool? IsInsertedAtParentsDownstreamNode => insertionModel.IsParentFromDownStreamNode;
        /// <summary>
        /// This mirrors insertionModel.IsForward. InsertionViewModel_PropertyChanged copies the
        /// value when the insertion view model reports a change.
        /// </summary>
        public bool? IsForward
        {
            get => _isForward;
            set
            {
                if (_isForward != value)
                {
                    _isForward = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// This is only written by OnDistanceUpdatedCallback, once for every new distance reading.
        /// </summary>
        public bool IsLateralNearby
        {
            get => _isLateralNearby;
            private set
            {
                if (_isLateralNearby != value)
                {
                    _isLateralNearby = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// This comes from the inspection most recently assigned, even when the Inspection setter
        /// kept the previous object.
        /// </summary>
        public bool IsAbandoned => _isAbandoned;
        /// <summary>
        /// A true value is set by OverwriteSectionShapeWithUpperNotNodeConfirmedCommand when the
        /// downstream-node-type check does not stop it.
        /// </summary>
        public bool RequiresCentralisingAfterBackwardMeasurement { get; set; } = false;
        public string StartNodeHasNoCoordinatesStatusText => startNodeHasNoCoordinatesStatusText;
        public InsertionModel InsertionModel => insertionModel;
        public UpdateZLevelOfEndNodeViewModel UpdateZLevelOfEndNodeViewModel => updateZLevelOfEndViewModel;
        public OffsetAndCameraPreset StartOffsetAndCameraPresetModel => startOffsetAndCameraPresetModel;
        public OffsetAndCameraPreset EndOffsetAndCameraPresetModel => endOffsetAndCameraPresetModel;
        /// <summary>
        /// This requires a non-null Section. Because of &amp;&amp;, the GIS provider is only
        /// queried for lateral sections.
        /// </summary>
        public bool IsLateralOnLateral => Section.IsLateral && gisDataProvider.IsLateralOnLateral(Section.PK);

        /// <summary>
        /// The checks run in a fixed order: device selected, OSD connected, device ready, section
        /// present, both node keys present. The first failure sets its translated status text and
        /// the Invalid step. StatusText is not cleared when all checks pass.
        /// </summary>
        private void ValidateStateAndChangeStep()
        {
            if (!geoSensorWrapper.DeviceSelected)
            {
                StatusText = noDeviceSelectedStatusText;
                CurrentStep = WizardStep.Invalid;
                return;
            }

            if (!geoSensorWrapper.OSDConnected)
            {
                StatusText = failedToConnectOSDStatusText;
                CurrentStep = WizardStep.Invalid;
                return;
            }

            if (!geoSensorWrapper.DeviceReady)
            {
                StatusText = failedToConnectStatusText;
                CurrentStep = WizardStep.Invalid;
                return;
            }

            if (_section == null)
            {
                StatusText = noSectionSelectedStatusText;
                CurrentStep = WizardStep.Invalid;
                return;
            }

            if (_section?.DownstreamNodeFK == null || _section?.UpstreamNodeFK == null)
            {
                StatusText = selectedSectionHasMissingNodeStatusText;
                CurrentStep = WizardStep.Invalid;
                return;
            }

            // Only an Invalid wizard is moved back to InsertionPreview. Any other current step is
            // left as it is, so revalidation never interrupts a step in progress.
            if (CurrentStep == WizardStep.Invalid)
            {
                CurrentStep = WizardStep.InsertionPreview;
            }
        }

        /// <summary>
        /// The models are recreated here before the commands are built, so each command receives
        /// the same instances that the Get...ViewModel methods later hand to their view models.
        /// </summary>
        public void Set(IMeasurement3DDatabaseHandler dbHandler, IVxMessageHandler messageHandler, IGeoSensorWrapper geoSensorWrapper, IGisDataProvider gisDataProvider, IValidationHandler validationHandler, ITemplateProvider templateProvider, ISettingsProvider settingsProvider)
        {
            endOffsetAndCameraPresetModel = new OffsetAndCameraPreset();
            startOffsetAndCameraPresetModel = new OffsetAndCameraPreset();
            nodeTypeSelectionModel = new NodeTypeSelectionModel();
            adjustZLevelOfEndNodeModel = new AdjustZLevelOfEndNodeModel();
            // The raw parameters remain in scope below. Commands constructed with them use the
            // undecorated service, while those given this.dbHandler or this.messageHandler go
            // through the decorator.
            this.dbHandler = new DatabaseHandlerLoggingDecorator(dbHandler);
            this.messageHandler = new MessageHandlerLoggingDecorator(messageHandler);
            // These subscriptions route external selection changes through the public setters, so
            // the same guards and notifications apply as for direct assignment.
            this.messageHandler.SectionChanged += ((newSection) =>
            {
                Section = newSection;
            });
            this.messageHandler.InspectionChanged += ((newInspection) =>
            {
                Inspection = newInspection;
            });
            this.messageHandler.ObservationChanged += ((newObservation) =>
            {
                NearestObservation = newObservation;
            });
            this.messageHandler.NodeChanged += (HandleNodeChanged);
            // Distance readings reach OnDistanceUpdatedCallback through the decorator's own
            // callback event. The field must therefore hold a GeoSensorWrapperLoggingDecorator,
            // which the next line casts to.
            this.geoSensorWrapper = new GeoSensorWrapperLoggingDecorator(geoSensorWrapper);
            (this.geoSensorWrapper as GeoSensorWrapperLoggingDecorator).OnDistanceUpdatedCallback += OnDistanceUpdatedCallback;

            this.gisDataProvider = new GisDataProviderLoggingDecorator(gisDataProvider);
            this.templateProvider = templateProvider;
            this.validationHandler = new ValidationHandlerLoggingDecorator(validationHandler);

            // StopMeasurementCommand is created first because StartMeasurementCommand takes it as
            // an argument.
            stopMeasurementCommand = new StopMeasurementCommand(this);
            startMeasurementCommand = new StartMeasurementCommand(this, messageHandler, dbHandler, templateProvider, gisDataProvider, geoSensorWrapper, stopMeasurementCommand, startOffsetAndCameraPresetModel);
            applyEndOffsetAndCameraPresetCommand = new ApplyEndOffsetAndCameraPresetCommand(this, startOffsetAndCameraPresetModel, endOffsetAndCameraPresetModel, dbHandler);
            previousStepCommand = new PreviousStepCommand(this);
            startLateralEntranceCommand = new StartLateralEntranceProcedureCommand(this, this.geoSensorWrapper);
            stopLateralEntranceCommand = new StopLateralEntranceProcedureCommand(this, this.geoSensorWrapper);
            reinitializeCommand = new ReinitializeCommand(this);
            cancelMeasurementCommand = new CancelMeasurementCommand(this);
            overwriteSectionShapeCommand = new OverwriteSectionShapeCommand(this.messageHandler, this);
            cancelOverwriteSectionShapeCommand = new CancelOverwriteSectionShapeCommand(this.messageHandler, this);
            setBackwardMeasurementCommand = new SetBackwardMeasurementCommand(this);
            overwriteShapeWithNotNodeConfirmedCommand = new OverwriteSectionShapeWithUpperNotNodeConfirmedCommand(this.messageHandler, this);
            plotNodeCommand = new PlotNodeInMapCommand(this, this.messageHandler, dbHandler);
            correctDriftCommand = new CorrectDriftAfterLateralBackwardMeasurementCommand(this.geoSensorWrapper, this.gisDataProvider, this.dbHandler, this.messageHandler, this);
            updateNodeTypeCommand = new UpdateNodeTypeCommand(this.dbHandler, nodeTypeSelectionModel, this);
            adjustZLevelOfEndNodeCommand = new AdjustZLevelOfEndNodeCommand(adjustZLevelOfEndNodeModel, dbHandler, gisDataProvider);
            updateZLevelOfEndViewModel = new UpdateZLevelOfEndNodeViewModel(this, dbHandler, gisDataProvider);
            // NextStepCommand is built last because it receives the other commands and the z-level
            // view model's AdjustPipeDepthCommand, all of which must already exist.
            nextStepCommand = new NextStepCommand(this, dbHandler, messageHandler, plotNodeCommand, stopLateralEntranceCommand, startLateralEntranceCommand, applyEndOffsetAndCameraPresetCommand, adjustZLevelOfEndNodeCommand, overwriteSectionShapeCommand, correctDriftCommand, updateNodeTypeCommand,updateZLevelOfEndViewModel.AdjustPipeDepthCommand);
            IgnoreAbandonedForNextExecution = false;
            // The status texts used by ValidateStateAndChangeStep stay null until this runs.
            InitializeTranslations();
        }

        /// <summary>
        /// Set replaces these initial instances. The offset models are shared with the commands and
        /// the offset view models, so edits in the view appear in what
        /// ApplyEndOffsetAndCameraPresetCommand saves.
        /// </summary>
        private OffsetAndCameraPreset startOffsetAndCameraPresetModel = new OffsetAndCameraPreset();
        private OffsetAndCameraPreset endOffsetAndCameraPresetModel = new OffsetAndCameraPreset();
        private NodeTypeSelectionModel nodeTypeSelectionModel = new NodeTypeSelectionModel();
        private AdjustZLevelOfEndNodeModel adjustZLevelOfEndNodeModel = new AdjustZLevelOfEndNodeModel();
        /// <summary>
        /// Set does not recreate this model, so its answers survive a repeated Set on the same
        /// instance.
        /// </summary>
        private InsertionModel insertionModel = new InsertionModel();

        /// <summary>
        /// This only acts when the device computes its path from observations and a measurement is
        /// running. It takes the shape rebuilt for the current inspection and replays the
        /// measurement along it up to the current distance, then saves the measurement.
        /// </summary>
        private void InspectionModifiedHandler()
        {
            if (geoSensorWrapper is not null && geoSensorWrapper.DeviceCalculatesPathFromObservations && IsMeasurementInProgress)
            {
                // This assumes Section and measurement3D are set and that the provider returns a
                // LineStringShape, because the result is used without null checks.
                var shape = gisDataProvider.GetInspectionShapeBasedOnObervations(Section.PK, measurement3D.StartPoint, measurement3D.Direction) as LineStringShape;

                var points = shape.Points;

                // The fold builds cumulative lengths along the shape, starting with 0 for the
                // first point. For points spaced 1, 2 and 3 apart this gives 0, 1, 3 and 6.
                // Skip(2) drops 0 and 1, and with CurrentDistance 5 only 3 remains to be replayed.
                var p = points
                    .Aggregate(new Tuple<Point3D, double, List<KeyValuePair<double, Point3D>>>(points.First(), 0, new List<KeyValuePair<double, Point3D>>()), (x, y) =>
                    {
                        var d = x.Item2 + (x.Item1 - y).Length;
                        x.Item3.Add(new KeyValuePair<double, Point3D>(d, y));
                        return new Tuple<Point3D, double, List<KeyValuePair<double, Point3D>>>(y, d, x.Item3);
                    })
                    .Item3.Skip(2).Where(x => x.Key < CurrentDistance).Select(x => x.Key);
                foreach (var item in p)
                {
                    var d = item;
                    // A copy is passed by ref because TryUpdateCoordinates may adjust the
                    // distance, and the adjusted value is what gets recorded.
                    if (geoSensorWrapper.TryUpdateCoordinates(ref d, out var pos))
                    {
                        measurement3D.Update(d, pos);
                    }

                }
                // The current reading is applied after the vertex distances, so the measurement
                // ends at the latest position.
                var distance = CurrentDistance;
                if (geoSensorWrapper.TryUpdateCoordinates(ref distance, out var position))
                {
                    measurement3D.Update(distance, position);
                }
                // The full point set is written on every recalculation, with a null database
                // context.
                dbHandler.SaveMeasurement(null, measurement3D.PK, measurement3D.GetCurrentMeasurementPoints().Values, false);
            }
        }

        /// <summary>
        /// The node is matched by PK against the upstream node first, then the downstream node. A
        /// node matching neither is ignored.
        /// </summary>
        private void HandleNodeChanged(Node newNode)
        {
            if (newNode?.PK == _upstreamNode?.PK)
            {
                UpstreamNode = newNode;
            }
            else if (newNode?.PK == DownstreamNode?.PK)
            {
                DownstreamNode = newNode;
            }
        }

        /// <summary>
        /// Each string is looked up under CLASS_NAME with the given key, and the English text is
        /// the fallback.
        /// </summary>
        private void InitializeTranslations()
        {
            selectedSectionHasMissingNodeStatusText = Translation.Txt(CLASS_NAME, nameof(selectedSectionHasMissingNodeStatusText), "Selected section has one of the nodes missing");
            failedToConnectStatusText = Translation.Txt(CLASS_NAME, nameof(failedToConnectStatusText), "Failed to connect to 3D Device");
            failedToConnectOSDStatusText = Translation.Txt(CLASS_NAME, "failedToConnectToOSDStatusText", "Failed to connect to OSD Device");
            noSectionSelectedStatusText = Translation.Txt(CLASS_NAME, nameof(noSectionSelectedStatusText), "No section selected");
            noDeviceSelectedStatusText = Translation.Txt(CLASS_NAME, nameof(noDeviceSelectedStatusText), "No 3D device selected");
            startNodeHasNoCoordinatesStatusText = Translation.Txt(CLASS_NAME, "startNodeHasNoCoordinates", "Start node has no coordinates");
        }

        /// <summary>
        /// Equal readings return at once, so neither the lateral check nor a save happens for a
        /// repeated distance.
        /// </summary>
        private void OnDistanceUpdatedCallback(double distance)
        {
            if (distance == _currentDistance)
            {
                return;
            }
            CurrentDistance = distance;

            // The XOR picks which observation distance to compare against. With inspection
            // direction 1 and insertion at the upstream node, true^false selects Distance. With
            // insertion downstream it selects DistanceToGo. A missing inspection counts as
            // direction 1. Both distances must be positive for a match.
            IsLateralNearby = _nearestObservation != null 
                && _nearestObservation.IsLateralObservation
                && _nearestObservation.Distance > 0
                && _nearestObservation.DistanceToGo > 0
                && Math.Abs(_currentDistance
                - ((Inspection?.InspectionDirection ?? 1) == 1 ^ insertionModel.IsFromDownStreamNode == true  ? _nearestObservation.Distance : _nearestObservation.DistanceToGo)) < LATERAL_NOTIFICATION_RADIUS;

            if (IsMeasurementInProgress)
            {
                // Each distinct reading during a measurement is turned into coordinates and the
                // whole point set is saved immediately.
                if (geoSensorWrapper.TryUpdateCoordinates(ref distance, out var position))
                {
                    if (measurement3D is not null)
                    {
                        measurement3D.Update(distance, position);
                        dbHandler.SaveMeasurement(null, measurement3D.PK, measurement3D.GetCurrentMeasurementPoints().Values, false);
                    }
                }
                // Only backward measurements stop themselves. Once the distance falls to 0 or
                // below, for example while reeling back from 8.0 to 0.0, the stop command runs as
                // if the user had pressed it.
                if (distance <= 0d && stopMeasurementCommand.CanExecute(null) && insertionModel.IsForward == false)
                {
                    stopMeasurementCommand.Execute(null);
                }
            }
        }
        
        /// <summary>
        /// Revalidation follows the device reset so the step and status reflect the reinitialized
        /// device.
        /// </summary>
        internal void ReinitializeDevice()
        {
            geoSensorWrapper.Reinitialize(messageHandler, dbHandler, gisDataProvider);
            ValidateStateAndChangeStep();
        }

        internal DirectionClockViewModel GetDirectionClockViewModel()
        {
            // Each call creates a new view model, but all of them share the Direction object.
            return new DirectionClockViewModel(geoSensorWrapper, messageHandler, this, Direction, gisDataProvider);
        }

        internal OffsetViewModel GetStartOffsetViewModel()
        {
            // The model is only recreated if it is null, so any values already entered are kept.
            if (startOffsetAndCameraPresetModel is null)
            {
                startOffsetAndCameraPresetModel = new OffsetAndCameraPreset();
            }
            // The true flag marks this as the start offset view, and GetEndOffsetViewModel passes
            // false for the same model type.
            return new OffsetViewModel(startOffsetAndCameraPresetModel, this, true, gisDataProvider, dbHandler);
        }

        internal OffsetViewModel GetEndOffsetViewModel()
        {
            if (endOffsetAndCameraPresetModel is null)
            {
                endOffsetAndCameraPresetModel = new OffsetAndCameraPreset();
            }
            return new OffsetViewModel(endOffsetAndCameraPresetModel, this, false, gisDataProvider, dbHandler);
        }

        internal InsertionViewModel GetInsertionViewModel()
        {
            // The shared insertion model is reused, so answers already given survive reopening the
            // view.
            if (insertionModel is null)
            {
                insertionModel = new InsertionModel();
            }
            var customTemplateView = new InsertionViewModel(this, insertionModel);
            // Every returned view model gets its own subscription, which feeds insertion changes
            // back into StartNode and the command states.
            customTemplateView.PropertyChanged += InsertionViewModel_PropertyChanged;
            return customTemplateView;
        }

        internal UpdateZLevelOfEndNodeViewModel GetUpdateZLevelOfEndViewModel()
        {
            if(updateZLevelOfEndViewModel is null)
            {
                updateZLevelOfEndViewModel = new UpdateZLevelOfEndNodeViewModel(this, dbHandler, gisDataProvider);
            }
            // The handler is detached before it is attached, so repeated calls keep a single
            // subscription on the same view model.
            updateZLevelOfEndViewModel.PropertyChanged -= UpdateZLevelOfEndViewModel_PropertyChanged;
            updateZLevelOfEndViewModel.PropertyChanged += UpdateZLevelOfEndViewModel_PropertyChanged;
            return updateZLevelOfEndViewModel;
        }

        internal NodeTypeSelectionViewModel GetNodeTypeSelectionModel(ISettingsProvider settingsProvider)
        {
            if (nodeTypeSelectionModel is null)
            {
                nodeTypeSelectionModel = new NodeTypeSelectionModel();
            }
            return new NodeTypeSelectionViewModel(templateProvider, nodeTypeSelectionModel, dbHandler, this, settingsProvider);
        }

        private void InsertionViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // The case labels are property name strings, so the insertion view model must
                // raise exactly "IsInsertedAtDownstreamNode" or "IsForward" for these updates to
                // happen.
                case nameof(IsInsertedAtDownstreamNode):
                    nextStepCommand?.RaiseCanExecuteChanged();
                    // The z-level model is pointed back at the upstream node whenever the
                    // insertion side changes.
                    adjustZLevelOfEndNodeModel.Node = _upstreamNode;
                    adjustZLevelOfEndNodeCommand?.RaiseCanExecuteChanged();
                    OnPropertyChanged(nameof(StartNode));
                    break;
                case nameof(InsertionModel.IsForward):
                    nextStepCommand?.RaiseCanExecuteChanged();
                    adjustZLevelOfEndNodeModel.Node = _upstreamNode;
                    adjustZLevelOfEndNodeCommand?.RaiseCanExecuteChanged();
                    OnPropertyChanged(nameof(StartNode));
                    // IsForward is copied only in this case, keeping the public property in step
                    // with the insertion model.
                    IsForward = insertionModel.IsForward;
                    break;
            }
        }

        private void UpdateZLevelOfEndViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these three properties copy the adjusted levels and node into the model that
            // AdjustZLevelOfEndNodeCommand uses. Other property changes just refresh the command
            // state below.
            if (e.PropertyName == nameof(UpdateZLevelOfEndNodeViewModel.NodeToModify) ||
                e.PropertyName == nameof(UpdateZLevelOfEndNodeViewModel.MeasuredAltitude) ||
                e.PropertyName == nameof(UpdateZLevelOfEndNodeViewModel.CoverZAfterAdjustment))
            {
                var updateZLevelOfEndNodeViewModel = sender as UpdateZLevelOfEndNodeViewModel;
                if (updateZLevelOfEndNodeViewModel != null)
                {
                    adjustZLevelOfEndNodeModel.Node = updateZLevelOfEndNodeViewModel.NodeToModify;
                    adjustZLevelOfEndNodeModel.NewNodeCoverLevel = updateZLevelOfEndNodeViewModel.CoverZAfterAdjustment;
                    adjustZLevelOfEndNodeModel.NewNodeChamberLevel = updateZLevelOfEndNodeViewModel.ChamberZAfterAdjustment;
                    adjustZLevelOfEndNodeModel.MeasuredAltitudeToPrint = updateZLevelOfEndNodeViewModel.MeasuredAltitudeToPrint;
                }
            }
            // This runs for every property change, so NextStepCommand re-evaluates after any edit
            // in the z-level view.
            nextStepCommand?.RaiseCanExecuteChanged();
            OnPropertyChanged(nameof(UpdateZLevelOfEndNodeViewModel));
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters can call this without
        /// arguments.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// This copies both offsets and the end camera preset into the measurement, saves them, and
        /// then derives node diameters from the offsets. It is always executable, so Measurement3D
        /// and both nodes must be set before it runs.
        /// </summary>
        internal class ApplyEndOffsetAndCameraPresetCommand : ICommand
        {
            private readonly MeasurementWizardViewModel viewModel;
            private readonly OffsetAndCameraPreset startOffsetAndCameraPreset;
            private readonly OffsetAndCameraPreset endOffsetAndCameraPreset;
            private IMeasurement3DDatabaseHandler dbHandler;

            public event EventHandler CanExecuteChanged;

            public ApplyEndOffsetAndCameraPresetCommand(MeasurementWizardViewModel measurementWizardViewModel, OffsetAndCameraPreset startOffsetAndCameraPreset, OffsetAndCameraPreset endOffsetAndCameraPreset, IMeasurement3DDatabaseHandler dbHandler)
            {
                viewModel = measurementWizardViewModel;
                this.startOffsetAndCameraPreset = startOffsetAndCameraPreset;
                this.endOffsetAndCameraPreset = endOffsetAndCameraPreset;
                this.dbHandler = dbHandler;
            }

            public bool CanExecute(object parameter) => true;
            public void Execute(object parameter)
            {
                viewModel.Measurement3D.StartOffset = startOffsetAndCameraPreset.Offset;
                viewModel.Measurement3D.EndOffset = endOffsetAndCameraPreset.Offset;
                viewModel.Measurement3D.ApplyEndCameraPreset(endOffsetAndCameraPreset);
                dbHandler.SetOffsetsAndCameraPreset(viewModel.Measurement3D);
                // Node sizes are set only after the offsets are saved, because SetNodeSize reads
                // them back from Measurement3D.
                SetNodeSize();
            }

            /// <summary>
            /// Each non-virtual node with a positive offset gets a diameter of twice its offset.
            /// For example, a start offset of 0.6 with the start at the upstream node gives an
            /// upstream Size1 of 1.2. The value is converted to the column unit and saved as a
            /// decimal. Zero or negative offsets leave the node unchanged.
            /// </summary>
            private void SetNodeSize()
            {
                if (!viewModel.UpstreamNode.IsVirtualNode)
                {
                    // StartNode returns the same object as UpstreamNode or DownstreamNode, so
                    // reference equality shows which end the measurement started from and
                    // therefore which offset belongs to this node.
                    var viewModelOffset = ReferenceEquals(viewModel.StartNode, viewModel.UpstreamNode) ? viewModel.Measurement3D.StartOffset : viewModel.Measurement3D.EndOffset;
                    if (viewModelOffset > 0)
                    {
                        var offset = viewModelOffset * 2;
                        // A clone is changed and assigned so that the UpstreamNode setter sees a
                        // different object and raises its notifications.
                        var newNode = viewModel.UpstreamNode.Clone();
                        newNode.Size1 = offset;
                        viewModel.UpstreamNode = newNode;
                        offset = viewModel.templateProvider.ConvertToColumnUnit(offset,  nodeDiameterProperty);
                        viewModel.dbHandler.SetNodeSize(viewModel.UpstreamNode.PK, (decimal)offset);
                    }
                }

                if (!viewModel.DownstreamNode.IsVirtualNode)
                {
                    // The offsets are swapped relative to the upstream block: if the start is
                    // upstream, the downstream node takes the end offset.
                    var viewModelOffset = ReferenceEquals(viewModel.StartNode, viewModel.UpstreamNode) ? viewModel.Measurement3D.EndOffset : viewModel.Measurement3D.StartOffset;
                    if (viewModelOffset > 0)
                    {
                        var offset = viewModelOffset * 2;
                        var newNode = viewModel.DownstreamNode.Clone();
                        newNode.Size1 = offset;
                        viewModel.DownstreamNode = newNode;
                        offset = viewModel.templateProvider.ConvertToColumnUnit(offset,  nodeDiameterProperty);
                        viewModel.dbHandler.SetNodeSize(viewModel.DownstreamNode.PK, (decimal)offset);
                    }
                }
            }
        }

        internal class OverwriteSectionShapeWithUpperNotNodeConfirmedCommand : ICommand
        {
            private readonly MeasurementWizardViewModel viewModel;
            private readonly IVxMessageHandler messageHandler;

            public event EventHandler CanExecuteChanged;
            public OverwriteSectionShapeWithUpperNotNodeConfirmedCommand(IVxMessageHandler messageHandler, MeasurementWizardViewModel viewModel)
            {
                this.viewModel = viewModel;
                this.messageHandler = messageHandler;
            }

            /// <summary>
            /// This requires an existing measurement. Measurement3D's setter refreshes this state.
            /// </summary>
            public bool CanExecute(object parameter)
            {
                return viewModel.MeasurementPK.HasValue;
            }

            public void Execute(object parameter)
            {
                // When the measurement was inserted from the downstream node and that node's type
                // is "NOD", nothing is flagged.
                if(viewModel.insertionModel?.IsFromDownStreamNode == true)
                {
                    if (viewModel.DownstreamNode?.Type == "NOD")
                    {
                        return;
                    }
                }
                // Otherwise the wizard is marked as needing the camera centralised after the
                // backward measurement.
                viewModel.RequiresCentralisingAfterBackwardMeasurement = true;
            }

            public void RaiseCanExecuteChanged()
            {
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        
        public class CancelMeasurementCommand : ICommand
        {
            private readonly MeasurementWizardViewModel viewModel;

            public CancelMeasurementCommand(MeasurementWizardViewModel viewModel)
            {
                this.viewModel = viewModel;
            }

            public event EventHandler CanExecuteChanged;

            /// <summary>
            /// This reads the field directly, and it also requires a section.
            /// </summary>
            public bool CanExecute(object parameter)
            {
                return viewModel._isMeasurementInProgress && viewModel.Section != null;
            }

            public void Execute(object parameter)
            {
                // The flag is cleared first, so commands refreshed during the remaining steps
                // already see no measurement in progress.
                viewModel.IsMeasurementInProgress = false;
                viewModel.geoSensorWrapper.StopMeasurement();
                viewModel.messageHandler.Stop3DMeasurement();
                // When no measurement exists, Guid.Empty is passed to the delete call. The
                // measurement is cleared only after its PK has been read here.
                viewModel.dbHandler.DeleteMeasurement(viewModel?.measurement3D?.PK ?? Guid.Empty);
                viewModel.CurrentStep = WizardStep.InsertionPreview;
                viewModel.Measurement3D = null;
            }

            public void RaiseCanExecuteChanged()
            {
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        
        public class PreviousStepCommand : ICommand
        {
            private readonly MeasurementWizardViewModel viewModel;

            public PreviousStepCommand(MeasurementWizardViewModel viewModel)
            {
                this.viewModel = viewModel;
            }
            public event EventHandler CanExecuteChanged;

            /// <summary>
            /// Going back is blocked on Invalid and InsertionPreview, during a running Measurement
            /// step, and on the post-measurement steps that must be completed.
            /// </summary>
            public bool CanExecute(object parameter)
            {
                return viewModel._currentStep != WizardStep.Invalid
                       && viewModel._currentStep != WizardStep.InsertionPreview
                       && (!viewModel.IsMeasurementInProgress || viewModel._currentStep != WizardStep.Measurement)
                       && viewModel._currentStep != WizardStep.OverwriteSectionShapeQuestion
                       && viewModel._currentStep != WizardStep.OffsetAndPresetAtEndNode
                       && viewModel._currentStep != WizardStep.EndNodeTypeSelection
                       && viewModel._currentStep != WizardStep.UpdateZLevelOfEndNodeQuestion;
            }

            public void Execute(object parameter)
            {
                // Steps not listed here leave CurrentStep unchanged.
                switch (viewModel._currentStep)
                {
                    case WizardStep.OffsetAndPreset:
                        // A real start node walks back from OffsetAndPreset to InsertionPreview,
                        // because for such nodes OffsetAndPreset comes before DirectionClock. A
                        // virtual or missing start node goes back to DirectionClock.
                        if (viewModel.StartNode is not null && !viewModel.StartNode.IsVirtualNode)
                        {
                            viewModel.CurrentStep = WizardStep.InsertionPreview;
                            break;
                        }
                        else
                        {
                            viewModel.CurrentStep = WizardStep.DirectionClock;
                        }

                        break;
                    case WizardStep.DirectionClock:
                        // This mirrors the previous case: a real start node returns from
                        // DirectionClock to OffsetAndPreset, while a virtual or missing one
                        // returns to InsertionPreview.
                        if (viewModel.StartNode is not null && !viewModel.StartNode.IsVirtualNode)
                        {
                            viewModel.CurrentStep = WizardStep.OffsetAndPreset;
                            break;
                        }

                        viewModel.CurrentStep = WizardStep.InsertionPreview;
                        break;
                    case WizardStep.Measurement:
                        // This assumes StartNode is set. A virtual start that is not a connector,
                        // or any backward measurement from a virtual start, goes back to
                        // DirectionClock. Everything else goes back to InsertionPreview.
                        if(viewModel.StartNode.IsVirtualNode && (!viewModel.StartNode.IsConnectorNode || viewModel.IsForward == false))
                        {
                            viewModel.CurrentStep = WizardStep.DirectionClock;
                            break;
                        }
                        viewModel.CurrentStep = WizardStep.InsertionPreview;
                        break;
                    case WizardStep.LateralEntranceProcedure:
                        // The lateral procedure goes back to the centralising step that matches
                        // the section: pipe for a lateral on a lateral, main pipe otherwise.
                        viewModel.CurrentStep = viewModel.IsLateralOnLateral ? WizardStep.CentraliseCameraInPipe : WizardStep.CentraliseCameraInMainPipe;
                        break;
                    case WizardStep.Validation:
                        viewModel.CurrentStep = WizardStep.InsertionPreview;
                        break;
                    case WizardStep.CentraliseCameraInPipe:
                    case WizardStep.CentraliseCameraInMainPipe:
                        viewModel.CurrentStep = WizardStep.DirectionClock;
                        break;
                }
            }

            public void RaiseCanExecuteChanged()
            {
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        
        public class StopMeasurementCommand : ICommand
        {
            /// <summary>
            /// When set, stopping is marshalled onto this control's thread.
            /// </summary>
            internal Control ControlToSynchroniseWith;
            private readonly MeasurementWizardViewModel viewModel;

            public StopMeasurementCommand(MeasurementWizardViewModel viewModel)
            {
                this.viewModel = viewModel;
            }

            public event EventHandler CanExecuteChanged;

            public bool CanExecute(object parameter)
            {
                return viewModel._isMeasurementInProgress;
            }

            public void Execute(object parameter)
            {
                StopMeasurement(parameter);
            }

            public void RaiseCanExecuteChanged()
            {
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }

            /// <summary>
            /// The parameter is passed unchanged to the database handler, which may receive null.
            /// </summary>
            public void StopMeasurement(object nullableDbContext)
            {
                // A measurement with no length is cancelled instead of stopped, which deletes it
                // and returns the wizard to InsertionPreview. This requires Measurement3D to be
                // set.
                if (TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Calculations.GetShapeLength(viewModel.Measurement3D.GetCurrentMeasurementPoints().Values.ToList()) <= 0)
                {
                    viewModel.cancelMeasurementCommand?.Execute(null);
                    return;
                }
                // On the wrong thread, the same method is queued with BeginInvoke and re-run from
                // the start, including the length check, then this call returns without waiting.
                if (ControlToSynchroniseWith != null && ControlToSynchroniseWith.InvokeRequired)
                {
                    ControlToSynchroniseWith?.BeginInvoke(new Action(() =>
                    {
                        StopMeasurement(nullableDbContext);
                    }));
                    return;
                }

                viewModel.IsMeasurementInProgress = false;
                // This removes the method from the message handler's MeasurementStopped event, so
                // a later stop event no longer calls it.
                viewModel.messageHandler.MeasurementStopped -= StopMeasurement;
                if (viewModel.measurement3D != null)
                {
                    // The points are saved and the device is stopped only when a measurement
                    // exists. The message handler is told to stop in either case.
                    viewModel.dbHandler.StopMeasurementWithDbContextWhichMightBeNull(nullableDbContext, viewModel.measurement3D.PK, viewModel.measurement3D.GetCurrentMeasurementPoints().Values);
                    viewModel.geoSensorWrapper.StopMeasurement();
                }
                viewModel.messageHandler.Stop3DMeasurement();

                // The next-step transition comes last, after the flag, the saved data and both
                // stop calls are settled.
                viewModel.nextStepCommand.TransitionAfterMeasurementFinished();
            }
        }
        #region Strings to translate
        /// <summary>
        /// InitializeTranslations fills these, and ValidateStateAndChangeStep shows them through
        /// StatusText.
        /// </summary>
        private string failedToConnectStatusText;
        private string failedToConnectOSDStatusText;
        private string noDeviceSelectedStatusText;
        private string noSectionSelectedStatusText;
        private string selectedSectionHasMissingNodeStatusText;
        private string startNodeHasNoCoordinatesStatusText;
        #endregion

        private ValvaRia.Measurement3D.Models.Section _section;
        private ValvaRia.Measurement3D.Models.Node _upstreamNode;
        private ValvaRia.Measurement3D.Models.Node _downstreamNode;
        private SectionInspection _inspection;
        private WizardStep _currentStep;
        private bool _isMeasurementInProgress;
        private string _measurementStatus;
        private double _currentDistance;
        /// <summary>
        /// A value is written on each LateralEntranceAvailable read, so the getter's non-null
        /// assertion always holds.
        /// </summary>
        private bool? _lateralEntranceAvailable = null;
        private bool? _userWantsToPerformLateralEntrance;
        private Observation _nearestObservation;
        private string _statusText;
        private bool _isLateralNearby = false;
        private bool? _isForward = null;
        private bool _isAbandoned = false;
        /// <summary>
        /// This backing field is read directly by the nested commands and the distance callback.
        /// Only the Measurement3D setter also updates the z-level model and command states.
        /// </summary>
        private TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Measurement3D measurement3D;

        /// <summary>
        /// Invalid is the default value, so a new instance starts in Invalid until
        /// ValidateStateAndChangeStep moves it to InsertionPreview.
        /// </summary>
        public enum WizardStep
        {
            Invalid,
            Calibration,
            InsertionPreview,
            DirectionClock,
            CentraliseCameraInPipe,
            CentraliseCameraInMainPipe,
            LateralEntranceProcedure,
            OffsetAndPreset,
            OffsetAndPresetAtEndNode,
            Measurement,
            OverwriteSectionShapeQuestion,
            Validation,
            MakeBackwardsMeasurementQuestion,
            LateralUpperNodeConfirmedQuestion,
            PlotNodeQuestion,
            CentraliseCameraInMainPipeAfterMeasurement,
            EndNodeTypeSelection,
            UpdateZLevelOfEndNodeQuestion
        }

    }
}
