/*
 * A plain holder for the strings of one value-list entry.
 */
namespace TORLATIX.ValvaRia.Reporting.Base.Models;

public class ValueListItem
{
    public string Key { get; set; }
    public string Caption { get; set; }
    public string Item { get; set; }
    public string Internal { get; set; }
    public string Val { get; set; }

    /// <summary>
    /// Key is left out: Item A, Internal x, Caption Cap and Val 1 give "A,x: Cap 1".
    /// </summary>
    public override string ToString()
    {
        return $"{Item},{Internal}: {Caption} {Val}";
    }
}
