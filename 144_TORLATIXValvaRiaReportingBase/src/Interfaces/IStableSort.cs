/*
 * Carries the position index that StableSort writes into each item before sorting.
 */
namespace TORLATIX.ValvaRia.Reporting.Base.Interfaces
{
    public interface IStableSort
    {
        int stableSortNr { get; set; }
    }
}
