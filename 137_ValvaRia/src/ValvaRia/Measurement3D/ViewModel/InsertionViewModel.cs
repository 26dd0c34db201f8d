/*
 * Keeps the insertion settings of the measurement wizard in an InsertionModel and derives display
 * values from the wizard's section and nodes. It listens to the wizard's property changes. The
 * inspection direction sets the insertion side once, and distance or section changes may guess
 * IsForward from the current position. Node and section changes refresh NodeDepths and re-raise
 * the matching display properties, and the wizard's IsForward is copied into the model. IsForward,
 * IsInsertedAtDownstreamNode and IsInsertedAtParentsDownstreamNode read and write the model
 * directly.
 */
using TORLATIX.ValvaRia.MQData;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using System.ComponentModel;
using ValvaRia.Measurement3D.Models;

namespace ValvaRia.Measurement3D.ViewModel
{
    internal class InsertionViewModel : INotifyPropertyChanged
    {
        private InsertionModel insertionModel;
        private MeasurementWizardViewModel viewModel;

        public InsertionViewModel(MeasurementWizardViewModel viewModel, InsertionModel insertionModel)
        {
            this.viewModel = viewModel;
            this.viewModel.PropertyChanged += ViewModel_PropertyChanged;
            this.insertionModel = insertionModel;
            // NodeDepths starts empty and is filled by the Section, UpstreamNode and
            // DownstreamNode cases of the change handler.
            this.NodeDepths = new NodesDepths();
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(viewModel.Inspection):
                    // Only the first inspection with a recognised direction sets the side. Later
                    // inspections, and direction values other than DownStream and UpStream, leave
                    // it unchanged.
                    if (!IsInsertedAtDownstreamNode.HasValue)
                    {
                        if (viewModel.Inspection?.InspectionDirection == (byte)InspectionDirection.DownStream)
                        {
                            this.IsInsertedAtDownstreamNode = true;
                        }
                        else if (viewModel.Inspection?.InspectionDirection == (byte)InspectionDirection.UpStream)
                        {
                            this.IsInsertedAtDownstreamNode = false;
                        }
                    }
                    break;
                case nameof(viewModel.CurrentDistance):
                    UpdateIsForward();
                    break;
                case nameof(viewModel.Section):
                    UpdateIsForward();
                    // The section-dependent display properties are raised by hand because their
                    // getters read the wizard, not fields of this class.
                    NodeDepths.UpdateSection(viewModel.Section);
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsLateral)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(NodeDepths)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SectionName)));
                    break;
                case nameof(viewModel.UpstreamNode):
                    NodeDepths.UpdateUpperNode(viewModel.UpstreamNode);
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsInsertedToLateralFromConNode)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(UpstreamNodeName)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(NodeDepths)));
                    break;
                case nameof(viewModel.DownstreamNode):
                    NodeDepths.UpdateLowerNode(viewModel.DownstreamNode);
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsInsertedToLateralFromConNode)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DownStreamNodeName)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(NodeDepths)));
                    break;
                case nameof(viewModel.StartNode):
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsInsertedToLateralFromConNode)));
                    break;
                case nameof(viewModel.IsForward):
                    // Copies the wizard value into the model; the setter skips notification when
                    // nothing changed.
                    IsForward = viewModel.IsForward;
                    break;
                case nameof(viewModel.IsMeasurementInProgress):
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsMeasurementInProgress)));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Guesses only when the insertion side is unknown and the section is longer than 0.001; a
        /// null section makes the lifted comparison false.
        /// </summary>
        private void UpdateIsForward()
        {
            bool isForwardUndefined = !IsInsertedAtDownstreamNode.HasValue;
            bool sectionIsValid = viewModel.Section?.Length > 0.001M;
            if (isForwardUndefined && sectionIsValid)
            {
                // Forward when the current distance lies in the first half of the section. For
                // example, with length 40, distance 15 gives true and distance 25 gives false.
                this.IsForward = viewModel.CurrentDistance <= (double)viewModel.Section.Length / 2.0;
            }
        }

        public bool? IsForward
        {
            get => insertionModel.IsForward;
            set
            {
                // Equal values return without notifying, so copying back an unchanged wizard value
                // raises nothing.
                if (insertionModel.IsForward != value)
                {
                    insertionModel.IsForward = value;
                    OnPropertyChanged(nameof(IsForward));
                }
            }
        }

        public bool? IsInsertedAtDownstreamNode
        {
            get => insertionModel.IsFromDownStreamNode;
            set
            {
                insertionModel.IsFromDownStreamNode = value;
                OnPropertyChanged(nameof(IsInsertedAtDownstreamNode));
                // IsInsertedToLateralFromConNode depends on the insertion side, so it is raised as
                // well. Both side setters notify even when the value is unchanged.
                OnPropertyChanged(nameof(IsInsertedToLateralFromConNode));
            }
        }

        public bool? IsInsertedAtParentsDownstreamNode
        {
            get => insertionModel.IsParentFromDownStreamNode;
            set
            {
                insertionModel.IsParentFromDownStreamNode = value;
                OnPropertyChanged(nameof(IsInsertedAtParentsDownstreamNode));
                OnPropertyChanged(nameof(IsInsertedToLateralFromConNode));
            }
        }

        public bool IsInsertedToLateralFromConNode
        {
            get
            {
                // True when the insertion node itself is a connector: the downstream node when the
                // side is true, the upstream node when it is false. An unknown side or a missing
                // node gives false.
                if (IsInsertedAtDownstreamNode == true && viewModel.DownstreamNode?.IsConnectorNode is true)
                {
                    return true;
                }
                else if (IsInsertedAtDownstreamNode == false)
                {
                    return viewModel.UpstreamNode?.IsConnectorNode ?? false;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool IsLateral => viewModel.Section?.IsLateral ?? false;

        public string SectionName => viewModel.Section?.Key;
        public string DownStreamNodeName => viewModel.DownstreamNode?.Key;
        public string UpstreamNodeName => viewModel.UpstreamNode?.Key;
        public bool IsMeasurementInProgress => viewModel.IsMeasurementInProgress;

        public NodesDepths NodeDepths { get; internal set; }

        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
