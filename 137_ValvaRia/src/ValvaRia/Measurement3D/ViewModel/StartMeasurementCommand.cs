/*
 * Starts a 3D measurement for the wizard's section. Execute marks the view model as measuring,
 * builds the start state and tells the message handler to begin; if anything throws, it clears the
 * flag again. StartNewMeasurement takes the start pipe and camera directions either from the
 * angles entered at the direction step or from the section geometry. It then finds the start
 * point, shifts it by the start offset and camera preset, and stores the offset and node size when
 * an offset is set. Finally it creates and saves a Measurement3D with its first points, starts the
 * geo sensor with the same start values, and links the stop command to MeasurementStopped.
 */
namespace ValvaRia.Measurement3D.ViewModel
{
    using System;
    using System.Windows.Input;
    using ValvaRia.Measurement3D.Models;
    using ValvaRia.Measurement3D.Interfaces;
    using TORLATIX.Core.Logs;
    using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
    using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
    using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
    using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.Configuration;
    using InspectionDirection = TORLATIX.ValvaRia.MQData.InspectionDirection;

    /// <summary>
    /// This command will start the measurement and save the model in the database.
    /// </summary>
    public class StartMeasurementCommand : ICommand
    {
        private readonly IMeasurementWizardViewModel viewModel;
        private readonly IVxMessageHandler messageHandler;
        private readonly IMeasurement3DDatabaseHandler dbHandler;
        private readonly ITemplateProvider templateProvider;
        private readonly IGisDataProvider gisDataProvider;
        private readonly IGeoSensorWrapper geoSensorWrapper;
        private readonly ICommand stopMeasurementCommand;
        /// <summary>
        /// Offset and camera preset entered for the start. The offset shifts the start point and,
        /// doubled, becomes the start node size.
        /// </summary>
        private readonly OffsetAndCameraPreset startOffsetAndCameraPreset;
        /// <summary>
        /// Column name given to the template provider so the doubled offset is converted into that
        /// column's unit.
        /// </summary>
        private static readonly string nodeDiameterProperty = "OBJ_Size1";

        public event EventHandler CanExecuteChanged;
        public StartMeasurementCommand(IMeasurementWizardViewModel viewModel, IVxMessageHandler messageHandler, IMeasurement3DDatabaseHandler dbHandler, ITemplateProvider templateProvider, IGisDataProvider gisDataProvider, IGeoSensorWrapper geoSensorWrapper, ICommand stopMeasurementCommand, OffsetAndCameraPreset startOffsetAndCameraPreset)
        {
            this.viewModel = viewModel;
            this.messageHandler = messageHandler;
            this.startOffsetAndCameraPreset = startOffsetAndCameraPreset;
            this.dbHandler = dbHandler;
            this.templateProvider = templateProvider;
            this.gisDataProvider = gisDataProvider;
            this.geoSensorWrapper = geoSensorWrapper;
            this.stopMeasurementCommand = stopMeasurementCommand;
        }

        public bool CanExecute(object parameter)
        {
            // Prevents a second start while one is running, and requires a loaded section.
            return !viewModel.IsMeasurementInProgress && viewModel.Section != null;
        }

        public void Execute(object parameter)
        {
            // Set before the work so CanExecute turns false during the start. The catch clears it
            // and rethrows, so a failed start does not leave the wizard marked as measuring.
            viewModel.IsMeasurementInProgress = true;
            try
            {
                // IsForward defaults to true when unset, but IsFromDownStreamNode is read with
                // .Value, so it must be set. NextStepCommand only leaves InsertionPreview when
                // both are set.
                StartNewMeasurement(viewModel.Inspection.PK,
                               viewModel.InsertionModel.IsForward ?? true,
                               viewModel.Section.Key,
                               viewModel.UpstreamNode.Key,
                               viewModel.DownstreamNode.Key,
                               !viewModel.InsertionModel.IsFromDownStreamNode.Value);

                messageHandler.Start3DMeasurement();
            }
            catch
            {
                viewModel.IsMeasurementInProgress = false;
                throw;
            }
            // Set only after a start that did not throw.
            viewModel.MeasurementStatus = "Measurement is in progress. Move the device through the pipe or press Stop to finish the measurement.";
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Prepares to start a new measurement
        /// </summary>
        /// <param name="parentPk">PK of the parent <see cref="Inspection"/>object.</param>
        /// <param name="isForward">Is the measurement forward.</param>
        /// <param name="sectionKey">Key of the <see cref="Section"/> object.</param>
        /// <param name="upstreamNodeKey">Key of the upstream <see cref="Node"/>.</param>
        /// <param name="downstreamNodeKey">Key of the downstream <see cref="Node"/>.</param>
        /// <param name="isDeviceInsertedInUpstreamNode">
        /// Device inserted in upstream node, if forward the upstream node will be the start node.
        /// </param>
        private void StartNewMeasurement(Guid parentPk, bool isForward, string sectionKey, string upstreamNodeKey,
            string downstreamNodeKey, bool isDeviceInsertedInUpstreamNode)
        {
            Vector3D startPipeDirection;
            Vector3D startCameraDirection;
            if (!viewModel.Direction.RequiresRecalculation) // We have already the direction of the pipe. Skip the measurement of the direction and calculate with the angles.
            {
                // The pipe direction is built with 0 in place of AngleZ, so only the camera
                // direction carries that angle.
                startPipeDirection = Vector3DTools.Vector3DFromAngles(viewModel.Direction.GlobalAngle, 0);
                startCameraDirection = Vector3DTools.Vector3DFromAngles(viewModel.Direction.GlobalAngle, viewModel.Direction.AngleZ);
            }
            else
            {
                // The XOR picks the node the device starts from. Inserted upstream and forward
                // gives true XOR true = false, so the upstream node FK is used; inserted upstream
                // and backward gives true, so the downstream FK is used.
                startCameraDirection = gisDataProvider.GetSectionDirectionAtNode(viewModel.Section.PK, isDeviceInsertedInUpstreamNode ^ viewModel.InsertionModel.IsForward.Value ? viewModel.Section.DownstreamNodeFK.Value : viewModel.Section.UpstreamNodeFK.Value);
                startCameraDirection.Normalize();
                if (viewModel.IsForward == false)
                { 
                    // Reversed when the view model's IsForward is false; the rest of this method
                    // reads the insertion model's IsForward.
                    startCameraDirection = -startCameraDirection;
                }
                // The pipe direction is the camera direction flattened onto the XY plane and
                // normalised again.
                startPipeDirection = new Vector3D(startCameraDirection.X, startCameraDirection.Y, 0.0);
                startPipeDirection.Normalize();
            }                

            if (!gisDataProvider.TryGetSectionStartingPoint(viewModel.Section.PK, isDeviceInsertedInUpstreamNode ^ viewModel.InsertionModel.IsForward.Value ? viewModel.Section.DownstreamNodeFK.Value : viewModel.Section.UpstreamNodeFK.Value, viewModel.InsertionModel.IsForward.Value, viewModel.CurrentDistance, out Point3D startPosition) && startPosition == new Point3D(0, 0, 0))
            {
                // A failed lookup that still gives the node's chamber (a lateral without its RAP) starts
                // there; only a lookup that found no point at all stops the start.
                throw new InvalidOperationException("The starting point of the section could not be determined.");
            }

            // Connector start nodes keep the looked-up point. Other start points move by the
            // offset along the flattened pipe direction, so an offset of 0.5 on a backward run
            // moves the point 0.5 against startPipeDirection.
            if (!viewModel.StartNode.IsConnectorNode)
            {
                startPosition = startPosition + startPipeDirection * startOffsetAndCameraPreset.Offset * (viewModel.InsertionModel.IsForward.Value ? 1 : -1);
            }

            // The camera point lies CameraPreset further along the unflattened camera direction,
            // with the same forward or backward sign.
            Point3D startCameraPosition = startPosition + startCameraDirection * startOffsetAndCameraPreset.CameraPreset * (viewModel.InsertionModel.IsForward.Value ? 1 : -1);

            if (startOffsetAndCameraPreset.Offset > 0.0)
            {
                // XOR: the section offset is written only when exactly one of these holds, the
                // start node is the upstream node or the inspection direction is upstream, not
                // both.
                if (viewModel.StartNode.Key == viewModel.UpstreamNode.Key ^ viewModel.Inspection.InspectionDirection == (int)InspectionDirection.UpStream)
                {
                    dbHandler.SetOffset(viewModel.Section.PK, isDeviceInsertedInUpstreamNode ^ viewModel.InsertionModel.IsForward.Value ? viewModel.Section.DownstreamNodeFK.Value : viewModel.Section.UpstreamNodeFK.Value, startOffsetAndCameraPreset.Offset);
                }
                // The database gets the doubled offset converted to the OBJ_Size1 column unit,
                // while Size1 in memory gets the unconverted doubled offset.
                var newNodeSize = templateProvider.ConvertToColumnUnit(startOffsetAndCameraPreset.Offset * 2.0, nodeDiameterProperty);
                if (!viewModel.StartNode.IsVirtualNode)
                {
                    // Save the new node diameter to the database.
                    dbHandler.SetNodeSize(viewModel.StartNode.PK, (decimal)newNodeSize, false);
                    viewModel.StartNode.Size1 = startOffsetAndCameraPreset.Offset * 2;
                }

            }

            // The node PK passed is the downstream one when exactly one of isForward and
            // isDeviceInsertedInUpstreamNode is true; forward from the upstream node gives the
            // upstream PK.
            var measurement = new Measurement3D(Logger.Get<Measurement3D>(VXComponent.Measurement3D),
                                                isForward,
                                                (isForward ^ isDeviceInsertedInUpstreamNode) ? viewModel.DownstreamNode.PK : viewModel.UpstreamNode.PK,
                                                false)
            {
                Date = DateTime.Now,
                InspectionFk = parentPk
            };

            // The database assigns the PK, which SaveMeasurement at the end of this method needs.
            measurement.PK = dbHandler.AddMeasurementToDB(measurement, viewModel.Section.Key);
            viewModel.Measurement3D = measurement;

            // For the first point of the measurement we use the distance from database
            viewModel.Measurement3D.Start(viewModel.InsertionModel.IsForward ?? true ? 0 : viewModel.CurrentDistance, startPosition);
            // With a camera preset, a second point is added at that distance for the camera
            // position; a preset of 0 leaves only the start point.
            if (startOffsetAndCameraPreset.CameraPreset > 0.0)
            {
                viewModel.Measurement3D.Update(startOffsetAndCameraPreset.CameraPreset, startCameraPosition, false);
            }

            // The final argument is the start distance for the sensor: CameraPreset when forward,
            // CurrentDistance minus CameraPreset when backward, so 42.0 and 0.3 give 41.7.
            geoSensorWrapper.Start(sectionKey, upstreamNodeKey, downstreamNodeKey, new MeasurementStartParams()
            {
                Direction = startPipeDirection,
                DirectionZDeg = viewModel.Direction.AngleZ,
                IsForward = viewModel.InsertionModel.IsForward ?? true,
                StartPosition = startPosition
            },
            (viewModel.InsertionModel.IsForward ?? true) ? startOffsetAndCameraPreset.CameraPreset : viewModel.CurrentDistance - startOffsetAndCameraPreset.CameraPreset, out _);

            // Connects the message handler's stop notification to the stop command.
            messageHandler.MeasurementStopped += stopMeasurementCommand.Execute;

            // Persists the one or two points recorded so far under the PK obtained above.
            dbHandler.SaveMeasurement(measurement.PK, measurement.GetCurrentMeasurementPoints().Values, false);
        }
    }
}
