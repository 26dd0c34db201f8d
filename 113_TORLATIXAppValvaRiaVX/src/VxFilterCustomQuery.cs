/*
 * Data holder for a named custom filter: its query, condition and join strings, and the item type.
 */
using TORLATIX.Core;
using System.Linq;

public class VxFilterCustomQuery
{
    public string Name { get; set; }
    public IQueryable Query { get; set; }
    public string ConditionsString { get; set; }
    public string JoinsString { get; set; }
    public SewerItemType Type { get; set; }
}
