/*
 * Holds the state of the shape-import field-mapping screen. Each of the three selection setters
 * raises DisplayParametersBeforeChange while the old value can still be read, then stores the new
 * value and raises PropertyChanged and its own event. The field sources are write-only. Setting a
 * source, a filter text or ShowMappedFields rebuilds the matching bound list, ShapeFieldsToSelect
 * or VxFieldsToSelect. Unless ShowMappedFields is true, these lists hide fields already in
 * ActiveMappedFieldSource. Changing ActiveMappedFieldSource itself rebuilds nothing, so callers
 * use RefreshToAddLists afterwards.
 */
using TORLATIX.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using JetBrains.Annotations;

namespace TORLATIX.ValvaRia.DataExchange.UI.Controls.ShapesImport.ShapeMapping
{
    public class ShapeMappingViewModel : INotifyPropertyChanged
    {
        public List<MappingTypeItem> MappingTablesList { get; set; }

        private MappingTableItem _selectedMappingType;
        public event EventHandler SelectedMappingTypeChanged;
        public MappingTableItem SelectedMappingType
        {
            get => _selectedMappingType;
            set
            {
                // Only reference identity counts here, so a different but equal instance still
                // counts as a change.
                if (ReferenceEquals(_selectedMappingType, value)) return;
                DisplayParametersBeforeChange?.Invoke(this, EventArgs.Empty);
                _selectedMappingType = value;
                OnPropertyChanged();
                SelectedMappingTypeChanged?.Invoke(this, EventArgs.Empty);
                // A new mapping type rebuilds only the shape field list. The Vx list keeps its old
                // contents.
                UpdateShapeFieldsToSelect();
            }
        }

        public List<KeyValuePair<string, string>> ShapeFiles { get; set; }

        public event EventHandler SelectedShapeFileHasChanged;
        private string _selectedShapeFile;
        public string SelectedShapeFile
        {
            get => _selectedShapeFile;
            set
            {
                // The static Equals compares strings by value and accepts null on either side.
                if (Equals(_selectedShapeFile, value)) return;
                DisplayParametersBeforeChange?.Invoke(this, EventArgs.Empty);
                _selectedShapeFile = value;
                OnPropertyChanged();
                SelectedShapeFileHasChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public List<KeyValuePair<string, string>> MappingFiles { get; set; }

        public event EventHandler SelectedMappingFileHasChanged;
        private string _selectedMappingFile;
        public string SelectedMappingFile
        {
            get => _selectedMappingFile;
            set
            {
                if (_selectedMappingFile == value) return;
                DisplayParametersBeforeChange?.Invoke(this, EventArgs.Empty);
                _selectedMappingFile = value;
                OnPropertyChanged();
                SelectedMappingFileHasChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private string _shapeFieldsFilter { get; set; }
        public string ShapeFieldsFilter
        {
            get => _shapeFieldsFilter;
            set
            {
                if (_shapeFieldsFilter == value) return;
                _shapeFieldsFilter = value;
                UpdateShapeFieldsToSelect();
                OnPropertyChanged();
            }
        }

        private string _vxFieldsFilter { get; set; }

        public string VxFieldsFilter
        {
            get => _vxFieldsFilter;
            set
            {
                if (_vxFieldsFilter == value) return;
                _vxFieldsFilter = value;
                UpdateVxFieldsToSelect();
                OnPropertyChanged();
            }
        }

        private bool _showMappedFields { get; set; }

        public bool ShowMappedFields
        {
            get => _showMappedFields;
            set
            {
                if (_showMappedFields == value) return;
                _showMappedFields = value;
                OnPropertyChanged();
                UpdateShapeFieldsToSelect();
                UpdateVxFieldsToSelect();
            }
        }

        private string _selectedShapeField { get; set; }

        public string SelectedShapeField
        {
            get => _selectedShapeField;
            set
            {
                if (_selectedShapeField == value) return;
                _selectedShapeField = value;
                OnPropertyChanged();
            }
        }

        private KeyValuePair<string, string> _selectedVxFields { get; set; }
        public KeyValuePair<string, string> SelectedVxField
        {
            get => _selectedVxFields;
            set
            {
                // Only the Key is compared, so a pair with the same key but a different Value is
                // ignored.
                if (_selectedVxFields.Key == value.Key) return;
                _selectedVxFields = value;
                OnPropertyChanged();
            }
        }

        private List<KeyValuePair<string, string>> _vxFields { get; set; }

        public List<KeyValuePair<string, string>> VxFields
        {
            set
            {
                _vxFields = value;
                UpdateVxFieldsToSelect();
            }
        }

        private List<string> _shapeFields { get; set; }

        public List<string> ShapeFields
        {
            set
            {
                _shapeFields = value;
                UpdateShapeFieldsToSelect();
            }
        }

        public BindingList<KeyValuePair<string, string>> VxFieldsToSelect { get; private set; } = new BindingList<KeyValuePair<string, string>>();

        public BindingList<string> ShapeFieldsToSelect { get; private set; } = new BindingList<string>();

        /// <summary>
        /// List events are turned off during the rebuild, and the finally block sends a single
        /// reset to bound controls, even if a step throws.
        /// </summary>
        private void UpdateShapeFieldsToSelect()
        {
            try
            {
                ShapeFieldsToSelect.RaiseListChangedEvents = false;
                ShapeFieldsToSelect.Clear();
                var list = _shapeFields.AsEnumerable();

                if (!_showMappedFields && ActiveMappedFieldSource != null)
                    list = list.Where(field => field == string.Empty || !ActiveMappedFieldSource.Any(x => x.MapColumnName == field));

                if (!string.IsNullOrWhiteSpace(_shapeFieldsFilter))
                    list = list.Where(x => x?.IndexOf(_shapeFieldsFilter, StringComparison.OrdinalIgnoreCase) >= 0);

                list = list
                    .Distinct()
                    .OrderBy(x => x);

                ShapeFieldsToSelect.AddRange(list);
            }
            finally
            {
                ShapeFieldsToSelect.RaiseListChangedEvents = true;
                ShapeFieldsToSelect.ResetBindings();
            }
        }

        private void UpdateVxFieldsToSelect()
        {
            try
            {
                VxFieldsToSelect.RaiseListChangedEvents = false;
                VxFieldsToSelect.Clear();
                var list = _vxFields.AsEnumerable();

                if (!_showMappedFields && ActiveMappedFieldSource != null)
                    list = list.Where(field => !ActiveMappedFieldSource.Any(x => x.VxColumn.Equals(field)));

                if (!string.IsNullOrWhiteSpace(_vxFieldsFilter))
                    list = list.Where(x => x.Value.IndexOf(_vxFieldsFilter, StringComparison.OrdinalIgnoreCase) >= 0);

                // Sorting by a bool puts false first, so pairs whose Key differs from their Value
                // come before pairs where the two are the same, and each group is sorted by Value.
                // For example, ("B2","Abc"), ("A1","Alpha"), ("Beta","Beta").
                list = list.OrderBy(x => x.Key == x.Value)
                    .ThenBy(x => x.Value);

                VxFieldsToSelect.AddRange(list);
            }
            finally
            {
                VxFieldsToSelect.RaiseListChangedEvents = true;
                VxFieldsToSelect.ResetBindings();
            }
        }

        public Standards.FromShapeFiles.MappingFileModel MappingModel { get; set; }
        public List<KeyValuePair<string, Standards.FromShapeFiles.GISMappingContext>> MappingContext { get; set; }
        /// <summary>
        /// Rebuilds both lists from the current sources, filters and ActiveMappedFieldSource.
        /// </summary>
        internal void RefreshToAddLists()
        {
            UpdateShapeFieldsToSelect();
            UpdateVxFieldsToSelect();
        }

        /// <summary>
        /// This is a plain field, so assigning it or editing its items does not rebuild the
        /// selection lists.
        /// </summary>
        public BindingList<Standards.FromShapeFiles.MappedField> ActiveMappedFieldSource;
        private Standards.FromShapeFiles.GISMappingContext _selectedMappingContext;
        public Standards.FromShapeFiles.GISMappingContext SelectedMappingContext
        {
            get => _selectedMappingContext;
            set
            {
                if (_selectedMappingContext == value) return;
                _selectedMappingContext = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Raised by the mapping type, shape file and mapping file setters before their backing
        /// value changes.
        /// </summary>
        public event EventHandler DisplayParametersBeforeChange;

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
