/*
 * Drives the measurement wizard forward. CanExecute decides for each WizardStep whether Next is
 * enabled. Execute reads viewModel.CurrentStep, may run some of the injected sub-commands, and
 * writes the following step back to the same view model. All wizard state is shared through the
 * view model and the database handler; this class only holds references to them. Steps that finish
 * a measurement go through TransitionAfterMeasurementFinished, which chooses between node-type
 * selection, end offset entry, and saving the offsets before storing the section shape or asking
 * to overwrite it.
 */
namespace ValvaRia.Measurement3D.ViewModel
{
    using System;
    using System.Windows.Input;
    using ValvaRia.Measurement3D;
    using TORLATIX.Core.Logs;

    /// <summary>
    /// This command will navigate the viewmodel to the next step in the measurement wizard
    /// </summary>
    public class NextStepCommand : ICommand
    {
        /// <summary>
        /// Wizard state that every step reads and writes; assigning CurrentStep is the only way
        /// this class moves the wizard.
        /// </summary>
        private readonly IMeasurementWizardViewModel viewModel;
        /// <summary>
        /// Used for the start node size, the offsets and the section-shape check that decides
        /// between storing a shape and asking to overwrite it.
        /// </summary>
        private readonly IMeasurement3DDatabaseHandler dbHandler;
        /// <summary>
        /// The sub-commands do the actual work. This class only triggers them at specific steps and
        /// reads their CanExecute to choose the next step.
        /// </summary>
        private readonly ICommand plotNodeCommand;
        private readonly ICommand stopLateralEntranceCommand;
        private readonly ICommand startLateralEntranceCommand;
        private readonly ICommand applyEndOffsetAndCameraPresetCommand;
        private readonly ICommand adjustZLevelOfEndNodeCommand;
        private readonly ICommand adjustPipeDepthCommand;
        private readonly ICommand overwriteSectionShapeCommand;
        private readonly ICommand correctDriftCommand;
        private readonly ICommand updateNodeTypeCommand;

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Only stores references; nothing runs until CanExecute or Execute is called.
        /// </summary>
        public NextStepCommand(IMeasurementWizardViewModel viewModel, IMeasurement3DDatabaseHandler dbHandler, IVxMessageHandler messageHandler, ICommand plotNodeCommand, ICommand stopLateralEntranceCommand, ICommand startLateralEntranceCommand, ICommand applyEndOffsetAndCameraPresetCommand, ICommand adjustZLevelOfEndNodeCommand, ICommand overwriteSectionShapeCommand, ICommand correctDriftCommand, ICommand updateNodeTypeCommand, ICommand adjustPipeDepthCommand)
        {
            this.viewModel = viewModel;
            this.dbHandler = dbHandler;
            this.plotNodeCommand = plotNodeCommand;
            this.stopLateralEntranceCommand = stopLateralEntranceCommand;
            this.startLateralEntranceCommand = startLateralEntranceCommand;
            this.applyEndOffsetAndCameraPresetCommand = applyEndOffsetAndCameraPresetCommand;
            this.adjustZLevelOfEndNodeCommand = adjustZLevelOfEndNodeCommand;
            this.overwriteSectionShapeCommand = overwriteSectionShapeCommand;
            this.correctDriftCommand = correctDriftCommand;
            this.updateNodeTypeCommand = updateNodeTypeCommand;
            this.adjustPipeDepthCommand = adjustPipeDepthCommand;
        }

        /// <summary>
        /// Besides answering, the InsertionPreview case also writes viewModel.StatusText, so
        /// querying CanExecute changes the displayed status.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            switch (viewModel.CurrentStep)
            {
                case MeasurementWizardViewModel.WizardStep.InsertionPreview:
                    // Shows the missing-coordinates text once both insertion questions are
                    // answered but the start node has no shape; in every other case the text is
                    // cleared.
                    viewModel.StatusText = HasNoStartCoordinates() ? viewModel.StartNodeHasNoCoordinatesStatusText : "";
                    // A null StartNode counts as having no shape. A missing section or inspection,
                    // or one whose PK is null, also keeps Next disabled.
                    return viewModel.InsertionModel.IsFromDownStreamNode.HasValue &&
                           viewModel.InsertionModel.IsForward.HasValue &&
                           (viewModel.StartNode?.HasShape ?? false) &&
                           (viewModel.Section?.PK != null) &&
                           (viewModel.Inspection?.PK != null);
                // These steps always allow Next. Any step not listed, such as Measurement or
                // OverwriteSectionShapeQuestion, disables it.
                case MeasurementWizardViewModel.WizardStep.Validation:
                case MeasurementWizardViewModel.WizardStep.DirectionClock:
                case MeasurementWizardViewModel.WizardStep.CentraliseCameraInPipe:
                case MeasurementWizardViewModel.WizardStep.CentraliseCameraInMainPipe:
                case MeasurementWizardViewModel.WizardStep.LateralEntranceProcedure:
                case MeasurementWizardViewModel.WizardStep.OffsetAndPreset:
                case MeasurementWizardViewModel.WizardStep.OffsetAndPresetAtEndNode:
                case MeasurementWizardViewModel.WizardStep.MakeBackwardsMeasurementQuestion:
                case MeasurementWizardViewModel.WizardStep.LateralUpperNodeConfirmedQuestion:
                case MeasurementWizardViewModel.WizardStep.PlotNodeQuestion:
                case MeasurementWizardViewModel.WizardStep.CentraliseCameraInMainPipeAfterMeasurement:
                case MeasurementWizardViewModel.WizardStep.EndNodeTypeSelection:
                case MeasurementWizardViewModel.WizardStep.UpdateZLevelOfEndNodeQuestion:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Moves one step from CurrentStep. A step with no case here, such as Measurement, does
        /// nothing.
        /// </summary>
        public void Execute(object parameter)
        {
            switch (viewModel.CurrentStep)
            {
                case MeasurementWizardViewModel.WizardStep.InsertionPreview:
                    viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.Validation;
                    break;

                case MeasurementWizardViewModel.WizardStep.Validation:
                    // A real, non-virtual start node goes to start offset entry. A missing or
                    // virtual one goes straight to the direction clock.
                    if (viewModel.StartNode != null && !viewModel.StartNode.IsVirtualNode)
                    {
                        viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.OffsetAndPreset;
                    } else
                    {
                        viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.DirectionClock;
                    }
                    break;

                case MeasurementWizardViewModel.WizardStep.LateralEntranceProcedure:
                    // Ends the lateral entrance procedure that the DirectionClock case started,
                    // before moving on to offset entry.
                    stopLateralEntranceCommand.Execute(this);
                    viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.OffsetAndPreset;
                    break;

                case MeasurementWizardViewModel.WizardStep.OffsetAndPreset:

                    // Together with the Validation and DirectionClock cases, this gives two orders
                    // that each visit offset entry and the direction clock once: for a real start
                    // node Validation, OffsetAndPreset, DirectionClock, Measurement; for a missing
                    // or virtual one Validation, DirectionClock, OffsetAndPreset, Measurement.
                    if (viewModel.StartNode != null && !viewModel.StartNode.IsVirtualNode)
                    {
                        // apply offset and save to database
                        var newStartNodeSize = (decimal)viewModel.StartOffsetAndCameraPresetModel.Offset * 2m;
                        // The stored size is twice the entered offset, so an offset of 0.35 is
                        // saved as 0.70.
                        dbHandler.SetNodeSize(viewModel.StartNode.PK, newStartNodeSize);

                        viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.DirectionClock;
                    } else
                    {                        
                        viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.Measurement;
                    }
                    break;

                case MeasurementWizardViewModel.WizardStep.DirectionClock:
                    // Marks the direction as known, so StartMeasurementCommand builds its start
                    // vectors from the entered angles instead of asking the section geometry.
                    viewModel.Direction.RequiresRecalculation = false;

                    // A forward run from a connector node starts the lateral entrance procedure
                    // here. The camera is centred first: in the pipe for lateral-on-lateral
                    // inspections, in the main pipe otherwise.
                    if (viewModel.StartNode.IsConnectorNode && viewModel.IsForward == true)  // lateral or main on lateral inspections
                    {
                        startLateralEntranceCommand.Execute(this);
                        viewModel.CurrentStep =
                            viewModel.IsLateralOnLateral ? MeasurementWizardViewModel.WizardStep.CentraliseCameraInPipe
                                                          : MeasurementWizardViewModel.WizardStep.CentraliseCameraInMainPipe;
                    }
                    else
                    {
                        // The same real-versus-virtual test as in Validation decides whether
                        // offset entry still has to be visited.
                        if (viewModel.StartNode != null && !viewModel.StartNode.IsVirtualNode)
                        {
                            viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.Measurement;
                        } else
                        {
                            viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.OffsetAndPreset;
                        }
                        
                    }
                    break;

                case MeasurementWizardViewModel.WizardStep.OffsetAndPresetAtEndNode:
                    {
                        // The end offset and camera preset are applied before any shape decision
                        // is made.
                        applyEndOffsetAndCameraPresetCommand.Execute(this);                        
                        //move along
                        if (viewModel.Section.IsLateral && viewModel.InsertionModel.IsForward == true && dbHandler.SectionHasShape(viewModel.Section.PK))
                        {                            
                            // A forward run on a lateral whose section already has a shape goes to
                            // the Z-level question. The return skips every check below.
                            viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.UpdateZLevelOfEndNodeQuestion;
                            return;
                        }
                        
                        // A backward run that started at the upstream node of a section ending in
                        // a connector asks to confirm the lateral's upper node.
                        if (viewModel.DownstreamNode.IsConnectorNode &&
                            viewModel.StartNode == viewModel.UpstreamNode &&
                            viewModel.IsForward == false)
                        {
                            viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.LateralUpperNodeConfirmedQuestion;

                        }
                        else if (dbHandler.SectionHasShape(viewModel.Section.PK))
                        {
                            // In this branch an existing shape is not replaced; the user is asked
                            // first.
                            viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.OverwriteSectionShapeQuestion;
                        }
                        else if (overwriteSectionShapeCommand?.CanExecute(this) ?? false)
                        {
                            // With no stored shape and the overwrite allowed, the Z-level question
                            // is shown when that adjustment can run. Otherwise the shape is
                            // written at once, and CurrentStep is left for the overwrite command
                            // to handle.
                            if (adjustZLevelOfEndNodeCommand.CanExecute(this))
                            {
                                viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.UpdateZLevelOfEndNodeQuestion;
                            } else
                            {
                                overwriteSectionShapeCommand?.Execute(this);
                            }
                        }
                        else
                        {
                            // Reached when there is no shape and the overwrite command is missing
                            // or refuses. Only an error is logged, and CurrentStep stays as it is.
                            Logger.Get<NextStepCommand>(VXComponent.Measurement3D).Error("Cannot overwrite the shape");
                        }
                        
                        break;
                     }                    

                case MeasurementWizardViewModel.WizardStep.MakeBackwardsMeasurementQuestion:
                    // Returns to InsertionPreview so the backward run can be set up.
                    viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.InsertionPreview;
                    break;

                case MeasurementWizardViewModel.WizardStep.PlotNodeQuestion:
                    // CurrentStep is not changed here; any move after plotting is up to
                    // plotNodeCommand.
                    plotNodeCommand.Execute(this);
                    break;

                case MeasurementWizardViewModel.WizardStep.LateralUpperNodeConfirmedQuestion:
                    // The flag is cleared before moving, so the centralise-after-measurement step
                    // is shown only once per request.
                    if (viewModel.RequiresCentralisingAfterBackwardMeasurement)
                    {
                        viewModel.RequiresCentralisingAfterBackwardMeasurement = false;
                        viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.CentraliseCameraInMainPipeAfterMeasurement;
                    } else
                    {
                        viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.InsertionPreview;
                    }
                    break;

                case MeasurementWizardViewModel.WizardStep.CentraliseCameraInPipe:
                case MeasurementWizardViewModel.WizardStep.CentraliseCameraInMainPipe:
                    viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.LateralEntranceProcedure;
                    break;

                case MeasurementWizardViewModel.WizardStep.CentraliseCameraInMainPipeAfterMeasurement:
                    // Drift is corrected on the finished Measurement3D, which is passed as the
                    // parameter, and then the wizard returns to InsertionPreview.
                    correctDriftCommand.Execute(viewModel.Measurement3D);
                    viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.InsertionPreview;
                    break;

                case MeasurementWizardViewModel.WizardStep.EndNodeTypeSelection:
                    updateNodeTypeCommand?.Execute(this);
                    // This runs while CurrentStep is still EndNodeTypeSelection, so the transition
                    // skips its node-type check instead of coming back to this step.
                    TransitionAfterMeasurementFinished();
                    break;

                case MeasurementWizardViewModel.WizardStep.UpdateZLevelOfEndNodeQuestion:
                    // Only AdjustZ and AdjustDepth run a command; any other option goes straight
                    // to writing the shape.
                    switch (viewModel.UpdateZLevelOfEndNodeViewModel.SelectedOption)
                    {
                        case NodeAdjustmentOption.AdjustZ:
                            adjustZLevelOfEndNodeCommand?.Execute(this);                            
                            break;
                        case NodeAdjustmentOption.AdjustDepth:
                            adjustPipeDepthCommand?.Execute(this);
                            break;
                    }

                    // The shape is written after the chosen adjustment. Only a forward run moves
                    // on to the backwards question; otherwise CurrentStep is left unchanged.
                    overwriteSectionShapeCommand?.Execute(this);
                    if (viewModel.InsertionModel.IsForward == true)
                    {
                        viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.MakeBackwardsMeasurementQuestion;
                    }
                    break;
            }
        }

        /// <summary>
        /// Lets owners make bound controls query CanExecute again; this class never calls it
        /// itself.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// True only when both insertion questions are answered and the start node is null or has
        /// no shape. While either answer is missing it stays false, so the warning does not appear
        /// early.
        /// </summary>
        private bool HasNoStartCoordinates()
        {
            return viewModel.InsertionModel.IsFromDownStreamNode.HasValue &&
                                viewModel.InsertionModel.IsForward.HasValue &&
                                !(viewModel.StartNode?.HasShape ?? false);
        }

        /// <summary>
        /// Transition after measurement is done.
        /// The flow should be:
        /// If the section is lateral and ForwardMeasurement, we have to check the next node's type.
        ///     if the measurement started at the downstream node or the downstream node is not a connector, we need to ask the user to select the type of the node
        ///     otherwise, if the end node is not virtual and the measurement was not abandoned, we continue with setting the end offset and camera preset for the node.
        ///
        /// Otherwise the offsets and camera preset are saved and it is checked if the section already has shape or not.
        /// if it does not have shape, the shape is stored.
        /// if it has shape, ask the user if it can be overwritten.
        /// </summary>
        internal void TransitionAfterMeasurementFinished()
        {
            // The CurrentStep check makes this node-type branch apply only when coming from the
            // measurement itself, not from the EndNodeTypeSelection step.
            if (viewModel.CurrentStep != MeasurementWizardViewModel.WizardStep.EndNodeTypeSelection && viewModel.Section.IsLateral && viewModel.IsForward == true)
            {
                if (viewModel.StartNode == viewModel.DownstreamNode || !viewModel.DownstreamNode.IsConnectorNode)
                {
                    viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.EndNodeTypeSelection;
                    return;
                }
            }

            // The end node is the section node the run did not start at; for example, starting at
            // the upstream node makes the downstream node the end.
            Models.Node endNode = viewModel.StartNode == viewModel.UpstreamNode ? viewModel.DownstreamNode : viewModel.UpstreamNode;
            // A finished run to a real end node still needs its end offset. The method stops here,
            // and the rest of the flow happens in the OffsetAndPresetAtEndNode case of Execute.
            if (!viewModel.IsAbandoned && !endNode.IsVirtualNode)
            {
                // show the UI for setting the end offset and camera preset.
                viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.OffsetAndPresetAtEndNode;
                return;
            }

            // Past this point the run was abandoned or ends at a virtual node.
            viewModel.Measurement3D.StartOffset = viewModel.StartOffsetAndCameraPresetModel.Offset;
            // The end offset is skipped only for an abandoned run whose IsForward is not false. An
            // abandoned backward run still records it.
            if (!viewModel.IsAbandoned || viewModel.IsForward == false)
            {
                viewModel.Measurement3D.EndOffset = viewModel.EndOffsetAndCameraPresetModel.Offset;
            }

            // Offsets are persisted before the shape decision, so every branch below sees them
            // saved.
            dbHandler.SetOffsetsAndCameraPreset(viewModel.Measurement3D);

            // this indicates that this procedure needs to store the shape into the database
            if (dbHandler.SectionHasShape(viewModel.Section.PK))
            {
                // An existing shape leads to the overwrite question instead of being replaced.
                viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.OverwriteSectionShapeQuestion;
            }
            else if (overwriteSectionShapeCommand.CanExecute(this))
            {
                overwriteSectionShapeCommand?.Execute(null);
            }
            else
            {
                // The logger is requested under the StopMeasurementCommand type, not this class.
                Logger.Get<MeasurementWizardViewModel.StopMeasurementCommand>(VXComponent.Measurement3D).Error("Measurement is being stopped but overwriting the shape is not possible.");
                // An abandoned run offers node plotting if that command allows it and otherwise
                // stays on the current step; a completed run returns to InsertionPreview.
                if (viewModel.IsAbandoned)
                {
                    if (plotNodeCommand.CanExecute(this))
                    {
                        viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.PlotNodeQuestion;
                    }
                }
                else
                {
                    viewModel.CurrentStep = MeasurementWizardViewModel.WizardStep.InsertionPreview;
                }
            }
        }
    }
}
