/*
 * Carries out the wizard's plot-node answer for the node at the opposite end of the section from
 * the start node. Depending on PlotNodeSelectedOption, it does nothing, or writes the
 * measurement's last point as a WKT point shape on that node and then runs the
 * overwrite-section-shape command, or runs that command and then asks the message handler to let
 * the user draw the node in the map. It is enabled only when a start node is set and that end node
 * has no shape yet.
 */
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using System;
using ValvaRia.Measurement3D.Models;
using ValvaRia.Measurement3D.ViewModel;

namespace ValvaRia.Measurement3D.Commands
{
    internal class PlotNodeInMapCommand : System.Windows.Input.ICommand
    {
        MeasurementWizardViewModel viewModel;
        IVxMessageHandler messageHandler;
        IMeasurement3DDatabaseHandler dbHandler;
        public event EventHandler? CanExecuteChanged;
        public PlotNodeInMapCommand(MeasurementWizardViewModel viewModel, IVxMessageHandler messageHandler, IMeasurement3DDatabaseHandler dbHandler)
        {
            this.viewModel = viewModel;
            this.messageHandler = messageHandler;
            this.dbHandler = dbHandler;
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        public bool CanExecute(object? parameter)
        {
            // The end node is whichever of upstream and downstream is not the start node; starting
            // at the upstream node, for example, gives the downstream node.
            Node? endNode = null;
            if (viewModel.StartNode != null)
            {
                endNode = viewModel.StartNode == viewModel.UpstreamNode
                    ? viewModel.DownstreamNode
                    : viewModel.UpstreamNode;
            }

            return endNode is not null && !endNode.HasShape;
        }

        private Node? TryGetEndNode()
        {
            if (viewModel.StartNode != null)
            {
                // Makes the same choice as CanExecute with the comparison inverted, and returns
                // null when no start node is set.
                return viewModel.StartNode != viewModel.UpstreamNode
                    ? viewModel.UpstreamNode
                    : viewModel.DownstreamNode;
            }
            return null;

        }

        private void WriteShapeToEndNode()
        {
            var endNode = TryGetEndNode();

            if (endNode is not null)
            {
                // A null measurement yields no value and falls into the logged error branch.
                var lastPoint = viewModel.Measurement3D?.GetLastPoint();
                if (lastPoint.HasValue)
                {
                    // The single point becomes WKT POINT text, which is stored as the end node's
                    // shape.
                    var wkt = ShapeWKT.ToWKTString(new() {lastPoint.Value}, WKTType.POINT);
                    dbHandler.SetNodeShapeWkt(endNode.PK, wkt);
                }
                else
                {
                    _logger.Error("Cannot plot node at the end of the measurement, because the measurement does not contain any points.");
                }
            }

        }

        private void PromptUserToDrawNodeInMap()
        {
            var endNode = TryGetEndNode();

            if (endNode is not null)
            {
                messageHandler.PromptUserToDrawNodeInMap(endNode.PK);
            }
        }

        public void Execute(object? parameter)
        {
            switch (viewModel.PlotNodeSelectedOption)
            {
                // For this option no shape is written and the overwrite command is not run.
                case MeasurementWizardViewModel.PlotNodeOptions.DoNothing:
                    break;

                case MeasurementWizardViewModel.PlotNodeOptions.PlotAtTheEndOfMeasurement:
                    {
                        // The node shape is written first, and the section-shape step runs
                        // afterwards.
                        WriteShapeToEndNode();
                        if (viewModel.overwriteSectionShapeCommand.CanExecute(this))
                        {
                            viewModel.overwriteSectionShapeCommand.Execute(this);
                        }
                        else
                        {
                            _logger.Error("Cannot overwrite the shape");
                        }
                    }
                    break;

                case MeasurementWizardViewModel.PlotNodeOptions.ManuallyPlotInMap:
                    {
                        if (viewModel.overwriteSectionShapeCommand.CanExecute(this))
                        {
                            viewModel.overwriteSectionShapeCommand.Execute(this);
                        }
                        else
                        {
                            _logger.Error("Cannot overwrite the shape");
                        }
                        // The draw prompt is shown after the overwrite step, even when that step
                        // could not run.
                        PromptUserToDrawNodeInMap();
                    }
                    break;

            }
        }

        /// <summary>
        /// One logger shared by all instances, tagged with the MEASUREMENT3D component.
        /// </summary>
        private static ILogger _logger = Logger.Get<PlotNodeInMapCommand>(VXComponent.MEASUREMENT3D);
    }
}
