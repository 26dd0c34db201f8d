/*
 * Holds the sortable columns and the requested sorts and returns the sorts that can run.
 * GetSortingToExecute keeps, in their order, the sorts whose Field matches a column's BoundColumn,
 * attaches that column to each, and drops the rest.
 */
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.Models
{
    public class SortingModel
    {
        public SortingModel()
        {
            SortColumns = new List<SearchColumn>();//Complete object list
            Sorts = new List<SortItem>();//Legacy internal
        }
        //List of columns than can be sorted
        public List<SearchColumn> SortColumns { get; set; }
        //List of sorts
        public List<SortItem> Sorts { get; set; }
        // Get list with Sort ready to be apply
        public List<SortItem> GetSortingToExecute()
        {
            List<SortItem> sortingToExecute = new List<SortItem>();

            foreach (SortItem item in Sorts)
            {
                // SingleOrDefault throws if two sortable columns share the same BoundColumn.
                SearchColumn column = SortColumns.SingleOrDefault(c => c.BoundColumn == item.Field);
                if (column != null)
                {
                    // The stored item is modified, so the column stays attached to it in Sorts
                    // after the call.
                    item.SortFieldColumn = column;
                    sortingToExecute.Add(item);
                }
            }

            return sortingToExecute;
        }
    }

    public class SortItem
    {
        public const string ASCENDING = "ascending";
        public const string DESCENDING = "descending";
        public string Field { get; set; }
        public string Order { get; set; }

        public SortItem()
        {
            // New sorts default to ascending order.
            Order = ASCENDING;
        }

        public SearchColumn SortFieldColumn { get; set; }
    }
}
