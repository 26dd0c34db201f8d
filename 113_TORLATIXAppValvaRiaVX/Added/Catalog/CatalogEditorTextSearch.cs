// The catalog editor's text search window (declared nowhere; written from its caller NewCatalogEditor and
// from ObservationCatalogEditor.TextSearchGo, which takes a found row's TS_Table and TS_PK1..TS_PK4 keys).
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Standards;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    /// <summary>
    /// The row handed over is a row of Result: TS_Table, TS_Field, TS_Text and the keys TS_PK1 to
    /// TS_PK4.
    /// </summary>
    public delegate void CatalogEditorTextSearch_OnGo(object sender, DataRow row);

    /// <summary>
    /// Finds a text in the texts of the catalog's tables and lists the hits; a double click (or Go) hands the
    /// hit with the keys of its row and its parents to OnGo.
    /// </summary>
    public class CatalogEditorTextSearch : Form
    {
        private readonly TextBox m_text = new TextBox { Dock = DockStyle.Fill };
        private readonly Button m_search = new Button { Text = "Search", Dock = DockStyle.Right };
        private readonly Button m_go = new Button { Text = "Go", Dock = DockStyle.Right };
        private readonly DataGridView m_hits = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
        /// <summary>
        /// The key columns are typed object, because the keys of the different tables need not
        /// share one type.
        /// </summary>
        private readonly DataTable m_result = new DataTable("TS");

        public CatalogEditorTextSearch()
        {
            Text = "Text search";
            Width = 700;
            Height = 450;
            m_result.Columns.Add("TS_Table", typeof(string));
            m_result.Columns.Add("TS_Field", typeof(string));
            m_result.Columns.Add("TS_Text", typeof(string));
            // Four key columns fit the longest chain Keys builds, which is a CHAREXT row with an
            // extension: class, base code, extension, own key.
            for (int i = 1; i <= 4; i++) m_result.Columns.Add("TS_PK" + i, typeof(object));
            m_hits.DataSource = m_result;
            var top = new Panel { Dock = DockStyle.Top, Height = 26 };
            top.Controls.Add(m_text);
            top.Controls.Add(m_search);
            top.Controls.Add(m_go);
            Controls.Add(m_hits);
            Controls.Add(top);
            // Enter in the window starts a search.
            AcceptButton = m_search;
            m_search.Click += (s, e) => Search(m_text.Text);
            m_go.Click += (s, e) => Go();
            // A double click on a hit does the same as Go.
            m_hits.CellDoubleClick += (s, e) => Go();
        }

        public event CatalogEditorTextSearch_OnGo OnGo;

        /// <summary>
        /// Until a catalog is set, Search finds nothing.
        /// </summary>
        public CatalogBase CatalogBase { get; set; }

        /// <summary>The profile whose columns are searched (columns of other profiles are left out).</summary>
        public DataRow CurrentProfile { get; set; }

        /// <summary>The hits of the last search.</summary>
        public DataTable Result => m_result;

        /// <summary>Lists every row of the catalog tables with a text column containing the text (case ignored).</summary>
        public void Search(string text)
        {
            // Old hits are cleared before the checks below, so an empty text or a missing catalog
            // leaves an empty list.
            m_result.Clear();
            if (CatalogBase == null || string.IsNullOrEmpty(text)) return;
            // Tables are searched in this fixed order, so hits are listed table by table.
            foreach (string table in new[] { "CLASS", "BASECODE", "CHAREXT", "PARAM", "PARAMX", "COL", "LC", "LIST", "RATING" })
            {
                // A table the catalog does not hold is skipped.
                if (!CatalogBase.Tables.Contains(table)) continue;
                foreach (DataRow row in CatalogBase.Tables[table].Rows)
                {
                    // A removed DataRow is skipped first, because reading its values throws. Rows
                    // with a date in a _Deleted column are skipped as well.
                    if (row.RowState == DataRowState.Deleted || IsDeleted(row)) continue;
                    // COL rows of any profile other than CurrentProfile are left out. Equals
                    // compares the boxed key values.
                    if (table == "COL" && CurrentProfile != null && !Equals(Value(row, "COL_Profile_FK"), CurrentProfile["PRO_PK"])) continue;
                    // Only the first matching string column counts, so a row gives at most one hit
                    // even when several of its texts contain the search text. _REF and _SysData
                    // columns are never searched.
                    DataColumn hit = row.Table.Columns.Cast<DataColumn>().FirstOrDefault(c => c.DataType == typeof(string)
                        && !c.ColumnName.EndsWith("_REF", StringComparison.Ordinal) && !c.ColumnName.EndsWith("_SysData", StringComparison.Ordinal)
                        && row[c] is string s && s.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
                    if (hit != null) AddHit(table, hit.ColumnName, (string)row[hit], Keys(table, row));
                }
            }
        }

        private static bool IsDeleted(DataRow row)
        {
            // The first column whose name ends in _Deleted is taken as the mark. A table without
            // such a column has no rows counted as deleted.
            DataColumn deleted = row.Table.Columns.Cast<DataColumn>().FirstOrDefault(c => c.ColumnName.EndsWith("_Deleted", StringComparison.Ordinal));
            return deleted != null && row[deleted] != DBNull.Value;
        }

        /// <summary>
        /// A missing column yields DBNull instead of throwing, so Keys works on tables that lack a
        /// column.
        /// </summary>
        private static object Value(DataRow row, string column)
        {
            return row.Table.Columns.Contains(column) ? row[column] : DBNull.Value;
        }

        /// <summary>
        /// This scans the table for the first live row whose key equals the value. It returns null
        /// for a null or DBNull value or a missing table.
        /// </summary>
        private DataRow Parent(string table, string key, object value)
        {
            if (value == null || value == DBNull.Value || !CatalogBase.Tables.Contains(table)) return null;
            return CatalogBase.Tables[table].Rows.Cast<DataRow>().FirstOrDefault(r => r.RowState != DataRowState.Deleted && Equals(r[key], value));
        }

        /// <summary>The keys TextSearchGo walks down: the row's parents first, the row's own key last.</summary>
        private object[] Keys(string table, DataRow row)
        {
            // Example: a BASECODE row gives [its class key, its own key], and TS_PK3 and TS_PK4
            // stay empty.
            switch (table)
            {
                case "BASECODE":
                    return new[] { Value(row, "BC_Class_FK"), Value(row, "BC_PK") };
                case "CHAREXT":
                    object baseCode = Value(row, "CE_BaseCode_FK");
                    // The class is found through the parent BASECODE row. Without that parent, the
                    // CHAREXT row itself is asked for BC_Class_FK, which gives DBNull unless it
                    // has such a column.
                    object codeClass = Value(Parent("BASECODE", "BC_PK", baseCode) ?? row, "BC_Class_FK");
                    object ext1 = Value(row, "CE_CharExt_REF");
                    // An extension key makes the chain one step longer, so its row is reached
                    // through the extension it belongs to.
                    return ext1 == DBNull.Value ? new[] { codeClass, baseCode, Value(row, "CE_PK") } : new[] { codeClass, baseCode, ext1, Value(row, "CE_PK") };
                case "PARAMX":
                    return new[] { Value(row, "PX_Param_FK"), Value(row, "PX_PK") };
                case "COL":
                    // The data array of a COL row is the DAT row with the same profile and a
                    // DAT_Type equal to the column's COL_DataArrayType.
                    DataRow dat = CatalogBase.Tables.Contains("DAT") ? CatalogBase.Tables["DAT"].Rows.Cast<DataRow>().FirstOrDefault(d => d.RowState != DataRowState.Deleted
                        && Equals(Value(d, "DAT_Profile_FK"), Value(row, "COL_Profile_FK")) && Equals(Value(d, "DAT_Type"), Value(row, "COL_DataArrayType"))) : null;
                    // If no DAT row matches, the middle key is DBNull.
                    return new[] { Value(row, "COL_Profile_FK"), dat == null ? DBNull.Value : dat["DAT_PK"], Value(row, "COL_PK") };
                case "LIST":
                    return new[] { Value(row, "LIST_Class_FK"), Value(row, "LIST_PK") };
                default:
                    // CLASS, PARAM, LC and RATING rows are found by their first column alone.
                    return new[] { row[0] };
            }
        }

        private void AddHit(string table, string field, string text, object[] keys)
        {
            DataRow hit = m_result.NewRow();
            hit["TS_Table"] = table;
            hit["TS_Field"] = field;
            hit["TS_Text"] = text;
            // Null keys are stored as DBNull. Key columns beyond the chain's length stay DBNull.
            for (int i = 0; i < keys.Length; i++) hit["TS_PK" + (i + 1)] = keys[i] ?? DBNull.Value;
            m_result.Rows.Add(hit);
        }

        private void Go()
        {
            // Go does nothing while no hit is current. Otherwise it hands the hit's row in Result
            // to every OnGo handler.
            if (m_hits.CurrentRow?.DataBoundItem is DataRowView view) OnGo?.Invoke(this, view.Row);
        }
    }
}
