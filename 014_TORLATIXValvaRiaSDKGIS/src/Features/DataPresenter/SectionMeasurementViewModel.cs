/*
 * Wraps one GIS object as a grid row with no child lists and no data provider. Cell values come
 * from the object's GetValue, and its PropertyChanged events are re-raised with the view model as
 * sender. Unlike the other row view models, this one judges shape presence from the object's Shape
 * and its state rather than from an external item.
 */
using TORLATIX.ValvaRia.SDK.GIS.Infrastructure;
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Features.DataPresenter
{
    public class SectionMeasurementViewModel : IGridViewModel, INotifyPropertyChanged
    {
        private IGisObject? _sectionMeasurement;
        public bool HasShape
        {
            get
            {
                // True only when a Shape exists and its ShapeState is Valid; a shape in any other
                // state counts as absent.
                return _sectionMeasurement.Shape != null && _sectionMeasurement.Shape.ShapeState == ShapeState.Valid;
            }
        }

        public List<GisObjectValidationItem> ValidationResult
        {
            get
            {
                if (_sectionMeasurement == null)
                {
                    return new List<GisObjectValidationItem>();
                }
                return _sectionMeasurement.ValidationResult;
            }
        }

        public bool HasErrorsOrWanings
        {
            get { return ValidationResult.Any(x => x.Severity == Severity.Error || x.Severity == Severity.Warning); }
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        public SectionMeasurementViewModel(IGisObject measurement)
        {
            _sectionMeasurement = measurement;
            // The subscription keeps this view model reachable from the object until
            // ReleaseReferences removes it.
            _sectionMeasurement.PropertyChanged += OnGisObjectPropertyChanged;
        }

        public IGisObject GetGisObject()
        {
            return _sectionMeasurement;
        }

        public object? GetValue(ShapeFieldDefinition? fieldKey)
        {
            if (_sectionMeasurement != null)
            {
                return _sectionMeasurement.GetValue(fieldKey);
            }
            return null;
        }

        public void ReleaseReferences()
        {
            if(_sectionMeasurement != null)
            {
                _sectionMeasurement.PropertyChanged -= OnGisObjectPropertyChanged;
            }    
        }

        private void OnGisObjectPropertyChanged(object? senderm, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }
    }
}
