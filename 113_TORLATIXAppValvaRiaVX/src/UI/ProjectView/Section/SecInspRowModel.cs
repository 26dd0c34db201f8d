/*
 * Wraps a SECINSP inspection record as a grid row model that sorts newest first and manages
 * pending edits to its start and inspection direction. Sorting compares start date, then start
 * time, then sort order, each in descending order. A direction change is either staged with
 * SetFlowDirFlipped and later dropped by CancelDirectionFlip, or resolved by SwitchFlowDirAndSave,
 * which merges the value and saves the row's changes through the data provider.
 */
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.ViewModel;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using TORLATIX.Core;
using TORLATIX.Core.Extensions;
using TORLATIX.Core.Helpers;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section
{
    public class SecInspRowModel : InspectionBaseRowModel, IComparable, IComparable<SecInspRowModel>
    {
        public SecInspRowModel(SECINSP inspection, ViewModelDataProvider dataProvider, bool isNew)
            : base(inspection, dataProvider, isNew)
        {
        }

        public int CompareTo(object obj)
        {
            // Null or any other type throws instead of sorting, so every item in a collection
            // sorted this way must be a SecInspRowModel.
            if (obj == null || !(obj is SecInspRowModel))
                throw new ArgumentException("Compared object must be of type SecInspRowModel");

            return CompareTo((SecInspRowModel)obj);
        }

        public int CompareTo(SecInspRowModel other)
        {
            var inspection = (SECINSP)other.DataObject;

            var inspDate1 = _inspection.INS_StartDate?.Date;
            var inspDate2 = inspection.INS_StartDate?.Date;

            var inspTime1 = _inspection.INS_StartTime?.TimeOfDay;
            var inspTime2 = inspection.INS_StartTime?.TimeOfDay;

            var sortOrder1 = _inspection.INS_SortOrder;
            var sortOrder2 = inspection.INS_SortOrder;

            // Lifted comparisons on nullable values are false when either side is null, so a
            // missing date falls through to the time tie-break; a later date returns -1 and sorts
            // first.
            if (inspDate1 > inspDate2)
                return -1;
            if (inspDate1 < inspDate2)
                return 1;

            if (inspTime1 > inspTime2)
                return -1;
            if (inspTime1 < inspTime2)
                return 1;

            // Last tie-break: the higher sort order comes first, and equal values on all three
            // keys return 0.
            if (sortOrder1 > sortOrder2)
                return -1;
            if (sortOrder1 < sortOrder2)
                return 1;

            return 0;
        }

        internal DateTime? GetModifiedInsStartDateTime()
        {
            var date = (DataObject as SECINSP)?.V_INS_DateOfStart;
            var time = (DataObject as SECINSP)?.V_INS_TimeOfStart;

            // Pending edits override the stored values only when they hold a DateTime; the result
            // is null unless both a date and a time are available.
            if (_fieldsModified.TryGetValue(nameof(SECINSP.V_INS_TimeOfStart), out var modifiedTime) && modifiedTime is DateTime modifiedStart)
                time = modifiedStart.GetTimeComponent();

            if (_fieldsModified.TryGetValue(nameof(SECINSP.V_INS_DateOfStart), out var modifiedDate) && modifiedDate is DateTime modifiedDateOfStart)
                date = modifiedDateOfStart.GetDateComponent();

            return date.HasValue && time.HasValue ? TORLATIX.Core.Core.ComposeDateTime(date.Value, time.Value) : (DateTime?)null;
        }

        internal void SetFlowDirFlipped()
        {
            var insFlowDir = (int)GetValue("INS_InspectionDir");
            SetValue("INS_InspectionDir", InspectionDirectionHelper.GetFlippedInspectionDirection(insFlowDir));
        }

        internal void SwitchFlowDirAndSave()
        {
            // A direction already staged in the pending edits wins; with none staged, the stored
            // direction is flipped here, so a single call both flips and saves.
            var insFlowDir = _fieldsModified.ContainsKey("INS_InspectionDir") ? (int)_fieldsModified["INS_InspectionDir"] : InspectionDirectionHelper.GetFlippedInspectionDirection((int)GetValue("INS_InspectionDir"));
            this.MergeField("INS_InspectionDir", insFlowDir);
            // The pending entry is removed after the merge and before the save.
            _fieldsModified.Remove("INS_InspectionDir");
            _dataProvider.SaveChanges(GetChanges());
        }

        internal void CancelDirectionFlip()
        {
            _fieldsModified.Remove("INS_InspectionDir");
        }
    }
}
