/*
 * Makes every constraint show its own Name as its list label.
 */
using Valvaria.Merger.Logging;

namespace Valvaria.Project.Database
{
    public partial interface IConstraint : IExpandableListItem
    {
        string IExpandableListItem.Label => Name;
    }
}
