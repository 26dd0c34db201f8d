/*
 * Wraps one GIS object as a grid row whose observations child list is fetched from the grid data
 * provider by the object's Id on first request, then cached. All other fields are read through the
 * object's GetValue, and property changes on the object are re-raised from this view model.
 * ReleaseReferences removes that subscription and empties the cached observations.
 */
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Features.DataPresenter
{
    public class SectionInspectionViewModel : IGridViewModel, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Leaves all fields null; HasShape then gives false, ValidationResult an empty list and
        /// ordinary fields null.
        /// </summary>
        public SectionInspectionViewModel()
        {
            
        }
        public SectionInspectionViewModel(IGisObject inspection, VxGridDataProvider dataProvider)
        {
            this._inspection = inspection;
            this._dataProvider = dataProvider;
            this._inspection.PropertyChanged += OnGisObjectPropertyChanged;
        }


        private IGisObject? _inspection;
        private SectionObservationList? _observations;
        private VxGridDataProvider? _dataProvider;

        public bool HasShape
        {
            get
            {
                if (_inspection == null)
                {
                    return false;
                }
                return _inspection.ExternalItem != null || _inspection.ExternalItemId > 0;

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
            // Checked first, so child-list fields never reach the wrapped object's GetValue. Any
            // key other than the observations key yields null.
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
            if (field.Key == "ValvaRia_Observations")
            {
                if (_observations == null)
                {
                    if (_dataProvider == null)
                    {
                        // A missing provider yields a new empty list each call and leaves the
                        // cache unset.
                        return new SectionObservationList();
                    }
                    // Loaded once by the object's Id; the cast expects a SectionObservationList
                    // for this key.
                    _observations = (SectionObservationList)_dataProvider.GetLayerData("ValvaRia_Observations", _inspection.Id);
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
            // Because the field is not reset, a later observations read returns this same, now
            // empty, list.
            _observations?.Clear();
        }
    }
}
