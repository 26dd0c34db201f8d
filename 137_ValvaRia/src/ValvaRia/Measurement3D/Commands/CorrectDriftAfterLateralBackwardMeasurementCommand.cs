/*
 * Rotates the view model's measurement so that the sensor's current heading lines up with the
 * parent section's direction. It then saves the rotated points and asks the message handler to use
 * the measurement as the section shape. The parent direction comes from the GIS data provider, the
 * section from the database handler and the heading from the geo sensor wrapper. At the end the
 * view model's measurement is cleared.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System;
using System.Windows.Input;
using ValvaRia.Measurement3D.ViewModel;

namespace ValvaRia.Measurement3D.Commands
{
    internal class CorrectDriftAfterLateralBackwardMeasurementCommand : ICommand
    {
        private TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.IGeoSensorWrapper _geoSensorWrapper;
        private ValvaRia.Measurement3D.Interfaces.IGisDataProvider _gisDataProvider;
        private IMeasurement3DDatabaseHandler _dbHandler;
        private IVxMessageHandler _messageHandler;
        private MeasurementWizardViewModel _viewModel;

        public CorrectDriftAfterLateralBackwardMeasurementCommand(TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.IGeoSensorWrapper geoSensorWrapper, ValvaRia.Measurement3D.Interfaces.IGisDataProvider gisDataProvider, 
            IMeasurement3DDatabaseHandler dbHandler, IVxMessageHandler messageHandler, MeasurementWizardViewModel viewModel)
        {
            _geoSensorWrapper = geoSensorWrapper;
            _gisDataProvider = gisDataProvider;
            _dbHandler = dbHandler;
            _messageHandler = messageHandler;
            _viewModel = viewModel;

        }
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object? parameter)
        {
            return true;
        }

        public void Execute(object? parameter)
        {
            // The null-conditional covers both a missing view model and a missing measurement, and
            // in either case nothing happens.
            if (_viewModel?.Measurement3D != null)
            {
                var parentDirection = _gisDataProvider.GetParentSectionDirectionAtConnectorNode(_dbHandler.GetSectionByInspection(_viewModel.Measurement3D.InspectionFk).PK);

                _geoSensorWrapper.GetSensorOrientation(out double startXY, out double startZ);

                // Dropping Z projects the parent direction onto the horizontal plane, matching the
                // sensor vector below, which is built with a vertical angle of zero.
                parentDirection.Z = 0; //2D calculation
               
                 if (_viewModel.IsInsertedAtParentsDownstreamNode == true)
                {
                    // When inserted at the parent's downstream node, the reference direction is
                    // reversed so that it points back along the parent.
                    parentDirection = -parentDirection;
                }

                // 2D angle calculation with rotation
                double angle = Vector3D.AngleBetween(parentDirection, Vector3DTools.Vector3DFromAngles(startXY, 0));
                // AngleBetween is unsigned. The sign of the cross product's Z makes it positive
                // when the sensor heading lies counter-clockwise of the parent direction in the XY
                // plane, negative when it lies clockwise, and zero when the two are collinear.
                angle *= Math.Sign(Vector3D.CrossProduct(parentDirection, Vector3DTools.Vector3DFromAngles(startXY, 0)).Z);


                //Rotate old measurements by that angle
                _viewModel.Measurement3D.RotateAroundPointWithLowestDistance(angle);
                //Save that measurement
                _dbHandler.SaveMeasurement(_viewModel.Measurement3D.PK, _viewModel.Measurement3D.GetCurrentMeasurementPoints().Values,true);



                // The upper node is not confirmed and the measurement is not marked abandoned. The
                // message handler must also implement ISelectMeasurementAsSectionShape, or the
                // cast throws InvalidCastException.
                var args =  new ValvaRia.Measurement3D.Interfaces.SelectMeasurementAsSectionShapeArgs 
                { UpperNodeConfirmed = false, IsAbandoned = false };
                ((ValvaRia.Measurement3D.Interfaces.ISelectMeasurementAsSectionShape)_messageHandler).SelectMeasurementAsSectionShape(_viewModel.Measurement3D.PK, args);
                // Because the measurement is cleared, a second Execute finds null and does
                // nothing.
                _viewModel.Measurement3D = null;
            }
        }
    }
}
