/*
 * Wraps one inspection record for a checkbox list. Changing IsChecked reports the inspection's
 * primary key and source table to add or remove callbacks supplied by the owner, and the owner
 * keeps the actual selection. Most read-only properties pass straight through to the model.
 * IsCompleted turns the control bit flags into translated text, and InspectionDir does the same
 * for the direction code. SetCheckedState lets the owner change the check state either silently or
 * through the normal setter.
 */
using System;
using GalaSoft.MvvmLight;
using Valvaria.Project.Model;

namespace Valvaria.Merger.App.Features.InspectionFiltering;

public class InspectionFilteringItemViewModel : ObservableObject
{
    private InspectionsFilteringItemModel _item;
    private Action<Guid, string> _addSelectedInspectionGuid;
    private Action<Guid, string> _removeSelectedInspectionGuid;
    /// <summary>
    /// Backing field for IsChecked. SetCheckedState can write it directly so that no callback fires
    /// and no PropertyChanged is raised.
    /// </summary>
    private bool _isChecked = false;

    public InspectionFilteringItemViewModel(InspectionsFilteringItemModel inspection,
        Action<Guid, string> addSelectedInspectionGuid,
        Action<Guid, string> removeSelectedInspectionGuid)
    {
        _item = inspection;
        _addSelectedInspectionGuid = addSelectedInspectionGuid;
        _removeSelectedInspectionGuid = removeSelectedInspectionGuid;
    }

    public bool Expanded { get; set; } = false;

    public bool IsChecked
    {
        get => _isChecked;
        set
        {
            // Set returns false when the value is unchanged, so a callback runs only on a real
            // change. Checking an already checked item does not add its key a second time.
            if (Set(ref _isChecked, value))
            {
                if (value)
                {
                    _addSelectedInspectionGuid(_item.INS_PK, _item.SourceTable);
                }
                else
                {
                    _removeSelectedInspectionGuid(_item.INS_PK, _item.SourceTable);
                }
            }
        }
    }

    public Guid InsPrimaryKey => _item.INS_PK;

    public string INS_Key => _item.INS_Key;

    public DateTime? INS_StartDate => _item.INS_StartDate;

    public DateTime? INS_StartTime => _item.INS_StartTime;

    public int? INS_InspectionDir => _item.INS_InspectionDir;

    public decimal? INS_InspectedLength => _item.INS_InspectedLength;

    /// <summary>
    /// Flags are tested in the order Completed, Abandoned, Unknown, and the first match wins. A
    /// value with both the Completed and Abandoned bits set yields Completed. A null value, or one
    /// with none of these bits, yields the Abandoned text.
    /// </summary>
    public string IsCompleted
    {
        get
        {
            if (_item.INS_Control != null)
            {
                if ((_item.INS_Control & (long)ControlStatus.Completed) == (long)ControlStatus.Completed)
                    return InspectionsFilteringWindowTranslations.Completed;

                if ((_item.INS_Control & (long)ControlStatus.Abandoned) == (long)ControlStatus.Abandoned)
                    return InspectionsFilteringWindowTranslations.Abandoned;

                if ((_item.INS_Control & (long)ControlStatus.Unknown) == (long)ControlStatus.Unknown)
                    return InspectionsFilteringWindowTranslations.Unknown;
            }

            return InspectionsFilteringWindowTranslations.Abandoned;
        }
    }

    public string InspectionDir
    {
        get
        {
            if (_item.INS_InspectionDir != null)
            {
                // Direction 1 maps to downstream and any other non-null value maps to upstream. A
                // null direction falls through to downstream below.
                return _item.INS_InspectionDir == 1
                    ? InspectionsFilteringWindowTranslations.DownStream
                    : InspectionsFilteringWindowTranslations.UpStream;
            }

            return InspectionsFilteringWindowTranslations.DownStream;
        }
    }

    /// <summary>
    /// SetIsCheckedByValue writes only the field, so bound views are not notified and no callback
    /// runs. SetIsCheckedAndRaisePropertyChanged goes through the IsChecked setter, which raises
    /// the change and calls the add or remove callback if the value differs. Any other state leaves
    /// everything untouched, and the value argument is then ignored.
    /// </summary>
    public void SetCheckedState(InsCheckState state, bool value = false)
    {
        if (state == InsCheckState.SetIsCheckedByValue)
            _isChecked = value;
        else if (state == InsCheckState.SetIsCheckedAndRaisePropertyChanged)
            IsChecked = value;
    }
}
