/*
 * Typed table whose rows are ListClass, built in NewRowFromBuilder and reported by GetRowType;
 * ResetControl sets BaseCode_FK and CharExt_FK to Guid.Empty and Control to 0 on every selected
 * row.
 */
using System;
using System.Collections;
using System.Data;

namespace TORLATIX.ValvaRia.Standards
{
	internal class ListClassTable : DataTable, ICatalogTable
	{
		public ListClassTable(string name) : base(name) {}

		protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
		{
			return new ListClass(builder);
		}

		protected override System.Type GetRowType()
		{
            return typeof(ListClass);
		}

		public virtual System.Collections.IEnumerator GetEnumerator()
		{
            return Rows.GetEnumerator();
		}

        public void ResetControl()
        {
            // Deleted rows are not returned by Select, so their values stay as they were.
            ListClass[] items = (ListClass[])Select();
            
            for (int i = 0; i < items.Length; i++)
            {
                items[i].BaseCode_FK = System.Guid.Empty;
                items[i].CharExt_FK = System.Guid.Empty;
                items[i].Control = 0;
            }
        }
	}
}
