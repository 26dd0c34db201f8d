using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace TORLATIX.ValvaRia.Standards
{
    /// <summary>
	/// Define a typed DataTable.
	/// </summary>
    internal class CatalogTable : DataTable, ICatalogTable
    {
        public CatalogTable(string name)
            : base(name)
        {
        }

        // Override to create typed rows.
        protected override DataRow NewRowFromBuilder(
            DataRowBuilder builder)
        {
            // Every row this table creates is a Catalog, which the cast in ResetControl relies on.
            return new Catalog(builder);
        }

        // Override to specify row type.
        protected override Type GetRowType()
        {
            return typeof(Catalog);
        }

        virtual public IEnumerator GetEnumerator()
        {
            return Rows.GetEnumerator();
        }

        /// <summary>
        /// Reset Control Field
        /// </summary>
        public void ResetControl()
        {
            // Select() skips deleted rows, so they keep their Control value.
            foreach (Catalog row in Select())
                row.Control = 0;
        }
    }
}
