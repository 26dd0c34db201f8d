/*
 * Binds the lateral offset and camera preset for one end of a section in the measurement wizard.
 * Offset and CameraPreset read and write a shared OffsetAndCameraPreset object directly, so edits
 * land in that object at once. The view model listens to the wizard. When the start node changes
 * and no measurement is running, it resets the preset, works out which node it stands for, and
 * then recomputes the offset and the position in the pipe. Direction and step changes only
 * recompute the position. The editability flags are set alongside those values so the view can
 * lock fields that come from GIS or that must not change.
 */
using TORLATIX.ValvaRia.SDK;
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using ValvaRia.Measurement3D.Models;
using ValvaRia.Measurement3D.Interfaces;

namespace ValvaRia.Measurement3D.ViewModel
{
    public class OffsetViewModel : INotifyPropertyChanged
    {
        private bool offsetEditable = true;
        private bool cameraPresetEditable = true;
        /// <summary>
        /// Owned outside this class; every Offset and CameraPreset change is written straight into
        /// it.
        /// </summary>
        private readonly OffsetAndCameraPreset offsetAndCameraPreset;
        private readonly MeasurementWizardViewModel externalViewModel;
        /// <summary>
        /// True means this instance stands for the wizard's start node; false means the opposite
        /// end of the section.
        /// </summary>
        private readonly bool isAtStartNode;
        /// <summary>
        /// Set only in the StartNode handler; decides whether UpdateOffset may fall back to the
        /// stored database offset.
        /// </summary>
        private bool isAtInspectionStart;
        private PositionInPipeEnum positionInPipe;
        /// <summary>
        /// Stays null until the wizard first reports a StartNode change, so position is Unknown and
        /// offset untouched until then.
        /// </summary>
        private Node node;
        private IGisDataProvider gisDataProvider;
        private IMeasurement3DDatabaseHandler dbHandler;

        public event PropertyChangedEventHandler PropertyChanged;

        public OffsetViewModel(OffsetAndCameraPreset offsetAndCameraPreset, MeasurementWizardViewModel externalViewModel,
                               bool isAtStartNode, IGisDataProvider gisDataProvider, IMeasurement3DDatabaseHandler dbHandler)
        {
            this.offsetAndCameraPreset = offsetAndCameraPreset;
            // Node, offset and position are computed only from this handler, so nothing is derived
            // until the wizard raises a change after construction.
            externalViewModel.PropertyChanged += ExternalViewModel_PropertyChanged;
            this.externalViewModel = externalViewModel;
            this.isAtStartNode = isAtStartNode;
            this.gisDataProvider = gisDataProvider;
            this.dbHandler = dbHandler;
        }

        public double Offset
        {
            get => offsetAndCameraPreset.Offset;
            set
            {
                // Exact double comparison; assigning the same value raises no notification.
                if (offsetAndCameraPreset.Offset != value)
                {
                    offsetAndCameraPreset.Offset = value;
                    OnPropertyChanged();
                }
            }
        }
        public double CameraPreset
        {
            get => offsetAndCameraPreset.CameraPreset;
            set
            {
                if (offsetAndCameraPreset.CameraPreset != value)
                {
                    offsetAndCameraPreset.CameraPreset = value;
                    OnPropertyChanged();
                }
            }
        }
        internal PositionInPipeEnum PositionInPipe
        {
            get => positionInPipe;
            set
            {
                if (value != positionInPipe)
                {
                    positionInPipe = value;
                    OnPropertyChanged();
                }
            }
        }
        public bool OffsetEditable
        {
            get => offsetEditable;
            set
            {
                if (value != offsetEditable)
                {
                    offsetEditable = value;
                    OnPropertyChanged();
                }
            }
        }
        public bool CameraPresetEditable
        {
            get => cameraPresetEditable;
            set
            {
                if (value != cameraPresetEditable)
                {
                    cameraPresetEditable = value;
                    OnPropertyChanged();
                }
            }
        }

        private void ExternalViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // While measuring, every wizard change is ignored, so offset, preset and position keep
            // their values from before the measurement.
            if (externalViewModel.IsMeasurementInProgress)
                return;
            switch (e.PropertyName)
            {
                case "StartNode":
                    // A new start node always discards the previous camera preset.
                    CameraPreset = 0;
                    // For the far end, if StartNode matches UpstreamNode the node is
                    // DownstreamNode, otherwise UpstreamNode; when StartNode and UpstreamNode are
                    // both null their PKs compare equal and DownstreamNode is chosen.
                    node = isAtStartNode ? externalViewModel.StartNode : (externalViewModel.StartNode?.PK == externalViewModel.UpstreamNode?.PK ? externalViewModel.DownstreamNode : externalViewModel.UpstreamNode);
                    // XOR of "node is the section's upstream node" and "inspection direction is
                    // 2": upstream with direction 1 gives true, upstream with direction 2 gives
                    // false, and non-upstream with direction 2 gives true; a null Inspection
                    // counts as not 2.
                    isAtInspectionStart = (node?.PK == externalViewModel.Section?.UpstreamNodeFK) ^ (externalViewModel.Inspection?.InspectionDirection == 2);
                    // Must follow the node and isAtInspectionStart assignments, because
                    // UpdateOffset reads both.
                    UpdateOffset();
                    UpdatePositionInPipe();
                    break;
                case nameof(MeasurementWizardViewModel.IsForward):
                case nameof(MeasurementWizardViewModel.CurrentStep):
                    UpdatePositionInPipe();
                    break;
            }
        }

        private void UpdateOffset()
        {
            // Local flag shadows the field so OffsetEditable is published once, after Offset is
            // final.
            bool offsetEditable = true;
            double offset;
            // Connector nodes take a GIS lateral offset that is locked when found; otherwise half
            // of Size1 stays editable, e.g. Size1 300 gives 150, and a null Size1 gives 0.
            if ((node?.IsConnectorNode ?? false) && externalViewModel.Section != null)
            {
                if (gisDataProvider.TryGetLateralOffset(externalViewModel.Section.PK, node.PK, out offset))
                {
                    Offset = offset;
                    offsetEditable = false;
                }
                else
                {
                    Offset = node.Size1 / 2 ?? 0;
                }
            }
            else if (node?.IsVirtualNode ?? false)
            {
                // Virtual nodes have a fixed zero offset.
                offsetEditable = false;
                Offset = 0;
            }
            else
            {
                // At the inspection start a null Size1 falls back to the stored offset for the
                // section and node (Guid.Empty if node is null), or 0 with no section; elsewhere a
                // null Size1 simply gives 0.
                if (isAtInspectionStart)
                    Offset = node?.Size1 / 2 ?? (externalViewModel.Section == null ? 0f
                                                                                   : dbHandler.GetOffset(externalViewModel.Section.PK, node?.PK ?? Guid.Empty));
                else
                    Offset = node?.Size1 / 2 ?? 0;
            }
            // Set after Offset so listeners see the new value before the lock state.
            this.OffsetEditable = offsetEditable;
        }
        private void UpdatePositionInPipe()
        {
            // Reset first; only the backward branch below locks the preset again.
            CameraPresetEditable = true;
            if (node is null)
                PositionInPipe = PositionInPipeEnum.Unknown;
            else if (node.IsConnectorNode)
                PositionInPipe = PositionInPipeEnum.LateralConnectorNode;
            else if (externalViewModel.Section?.IsLateral ?? false)
                PositionInPipe = PositionInPipeEnum.UpstreamManholeOfLateral;
            else if (externalViewModel.IsForward == false) // has to be a strict false check, not null!
            {
                CameraPresetEditable = false;
                // The end-node step picks the *End variants. In each step a node matching
                // UpstreamNode gets the upstream variant, and any other node, including when
                // UpstreamNode is null, gets the downstream one.
                if (externalViewModel.CurrentStep == MeasurementWizardViewModel.WizardStep.OffsetAndPresetAtEndNode)
                    PositionInPipe = node.PK == externalViewModel.UpstreamNode?.PK ? PositionInPipeEnum.UpstreamManholeOfSectionBackwardEnd : PositionInPipeEnum.DownstreamManholeBackwardEnd;
                else
                    PositionInPipe = node.PK == externalViewModel.UpstreamNode?.PK ? PositionInPipeEnum.UpstreamManholeOfSectionBackward : PositionInPipeEnum.DownstreamManholeBackward;
            }
            else if (externalViewModel.CurrentStep == MeasurementWizardViewModel.WizardStep.OffsetAndPresetAtEndNode)
                PositionInPipe = node.PK == externalViewModel.UpstreamNode?.PK ? PositionInPipeEnum.UpstreamManholeOfSectionForwardEnd : PositionInPipeEnum.DownstreamManholeForwardEnd;
            else
                PositionInPipe = node.PK == externalViewModel.UpstreamNode?.PK ? PositionInPipeEnum.UpstreamManholeOfSectionForward : PositionInPipeEnum.DownstreamManholeForward;
        }
        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters call this without
        /// arguments.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
