/*
 * Exposes a readable and writable integer SortOrder for objects that can be ordered.
 */
namespace TORLATIX.ValvaRia.Reporting.Base.Interfaces;

public interface ISortOrder
{
    int SortOrder { set; get; }
}
