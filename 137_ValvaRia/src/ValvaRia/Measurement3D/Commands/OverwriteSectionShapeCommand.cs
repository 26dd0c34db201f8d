/*
 * Runs when the user agrees to write a measurement as the section shape, and chooses the next
 * wizard step. Before writing, it may detour to one of two questions: confirming the upper node
 * for a backward lateral measurement that started at the upstream node, or updating the end node's
 * Z level when the measured and expected altitudes differ by more than 0.20 and both end nodes
 * have shapes. Otherwise it asks the message handler to select the measurement as the section
 * shape. It then routes to the plot-node question, the backwards-measurement question or the
 * insertion preview. The checks on CurrentStep stop a detour from reopening when Execute runs
 * again while that question is the current step.
 */
using System;
using System.Windows.Input;
using ValvaRia.Measurement3D.ViewModel;

namespace ValvaRia.Measurement3D.Commands
{
    internal class OverwriteSectionShapeCommand : ICommand
    {
        private IVxMessageHandler messageHandler;
        private MeasurementWizardViewModel viewModel;

        public OverwriteSectionShapeCommand(IVxMessageHandler messageHandler, MeasurementWizardViewModel viewModel)
        {
            this.viewModel = viewModel;
            this.messageHandler = messageHandler;
        }

        public event EventHandler? CanExecuteChanged;

        public bool CanExecute(object? parameter)
        {
            // Execute reads MeasurementPK.Value, so a stored key is required.
            return viewModel.MeasurementPK.HasValue;
        }

        public void Execute(object? parameter)
        {
            // Altitudes are recalculated first so that the variation tested below is current.
            viewModel.UpdateZLevelOfEndNodeViewModel.CalculateAltitudesAndDifferences();
            // True only for a lateral section with the start node equal to the upstream node and a
            // backward measurement, while neither the upper-node question nor the Z-level question
            // is the current step.
            bool openUpperNodeConfirmationQuestion = viewModel.Section.IsLateral
                && viewModel.StartNode == viewModel.UpstreamNode /*Without UpstreamNode the backwards measurement triggers openUpperNodeConfirmationQuestion */
                && viewModel.Measurement3D.IsBackward
                && viewModel.CurrentStep != MeasurementWizardViewModel.WizardStep.LateralUpperNodeConfirmedQuestion//Don't break the loop if user answers the question with no
                && viewModel.Measurement3D.IsBackward &&
                !(viewModel.CurrentStep == MeasurementWizardViewModel.WizardStep.UpdateZLevelOfEndNodeQuestion);
            if (openUpperNodeConfirmationQuestion)
            {
                viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.LateralUpperNodeConfirmedQuestion;
                return;
            }
            

            
            // Example: an absolute variation of 0.25, with both nodes shaped and the measurement
            // not abandoned, opens the Z-level question, while 0.15 goes straight on to writing
            // the shape.
            if (!openUpperNodeConfirmationQuestion
                && !viewModel.IsAbandoned
                && viewModel.CurrentStep != MeasurementWizardViewModel.WizardStep.UpdateZLevelOfEndNodeQuestion
                && Math.Abs(viewModel.UpdateZLevelOfEndNodeViewModel.VarietyBetweenMeasuredAndExpected) > 0.20 //Threshhold  to ask the question could be adjusted
                && viewModel.UpstreamNode.HasShape && viewModel.DownstreamNode.HasShape)
            { 
                viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.UpdateZLevelOfEndNodeQuestion;
                return;
            }

            if (viewModel.Section.IsLateral && viewModel.Measurement3D.IsForward)
            {
                Interfaces.SelectMeasurementAsSectionShapeArgs selectMeasurementAsSectionShapeArgs = new Interfaces.SelectMeasurementAsSectionShapeArgs();
                // IgnoreAbandonedForNextExecution is reset right after it is read, so it affects
                // this one write only.
                selectMeasurementAsSectionShapeArgs.IsAbandoned = !viewModel.IgnoreAbandonedForNextExecution && viewModel.IsAbandoned;
                viewModel.IgnoreAbandonedForNextExecution = false;
                ((Interfaces.ISelectMeasurementAsSectionShape)messageHandler).SelectMeasurementAsSectionShape(viewModel.MeasurementPK.Value, selectMeasurementAsSectionShapeArgs);

                if (selectMeasurementAsSectionShapeArgs.IsAbandoned == true)
                {
                    TransitionWhenHandleMeasurementAbandoned();
                    return;
                }
                else
                {
                    // A forward lateral measurement that was not abandoned always continues to the
                    // backwards-measurement question.
                    viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.MakeBackwardsMeasurementQuestion;
                    return;
                }

            }
            else
            {
                // Non-lateral sections and backward lateral measurements pass the view model's
                // abandoned flag unchanged.
                Interfaces.SelectMeasurementAsSectionShapeArgs selectMeasurementAsSectionShapeArgs = new Interfaces.SelectMeasurementAsSectionShapeArgs() { IsAbandoned = viewModel.IsAbandoned };
                ((Interfaces.ISelectMeasurementAsSectionShape)messageHandler).SelectMeasurementAsSectionShape(viewModel.MeasurementPK.Value, selectMeasurementAsSectionShapeArgs);
                if (selectMeasurementAsSectionShapeArgs.IsAbandoned == true)
                {
                    TransitionWhenHandleMeasurementAbandoned();
                    return;
                }
            }

            // Reached only when the measurement is not abandoned. A forward run leads to the
            // backwards question; otherwise the measurement is cleared and the insertion preview
            // is shown.
            if (viewModel.IsForward == true)
            {
                viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.MakeBackwardsMeasurementQuestion;
                return;
            }
            else
            {
                viewModel.Measurement3D = null;
                viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.InsertionPreview;
                return;
            }

        }

        /// <summary>
        /// For an abandoned measurement, the user is offered plotting of the end node when the plot
        /// command allows it, meaning a start node is set and the far-end node has no shape.
        /// Otherwise the step follows IsForward.
        /// </summary>
        private void TransitionWhenHandleMeasurementAbandoned()
        {
            if (viewModel.plotNodeCommand.CanExecute(this))
            {
                viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.PlotNodeQuestion;
                return;
            }
            viewModel.CurrentStep = viewModel.IsForward.HasValue && viewModel.IsForward.Value
                ? MeasurementWizardViewModel.WizardStep.InsertionPreview
                : MeasurementWizardViewModel.WizardStep.MakeBackwardsMeasurementQuestion;
            return;
        }

        /// <summary>
        /// Lets the view model tell bound controls to re-query CanExecute when MeasurementPK
        /// changes.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
