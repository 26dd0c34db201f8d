/*
 * Typed table whose rows are ExportDef: NewRowFromBuilder builds each new row as one and
 * GetRowType reports that type, which ResetControl relies on when it casts the selected rows.
 */
using System;
using System.Collections;
using System.Data;

namespace TORLATIX.ValvaRia.Standards
{
	internal class ExportDefTable : DataTable, ICatalogTable
	{
        public ExportDefTable(string name) : base(name) { }

		protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
		{
			return new ExportDef(builder);
		}

		protected override System.Type GetRowType()
		{
			return typeof(ExportDef);
		}

		public virtual System.Collections.IEnumerator GetEnumerator()
		{
            return Rows.GetEnumerator();
		}

        public void ResetControl()
        {
            // Select with no filter skips deleted rows, so those keep their flag.
            ExportDef[] items = (ExportDef[])Select();

            foreach (ExportDef item in items)
                item.Control = 0;
        }

    }
}
