/*
 * Handles a "no" answer to the overwrite-section-shape question. It acts only while that question
 * is the current step, records for the next shape write whether the abandoned flag should be
 * ignored, and then goes to the insertion preview after a forward measurement or to the
 * backwards-measurement question otherwise.
 */
using System;
using System.Windows.Input;
using ValvaRia.Measurement3D.ViewModel;

namespace ValvaRia.Measurement3D.Commands
{
    internal class CancelOverwriteSectionShapeCommand : ICommand
    {
        private MeasurementWizardViewModel viewModel;
        private IVxMessageHandler messageHandler;

        public event EventHandler? CanExecuteChanged;

        public CancelOverwriteSectionShapeCommand(IVxMessageHandler messageHandler, MeasurementWizardViewModel viewModel)
        {
            this.viewModel = viewModel;
            this.messageHandler = messageHandler;
        }
        public bool CanExecute(object? parameter)
        {
            return true;
        }
        public void Execute(object? parameter)
        {
            if (viewModel.CurrentStep == MeasurementWizardViewModel.WizardStep.OverwriteSectionShapeQuestion)
            {
                //For the next execution: write the shape if the measurement wasn't abandoned and ignore the setting otherwise.
                viewModel.IgnoreAbandonedForNextExecution = !viewModel.IsAbandoned;

                // IsForward is nullable, and both null and false lead to the backwards-measurement
                // question.
                viewModel.CurrentStep = viewModel.IsForward.HasValue && viewModel.IsForward.Value
                    ? MeasurementWizardViewModel.WizardStep.InsertionPreview
                    : MeasurementWizardViewModel.WizardStep.MakeBackwardsMeasurementQuestion;

            }
        }
    }
}
