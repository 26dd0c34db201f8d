/*
 * Adapts an observation entity for display as a grid row. Column reads and writes go straight to
 * the entity by field name. A column that refers to the SECTION table shows the key of the lateral
 * section instead; that section is fetched through the data provider and cached until ResetLateral
 * is called. Update swaps in a new entity without clearing that cache. Rows sort by position, then
 * recording time, then stored sort order.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations
{
    public class ObservationRowModel : Core.UI.Model.IBaseGridRowModel, INotifyPropertyChanged, IComparable, IComparable<ObservationRowModel>
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private ViewModelDataProvider _dataProvider;

        public ObservationRowModel(EntityObject obs, ViewModelDataProvider dataProvider)
        {
            _entity = obs;
            _dataProvider = dataProvider;
        }

        public Guid Id => (Guid)_entity.GetValue("OBS_PK");
        public object DataObject => _entity;

        private EntityObject _entity;
        /// <summary>
        /// Holds the cached result of the section lookup in GetValue. Null means the section was
        /// not fetched yet or was not found, so a missing section is looked up again on every read.
        /// </summary>
        private SECTION _lateral;

        public void ResetLateral()
        {
            _lateral = null;
        }

        public bool IsClone => false;

        public void SetValue(GridColumnInfo column, object value)
        {
            // For a reference column, the write goes to the field named by Reference rather than
            // to the display column.
            var k = column.RefersTo != null ? column.Reference : column.BoundColumn;
            _entity.SetValue(k, value);
        }

        public void Invalidate()
        {
        }

        public object GetValue(GridColumnInfo column)
        {
            if (column.RefersTo == null)
                return _entity.GetValue(column.BoundColumn);
            // Only the SECTION reference is resolved. Any other reference, or an observation with
            // no lateral section, shows null.
            if (column.RefersTo == "SECTION" && _entity.GetValue("OBS_LateralSection_REF") != null)
            {
                _lateral = _lateral ?? _dataProvider.GetSection((Guid)_entity.GetValue("OBS_LateralSection_REF"));
                return _lateral?.OBJ_Key;
            }

            return null;
        }

        public void Update(object dataObject)
        {
            _entity = (EntityObject)dataObject;
        }

        public void NotifyPropertyChanged(string columnName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(columnName));
        }

        public int CompareTo(ObservationRowModel other)
        {
            // Both rows must wrap the same entity type, because that type chooses which position
            // field is compared.
            if (DataObject.GetType() != other.DataObject.GetType())
                throw new ArgumentException(
                    "Cannot compare NODOBS and SECOBS, either collection should consist of one of those or comparison incorrectly used");
            // SECOBS rows are positioned by OBS_Distance and all others by OBS_Depth. A null
            // position counts as 0.
            var positionKey = DataObject.GetType() == typeof(SECOBS) ? "OBS_Distance" : "OBS_Depth";
            var dLPosition = ((decimal?)((EntityObject)DataObject).GetValue(positionKey)) ?? 0;
            // A missing or unparsable recording time becomes the current time, which is read
            // once per comparison, so two such rows tie on that key.
            var now = DateTime.Now;
            if (!DateTime.TryParse(((EntityObject)DataObject).GetValue("OBS_TimeCtr")?.ToString(), out var dLDateTime))
                dLDateTime = now;
            var dLDisplayPosition = (int?)((EntityObject)DataObject).GetValue("OBS_SortOrder") ?? 0;
            var oLPosition = ((decimal?)((EntityObject)other.DataObject).GetValue(positionKey)) ?? 0;
            if (!DateTime.TryParse(((EntityObject)other.DataObject).GetValue("OBS_TimeCtr")?.ToString(), out var oLDateTime))
                oLDateTime = now;
            var oLDisplayPosition = (int?)((EntityObject)other.DataObject).GetValue("OBS_SortOrder") ?? 0;
            // With equal positions (2.5 and 2.5) and equal times, sort orders 1 and 3 give -1.
            // Positions 3 and 2.5 give 1 whatever the times.
            if (dLPosition < oLPosition || dLPosition == oLPosition && dLDateTime < oLDateTime ||
                dLPosition == oLPosition && dLDateTime == oLDateTime && dLDisplayPosition < oLDisplayPosition)
                return -1;
            if (dLPosition == oLPosition && dLDateTime == oLDateTime && dLDisplayPosition == oLDisplayPosition)
                return 0;
            return 1;
        }

        public int CompareTo(object obj)
        {
            // A null argument, or one that is not a row, throws instead of being compared.
            if (obj == null || !(obj is ObservationRowModel))
                throw new ArgumentException("Compared object must be of type ObservationRowModel");
            return CompareTo((ObservationRowModel)obj);
        }
    }
}
