/*
 * A typed DataTable whose rows are Column objects. It can enumerate its rows and clear their
 * Control values to 0. SelectEx selects columns and marks each one with whether any CLX row refers
 * to it.
 */
using System;
using System.Data;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Standards
{
    [Serializable]
    internal class ColumnTable : DataTable, ICatalogTable
    {
        public ColumnTable(string name) : base(name) { }
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new Column(builder);
        }
        protected override Type GetRowType()
        {
            return typeof(Column);
        }
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            return this.Rows.GetEnumerator();
        }
        public void ResetControl()
        {
            // The cast relies on the GetRowType override, which makes Select build a Column array.
            Column[] all = (Column[])Select();
            foreach (Column row in all)
            {
                row.Control = 0;
            }
        }

        /// <summary>
        /// only needed for the catalog editor, call via reflection
        /// </summary>
        internal DataRow[] SelectEx(string filterExpression, string sort)
        {
            Column[] result = (Column[])Select(filterExpression, sort);
            foreach (var item in result)
            {
                // HasExceptions is true when at least one CLX row has this column's key as
                // CLX_Column_FK. This runs one extra Select per returned column.
                item.HasExceptions = this.DataSet.Tables["CLX"].Select("CLX_Column_FK = '" + item.Key.ToString() + "'").Length > 0;
            }
            return result;
        }
    }
}
