/*
 * Adds a construction-decade label to each requested node or section for grouping. LoadData does
 * nothing unless GroupingItems includes the decade column. Otherwise it reads only the primary key
 * and construction date of the requested ids, from NODE or SECTION depending on the type given to
 * the constructor. It then writes the decade label into groupByData under that column. Rehab
 * grouping is left empty.
 */
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Linq;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy
{
    public class ConstructedYearGroupingStrategy : IGroupByDataStrategy
    {
        public List<GroupByItem> GroupingItems { get; set; } = new List<GroupByItem>();
        /// <summary>
        /// Key under which the decade label is both searched for in GroupingItems and stored per
        /// object.
        /// </summary>
        public const string ConstructedYearGroupingColumn = "GIS_ConstructedYear_Range";

        private SewerItemType _type;

        public ConstructedYearGroupingStrategy(SewerItemType type)
        {
            _type = type;
        }

        public void LoadData(IEnumerable<Guid> mainObjectIds, ObjectContext objectContext, CustomGroupByData groupByData, bool isLateral)
        {
            if (!GroupingItems.Any(x => x.BoundColumn == ConstructedYearGroupingColumn)) { return; }

            var context = (WCUSEREntities)objectContext;

            if (_type == SewerItemType.Node)
            {
                // Entity Framework turns Contains on the id list into an SQL IN filter, and the
                // projection keeps the query to two columns.
                var data = context.NODE.Where(x => mainObjectIds.Contains(x.OBJ_PK)).Select(x => new { x.OBJ_PK, x.OBJ_ConstructionDate });
                foreach (var item in data)
                {
                    if (!groupByData.ContainsKey(item.OBJ_PK))
                    {
                        // An object seen for the first time gets an entry built from GroupingItems
                        // before its column value is set.
                        groupByData.Add(item.OBJ_PK, GroupingItems);
                    }
                    groupByData[item.OBJ_PK][ConstructedYearGroupingColumn] = GetYearRange(item.OBJ_ConstructionDate);
                }
            }
            else
            {
                // Any type other than Node reads from SECTION.
                var data = context.SECTION.Where(x => mainObjectIds.Contains(x.OBJ_PK)).Select(x => new { x.OBJ_PK, x.OBJ_ConstructionDate });
                foreach (var item in data)
                {
                    if (!groupByData.ContainsKey(item.OBJ_PK))
                    {
                        groupByData.Add(item.OBJ_PK, GroupingItems);
                    }
                    groupByData[item.OBJ_PK][ConstructedYearGroupingColumn] = GetYearRange(item.OBJ_ConstructionDate);
                }
            }
        }

        private string GetYearRange(DateTime? constructedYear)
        {
            // A missing date or a year below 1000 gives an empty label. This also ensures a
            // four-digit year, so Substring(0, 3) is safe. Example: 1987 gives "198", which gives
            // "1980 - 1989".
            if (!constructedYear.HasValue || constructedYear.Value.Year < 1000)
            {
                return string.Empty;
            }

            var year = constructedYear.Value.Year.ToString();
            var range1 = year.ToString().Substring(0, 3);
            var res = string.Format("{0}0 - {0}9", range1);
            return res;
        }

        public void LoadRehabGroupingData<T>(IEnumerable<Guid> mainObjectIds, GridModelBindingList<T> rows, WCUSEREntities context, CustomGroupByData groupByData) where T : EditModelBase
        {
            //not possible for rehabs - just defined to satisfy interface
        }
    }
}
