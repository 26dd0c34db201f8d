/*
 * Presents one Section as a grid row with three child lists: inspections, manholes and
 * remediations. Each is fetched from the grid data provider on first request and cached. The
 * manhole list also backs two derived fields that turn the section's from and to node references
 * into node keys. Other fields go to the section's GetValue, property changes are re-raised from
 * the view model, and ReleaseReferences unsubscribes and empties the cached node and inspection
 * lists.
 */
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Features.DataPresenter
{
    public class SectionViewModel : IGridViewModel, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;


        public SectionViewModel(IGisObject section, VxGridDataProvider dataProvider)
        {
            // The cast throws InvalidCastException unless the object is a Section, whose node
            // references the key lookups read.
            this._section = (Section)section;
            this._dataProvider = dataProvider;
            this._section.PropertyChanged += OnGisObjectPropertyChanged;
        }
        private Section? _section;
        private SectionInspectionList? _inspections;
        private NodeList? _nodes;
        private RemediationList? _remediations;
        private VxGridDataProvider? _dataProvider;

        public bool HasShape
        {
            get
            {
                return _section.ExternalItem != null || _section.ExternalItemId > 0;
            }
        }

        public List<GisObjectValidationItem> ValidationResult
        {
            get
            {
                return _section.ValidationResult;
            }
        }

        public bool HasErrorsOrWanings
        {
            get { return ValidationResult.Any(x => x.Severity == Severity.Error || x.Severity == Severity.Warning); }
        }

        private NodeList Nodes
        {
            get
            {
                if(_nodes == null)
                {
                    // Unlike the other lists, this one is requested with the section itself rather
                    // than its Id. It is shared by the manholes child list and the key lookups.
                    _nodes = (NodeList)_dataProvider.GetLayerData("ValvaRia_Manholes", _section);
                }
                return _nodes;
            }
        }

        public object? GetValue(ShapeFieldDefinition? field)
        {
            // Child lists are checked before the derived key fields, and anything else falls
            // through to the section's GetValue.
            if(field.IsChildrenList)
            {
                return GetChildList(field);
            }
            else if (field.Key == "nodeFromKey")
            {
                // Finds the node whose Id equals FromNodeReference and returns its Key, or null
                // when none matches; for example, a node with that Id and Key M1 yields M1.
                return Nodes.Where(x => x.Id == _section.FromNodeReference).Select(x => x.Key).FirstOrDefault();
            }
            else if (field.Key == "nodeToKey")
            {
                return Nodes.Where(x => x.Id == _section.ToNodeReference).Select(x => x.Key).FirstOrDefault();
            }
            return _section.GetValue(field);
        }

        private object? GetChildList(ShapeFieldDefinition? field)
        {
            switch (field.Key)
            {
                case "ValvaRia_Inspections":
                    if (_inspections == null)
                    {
                        _inspections = (SectionInspectionList)_dataProvider.GetLayerData("ValvaRia_Inspections", _section.Id);
                    }
                    return _inspections;

                case "ValvaRia_Manholes":
                    return Nodes;

                case "ValvaRia_Remediations":
                    if(_remediations == null)
                    {
                        _remediations = (RemediationList)_dataProvider.GetLayerData("ValvaRia_Remediations", _section.Id);
                    }
                    return _remediations;

                default:
                    return null;
            }
        }

        public IGisObject GetGisObject()
        {
            return _section;
        }

        private void OnGisObjectPropertyChanged(object? senderm, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }

        public void ReleaseReferences()
        {
            _section.PropertyChanged -= OnGisObjectPropertyChanged;
            _nodes?.Clear();
            _inspections?.Clear();
        }
    }
}
