/*
 * A DataTable that builds its rows as CatalogVersion, so callers get typed rows. ResetControl sets
 * Control back to 0 on every current row.
 */
using System;
using System.Data;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.Standards
{
    internal class CatVerTable : DataTable, ICatalogTable
	{
		public CatVerTable(string name) : base(name)
		{}

        #region DataSetTable implementation
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new CatalogVersion(builder);
        }

        protected override System.Type GetRowType()
        {
            return typeof(CatalogVersion);
        }
        #endregion
		
        #region ICatalogTable implementation
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            return base.Rows.GetEnumerator();
        }
        public void ResetControl()
        {
            // The cast holds because GetRowType makes the table build its row arrays as
            // CatalogVersion[]. Select() with no filter returns every row except deleted ones.
            CatalogVersion[] rows = (CatalogVersion[])Select();
            foreach (CatalogVersion row in rows) {
                row.Control = 0;
            }
        }
		#endregion
	}
}
