/*
 * WPF command that moves the measurement wizard to its calibration step, enabled only while the
 * view model reports calibration as available.
 */
using System;
using System.Windows.Input;
using ValvaRia.Measurement3D.ViewModel;

namespace ValvaRia.Measurement3D.Commands
{
    internal class CalibrationCommand : ICommand
    {
        private MeasurementWizardViewModel viewModel;

        public CalibrationCommand(MeasurementWizardViewModel viewModel)
        {
            this.viewModel = viewModel;
        }

        /// <summary>
        /// Never raised in this class, so bound controls do not learn of changes to
        /// IsCalibrationAvailable through this event.
        /// </summary>
        public event EventHandler? CanExecuteChanged;

        public bool CanExecute(object? parameter)
        {
            return viewModel.IsCalibrationAvailable;
        }

        public void Execute(object? parameter)
        {
            viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.Calibration;
        }
    }
}
