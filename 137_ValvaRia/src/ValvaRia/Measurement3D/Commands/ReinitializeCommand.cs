/*
 * Always-enabled command that asks the measurement wizard view model to reinitialize the sensor
 * device.
 */
using System;
using System.Windows.Input;
using ValvaRia.Measurement3D.ViewModel;

namespace ValvaRia.Measurement3D.Commands
{
    internal class ReinitializeCommand : ICommand
    {
        private MeasurementWizardViewModel viewModel;

        public ReinitializeCommand(MeasurementWizardViewModel viewModel)
        {
            this.viewModel = viewModel;
        }

        /// <summary>
        /// Never raised, which matches a CanExecute that never changes.
        /// </summary>
        public event EventHandler? CanExecuteChanged;

        public bool CanExecute(object? parameter)
        {
            return true;
        }

        public void Execute(object? parameter)
        {
            viewModel.ReinitializeDevice();
        }
    }
}
