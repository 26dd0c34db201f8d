/*
 * Wraps one GIS object as a grid row with no child lists. Every cell value comes from the object's
 * GetValue, and shape and validation flags are read from it. The object's PropertyChanged events
 * are re-raised from the view model until ReleaseReferences unsubscribes. Without a wrapped
 * object, each member returns false, an empty list or null.
 */
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Features.DataPresenter
{
    public class RemediationViewModel : IGridViewModel, INotifyPropertyChanged
    {
        private IGisObject? _jobPosition;
        private VxGridDataProvider? _dataProvider;


        public event PropertyChangedEventHandler? PropertyChanged;

        public RemediationViewModel()
        {
            
        }
        public RemediationViewModel(IGisObject workOrder, VxGridDataProvider dataProvider)
        {
            this._jobPosition = workOrder;
            this._dataProvider = dataProvider;
            // Subscribing here means the object holds a delegate to this view model until
            // ReleaseReferences removes it.
            this._jobPosition.PropertyChanged += OnGisObjectPropertyChanged;
        }


        public bool HasShape
        {
            get
            {
                // An object with ExternalItem null but ExternalItemId 5 counts as having a shape;
                // id 0 with no item does not.
                return _jobPosition != null && (_jobPosition.ExternalItem != null || _jobPosition.ExternalItemId > 0);

            }
        }

        public List<GisObjectValidationItem> ValidationResult
        {
            get
            {
                if (_jobPosition == null)
                {
                    return new List<GisObjectValidationItem>();
                }
                return _jobPosition.ValidationResult;
            }
        }

        public bool HasErrorsOrWanings
        {
            // Computed on each read from the current ValidationResult, so it reflects later
            // validation without any cached state here.
            get { return ValidationResult.Any(x => x.Severity == Severity.Error || x.Severity == Severity.Warning); }
        }


        public object? GetValue(ShapeFieldDefinition? field)
        {
            if(_jobPosition != null) 
            { 
                return _jobPosition.GetValue(field);
            }
            return null;
        }

        public IGisObject GetGisObject()
        {
            return _jobPosition;
        }

        private void OnGisObjectPropertyChanged(object? senderm, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }

        public void ReleaseReferences()
        {
            if(_jobPosition != null)
            {
                _jobPosition.PropertyChanged -= OnGisObjectPropertyChanged;
            }    
        }
    }
}
