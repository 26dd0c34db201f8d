/*
 * Two DataTable types that both build their rows as CatalogProfile and differ only in class name.
 * Each can enumerate its rows and reset Control to 0 on every current row.
 */
using System.Collections;
using System.Data;

namespace TORLATIX.ValvaRia.Standards
{
    internal class CatProTable : DataTable, ICatalogTable
    {
        public CatProTable(string name) : base(name)
        {}

        #region DataTable implementation
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new CatalogProfile(builder);
        }

        protected override System.Type GetRowType()
        {
            return typeof(CatalogProfile);
        }
        #endregion

        #region ICatalogTable implementation
        public virtual IEnumerator GetEnumerator()
        {
            return base.Rows.GetEnumerator();
        }
        public void ResetControl()
        {
            // Setting Control writes the PRO_Control column, so this fails on a table without that
            // column. The cast holds because GetRowType makes Select return a CatalogProfile[].
            CatalogProfile[] rows = (CatalogProfile[])Select();
            foreach (CatalogProfile row in rows) {
                row.Control = 0;
            }
        }
        #endregion
    }

    internal class CPXTable : DataTable, ICatalogTable
    {
        public CPXTable(string name) : base(name)
        {}

        #region DataTable implementation
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new CatalogProfile(builder);
        }

        protected override System.Type GetRowType()
        {
            return typeof(CatalogProfile);
        }
        #endregion

        #region ICatalogTable implementation
        public virtual IEnumerator GetEnumerator()
        {
            return base.Rows.GetEnumerator();
        }
        public void ResetControl()
        {
            // Same reset as in CatProTable, so this table also needs a PRO_Control column.
            CatalogProfile[] rows = (CatalogProfile[])Select();
            foreach (CatalogProfile row in rows) {
                row.Control = 0;
            }
        }
        #endregion
    }
}
