/*
 * Presents one GIS object as a grid row with no child lists. Every cell read goes straight to the
 * object's GetValue, and its PropertyChanged events are re-raised with the view model as sender.
 * ReleaseReferences removes that forwarding subscription.
 */
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Features.DataPresenter
{
    public class NodeObservationViewModel : IGridViewModel, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        public NodeObservationViewModel(IGisObject inspection, VxGridDataProvider dataProvider)
        {
            _observation = inspection;
            _dataProvider = dataProvider;
            _observation.PropertyChanged += OnGisObjectPropertyChanged;
        }
        private IGisObject? _observation;
        private VxGridDataProvider? _dataProvider;



        public List<GisObjectValidationItem> ValidationResult
        {
            get { return _observation.ValidationResult; }
        }

        public bool HasErrorsOrWanings
        {
            // True when at least one validation item is an Error or a Warning; an empty result
            // gives false.
            get { return ValidationResult.Any(x => x.Severity == Severity.Error || x.Severity == Severity.Warning); }
        }

        public bool HasShape
        {
            get
            {
                return _observation.ExternalItem != null || _observation.ExternalItemId > 0;

            }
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
            // Passes the original event args on unchanged, so listeners see the wrapped object's
            // property names.
            PropertyChanged?.Invoke(this, e);
        }

        public void ReleaseReferences()
        {
            _observation.PropertyChanged -= OnGisObjectPropertyChanged;
        }
    }
}
