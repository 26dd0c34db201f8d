namespace Valvaria.Merger.App.Features.InspectionFiltering;

/// <summary>
/// Bits of an inspection's INS_Control column.
/// </summary>
[System.Flags]
internal enum ControlStatus : long
{
    Abandoned = 1,
    Completed = 2,
    Unknown = 8
}
