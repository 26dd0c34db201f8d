/*
 * Builds and shows a grid of contract positions for one job, with subtotals per group and a grand
 * total. It reads the job's positions from JOBPOS in position order. Each T09 position becomes a
 * row: its LV quantity and price from the position, and its VA and RE quantities and totals summed
 * from m_overview.MethodPositions by matching short number, plus one amount pair per invoice. A
 * non-T09 position closes the running group with a subtotal row. After the loop, a last subtotal
 * and a grand-total row follow, unused invoice columns are dropped, and the table is bound to
 * grdAddOn2 and formatted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.ArchiveExplorerVX;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace TORLATIX.App.ValvaRia.VX
{
    public partial class WorkOrderJobOverviewDialog : Form
    {
        /// <summary>
        /// Rebuilds m_tblAddOn2 from scratch and clears m_AddOn2InvoiceNames on every call, so
        /// repeated calls never pile up columns or invoice names; m_overview must already hold the
        /// job's key and method positions.
        /// </summary>
        private void ShowData_AddOn2()
        {



            m_tblAddOn2 = new System.Data.DataTable();

            m_tblAddOn2.Columns.Add("HideUninvoiced", typeof(bool)).DefaultValue = false;
            m_tblAddOn2.Columns.Add("Nr", typeof(int));
            m_tblAddOn2.Columns.Add("Verfahren", typeof(string));
            m_tblAddOn2.Columns.Add("LV-Pos", typeof(string));
            m_tblAddOn2.Columns.Add("LV-Kurztext", typeof(string));
            m_tblAddOn2.Columns.Add("LV-Menge", typeof(decimal));
            m_tblAddOn2.Columns.Add("VA-Menge", typeof(decimal));
            m_tblAddOn2.Columns.Add("VA-Prozent", typeof(decimal));
            m_tblAddOn2.Columns.Add("RE-Menge", typeof(decimal));
            m_tblAddOn2.Columns.Add("RE-Prozent", typeof(decimal));
            m_tblAddOn2.Columns.Add("ME", typeof(string));
            m_tblAddOn2.Columns.Add("EP", typeof(decimal));
            m_tblAddOn2.Columns.Add("LV-GP", typeof(decimal));
            m_tblAddOn2.Columns.Add("VA-GP", typeof(decimal));
            m_tblAddOn2.Columns.Add("RE-GP", typeof(decimal));

            // Reserves 50 column pairs before any invoice is known; invoice n in
            // m_AddOn2InvoiceNames uses MengeInvoice n and GPInvoice n, so only indices 0 to 49
            // have columns, and unused pairs are removed once all rows exist.
            for (var i = 0; i < 50; i++)
            {
                m_tblAddOn2.Columns.Add("MengeInvoice" + i, typeof(decimal));
                m_tblAddOn2.Columns.Add("GPInvoice" + i, typeof(decimal));
            }

            // These hidden columns are filled only at the end, from the final RE-Menge and RE-GP
            // of every row.
            m_tblAddOn2.Columns.Add("SaveRE-Menge", typeof(decimal));
            m_tblAddOn2.Columns.Add("SaveRE-GP", typeof(decimal));

            m_AddOn2InvoiceNames.Clear();

            // The order by POS_Position decides the grouping: each non-T09 position in this
            // sequence closes the T09 rows seen before it.
            var methodPositions = WCProject.CurrentProject.UserDatabase.Entity.JOBPOS
                .Where(t => t.POS_Job_FK == m_overview.JobPk && t.POS_SingleMethod_REF == null &&
                            t.POS_Deleted == null && t.POS_Position != null).OrderBy(t => t.POS_Position).ToList();


            // Summen für den Vertrag
            decimal vLVSumme = -99;
            // -99 marks that no T09 row has been seen since the last subtotal; the first T09 of a
            // group sets all three to 0, and a subtotal is only written while they differ from
            // -99.
            decimal vVASumme = -99;
            decimal vREASumme = -99;

            // Gesamtsummen
            decimal vLVSummeTotal = 0;
            decimal vVASummeTotal = 0;
            decimal vREASummeTotal = 0;

            // vREBTotal holds per-invoice GP for the open group and vREBSummen the sum over closed
            // groups, both indexed like m_AddOn2InvoiceNames.
            decimal[] vREBTotal = new decimal[50];
            decimal[] vREBSummen = new decimal[50];

            foreach (var itemMethod in methodPositions)
            {

                var row = m_tblAddOn2.NewRow();

                if (itemMethod.POS_Type == "T09")
                {

                    // Presets all 50 pairs to 0, so invoices that only turn up in later rows show
                    // 0 here rather than an empty cell.
                    for (int col = 0; col < 50; col++)
                    {
                        row["MengeInvoice" + col] = 0;
                        row["GPInvoice" + col] = 0;
                    }


                    var invoiceNames = m_overview.MethodPositions
                        .Where(t => t.MethodShortNumber == itemMethod.POS_Number && t.IsAttachedToInvoice)
                        .Select(t => t.InvoiceName).Distinct().ToList();

                    // Only names not yet listed are appended, so each invoice keeps the index of
                    // its first appearance: if the first T09 row has invoices A and B they get 0
                    // and 1, and a later row with B and C gives C index 2.
                    invoiceNames = invoiceNames.Where(t => !m_AddOn2InvoiceNames.Contains(t)).ToList();
                    if (invoiceNames.Count > 0)
                    {
                        m_AddOn2InvoiceNames.AddRange(invoiceNames);
                    }

                    if (itemMethod.POS_Number != null)
                    {
                        row["Nr"] = itemMethod.POS_Number;
                    }


                    row["Verfahren"] = m_overview.MethodPositions
                        .Where(t => t.MethodShortNumber == itemMethod.POS_Number && !string.IsNullOrEmpty(t.ProcessName))
                        .Select(t => t.ProcessName).FirstOrDefault();
                    row["LV-Pos"] = itemMethod.POS_ItemNo;
                    row["LV-Kurztext"] = itemMethod.POS_Text1;
                    if (itemMethod.POS_Quantity1 != null)
                    {
                        row["LV-Menge"] = itemMethod.POS_Quantity1;
                    }

                    // Insert Line with method data
                    row["VA-Menge"] = m_overview.MethodPositions
                        .Where(t => t.MethodShortNumber == itemMethod.POS_Number).Sum(t => t.PositionQuantity1);

                    if (itemMethod.POS_Quantity1 != null && itemMethod.POS_Quantity1 != 0)
                    {
                        // VA-Prozent is a fraction, for example VA-Menge 5 over LV-Menge 20 gives
                        // 0.25; a missing or zero LV quantity leaves the cell empty instead of
                        // dividing by zero.
                        row["VA-Prozent"] = (decimal)row["VA-Menge"] / (decimal)itemMethod.POS_Quantity1;
                    }

                    row["RE-Menge"] = m_overview.MethodPositions
                        .Where(t => t.MethodShortNumber == itemMethod.POS_Number && t.IsAttachedToInvoice).Sum(t => t.PositionQuantity2);

                    // Runs over every invoice known so far, including those from earlier rows;
                    // unlike the name list, this per-invoice filter does not check
                    // IsAttachedToInvoice.
                    for (int i_inv = 0; i_inv < m_AddOn2InvoiceNames.Count; i_inv++)
                    {
                        decimal bMenge = 0;
                        decimal bGP = 0;
                        var methodPositions_Invoice = m_overview.MethodPositions
                            .Where(t => t.MethodShortNumber == itemMethod.POS_Number && 
                                        t.InvoiceName == m_AddOn2InvoiceNames[i_inv]);

                        // Sums are only taken when at least one non-null value exists; otherwise
                        // the preset 0 stays.
                        if (methodPositions_Invoice.Count(t => t.PositionQuantity2 != null) > 0)
                        {
                            bMenge = methodPositions_Invoice.Where(t => t.PositionQuantity2 != null)
                                .Sum(t => t.PositionQuantity2.Value);
                        }

                        if (methodPositions_Invoice.Count(t => t.PositionTotal2 != null) > 0)
                        {
                            bGP = methodPositions_Invoice.Where(t => t.PositionTotal2 != null)
                                .Sum(t => t.PositionTotal2.Value);
                        }

                        row["MengeInvoice" + i_inv] = bMenge;
                        row["GPInvoice" + i_inv] = bGP;
                        // Adds this row's invoice amount to the open group's per-invoice subtotal.
                        vREBTotal[i_inv] += bGP;
                    }

                    if (itemMethod.POS_Quantity1 != null && itemMethod.POS_Quantity1 != 0)
                    {
                        row["RE-Prozent"] = (decimal)row["RE-Menge"] / (decimal)itemMethod.POS_Quantity1;
                    }

                    row["ME"] = itemMethod.POS_Unit;

                    // Summierungen für den Vertrag
                    if (vLVSumme == -99 && vVASumme == -99 && vREASumme == -99)
                    {
                        // Opens a new group: the -99 markers become real zero sums before the
                        // first amounts are added.
                        vLVSumme = 0;
                        vVASumme = 0;
                        vREASumme = 0;
                    }

                    if (itemMethod.POS_Price1 != null)
                    {
                        row["EP"] = itemMethod.POS_Price1;
                        // Contract total is quantity times unit price, for example 12.5 × 8.00 =
                        // 100.00. It is only computed when a price and a quantity exist.
                        if (itemMethod.POS_Quantity1 != null)
                        {
                            row["LV-GP"] = itemMethod.POS_Quantity1 * itemMethod.POS_Price1; 
                            vLVSumme += ((decimal)row["LV-GP"]);
                        }
                    }

                    // VA-GP sums PositionTotal1 over all matching method positions, while RE-GP
                    // below sums PositionTotal2 only over those attached to an invoice.
                    row["VA-GP"] = m_overview.MethodPositions.Where(t => t.MethodShortNumber == itemMethod.POS_Number)
                        .Sum(t => t.PositionTotal1);
                    vVASumme += ((decimal)row["VA-GP"]);

                    row["RE-GP"] = m_overview.MethodPositions
                        .Where(t => t.MethodShortNumber == itemMethod.POS_Number && t.IsAttachedToInvoice)
                        .Sum(t => t.PositionTotal2);
                    vREASumme += ((decimal)row["RE-GP"]);

                }
                else
                {

                    // A non-T09 row always carries its own item number and text; if a group is
                    // open it turns into the subtotal row and its text is replaced.
                    row["LV-Pos"] = itemMethod.POS_ItemNo;
                    row["LV-Kurztext"] = itemMethod.POS_Text1;

                    // Einfügen Zwischensumme nach Vertrag
                    if (vLVSumme != -99 && vVASumme != -99 && vREASumme != -99)
                    {

                        row["LV-Kurztext"] = m_txtSummary;
                        row["LV-GP"] = vLVSumme;
                        row["VA-GP"] = vVASumme;
                        row["RE-GP"] = vREASumme;

                        // Writes the group's per-invoice GP, adds it to the grand per-invoice sums
                        // and zeroes it for the next group.
                        for (int col = 0; col < 50; col++)
                        {
                            row["GPInvoice" + col] = vREBTotal[col];
                            vREBSummen[col] += vREBTotal[col];
                            vREBTotal[col] = 0;
                        }

                        m_tblAddOn2.Rows.Add(row);

                        //Leerzeile für Korrekturen
                        row = m_tblAddOn2.NewRow();
                        m_tblAddOn2.Rows.Add(row);

                        // The fresh empty row made here is the one added at the end of the loop
                        // body, so a closed group ends with the subtotal row and two empty rows.
                        row = m_tblAddOn2.NewRow();

                        vLVSummeTotal += vLVSumme;
                        vVASummeTotal += vVASumme;
                        vREASummeTotal += vREASumme;

                        // Back to the -99 markers, so the next T09 row opens a new group.
                        vLVSumme = -99;
                        vVASumme = -99;
                        vREASumme = -99;



                    }
                }

                m_tblAddOn2.Rows.Add(row);
            }


            // Zwischensumme einfügen (letzter Vertrag der nicht in Schleife endet
            if (vLVSumme != -99 && vVASumme != -99)
            {
                // A group not closed by a non-T09 position inside the loop gets its subtotal here,
                // without the empty rows that follow subtotals inside the loop.
                var row = m_tblAddOn2.NewRow();

                row["LV-Kurztext"] = m_txtSummary;
                row["LV-GP"] = vLVSumme;
                row["VA-GP"] = vVASumme;
                row["RE-GP"] = vREASumme;

                for (int col = 0; col < 50; col++)
                {
                    row["GPInvoice" + col] = vREBTotal[col];
                    vREBSummen[col] += vREBTotal[col];
                    vREBTotal[col] = 0;
                }

                m_tblAddOn2.Rows.Add(row);

                vLVSummeTotal += vLVSumme;
                vVASummeTotal += vVASumme;
                vREASummeTotal += vREASumme;
            }

            // Zeile für Gesamtsumme einfügen

            var rowFinal = m_tblAddOn2.NewRow();
            // The grand-total row is always added; with no positions at all its totals are 0.
            rowFinal["LV-Kurztext"] = m_txtOverallSummary;
            rowFinal["LV-GP"] = vLVSummeTotal;
            rowFinal["VA-GP"] = vVASummeTotal;
            rowFinal["RE-GP"] = vREASummeTotal;

            for (int col = 0; col < 50; col++)
            {
                rowFinal["GPInvoice" + col] = vREBSummen[col];
            }

            m_tblAddOn2.Rows.Add(rowFinal);
                
            // Remove unused invoice columns
            for(var i_inv = m_AddOn2InvoiceNames.Count;i_inv < 50; i_inv++)
            {
                // Remove unused invoice columns
                m_tblAddOn2.Columns.Remove("MengeInvoice" + i_inv);
                // Drops the pair for each index from the invoice count up to 49; with two invoice
                // names only indices 0 and 1 remain.
                m_tblAddOn2.Columns.Remove("GPInvoice" + i_inv);
            }


            // Runs after every row, subtotal and total exists, so each row's hidden copy matches
            // its RE values as first computed.
            m_tblAddOn2.AsEnumerable().ForEach(t=> t["SaveRE-Menge"] = t["RE-Menge"]);
            m_tblAddOn2.AsEnumerable().ForEach(t => t["SaveRE-GP"] = t["RE-GP"]);


            // Binding happens after the unused columns are removed, so the grid band holds only
            // the remaining columns that the lookups by name below expect.
            grdAddOn2.DataSource = m_tblAddOn2;
            grdAddOn2.Refresh();


            // All headers start left-aligned and bold; the numeric columns below switch their
            // header back to right alignment.
            foreach (UltraGridColumn col in grdAddOn2.DisplayLayout.Bands[0].Columns)
            {
                col.Header.Appearance.TextHAlign = HAlign.Left;
                col.Header.Appearance.FontData.Bold = DefaultableBoolean.True;
            }

            var colNr = grdAddOn2.DisplayLayout.Bands[0].Columns["Nr"];
            colNr.CellAppearance.TextHAlign = HAlign.Right;
            colNr.Header.Appearance.TextHAlign = HAlign.Right;

            var colMenge1 = grdAddOn2.DisplayLayout.Bands[0].Columns["LV-Menge"];
            colMenge1.Format = "#,##0.00";
            colMenge1.CellAppearance.TextHAlign = HAlign.Right;
            colMenge1.Header.Appearance.TextHAlign = HAlign.Right;

            var colMenge2 = grdAddOn2.DisplayLayout.Bands[0].Columns["RE-Menge"];
            colMenge2.Format = "#,##0.00";
            colMenge2.CellAppearance.TextHAlign = HAlign.Right;
            colMenge2.Header.Appearance.TextHAlign = HAlign.Right;

            var colMenge3 = grdAddOn2.DisplayLayout.Bands[0].Columns["VA-Menge"];
            colMenge3.Format = "#,##0.00";
            colMenge3.CellAppearance.TextHAlign = HAlign.Right;
            colMenge3.Header.Appearance.TextHAlign = HAlign.Right;


            var colProz1 = grdAddOn2.DisplayLayout.Bands[0].Columns["RE-Prozent"];
            // The "0%" format multiplies by 100 and rounds, so the fraction 0.25 shows as 25%.
            colProz1.Format = "0%";
            colProz1.CellAppearance.TextHAlign = HAlign.Right;
            colProz1.Header.Appearance.TextHAlign = HAlign.Right;

            var colProz2 = grdAddOn2.DisplayLayout.Bands[0].Columns["VA-Prozent"];
            colProz2.Format = "0%";
            colProz2.CellAppearance.TextHAlign = HAlign.Right;
            colProz2.Header.Appearance.TextHAlign = HAlign.Right;

            var colEp = grdAddOn2.DisplayLayout.Bands[0].Columns["EP"];
            colEp.Format = "#,##0.00";
            colEp.CellAppearance.TextHAlign = HAlign.Right;
            colEp.Header.Appearance.TextHAlign = HAlign.Right;

            var colGp1 = grdAddOn2.DisplayLayout.Bands[0].Columns["LV-GP"];
            colGp1.Format = "#,##0.00";
            colGp1.CellAppearance.TextHAlign = HAlign.Right;
            colGp1.Header.Appearance.TextHAlign = HAlign.Right;

            var colGp2 = grdAddOn2.DisplayLayout.Bands[0].Columns["RE-GP"];
            colGp2.Format = "#,##0.00";
            colGp2.CellAppearance.TextHAlign = HAlign.Right;
            colGp2.Header.Appearance.TextHAlign = HAlign.Right;

            var colGp3 = grdAddOn2.DisplayLayout.Bands[0].Columns["VA-GP"];
            colGp3.Format = "#,##0.00";
            colGp3.CellAppearance.TextHAlign = HAlign.Right;
            colGp3.Header.Appearance.TextHAlign = HAlign.Right;

            // These columns stay in the table for the data but are not shown.
            grdAddOn2.DisplayLayout.Bands[0].Columns["HideUninvoiced"].Hidden = true;
            grdAddOn2.DisplayLayout.Bands[0].Columns["SaveRE-Menge"].Hidden = true;
            grdAddOn2.DisplayLayout.Bands[0].Columns["SaveRE-GP"].Hidden = true;

            // Hides the per-invoice columns, looping only up to the invoice count, so it touches
            // only the pairs that were not removed.
            for (var i_inv = 0; i_inv < m_AddOn2InvoiceNames.Count; i_inv++)
            {
                grdAddOn2.DisplayLayout.Bands[0].Columns["MengeInvoice" + i_inv].Hidden = true;
                grdAddOn2.DisplayLayout.Bands[0].Columns["GPInvoice" + i_inv].Hidden = true;
            }

            // Resizes after columns are hidden, fitting widths to the visible rows.
            grdAddOn2.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);


            // Runs last, once the grid is bound and laid out, applying the invoice-only view when
            // the checkbox is set.
            if (chkAddOn2InvoiceOnly.Checked) SwitchOnOffInvoice_AddOn2(true);

        }

    }
}
