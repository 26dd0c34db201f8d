/*
 * Turns one GIS object into a grid row. Cell reads go to the object's GetValue, except child-list
 * fields, which are loaded once from the grid data provider and then cached. Property changes on
 * the object are re-raised from this view model. ReleaseReferences ends that subscription and
 * empties the cached list.
 */
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Features.DataPresenter
{
    public class NodeInspectionViewModel : IGridViewModel, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        public NodeInspectionViewModel()
        {
            
        }
        public NodeInspectionViewModel(IGisObject inspection, VxGridDataProvider dataProvider)
        {
            this._inspection = inspection;
            this._dataProvider = dataProvider;
            // The object's event now holds a delegate to this instance, which keeps it reachable
            // until ReleaseReferences removes it.
            this._inspection.PropertyChanged += OnGisObjectPropertyChanged;
        }


        private IGisObject? _inspection;
        private NodeObservationList? _observations;
        private VxGridDataProvider? _dataProvider;

        public bool HasShape
        {
            get
            {
                // With no wrapped object, both null-conditional operands compare false, so the
                // result is false. An object with no external item and ExternalItemId 0 also gives
                // false.
                return _inspection?.ExternalItem != null || _inspection?.ExternalItemId > 0;

            }
        }

        public List<GisObjectValidationItem> ValidationResult
        {
            get
            {
                if (_inspection == null)
                {
                    return new List<GisObjectValidationItem>();
                }
                return _inspection.ValidationResult;
            }
        }

        public bool HasErrorsOrWanings
        {
            get { return ValidationResult.Any(x => x.Severity == Severity.Error || x.Severity == Severity.Warning); }
        }


        public object GetValue(ShapeFieldDefinition? field)
        {
            if(field.IsChildrenList)
            {
                return GetChildList(field);
            }
            if(this._inspection != null)
            {
                return this._inspection.GetValue(field);
            }
            return null;
        }

        private object? GetChildList(ShapeFieldDefinition? field)
        {
            if (field.Key == "ValvaRia_Manhole_Observations")
            {
                if (_observations == null)
                {
                    if (_dataProvider == null)
                    {
                        // Without a provider, each call returns a new empty list and nothing is
                        // cached, so the load is tried again next time.
                        return new NodeObservationList();
                    }
                    // Loaded once per view model by the wrapped object's Id. The cast expects a
                    // NodeObservationList for this key.
                    _observations = (NodeObservationList)_dataProvider.GetLayerData("ValvaRia_Manhole_Observations", _inspection.Id);

                }
                return _observations;
            }
            return null;
        }

        public IGisObject GetGisObject()
        {
            return _inspection;
        }

        private void OnGisObjectPropertyChanged(object? senderm, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }
        public void ReleaseReferences()
        {
            if(_inspection != null)
            {
                _inspection.PropertyChanged -= OnGisObjectPropertyChanged;   
            }    
            // The field is not reset, so a later child-list read returns this same, now empty,
            // list.
            _observations?.Clear();
        }
    }
}
