/*
 * Adapts one GIS object for a grid: identity, key, shape and validation state, and cell values are
 * all read from it, with neutral defaults when none is wrapped. Changes on the object are
 * forwarded through this view model's PropertyChanged until ReleaseReferences unsubscribes. No
 * child lists are served, so every field goes to the object's GetValue.
 */
using TORLATIX.ValvaRia.SDK.GIS.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace TORLATIX.ValvaRia.SDK.GIS.Features.DataPresenter
{
    public class NodePartViewModel : IGridViewModel, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// With this constructor the wrapped object stays null, so Id gives Guid.Empty, Key an
        /// empty string, HasShape false and GetValue null.
        /// </summary>
        public NodePartViewModel()
        {
            
        }
        public NodePartViewModel(IGisObject nodePart, VxGridDataProvider dataProvider)
        {
            this._nodePart = nodePart;
            this._dataProvider = dataProvider;
            this._nodePart.PropertyChanged += OnGisObjectPropertyChanged;
        }


        private IGisObject? _nodePart;
        private VxGridDataProvider? _dataProvider;

        public bool HasShape
        {
            get
            {
                if (_nodePart == null)
                {
                    return false;
                }
                // Either a linked external item or an ExternalItemId above zero counts; for
                // example, an id of 0 with no item gives false.
                return _nodePart.ExternalItem != null || _nodePart.ExternalItemId > 0;

            }
        }

        public List<GisObjectValidationItem> ValidationResult
        {
            get
            {
                if (_nodePart == null)
                {
                    return new List<GisObjectValidationItem>();
                }
                return _nodePart.ValidationResult;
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
                if(_nodePart == null)
                {
                    return Guid.Empty;
                }    
                return _nodePart.Id;
            }
        }

        public string Key
        {
            get
            {
                if (_nodePart == null)
                {
                   return string.Empty;
                }
                return _nodePart.Key;
            }
        }


        public object? GetValue(ShapeFieldDefinition? field)
        {
            if(_nodePart != null)
            {
                return _nodePart.GetValue(field);
            }
            return null;
        }

        public IGisObject GetGisObject()
        {
            return _nodePart;
        }

        private void OnGisObjectPropertyChanged(object? senderm, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }

        public void ReleaseReferences()
        {
            if(_nodePart != null)
            {
                // Removing the handler drops the object's reference to this view model. It is
                // skipped when nothing was wrapped.
                _nodePart.PropertyChanged -= OnGisObjectPropertyChanged;
            }    
        }
    }
}
