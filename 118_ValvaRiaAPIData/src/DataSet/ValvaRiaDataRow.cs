/*
 * Base for typed rows: Values holds raw cell objects aligned by position with DataSet.Columns.
 * Named access first finds the column by a case-insensitive linear search, then uses its index for
 * a bounds-checked read or write. A missing column, an out-of-range index or a null cell reads as
 * default(T). Writes to a missing column or index are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ValvaRia.API.Shared;

namespace ValvaRia.API.Data.DataSet
{
    public abstract class ValvaRiaDataRow
    {
        public ValvaRiaDataRow(ValvaRiaDataSet dataSet, object[] values)
        {
            this.DataSet = dataSet;
            // The array is kept by reference, so later changes to the caller's array show through
            // this row.
            this.Values = values;
        }
        public ValvaRiaDataSet DataSet { get; private set; }

        public object[] Values { get; private set; }

        public abstract ColumnReference PrimaryKeyColumn { get; }

        public Guid GetPrimaryKeyValue()
        {
            // Returns Guid.Empty when the key column is absent from the data set or its cell is
            // null.
            return this.GetValue<Guid>(this.PrimaryKeyColumn.PropertyName);
        }

        public IEnumerable<KeyValuePair<string, object>> GetPropertyValues()
        {
            // Pairs each column's PropertyName with the value at the same position, in column
            // order.
            for (int i = 0; i < this.DataSet.Columns.Count; i++)
            {
                var col = this.DataSet.Columns[i];
                yield return new KeyValuePair<string, object>(col.PropertyName, this.Values[i]);
            }
        }

        public T? GetValue<T>(int index)
        {
            if (index < 0 || index >= this.Values.Length || this.Values[index] == null)
            {
                return default(T);
            }
            // The cast is an unboxing, so T must match the stored runtime type exactly; T = int?
            // on a boxed int works.
            return (T)this.Values[index];
        }

        /// <summary>
        /// With no argument, CallerMemberName fills in the calling property's name. Matching
        /// ignores case, so "prj_pk" finds "PRJ_PK".
        /// </summary>
        public T? GetValue<T>([CallerMemberName] string? columnName = null)
        {
            var col = this.DataSet.Columns.FirstOrDefault(t => t.PropertyName.Equals(columnName, StringComparison.OrdinalIgnoreCase));
            if (col.PropertyName == null)
                return default(T);

            // IndexOf returns the first equal column, so duplicate columns always resolve to the
            // earliest position.
            return GetValue<T>(this.DataSet.Columns.IndexOf(col));
        }

        public void SetValue<T>(T value, int index)
        {
            // Writes to out-of-range indexes are silently dropped.
            if (index < 0 || index >= this.Values.Length)
            {
                return;
            }
            // No type check is made, so any object can be stored and a later GetValue of another
            // type throws.
            this.Values[index] = value;
        }

        public void SetValue<T>(T value, [CallerMemberName] string? columnName = null)
        {
            var col = this.DataSet.Columns.FirstOrDefault(t => t.PropertyName.Equals(columnName, StringComparison.OrdinalIgnoreCase));
            if (col.PropertyName == null)
                return;

            this.SetValue<T>(value, this.DataSet.Columns.IndexOf(col));
        }
    }
}
