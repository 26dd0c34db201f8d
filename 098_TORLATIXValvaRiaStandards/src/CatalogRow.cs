/*
 * Base class for typed catalog rows. It supplies defaults that subclasses override, a per-row
 * cache of parent Catalog rows taken from the CATALOG table of the row's DataSet, and protected
 * helpers that filter and sort rows of other tables. The helpers work either with predicate lists
 * through LINQ or with DataTable.Select expressions. Subclasses pass table and column names to
 * them, so every lookup needs the row to belong to a table inside a DataSet.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Standards
{
    public abstract class CatalogRow : DataRow
    {
        public CatalogRow(DataRowBuilder builder) : base(builder)
        { }

        /// <summary>
        /// Cache owned by this row. A catalog that is not found is stored as null and is not looked
        /// up again by this row.
        /// </summary>
        private Dictionary<Guid, Catalog> m_catalogCache = new Dictionary<Guid, Catalog>();

        public static string KEY_PROPERTY = "Key";
        public static string ITEM_PROPERTY = "Item";

        #region define properties ...
        [System.ComponentModel.ReadOnly(true)]
        public virtual DataTable Child {
            get { return null; }
        }
        [System.ComponentModel.ReadOnly(true)]
        public virtual int ChildCount
        {
            get { return 0; }
        }

		/// <summary>
		/// Static, so it cannot be overridden; each row type declares its own, and callers pick one
		/// through the type name.
		/// </summary>
		public static string SortableFieldName(CatalogSortOrder order)
		{
            return "";
		}

        [System.ComponentModel.ReadOnly(true)]
        public virtual Guid Key
        {
            get { return Guid.Empty; }
            set { }
        }

        [System.ComponentModel.ReadOnly(true)]
        public virtual int SortOrder
        {
            get { return 0; }
        }

        [System.ComponentModel.ReadOnly(true)]
        public virtual decimal SysData
        {
            get { return 0.0M; }
            set {}
        }
        [System.ComponentModel.ReadOnly(true)]
        internal virtual long Control
        {
            get { return 0; }
            set {}
        }
        #endregion

        #region prepare data handling members ...
        protected virtual Catalog ParentCatalog(Guid fk)
        {
            // An empty key means no parent and is not cached.
            if (fk == Guid.Empty)
            {
                return null;
            }

            Catalog catalog;
            if (m_catalogCache.TryGetValue(fk, out catalog))
                return catalog;

            // Fails if the row is detached or the DataSet has no CATALOG table. The cast throws
            // InvalidCastException if the matching row is not a Catalog.
            catalog = (Catalog)Table.DataSet.Tables["CATALOG"].AsEnumerable()
                           .Where(c => c.Field<Guid>("CAT_PK") == fk)
                           .FirstOrDefault();
            m_catalogCache[fk] = catalog;

            return catalog;
        }
        protected virtual void OnReadData(Guid fk, string forField)
        {
            // The column named by forField must hold Guid text, or this throws before the parent
            // is told about this row.
            Guid own_pk = new Guid(base[forField].ToString());
            Catalog catalog = ParentCatalog(fk);
            if (catalog != null)
            {
                catalog.NotifyKey(this, own_pk);
            }
        }

        public virtual Guid Catalog_FK
        {
            get { return Guid.Empty; }
            internal set { }
        }
        #endregion

        #region some statics ...
        protected void AddConstructionFilter(List<Func<DataRow,bool>> whereList, string fieldName)
        {
            Catalog catalog = ParentCatalog(Catalog_FK);
            // With no parent catalog or a Construction of 0, no filter is added and every row
            // passes.
            if ((catalog == null) || (catalog.Construction == 0))
            {
                return;
            }
            int constructionMask = (int)catalog.Construction;
            whereList.Add(delegate(DataRow datarow)
                { 
                    // This is an equality test, not a bit test. With Construction 3, rows whose
                    // field is null or exactly 3 pass, while 1 or 7 are dropped.
                    return (datarow.IsNull(fieldName) || (datarow.Field<int>(fieldName) == constructionMask));
                });
        }
        protected Func<DataRow,bool> getNonVirtualFilter(string fieldName)
        {
            Func<DataRow,bool> filter = delegate(System.Data.DataRow datarow)
            { 
                // Keeps rows whose flag is null or false, so only rows marked true are removed.
                return (datarow.IsNull(fieldName) || (datarow.Field<bool>(fieldName) == false));
            };
            return filter;
        }
        /// <summary>
        /// Return the first row of the data table whose key field matches the specified value.
        /// </summary>
        protected T Filter_GetFirst<T>(DataTable datatable, string fieldPK, Guid key) where T: class
        {
            // Field<Guid> throws InvalidCastException on a null key in any row reached before a
            // match.
            return Filter_GetFirst<T>(datatable, delegate(DataRow dr) { return dr.Field<Guid>(fieldPK) == key; });
        }
        protected T Filter_GetFirst<T>(DataTable datatable, string fieldPK, string code) where T: class
        {
            return Filter_GetFirst<T>(datatable, delegate(DataRow dr) { return dr.Field<string>(fieldPK) == code; });
        }
        protected T Filter_GetFirst<T>(DataTable datatable, Func<DataRow,bool> wherePred = null) where T: class
        {
            var query = datatable.AsEnumerable();
            if (wherePred != null)
            {
                query = query.Where(wherePred);
            }
            // Returns null when no row matches or when the first match is not of type T.
            return query.FirstOrDefault() as T;
        }

        protected T[] keyField_is<T>(string tableName, string keyField, Guid key, CatalogSortOrder sortOrder = CatalogSortOrder.Undefined, string sortField = "") where T: DataRow
        {
            List<Func<DataRow, bool>> whereList = new List<Func<DataRow, bool>>() {
                                        delegate(DataRow datarow) {return datarow.Field<Guid>(keyField) == key; } };
            // With the default sort arguments, rows stay in table order.
            return Filter_and_Sort<T>(Table.DataSet.Tables[tableName], whereList, sortOrder, sortField);
        }

        protected T keyField_is_and_strField_is<T>(string tableName, string keyField, Guid key, string strField, string strVal)  where T : DataRow
        {
            return Filter_GetFirst<T>(Table.DataSet.Tables[tableName], delegate(DataRow datarow)
            {
                // Returns the first row where both the key and the text value match, or null.
                return (datarow.Field<Guid>(keyField) == key &&
                        datarow.Field<string>(strField) == strVal);
            });
        }

        /// <summary>
        /// Filter data results depending on an array of conditions of the where clause and a sort column and direction.
        /// </summary>
        protected T[] Filter_and_Sort<T>(DataTable datatable, List<Func<DataRow,bool>> whereList, CatalogSortOrder sortOrder = CatalogSortOrder.Undefined, string sortField = "")
        {
            var query = datatable.AsEnumerable();
            // Up to three predicates are joined directly and more are joined through All. Either
            // way only rows passing every predicate remain, and an empty list keeps every row.
            switch (whereList.Count)
            {
                case 1:
                    query = query.Where(whereList[0]);
                    break;
                case 2:
                    query = query.Where(delegate(DataRow datarow) { return whereList[0](datarow) && whereList[1](datarow); });
                    break;
                case 3:
                    query = query.Where(delegate(DataRow datarow) { return whereList[0](datarow) && whereList[1](datarow) && whereList[2](datarow); });
                    break;
                case 0:// do nothing
                    break;
                default:
                    query = query.Where(delegate(DataRow datarow) { return whereList.All(wf => wf(datarow)); });
                    break;
            }
            // Sorting needs a field name; Undefined, or any order not listed here, keeps table
            // order.
            if (!string.IsNullOrEmpty(sortField))
            {
                switch (sortOrder)
                {
                    case CatalogSortOrder.Default:
                        // Default sorts the field as an int in ascending order, so a null value
                        // throws when the sort runs.
                        query = query.OrderBy(cc => cc.Field<int>(sortField));
                        break;
                    case CatalogSortOrder.ByCode:
                    case CatalogSortOrder.ByItem:
                        query = query.OrderBy(cc => cc.Field<string>(sortField));
                        break;
                }
            }
            // The query runs here, so predicate and sort exceptions surface at this line. Cast
            // throws if a row is not a T.
            return query.Cast<T>().ToArray();
        }   // Filter_and_Sort

        /// <summary>
        /// Filter table rows with the specified filter and sort expression.
        /// </summary>
        protected T[] Filter_and_Sort<T>(DataTable table, string filter, string sortOrder = null)
        {
            // Any exception, such as bad filter syntax, is passed on to the caller.
            try 
            {
                DataRow[] result;
                // Select uses DataTable expression syntax; a sort argument looks like
                // "PRO_SortOrder ASC".
                if (string.IsNullOrWhiteSpace(sortOrder))
                {
                    result = table.Select(filter);
                }
                else
                {
                    result = table.Select(filter, sortOrder);
                }
                return result.Cast<T>().ToArray();
            }
            catch (Exception) {
                throw;
            }
            return new T[] { };
        }   // Filter_and_Sort
        /// <summary>
        /// Works on Child. With the base Child, which is null, the call throws inside the try, and
        /// every exception here is turned into an empty array.
        /// </summary>
        protected T[] Filter_and_Sort<T>(string filter, string sortOrder = null)
        {
            try
            {
                DataRow[] result;
                if (string.IsNullOrWhiteSpace(sortOrder))
                {
                    result = Child.Select(filter);
                }
                else
                {
                    result = Child.Select(filter, sortOrder);
                }
                return result.Cast<T>().ToArray();
            }
            catch (Exception)
            {}
            return new T[] { };
        }   // Filter_and_Sort
        protected T Filter_GetFirst<T>(string filter)
        {
            // Uses the Child-based overload, so a bad filter also gives default(T) rather than an
            // exception.
            T[] result = Filter_and_Sort<T>(filter);

            if (result.Length > 0) {
                return result[0];
            }
            return default(T);
        }   // Filter_GetFirst
        #endregion
    }
}
