/*
 * Holds four small commands for the calibration and lateral-entrance steps. Start and cancel
 * calibration forward to the calibration view model and are enabled in opposite states of
 * IsCalibrationInProgress. The two lateral-entrance commands share one enabled test: lateral
 * entrance must be available and the wizard must be at that step. Starting calibrates the sensor
 * with the view model's global direction angle, and stopping copies the sensor's current
 * orientation back into the view model's direction.
 */
using System;
using System.Windows.Input;
using ValvaRia.Measurement3D.ViewModel;

namespace ValvaRia.Measurement3D.Commands
{
    internal class StartCalibrationCommand
    {
        private readonly CalibrationViewModel viewModel;

        public StartCalibrationCommand(CalibrationViewModel viewModel)
        {
            this.viewModel = viewModel;
        }

        public event EventHandler? CanExecuteChanged;

        public bool CanExecute(object? parameter)
        {
            return !viewModel.IsCalibrationInProgress;
        }

        public void Execute(object? parameter)
        {
           viewModel.StartCalibration();
        }
    }

    internal class CancelCalibrationCommand : ICommand
    {
        private readonly CalibrationViewModel viewModel;
        public CancelCalibrationCommand(CalibrationViewModel viewModel)
        {
            this.viewModel = viewModel;
        }

        public event EventHandler? CanExecuteChanged;

        public bool CanExecute(object? parameter)
        {
            return viewModel.IsCalibrationInProgress;
        }

        public void Execute(object? parameter)
        {
            viewModel.CancelCalibration();
        }
    }

    internal class StopLateralEntranceProcedureCommand : ICommand
    {
        private readonly MeasurementWizardViewModel viewModel;
        private readonly TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.IGeoSensorWrapper geoSensorWrapper;


        public StopLateralEntranceProcedureCommand(MeasurementWizardViewModel viewModel, TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.IGeoSensorWrapper geoSensor)
        {
            this.viewModel = viewModel;
            geoSensorWrapper = geoSensor;
        }

        public event EventHandler? CanExecuteChanged;

        public bool CanExecute(object? parameter)
        {
            return viewModel.LateralEntranceAvailable && viewModel.CurrentStep == MeasurementWizardViewModel.WizardStep.LateralEntranceProcedure;
        }

        /// <summary>
        /// CanExecute is re-checked here, so a call outside the lateral-entrance step does nothing.
        /// </summary>
        public void Execute(object? parameter)
        {
            if (CanExecute(parameter))
            {
                StopLateralEntrance();
            }
        }

        /// <summary>
        /// Lets the view model ask bound controls to re-query CanExecute after the wizard step or
        /// lateral availability changes.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void StopLateralEntrance()
        {
            // The horizontal angle goes to Angle and the vertical one to AngleZ.
            geoSensorWrapper.GetSensorOrientation(out double angleXY, out double angleZ);
            viewModel.Direction.Angle = angleXY;
            viewModel.Direction.AngleZ = angleZ;
        }

    }

    internal class StartLateralEntranceProcedureCommand : ICommand
    {
        private readonly MeasurementWizardViewModel viewModel;
        private TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.IGeoSensorWrapper geoSensorWrapper;

        public StartLateralEntranceProcedureCommand(MeasurementWizardViewModel viewModel, TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor.IGeoSensorWrapper geoSensorWrapper)
        {
            this.viewModel = viewModel;
            this.geoSensorWrapper = geoSensorWrapper;
        }

        public event EventHandler? CanExecuteChanged;

        public bool CanExecute(object? parameter)
        {
            return viewModel.LateralEntranceAvailable && viewModel.CurrentStep == MeasurementWizardViewModel.WizardStep.LateralEntranceProcedure;
        }

        /// <summary>
        /// Unlike the stop command, this does not re-check CanExecute before calibrating.
        /// </summary>
        public void Execute(object? parameter)
        {
           StartLateralEntrance();
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
        internal void StartLateralEntrance()
        {
            // Calibration uses GlobalAngle, not the Angle value that the stop command writes.
            geoSensorWrapper.Calibrate(viewModel.Direction.GlobalAngle);
        }
    }

}
