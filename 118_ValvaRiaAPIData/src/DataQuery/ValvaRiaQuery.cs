using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ValvaRia.API.Data.DataSet;
using ValvaRia.API.Shared;

namespace ValvaRia.API.Data.DataQuery
{
    /// <summary>
    /// Represents the definition of a query ready to execute against the database
    /// </summary>
    public class ValvaRiaQuery
    {
        readonly List<QueryFilter> _filters = new List<QueryFilter>();

        public ValvaRiaQuery(ColumnReference keyColumn, IEnumerable<ColumnReference> columns)
        {
            this.KeyColumn = keyColumn;
            this.Columns = columns.ToArray();
        }

        internal IReadOnlyList<QueryFilter> Filters => _filters.AsReadOnly();

        public ColumnReference KeyColumn { get; private set; }

        /// <summary>
        /// The columns to be returned from the query execution
        /// </summary>
        public ColumnReference[] Columns { get; private set; }


        /// <summary>
        /// Gives the column list to fetch: the requested columns, the columns that filters read,
        /// and the key column first if it was missing, without repeated property names.
        /// </summary>
        public ColumnReference[] GetAllColumns()
        {
            // An empty column list returns nothing at all, even if filters or a key column are
            // defined.
            if (this.Columns.Length == 0)
            {
                return Array.Empty<ColumnReference>();
            }

            var _retCols = this.Columns.ToList();
            _retCols.AddRange(
                this.Filters.SelectMany(t => t.GetPropertiesAccessed()).Select(t => SchemaInfos.GetColumnReference(this.KeyColumn.ObjectName, t.Name)));
            if (!_retCols.Contains(this.KeyColumn))
            {
                _retCols.Insert(0, this.KeyColumn);
            }
            return _retCols.DistinctAPI(t => t.PropertyName).ToArray();
            
        }

        /// <summary>
        /// Create a query and adds a filter to be applied on the result
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public ValvaRiaQuery WithFilter<T>(Expression<Func<T, bool>> predicate) where T : ValvaRiaDataRow
        {
            // Adds to this instance and returns it, so calls can be chained; filters accumulate
            // and are never replaced.
            this._filters.Add(new QueryFilter<T>(predicate));
            return this;
        }

        /// <summary>
        /// A row matches only when it passes every filter; with no filters every row matches.
        /// </summary>
        public bool IsFilterMatch(ValvaRiaDataRow row)
        {
            foreach (var filter in _filters)
            {
                if (!filter.IsMatch(row))
                    return false;
            }

            return true;
        }
    }
}
