/*
 * Keeps 24 on/off flags for what the scene shows, all starting true, and raises PropertyChanged
 * for a flag only when its value really changes, so bound views refresh once per real change.
 * GroundLinesObservationConnection is derived from GroundLines and Section, which is why both of
 * those setters also announce it. HideNotExported switches off seven of the flags, LayersToExport
 * turns six others into layer names, and SetRestorePoint with RestorePreviousValues save and later
 * put back all 24. Restoring goes through the public setters, so listeners hear about each flag
 * that differs from the saved value.
 */
using System.Collections.Generic;
using System.ComponentModel;
using TORLATIX.App.AlnoLor.VX.Features.VxIntegration;

namespace TORLATIX.App.AlnoLor.VX.Features.Scene
{
    public class LayersVisibility : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised after the backing field is updated, so handlers that read the property see the
        /// new value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Besides its own name this announces GroundLinesObservationConnection, whose value reads
        /// Section; it is also the first name LayersToExport can return.
        /// </summary>
        public bool Section
        {
            get => _section;
            set
            {
                // Comparing first means setting the same value again raises no event.
                if (_section != value)
                {
                    _section = value;
                    OnPropertyChanged(nameof(Section));
                    OnPropertyChanged(nameof(GroundLinesObservationConnection));
                }
            }
        }
        /// <summary>
        /// Cleared by HideNotExported and not part of LayersToExport.
        /// </summary>
        public bool SectionLabels
        {
            get => _sectionLabels;
            set
            {
                if (_sectionLabels != value)
                {
                    _sectionLabels = value;
                    OnPropertyChanged(nameof(SectionLabels));
                }
            }
        }
        /// <summary>
        /// This flag and the shape, size and material flags below are used in this class only by
        /// the snapshot and restore methods.
        /// </summary>
        public bool SectionLabelsSortOrder
        {
            get => _sectionLabelsSortOrder;
            set
            {
                if (_sectionLabelsSortOrder != value)
                {
                    _sectionLabelsSortOrder = value;
                    OnPropertyChanged(nameof(SectionLabelsSortOrder));
                }
            }
        }
        public bool SectionLabelsShape
        {
            get => _sectionLabelsShape;
            set
            {
                if (_sectionLabelsShape != value)
                {
                    _sectionLabelsShape = value;
                    OnPropertyChanged(nameof(SectionLabelsShape));
                }
            }
        }
        public bool SectionLabelsSize
        {
            get => _sectionLabelsSize;
            set
            {
                if (_sectionLabelsSize != value)
                {
                    _sectionLabelsSize = value;
                    OnPropertyChanged(nameof(SectionLabelsSize));
                }
            }
        }
        public bool SectionLabelsMaterial
        {
            get => _sectionLabelsMaterial;
            set
            {
                if (_sectionLabelsMaterial != value)
                {
                    _sectionLabelsMaterial = value;
                    OnPropertyChanged(nameof(SectionLabelsMaterial));
                }
            }
        }
        /// <summary>
        /// The inspection and measurement flags follow the same pattern: change check, one
        /// notification, no other flag affected.
        /// </summary>
        public bool SectionInspection
        {
            get => _sectionInspection;
            set
            {
                if (_sectionInspection != value)
                {
                    _sectionInspection = value;
                    OnPropertyChanged(nameof(SectionInspection));
                }
            }
        }
        public bool SectionInspectionLabel
        {
            get => _sectionInspectionLabel;
            set
            {
                if (_sectionInspectionLabel != value)
                {
                    _sectionInspectionLabel = value;
                    OnPropertyChanged(nameof(SectionInspectionLabel));
                }
            }
        }
        public bool SectionMeasurement
        {
            get => _sectionMeasurement;
            set
            {
                if (_sectionMeasurement != value)
                {
                    _sectionMeasurement = value;
                    OnPropertyChanged(nameof(SectionMeasurement));
                }
            }
        }
        public bool SectionMeasurementLabel
        {
            get => _sectionMeasurementLabel;
            set
            {
                if (_sectionMeasurementLabel != value)
                {
                    _sectionMeasurementLabel = value;
                    OnPropertyChanged(nameof(SectionMeasurementLabel));
                }
            }
        }
        /// <summary>
        /// Listed by LayersToExport, right after Section when both are on.
        /// </summary>
        public bool Node
        {
            get => _node;
            set
            {
                if (_node != value)
                {
                    _node = value;
                    OnPropertyChanged(nameof(Node));
                }
            }
        }
        /// <summary>
        /// Cleared by HideNotExported.
        /// </summary>
        public bool ImportedNode
        {
            get => _importedNode;
            set
            {
                if (_importedNode != value)
                {
                    _importedNode = value;
                    OnPropertyChanged(nameof(ImportedNode));
                }
            }
        }
        /// <summary>
        /// Cleared by HideNotExported; not listed by LayersToExport.
        /// </summary>
        public bool NodeLabels
        {
            get => _nodeLabels;
            set
            {
                if (_nodeLabels != value)
                {
                    _nodeLabels = value;
                    OnPropertyChanged(nameof(NodeLabels));
                }
            }
        }
        public bool NodeHeight
        {
            get => _nodeHeight;
            set
            {
                if (_nodeHeight != value)
                {
                    _nodeHeight = value;
                    OnPropertyChanged(nameof(NodeHeight));
                }
            }
        }
        /// <summary>
        /// Cleared by HideNotExported, while the two related flags below are not, so they keep
        /// their values when this one goes off.
        /// </summary>
        public bool ValvaRiaPosition
        {
            get => _valvaRiaPosition;
            set
            {
                if (_valvaRiaPosition != value)
                {
                    _valvaRiaPosition = value;
                    OnPropertyChanged(nameof(ValvaRiaPosition));
                }
            }
        }
        public bool ValvaRiaPositionObservationText
        {
            get => _valvaRiaPositionObservationText;
            set
            {
                if (_valvaRiaPositionObservationText != value)
                {
                    _valvaRiaPositionObservationText = value;
                    OnPropertyChanged(nameof(ValvaRiaPositionObservationText));
                }
            }
        }
        public bool ValvaRiaPositionCoordinate
        {
            get => _valvaRiaPositionCoordinate;
            set
            {
                if (_valvaRiaPositionCoordinate != value)
                {
                    _valvaRiaPositionCoordinate = value;
                    OnPropertyChanged(nameof(ValvaRiaPositionCoordinate));
                }
            }
        }
        /// <summary>
        /// Cleared by HideNotExported, as is NodeObservationCode below.
        /// </summary>
        public bool ObservationCode
        {
            get => _observationCode;
            set
            {
                if (_observationCode != value)
                {
                    _observationCode = value;
                    OnPropertyChanged(nameof(ObservationCode));
                }
            }
        }
        public bool NodeObservationCode
        {
            get => _nodeObservationCode;
            set
            {
                if (_nodeObservationCode != value)
                {
                    _nodeObservationCode = value;
                    OnPropertyChanged(nameof(NodeObservationCode));
                }
            }
        }
        /// <summary>
        /// Like Section, also announces GroundLinesObservationConnection, because that value is
        /// GroundLines &amp;&amp; Section; third name in LayersToExport.
        /// </summary>
        public bool GroundLines
        {
            get => _groundLines;
            set
            {
                if (_groundLines != value)
                {
                    _groundLines = value;
                    OnPropertyChanged(nameof(GroundLines));
                    OnPropertyChanged(nameof(GroundLinesObservationConnection));
                }
            }
        }
        /// <summary>
        /// Last name in LayersToExport's list.
        /// </summary>
        public bool FlowArrows
        {
            get => _flowArrows;
            set
            {
                if (_flowArrows != value)
                {
                    _flowArrows = value;
                    OnPropertyChanged(nameof(FlowArrows));
                }
            }
        }
        /// <summary>
        /// Exported, but listed after Node2dLabels even though declared before it.
        /// </summary>
        public bool Section2dLabels
        {
            get => _section2dLabels;
            set
            {
                if (_section2dLabels != value)
                {
                    _section2dLabels = value;
                    OnPropertyChanged(nameof(Section2dLabels));
                }
            }
        }
        public bool Node2dLabels
        {
            get => _node2dLabels;
            set
            {
                if (_node2dLabels != value)
                {
                    _node2dLabels = value;
                    OnPropertyChanged(nameof(Node2dLabels));
                }
            }
        }

        /// <summary>
        /// Cleared by HideNotExported; its restore copy starts true, unlike every other copy field.
        /// </summary>
        public bool MapPixelLayers
        {
            get => _mapPixelLayers;
            set
            {
                if (_mapPixelLayers != value)
                {
                    _mapPixelLayers = value;
                    OnPropertyChanged(nameof(MapPixelLayers));
                }
            }
        }


        /// <summary>
        /// Computed on each read and never stored, so it raises no event itself and relies on the
        /// Section and GroundLines setters. Example: with GroundLines true, turning Section off
        /// makes it false and both names are announced.
        /// </summary>
        public bool GroundLinesObservationConnection { get => GroundLines && Section; }

        /// <summary>
        /// Uses the setters, so each of these seven that was still true raises one PropertyChanged
        /// and ones already false raise nothing. It saves no snapshot; call SetRestorePoint first
        /// if the values must come back.
        /// </summary>
        public void HideNotExported()
        {
            SectionLabels = false;
            NodeLabels = false;
            ValvaRiaPosition = false;
            ObservationCode = false;
            NodeObservationCode = false;
            MapPixelLayers = false;
            ImportedNode = false;
        }

        /// <summary>
        /// Builds a new list on every read, in the fixed order Section, Node, GroundLines,
        /// Node2dLabels, Section2dLabels, FlowArrows, keeping only flags that are true. With the
        /// defaults it holds all six names, and HideNotExported leaves it unchanged because it
        /// clears none of these six.
        /// </summary>
        public List<string> LayersToExport
        {
            get
            {
                List<string> result = new List<string>();

                if (Section)
                {
                    result.Add(VxLayerName.Section);
                }
                if (Node)
                {
                    result.Add(VxLayerName.Node);
                }
                if (GroundLines)
                {
                    result.Add(VxLayerName.GroundLines);
                }
                if (Node2dLabels)
                {
                    result.Add(VxLayerName.Node2dLabels);
                }
                if (Section2dLabels)
                {
                    result.Add(VxLayerName.Section2dLabels);
                }
                if (FlowArrows)
                {
                    result.Add(VxLayerName.FlowArrows);
                }
                
                return result;
            }
        }

        /// <summary>
        /// The null-conditional invoke makes raising safe to call with no subscribers.
        /// </summary>
        private void OnPropertyChanged(string property) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));

        /// <summary>
        /// All flags start true, so a new instance shows every layer and exports all six names.
        /// </summary>
        private bool _section = true;
        private bool _sectionLabels = true;
        private bool _sectionLabelsSortOrder = true;
        private bool _sectionLabelsShape = true;
        private bool _sectionLabelsSize = true;
        private bool _sectionLabelsMaterial = true;
        private bool _sectionInspection = true;
        private bool _sectionInspectionLabel = true;
        private bool _sectionMeasurement = true;
        private bool _sectionMeasurementLabel = true;
        private bool _node = true;
        private bool _importedNode = true;
        private bool _nodeLabels = true;
        private bool _nodeHeight = true;
        private bool _valvaRiaPosition = true;
        private bool _valvaRiaPositionObservationText = true;
        private bool _valvaRiaPositionCoordinate = true;
        private bool _observationCode = true;
        private bool _nodeObservationCode = true;
        private bool _groundLines = true;
        private bool _flowArrows = true;
        private bool _section2dLabels = true;
        private bool _node2dLabels = true;
        private bool _mapPixelLayers = true;


        /// <summary>
        /// Copies all 24 current values, overwriting any earlier snapshot; only one snapshot exists
        /// at a time.
        /// </summary>
        internal void SetRestorePoint()
        {
            _copySection = Section;
            _copySectionLabels = SectionLabels;
            _copySectionLabelsSortOrder = SectionLabelsSortOrder;
            _copySectionLabelsShape = SectionLabelsShape;
            _copySectionLabelsSize = SectionLabelsSize;
            _copySectionLabelsMaterial = SectionLabelsMaterial;
            _copySectionInspection = SectionInspection;
            _copySectionInspectionLabel = SectionInspectionLabel;
            _copySectionMeasurement = SectionMeasurement;
            _copySectionMeasurementLabel = SectionMeasurementLabel;
            _copyNode = Node;
            _copyImportedNode = ImportedNode;
            _copyNodeLabels = NodeLabels;
            _copyNodeHeight = NodeHeight;
            _copyValvaRiaPosition = ValvaRiaPosition;
            _copyValvaRiaPositionObservationText = ValvaRiaPositionObservationText;
            _copyValvaRiaPositionCoordinate = ValvaRiaPositionCoordinate;
            _copyObservationCode = ObservationCode;
            _copyNodeObservationCode = NodeObservationCode;
            _copyGroundLines = GroundLines;
            _copyFlowArrows = FlowArrows;
            _copySection2dLabels = Section2dLabels;
            _copyNode2dLabels = Node2dLabels;
            _copyMapPixelLayers = MapPixelLayers;
        }

        /// <summary>
        /// These start false except _copyMapPixelLayers, so restoring without a prior
        /// SetRestorePoint turns every flag off except MapPixelLayers, which becomes true.
        /// </summary>
        private bool _copySection;
        private bool _copySectionLabels;
        private bool _copySectionLabelsSortOrder;
        private bool _copySectionLabelsShape;
        private bool _copySectionLabelsSize;
        private bool _copySectionLabelsMaterial;
        private bool _copySectionInspection;
        private bool _copySectionInspectionLabel;
        private bool _copySectionMeasurement;
        private bool _copySectionMeasurementLabel;
        private bool _copyNode;
        private bool _copyImportedNode;
        private bool _copyNodeLabels;
        private bool _copyNodeHeight;
        private bool _copyValvaRiaPosition;
        private bool _copyValvaRiaPositionObservationText;
        private bool _copyValvaRiaPositionCoordinate;
        private bool _copyObservationCode;
        private bool _copyNodeObservationCode;
        private bool _copyGroundLines;
        private bool _copyFlowArrows;
        private bool _copySection2dLabels;
        private bool _copyNode2dLabels;
        private bool _copyMapPixelLayers = true;

        /// <summary>
        /// Writes through the setters in declaration order, so only flags that differ from the
        /// snapshot raise events, and GroundLinesObservationConnection may be announced twice if
        /// both Section and GroundLines change. The snapshot is kept, so restoring again applies
        /// the same values.
        /// </summary>
        internal void RestorePreviousValues()
        {
            Section = _copySection;
            SectionLabels = _copySectionLabels;
            SectionLabelsSortOrder = _copySectionLabelsSortOrder;
            SectionLabelsShape = _copySectionLabelsShape;
            SectionLabelsSize = _copySectionLabelsSize;
            SectionLabelsMaterial = _copySectionLabelsMaterial;
            SectionInspection = _copySectionInspection;
            SectionInspectionLabel = _copySectionInspectionLabel;
            SectionMeasurement = _copySectionMeasurement;
            SectionMeasurementLabel = _copySectionMeasurementLabel;
            Node = _copyNode;
            ImportedNode = _copyImportedNode;
            NodeLabels = _copyNodeLabels;
            NodeHeight = _copyNodeHeight;
            ValvaRiaPosition = _copyValvaRiaPosition;
            ValvaRiaPositionObservationText = _copyValvaRiaPositionObservationText;
            ValvaRiaPositionCoordinate = _copyValvaRiaPositionCoordinate;
            ObservationCode = _copyObservationCode;
            NodeObservationCode = _copyNodeObservationCode;
            GroundLines = _copyGroundLines;
            FlowArrows = _copyFlowArrows;
            Section2dLabels = _copySection2dLabels;
            Node2dLabels = _copyNode2dLabels;
            MapPixelLayers = _copyMapPixelLayers;
        }
    }
}
