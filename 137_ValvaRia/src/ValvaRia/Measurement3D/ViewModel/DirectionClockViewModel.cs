/*
 * Computes the starting direction shown on the direction clock step of a measurement wizard and
 * pushes it to the message handler. It listens to the parent wizard view model. When the current
 * step becomes the direction clock, or the start node changes while on that step,
 * UpdateCurrentAngle derives a horizontal angle and an inclination. In the backward case they come
 * from the geosensor; otherwise they come from the section and parent-inspection directions given
 * by the GIS provider. Angle and ZAngle read and write the shared Direction object, and each real
 * change of Angle resends the direction with the start node and an optional WKT start point.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.Core;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System;
using System.ComponentModel;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.ViewModel
{
    public class DirectionClockViewModel : INotifyPropertyChanged
    {
        public static string CLASS_NAME = "ValvaRia.Measurement3D.ViewModel.DirectionClockViewModel";

        /// <summary>
        /// Created in the constructor before any angle update. UpdateCurrentAngle runs it to take
        /// the inclination from the sensor, and falls back to the section slope when it cannot
        /// execute.
        /// </summary>
        public ICommandWithRaiseCanExecuteChanged getInclinationCommand;
        /// <summary>
        /// Reference for absolute headings: +Y is treated as north, so headings are measured from
        /// +Y in the XY plane.
        /// </summary>
        private readonly Vector3D northVector = new Vector3D(0, 1, 0);
        private IGeoSensorWrapper geoSensorWrapper;
        private IVxMessageHandler messageHandler;
        private IMeasurementWizardViewModel parentViewModel;
        /// <summary>
        /// Angle, ZAngle and IsRelative store their values in this object rather than in fields of
        /// the view model.
        /// </summary>
        private Direction direction;
        private IGisDataProvider gisDataProvider;
        private string statusTextSectionDirection;
        private string statusTextLateralDirection;
        private string statusTextLateralEntranceProcedure;
        /// <summary>
        /// Null until EnableAngleZ is first read; that read caches the sensor's
        /// DeviceRequiresZDirection here.
        /// </summary>
        private bool? _enableAngleZ;

        public DirectionClockViewModel(IGeoSensorWrapper wrapper, IVxMessageHandler messageHandler, IMeasurementWizardViewModel parentViewModel, Direction direction, IGisDataProvider gisDataProvider)
        {
            this.geoSensorWrapper = wrapper;
            this.messageHandler = messageHandler;
            this.parentViewModel = parentViewModel;
            this.parentViewModel.PropertyChanged += ParentViewModel_PropertyChanged;

            this.getInclinationCommand = new GetInclinationCommand(this);

            this.direction = direction;
            this.gisDataProvider = gisDataProvider;

            InitializeTranslations();
        }

        private void InitializeTranslations()
        {
            statusTextLateralEntranceProcedure = Translation.Txt(CLASS_NAME, "directionForLatEntranceStatusText", "Select direction of the device in main pipe");
            statusTextSectionDirection = Translation.Txt(CLASS_NAME, "SectionDirectionStatusText", "Select starting direction");
            statusTextLateralDirection = Translation.Txt(CLASS_NAME, "LateralDirectionStatusText", "Select starting direction relative to main pipe");
        }

        /// <summary>
        /// Recomputes and resends the angle only while the wizard is on the direction clock step.
        /// It then re-raises every parent property name on this object, so bindings to forwarded
        /// properties such as Section and IsForward refresh.
        /// </summary>
        private void ParentViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(IMeasurementWizardViewModel.CurrentStep):
                    {
                        if (parentViewModel.CurrentStep == MeasurementWizardViewModel.WizardStep.DirectionClock)
                        {
                            UpdateCurrentAngle();
                            SendDirectionIfDirectionClockIsActive();
                            parentViewModel.StatusText = StatusText;
                        }
                        break;
                    }
                case nameof(IMeasurementWizardViewModel.StartNode):
                    {
                        if (parentViewModel.CurrentStep == MeasurementWizardViewModel.WizardStep.DirectionClock)
                        {
                            UpdateCurrentAngle();
                            SendDirectionIfDirectionClockIsActive();
                            parentViewModel.StatusText = StatusText;
                        }

                        // The angle needs to be recalculated, but some actions depends on the updated IsForward state.
                        // In this way, subscribers will be notified about the new IsForward.
                        OnPropertyChanged(nameof(IsForward));
                        break;
                    }
            }

            OnPropertyChanged(e.PropertyName);
        }

        internal void UpdateCurrentAngle()
        {
            var section = parentViewModel.Section;

            // Relative mode applies when starting at a connector node with no lateral entrance;
            // the angle is then taken from the parent direction instead of from north.
            if (parentViewModel.StartNode?.IsConnectorNode is true && !parentViewModel.LateralEntranceAvailable)
            {
                this.IsRelative = true;
            }
            else
            {
                this.IsRelative = false;
            }

            // When IsForward is false, heading and tilt come straight from the sensor. A null
            // IsForward falls through to the GIS branch, which also needs a known insertion side
            // and a section.
            if (parentViewModel.IsForward == false)
            {
                geoSensorWrapper.GetSensorOrientation(out var angle, out var zAngle);
                Angle = angle;
                ZAngle = zAngle;
            }
            else if (IsInsertedAtDownstreamNode != null && parentViewModel.Section != null)
            {
                // With no start node, Guid.Empty is passed to the provider.
                var startingNode = parentViewModel.StartNode?.PK ?? Guid.Empty;
                Vector3D sectionDirection = gisDataProvider.GetSectionDirectionAtNode(section.PK, startingNode);
                Vector3D parentInspDirection = gisDataProvider.GetParentInspectionDirectionAtConnectorNode(section.PK);
                Vector3D parentSectionDirection = gisDataProvider.GetParentSectionDirectionAtConnectorNode(section.PK);

                // Z is dropped so that the heading is measured in the horizontal plane only.
                Vector3D sectionDirection2D = new Vector3D(sectionDirection.X, sectionDirection.Y, 0);

                direction.ParentAngle = AngleBetweenNegative180To180(northVector, new Vector3D(parentInspDirection.X, parentInspDirection.Y, 0));
                if (parentViewModel.StartNode?.IsConnectorNode is true && parentViewModel.LateralEntranceAvailable)
                {
                    Angle = AngleBetweenNegative180To180(northVector, new Vector3D(parentInspDirection.X, parentInspDirection.Y, 0));
                    // Because == binds tighter than ^, the angle is turned 180° when exactly one
                    // of two things holds: insertion at the parent's downstream node, or parent
                    // section and inspection directions more than 10° apart.
                    if (parentViewModel.IsInsertedAtParentsDownstreamNode == true ^ Vector3D.AngleBetween(parentSectionDirection, parentInspDirection) > 10)
                    {
                        // Shifts -180..180 by half a turn into 0..360; for example -90 becomes 90
                        // and 90 becomes 270.
                        Angle = (Angle + 180) % 360;
                    }
                }
                else
                {
                    Angle = AngleBetweenNegative180To180(northVector, sectionDirection2D);
                    if (IsForward != null && IsForward == false)
                    {
                        Angle = (Angle + 180) % 360;
                    }
                    // If we use relative angle then the we use section's direction as reference
                    // instead of the North.
                    if (IsRelative)
                    {
                        // The parent angle is first brought into 0..360, so a parent of -90
                        // becomes 270. An Angle of 90 then becomes -180, so the result can lie
                        // outside 0..360.
                        Angle -= (direction.ParentAngle + 360) % 360;
                    }
                }

                if (getInclinationCommand.CanExecute(this))
                {
                    getInclinationCommand.Execute(this);
                }
                else
                {
                    // Gives the section slope in degrees: the angle between the horizontal
                    // projection and the full direction, signed by Z so that rising sections are
                    // positive.
                    ZAngle = Vector3D.AngleBetween(new Vector3D(sectionDirection.X, sectionDirection.Y, 0), sectionDirection) * Math.Sign(sectionDirection.Z);
                }
            }
        }

        private void SendDirectionIfDirectionClockIsActive()
        {
            // Sends nothing unless the wizard is on the direction clock step, a direction and a
            // start node exist, and IsForward is known.
            if (parentViewModel.CurrentStep == MeasurementWizardViewModel.WizardStep.DirectionClock &&
                direction != null && parentViewModel.StartNode != null)
            {
                if (parentViewModel.IsForward.HasValue)
                {
                    string wktPositionString = null;
                    // Connector nodes send no position, and a failed starting-point lookup also
                    // leaves the WKT string null.
                    if (!parentViewModel.StartNode.IsConnectorNode)
                    {
                        if (gisDataProvider.TryGetSectionStartingPoint(parentViewModel.Section.PK, parentViewModel.StartNode.PK, parentViewModel.IsForward.Value, parentViewModel.CurrentDistance, out Point3D point3D))
                        {
                            // geo position of starting point = section starting position - current distance in direction of section (forward or backward)
                            wktPositionString = ((TORLATIX.ValvaRia.SDK.GIS.Infrastructure.ShapeWKT)new TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Shapes.PointShape(point3D)).ToWKTString();
                        }
                    }
                    // GlobalAngle is turned by 180 when moving backward and wrapped with % 360.
                    // IsForward cannot be null here, because HasValue was checked above.
                    messageHandler.SelectDirection((this.direction.GlobalAngle + (this.IsForward.GetValueOrDefault(true) ? 0 : 180)) % 360, parentViewModel.StartNode.PK, wktPositionString);
                }
            }
        }

        /// <summary>
        /// Uses <see cref="Vector3D.CrossProduct(Vector3D, Vector3D)"/> to determine rotationDirection.
        /// <see cref="Vector3D.AngleBetween(Vector3D, Vector3D)"/> with 0 is between -180° and 180°.
        /// </summary>
        private static double AngleBetweenNegative180To180(Vector3D vector1, Vector3D vector2)
        {
            var crossProduct = Vector3D.CrossProduct(vector1, vector2);
            // With north (0,1,0) and east (1,0,0), the cross product's Z is -1, giving +90. West
            // gives Z = 1 and -90. So clockwise from north is positive.
            double rotationDirection = crossProduct.Z > 0 ? -1 : 1;
            return rotationDirection
                * Vector3D.AngleBetween(vector1, vector2);
        }

        public double Angle
        {
            get
            {
                return this.direction.Angle;
            }
            set
            {
                // Equal values return early, so no duplicate direction is sent to the message
                // handler.
                if (value == this.direction.Angle)
                {
                    return;
                }

                this.direction.Angle = value;
 
                // Each distinct assignment is sent, so the intermediate values that
                // UpdateCurrentAngle assigns are also sent while the clock step is active.
                SendDirectionIfDirectionClockIsActive();
                OnPropertyChanged();
            }
        }

        public double ZAngle
        {
            get
            {
                return this.direction.AngleZ;
            }
            set
            {
                // Unlike Angle, this notifies even when the value is unchanged and does not resend
                // the direction.
                this.direction.AngleZ = value;
                OnPropertyChanged();
            }
        }

        public bool IsRelative
        {
            get
            {
                return this.direction.IsRelative;
            }
            set
            {
                this.direction.IsRelative = value;
                // The inclination command's CanExecute reads IsRelative, so its CanExecuteChanged
                // is raised here.
                getInclinationCommand?.RaiseCanExecuteChanged();
                OnPropertyChanged();
            }
        }

        public bool EnableAngleZ
        {
            get
            {
                if (!_enableAngleZ.HasValue)
                {
                    _enableAngleZ = geoSensorWrapper.DeviceRequiresZDirection;
                }
                return _enableAngleZ.Value;
            }
            // A set value replaces the cached device default until it is set again.
            set
            {
                _enableAngleZ = value;
                getInclinationCommand?.RaiseCanExecuteChanged();
                OnPropertyChanged();
            }
        }

        public bool? IsForward
        {
            get => parentViewModel.IsForward;
        }

        private bool? IsInsertedAtDownstreamNode
        {
            get => parentViewModel.IsInsertedAtDownstreamNode;
        }

        public Models.Section Section
        {
            get => parentViewModel.Section;
        }

        /// <summary>
        /// Returns one of three texts. A forward start at a connector node with a lateral entrance
        /// gets the lateral entrance procedure. A forward connector start without one gets the
        /// lateral direction text. Anything else gets the section direction text.
        /// </summary>
        public string StatusText
        {
            get
            {
                if (!(parentViewModel.StartNode?.IsConnectorNode is true) || !(parentViewModel.IsForward is true) || !parentViewModel.LateralEntranceAvailable)
                {
                    if (!(parentViewModel.StartNode?.IsConnectorNode is true) || !(parentViewModel.IsForward is true))
                    {
                        return statusTextSectionDirection;
                    }
                    else
                    {
                        return statusTextLateralDirection;
                    }
                }
                else
                {
                    return statusTextLateralEntranceProcedure;
                }
            }
        }

        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Reads the sensor inclination into ZAngle. It can execute only when Z direction is
        /// enabled and the angle is not relative.
        /// </summary>
        public class GetInclinationCommand : ICommandWithRaiseCanExecuteChanged
        {
            private readonly DirectionClockViewModel viewModel;

            public GetInclinationCommand(DirectionClockViewModel viewModel)
            {
                this.viewModel = viewModel;
            }

            public event EventHandler CanExecuteChanged;

            public bool CanExecute(object parameter)
            {
                return viewModel.EnableAngleZ && !viewModel.IsRelative;
            }

            public void Execute(object parameter)
            {
                // A failed read leaves ZAngle at its previous value.
                if (viewModel.geoSensorWrapper.TryGetInclination(out var angle))
                {
                    viewModel.ZAngle = angle;
                }
            }

            /// <summary>
            /// Called by the IsRelative and EnableAngleZ setters, because CanExecute reads both.
            /// </summary>
            public void RaiseCanExecuteChanged()
            {
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
