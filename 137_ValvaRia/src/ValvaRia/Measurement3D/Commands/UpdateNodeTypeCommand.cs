/*
 * Always-enabled command that saves a name, node type and connection type for the node at the
 * opposite end of the section from the start node.
 */
using System;
using System.Windows.Input;
using ValvaRia.Measurement3D.Models;
using ValvaRia.Measurement3D.ViewModel;

namespace ValvaRia.Measurement3D.Commands
{
    internal class UpdateNodeTypeCommand : ICommand
    {
        private IMeasurement3DDatabaseHandler databaseHandler;
        private NodeTypeSelectionModel selectionModel;
        private MeasurementWizardViewModel viewModel;

        public event EventHandler? CanExecuteChanged;


        public UpdateNodeTypeCommand(IMeasurement3DDatabaseHandler databaseHandler, NodeTypeSelectionModel model, MeasurementWizardViewModel viewModel)
        {
            this.databaseHandler = databaseHandler;
            this.selectionModel = model;
            this.viewModel = viewModel;
        }

        public bool CanExecute(object? parameter) => true;

        public void Execute(object? parameter)
        {
           // The target is the downstream node when the start is the upstream node, and the
           // upstream node otherwise. The new key is written only when UpdateNodeKey is set;
           // otherwise the old key is written again.
           databaseHandler.UpdateNodeNamesAndTypes(viewModel.StartNode == viewModel.UpstreamNode ? viewModel.DownstreamNode.PK : viewModel.UpstreamNode.PK, selectionModel.UpdateNodeKey ? selectionModel.NewNodeKey : selectionModel.OldNodeKey, selectionModel.SelectedNodeType,selectionModel.SelectedConnectionType);
        }
    }
}
