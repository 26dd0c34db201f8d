/*
 * Supplies the invoice side of the work order job overview dialog. It builds a per-position
 * quantity table for the export wizard and keeps the two-level invoice tree's check boxes
 * consistent, turning checked invoices into grid filters through SetInvoiceFilters. It also
 * filters the AddOn2 grid by invoicing state and, for one invoice, writes three grids to Excel
 * files. DistributeInvoiceDocuments reuses the tree path: it checks the invoice's node and then
 * exports. Dispose unhooks the event handlers and disposes the grids once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.APPS.GAEB;
using TORLATIX.ValvaRia.Business.Models.Entity;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting.Dataset;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Unfolding.ObjectUnfolding;
using TORLATIX.ValvaRia.WebIntegration.UI;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using ValvaRia.SharedResources;
using TORLATIX.ValvaRia.Monitoring.Helper;
using TORLATIX.ValvaRia.Monitoring.Helper.Figures;
using TORLATIX.ValvaRia.Monitoring.Internal;
using TORLATIX.ValvaRia.Reporting.Model.Entity;
using TORLATIX.ValvaRia.Unfolding;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.IO;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinTabsCommon;
namespace TORLATIX.App.ValvaRia.VX
{
    public partial class WorkOrderJobOverviewDialog : Form
    {

        private void buttonExportGAEB_Click(object sender, EventArgs e)
        {
            // The invoice table is built before the wizard is shown, and the using block disposes
            // the wizard after the modal dialog returns.
            using (ExportWizard ew = new ExportWizard())
            {
                ew.Configuration = TORLATIXCommon.Application.Configuration;
                ew.SystemDatabase = TORLATIXCommon.Application.Environment.SystemDatabase;
                ew.CurrentProject = WCProject.CurrentProject;
                ew.CurrentJobPK = m_overview.JobPk;
                ew.CurrentJobVariantPK = m_overview.JobVariantPk;
                // PrepareInvoiceTable runs its store query here, so any database failure surfaces
                // before the wizard opens.
                ew.InvoiceTable = PrepareInvoiceTable();
                ew.ShowDialog();
            }
        }

        private DataTable PrepareInvoiceTable()
        {
            // Three columns, one row per group of the query below. POS_Quantity2 stays DBNull when
            // the query returns no quantity.
            DataTable tbl = new DataTable();
            tbl.Columns.Add("POS_ItemNo", typeof(string));
            tbl.Columns.Add("POS_Quantity2", typeof(decimal));
            tbl.Columns.Add("OBJ_Number", typeof(string));
            
            var posCatalog = WCProject.CurrentProject.UserDatabase.Entity.JOBPOS.Where(t => t.POS_Job_FK == m_overview.JobPk && t.POS_Deleted == null && t.POS_Position != null).OrderBy(t=>t.POS_Position).ToList();

            // The inner select takes the job's non-deleted regulations that allow invoicing and
            // have invoice lines on non-deleted positions. It drops those whose lines belong to a
            // non-deleted invoice whose number equals @Invoice. The outer query inner-joins
            // JOB_DEFAULTPOS, so a job without such a row yields nothing. It then groups by item
            // number and include group. MAX skips nulls: quantities 3 and null give 3, and only
            // when all are null does isNull give 1.
            var si = WCProject.CurrentProject.UserDatabase.ExecuteFunc(c => c.ExecuteStoreQuery<QueryResult_QuantityPosListWithPosition>(
                "SELECT  INCLUDEGROUP_ID, MAX(POS_ItemNo) as ItemNo, isNUll(MAX(POS_Quantity2),1) as Quantity2, MAX(OBJ_NUMBER) as OBJ_Number FROM ( " +
                "SELECT REG.* from REGULATION REG join OBJECT OBJ on  REG_OBJ_FK = OBJ.obj_pk join INVOICELINES INV on INV.IL_REG_FK = REG.REG_PK LEFT JOIN VIEW_Q2 Q2 on Q2.REG_FK = REG_PK  LEFT JOIN VIEW_QM QM on QM.REG_FK = REG_PK join JOBPOS POS on POS.POS_PK = INV.IL_JOBPOSITION_FK where (REG.REG_Job_FK = @JobPk )  and REG_Deleted is null and OBJ.OBJ_Deleted is null and REG_AllowInvoicing = 1 and POS_Deleted is null " +
                "and REG.REG_PK not in " +
                "(select  REG_PK " +
                "from REGULATION " +
                "join OBJECT OBJ on  REG_OBJ_FK = OBJ.obj_pk " +
                "left JOIN JOB_DEFAULTPOS ON JOB_DEFAULTPOS.POS_Job_FK = REG_Job_FK and JD_Deleted is null " +
                "join INVOICELINES INV on INV.IL_REG_FK = REG_PK " +
                "join JOBPOS POS on POS.POS_PK = INV.IL_JOBPOSITION_FK " +
                "left join INVOICE INV1 on INV1.inv_pk = INV.IL_INVOICE_FK " +
                "left JOIN VIEW_Q2 Q2 on Q2.REG_FK = REG_PK " +
                "LEFT JOIN VIEW_QM QM on QM.REG_FK = REG_PK " +
                "where REG_Deleted is null and OBJ.OBJ_Deleted is null " +
                "and REG_Job_FK = @JobPk and isnull(REG.REG_AllowInvoicing, 0) = 1 and POS_Deleted is null and inv.IL_Invoice_FK in (select inv.INV_PK from INVOICE inv where inv.INV_Deleted is null and inv.INV_Number = @Invoice)) " +
                ") REG " +
                "JOIN JOB_DEFAULTPOS ON JOB_DEFAULTPOS.POS_Job_FK = REG_Job_FK and JD_Deleted is null " +
                "join INVOICELINES INV on INV.IL_REG_FK = REG_PK " +
                "join JOBPOS POS on POS.POS_PK = INV.IL_JOBPOSITION_FK " +
                "left join INVOICE INV1 on INV1.inv_pk = INV.IL_INVOICE_FK " +
                "join OBJECT OBJ on OBJ.OBJ_PK = REG.REG_OBJ_FK " +
                "left JOIN VIEW_Q2 Q2 on Q2.REG_FK = REG_PK " +
                "LEFT JOIN VIEW_QM QM on QM.REG_FK = REG_PK " +
                "left join IncludeGroupDescriptor IGD on IGD.PK = REG.IGD_FK " +
                "where REG_Deleted is null and OBJ.OBJ_Deleted is null " +
                "and REG_Job_FK = @JobPk and isnull(INV.IL_AllowInvoicing, 0) = 1 and POS_Deleted is null group by POS_ItemNo, INCLUDEGROUP_ID ",
                new SqlParameter("JobPk", m_overview.JobPk),
                new SqlParameter("Invoice", ""))
            .ToList());

            // Each grouped result becomes one row in query order; ItemNo and OBJ_Number are copied
            // as returned.
            foreach (var row in si)
            {
                var newRow = tbl.NewRow();
                newRow["POS_ItemNo"] = row.ItemNo;
                newRow["OBJ_Number"] = row.OBJ_Number;
                // Without this check a null quantity is left as the column's DBNull default rather
                // than being assigned.
                if (row.Quantity.HasValue)
                {
                    newRow["POS_Quantity2"] = row.Quantity; 
                }
                tbl.Rows.Add(newRow);
            }
            return tbl;
        }


        private void treInvoice_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting Checked from code raises AfterCheck with action Unknown. Returning here
            // stops the cascades below from re-entering this handler for every child or parent
            // they change.
            if (e.Action == TreeViewAction.Unknown)
            {
                return;
            }
            // A grouping node that is not in m_AddOn2InvoiceButtons pushes its new state down to
            // all its children.
            if (!m_AddOn2InvoiceButtons.Contains(e.Node) && e.Node.Nodes.Count > 0)
            {
                foreach (var node in e.Node.Nodes)
                    ((TreeNode)node).Checked = e.Node.Checked;
            }
            else
            {
                // Unchecking a child unchecks its ordinary parent, so a checked parent always
                // means every child is checked. Checking a child never re-checks the parent.
                if (e.Node.Parent != null && !m_AddOn2InvoiceButtons.Contains(e.Node.Parent))
                {
                    if (!e.Node.Checked)
                    {
                        if (e.Node.Parent.Checked == true)
                            e.Node.Parent.Checked = false;
                    }
                }
            }
            // Filters are recomputed from the whole tree, not only from the node that changed.
            SetInvoiceFilters(GetSelectedInvoices());
        }

        /// <summary>
        /// Reads only two levels. A top node with children contributes its checked children's texts
        /// and its own check is ignored. A childless top node contributes its own text when
        /// checked. The node text is what SetInvoiceFilters receives.
        /// </summary>
        private List<string> GetSelectedInvoices()
        {
            List<string> list = new List<string>();
            foreach (TreeNode allNode in treInvoices.Nodes)
            {
                if (allNode.Nodes.Count > 0)
                {
                    foreach (TreeNode allNode2 in allNode.Nodes)
                    {
                        if (allNode2.Checked)
                            list.Add(allNode2.Text);
                    }
                }
                else if (allNode.Checked)
                    list.Add(allNode.Text);
            }
            return list;
        }

        private void chkAddOn2Uninvoiced_CheckedChanged(object sender, EventArgs e)
        {
            // Does nothing until the AddOn2 table exists and is bound to the grid.
            if (null != m_tblAddOn2 && grdAddOn2.DataSource != null)
            {
                var columnFilter = grdAddOn2.DisplayLayout.Bands[0].ColumnFilters;
                // Checked shows every row by removing all filters.
                if (chkAddOn2Uninvoiced.Checked)
                {
                    columnFilter.ClearAllFilters();
                    return;
                }

                // Unchecked keeps rows whose RE-GP is null or nonzero and whose HideUninvoiced is
                // false. For example, RE-GP 0 is hidden, and RE-GP null with HideUninvoiced false
                // stays visible.
                columnFilter.ClearAllFilters();
                columnFilter.LogicalOperator = FilterLogicalOperator.And;
                columnFilter["RE-GP"].LogicalOperator = FilterLogicalOperator.Or;
                columnFilter["RE-GP"].FilterConditions.Add(FilterComparisionOperator.Equals, DBNull.Value);
                columnFilter["RE-GP"].FilterConditions.Add(FilterComparisionOperator.NotEquals, 0);
                columnFilter["HideUninvoiced"].FilterConditions.Add(FilterComparisionOperator.Equals, false);
            }
        }

        public void DistributeInvoiceDocuments(WOMInvoice invoice, string invoicePath, string fileNamePrefix)
        {
            // Forces the AddOn2 grid into its invoice-only mode before the filters are applied.
            chkAddOn2InvoiceOnly.Checked = true;
            TreeNode foundNode = null;
            // Searches the top nodes and their direct children by PrimaryKey and stops at the
            // first match. The invoice is expected to be in the tree, because foundNode is used
            // without a null check.
            foreach (TreeNode allNode in treInvoices.Nodes)
            {
                if ((allNode.Tag as WOMInvoice)?.PrimaryKey == invoice.PrimaryKey)
                {
                    foundNode = allNode;
                }
                else
                {
                    foreach (TreeNode subNode in allNode.Nodes)
                    {
                        if ((subNode.Tag as WOMInvoice)?.PrimaryKey == invoice.PrimaryKey)
                        {
                            foundNode = subNode;
                            break;
                        }
                    }
                }

                if (foundNode != null)
                    break;
            }

            // Other nodes keep their check state, so invoices already checked are still part of
            // the filter.
            foundNode.Checked = true;
            // The programmatic check above makes AfterCheck return early, so the filters must be
            // applied here.
            SetInvoiceFilters(GetSelectedInvoices());
            // Each tab is selected before its grid is exported: tab 0 goes with grdMain, tab 1
            // with grdAddOn1, tab 2 with grdAddOn2. A prefix "R1" gives files such as
            // R1_Sanierungsliste.xlsx in invoicePath.
            this.tabControl1.SelectTab(0);
            ExportToExcel(grdMain, Path.Combine(invoicePath, fileNamePrefix + "_Sanierungsliste.xlsx"), false);
            this.tabControl1.SelectTab(1);
            ExportToExcel(grdAddOn1, Path.Combine(invoicePath, fileNamePrefix + "_Massenzusammenstellung.xlsx"), false);
            this.tabControl1.SelectTab(2);
            ExportToExcel(grdAddOn2, Path.Combine(invoicePath, fileNamePrefix + "_Leistungsverzeichnis.xlsx"), false);
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes a second Dispose call a no-op, including the call to base.Dispose.
            if (!this.m_isDisposed)
            {
                this.m_isDisposed = true;
                if (disposing)
                {
                    // Each removal builds a new delegate. It still detaches the existing handler
                    // because delegates compare equal by target and method.
                    this.buttonExportGAEB.Click -= new EventHandler(this.buttonExportGAEB_Click);
                    this.cmdExportToExcel.Click -= new System.EventHandler(this.cmdExportToExcel_Click);
                    this.buttonOK1.Click -= new System.EventHandler(this.buttonOK1_Click);
                    this.tabControl1.SelectedIndexChanged -= new System.EventHandler(this.tabControl1_SelectedIndexChanged);
                    this.grdMain.ClickCell -= new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.grdMain_ClickCell);
                    this.grdMain.DragDrop -= new System.Windows.Forms.DragEventHandler(this.grdMain_DragDrop);
                    this.grdMain.DragEnter -= new System.Windows.Forms.DragEventHandler(this.grdMain_DragEnter);
                    this.grdMain.DragLeave -= new System.EventHandler(this.grdMain_Leave);
                    this.grdMain.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.grdMain_KeyDown);
                    this.grdMain.Leave -= new System.EventHandler(this.grdMain_Leave);
                    this.grdAddOn1.InitializeRow -= new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.grdAddOn1_InitializeRow);
                    this.grdAddOn1.ClickCell -= new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.grdAddOn1_ClickCell);
                    this.grdAddOn2.InitializeRow -= new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.grdAddOn2_InitializeRow);
                    this.grdAddOn3.InitializeRow -= new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.grdAddOn3_InitializeRow);
                    this.grdAddOn3.AfterRowActivate -= new System.EventHandler(this.grdAddOn3_AfterRowActivate);
                    this.grdAddOn4.InitializeRow -= new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.grdAddOn4_InitializeRow);
                    this.grdAddOn4.AfterRowActivate -= new System.EventHandler(this.grdAddOn4_AfterRowActivate);
                    this.grdAddOn5.InitializeRow -= new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.grdAddOn5_InitializeRow);
                    this.grdAddOn5.AfterRowActivate -= new System.EventHandler(this.grdAddOn5_AfterRowActivate);
                    this.treInvoices.AfterCheck -= new System.Windows.Forms.TreeViewEventHandler(this.treInvoice_AfterCheck);
                    this.chkAddOn2InvoiceOnly.CheckedChanged -= new System.EventHandler(this.chkAddOn2InvoiceOnly_CheckedChanged);
                    this.timFocusAfterCallSelectObject.Tick -= new System.EventHandler(this.timFocusAfterCallSelectObject_Tick);
                    this.chkAddOn2Uninvoiced.CheckedChanged -= new System.EventHandler(this.chkAddOn2Uninvoiced_CheckedChanged);
                    this.Deactivate -= new System.EventHandler(this.Form_Deactivate);
                    this.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(this.Form_FromClosing);
                    this.Load -= new System.EventHandler(this.Form_Load);
                    // The grids are disposed explicitly and components only when it is not null,
                    // all inside the managed branch.
                    this.grdMain.Dispose();
                    this.grdAddOn1.Dispose();
                    this.grdAddOn2.Dispose();
                    this.grdAddOn3.Dispose();
                    this.grdAddOn4.Dispose();
                    this.grdAddOn5.Dispose();
                    this.components?.Dispose();
                }
                base.Dispose(disposing);
            }
        }
    }
}
