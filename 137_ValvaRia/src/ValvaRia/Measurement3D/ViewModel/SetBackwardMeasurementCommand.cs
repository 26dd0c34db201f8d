/*
 * Switches the measurement wizard to a backward measurement: it flags the direction for
 * recalculation, sets IsForward to false and moves to the Measurement step.
 */
using System;
using System.Windows;
using TORLATIX.App.ValvaRia.VX.LOGIC.GeoSensor;
using TORLATIX.ValvaRia.MapAnd3DSharedUI;
using ValvaRia.Measurement3D.Interfaces;
using ValvaRia.Measurement3D.Models;
using ValvaRia.Measurement3D.ViewModel;

namespace ValvaRia.Measurement3D.ViewModel
{
    internal class SetBackwardMeasurementCommand : System.Windows.Input.ICommand
    {
        private MeasurementWizardViewModel viewModel;

        public SetBackwardMeasurementCommand(MeasurementWizardViewModel viewModel) => this.viewModel = viewModel;

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Available only once the wizard has a measurement key. CanExecuteChanged fires only
        /// through RaiseCanExecuteChanged.
        /// </summary>
        public bool CanExecute(object parameter) => viewModel.MeasurementPK.HasValue;

        public void Execute(object parameter)
        {
            // The flag is set first, so it is already in place when the IsForward and CurrentStep
            // assignments run.
            viewModel.Direction.RequiresRecalculation = true;
            viewModel.IsForward = false;
            viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.Measurement;
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
