/*
 * Defines the table-of-contents groupings and the bit flags that select which kinds of object to
 * print.
 */
namespace TORLATIX.ValvaRia.Reporting.Base.Reports
{
    public enum TOCType
    {
        Summary = 0,
        Section = 1,
        Node = 2,
        Lateral = 3
    }
    /// <summary>
    /// The combined members are bit unions: IncludeSectionsAndLaterals is 3 and All is 7.
    /// </summary>
    public enum PrintOptionsEnum
    {
        None = 0,
        IncludeSections = 1 << 0,
        IncludeLaterals = 1 << 1,
        IncludeNodes = 1 << 2,
        IncludeSectionsAndLaterals = IncludeSections | IncludeLaterals,
        All = IncludeSections | IncludeLaterals | IncludeNodes
    }
}
