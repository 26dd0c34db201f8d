/*
 * Drives the report center dialog from set-up to finished preview. On load it builds the project's
 * print settings and the run's service, and fills the dialog. InitializeClass links each report
 * tree to its tab control, so that picking a report in a tree and picking its tab select each
 * other. The Print button fills and saves the settings, may ask for a destination, then starts the
 * background worker. The worker's PrintReports clears the run's collections, prints pages and
 * objects into them, and hands the merged preview path back as the result, which the completion
 * handler shows on the UI thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.Reporting.Base.Reports;
using TORLATIX.ValvaRia.Reporting.FormServices;
using TORLATIX.ValvaRia.Reporting.UI.Controls;

namespace TORLATIX.ValvaRia.Reporting.UI
{
    /// <summary>
    /// The report center's own state and run: the print settings of the current project, what one
    /// print run collects (printed objects, profiles, summaries, table of contents), the run itself
    /// on the background worker (report pages, then the objects, then the summaries, then the merge
    /// into one preview) and the dialog's handlers.
    /// </summary>
    public partial class ReportCenter
    {
        /// <summary>
        /// Class key passed to every Translation.Txt lookup below, so all of this dialog's texts
        /// share one key space.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Reporting.UI.ReportCenter";
        private const string SECTION_REPORT_PDF_SUBFOLDER = "Sections";
        private const string LATERAL_REPORT_PDF_SUBFOLDER = "Laterals";
        private const string NODE_REPORT_PDF_SUBFOLDER = "Nodes";
        /// <summary>
        /// These four keys are the explorer bar's group keys; ShowGroup compares them to decide
        /// which tab control is visible.
        /// </summary>
        private const string ValvaRiaReportsTabKey = "ValvaRiaReports";
        private const string ValvaRiaAnalystReportsTabKey = "ValvaRiaAnalystReports";
        private const string RehabReportsTabKey = "RehabReports";
        private const string SettingsTabKey = "Settings";

        /// <summary>
        /// Translated once, when the dialog object is constructed, because field initializers run
        /// before any constructor body.
        /// </summary>
        private readonly string m_statusPrinting = Translation.Txt(CLASS_NAME, "StatusPrinting", "Printing");
        private readonly string m_statusTemplateNotSpecified = Translation.Txt(CLASS_NAME, "StatusTemplateNotSpecified", "No report template specified");
        private readonly string m_statusTemplateNotFound = Translation.Txt(CLASS_NAME, "StatusTemplateNotFound", "Report template not found:");
        private readonly string m_informationNoInspection = Translation.Txt(CLASS_NAME, "InformationNoInspection", "No inspection");
        private readonly string m_lblSection = Translation.Txt(CLASS_NAME, "Section", "Section");
        private readonly string m_lblLateral = Translation.Txt(CLASS_NAME, "Lateral", "Lateral");
        private readonly string m_lblNode = Translation.Txt(CLASS_NAME, "Node", "Node");

        /// <summary>
        /// Null until ReportCenter_Load runs, so handlers that can fire earlier (date pickers,
        /// colour buttons) check it first.
        /// </summary>
        private PrintSettings m_printSettings;
        private ReportCenterService _service;
        private MediaRenamingFacade _renamingFacade;
        private bool m_isStatistics;
        /// <summary>
        /// Defaults to "SEC"; Load passes m_callFrom != "NOD" to VxPrintSettings.Setup, so any
        /// other value, including this default, gives true there.
        /// </summary>
        private string m_callFrom = "SEC";
        /// <summary>
        /// Objects handed in by the calling window; when null or empty, PrepareObjectsToPrint
        /// replaces the settings' objects with the project's.
        /// </summary>
        private List<MainObjectID> XmlObjectIDList;
        /// <summary>
        /// Set only by ChooseDestination: m_File in per-print-job mode, m_Folder in both modes,
        /// where it also seeds the next dialog's starting place.
        /// </summary>
        private string m_File = string.Empty;
        private string m_Folder = string.Empty;

        // what one print run collects
        private List<Base.Reports.ContentPageItem> m_contentItemList = new List<Base.Reports.ContentPageItem>();
        /// <summary>
        /// Keyed by object primary key; SectionTraverseGraph records each printed object here and
        /// ReportCenterService.SkipPrintingSection reads these lists, so an object reached twice in
        /// one run is printed once.
        /// </summary>
        private ConcurrentDictionary<Guid, int> m_printedSectionList = new ConcurrentDictionary<Guid, int>();
        private ConcurrentDictionary<Guid, int> m_printedLateralList = new ConcurrentDictionary<Guid, int>();
        private ConcurrentDictionary<Guid, int> m_printedNodeList = new ConcurrentDictionary<Guid, int>();
        /// <summary>
        /// Like the three lists above, a ConcurrentDictionary that is only emptied by
        /// ResetPrintRun, so it holds exactly what the current run put into it.
        /// </summary>
        private ConcurrentDictionary<Guid, int> m_summaryObjectList = new ConcurrentDictionary<Guid, int>();
        private List<SectionProfile> m_sectionProfileList = new List<SectionProfile>();
        private List<SectionProfile> m_lateralProfileList = new List<SectionProfile>();
        private List<NodeProfile> m_nodeProfileList = new List<NodeProfile>();
        private List<SECINSP> m_inspections = new List<SECINSP>();
        private List<SECTION> m_sections = new List<SECTION>();
        private List<UseInspections> m_sectionUseInspections = new List<UseInspections>();
        private List<UseInspections> m_lateralUseInspections = new List<UseInspections>();
        /// <summary>
        /// Replaced, not cleared, at each run start, so totals never carry over from an earlier
        /// run.
        /// </summary>
        private SectionSummaryValues m_sectionSummaryValues = new SectionSummaryValues();
        /// <summary>
        /// The three ReportObjectAndInspection fields are passed to the summary, profile, legend
        /// and work order steps after all objects are printed, and are reset per run.
        /// </summary>
        private ReportObjectAndInspection m_firstObjectAndInspectionSection = new ReportObjectAndInspection();
        private ReportObjectAndInspection m_firstObjectAndInspectionLateral = new ReportObjectAndInspection();
        private ReportObjectAndInspection m_firstObjectAndInspectionNode = new ReportObjectAndInspection();

        /// <summary>The print settings of the current project, for the objects the dialog was opened on.</summary>
        public PrintSettings PrintSettings => m_printSettings;

        #region set-up

        /// <summary>
        /// Joins each report tree to its tab control: a tree node and a tab page stand for the
        /// same report when their tags name it (the older short tags "S", "SP", "LegendS" ... as
        /// well, and a page without a tag by its name); a report with a tab page and no node gets
        /// one. Wires the print worker.
        /// </summary>
        private void InitializeClass()
        {
            // The settings tree is joined like the report trees, so its pages can be selected from
            // the tree as well.
            JoinTreeAndTabs(newtreeValvaRia, uTabValvaRia);
            JoinTreeAndTabs(newtreeValvaRiaAnalyst, uTabValvaRiaAnalyst);
            JoinTreeAndTabs(newtreeValvaRiaRehabReports, uTabRehabReport);
            JoinTreeAndTabs(newtreeValvaRiaReportSettings, uTabReportSettings);

            // Progress and cancellation must be switched on before RunWorkerAsync; otherwise
            // ReportProgress and CancelAsync throw InvalidOperationException.
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;
            backgroundWorker1.DoWork += backgroundWorker1_DoWork;
            backgroundWorker1.ProgressChanged += backgroundWorker1_ProgressChanged;
            backgroundWorker1.RunWorkerCompleted += backgroundWorker1_RunWorkerCompleted;
        }

        /// <summary>
        /// Maps old tag strings and tag-less page names to report types. "NP" and "NI" both map to
        /// NodePictures, so either spelling selects the same tab.
        /// </summary>
        private static readonly Dictionary<string, ReportTypeTag> s_shortTags = new Dictionary<string, ReportTypeTag>
        {
            { "LegendS", ReportTypeTag.LegendSection }, { "LegendN", ReportTypeTag.LegendNode }, { "LegendL", ReportTypeTag.LegendLateral },
            { "ProfileS", ReportTypeTag.ProfileSection }, { "ProfileL", ReportTypeTag.ProfileLateral },
            { "SummaryS", ReportTypeTag.SummarySection }, { "SummaryL", ReportTypeTag.SummaryLateral },
            { "S", ReportTypeTag.SectionInspection }, { "SP", ReportTypeTag.SectionPictures }, { "SD", ReportTypeTag.SectionDrawings },
            { "Inclination", ReportTypeTag.SectionInclination }, { "Deformation", ReportTypeTag.SectionDeformation },
            { "Temperature", ReportTypeTag.SectionTemperature }, { "3D", ReportTypeTag.Section3D }, { "ZProfile", ReportTypeTag.SectionZProfile },
            { "N", ReportTypeTag.NodeInspection }, { "NP", ReportTypeTag.NodePictures }, { "NI", ReportTypeTag.NodePictures }, { "ND", ReportTypeTag.NodeDrawings },
            { "L", ReportTypeTag.LateralInspection }, { "LP", ReportTypeTag.LateralPictures }, { "LD", ReportTypeTag.LateralDrawings },
            { "StrInfiltration", ReportTypeTag.StatInfiltration },
            // the pages without a tag, by their page's name
            { "ProfileReportNode", ReportTypeTag.ProfileNode }, { "ProjectSummary", ReportTypeTag.SummaryProject },
            { "CleaningSummary", ReportTypeTag.SummaryCleaning }, { "CleverScan", ReportTypeTag.UnfoldedView },
            { "GlobalSettings", ReportTypeTag.SettingsGeneral }, { "SettingsDocRenaming", ReportTypeTag.SettingsRenaming },
        };

        /// <summary>
        /// Resolution order: an existing ReportTypeTag is returned as is; a null, empty or
        /// non-string tag gives null; then the short-tag table; last, Enum.TryParse on the enum
        /// names. For example, "SP" gives SectionPictures from the table, while "SectionPictures"
        /// gets there through Enum.TryParse.
        /// </summary>
        private static ReportTypeTag? ToReportTypeTag(object tag)
        {
            if (tag is ReportTypeTag t) return t;
            var s = tag as string;
            if (string.IsNullOrEmpty(s)) return null;
            if (s_shortTags.TryGetValue(s, out t)) return t;
            // Enum.TryParse also accepts numeric strings, so a tag such as "3" parses to the
            // member with that value even if no name matches.
            return Enum.TryParse(s, out t) ? t : (ReportTypeTag?)null;
        }

        private void JoinTreeAndTabs(NewTreeView tree, UltraTabControl tabs)
        {
            // Node tags that convert are replaced by the enum value; others are kept unchanged, so
            // ShowTab later resolves them with no table lookup.
            foreach (var node in tree.AllNodes())
                node.Tag = ToReportTypeTag(node.Tag) ?? node.Tag;
            foreach (UltraTab tab in tabs.Tabs)
            {
                // Falls back to the page name with "uTabPage" removed, e.g.
                // "uTabPageProjectSummary" becomes "ProjectSummary" and resolves to
                // SummaryProject; a null TabPage makes the whole expression null and the tab is
                // skipped.
                var tag = ToReportTypeTag(tab.Tag) ?? ToReportTypeTag(tab.TabPage?.Name.Replace("uTabPage", ""));
                if (tag == null) continue;
                // The map is shared by all four tab controls; if two tabs resolve to the same tag,
                // the later one wins.
                m_treeNode2Tabpage[tag.Value] = tab;
                // A report that has a tab but no tree node gets a node appended at the end of the
                // tree's top level, its text indented by two spaces to match the others.
                if (tree[tag.Value] == null)
                    tree.Nodes.Add(new TreeNode("  " + tab.Text) { Tag = tag.Value });
            }
        }

        private void InitializeToolTip()
        {
            // Runs over all four trees, including nodes that JoinTreeAndTabs added, provided it is
            // called after it.
            foreach (var tree in new[] { newtreeValvaRia, newtreeValvaRiaAnalyst, newtreeValvaRiaRehabReports, newtreeValvaRiaReportSettings })
            {
                tree.ShowNodeToolTips = true;
                // The tooltip is the trimmed node text, so the leading spaces of the indented node
                // labels are dropped.
                foreach (var node in tree.AllNodes())
                    node.ToolTipText = node.Text.Trim();
            }
        }

        /// <summary>The observation colour buttons carry the colouring they choose.</summary>
        private void SetObservationColorsTag()
        {
            // SetObservationColors reads these tags; a radio button without one is ignored, so
            // this must run before any of these buttons can become checked.
            optObservationColorsNoColorSectionInspection.Tag = ObservationColors.NoColors;
            optObservationColorsGradedColorsSectionInspection.Tag = ObservationColors.GradedColors;
            optObservationColorsCategoryColorsSectionInspection.Tag = ObservationColors.CategoryColors;
            optObservationColorsNoColorNodeInspection.Tag = ObservationColors.NoColors;
            optObservationColorsGradedColorsNodeInspection.Tag = ObservationColors.GradedColors;
            optObservationColorsCategoryColorsNodeInspection.Tag = ObservationColors.CategoryColors;
            optObservationColorsNoColorLateralInspection.Tag = ObservationColors.NoColors;
            optObservationColorsGradedColorsLateralInspection.Tag = ObservationColors.GradedColors;
            optObservationColorsCategoryColorsLateralInspection.Tag = ObservationColors.CategoryColors;
        }

        /// <summary>
        /// Sets up the print settings of the current project for the objects of the calling
        /// window (all objects when none were handed in), the service of the run and the dialog.
        /// </summary>
        private void ReportCenter_Load(object sender, EventArgs e)
        {
            // The settings are built for the objects and caller the dialog was opened with, then
            // completed by Setup for the same project.
            var project = WCProject.CurrentProject;
            m_printSettings = new VxPrintSettings(XmlObjectIDList, m_callFrom, project);
            m_printSettings = VxPrintSettings.Setup(m_printSettings, m_callFrom != "NOD", Guid.Empty, project);
            // UseRowNumberNotSortOrder is a member not shown in this part of the class; it decides
            // whether the print range counts row numbers.
            m_printSettings.PrintRangeUseRowNumber = UseRowNumberNotSortOrder;
            // The service is created and given the settings before the dialog is filled, so the
            // allow* checks below have settings to work on.
            _service = new ReportCenterService(ValvaRiaCommon.Application.Environment.CurrentLicense);
            _service.SetPrintSettings(m_printSettings);
            _service.SetRenamingFacade(renamingFacade);
            FillDialogFromPrintSettings();

            // the statistics function opens on the analyst reports
            if (m_isStatistics)
                explorerbarReport.SelectedGroup = explorerbarReport.Groups[ValvaRiaAnalystReportsTabKey];
            // With no selected group, the standard reports group is shown.
            ShowGroup(explorerbarReport.SelectedGroup?.Key ?? ValvaRiaReportsTabKey);
            UpdateStateUI();
        }

        /// <summary>The objects to print: those handed in, else every (visible) object of the project.</summary>
        private void PrepareObjectsToPrint()
        {
            // The settings' object list is recomputed when nothing was handed in or when "print
            // all without filter" is set; otherwise the handed-in objects stay.
            if (XmlObjectIDList == null || XmlObjectIDList.Count == 0 || m_printSettings.OptGeneral.PrintAllWithoutFilter)
                m_printSettings.MainObjectIDs = ReportCenterHelper.PrepareObjectIds(m_printSettings).ToList();
        }

        #endregion

        #region the print run

        private void ResetPrintRun()
        {
            // Everything a run collects is emptied, static report state included (ProjectSummary,
            // StatisticsInfiltration, ReportInformation), so a second print from the same dialog
            // starts from nothing.
            m_contentItemList.Clear();
            m_printedSectionList.Clear();
            m_printedLateralList.Clear();
            m_printedNodeList.Clear();
            m_summaryObjectList.Clear();
            m_sectionProfileList.Clear();
            m_lateralProfileList.Clear();
            m_nodeProfileList.Clear();
            m_inspections.Clear();
            m_sections.Clear();
            m_sectionUseInspections.Clear();
            m_lateralUseInspections.Clear();
            m_sectionSummaryValues = new SectionSummaryValues();
            m_firstObjectAndInspectionSection = new ReportObjectAndInspection();
            m_firstObjectAndInspectionLateral = new ReportObjectAndInspection();
            m_firstObjectAndInspectionNode = new ReportObjectAndInspection();
            ProjectSummary.init();
            StatisticsInfiltration.init();
            ReportInformation.Clear();
            // The created-report count and the cover and preview file lists are also kept in the
            // settings, so they are reset here.
            m_printSettings.NumberOfReportsCreated = 0;
            m_printSettings.CoverFilesList.Clear();
            m_printSettings.PreviewFilesList.Clear();
        }

        /// <summary>
        /// One print run: the project's pages, the reports of each chosen section, lateral and
        /// node (with their connected objects as the options say), the summaries, profiles and
        /// legends over what was printed, the work order reports, the table of contents, and the
        /// merge of all pages into one preview (e.Result).
        /// </summary>
        internal void PrintReports(BackgroundWorker worker, DoWorkEventArgs e)
        {
            ResetPrintRun();
            // GetIdsToPrint gives one mixed list; it is split by object type and each type keeps
            // its list order.
            var ids = m_printSettings.GetIdsToPrint().ToList();
            var sections = ids.Where(i => i.ObjectType == MainObjectType.Section).ToList();
            var laterals = ids.Where(i => i.ObjectType == MainObjectType.Lateral).ToList();
            var nodes = ids.Where(i => i.ObjectType == MainObjectType.Node).ToList();
            // Progress budget: five page steps of 1, then 40 for sections, 15 for laterals and 20
            // for nodes, then 1 per later step. The object stages take progress by value, so the
            // fixed += keeps later steps at the same position even when a stage prints nothing.
            int progress = 0;

            Print_CoverPage(worker, e, ref progress, 1);
            Print_Disclaimer(worker, e, ref progress, 1);
            Print_ProjectInformation(worker, e, ref progress, 1);
            Print_ProjectPictures(worker, e, ref progress, 1);
            Print_ScoringSummary(worker, e, ref progress, 1);

            // Sections are walked with traverse set and an empty GuidFilter, so each section's
            // laterals follow it directly.
            if (m_printSettings.OptSection_One_Selected)
                SectionTraverseGraph(worker, e, progress, 40, sections, MainObjectType.Section, new ReportCenterService.GuidFilter(), true);
            // Added even when no section report is selected, so the lateral and node stages keep
            // their place on the bar.
            progress += 40;
            ReportsFromLateralTab(worker, e, progress, 15, laterals, 0);
            progress += 15;
            NodeReports(worker, e, progress, 20, nodes);
            progress += 20;
            // Cancellation is noticed in SectionTraverseGraph through CancellationPending;
            // returning here with e.Cancel set makes the worker report the run as cancelled.
            if (e.Cancel) return;

            // The summary, profile and legend steps run only after all objects, because they read
            // the lists and first-object records the object stages filled.
            Print_SectionSummary(worker, e, m_sectionUseInspections, m_firstObjectAndInspectionSection, ref progress, 1);
            Print_LateralSummary(worker, e, m_lateralUseInspections, m_firstObjectAndInspectionLateral, ref progress, 1);
            Print_ProjectSummary(worker, e, m_firstObjectAndInspectionSection, ref progress, 1);
            Print_CleaningSummary(worker, e, m_firstObjectAndInspectionSection, ref progress, 1);
            Print_ProjectSummaryPerVariant(worker, e, ref progress, 1);
            Print_ProfileSection(worker, e, m_firstObjectAndInspectionSection, m_sectionProfileList, ref progress, 1);
            Print_ProfileLateral(worker, e, m_firstObjectAndInspectionLateral, m_lateralProfileList, ref progress, 1);
            Print_ProfileNode(worker, e, m_firstObjectAndInspectionNode, m_nodeProfileList, ref progress, 1);
            Print_LegendOfClassificationSection(worker, e, m_firstObjectAndInspectionSection, ref progress, 1);
            Print_LegendOfClassificationLateral(worker, e, m_firstObjectAndInspectionLateral, ref progress, 1);
            Print_LegendOfClassificationNode(worker, e, m_firstObjectAndInspectionNode, ref progress, 1);
            // Infiltration statistics go through the generic Print_Report with a factory that
            // builds a StatisticsInfiltration report from a file argument.
            Print_Report(m_printSettings.OptStatisticsInfiltration.Selected, true, worker, e,
                m_printSettings.OptStatisticsInfiltration.ReportFile, f => new StatisticsInfiltration(f),
                ref progress, 1, m_statusPrinting, m_printSettings.ReportTitle_StatInfiltration);
            Print_OverviewWorkOrder(worker, e, m_firstObjectAndInspectionSection, ref progress, 1);
            Print_SummaryPerMethodWorkOrder(worker, e, m_firstObjectAndInspectionSection, ref progress, 1);
            // The table of contents comes last among the pages, after every other step has added
            // its items.
            Print_TOC(worker, e, ref progress, 1);
            if (e.Cancel) return;

            // The merged preview's path becomes the worker's result, which RunWorkerCompleted
            // reads as a string.
            e.Result = m_printSettings.MergePreviewFiles(worker, e);
        }

        /// <summary>
        /// Prints the given sections or laterals in order, each followed by the laterals that hang
        /// on it when traverse is set (depth first, as the pipe network branches). Only objects the
        /// filter allows are printed; the others are passed through to reach their laterals.
        /// An object printed before in this run is printed once.
        /// </summary>
        private void SectionTraverseGraph(BackgroundWorker worker, DoWorkEventArgs e, int progress, int interval,
            List<MainObjectID> ids, MainObjectType sectionType, ReportCenterService.GuidFilter filter, bool traverse = false)
        {
            // Returning on an empty list also avoids the division by ids.Count below.
            if (ids.Count == 0) return;
            float fProgress = progress;
            // Each object gets an equal share of the interval, e.g. 40 over 8 sections is 5.0
            // each, so the bar moves 40→45→50…; the float keeps fractions, e.g. 40/3, from being
            // lost before the int cast.
            float fInterval = (float)interval / ids.Count;
            int num = 0;
            foreach (var id in ids)
            {
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                num++;
                SECTION section = PrintingQueriesHelper.GetSectionByPK(id.ID, m_printSettings);
                // A missing section, one the filter refuses, or one the service says to skip
                // (already printed in this run) is not printed.
                if (section != null && filter.isAllowed(section.OBJ_PK)
                    && !ReportCenterService.SkipPrintingSection(sectionType, true, section.OBJ_PK, m_printedSectionList, m_printedLateralList))
                {
                    // progress is cast from the running float; num is the 1-based position within
                    // this list, not within the whole run.
                    SectionReports(worker, e, section, sectionType, (int)fProgress, num, null);
                    if (sectionType == MainObjectType.Section)
                        m_printedSectionList.AddWithSequenceNumber(section.OBJ_PK);
                    else
                        m_printedLateralList.AddWithSequenceNumber(section.OBJ_PK);
                }
                // Laterals are looked up even when the object itself was skipped, so laterals of a
                // filtered or already printed section are still reached.
                if (section != null && traverse)
                {
                    var laterals = PrintingQueriesHelper.QuerySecLateralIDs(section.OBJ_PK, m_printSettings)
                        .Select(pk => new MainObjectID { ID = pk }).ToList();
                    // Recursion with interval 0: laterals do not move the bar, so the parent's
                    // share covers them. Laterals are traversed too, so deeper laterals follow
                    // depth first.
                    SectionTraverseGraph(worker, e, (int)fProgress, 0, laterals, MainObjectType.Lateral, filter, true);
                }
                fProgress += fInterval;
                GarbageCollect(worker, (int)fProgress);
            }
        }

        private void GarbageCollect(BackgroundWorker worker, int progress)
        {
            // Forces a full collection and waits for finalizers after every top-level and nested
            // object.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        private bool allowSummaryProject() => _service.AllowSummaryProject();

        private bool allowScoringSummary() => _service.AllowScoringSummary();

        private bool allowCleaningSummary() => _service.AllowCleaningSummary();

        private bool IsWorkOrderReportPrinted() => _service.IsWorkOrderReportPrinted();

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            PrintReports((BackgroundWorker)sender, e);
        }

        /// <summary>
        /// Runs on the UI thread, where BackgroundWorker raises ProgressChanged in a WinForms app,
        /// so the controls can be set here.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Clamped to the bar's range, e.g. 120 against a maximum of 100 shows 100, because
            // ProgressBar.Value throws outside Minimum..Maximum and the budget above can pass 100.
            toolStripProgressBar1.Value = Math.Max(toolStripProgressBar1.Minimum, Math.Min(toolStripProgressBar1.Maximum, e.ProgressPercentage));
            // Only a string user state replaces the status text; other states leave the old text.
            if (e.UserState is string text)
                toolStripStatusLabel1.Text = text;
        }

        /// <summary>Shows the merged preview when one was asked for, and what the run had to say.</summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The UI is restored first, so an error or cancel still leaves the Print button
            // usable.
            UseWaitCursor = false;
            btnPrint.Enabled = true;
            toolStripProgressBar1.Value = 0;
            // Error and cancel are handled before e.Result is read, because
            // RunWorkerCompletedEventArgs.Result throws in both cases.
            if (e.Error != null)
            {
                m_printSettings.HandleErrorBox("PrintError", e.Error.Message, e.Error);
                return;
            }
            if (e.Cancelled) return;
            // Stored even when no preview is to be shown, so the settings keep the last merged
            // file.
            m_printSettings.FinalPreviewFile = e.Result as string;
            // Messages collected during the run in ReportInformation are shown before the preview
            // opens.
            if (ReportInformation.hasInformation())
                new ReportInformation().ShowDialog(this);
            if (m_printSettings.OptGeneral.CreatePreview && !string.IsNullOrEmpty(m_printSettings.FinalPreviewFile))
            {
                using (var preview = new ReportPreview(m_printSettings.FinalPreviewFile, m_printSettings))
                    preview.ShowDialog(this);
            }
        }

        #endregion

        #region handlers

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Guards against a second run while one is going; RunWorkerAsync throws when the
            // worker is busy.
            if (backgroundWorker1.IsBusy) return;
            FillPrintSettingsAndSave();
            // A destination is asked for only when a document is made and either asking is forced
            // or no output folder is set.
            if (m_printSettings.OptGeneral.CreateDocument && (m_printSettings.OptGeneral.AlwaysAskForLocation || string.IsNullOrEmpty(m_printSettings.OptGeneral.OutputFolderPath)))
            {
                // Closing the file or folder dialog without OK ends the click with no run started.
                if (!ChooseDestination()) return;
                // Called again after a destination was chosen, so the settings saved before the
                // run are those after that choice.
                FillPrintSettingsAndSave();
            }
            // Runs after the settings are filled, because it reads
            // OptGeneral.PrintAllWithoutFilter.
            PrepareObjectsToPrint();
            // Disabled here and re-enabled only by RunWorkerCompleted; UpdateStateUI keeps it
            // disabled too while IsBusy is true.
            btnPrint.Enabled = false;
            UseWaitCursor = true;
            backgroundWorker1.RunWorkerAsync();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // CancelAsync only sets CancellationPending; the run stops at its next check, and
            // RunWorkerCompleted still follows.
            if (backgroundWorker1.IsBusy)
                backgroundWorker1.CancelAsync();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // The dialog closes at once without waiting for the worker to finish its current
            // object.
            if (backgroundWorker1.IsBusy) backgroundWorker1.CancelAsync();
            Close();
        }

        /// <summary>A file for a document per job, a folder for documents per object or inspection.</summary>
        private bool ChooseDestination()
        {
            // In per-print-job mode a single PDF file is chosen; in the other output modes a
            // folder.
            if (optOutputPerPrintjob.Checked)
            {
                saveFileDialog.Filter = "PDF|*.pdf";
                // Starts in the last chosen folder, else the service's default destination for the
                // project.
                saveFileDialog.InitialDirectory = string.IsNullOrEmpty(m_Folder) ? _service.DefaultProjectReportDestination() : m_Folder;
                if (saveFileDialog.ShowDialog(this) != DialogResult.OK) return false;
                m_File = saveFileDialog.FileName;
                // The file's folder is remembered so the next choice, of either kind, starts
                // there.
                m_Folder = Path.GetDirectoryName(m_File);
            }
            else
            {
                folderBrowserDialog.SelectedPath = string.IsNullOrEmpty(m_Folder) ? _service.DefaultProjectReportDestination() : m_Folder;
                if (folderBrowserDialog.ShowDialog(this) != DialogResult.OK) return false;
                // In folder mode m_File keeps whatever an earlier per-job choice set.
                m_Folder = folderBrowserDialog.SelectedPath;
            }
            return true;
        }

        private void btnDestination_Click(object sender, EventArgs e)
        {
            // The result is not used; a cancelled dialog leaves the earlier choice in place.
            ChooseDestination();
        }

        private void btnDesignReport_Click(object sender, EventArgs e)
        {
            // The design dialog gets the same objects and caller as this dialog.
            using (var design = new ReportDesign(m_printSettings.MainObjectIDs, m_callFrom))
                design.ShowDialog(this);
        }

        private void btnInformation_Click(object sender, EventArgs e)
        {
            new ReportInformation().ShowDialog(this);
        }

        private void btnCustomCoverPageLogo_Click(object sender, EventArgs e)
        {
            using (var form = new CustomCoverPageForm())
                form.ShowDialog(this);
        }

        private void btnDetailsFixedClassesMode_Click(object sender, EventArgs e)
        {
            using (var dialog = new InclinationClassDialog())
                dialog.ShowDialog(this);
        }

        private void btnSetToday_Click(object sender, EventArgs e)
        {
            datePickerEnd.Value = DateTime.Today;
        }

        private void datePickerStart_ValueChanged(object sender, EventArgs e)
        {
            // The end date is never compared with the start date here, so an end before the start
            // is passed on as it is.
            if (m_printSettings != null && cbxDateFilter.Checked) m_printSettings.DateInspectionStart = datePickerStart.Value.Date;
        }

        private void datePickerEnd_ValueChanged(object sender, EventArgs e)
        {
            if (m_printSettings != null && cbxDateFilter.Checked) m_printSettings.DateInspectionEnd = datePickerEnd.Value.Date;
        }

        /// <summary>Without the date filter every inspection date is in range.</summary>
        private void cbxDateFilter_CheckedChanged(object sender, EventArgs e)
        {
            if (m_printSettings != null)
            {
                // With the filter off the range is 1900-01-01 to 2099-12-31, so every inspection
                // date falls inside it; with it on, only the date part of the pickers is used.
                m_printSettings.DateInspectionStart = cbxDateFilter.Checked ? datePickerStart.Value.Date : new DateTime(1900, 1, 1);
                m_printSettings.DateInspectionEnd = cbxDateFilter.Checked ? datePickerEnd.Value.Date : new DateTime(2099, 12, 31);
            }
            UpdateStateUI();
        }

        private void SetObservationColors(object sender, Action<ObservationColors> set)
        {
            // CheckedChanged fires for the button being unchecked too; only the newly checked
            // button, carrying its tag from SetObservationColorsTag, writes a value.
            if (m_printSettings != null && sender is RadioButton rb && rb.Checked && rb.Tag is ObservationColors colors)
                set(colors);
        }

        private void optObservationColorsSectionInspection_CheckedChanged(object sender, EventArgs e) => SetObservationColors(sender, c => m_printSettings.OptSectionInspection.ObservationColors = c);

        private void optObservationColorsLateralInspection_CheckedChanged(object sender, EventArgs e) => SetObservationColors(sender, c => m_printSettings.OptLateralInspection.ObservationColors = c);

        /// <summary>
        /// The node setting is called PrintObservationColors, unlike the section and lateral
        /// ObservationColors.
        /// </summary>
        private void optObservationColorsNodeInspection_CheckedChanged(object sender, EventArgs e) => SetObservationColors(sender, c => m_printSettings.OptNodeInspection.PrintObservationColors = c);

        private void CheckedChanged_UpdateStateUI(object sender, EventArgs e) => UpdateStateUI();

        private void optPrint_CheckedChanged(object sender, EventArgs e) => UpdateStateUI();

        private void outputOption_CheckedChanged(object sender, EventArgs e) => UpdateStateUI();

        private void chkWatermark_CheckedChanged(object sender, EventArgs e) => UpdateStateUI();

        private void chkExecuteDocumentRenaming_CheckedChanged(object sender, EventArgs e) => UpdateStateUI();

        private void chkBoxShowDateAndTimeFields_CheckedChanged(object sender, EventArgs e) => UpdateStateUI();

        private void cbShowInspectionsStatusInTitle_CheckedChanged(object sender, EventArgs e) => UpdateStateUI();

        private void checkBoxShowGrid_CheckedChanged(object sender, EventArgs e) => UpdateStateUI();

        private void chkDetailsShowRulerSectionScanEx_CheckedChanged(object sender, EventArgs e) => UpdateStateUI();

        private void chkDetailsInspectionSummaryProjectSummary_CheckedChanged(object sender, EventArgs e) => UpdateStateUI();

        private void chkDetailsInspectionSummaryCleaningSummary_CheckedChanged(object sender, EventArgs e) => UpdateStateUI();

        private void optDetailsModeInclination_CheckedChanged(object sender, EventArgs e) => UpdateStateUI();

        private void optDetailsModeLateralInclination_CheckedChanged(object sender, EventArgs e) => UpdateStateUI();

        private void optLayoutListSectionInspection_CheckedChanged(object sender, EventArgs e) => UpdateStateUI();

        private void optLayoutListLateralInspection_CheckedChanged(object sender, EventArgs e) => UpdateStateUI();

        private void chkWorkorderVariantSecIns_Clicked(object sender, EventArgs e) => UpdateStateUI();

        private void chkWorkorderVariantLatIns_Clicked(object sender, EventArgs e) => UpdateStateUI();

        private void chkWorkorderInvariantNodIns_Clicked(object sender, EventArgs e) => UpdateStateUI();

        private void cmbReportFileSectionInsp_SelectedIndexChanged(object sender, EventArgs e) => UpdateStateUI();

        private void cmbReportFileSectionInspPictures_SelectedIndexChanged(object sender, EventArgs e) => UpdateStateUI();

        private void cmbReportFileSummarySection_SelectedIndexChanged(object sender, EventArgs e) => UpdateStateUI();

        private void cmbReportFileNodeInsp_SelectedIndexChanged(object sender, EventArgs e) => UpdateStateUI();

        private void newtreeValvaRia_AfterCheck(object sender, TreeViewEventArgs e) => UpdateStateUI();

        /// <summary>What a control offers follows the choices it depends on.</summary>
        private void UpdateStateUI()
        {
            tbxRange.Enabled = optPrintRange.Checked;
            // The date pickers and the today button follow the date filter box.
            datePickerStart.Enabled = datePickerEnd.Enabled = btnSetToday.Enabled = cbxDateFilter.Checked;
            textBoxWatermark.Enabled = chkWatermark.Checked;
            // All output choices, including the destination button, are usable only when a
            // document is created.
            optPdf.Enabled = optOutputPerPrintjob.Enabled = optOutputPerObject.Enabled = optOutputPerInspection.Enabled
                = cbxAllInOneFolder.Enabled = chkAlwaysAskForLocation.Enabled = btnDestination.Enabled = cbxCreateDocument.Checked;
            comboBoxFixedScales.Enabled = optDetailsModeFixedInclination.Checked;
            comboBoxFixedScalesLateralInclination.Enabled = optDetailsModeFixedLateralInclination.Checked;
            cmbWOVariantSectionInspection.Enabled = chkWorkorderVariantSecIns.Checked;
            cmbWOVariantLateralInspection.Enabled = chkWorkorderVariantLatIns.Checked;
            numericGridSizeSectionScanEx.Enabled = numericGridOpacitySectionScanEx.Enabled = chkDetailsShowGridSectionScanEx.Checked;
            // Print needs an idle worker and at least one checked node in the three report trees;
            // checked nodes in the settings tree do not count.
            btnPrint.Enabled = !backgroundWorker1.IsBusy
                && new[] { newtreeValvaRia, newtreeValvaRiaAnalyst, newtreeValvaRiaRehabReports }.Any(t => t.AllNodes().Any(n => n.Checked));
        }

        private void ShowTab(TreeViewEventArgs e, UltraTabControl tabs)
        {
            var tag = ToReportTypeTag(e.Node?.Tag);
            // The tab is selected only if it belongs to the given control, because the map holds
            // tabs of all four controls and a tag could resolve in another one.
            if (tag != null && m_treeNode2Tabpage.TryGetValue(tag.Value, out var tab) && tab.TabControl == tabs)
                tabs.SelectedTab = tab;
        }

        private void newtreeValvaRia_AfterSelect(object sender, TreeViewEventArgs e) => ShowTab(e, uTabValvaRia);

        private void newtreeValvaRiaAnalyst_AfterSelect(object sender, TreeViewEventArgs e) => ShowTab(e, uTabValvaRiaAnalyst);

        private void newtreeValvaRiaRehabReports_AfterSelect(object sender, TreeViewEventArgs e) => ShowTab(e, uTabRehabReport);

        private void newtreeValvaRiaReportSettings_AfterSelect(object sender, TreeViewEventArgs e) => ShowTab(e, uTabReportSettings);

        /// <summary>A tab chosen on the page selects its report in the tree.</summary>
        private void SelectNode(NewTreeView tree, SelectedTabChangedEventArgs e)
        {
            var tag = ToReportTypeTag(e.Tab?.Tag);
            // The check against the current node stops the loop of a tab selecting a node that
            // selects the tab again.
            if (tag != null && tree[tag.Value] is TreeNode node && tree.SelectedNode != node)
                tree.SelectedNode = node;
        }

        private void uTabValvaRia_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e) => SelectNode(newtreeValvaRia, e);

        private void uTabValvaRiaAnalyst_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e) => SelectNode(newtreeValvaRiaAnalyst, e);

        private void uTabRehabReport_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e) => SelectNode(newtreeValvaRiaRehabReports, e);

        private void uTabReportSettings_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e) => SelectNode(newtreeValvaRiaReportSettings, e);

        /// <summary>Each group of the explorer bar shows its own reports' pages.</summary>
        private void ShowGroup(string key)
        {
            // Exactly one tab control is visible for a known key; an unknown key hides all four.
            uTabValvaRia.Visible = key == ValvaRiaReportsTabKey;
            uTabValvaRiaAnalyst.Visible = key == ValvaRiaAnalystReportsTabKey;
            uTabRehabReport.Visible = key == RehabReportsTabKey;
            uTabReportSettings.Visible = key == SettingsTabKey;
        }

        private void explorerbarReport_GroupClick(object sender, Infragistics.Win.UltraWinExplorerBar.GroupEventArgs e) => ShowGroup(e.Group.Key);

        /// <summary>The settings button opens the report settings.</summary>
        private void btnPrintingSettings_Click(object sender, EventArgs e)
        {
            // Selecting the group and showing it are both done in code, so the settings pages
            // appear.
            explorerbarReport.SelectedGroup = explorerbarReport.Groups[SettingsTabKey];
            ShowGroup(SettingsTabKey);
        }

        /// <summary>The manholes' settings are the node inspection's page.</summary>
        private void btnOpenManholesSettings_Click(object sender, EventArgs e)
        {
            // Selecting the node raises AfterSelect, whose ShowTab brings up the node inspection
            // tab; if the tree has no such node, the indexer's result is what gets assigned.
            newtreeValvaRia.SelectedNode = newtreeValvaRia[ReportTypeTag.NodeInspection];
        }

        // The web reporting button is hidden (Visible = false) and the section and lateral type
        // colour buttons have no setting to write in this version; the TOC page draws nothing
        // of its own.
        private void btnWebReporting_Click(object sender, EventArgs e) { }

        private void btnSetSectionTypeColor_Click(object sender, EventArgs e) { }

        private void btnSetLateralTypeColor_Click(object sender, EventArgs e) { }

        private void uTabPageTOC_Paint(object sender, PaintEventArgs e) { }

        #endregion
    }
}
