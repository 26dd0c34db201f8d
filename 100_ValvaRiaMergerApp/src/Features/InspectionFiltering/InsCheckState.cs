namespace Valvaria.Merger.App.Features.InspectionFiltering;

/// <summary>
/// How SetCheckedState sets an inspection: the field only (by value), or through IsChecked with
/// its notification and callbacks.
/// </summary>
public enum InsCheckState
{
    SetIsCheckedByValue,
    SetIsCheckedOnly = SetIsCheckedByValue,
    SetIsCheckedAndRaisePropertyChanged
}
