/*
 * Holds query results as an untyped IList of rows, together with the column list that gives each
 * row's Values its positions. The generic subclass backs that list with a List<T> and exposes it
 * as ICollection<T>. NewRow creates rows by reflection and binds them to this set, so named
 * lookups use its Columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ValvaRia.API.Shared;

namespace ValvaRia.API.Data.DataSet
{
    /// <summary>
    /// Represents a data set holding the result of a database query
    /// </summary>
    public abstract class ValvaRiaDataSet : IEnumerable
    {
        internal readonly IList _data;

        public ValvaRiaDataSet(ColumnReference keyColumn, IEnumerable<ColumnReference> columns, IList data)
        {
            this._data = data;
            this.KeyColumn = keyColumn;
            // A null column sequence becomes an empty list, so every named lookup on rows of this
            // set misses and yields default.
            this.Columns = columns?.ToList() ?? new List<ColumnReference>();
        }

        internal Guid GetKeyValue(ValvaRiaDataRow row)
        {
            return row.GetValue<Guid>(this.KeyColumn.PropertyName);
        }

        public ColumnReference KeyColumn { get; private set; }
        public List<ColumnReference> Columns { get; private set; }

        public IEnumerator GetEnumerator()
        {
            return this._data.GetEnumerator();
        }
    }

    /// <summary>
    /// Represents a data set holding the result of a database query
    /// </summary>
    public class ValvaRiaDataSet<T>: ValvaRiaDataSet, ICollection<T> where T : ValvaRiaDataRow
    {
        public ValvaRiaDataSet(ColumnReference keyColumn, IEnumerable<ColumnReference> columns) : base(keyColumn, columns, new List<T>())
        {

        }

        /// <summary>
        /// T must have a public constructor taking (ValvaRiaDataSet, object[]), or the reflection
        /// call fails.
        /// </summary>
        public T NewRow(object[] values)
        {
            // The set passes itself as the row's DataSet, so the row resolves names against this
            // set's Columns.
            T? row = (T?)Activator.CreateInstance(typeof(T), this, values);
            GetKeyValue(row!);
            return row!;
        }

        /// <summary>
        /// NewRow does not add the row; call this or Add to place it in the set.
        /// </summary>
        public void AddNewRow(T row)
        {
            this.Add(row);
        }

        public int Count => this._data.Count;

        public bool IsReadOnly => false;

        public void Add(T item) => this._data.Add(item);
        public void Clear() => this._data.Clear();
        /// <summary>
        /// Contains and Remove use the list's default equality, which for rows is reference
        /// equality unless T overrides Equals.
        /// </summary>
        public bool Contains(T item) => this._data.Contains(item);
        public void CopyTo(T[] array, int arrayIndex) => this._data.CopyTo(array, arrayIndex);
        public bool Remove(T item)
        {
            if (this._data.Contains(item))
            {
                this._data.Remove(item);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Hides the base enumerator, so foreach on a ValvaRiaDataSet&lt;T&gt; yields typed rows,
        /// while foreach through the base type yields objects.
        /// </summary>
        public new IEnumerator<T> GetEnumerator()
        {
            return this._data.Cast<T>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this._data.GetEnumerator();
        }
    }
}
