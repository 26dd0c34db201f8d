/*
 * Inspection filter choices with fixed numeric values; All is the default zero.
 */
namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure;

public enum FilterOptions
{
    All = 0,
    MostRecent = 1,
    Completed = 2,
    Abandoned = 3,
    MostRecentAndCompleted = 4
}
