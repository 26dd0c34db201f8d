/*
 * Represents one GIS object as a grid row that can expand into two child lists, inspections and
 * parts. Each list is loaded from the grid data provider by the object's Id on first request and
 * then kept. Ordinary fields go to the object's GetValue, and the object's property changes are
 * re-raised from this view model. ReleaseReferences drops the event subscription and empties the
 * cached inspection list.
 */
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Features.DataPresenter
{
    public class NodeViewModel : IGridViewModel, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        public NodeViewModel()
        {
            
        }
        public NodeViewModel(IGisObject node, VxGridDataProvider dataProvider)
        {
            this._node = node;
            this._dataProvider = dataProvider;
            this._node.PropertyChanged += OnGisObjectPropertyChanged;
        }

        private IGisObject? _node;
        private NodeInspectionList? _inspections;
        private NodePartList? _nodeParts;
        private VxGridDataProvider? _dataProvider;

        public bool HasShape
        {
            get
            {
                // The null check comes first, so an unset object short-circuits to false before
                // ExternalItem is read.
                return _node != null && (_node.ExternalItem != null || _node.ExternalItemId > 0);

            }
        }

        public List<GisObjectValidationItem> ValidationResult
        {
            get
            {
                if (_node == null)
                {
                    return new List<GisObjectValidationItem>();
                }
                return _node.ValidationResult;
            }
        }

        public bool HasErrorsOrWanings
        {
            get { return ValidationResult.Any(x => x.Severity == Severity.Error || x.Severity == Severity.Warning); }
        }

        public Guid Id
        {
            get
            {
                if(_node == null)
                {
                    return Guid.Empty;
                }    
                return _node.Id;
            }
        }

        public string Key
        {
            get
            {
                if (_node == null)
                {
                   return string.Empty;
                }
                return _node.Key;
            }
        }

        public object? GetValue(ShapeFieldDefinition? field)
        {
            // Child-list fields are dispatched before the wrapped object is consulted, so the
            // object never sees them.
            if(field.IsChildrenList)
            {
                return GetChildList(field);
            }
            if(_node != null)
            {
                return _node.GetValue(field);
            }
            return null;
        }

        private object? GetChildList(ShapeFieldDefinition? field)
        {
            // The field's Key picks the list; any key other than the two below returns null.
            switch (field.Key)
            {
                case "ValvaRia_Manhole_Inspections":
                    if (_inspections == null)
                    {
                        // Without a provider a fresh empty list is returned and not cached, so
                        // each call gets a new instance.
                        if (_dataProvider == null)
                        {
                            return new NodeInspectionList();
                        }
                        // The cast requires the provider to return a NodeInspectionList for this
                        // key. Once stored, later reads reuse it without asking the provider
                        // again.
                        _inspections = (NodeInspectionList)_dataProvider.GetLayerData("ValvaRia_Manhole_Inspections", _node.Id);
                    }
                    return _inspections;
                case "ValvaRia_Manhole_Parts":
                    if (_nodeParts == null)
                    {
                        if (_dataProvider == null)
                        {
                            return new NodePartList();
                        }
                        // Parts use the same lazy load with their own cache field, so loading
                        // inspections does not load parts.
                        _nodeParts = (NodePartList)_dataProvider.GetLayerData("ValvaRia_Manhole_Parts", _node.Id);
                    }
                    return _nodeParts;
                default:
                    return null;
            }

        }

        public IGisObject GetGisObject()
        {
            return _node;
        }

        private void OnGisObjectPropertyChanged(object? senderm, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }

        public void ReleaseReferences()
        {
            if(_node != null)
            {
                _node.PropertyChanged -= OnGisObjectPropertyChanged;
            }
            if(_inspections != null)
            {
                _inspections.Clear();
            }    
        }
    }
}
