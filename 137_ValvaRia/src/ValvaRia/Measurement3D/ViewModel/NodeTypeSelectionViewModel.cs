/*
 * Backs the end-node type selection step. It offers node and connection types from the template
 * provider, stores the user's choice in a shared NodeTypeSelectionModel, and keeps a proposed end
 * node key in step with that choice. The constructor seeds the model with the saved key-update
 * setting and the first offered types, then subscribes to the wizard view model so node changes
 * refresh the keys. GenerateNodeName asks the database handler which keys the lateral nodes would
 * get, and stores the end node's one. EndNodeKey then returns that generated key or the existing
 * node's key, depending on UpdateNodeKey.
 */
namespace ValvaRia.Measurement3D.ViewModel
{
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using ValvaRia.Measurement3D.Interfaces;
    using ValvaRia.Measurement3D.Models;

    /// <summary>
    /// Represents the view model of the NodeType selection phase of the measurement.
    /// </summary>
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanged" />
    internal class NodeTypeSelectionViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Converts between user-facing values and stored values and supplies the option lists. The
        /// list properties call it again on every read.
        /// </summary>
        private readonly ITemplateProvider templateProvider;
        /// <summary>
        /// Shared state: the type, connection type and key choices live here, not in fields of this
        /// class.
        /// </summary>
        private readonly NodeTypeSelectionModel nodeTypeSelectionModel;
        private readonly IMeasurement3DDatabaseHandler databaseHandler;
        private readonly MeasurementWizardViewModel mainViewModel;
        private readonly ISettingsProvider settingsProvider;

        public event PropertyChangedEventHandler PropertyChanged;

        public NodeTypeSelectionViewModel(ITemplateProvider templateProvider, NodeTypeSelectionModel nodeTypeSelectionModel,  IMeasurement3DDatabaseHandler dbHandler, MeasurementWizardViewModel mainViewModel, ISettingsProvider settingsProvider)
        {
            this.templateProvider = templateProvider;
            this.nodeTypeSelectionModel = nodeTypeSelectionModel;
            this.databaseHandler = dbHandler;
            this.mainViewModel = mainViewModel;
            this.settingsProvider = settingsProvider;
            // Seeds the key-update choice from the persisted setting before any key is generated.
            nodeTypeSelectionModel.UpdateNodeKey = settingsProvider.UpdateEndNodeAfterMeasurement;
            // Changes to the wizard's start, upstream or downstream node reach
            // MainViewModel_PropertyChanged, which refreshes the old and generated keys.
            mainViewModel.PropertyChanged += MainViewModel_PropertyChanged;
            // An empty selection defaults to the first offered node type, converted to its stored
            // value. With no types offered it stays empty.
            if (string.IsNullOrEmpty(nodeTypeSelectionModel.SelectedNodeType) && NodeTypes.Any())
            {
                nodeTypeSelectionModel.SelectedNodeType = templateProvider.GetNodeObjTypeValueForUserValue(NodeTypes.FirstOrDefault());
            }

            // The connection type is defaulted only when the stored node type is CON, none is
            // chosen yet, and connection types are offered.
            if (nodeTypeSelectionModel.SelectedNodeType == "CON" && string.IsNullOrEmpty(nodeTypeSelectionModel.SelectedConnectionType) && ConnectionTypes?.Any() == true)
            {
                nodeTypeSelectionModel.SelectedConnectionType = templateProvider.GetNodeConnectionTypeValueForUserValue(ConnectionTypes.FirstOrDefault());
            }
        }

        public void MainViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IMeasurementWizardViewModel.StartNode) ||
                e.PropertyName == nameof(IMeasurementWizardViewModel.UpstreamNode) ||
                e.PropertyName == nameof(IMeasurementWizardViewModel.DownstreamNode))
            {
                // The old node is the one opposite the start: downstream when the start is the
                // upstream node, upstream otherwise. PKs are compared, and if the upstream or
                // start node is missing nothing is recorded.
                Node oldNode = mainViewModel.UpstreamNode != null && mainViewModel.StartNode != null
                    ? mainViewModel.UpstreamNode.PK == mainViewModel.StartNode.PK ? mainViewModel.DownstreamNode
                                                                      : mainViewModel.UpstreamNode
                    : null;
                if (oldNode != null)
                {
                    nodeTypeSelectionModel.OldNodeKey = oldNode.Key;
                }
                GenerateNodeName();
                // Raised even when GenerateNodeName does nothing, because OldNodeKey may have
                // changed and EndNodeKey can return it.
                OnPropertyChanged(nameof(EndNodeKey));
            }
        }

        /// <summary>
        /// Gets The label text for the nodde type.
        /// </summary>
        public string NodeTypeLabelText
        {
            get { return templateProvider.NodeObjTypeFieldLabel; }
        }

        /// <summary>
        /// Gets the label text for the connection <see cref="Node"/> object.
        /// </summary>
        public string ConnectionTypeLabelText
        {
            get { return templateProvider.NodeConnectionTypeFieldLabel; }
        }

        /// <summary>
        /// Gets the available node types.
        /// </summary>
        public string[] NodeTypes
        {
            get
            {
                return templateProvider.NodeObjTypeAvailableOptions();
            }
        }

        /// <summary>
        /// Gets the available connection types for node.
        /// </summary>
        public string[] ConnectionTypes
        {
            get
            {
                return templateProvider.NodeConnectionTypeAvailableOptions();
            }
        }

        /// <summary>
        /// Gets or sets the selected node type.
        /// </summary>
        public string SelectedNodeType
        {
            get
            {
                return nodeTypeSelectionModel.SelectedNodeType;
            }

            set
            {
                // The user value is stored in its converted form, so the getter returns the stored
                // value rather than the value that was set.
                nodeTypeSelectionModel.SelectedNodeType = templateProvider.GetNodeObjTypeValueForUserValue(value);
                GenerateNodeName();
                OnPropertyChanged(nameof(EndNodeKey));
                OnPropertyChanged(nameof(SelectedNodeType));
                // Visibility depends on the node type, so the view is told to read it again.
                OnPropertyChanged(nameof(ConnectionTypeSelectionVisible));

            }
        }

        private void GenerateNodeName()
        {
            // Runs only when key updating is on and the section and all three nodes are known.
            // Otherwise NewNodeKey keeps its previous value.
            if (nodeTypeSelectionModel?.UpdateNodeKey == true &&
                mainViewModel != null &&
                mainViewModel.Section != null &&
                mainViewModel.UpstreamNode != null &&
                mainViewModel.StartNode != null &&
                mainViewModel.DownstreamNode != null)
            {
                // Passes the PK of the end node, the one opposite the start, together with the
                // chosen types. The handler returns keys for both lateral nodes.
                var (upstreamNode, downstreamNode) = databaseHandler.GetUpdatedLateralNodes(mainViewModel.Section.PK, mainViewModel.UpstreamNode.PK == mainViewModel.StartNode.PK ? mainViewModel.DownstreamNode.PK : mainViewModel.UpstreamNode.PK, SelectedNodeType, SelectedConnectionType);
                // The same start comparison picks the end side of the tuple; starting upstream
                // takes the downstream key. Assigning through EndNodeKey raises its change event
                // only if the key differs.
                EndNodeKey = mainViewModel.UpstreamNode.PK == mainViewModel.StartNode.PK
                    ? downstreamNode
                    : upstreamNode;
            }
        }

        /// <summary>
        /// Gets or sets the type of the selected connection type.
        /// </summary>
        public string SelectedConnectionType
        {
            get
            {
                return nodeTypeSelectionModel.SelectedConnectionType;
            }

            set
            {
                // Converted to its stored value and immediately used to regenerate the end key.
                nodeTypeSelectionModel.SelectedConnectionType = templateProvider.GetNodeConnectionTypeValueForUserValue(value);
                GenerateNodeName();
                OnPropertyChanged(nameof(EndNodeKey));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the connection type can be set.
        /// </summary>
        public bool ConnectionTypeSelectionVisible
        {
            // True only for stored node type CON with at least one connection type offered.
            get { return nodeTypeSelectionModel.SelectedNodeType == "CON" && ConnectionTypes?.Any() == true; }
        }

        /// <summary>
        /// Gets or sets whether the end node key should be replaced by a generated key.
        /// </summary>
        public bool UpdateEndNodeKey
        {
            get
            {
                return nodeTypeSelectionModel.UpdateNodeKey;
            }
            set
            {
                // Equal values are ignored, so the setting is written only on a real change.
                if (value != nodeTypeSelectionModel.UpdateNodeKey)
                {
                    nodeTypeSelectionModel.UpdateNodeKey = value;
                    // Also persisted, so the choice seeds the next NodeTypeSelectionViewModel
                    // through its constructor.
                    settingsProvider.UpdateEndNodeAfterMeasurement = value;
                    if (value)
                    {
                        // Turning updating on needs a fresh key, because GenerateNodeName does
                        // nothing while it is off. Turning it off only needs EndNodeKey read
                        // again, and it then returns OldNodeKey.
                        GenerateNodeName();
                        OnPropertyChanged(nameof(EndNodeKey));
                    }
                    else
                    {
                        OnPropertyChanged(nameof(EndNodeKey));
                    }
                    OnPropertyChanged(nameof(UpdateEndNodeKey));
                }
            }
        }

        /// <summary>
        /// Gets or sets the new lateral node key value.
        /// </summary>
        /// <remarks>If <see cref="UpdateEndNodeKey"/> is true, the value of here is the generated key, otherwise the lateral entrance nodes key.
        /// The setter of this property does not have any affect with <see cref="UpdateEndNodeKey"/> is set to true.</remarks>
        public string EndNodeKey
        {
            get
            {
                // Picks the source of the key at each read, so flipping UpdateNodeKey switches the
                // displayed key without copying any value.
                return nodeTypeSelectionModel.UpdateNodeKey ? nodeTypeSelectionModel.NewNodeKey : nodeTypeSelectionModel.OldNodeKey;
            }
            set
            {
                // Writes NewNodeKey even while updating is off. That value is seen through
                // EndNodeKey only once UpdateNodeKey is true.
                if (nodeTypeSelectionModel.NewNodeKey != value)
                {
                    nodeTypeSelectionModel.NewNodeKey = value;
                    OnPropertyChanged(nameof(EndNodeKey));
                }
            }
        }

        /// <summary>
        /// CallerMemberName supplies the caller's name when none is passed. Every call in this
        /// class passes the name explicitly.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
