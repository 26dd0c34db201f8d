/*
 * A typed DataTable for PARAMX rows that also creates Param rows, which lets ListItem cast them to
 * Param. ResetControl zeroes Control on every row.
 */
using System.Collections;
using System.Data;

namespace TORLATIX.ValvaRia.Standards {
  internal class ParamXTable : DataTable, ICatalogTable {
    public ParamXTable(string name) : base(name) {
    }

    protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
      return new Param(builder);
    }

    protected override System.Type GetRowType() {
      return typeof (Param);
    }

    public virtual IEnumerator GetEnumerator() {
      return this.Rows.GetEnumerator();
    }

    public void ResetControl() {
      foreach (Param p in this.Select()) {
        p.Control = 0;
      }
    }
  }
}
