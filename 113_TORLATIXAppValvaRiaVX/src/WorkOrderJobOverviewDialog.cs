/*
 * Shows one job variant's overview in a maximized, non-modal window with grids on tabs, and keeps
 * at most one tracked instance in the static Current property. OpenCurrent loads the job and
 * variant, closes and disposes any earlier instance, builds the overview through WOMJobOverview,
 * then calls ShowData before Show so the grids are filled when the window first appears. ShowData
 * stores the overview in m_overview, counts qualifying job positions to set m_isCybetor, and fills
 * the main grid. ShowData_AddOn1 reads m_overview, so ShowData must run first; it fills a
 * per-method table, optionally filtered by invoice names.
 */
namespace TORLATIX.App.ValvaRia.VX;

using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.Core;
using System.Windows.Forms;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.DocumentExport;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using System.Data;

/// <summary>
/// Class for JobOverview Dialog
/// </summary>
public partial class WorkOrderJobOverviewDialog : Form
{
    #region "Constants"

    /// <summary>
    /// Scope passed to every Translation.Txt call in this class, so changing it changes every
    /// translation lookup key.
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.WorkOrderJobOverviewDialog";

    #endregion // Constants

    #region "Fields"

    private bool m_isDisposed;
    private bool m_dontSync;
    /// <summary>
    /// Null until ShowData sets it; the ShowData_* methods read all their data from it.
    /// </summary>
    private WOMJobOverview.JobVariantOverview m_overview;   
    /// <summary>
    /// Created with its schema on the first ShowData_AddOn1 call and reused after that with only
    /// its rows cleared.
    /// </summary>
    private System.Data.DataTable m_tblAddOn1;
    private System.Data.DataTable m_tblAddOn2;
    private System.Data.DataTable m_tblAddOn3;
    private System.Data.DataTable m_tblAddOn4;
    private System.Data.DataTable m_tblAddOn5;
    private List<string> m_AddOn2InvoiceNames = new List<string>();
    private List<TreeNode> m_AddOn2InvoiceButtons = new List<TreeNode>();
    /// <summary>
    /// Caption of each per-method summary row; stays empty until InitializeLanguage fills it in the
    /// constructor.
    /// </summary>
    private string m_txtSummary = "";
    /// <summary>
    /// Caption of the single closing total row written by ShowData_AddOn1.
    /// </summary>
    private string m_txtOverallSummary = "";
    /// <summary>
    /// Set by ShowData; true when the job has at least one position matching its query.
    /// </summary>
    private bool m_isCybetor = false;
    private Guid m_lastSyncSelectObjectPk = Guid.Empty;
    private bool m_returnFocusAfterCallSelectObject = false;

    private Panel pnlTop;
    private Panel pnlBottom;
    private Panel pnlContent;
    private UltraGridExcelExporter grdMainExcelExporter;
    private Panel panel1;
    private ButtonOK buttonOK1;
    private Timer timFocusAfterCallSelectObject;
    private CheckBox chkSync;
    private UltraButton cmdExportToExcel;
    private TabControl tabControl1;
    private TabPage tabPage1;
    private UltraGrid grdMain;
    private TabPage tabPage2;
    private UltraGrid grdAddOn1;
    private TabPage tabPage3;
    private UltraGrid grdAddOn2;
    private TabPage tabPage4;
    private UltraGrid grdAddOn3;
    private TabPage tabPage5;
    private UltraGrid grdAddOn4;
    private TabPage tabPage6;
    private UltraGrid grdAddOn5;
    private Panel pnlAddOn2Inovices;
    private CheckBox chkAddOn2InvoiceOnly;
    private TreeView treInvoices;
    private CheckBox chkAddOn2Uninvoiced;
    private UltraButton cmdExportToPDF;
    private Panel panel2;
    private Button buttonExportGAEB;
    private UltraGridDocumentExporter grdMainPDFExporter;

    #endregion //Fields
    /// <summary>
    /// The one instance tracked for the application; OpenCurrent replaces it and CloseCurrent
    /// clears it.
    /// </summary>
    public static WorkOrderJobOverviewDialog Current { get; set; }


    /// <summary>
    /// Does nothing when no instance is tracked; otherwise closes the window and drops the
    /// reference.
    /// </summary>
    public static void CloseCurrent()
    {
        if (Current == null)
        {
            return;
        }
        Current.Close();
        Current = null;
    }

    /// <summary>
    /// Loads both entities by primary key in two separate database calls; FirstOrDefault yields
    /// null for an unknown key, and that null is passed on unchanged.
    /// </summary>
    public static void OpenCurrent(Guid jobPk, Guid jobVarPk)
    {
        JOB currentJob = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.JOB.FirstOrDefault(t => t.JOB_PK == jobPk));
        JOBVAR currentJobVar = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.JOBVAR.FirstOrDefault(t => t.JV_PK == jobVarPk));
        OpenCurrent(currentJob, currentJobVar);
    }

    /// <summary>
    /// The wait cursor set here is reset at the end, after the new window has been filled and
    /// shown.
    /// </summary>
    public static void OpenCurrent(JOB job, JOBVAR jobVar)
    {
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

        // Any earlier instance is closed and disposed before a new one is built, so only one
        // overview window stays tracked.
        if (Current != null)
        {
            if (Current.IsAccessible || !Current.IsDisposed)
            {
                Current.Close();
                Current.Dispose();
            }

            Current = null;
        }

        // The overview is built from the whole job first, and then narrowed to the requested
        // variant.
        var overview = WOMJobOverview.CreateJobOverview(job).GetJobVariantOverview(jobVar);

        Current = new WorkOrderJobOverviewDialog();
        Current.WindowState = FormWindowState.Maximized;
        // ShowData runs before Show so every grid already holds data when the form first paints.
        Current.ShowData(overview);
        Current.Show();

        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
    }

    #region "Constructors"

    /// <summary>
    /// Constructor for JobOverview Dialog
    /// </summary>
    public WorkOrderJobOverviewDialog()
    {
        this.InitializeComponent();

        // In the designer, translation and button setup are skipped and only the designed controls
        // are built.
        if (!DesignMode)
        {
            this.InitializeLanguage();
            this.buttonOK1.Enabled = true;
            this.buttonOK1.Text = "";
        }
    }

    private void InitializeLanguage()
    {
        // Each call takes the class scope, a key and the default text used for that key.
        Text = Translation.Txt(CLASS_NAME, "Caption", "Work Order - Job Overview");
        chkSync.Text = Translation.Txt(CLASS_NAME, "ChkSync", "Show object in VX on select");
        tabPage1.Text = Translation.Txt(CLASS_NAME, "Tab1Caption", "Overview");
        tabPage2.Text = Translation.Txt(CLASS_NAME, "Tab2Caption", "Summary per method");
        tabPage3.Text = Translation.Txt(CLASS_NAME, "Tab3Caption", "Schedule of Services");
        tabPage4.Text = Translation.Txt(CLASS_NAME, "Tab4Caption", "Groups per object");
        tabPage5.Text = Translation.Txt(CLASS_NAME, "Tab5Caption", "Variant comparison");
        tabPage6.Text = Translation.Txt(CLASS_NAME, "Tab6Caption", "Processes per object");
        m_txtSummary = Translation.Txt(CLASS_NAME, "Summary", "Summary");
        m_txtOverallSummary = Translation.Txt(CLASS_NAME, "OverallSummary", "Overall summary");

        buttonExportGAEB.Image = global::ValvaRia.SharedResources.Resources.VXRibbonIcon32x32("GAEBExport");
    }

    #endregion //Constructors

    #region "Methods"

    /// <summary>
    /// Stores the overview and decides from the database which tabs and panels apply before the
    /// main grid is filled.
    /// </summary>
    public void ShowData(WOMJobOverview.JobVariantOverview overview)
    {
        m_overview = overview;       

        // Counts JOBPOS rows of this job that have no single-method reference, are not marked
        // deleted, and have both an item number and a position. The query runs directly on Entity
        // rather than through ExecuteFunc.
        var positionCount = WCProject.CurrentProject.UserDatabase.Entity.JOBPOS
            .Where(t => t.POS_Job_FK == m_overview.JobPk
                && t.POS_SingleMethod_REF == null
                && t.POS_Deleted == null
                && t.POS_ItemNo != null
                && t.POS_Position != null)
            .Count();

        m_isCybetor = positionCount > 0;

        // Example: a count of zero removes the "Schedule of Services" tab and hides the invoice
        // panel for the rest of this form's life.
        if (m_isCybetor == false)
        {
            tabControl1.TabPages.Remove(tabPage3);
            pnlAddOn2Inovices.Visible = false;
        }

        ShowData_Overview();
    }

    /// <summary>
    /// Binds the positions to the main grid, lays it out and auto-sizes it, then lets the
    /// configuration override widths and visibility per column.
    /// </summary>
    private void ShowData_Overview()
    {
        grdMain.DataSource = m_overview.Positions;
        this.LayoutGrid();
        grdMain.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);
        // The three settings are comma-separated lists aligned by position. Example: GridFields
        // "A,B", GridFieldsWidth "120,80" and GridFieldsHidden "false,true" give column B a width
        // of 80 and hide it.
        var fieldNames = TORLATIXCommon.Application.Configuration.GetFirstString("WorkOrderJobOverviewDialog", "GridFields", "");
        var fieldWidths = TORLATIXCommon.Application.Configuration.GetFirstString("WorkOrderJobOverviewDialog", "GridFieldsWidth", "");
        var fieldHidden = TORLATIXCommon.Application.Configuration.GetFirstString("WorkOrderJobOverviewDialog", "GridFieldsHidden", "");
        // With no configured field list, the auto-sized widths from above are kept.
        if (!String.IsNullOrEmpty(fieldNames))
        {
            var fieldNamesList = fieldNames.Split(',').ToList();
            var fieldWidthsData = fieldWidths.Split(',');
            var fieldHiddenData = fieldHidden.Split(',');
            foreach (var col in grdMain.DisplayLayout.Bands[0].Columns)
            {
                if (fieldNamesList.Contains(col.Key))
                {
                    var index = fieldNamesList.IndexOf(col.Key);
                    col.Width = Convert.ToInt32(fieldWidthsData[index]);
                    // A missing or unparseable hidden entry leaves the column's Hidden state as
                    // the layout set it.
                    if (index < fieldHiddenData.Length && bool.TryParse(fieldHiddenData[index], out var isHidden))
                        col.Hidden = isHidden;
                }
                
            }
        }    
    }

    /// <summary>
    /// A null or empty invoiceNames keeps every method position. Otherwise only positions whose
    /// InvoiceName is in the list are kept.
    /// </summary>
    private void ShowData_AddOn1(IEnumerable<string> invoiceNames = null)
    {
        
        // The schema is built only once, so the grid is always bound to the same table with the
        // same column keys.
        if (m_tblAddOn1 == null)
        {
            m_tblAddOn1 = new DataTable();
            m_tblAddOn1.Columns.Add("Sanierungs-Nr", typeof(string));
            m_tblAddOn1.Columns.Add("Strasse", typeof(string));
            m_tblAddOn1.Columns.Add("Haltung", typeof(string));
            m_tblAddOn1.Columns.Add("SchachtOben", typeof(string));
            m_tblAddOn1.Columns.Add("SchachtUnten", typeof(string));
            m_tblAddOn1.Columns.Add("Länge", typeof(decimal));
            m_tblAddOn1.Columns.Add("DN", typeof(decimal));
            m_tblAddOn1.Columns.Add("Material", typeof(string));
            m_tblAddOn1.Columns.Add("Stationierung", typeof(decimal));
            m_tblAddOn1.Columns.Add("Verfahren", typeof(string));
            m_tblAddOn1.Columns.Add("RE-Menge", typeof(decimal));
            m_tblAddOn1.Columns.Add("ME", typeof(string));
            m_tblAddOn1.Columns.Add("EP", typeof(decimal));
            m_tblAddOn1.Columns.Add("RE-GP", typeof(decimal));
            m_tblAddOn1.Columns.Add("ObjectPrimaryKey", typeof(Guid));
            m_tblAddOn1.Columns.Add("Invoice", typeof(string));
        }
        else
        {
            // Clearing rows instead of rebuilding keeps the columns and the table instance that
            // grdAddOn1 is already bound to.
            m_tblAddOn1.Rows.Clear();
        }

        // Materialized once, so the groups and the closing total are computed from the same
        // filtered set.
        var jobVariantMethodPositions= m_overview.MethodPositions.Where(t => invoiceNames == null || invoiceNames.Count() == 0 || invoiceNames.Contains(t.InvoiceName)).ToList();
        // Grouping uses CustomStringComparer to decide which method numbers are equal, while
        // OrderBy sorts the group keys with the default string ordering.
        var jobVariantMethodPositionGroups = jobVariantMethodPositions
            .GroupBy(t => t.MethodNumber, new CustomStringComparer()).ToList().OrderBy(t => t.Key);
        foreach (var jobVariantMethodPositionGroup in jobVariantMethodPositionGroups)
        {
            // Header row of each group: the method number goes in the Strasse column and the first
            // position's method text in Haltung, while every other cell stays empty.
            var row = m_tblAddOn1.NewRow();
            row["Strasse"] = jobVariantMethodPositionGroup.Key;
            row["Haltung"] = jobVariantMethodPositionGroup.First()
                .MethodText;
            m_tblAddOn1.Rows.Add(row);

            // Within a group, rows are ordered by distance and then by object number.
            foreach (var jobVariantMethodPosition in jobVariantMethodPositionGroup.OrderBy(t => t.PositionDistance)
                .ThenBy(t => t.ObjectNumber))
            {
                row = m_tblAddOn1.NewRow();
                row["Invoice"] = jobVariantMethodPosition.InvoiceName;
                row["ObjectPrimaryKey"] = jobVariantMethodPosition.ObjectPrimaryKey;
                row["Sanierungs-Nr"] = jobVariantMethodPosition.ObjectNumber;
                row["Strasse"] = jobVariantMethodPosition.Street;
                row["Haltung"] = jobVariantMethodPosition.ObjectName;
                row["SchachtOben"] = jobVariantMethodPosition.UpperNode;
                row["SchachtUnten"] = jobVariantMethodPosition.LowerNode;
                row["Länge"] = jobVariantMethodPosition.ObjectLength;
                row["DN"] = jobVariantMethodPosition.ObjectSize;
                row["Material"] = jobVariantMethodPosition.ObjectMaterial;

                // Null values are not assigned, so those cells stay DBNull and show blank.
                if (jobVariantMethodPosition.PositionDistance != null)
                    row["Stationierung"] = jobVariantMethodPosition.PositionDistance;
                row["Verfahren"] = jobVariantMethodPosition.ProcessName;

                // Quantity 2 wins over quantity 1. Example: Q2 null and Q1 5 gives 5, while Q2 3
                // and Q1 5 gives 3.
                if (jobVariantMethodPosition.PositionQuantity2 != null)
                    row["RE-Menge"] = jobVariantMethodPosition.PositionQuantity2;
                else if (jobVariantMethodPosition.PositionQuantity1 != null)
                    row["RE-Menge"] = jobVariantMethodPosition.PositionQuantity1;

                row["ME"] = jobVariantMethodPosition.PositionUnit;

                if (jobVariantMethodPosition.PositionPrice1 != null)
                    row["EP"] = jobVariantMethodPosition.PositionPrice1;

                // Total 2 is preferred over total 1 in the same way as the quantities.
                if (jobVariantMethodPosition.PositionTotal2 != null)
                    row["RE-GP"] = jobVariantMethodPosition.PositionTotal2;
                else if (jobVariantMethodPosition.PositionTotal1 != null)
                    row["RE-GP"] = jobVariantMethodPosition.PositionTotal1;

                m_tblAddOn1.Rows.Add(row);
            }

            // Per-group summary row using the same preference per item. Sum over nullable decimals
            // skips nulls. Example: totals of 30 (Total2) and 20 (Total1 only) give 50, and an
            // all-null group gives 0.
            row = m_tblAddOn1.NewRow();
            row["Haltung"] = m_txtSummary;
            row["RE-Menge"] = jobVariantMethodPositionGroup.Sum(t => (t.PositionQuantity2 == null ? t.PositionQuantity1 : t.PositionQuantity2));
            row["RE-GP"] = jobVariantMethodPositionGroup.Sum(t => (t.PositionTotal2 == null ? t.PositionTotal1 : t.PositionTotal2));

            m_tblAddOn1.Rows.Add(row);

            // Empty row separating one method group from the next.
            row = m_tblAddOn1.NewRow();
            m_tblAddOn1.Rows.Add(row);
        }

        // The overall total is summed from the filtered positions themselves, not from the summary
        // rows, so group totals are not counted twice.
        var rowSummary = m_tblAddOn1.NewRow();
        rowSummary["Haltung"] = m_txtOverallSummary;
        rowSummary["RE-GP"] = jobVariantMethodPositions.Sum(t => (t.PositionTotal2 == null ? t.PositionTotal1 : t.PositionTotal2));
        m_tblAddOn1.Rows.Add(rowSummary);



        // The table is bound only after all rows are added; the layout steps below need the bound
        // columns to exist.
        grdAddOn1.DataSource = m_tblAddOn1;
        grdAddOn1.DisplayLayout.Override.AutoResizeColumnWidthOptions = AutoResizeColumnWidthOptions.All;
        grdAddOn1.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
        grdAddOn1.Refresh();

        // Every header is first set to left and bold; the numeric columns below then switch their
        // header and cells to right alignment.
        foreach (UltraGridColumn col in grdAddOn1.DisplayLayout.Bands[0].Columns)
        {
            col.Header.Appearance.TextHAlign = HAlign.Left;
            col.Header.Appearance.FontData.Bold = DefaultableBoolean.True;
        }

        var colNo = grdAddOn1.DisplayLayout.Bands[0].Columns["Sanierungs-Nr"];
        colNo.CellAppearance.TextHAlign = HAlign.Right;
        colNo.Header.Appearance.TextHAlign = HAlign.Right;

        var colLength = grdAddOn1.DisplayLayout.Bands[0].Columns["Länge"];
        // Two decimals with group separators, as used for the length, distance, amount, price and
        // total columns.
        colLength.Format = "#,##0.00";
        colLength.CellAppearance.TextHAlign = HAlign.Right;
        colLength.Header.Appearance.TextHAlign = HAlign.Right;

        var colDN = grdAddOn1.DisplayLayout.Bands[0].Columns["DN"];
        // DN is shown without decimals.
        colDN.Format = "0";
        colDN.CellAppearance.TextHAlign = HAlign.Right;
        colDN.Header.Appearance.TextHAlign = HAlign.Right;

        var colStation = grdAddOn1.DisplayLayout.Bands[0].Columns["Stationierung"];
        colStation.Format = "#,##0.00";
        colStation.CellAppearance.TextHAlign = HAlign.Right;
        colStation.Header.Appearance.TextHAlign = HAlign.Right;

        var colAmount = grdAddOn1.DisplayLayout.Bands[0].Columns["RE-Menge"];
        colAmount.Format = "#,##0.00";
        colAmount.CellAppearance.TextHAlign = HAlign.Right;
        colAmount.Header.Appearance.TextHAlign = HAlign.Right;

        var colPrice = grdAddOn1.DisplayLayout.Bands[0].Columns["EP"];
        colPrice.Format = "#,##0.00";
        colPrice.CellAppearance.TextHAlign = HAlign.Right;
        colPrice.Header.Appearance.TextHAlign = HAlign.Right;

        var colAmount2 = grdAddOn1.DisplayLayout.Bands[0].Columns["RE-GP"];
        colAmount2.Format = "#,##0.00";
        colAmount2.CellAppearance.TextHAlign = HAlign.Right;
        colAmount2.Header.Appearance.TextHAlign = HAlign.Right;

        // Both columns stay in the table so each row still carries its object key and invoice
        // name, but the user does not see them.
        grdAddOn1.DisplayLayout.Bands[0].Columns["ObjectPrimaryKey"].Hidden = true;  
        grdAddOn1.DisplayLayout.Bands[0].Columns["Invoice"].Hidden = true;  

        // Only the visible captions are translated; the column keys used throughout the code stay
        // as they are.
        grdAddOn1.DisplayLayout.Bands[0].Columns["Sanierungs-Nr"].Header.Caption = Translation.Txt(CLASS_NAME, "GrdAddOn1Header1", "Object no");
        grdAddOn1.DisplayLayout.Bands[0].Columns["Strasse"].Header.Caption = Translation.Txt(CLASS_NAME, "GrdAddOn1Header2", "Street");
        grdAddOn1.DisplayLayout.Bands[0].Columns["Haltung"].Header.Caption = Translation.Txt(CLASS_NAME, "GrdAddOn1Header3", "Object");
        grdAddOn1.DisplayLayout.Bands[0].Columns["SchachtOben"].Header.Caption = Translation.Txt(CLASS_NAME, "GrdAddOn1Header4", "Upper node");
        grdAddOn1.DisplayLayout.Bands[0].Columns["SchachtUnten"].Header.Caption = Translation.Txt(CLASS_NAME, "GrdAddOn1Header5", "Lower node");
        grdAddOn1.DisplayLayout.Bands[0].Columns["Länge"].Header.Caption = Translation.Txt(CLASS_NAME, "GrdAddOn1Header6", "Object length");
        grdAddOn1.DisplayLayout.Bands[0].Columns["DN"].Header.Caption = Translation.Txt(CLASS_NAME, "GrdAddOn1Header7", "Diameter");
        grdAddOn1.DisplayLayout.Bands[0].Columns["Material"].Header.Caption = Translation.Txt(CLASS_NAME, "GrdAddOn1Header8", "Material");
        grdAddOn1.DisplayLayout.Bands[0].Columns["Stationierung"].Header.Caption = Translation.Txt(CLASS_NAME, "GrdAddOn1Header9", "Distance");
        grdAddOn1.DisplayLayout.Bands[0].Columns["Verfahren"].Header.Caption = Translation.Txt(CLASS_NAME, "GrdAddOn1Header10", "Process");
        grdAddOn1.DisplayLayout.Bands[0].Columns["RE-Menge"].Header.Caption = Translation.Txt(CLASS_NAME, "GrdAddOn1Header11", "Amount");
        grdAddOn1.DisplayLayout.Bands[0].Columns["ME"].Header.Caption = Translation.Txt(CLASS_NAME, "GrdAddOn1Header12", "Unit");
        grdAddOn1.DisplayLayout.Bands[0].Columns["EP"].Header.Caption = Translation.Txt(CLASS_NAME, "GrdAddOn1Header13", "Price");
        grdAddOn1.DisplayLayout.Bands[0].Columns["RE-GP"].Header.Caption = Translation.Txt(CLASS_NAME, "GrdAddOn1Header14", "Total");

        // A final resize runs after formats and captions change the width each cell needs.
        grdAddOn1.DisplayLayout.PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);
    }
    #endregion //Methods
}
