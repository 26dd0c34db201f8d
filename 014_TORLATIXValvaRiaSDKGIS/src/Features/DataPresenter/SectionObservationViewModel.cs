/*
 * Exposes one GIS object as a flat grid row. Cell reads, shape and validation flags all come
 * directly from the object passed to the constructor, which must not be null because it is
 * dereferenced there. Its property changes are re-raised from this view model, and
 * ReleaseReferences undoes that subscription.
 */
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Features.DataPresenter
{
    public class SectionObservationViewModel : IGridViewModel, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        public SectionObservationViewModel(IGisObject inspection, VxGridDataProvider dataProvider)
        {
            _observation = inspection;
            _dataProvider = dataProvider;
            _observation.PropertyChanged += OnGisObjectPropertyChanged;
        }
        private IGisObject? _observation;
        private VxGridDataProvider? _dataProvider;

        public bool HasShape
        {
            get
            {
                // Counts a shape when an external item is attached or ExternalItemId is above
                // zero; id 0 with no item gives false.
                return _observation.ExternalItem != null || _observation.ExternalItemId > 0;

            }
        }

        public List<GisObjectValidationItem> ValidationResult
        {
            get { return _observation.ValidationResult; }
        }

        public bool HasErrorsOrWanings
        {
            get { return ValidationResult.Any(x => x.Severity == Severity.Error || x.Severity == Severity.Warning); }
        }


        public object GetValue(ShapeFieldDefinition? field)
        {
            return _observation.GetValue(field);
        }

        public IGisObject GetGisObject()
        {
            return _observation;
        }

        private void OnGisObjectPropertyChanged(object? senderm, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }

        public void ReleaseReferences()
        {
            // Removes the handler added in the constructor, so the object stops holding this view
            // model.
            _observation.PropertyChanged -= OnGisObjectPropertyChanged;
        }
    }
}
