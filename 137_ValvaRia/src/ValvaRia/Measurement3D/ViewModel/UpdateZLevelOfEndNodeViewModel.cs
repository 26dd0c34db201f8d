/*
 * Compares the pipe altitude reached at the end of a 3D measurement with the altitude expected
 * from GIS or from node cover levels minus pipe end depths, and derives how far the end node's
 * cover and chamber levels would move. CalculateAltitudesAndDifferences is the entry point: it
 * reads the measurement points sorted by key and resets everything when there are none. Otherwise
 * it picks the nearest and farthest nodes, runs the lateral or mainline calculation, and then
 * copies the results into the AdjustPipeDepthModel and rebuilds AdjustPipeDepthCommand around it.
 * All section, node and direction inputs are read from the parent wizard on each call. The two
 * after-adjustment levels are computed on read and announced explicitly.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.SDK.GIS;
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure.Dimension;
using ValvaRia.Measurement3D.Commands;
using ValvaRia.Measurement3D.Models;
using ValvaRia.Measurement3D.Interfaces;


namespace ValvaRia.Measurement3D.ViewModel
{
    public class UpdateZLevelOfEndNodeViewModel : INotifyPropertyChanged
    {
        #region Private Properties
        /// <summary>
        /// Used only when the start node matches neither end of a mainline section.
        /// </summary>
        private static TORLATIX.Core.Logs.Logger _logger = TORLATIX.Core.Logs.Logger.Get<UpdateZLevelOfEndNodeViewModel>(VXComponent.Core);
        private IMeasurementWizardViewModel parentViewModel;
        private ICommand adjustPipeDepthCommand;
        private IMeasurement3DDatabaseHandler dbHandler;
        private IGisDataProvider gisDataProvider;
        /// <summary>
        /// One model instance, mutated in place and handed to every command this class creates.
        /// </summary>
        private AdjustPipeDepthModel adjustPipeDepthModel;

        private NodeAdjustmentOption _selectedOption;
        private double _expectedPipeAltitude;
        private double _expectedPipeAltitudeToPrint;
        private double _measuredAltitude;
        private double _measuredAltitudeToPrint;
        private double _varietyBetweenMeasuredAndExpected;
        private Node _nodeToModify;
        private Node _nearestNode;
        private Node _farthestNode;
        private double _expectedFromOrToNodeDepth;
        private double _nodeCoverZValueAfterNodeAdjustment;
        #endregion

        #region Public Properties
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Returns whichever command was built last; it is replaced on every model update, so
        /// bindings must re-read it on the change notification.
        /// </summary>
        public ICommand AdjustPipeDepthCommand => adjustPipeDepthCommand;
        public NodeAdjustmentOption SelectedOption
        {
            get => _selectedOption;
            set
            {
                if (_selectedOption != value)
                {
                    _selectedOption = value;
                    OnPropertyChanged(nameof(SelectedOption));
                }
            }
        }
        /// <summary>
        /// Setters are private and raise a change only when the value differs; the calculation
        /// methods are the only writers.
        /// </summary>
        public double ExpectedPipeAltitude
        {
            get => _expectedPipeAltitude;
            private set
            {
                if (_expectedPipeAltitude != value)
                {
                    _expectedPipeAltitude = value;
                    OnPropertyChanged(nameof(ExpectedPipeAltitude));
                }
            }
        }
        public double ExpectedPipeAltitudeToPrint
        {
            get => _expectedPipeAltitudeToPrint;
            private set
            {
                if (_expectedPipeAltitudeToPrint != value)
                {
                    _expectedPipeAltitudeToPrint = value;
                    OnPropertyChanged(nameof(ExpectedPipeAltitudeToPrint));
                }
            }
        }
        public double MeasuredAltitude
        {
            get => _measuredAltitude;
            private set
            {
                if (_measuredAltitude != value)
                {
                    _measuredAltitude = value;
                    OnPropertyChanged(nameof(MeasuredAltitude));
                }
            }
        }
        public double MeasuredAltitudeToPrint
        {
            get => _measuredAltitudeToPrint;
            private set
            {
                if (_measuredAltitudeToPrint != value)
                {
                    _measuredAltitudeToPrint = value;
                    OnPropertyChanged(nameof(MeasuredAltitudeToPrint));
                }
            }
        }
        public double VarietyBetweenMeasuredAndExpected
        {
            get => _varietyBetweenMeasuredAndExpected;
            private set
            {
                if (_varietyBetweenMeasuredAndExpected != value)
                {
                    _varietyBetweenMeasuredAndExpected = value;
                    OnPropertyChanged(nameof(VarietyBetweenMeasuredAndExpected));
                }
            }
        }
        public Node NodeToModify
        {
            get => _nodeToModify;
            private set
            {
                if (_nodeToModify != value)
                {
                    _nodeToModify = value;
                    OnPropertyChanged(nameof(NodeToModify));
                }
            }
        }
        public Node NearestNode
        {
            get => _nearestNode;
            private set
            {
                if (_nearestNode != value)
                {
                    _nearestNode = value;
                    OnPropertyChanged(nameof(NearestNode));
                }
            }
        }
        public Node FarthestNode
        {
            get => _farthestNode;
            private set
            {
                if (_farthestNode != value)
                {
                    _farthestNode = value;
                    OnPropertyChanged(nameof(FarthestNode));
                }
            }
        }
        public double ExpectedFromOrToNodeDepth
        {
            get => _expectedFromOrToNodeDepth;
            private set
            {
                if (_expectedFromOrToNodeDepth != value)
                {
                    _expectedFromOrToNodeDepth = value;
                    OnPropertyChanged(nameof(ExpectedFromOrToNodeDepth));
                }
            }
        }
        /// <summary>
        /// Non-lateral example: CoverZ 100.0 and difference 0.3 give 100.3 forward and 99.7
        /// backward, and a null IsForward counts as backward. Lateral sections subtract only when
        /// StartNode equals UpstreamNode. A null NodeToModify makes the base 0, so the result is
        /// just plus or minus the difference.
        /// </summary>
        public double CoverZAfterAdjustment
        {
            get
            {
                if (parentViewModel == null || parentViewModel.Section == null) //This shouldn't happen; but to be able to handle it in the UI without throwing errors added this.
                    return 0;
                var nodeCoverZ = NodeToModify?.CoverZ ?? 0;
                var variety = VarietyBetweenMeasuredAndExpected;

                // Apply logic for lateral sections
                if (parentViewModel.Section.IsLateral)
                {
                    var startNodePK = parentViewModel.StartNode?.PK;
                    var upstreamNodePK = parentViewModel.UpstreamNode?.PK;

                    if (startNodePK != null && upstreamNodePK != null && startNodePK == upstreamNodePK)
                    {
                        return nodeCoverZ - variety; // Subtract for lateral when StartNode == UpstreamNode
                    }
                    return nodeCoverZ + variety; // Add for all other nodes in lateral sections
                }

                // Apply original logic for non-lateral sections
                return parentViewModel.IsForward != true ? nodeCoverZ - variety : nodeCoverZ + variety;
            }
        }
        /// <summary>
        /// Same sign rules as CoverZAfterAdjustment, applied to ChamberZ; the two must be changed
        /// together to stay consistent.
        /// </summary>
        public double ChamberZAfterAdjustment
        {
            get
            {
                if (parentViewModel == null || parentViewModel.Section == null) //This shouldn't happen; but to be able to handle it in the UI without throwing errors added this.
                    return 0;
                var nodeChamberZ = NodeToModify?.ChamberZ ?? 0;
                var variety = VarietyBetweenMeasuredAndExpected;

                // Apply logic for lateral sections
                if (parentViewModel.Section.IsLateral)
                {
                    var startNodePK = parentViewModel.StartNode?.PK;
                    var upstreamNodePK = parentViewModel.UpstreamNode?.PK;

                    if (startNodePK != null && upstreamNodePK != null && startNodePK == upstreamNodePK)
                    {
                        return nodeChamberZ - variety; // Subtract for lateral when StartNode == UpstreamNode
                    }
                    return nodeChamberZ + variety; // Add for all other nodes in lateral sections
                }

                // Apply original logic for non-lateral sections
                return parentViewModel.IsForward != true ? nodeChamberZ - variety : nodeChamberZ + variety;
            }
        }
        #endregion

        #region constructor

        public UpdateZLevelOfEndNodeViewModel(IMeasurementWizardViewModel parentViewModel, IMeasurement3DDatabaseHandler dbHandler, IGisDataProvider gisDataProvider)
        {
            // Runs before anything can subscribe, so this only initialises the field.
            this.SelectedOption = NodeAdjustmentOption.None;

            this.parentViewModel = parentViewModel;
            this.dbHandler = dbHandler;
            this.gisDataProvider = gisDataProvider;
            this.adjustPipeDepthModel = new AdjustPipeDepthModel();
            // Initial command over an empty model; UpdateAdjustPipeDepthModel replaces it after
            // each calculation.
            this.adjustPipeDepthCommand = new AdjustPipeDepthCommand(adjustPipeDepthModel, this.dbHandler);
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Points are sorted by their double key, so First is the smallest key and Last the
        /// largest. Once points exist the parent's Section must be set, because its IsLateral is
        /// read directly. SetNearestAndFarthestNodes must run before CalculateMainline, which reads
        /// NearestNode and FarthestNode.
        /// </summary>
        public void CalculateAltitudesAndDifferences()
        {
            // Retrieve the points from the current measurement, ordered by key
            var points = parentViewModel?.Measurement3D?.GetCurrentMeasurementPoints()
                                                        ?.OrderBy(cMP => cMP.Key);
            // Check if there are any points to process
            if (points == null || !points.Any())
            {
                // Clears nodes and values and pushes the zeros into the model, so the command
                // never carries results from an earlier measurement.
                ResetAltitudesAndDifferences();
                return; // Exit the method
            }
            // Assign the nearest and farthest nodes
            SetNearestAndFarthestNodes();
            // Continue with the regular logic
            if (parentViewModel.Section.IsLateral)
                CalculateLateral(points);
            else CalculateMainline(points);
            // Update the model for the AdjustPipeDepthCommand
            UpdateAdjustPipeDepthModel();
            //Update the Cover and Height Level after adjustment
            OnPropertyChanged(nameof(CoverZAfterAdjustment));
            // Raised after the model update, so readers see the same node and difference that the
            // command now holds.
            OnPropertyChanged(nameof(ChamberZAfterAdjustment));
        }

        /// <summary>
        /// Start equal to upstream gives nearest upstream and farthest downstream when forward,
        /// swapped when backward. Start equal to downstream gives nearest downstream when forward,
        /// upstream when backward. A null IsForward counts as backward, and a start matching
        /// neither end clears both. Null start and upstream PKs compare equal and take the first
        /// branch.
        /// </summary>
        private void SetNearestAndFarthestNodes()
        {
            var startNode = parentViewModel.StartNode;
            var upstreamNode = parentViewModel.UpstreamNode;
            var downstreamNode = parentViewModel.DownstreamNode;
            bool isForward = parentViewModel.IsForward ?? false;

            if (startNode?.PK == upstreamNode?.PK)
            {
                NearestNode = isForward ? upstreamNode : downstreamNode;
                FarthestNode = isForward ? downstreamNode : upstreamNode;
            }
            else if (startNode?.PK == downstreamNode?.PK)
            {
                NearestNode = isForward ? downstreamNode : upstreamNode;
                FarthestNode = isForward ? upstreamNode : downstreamNode;
            }
            else
            {
                NearestNode = null;
                FarthestNode = null;
            }
        }
        /// <summary>
        /// Always modifies the upstream node; Section, UpstreamNode and DownstreamNode must all be
        /// non-null, as their members are read without checks.
        /// </summary>
        private void CalculateLateral(IOrderedEnumerable<KeyValuePair<double, Point3D>> points)
        {
            NodeToModify = parentViewModel.UpstreamNode;
            // A null end depth becomes 0, so a fallback expected altitude then equals the node's
            // cover level.
            var fromEndDepth = TORLATIX.ValvaRia.SDK.GIS.Tools.GetPipeEndDepth(parentViewModel.Section.FromNodeDepth, parentViewModel.UpstreamNode.IsVirtualNode) ?? 0;
            var toEndDepth = TORLATIX.ValvaRia.SDK.GIS.Tools.GetPipeEndDepth(parentViewModel.Section.ToNodeDepth, parentViewModel.DownstreamNode.IsVirtualNode) ?? 0;

            var isForward = parentViewModel.IsForward ?? false;
            // True when the measurement started at the upstream node.
            var isMeasuredbelow = parentViewModel.StartNode?.PK == parentViewModel.UpstreamNode?.PK;
            // Forward takes the Z of the largest-key point, backward the smallest.
            MeasuredAltitude = isForward ? points.Last().Value.Z : points.First().Value.Z;
            // E.g. forward from the upstream node, or backward from another node, prints the first
            // point's Z; the other two combinations print the last.
            MeasuredAltitudeToPrint = isForward && isMeasuredbelow || !isForward && !isMeasuredbelow ? points.First().Value.Z : points.Last().Value.Z;
            // Downstream node when measured from upstream, otherwise upstream; its GIS section
            // starting point is tried first.
            var nodeBelowThePipe = isMeasuredbelow ? parentViewModel.DownstreamNode : parentViewModel.UpstreamNode;
            if (gisDataProvider != null && gisDataProvider.TryGetSectionStartingPoint(parentViewModel.Section.PK, nodeBelowThePipe.PK, true, 0, out Point3D point))
            {
                // Plan A
                ExpectedPipeAltitude = point.Z;
                // Positive means the measurement sits above expectation, e.g. measured 98.2
                // against expected 98.0 gives 0.2.
                VarietyBetweenMeasuredAndExpected = MeasuredAltitude - ExpectedPipeAltitude;
                // Deduct if measured below the pipe to get the depth of the measured below node (i.e MeasuredAltitude) 
                MeasuredAltitudeToPrint = !isMeasuredbelow ? MeasuredAltitudeToPrint : MeasuredAltitudeToPrint - VarietyBetweenMeasuredAndExpected;
            }
            // Plan B - There is no eTape / gpmac results and value was not stored..... so calculate the pipe expected level
            else if (isMeasuredbelow)
            {
                // Forward orientation
                ExpectedPipeAltitude = (parentViewModel?.DownstreamNode?.CoverZ ?? 0) - toEndDepth;
                // E.g. downstream cover 100.0 and to-end depth 2.5 give expected 97.5; measured
                // 97.8 gives 0.3, added to the printed altitude.
                VarietyBetweenMeasuredAndExpected = MeasuredAltitude - ExpectedPipeAltitude;
                // Add the variation to measured depth as the measured below node is always at the "Expected" level, hence diff
                MeasuredAltitudeToPrint += VarietyBetweenMeasuredAndExpected;
            }
            else
            {
                // Backward orientation
                ExpectedPipeAltitude = (parentViewModel?.UpstreamNode?.CoverZ ?? 0) - fromEndDepth;
                // Uses the upstream cover and from-end depth; the printed altitude is left as
                // picked above.
                VarietyBetweenMeasuredAndExpected = MeasuredAltitude - ExpectedPipeAltitude;
            }
            // Always the upstream node's cover minus the from-end depth, whichever branch set the
            // expected altitude.
            ExpectedPipeAltitudeToPrint = (NodeToModify?.CoverZ ?? 0) - fromEndDepth;
        }
        /// <summary>
        /// Relies on NearestNode and FarthestNode from SetNearestAndFarthestNodes; like the lateral
        /// case it reads UpstreamNode and DownstreamNode without null checks.
        /// </summary>
        private void CalculateMainline(IOrderedEnumerable<KeyValuePair<double, Point3D>> points)
        {
            var isForward = parentViewModel.IsForward ?? false;
            var startNode = parentViewModel.StartNode;
            var upstreamNode = parentViewModel.UpstreamNode;
            var downstreamNode = parentViewModel.DownstreamNode;
            var fromEndDepth = TORLATIX.ValvaRia.SDK.GIS.Tools.GetPipeEndDepth(parentViewModel.Section.FromNodeDepth, parentViewModel.UpstreamNode.IsVirtualNode) ?? 0;
            var toEndDepth = TORLATIX.ValvaRia.SDK.GIS.Tools.GetPipeEndDepth(parentViewModel.Section.ToNodeDepth, parentViewModel.DownstreamNode.IsVirtualNode) ?? 0;

            // Calculate the measured and expected Z-Level and update the adjustment model accordingly.
            MeasuredAltitude = (isForward ? points.Last().Value.Z : points.First().Value.Z);
            // Starts from the largest-key point in every case; only the backward branches shift it
            // by the difference.
            MeasuredAltitudeToPrint = points.Last().Value.Z;
            if (startNode?.PK == upstreamNode?.PK)
            {
                // Compute the expected Z-Level and adjustment required with the downstream node
                if (isForward)
                {
                    NodeToModify = downstreamNode;
                    // Example: downstream cover 50.0 and to-end depth 3.0 give expected 47.0;
                    // measured 47.4 gives 0.4, so CoverZAfterAdjustment forward is 50.4.
                    ExpectedPipeAltitude = (NodeToModify?.CoverZ ?? 0) - toEndDepth;
                    VarietyBetweenMeasuredAndExpected = MeasuredAltitude - ExpectedPipeAltitude; // For Forward
                    ExpectedPipeAltitudeToPrint = ExpectedPipeAltitude;
                }
                else
                {
                    // Compute the expected Z-Level and adjustment required with the upstream node
                    NodeToModify = upstreamNode;
                    // Backward from upstream makes NearestNode the downstream node, so expectation
                    // comes from the downstream cover while the upstream node is the one modified.
                    ExpectedPipeAltitude = (NearestNode?.CoverZ ?? 0) - toEndDepth;
                    VarietyBetweenMeasuredAndExpected = MeasuredAltitude - ExpectedPipeAltitude; // For Backward
                    ExpectedPipeAltitudeToPrint = (NodeToModify?.CoverZ ?? 0) - fromEndDepth;
                    // Moves the printed altitude back by the difference, e.g. 47.4 with difference
                    // 0.4 prints 47.0.
                    MeasuredAltitudeToPrint -= VarietyBetweenMeasuredAndExpected;
                }
            }
            else if (startNode?.PK == downstreamNode?.PK)
            {
                if (isForward)
                {
                    // Compute the expected Z-Level and adjustment required with the upstream node
                    NodeToModify = upstreamNode;
                    // Forward from downstream makes FarthestNode the upstream node, which is also
                    // the node modified here.
                    ExpectedPipeAltitude = (FarthestNode?.CoverZ ?? 0) - fromEndDepth;
                    VarietyBetweenMeasuredAndExpected = MeasuredAltitude - ExpectedPipeAltitude; // For Forward
                    ExpectedPipeAltitudeToPrint = ExpectedPipeAltitude;
                }
                else
                {
                    // Compute the expected Z-Level and adjustment required with the downstream node
                    NodeToModify = downstreamNode;
                    // Backward from downstream makes NearestNode the upstream node, while the
                    // downstream node is modified and its own cover sets the printed expectation.
                    ExpectedPipeAltitude = (NearestNode?.CoverZ ?? 0) - fromEndDepth;
                    VarietyBetweenMeasuredAndExpected = MeasuredAltitude - ExpectedPipeAltitude; // For Backward
                    ExpectedPipeAltitudeToPrint = (NodeToModify?.CoverZ ?? 0) - toEndDepth;
                    MeasuredAltitudeToPrint -= VarietyBetweenMeasuredAndExpected;
                }
            }
            else
            {
                // This should not happen, but handle this because there is no node we can update then
                _logger.Error($"Cannot determine the expected node: StartNode PK '{startNode?.PK}' " +
                          $"does not match UpstreamNode PK '{upstreamNode?.PK}' " +
                          $"or DownstreamNode PK '{downstreamNode?.PK}' for Section PK '{parentViewModel.Section?.PK}'. Altitude calculation aborted.");
                // The caller still updates the model and raises notifications afterwards, so the
                // zeros reach the command and the UI.
                ResetAltitudesAndDifferences();
            }
        }
        /// <summary>
        /// Each setter raises its own change; the final model update hands the cleared state to a
        /// new command.
        /// </summary>
        private void ResetAltitudesAndDifferences()
        {
            NearestNode = null;
            FarthestNode = null;
            NodeToModify = null;

            ExpectedFromOrToNodeDepth = 0;
            MeasuredAltitude = 0;
            ExpectedPipeAltitude = 0;
            ExpectedPipeAltitudeToPrint = 0;
            MeasuredAltitudeToPrint = 0;
            VarietyBetweenMeasuredAndExpected = 0;
            UpdateAdjustPipeDepthModel();
        }
        /// <summary>
        /// Copies the backing fields, which hold the same values as the properties, and needs a
        /// non-null parent because its Section is read unguarded.
        /// </summary>
        public void UpdateAdjustPipeDepthModel()
        {
            if (adjustPipeDepthModel == null)
            {
                // Recreates the model only if it was cleared; normally the constructor's instance
                // is reused.
                adjustPipeDepthModel = new AdjustPipeDepthModel();
            }
            adjustPipeDepthModel.Section = parentViewModel.Section;
            adjustPipeDepthModel.Node = _nodeToModify;
            adjustPipeDepthModel.ExpectedPipeAltitude = _expectedPipeAltitude;
            adjustPipeDepthModel.MeasuredAltitude = _measuredAltitude;
            adjustPipeDepthModel.MeasuredAltitudeToPrint = _measuredAltitudeToPrint;
            adjustPipeDepthModel.VarietyBetweenMeasuredAndExpected = _varietyBetweenMeasuredAndExpected;
            adjustPipeDepthModel.NearestNode = _nearestNode;
            adjustPipeDepthModel.FarthestNode = _farthestNode;
            adjustPipeDepthModel.ExpectedPipeAltitudeToPrint = _expectedPipeAltitudeToPrint;
            // A new command is built on each call and announced, so bound controls swap to it.
            adjustPipeDepthCommand = new AdjustPipeDepthCommand(adjustPipeDepthModel, dbHandler);
            OnPropertyChanged(nameof(AdjustPipeDepthCommand));
        }
        #endregion
    }
}
