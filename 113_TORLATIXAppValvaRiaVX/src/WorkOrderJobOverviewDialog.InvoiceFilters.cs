/*
 * Builds the invoice-dependent views of the work order job overview dialog and two per-object
 * summary tables. SetInvoiceFilters is the entry point for a chosen set of invoice names. It
 * refreshes the AddOn1 view, recomputes the invoiced quantity and price columns of the AddOn2
 * table from per-invoice columns, and puts an OR filter on the "Invoice" column of grdMain.
 * ShowData_AddOn3 and ShowData_AddOn4 each rebuild their DataTable from m_overview's method
 * positions. They then bind it to its grid and format the columns.
 */
using TORLATIX.Core;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core.UI;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class WorkOrderJobOverviewDialog : Form
    {
        /// <summary>
        /// Matches the given names against m_AddOn2InvoiceNames by position, so index i selects the
        /// columns MengeInvoice{i} and GPInvoice{i}. With no match, RE-Menge and RE-GP go back to
        /// their SaveRE- copies. Otherwise they are zeroed and the selected invoices' columns are
        /// added up. For example, with indices 0 and 2 matched, RE-GP becomes GPInvoice0 +
        /// GPInvoice2. Rows where these cells are null keep them null throughout.
        /// </summary>
        private void SetInvoiceFilters_AddOn2(IEnumerable<string> invoiceNames)
        {
            // Clears the grdMain filters and, when m_tblAddOn1 exists, rebuilds AddOn1 from
            // GetSelectedInvoices(). This runs after SetInvoiceFilters has already called
            // ShowData_AddOn1 with its own names.
            ClearInvoiceFilters();
            var checkNameIdxs = new List<int>();
            for (var i = 0; i < m_AddOn2InvoiceNames.Count; i++)
            {
                if (invoiceNames.Contains(m_AddOn2InvoiceNames[i]))
                {
                    checkNameIdxs.Add(i);
                }
            }

            if (checkNameIdxs.Count == 0)
            {
                m_tblAddOn2.AsEnumerable().Where(t => !t.IsNull("RE-Menge")).ForEach(t => t.SetField("RE-Menge", t.Field<decimal>("SaveRE-Menge")));
                m_tblAddOn2.AsEnumerable().Where(t => !t.IsNull("RE-GP")).ForEach(t => t.SetField("RE-GP", t.Field<decimal>("SaveRE-GP")));
            }
            else
            {
                m_tblAddOn2.AsEnumerable().Where(t => !t.IsNull("RE-Menge")).ForEach(t => t.SetField("RE-Menge", 0.0M));
                m_tblAddOn2.AsEnumerable().Where(t => !t.IsNull("RE-GP")).ForEach(t => t.SetField("RE-GP", 0.0M));
            }
            // Resets every hide flag before the backward pass below sets them again, so flags from
            // an earlier selection do not carry over.
            m_tblAddOn2.AsEnumerable().Where(t => t.Field<bool>("HideUninvoiced")).ForEach(t => t.SetField("HideUninvoiced", false));

            var menge = "MengeInvoice";
            var gp = "GPInvoice";

            foreach (var checkNameIdx in checkNameIdxs)
            {
                // Only rows with a RE-GP value take part. Within them, RE-Menge is added to only
                // when it is not null, so a row can get a price sum without a quantity sum.
                foreach (var row in m_tblAddOn2.AsEnumerable().Where(t => !t.IsNull("RE-GP")))
                {
                    if (!row.IsNull("RE-Menge"))
                    {
                        var newMenge = row.Field<decimal>("RE-Menge") + row.Field<decimal>(menge + checkNameIdx.ToString());
                        row.SetField("RE-Menge", newMenge);
                    }
                    var newGP = row.Field<decimal>("RE-GP") + row.Field<decimal>(gp + checkNameIdx.ToString());
                    row.SetField("RE-GP", newGP);
                }
            }

            // Walks upward from the second-to-last row, so Rows[i + 1] always exists; with fewer
            // than two rows nothing is marked. A row with null RE-Menge and a RE-GP of exactly
            // zero marks the row below it as hidden and starts skipping. While skipping, the first
            // row with both cells null is hidden, and so is the row directly above it. The loop
            // then steps past that upper row, and the rows in between are left visible.
            bool skipSum = false;
            for (var i = m_tblAddOn2.Rows.Count - 2; i >= 0; i--)
            {
                var r = m_tblAddOn2.Rows[i];
                if (!skipSum && r.IsNull("RE-Menge") && !r.IsNull("RE-GP") && r.Field<decimal>("RE-GP") == 0.0M)
                {
                    skipSum = true;
                    m_tblAddOn2.Rows[i + 1].SetField("HideUninvoiced", true);
                }
                else if (skipSum)
                {
                    if (r.IsNull("RE-Menge") && r.IsNull("RE-GP"))
                    {
                        r.SetField("HideUninvoiced", true);
                        skipSum = false;
                        if (i > 0)
                        {
                            i--;
                            m_tblAddOn2.Rows[i].SetField("HideUninvoiced", true);
                        }
                    }
                }
            }
            // Only repaints the grid, since the values were changed in place in the bound table.
            grdAddOn2.Rows.Refresh(RefreshRow.RefreshDisplay);
        }

        /// <summary>
        /// An empty name list adds no conditions, which leaves grdMain unfiltered after the filters
        /// are cleared. AddOn2 is recomputed only when its table exists and is bound to grdAddOn2.
        /// </summary>
        private void SetInvoiceFilters(IEnumerable<string> invoiceNames)
        {
            ShowData_AddOn1(invoiceNames);
            if (m_tblAddOn2 != null && grdAddOn2.DataSource != null)
            {
                SetInvoiceFilters_AddOn2(invoiceNames);
            }
            foreach (var grid in new[] { grdMain })
            {
                grid.DisplayLayout.Bands[0].ColumnFilters.ClearAllFilters();
                // Both the band and the column use OR, so a row passes when its Invoice equals any
                // one of the names.
                grid.DisplayLayout.Bands[0].ColumnFilters.LogicalOperator = FilterLogicalOperator.Or;
                grid.DisplayLayout.Bands[0].ColumnFilters["Invoice"].LogicalOperator = FilterLogicalOperator.Or;
                foreach (var invoiceName in invoiceNames)
                {
                    grid.DisplayLayout.Bands[0].ColumnFilters["Invoice"].FilterConditions.Add(
                        FilterComparisionOperator.Equals, invoiceName);
                }
            }
        }

        /// <summary>
        /// Removes the grdMain column filters and redraws AddOn1 for the current selection, if that
        /// table has been built.
        /// </summary>
        private void ClearInvoiceFilters()
        {
            grdMain.DisplayLayout.Bands[0].ColumnFilters.ClearAllFilters();
            if (m_tblAddOn1 != null)
            {
                ShowData_AddOn1(GetSelectedInvoices());
            }
        }

        /// <summary>
        /// Builds one row per object that has grouped positions, ordered by object name, and one
        /// column per distinct group name. Each cell holds "done/total" for that object and group.
        /// For example, three positions in a group with one marked Done gives "1/3". A group with
        /// no positions for the object gives "0/0".
        /// </summary>
        private void ShowData_AddOn3()
        {
            // Group names keep their order of first appearance, and index i here becomes column
            // "Group" + i and later its caption.
            var groups = m_overview.MethodPositions.Where(t => t.GroupName != null).Select(t => t.GroupName).GroupBy(t => t).Select(t => t.Key).ToArray();
            m_tblAddOn3 = new DataTable();
            m_tblAddOn3.Columns.Add("Nr", typeof(int));
            m_tblAddOn3.Columns.Add("Haltung", typeof(string));
            for (var i = 0; i < groups.Length; i++)
            {
                m_tblAddOn3.Columns.Add("Group" + i.ToString(), typeof(string));
            }
            m_tblAddOn3.Columns.Add("ObjectPrimaryKey", typeof(Guid));
            // The first position of each object supplies its number and name. Positions without a
            // group name are left out, so objects that have only such positions get no row.
            var objPks = m_overview.MethodPositions.Where(t => t.GroupName != null).GroupBy(t => t.ObjectPrimaryKey).Select(t => t.FirstOrDefault()).OrderBy(t => t.ObjectName).ToArray();
            for (var i = 0; i < objPks.Length; i++)
            {
                var objectPk = objPks[i];
                var r = m_tblAddOn3.NewRow();
                r["ObjectPrimaryKey"] = objectPk.ObjectPrimaryKey;
                // Nr stays DBNull when the object has no number.
                if (objectPk.ObjectNumber != null)
                {
                    r["Nr"] = objectPk.ObjectNumber;
                }
                r["Haltung"] = objectPk.ObjectName;
                for (var j = 0; j < groups.Length; j++)
                {
                    var total = m_overview.MethodPositions.Where(t => t.ObjectPrimaryKey == objectPk.ObjectPrimaryKey && t.GroupName == groups[j]).Count();
                    var done = m_overview.MethodPositions.Where(t => t.ObjectPrimaryKey == objectPk.ObjectPrimaryKey && t.Done == true && t.GroupName == groups[j]).Count();
                    r["Group" + j.ToString()] = String.Format("{0}/{1}", done, total);
                }
                m_tblAddOn3.Rows.Add(r);
            }

            grdAddOn3.DataSource = m_tblAddOn3;
            grdAddOn3.Refresh();
            foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn col in grdAddOn3.DisplayLayout.Bands[0].Columns)
            {
                col.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
                col.Header.Appearance.FontData.Bold = DefaultableBoolean.True;
            }
            var colNr = grdAddOn3.DisplayLayout.Bands[0].Columns["Nr"];
            colNr.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            colNr.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
            grdAddOn3.DisplayLayout.Bands[0].Columns["ObjectPrimaryKey"].Hidden = true;
            grdAddOn3.DisplayLayout.Bands[0].Columns["Nr"].Header.Caption = TORLATIX.Core.Translation.Txt(CLASS_NAME, "GrdAddOn3Header1", "Object no");
            grdAddOn3.DisplayLayout.Bands[0].Columns["Haltung"].Header.Caption = TORLATIX.Core.Translation.Txt(CLASS_NAME, "GrdAddOn3Header2", "Object");
            for (var i = 0; i < groups.Length; i++)
            {
                var col = grdAddOn3.DisplayLayout.Bands[0].Columns["Group" + i.ToString()];
                col.Header.Caption = groups[i];
                col.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
                col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
            }
            // The width of Nr is set after the auto-resize so the resize does not overwrite it.
            grdAddOn3.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);
            grdAddOn3.DisplayLayout.Bands[0].Columns["Nr"].Width = 10;
        }

        /// <summary>
        /// Puts m_overview first, followed by its other job variants. Each variant gets three
        /// decimal total columns, named by its index in this list, that default to 0. One row is
        /// added per object found in any variant, ordered by name, followed by an overall summary
        /// row.
        /// </summary>
        private void ShowData_AddOn4()
        {
            var variants = new List<WOMJobOverview.JobVariantOverview>();
            variants.Add(m_overview);
            variants.AddRange(m_overview.GetAllOtherJobVariants());

            m_tblAddOn4 = new DataTable();
            m_tblAddOn4.Columns.Add("Haltung", typeof(string));
            for (var i = 0; i < variants.Count; i++)
            {
                m_tblAddOn4.Columns.Add("Variant" + i.ToString() + "Total1", typeof(decimal)).DefaultValue = 0;
                m_tblAddOn4.Columns.Add("Variant" + i.ToString() + "Total2", typeof(decimal)).DefaultValue = 0;
                m_tblAddOn4.Columns.Add("Variant" + i.ToString() + "Total3", typeof(decimal)).DefaultValue = 0;
            }
            m_tblAddOn4.Columns.Add("ObjectPrimaryKey", typeof(Guid));

            var objPks = new Dictionary<Guid, string>();
            foreach (var v in variants)
            {
                // The ContainsKey check runs lazily for each position as the dictionary fills, so
                // each object key is added once with the name of the first position seen across
                // the variants.
                foreach (var i in v.MethodPositions.Where(t => !objPks.ContainsKey(t.ObjectPrimaryKey)).Distinct())
                {
                    objPks.Add(i.ObjectPrimaryKey, i.ObjectName);
                }
            }
            foreach (var kv in objPks.OrderBy(t => t.Value))
            {
                var objPk = kv.Key;
                var r = m_tblAddOn4.NewRow();
                r.SetField("ObjectPrimaryKey", objPk);
                r.SetField("Haltung", kv.Value);
                for (var i = 0; i < variants.Count; i++)
                {
                    var iStr = i.ToString();
                    var positions = variants[i].MethodPositions.Where(t => t.ObjectPrimaryKey == objPk);
                    // Each total is the sum of only the non-null values. When a variant has no
                    // values for an object, the cell keeps its default of 0, which lets the
                    // summary sums below read every cell as a decimal.
                    if (positions.Count() > 0)
                    {
                        var totals = positions.Where(t => t.PositionTotal1.HasValue).Select(t => t.PositionTotal1.Value);
                        if (totals.Count() > 0)
                        {
                            r.SetField("Variant" + iStr + "Total1", totals.Sum());
                        }
                        totals = positions.Where(t => t.PositionTotal2.HasValue).Select(t => t.PositionTotal2.Value);
                        if (totals.Count() > 0)
                        {
                            r.SetField("Variant" + iStr + "Total2", totals.Sum());
                        }
                        totals = positions.Where(t => t.PositionTotal3.HasValue).Select(t => t.PositionTotal3.Value);
                        if (totals.Count() > 0)
                        {
                            r.SetField("Variant" + iStr + "Total3", totals.Sum());
                        }
                    }
                }
                m_tblAddOn4.Rows.Add(r);
            }
            {
                // Sums are taken before this row is added, so it does not count itself. For
                // example, objects with 10.00 and 5.50 in a column give 15.50. Its
                // ObjectPrimaryKey stays null.
                var r = m_tblAddOn4.NewRow();
                r.SetField("Haltung", m_txtOverallSummary);
                for (var i = 0; i < variants.Count; i++)
                {
                    var iStr = i.ToString();
                    r.SetField("Variant" + iStr + "Total1", m_tblAddOn4.AsEnumerable().Sum(t => t.Field<decimal>("Variant" + iStr + "Total1")));
                    r.SetField("Variant" + iStr + "Total2", m_tblAddOn4.AsEnumerable().Sum(t => t.Field<decimal>("Variant" + iStr + "Total2")));
                    r.SetField("Variant" + iStr + "Total3", m_tblAddOn4.AsEnumerable().Sum(t => t.Field<decimal>("Variant" + iStr + "Total3")));
                }
                m_tblAddOn4.Rows.Add(r);
            }

            grdAddOn4.DataSource = m_tblAddOn4;
            grdAddOn4.Refresh();

            // All three columns of a variant get that variant's name as caption and the "#,##0.00"
            // format. Only Total1 stays visible, and Total2 and Total3 are hidden.
            for (var c = 0; c < variants.Count; c++)
            {
                var cStr = c.ToString();
                for (var i = 1; i <= 3; i++)
                {
                    var col = grdAddOn4.DisplayLayout.Bands[0].Columns["Variant" + cStr + "Total" + i.ToString()];
                    col.Header.Caption = variants[c].Name;
                    col.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
                    col.Header.Appearance.FontData.Bold = DefaultableBoolean.True;
                    col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
                    col.Format = "#,##0.00";
                    if (i > 1)
                    {
                        col.Hidden = true;
                    }
                }
            }
            var colHaltung = grdAddOn4.DisplayLayout.Bands[0].Columns["Haltung"];
            colHaltung.Header.Caption = TORLATIX.Core.Translation.Txt(CLASS_NAME, "grdAddOn4Header1", "Object");
            colHaltung.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
            colHaltung.Header.Appearance.FontData.Bold = DefaultableBoolean.True;
            grdAddOn4.DisplayLayout.Bands[0].Columns["ObjectPrimaryKey"].Hidden = true;
            grdAddOn4.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);
        }
    }
}
