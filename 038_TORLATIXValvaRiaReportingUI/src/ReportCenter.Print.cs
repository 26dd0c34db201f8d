/*
 * Prints one node's inspections and runs the report steps of a print job on a BackgroundWorker.
 * PrintNodeInspections loads and filters a node's inspections. For each one that passes the date
 * and read-only checks, it feeds the profile list and the infiltration statistics, runs the
 * per-inspection sub-reports and can merge one PDF per inspection. Print_Report is the shared path
 * for the single reports. It checks for cancellation, advances the shared ref progress counter,
 * checks the template name, generates the report, counts it and can add a table-of-contents entry.
 * Most Print_X methods only bind a settings option, a template file, a report factory and a title
 * to Print_Report. The title and status helpers pass straight through to _service.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Extension;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.Reporting.Base.Reports;
using TORLATIX.ValvaRia.Reporting.FormServices;

namespace TORLATIX.ValvaRia.Reporting.UI
{
    public partial class ReportCenter
    {
        /// <summary>
        /// Returns true if any sub-report of any qualifying inspection printed. Each Print_ call
        /// advances _progress through the ref, so progress depends on how many inspections qualify.
        /// </summary>
        private bool PrintNodeInspections(BackgroundWorker worker, DoWorkEventArgs e, ref int _progress, int objectCount, Guid nodePK, NODE node)
        {
            bool retVal = false;
            // Set as soon as the filter yields any inspection, even one the date range later
            // excludes. The "no inspection" branch below therefore runs only when
            // FilterNodeInspections yields nothing.
            bool createNoInspNodeProfileItem = false;
            List<NODINSP> inspections = PrintingQueriesHelper.QueryNodeInsp(nodePK, m_printSettings).ToList();
            foreach (NODINSP nodInsp in FilterNodeInspections(inspections, nodePK))
            {
                createNoInspNodeProfileItem = true;
                // Inspections outside the configured date range are skipped completely: no
                // renumbering, profile entry, statistics or reports.
                if (m_printSettings.IsInRangeDateInspection(nodInsp.INS_StartDate.DataField()))
                {
                    // Photos are renumbered on a data context before the observations are loaded
                    // and before the picture and document reports read this inspection.
                    PrintingQueriesHelper.ExecuteFuncOnCtx(ctx =>
                    {
                        ctx.ReNumberPhotos(nodInsp);
                    }, m_printSettings);

                    ReportObjectAndInspection objectAndInspection = new ReportObjectAndInspection
                    {
                        m_node = node,
                        m_nodeInspection = nodInsp,
                        m_nodeObservationList = PrintingQueriesHelper.GetNodeInspectionObservations(nodInsp.INS_PK, m_printSettings),
                        m_isStrang = m_printSettings.IsStrang
                    };

                    // When IgnoreReadOnlyAssets is false, every inspection passes. When it is
                    // true, only inspections whose V_INS_Old is false pass.
                    if (!IgnoreReadOnlyAssets || !objectAndInspection.m_nodeInspection.V_INS_Old)
                    {
                        if (m_printSettings.OptProfileNode.Selected)
                        {
                            m_nodeProfileList.AddProfileEntry(objectAndInspection.m_node, objectAndInspection.m_nodeInspection);
                        }

                        if (m_printSettings.OptStatisticsInfiltration.Selected)
                        {
                            StatisticsInfiltration.countObject(objectAndInspection);
                        }

                        // m_firstObjectAndInspectionNode is handed every qualifying inspection.
                        // CopyFirst decides what it keeps.
                        m_firstObjectAndInspectionNode.CopyFirst(objectAndInspection);

                        // Each Print_ call comes before "|| retVal" so it always runs. With retVal
                        // first, short-circuiting would skip every later sub-report once one had
                        // printed.
                        retVal = Print_NodeInspection(worker, e, objectAndInspection, objectCount, ref _progress) || retVal;
                        retVal = Print_Node2DSketch(worker, e, objectAndInspection, objectCount, ref _progress) || retVal;
                        retVal = Print_NodePictures(worker, e, objectAndInspection, objectCount, ref _progress) || retVal;
                        retVal = Print_NodeDrawings(worker, e, objectAndInspection, objectCount, ref _progress) || retVal;
                        retVal = Print_CleverScan(worker, e, objectAndInspection, objectCount, ref _progress) || retVal;
                        retVal = Print_NodeDocuments(worker, e, objectAndInspection, objectCount, ref _progress) || retVal;

                        // One PDF per inspection: the files produced for this inspection are
                        // merged right away. A null path from ExecuteMediaRenamingIfRequired means
                        // nothing is merged.
                        if (m_printSettings.PDFperInspection)
                        {
                            var tmpPath = ExecuteMediaRenamingIfRequired(nodInsp, MainObjectType.Node);

                            if (tmpPath != null)
                            {
                                var subfolder = string.Empty;
                                // The subfolder stays empty when all files go into one folder.
                                // Otherwise it is the node's OBJ_Key, for example "N-12" gives
                                // subfolder "N-12". A blank key falls back to
                                // NODE_REPORT_PDF_SUBFOLDER.
                                if (!cbxAllInOneFolder.Checked)
                                {
                                    subfolder = string.IsNullOrWhiteSpace(node.OBJ_Key) ? NODE_REPORT_PDF_SUBFOLDER : node.OBJ_Key;
                                }

                                MergePreviewFilesPerObject(subfolder, tmpPath, "NODINSP", nodInsp?.INS_PK);
                            }
                        }
                    }
                }
            }

            // Reached only when the filter yielded no inspection. A profile row with a null
            // inspection is added only if node profiles are selected and not-inspected nodes are
            // included. The information entry is recorded in every such case.
            if (!createNoInspNodeProfileItem)
            {
                if (m_printSettings.OptProfileNode.Selected && m_printSettings.OptProfileNode.IncludeNotInspected)
                {
                    ReportObjectAndInspection objectAndInspection = NewReportObject(node, null);
                    m_nodeProfileList.AddProfileEntry(objectAndInspection.m_node, objectAndInspection.m_nodeInspection);
                }

                ReportInformation.Add(InformationKind.Node, node.OBJ_Key.DataField(), m_informationNoInspection);
            }
            return retVal;
        }

        /// <summary>
        /// Runs only when inspections print separately or one PDF per object is made. It splits
        /// interval into two halves, sections first and then laterals, and returns the advanced
        /// progress. Example: progress 10 and interval 50 give sections the range starting at 10
        /// with width 25, laterals starting at 35, and a return value of 60. Integer division drops
        /// an odd remainder: interval 51 still adds only 50. If neither option is set, progress
        /// comes back unchanged.
        /// </summary>
        private int NodeConnectedObjectsSeparatePrinting(BackgroundWorker worker, DoWorkEventArgs e, int interval, int progress, ReportCenterService.GuidFilter lateralFilterNo)
        {
            if (m_printSettings.OptInspectionCommon.PrintSeparate || m_printSettings.PDFperObject)
            {
                List<MainObjectID> sectionList = m_printedSectionList.SortBySortOrder();
                SectionTraverseGraph(worker, e, progress, interval / 2, sectionList, MainObjectType.Section, lateralFilterNo, true);
                // The first half is added before the lateral pass.
                progress += interval / 2;

                List<MainObjectID> lateralList = m_printedLateralList.SortBySortOrder();
                SectionTraverseGraph(worker, e, progress, interval / 2, lateralList, MainObjectType.Lateral, lateralFilterNo, true);
                progress += interval / 2;
            }

            return progress;
        }

        /// <summary>
        /// Selects the entries of sectionReports by type code "SEC" or "LAT". Passes interval 0, so
        /// these traversals do not move progress. No value is returned.
        /// </summary>
        private void NodeConnectedObjectsReports(BackgroundWorker worker, DoWorkEventArgs e, int progress, ReportCenterService.GuidFilter lateralFilterNo, List<SectionReport> sectionReports)
        {
            if (m_printSettings.OptSection_One_Selected)
            {
                //Print Inspection Variant one report per section for inspections of type 'SEC'
                List<MainObjectID> sectionList = FilterType(sectionReports, "SEC").SortBySortOrder();
                SectionTraverseGraph(worker, e, progress, 0, sectionList, MainObjectType.Section, lateralFilterNo);
            }
            if (m_printSettings.OptLateral_One_Selected)
            {
                //Print Inspection Variant one report per lateral for inspections of type 'LAT'
                List<MainObjectID> lateralList = FilterType(sectionReports, "LAT").SortBySortOrder();
                SectionTraverseGraph(worker, e, progress, 0, lateralList, MainObjectType.Lateral, lateralFilterNo);
            }
        }

        /// <summary>
        /// This helper and the three title helpers below do no work of their own; they pass their
        /// arguments straight to _service.
        /// </summary>
        private string GetInspectionStatus(object inspection, bool isLateral = false)
        {
            return _service.GetInspectionStatus(inspection, isLateral);
        }

        private string GetSectionReportTitle(string header, ReportObjectAndInspection objectAndInspection, string InspStatus = "")
        {
            return _service.GetSectionReportTitle(header, objectAndInspection, InspStatus);
        }

        private string GetNodeReportTitle(string header, ReportObjectAndInspection objectAndInspection, string InspStatus = "")
        {
            return _service.GetNodeReportTitle(header, objectAndInspection, InspStatus);
        }

        private string FormatReportTitle(string header, DateTime? inspStartDate, string objKey, string status)
        {
            return _service.FormatReportTitle(header, inspStartDate, objKey, status);
        }

        /// <summary>
        /// Returns true only when the report was generated successfully. progressReportParts must
        /// have at least two elements. Element 1 is the title used in the messages and the TOC
        /// entry, and the last element is passed to GenerateReport. Every caller here passes
        /// m_statusPrinting and a title, so the title is both.
        /// </summary>
        private bool Print_Report(bool makeReport, bool tocItem,
            BackgroundWorker worker, DoWorkEventArgs e,
            string reportFile, Func<string, BaseReport> reportFactory,
            ref int progress, int partProgress, params string[] progressReportParts)
        {
            // Cancellation is checked first. It sets e.Cancel and returns without advancing
            // progress.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return false;
            }

            // Progress is advanced even when the report is not selected or later fails. The sum of
            // partProgress across all steps then reaches the planned total.
            progress += partProgress;
            if (!makeReport)
            {
                // With the usual two parts the text is "{0}: {1}...", for example "Printing: Cover
                // page...". showMaxParts only matters with more than two parts.
                ReportProgress(worker, progress, progressReportParts, 3);
                return false;
            }
            ReportProgress(worker, progress, progressReportParts, 4);

            // A blank template name stops this report with a message. Progress has already been
            // advanced.
            if (string.IsNullOrWhiteSpace(reportFile))
            {
                VXMessageBox.Show($"{progressReportParts[1]}: {m_statusTemplateNotSpecified}", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // The template name gets ".lst" appended, for example "PRJ-Disclaimer" becomes
            // "PRJ-Disclaimer.lst".
            BaseReport baseReport = reportFactory(reportFile + ".lst");
            baseReport.m_printSettings = m_printSettings;
            // Read before GenerateReport runs. The TOC entry records this value as the page where
            // the report starts.
            int pageInDocument = m_printSettings.OptGeneral.PreviewPageNumber + 1;

            GenerateStatus status = baseReport.GenerateReport(false, true, progressReportParts[progressReportParts.Length - 1]);
            if (status == GenerateStatus.Success)
            {
                m_printSettings.NumberOfReportsCreated++;
                // tocItem is false for the cover page and the table of contents itself, so neither
                // lists itself.
                if (tocItem)
                {
                    m_contentItemList.Add(new Base.Reports.ContentPageItem(TOCType.Section, progressReportParts[1], pageInDocument,
                        new ReportObjectAndInspection(), baseReport.PageNrPrefix()));
                }
                return true;
            }

            // A report with nothing to print ends quietly, without the "template not found" message.
            if (status == GenerateStatus.FailNoContent)
            {
                return false;
            }

            string msg = $"{m_statusTemplateNotFound} {baseReport.ReportTemplateFullPath}";
            worker.ReportProgress(progress, msg);
            VXMessageBox.Show(msg, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return false;
        }

        /// <summary>
        /// With more than two parts the text is "{0}: {1} {2}". showMaxParts 4 adds " - {3}...",
        /// which reads a fourth element. Any other value leaves the text without the ellipsis.
        /// </summary>
        private static void ReportProgress(BackgroundWorker worker, int progress, string[] progressReportParts, int showMaxParts = 4)
        {
            string txt = "{0}: {1}...";
            if (progressReportParts.Length > 2)
            {
                txt = "{0}: {1} {2}";
                if (showMaxParts == 4)
                {
                    txt += " - {3}...";
                }
            }
            worker.ReportProgress(progress, string.Format(txt, progressReportParts));
        }

        /// <summary>
        /// The disclaimer needs both the cover page option and the disclaimer flag. Its template
        /// name is fixed, and the back-page text serves as its title.
        /// </summary>
        private void Print_Disclaimer(BackgroundWorker worker, DoWorkEventArgs e, ref int progress, int partProgress)
        {
            Print_Report(m_printSettings.OptCoverPage.Selected && m_printSettings.OptCoverPage.IsDisclaimerEnabled, true,
                worker, e,
                "PRJ-Disclaimer",
                f => new DisclaimerReport(f),
                ref progress, partProgress,
                m_statusPrinting, m_printSettings.OptCoverPage.CurrentBackPage);
        }

        /// <summary>
        /// The cover page uses tocItem false, so it never appears in the table of contents.
        /// </summary>
        private void Print_CoverPage(BackgroundWorker worker, DoWorkEventArgs e, ref int progress, int partProgress)
        {
            Print_Report(m_printSettings.OptCoverPage.Selected, false,
                worker, e,
                m_printSettings.OptCoverPage.ReportFile,
                f => new CoverPage(f),
                ref progress, partProgress,
                m_statusPrinting, m_printSettings.ReportTitle_CoverPage);
        }

        /// <summary>
        /// Printed only when m_contentItemList holds entries. The list is filled by earlier
        /// Print_Report calls with tocItem true, so this must run after the reports it lists.
        /// </summary>
        private void Print_TOC(BackgroundWorker worker, DoWorkEventArgs e, ref int progress, int partProgress)
        {
            Print_Report(m_printSettings.OptTableOfContents.Selected && m_contentItemList != null && m_contentItemList.Count > 0, false,
                worker, e,
                m_printSettings.OptTableOfContents.ReportFile,
                f => new TableOfContents(f, m_contentItemList),
                ref progress, partProgress,
                m_statusPrinting, m_printSettings.ReportTitle_TableOfContents);
        }

        private void Print_ScoringSummary(BackgroundWorker worker, DoWorkEventArgs e, ref int progress, int partProgress)
        {
            // When allowScoringSummary() is false, Print_Report is never called, so partProgress
            // is not added either. The same holds for the project and cleaning summaries below.
            if (allowScoringSummary())
            {
                Print_Report(m_printSettings.OptScoringSummary.Selected, true,
                    worker, e,
                    m_printSettings.OptScoringSummary.ReportFile,
                    f => new ScoringSummary(f),
                    ref progress, partProgress,
                    m_statusPrinting, m_printSettings.ReportTitle_ScoringSummary);
            }
        }

        private void Print_ProjectInformation(BackgroundWorker worker, DoWorkEventArgs e, ref int progress, int partProgress)
        {
            Print_Report(m_printSettings.OptProjectInformation.Selected, true,
                worker, e,
                m_printSettings.OptProjectInformation.ReportFile,
                f => new ProjectInformation(f),
                ref progress, partProgress,
                m_statusPrinting, m_printSettings.ReportTitle_ProjectInfomation);
        }

        private void Print_ProjectPictures(BackgroundWorker worker, DoWorkEventArgs e, ref int progress, int partProgress)
        {
            Print_Report(m_printSettings.OptProjectPictures.Selected, true,
                worker, e,
                m_printSettings.OptProjectPictures.ReportFile,
                f => new ProjectPictures(f),
                ref progress, partProgress,
                m_statusPrinting, m_printSettings.ReportTitle_ProjectPictures);
        }

        /// <summary>
        /// The three legend methods differ only in the option read and the MainObjectType given to
        /// LegendOfClassification.
        /// </summary>
        private void Print_LegendOfClassificationSection(BackgroundWorker worker, DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, ref int progress, int partProgress)
        {
            Print_Report(m_printSettings.OptLegendOfClassificationSection.Selected, true,
                worker, e,
                m_printSettings.OptLegendOfClassificationSection.ReportFile,
                f => new LegendOfClassification(f, objectAndInspection, MainObjectType.Section),
                ref progress, partProgress,
                m_statusPrinting, m_printSettings.ReportTitle_LegendSection);
        }

        private void Print_LegendOfClassificationNode(BackgroundWorker worker, DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, ref int progress, int partProgress)
        {
            Print_Report(m_printSettings.OptLegendOfClassificationNode.Selected, true,
                worker, e,
                m_printSettings.OptLegendOfClassificationNode.ReportFile,
                f => new LegendOfClassification(f, objectAndInspection, MainObjectType.Node),
                ref progress, partProgress,
                m_statusPrinting, m_printSettings.ReportTitle_LegendNode);
        }

        private void Print_LegendOfClassificationLateral(BackgroundWorker worker, DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, ref int progress, int partProgress)
        {
            Print_Report(m_printSettings.OptLegendOfClassificationLateral.Selected, true,
                worker, e,
                m_printSettings.OptLegendOfClassificationLateral.ReportFile,
                f => new LegendOfClassification(f, objectAndInspection, MainObjectType.Lateral),
                ref progress, partProgress,
                m_statusPrinting, m_printSettings.ReportTitle_LegendLateral);
        }

        /// <summary>
        /// Section and lateral profiles pass their list as the section-profile argument with a null
        /// node list. The node profile below does the reverse.
        /// </summary>
        private void Print_ProfileSection(BackgroundWorker worker, DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, List<SectionProfile> sectionProfileList, ref int progress, int partProgress)
        {
            Print_Report(m_printSettings.OptProfileSection.Selected, true,
                worker, e,
                m_printSettings.OptProfileSection.ReportFile,
                f => new ProfileReport(f, objectAndInspection, sectionProfileList, null,
                    m_inspections, m_sections, m_sectionSummaryValues, MainObjectType.Section),
                ref progress, partProgress,
                m_statusPrinting, m_printSettings.ReportTitle_ProfileSection);
        }

        private void Print_ProfileLateral(BackgroundWorker worker, DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, List<SectionProfile> lateralProfileList, ref int progress, int partProgress)
        {
            Print_Report(m_printSettings.OptProfileLateral.Selected, true,
                worker, e,
                m_printSettings.OptProfileLateral.ReportFile,
                f => new ProfileReport(f, objectAndInspection, lateralProfileList, null,
                    m_inspections, m_sections, m_sectionSummaryValues, MainObjectType.Lateral),
                ref progress, partProgress,
                m_statusPrinting, m_printSettings.ReportTitle_ProfileLateral);
        }

        private void Print_ProfileNode(BackgroundWorker worker, DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, List<NodeProfile> nodeProfileList, ref int progress, int partProgress)
        {
            Print_Report(m_printSettings.OptProfileNode.Selected, true,
                worker, e,
                m_printSettings.OptProfileNode.ReportFile, 
                f => new ProfileReport(f, objectAndInspection, null, nodeProfileList,
                    m_inspections, m_sections, m_sectionSummaryValues, MainObjectType.Node), 
                ref progress, partProgress,
                m_statusPrinting, m_printSettings.ReportTitle_ProfileNode);
        }

        /// <summary>
        /// The same SectionSummary report class serves the lateral summary below. Only the option,
        /// template and MainObjectType differ.
        /// </summary>
        private void Print_SectionSummary(BackgroundWorker worker, DoWorkEventArgs e, List<UseInspections> useInspections, ReportObjectAndInspection objectAndInspection, ref int progress, int partProgress)
        {
            Print_Report(m_printSettings.OptSectionSummary.Selected, true,
                worker, e,
                m_printSettings.OptSectionSummary.ReportFile,
                f => new Base.Reports.SectionSummary(f, useInspections, objectAndInspection, m_sectionSummaryValues, MainObjectType.Section),
                ref progress, partProgress,
                m_statusPrinting, m_printSettings.ReportTitle_SectionSummary);
        }

        private void Print_ProjectSummary(BackgroundWorker worker, DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, ref int progress, int partProgress)
        {
            if (!allowSummaryProject())
                return;

            Func<string, BaseReport> reportFactory = f => new ProjectSummary(f, objectAndInspection, MainObjectType.Section);
            
            // When the default section inspection standard's file name is recognised by
            // IsDanDasReportFileName, only the report class is swapped. The option, template and
            // title still come from OptProjectSummary.
            if (ReportCenterHelper.IsDanDasReportFileName(m_printSettings.DefaultSecInspStandard))
                reportFactory = f => new DanProjectSummaryReport(f, objectAndInspection);

            Print_Report(m_printSettings.OptProjectSummary.Selected, true,
                worker, e,
                m_printSettings.OptProjectSummary.ReportFile, reportFactory,
                ref progress, partProgress,
                m_statusPrinting, m_printSettings.ReportTitle_ProjectSummary);
        }

        /// <summary>
        /// The gate is checked first, so a disallowed cleaning summary neither prints nor advances
        /// progress.
        /// </summary>
        private void Print_CleaningSummary(BackgroundWorker worker, DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, ref int progress, int partProgress)
        {
            if (!allowCleaningSummary())
                return;

            Func<string, BaseReport> reportFactory = f => new CleaningSummary(f, objectAndInspection, MainObjectType.Section);

            Print_Report(m_printSettings.OptCleaningSummary.Selected, true,
                worker, e,
                m_printSettings.OptCleaningSummary.ReportFile, reportFactory,
                ref progress, partProgress,
                m_statusPrinting, m_printSettings.ReportTitle_CleaningSummary);
        }

        private void Print_LateralSummary(BackgroundWorker worker, DoWorkEventArgs e, List<UseInspections> useInspections,
            ReportObjectAndInspection objectAndInspection, ref int progress, int partProgress)
        {
            Print_Report(m_printSettings.OptLateralSummary.Selected, true,
                worker, e,
                m_printSettings.OptLateralSummary.ReportFile,
                f => new Base.Reports.SectionSummary(f, useInspections, objectAndInspection, m_sectionSummaryValues, MainObjectType.Lateral),
                ref progress, partProgress,
                m_statusPrinting, m_printSettings.ReportTitle_LateralSummary);
        }

        /// <summary>
        /// The per-variant project summary takes its on/off flag and its template from
        /// OptSectionInspection, not from an option of its own.
        /// </summary>
        private void Print_ProjectSummaryPerVariant(BackgroundWorker worker, DoWorkEventArgs e, ref int progress, int partProgress)
        {
            bool selected = m_printSettings.OptSectionInspection.ProjectSummaryPerVariant;
            Print_Report(selected, true,
                worker, e,
                m_printSettings.OptSectionInspection.ReportFile,
                f => new ProjectSummaryPerVariantReport(f),
                ref progress, partProgress,
                m_statusPrinting, m_printSettings.ReportTitle_ProjectSummaryPerVariant);
        }
    }
}
