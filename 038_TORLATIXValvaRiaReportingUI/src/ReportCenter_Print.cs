/*
 * Prints each kind of per-object report (section, node, lateral and work order) from a
 * BackgroundWorker job, one report kind per method. Each method builds a title string with
 * GetSectionReportTitle or GetNodeReportTitle and picks the option block from m_printSettings that
 * holds the Selected flag and the report file. It then hands Print_Report a factory lambda that
 * turns a report file name into a BaseReport. The worker, its DoWorkEventArgs and the shared ref
 * progress counter are passed through unchanged, so every report printed for one object advances
 * the same counter. The document printers route back into Print_Report through a delegate.
 */
using TORLATIX.ValvaRia.MapAnd3DSharedUI;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Reports;
using TORLATIX.ValvaRia.Reporting.Base.Reports.Measurements;
using TORLATIX.ValvaRia.Reporting.Base.Reports.WorkOrderReports;
using System;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Reporting.UI
{
    partial class ReportCenter
    {
        /// <summary>
        /// Chooses which section-inspection report class to build from the project country, the
        /// selected report file name and the default inspection standard, then prints it. When the
        /// option asks for it, a planned-methods report is printed first. Returns the result of the
        /// main Print_Report call.
        /// </summary>
        private bool Print_SectionInspection(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, int objectNo, ref int progress, int partProgress = 0)
        {
            // Default factory. The checks below may reassign it, and when several conditions
            // match, the assignment made last wins.
            Func<string, BaseReport> createFunc = f => new SectionInspectionReport(f, objectAndInspection);
            string reportTitle = this.m_printSettings.ReportTitle_SectionInspection;

            // Lowercased once so the Contains and EndsWith checks below match regardless of how
            // the file name is cased in the settings.
            string selectedReportFile = this.m_printSettings.OptSectionInspection.ReportFile.ToLowerInvariant();
            // The landscape variants are chosen only for projects whose country code is exactly
            // "J". Other countries keep the default unless a later check overrides it.
            if (this.m_printSettings.Project.Data.PRJ_Country == "J")
            {
                // "_landscape2" must be tested before "_landscape" because any name containing the
                // first also contains the second. For example, "sec_landscape2.lst" matches here
                // and builds JAPSectionInspection2. Testing in the other order would send it to
                // JAPSectionInspection.
                if (selectedReportFile.Contains("_landscape2"))
                {
                    createFunc = f => new JAPSectionInspection2(f, objectAndInspection);
                }
                else if (selectedReportFile.Contains("_landscape"))
                {
                    createFunc = f => new JAPSectionInspection(f, objectAndInspection);
                }
            }

            // Checked for every country and can replace a Japanese choice made above. It compares
            // the end of the whole lowercased value, so "x_quatar" matches but "x_quatar.lst" does
            // not.
            if (selectedReportFile.EndsWith("quatar"))
            {
                createFunc = f => new QuatarSectionInspection(f, objectAndInspection);
            }

            // A borehole default standard replaces every earlier choice and also swaps the title
            // to the borehole one. This happens even when the file name matched a landscape or
            // "quatar" variant.
            if (this.m_printSettings.DefaultSecInspStandard.Contains("_BOREHOLE_"))
            {
                createFunc = f => new BoreholeSectionInspection(f, objectAndInspection);
                reportTitle = this.m_printSettings.ReportTitle_BoreholeInspection;
            }

            // Prints the planned-methods report before the inspection report. It is gated by the
            // same Selected flag and uses a fixed report name and list file rather than the
            // configured file. Its bool result is discarded, and it advances the same progress
            // counter.
            if(this.m_printSettings.OptSectionInspection.WorkorderPlannedMethods)
                this.Print_Report(this.m_printSettings.OptSectionInspection.Selected, false, worker, e, "SEC-WorkOrderPlannedMethods", f => new WorkOrderPlannedMethodsReport("SEC-WorkOrderPlannedMethods.lst", objectAndInspection), ref progress, partProgress,
               this.m_statusPrinting, m_lblSection, objectNo.ToString(), this.GetSectionReportTitle(this.m_printSettings.ReportTitle_WorkOrderPlannedMethod, objectAndInspection, ""));

            // Only the inspection report's title carries the inspection status. The false argument
            // is the section form, while the lateral inspection passes true.
            string sectionCPart = this.GetSectionReportTitle(reportTitle, objectAndInspection, this.GetInspectionStatus(objectAndInspection.m_sectionInspection, false));
            return this.Print_Report(this.m_printSettings.OptSectionInspection.Selected, false, worker, e, this.m_printSettings.OptSectionInspection.ReportFile, createFunc, ref progress, partProgress,
                this.m_statusPrinting, m_lblSection, objectNo.ToString(), sectionCPart);
        }

        /// <summary>
        /// Prints section pictures with the pictures title. The false flag distinguishes this from
        /// the drawings report, which builds the same SectionPictures class with true.
        /// </summary>
        private bool Print_SectionPictures(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, int objectNo, ref int progress, int partProgress = 0)
        {
            string sectionCPart = GetSectionReportTitle(this.m_printSettings.ReportTitle_SectionPictures, objectAndInspection, "");
            return this.Print_Report(this.m_printSettings.OptSectionPictures.Selected, false, worker, e, this.m_printSettings.OptSectionPictures.ReportFile, f => new SectionPictures(f, objectAndInspection, false), ref progress, partProgress,
                this.m_statusPrinting, m_lblSection, objectNo.ToString(), sectionCPart);
        }


        /// <summary>
        /// Prints the section rehabilitation report. It may first print the planned-methods report,
        /// and it can be limited to the most recent inspection by the RecentInspection option.
        /// </summary>
        private bool Print_SectionRehab(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, int objectNo, ref int progress, int partProgress, bool mostRecentInspection)
        {
            // With RecentInspection set, older inspections are skipped and the method returns true
            // without calling Print_Report. Without that option, every inspection is printed.
            if (!mostRecentInspection && this.m_printSettings.OptSectionRehab.RecentInspection)
                return true;

            // Same planned-methods pre-report as in the inspection method, here controlled by the
            // rehab PlannedMethods option. Its result is ignored; only the rehab report's result
            // is returned.
            if (this.m_printSettings.OptSectionRehab.PlannedMethods)
                this.Print_Report(this.m_printSettings.OptSectionRehab.Selected, false, worker, e, "SEC-WorkOrderPlannedMethods", f => new WorkOrderPlannedMethodsReport("SEC-WorkOrderPlannedMethods.lst", objectAndInspection), ref progress, partProgress,
                    this.m_statusPrinting, m_lblSection, objectNo.ToString(), this.GetSectionReportTitle(this.m_printSettings.ReportTitle_WorkOrderPlannedMethod, objectAndInspection, ""));

            string sectionCPart = GetSectionReportTitle(this.m_printSettings.ReportTitle_SectionRehab, objectAndInspection, "");
            return this.Print_Report(this.m_printSettings.OptSectionRehab.Selected, false, worker, e, this.m_printSettings.OptSectionRehab.ReportFile, f => new SectionRehab(f, objectAndInspection, false), ref progress, partProgress,
               this.m_statusPrinting, m_lblSection, objectNo.ToString(), sectionCPart);
        }

        /// <summary>
        /// Prints section drawings through SectionPictures with the flag set to true, using the
        /// drawings option, file and title.
        /// </summary>
        private bool Print_SectionDrawings(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, int objectNo, ref int progress, int partProgress = 0)
        {
            string sectionCPart = GetSectionReportTitle(this.m_printSettings.ReportTitle_SectionDrawings, objectAndInspection, "");
            return this.Print_Report(this.m_printSettings.OptSectionDrawings.Selected, false, worker, e, this.m_printSettings.OptSectionDrawings.ReportFile, f => new SectionPictures(f, objectAndInspection, true), ref progress, partProgress,
               this.m_statusPrinting, m_lblSection, objectNo.ToString(), sectionCPart);
        }

        /// <summary>
        /// Prints the section inclination report. The false flag marks the section form, while
        /// Print_LateralInclination passes true to the same InclinationReport class.
        /// </summary>
        private bool Print_SectionInclination(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, int objectNo, ref int progress, int partProgress = 0)
        {
            string sectionCPart = GetSectionReportTitle(this.m_printSettings.ReportTitle_Inclination, objectAndInspection, "");
            return this.Print_Report(this.m_printSettings.OptSectionInclination.Selected, false, worker, e, this.m_printSettings.OptSectionInclination.ReportFile, f => new InclinationReport(f, objectAndInspection, false), ref progress, partProgress,
               this.m_statusPrinting, m_lblSection, objectNo.ToString(), sectionCPart);
        }

        /// <summary>
        /// Prints the Z-profile report using a plot object supplied by the caller, which is
        /// captured in the factory lambda.
        /// </summary>
        private bool Print_SectionZProfile(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, int objectNo, ref int progress, int partProgress, bool mostRecentInspection, InclinationPlot zProfilePlot)
        {
            // Unlike rehab, there is no option here: any inspection that is not the most recent is
            // skipped, returning true with nothing printed.
            if (!mostRecentInspection)
                return true;

            string sectionCPart = GetSectionReportTitle(this.m_printSettings.ReportTitle_ZProfile, objectAndInspection, "");
            return this.Print_Report(this.m_printSettings.OptSectionZProfile.Selected, false, worker, e, this.m_printSettings.OptSectionZProfile.ReportFile, f => new ZProfileReport(f, objectAndInspection, zProfilePlot), ref progress, partProgress,
               this.m_statusPrinting, m_lblSection, objectNo.ToString(), sectionCPart);
        }

        /// <summary>
        /// Prints the temperature report for the section, with no inspection status in the title.
        /// </summary>
        private bool Print_SectionTemperature(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, int objectNo, ref int progress, int partProgress = 0)
        {
            string sectionCPart = GetSectionReportTitle(this.m_printSettings.ReportTitle_Temperature, objectAndInspection, "");
            return this.Print_Report(this.m_printSettings.OptSectionTemperature.Selected, false, worker, e, this.m_printSettings.OptSectionTemperature.ReportFile, f => new TemperatureReport(f, objectAndInspection), ref progress, partProgress,
               this.m_statusPrinting, m_lblSection, objectNo.ToString(), sectionCPart);
        }

        /// <summary>
        /// Prints the ScanEx report for the section using the ScanEx option, file and title.
        /// </summary>
        private bool Print_SectionScanEx(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, int objectNo, ref int progress, int partProgress = 0)
        {
            string sectionCPart = GetSectionReportTitle(this.m_printSettings.ReportTitle_SectionScanEx, objectAndInspection, "");
            return this.Print_Report(this.m_printSettings.OptSectionScanEx.Selected, false, worker, e, this.m_printSettings.OptSectionScanEx.ReportFile, f => new SectionScanExReport(f, objectAndInspection), ref progress, partProgress,
               this.m_statusPrinting, m_lblSection, objectNo.ToString(), sectionCPart);
        }

        /// <summary>
        /// Prints sonar pictures for the section, labelled under m_lblSection like the other
        /// section reports.
        /// </summary>
        private bool Print_SectionSonarPictures(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, int objectNo, ref int progress, int partProgress = 0)
        {
            string sectionCPart = GetSectionReportTitle(this.m_printSettings.ReportTitle_SectionSonarPictures, objectAndInspection, "");
            return this.Print_Report(this.m_printSettings.OptSectionSonarPictures.Selected, false, worker, e, this.m_printSettings.OptSectionSonarPictures.ReportFile, f => new SectionSonarPictures(f, objectAndInspection), ref progress, partProgress,
               this.m_statusPrinting, m_lblSection, objectNo.ToString(), sectionCPart);
        }

        /// <summary>
        /// Prints the attached documents of a section through a DocumentsPrinter. That printer is
        /// built for the section object type from the section documents option and the current
        /// object.
        /// </summary>
        private bool Print_SectionDocuments(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, int objectNo, ref int progress, int partProgress = 0)
        {
            string sectionCPart = GetSectionReportTitle(this.m_printSettings.ReportTitle_SectionDocuments, objectAndInspection, "");
            var docPrinter = new Base.ReportHelpers.DocumentsPrinter(Data.Interfaces.MainObjectType.Section, this.m_printSettings.OptSectionDocuments, objectAndInspection);
            // The printer is given this class's Print_Report as its print delegate, which must be
            // set before Print is called. This is how its output joins the same progress and
            // status display as the other reports.
            docPrinter.PrintReportMethod = Print_Report;
            // The section ID and the "SECTION" key name the object whose documents are printed.
            // "PRJ-AdditionalPDF" is passed as the report name to use.
            return docPrinter.Print(worker, e, objectNo, ref progress, partProgress,
                objectAndInspection.SectionID, "SECTION", this.m_printSettings, "PRJ-AdditionalPDF", this.m_statusPrinting, m_lblSection, objectNo.ToString(), sectionCPart);
        }

        /// <summary>
        /// Lateral documents: same flow as section documents but with the lateral object type,
        /// option, title and m_lblLateral. The object ID and key passed are still SectionID and
        /// "SECTION".
        /// </summary>
        private bool Print_LateralDocuments(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, int objectNo, ref int progress, int partProgress = 0)
        {
            string sectionCPart = GetSectionReportTitle(this.m_printSettings.ReportTitle_LateralDocuments, objectAndInspection, "");
            var docPrinter = new Base.ReportHelpers.DocumentsPrinter(Data.Interfaces.MainObjectType.Lateral, this.m_printSettings.OptLateralDocuments, objectAndInspection);
            docPrinter.PrintReportMethod = Print_Report;
            return docPrinter.Print(worker, e, objectNo, ref progress, partProgress,
                objectAndInspection.SectionID, "SECTION", this.m_printSettings, "PRJ-AdditionalPDF", this.m_statusPrinting, m_lblLateral, objectNo.ToString(), sectionCPart);
        }
 
        /// <summary>
        /// Node documents: node object type and option, the node title helper, the NodeID with the
        /// "NODE" key, and m_lblNode for status.
        /// </summary>
        private bool Print_NodeDocuments(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, int objectNo, ref int progress, int partProgress = 0)
        {
            string sectionCPart = GetNodeReportTitle(this.m_printSettings.ReportTitle_NodeDocuments, objectAndInspection, "");
            var docPrinter = new Base.ReportHelpers.DocumentsPrinter(Data.Interfaces.MainObjectType.Node, this.m_printSettings.OptNodeDocuments, objectAndInspection);
            docPrinter.PrintReportMethod = Print_Report;
            return docPrinter.Print(worker, e, objectNo, ref progress, partProgress,
                objectAndInspection.NodeID, "NODE", this.m_printSettings, "PRJ-AdditionalPDF", this.m_statusPrinting, m_lblNode, objectNo.ToString(), sectionCPart);
        }

        /// <summary>
        /// Prints the node inspection report. It is the only node report whose title includes the
        /// inspection status, taken from the node inspection rather than the section one.
        /// </summary>
        private bool Print_NodeInspection(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, int objectNo, ref int progress, int partProgress = 0)
        {
            string sectionCPart = GetNodeReportTitle(this.m_printSettings.ReportTitle_NodeInspection, objectAndInspection, GetInspectionStatus(objectAndInspection.m_nodeInspection, false));
            return this.Print_Report(this.m_printSettings.OptNodeInspection.Selected, false, worker, e, this.m_printSettings.OptNodeInspection.ReportFile, f => new NodeReport(f, objectAndInspection), ref progress, partProgress,
               this.m_statusPrinting, m_lblNode, objectNo.ToString(), sectionCPart);
        }

        /// <summary>
        /// Prints the 2D sketch of the node with the node sketch option and title.
        /// </summary>
        private bool Print_Node2DSketch(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, int objectNo, ref int progress, int partProgress = 0)
        {
            string sectionCPart = GetNodeReportTitle(this.m_printSettings.ReportTitle_Node2DSketch, objectAndInspection, "");
            return this.Print_Report(this.m_printSettings.OptNode2DSketch.Selected, false, worker, e, this.m_printSettings.OptNode2DSketch.ReportFile, f => new Node2DSketchReport(f, objectAndInspection), ref progress, partProgress,
               this.m_statusPrinting, m_lblNode, objectNo.ToString(), sectionCPart);
        }

        /// <summary>
        /// Prints node pictures. The false flag separates it from node drawings, which build the
        /// same NodePictures class with true.
        /// </summary>
        private bool Print_NodePictures(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, int objectNo, ref int progress, int partProgress = 0)
        {
            string sectionCPart = GetNodeReportTitle(this.m_printSettings.ReportTitle_NodePictures, objectAndInspection, "");
            return this.Print_Report(this.m_printSettings.OptNodePictures.Selected, false, worker, e, this.m_printSettings.OptNodePictures.ReportFile, f => new NodePictures(f, objectAndInspection, false), ref progress, partProgress,
               this.m_statusPrinting, m_lblNode, objectNo.ToString(), sectionCPart);
        }

        /// <summary>
        /// Prints node drawings through NodePictures with the flag set to true.
        /// </summary>
        private bool Print_NodeDrawings(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, int objectNo, ref int progress, int partProgress = 0)
        {
            string sectionCPart = GetNodeReportTitle(this.m_printSettings.ReportTitle_NodeDrawings, objectAndInspection, "");
            return this.Print_Report(this.m_printSettings.OptNodeDrawings.Selected, false, worker, e, this.m_printSettings.OptNodeDrawings.ReportFile, f => new NodePictures(f, objectAndInspection, true), ref progress, partProgress,
               this.m_statusPrinting, m_lblNode, objectNo.ToString(), sectionCPart);
        }

        /// <summary>
        /// Prints the CleverScan report under the node unfolded-view title, using the node
        /// CleverScan option and file.
        /// </summary>
        private bool Print_CleverScan(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, int objectNo, ref int progress, int partProgress = 0)
        {
            string sectionCPart = GetNodeReportTitle(this.m_printSettings.ReportTitle_NodeUnfoldedView, objectAndInspection, "");
            return this.Print_Report(this.m_printSettings.OptNodeCleverScan.Selected, false, worker, e, this.m_printSettings.OptNodeCleverScan.ReportFile, f => new CleverScan(f, objectAndInspection), ref progress, partProgress,
               this.m_statusPrinting, m_lblNode, objectNo.ToString(), sectionCPart);
        }

        /// <summary>
        /// Prints the lateral inspection report with the satellite report class. The title is built
        /// by the section title helper, with the inspection status computed from the section
        /// inspection in its lateral form (true).
        /// </summary>
        private bool Print_LateralInspection(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, int objectNo, ref int progress, int partProgress = 0)
        {
            string lateralCPart = GetSectionReportTitle(this.m_printSettings.ReportTitle_LateralInspection, objectAndInspection, GetInspectionStatus(objectAndInspection.m_sectionInspection, true));
            return this.Print_Report(this.m_printSettings.OptLateralInspection.Selected, false, worker, e, this.m_printSettings.OptLateralInspection.ReportFile, f => new SatelliteInspectionReport(f, objectAndInspection), ref progress, partProgress,
                this.m_statusPrinting, m_lblLateral, objectNo.ToString(), lateralCPart);
        }

        /// <summary>
        /// Prints lateral pictures with SatellitePictures and false, the counterpart of lateral
        /// drawings which passes true.
        /// </summary>
        private bool Print_LateralPictures(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, int objectNo, ref int progress, int partProgress = 0)
        {
            string sectionCPart = GetSectionReportTitle(this.m_printSettings.ReportTitle_LateralPictues, objectAndInspection, "");
            return this.Print_Report(this.m_printSettings.OptLateralPictures.Selected, false, worker, e, this.m_printSettings.OptLateralPictures.ReportFile, f => new SatellitePictures(f, objectAndInspection, false), ref progress, partProgress,
                this.m_statusPrinting, m_lblLateral, objectNo.ToString(), sectionCPart);
        }

        /// <summary>
        /// Lateral counterpart of Print_SectionRehab. It uses the lateral rehab option and title
        /// and builds SectionRehab with true, while status is still reported under m_lblSection.
        /// </summary>
        private bool Print_LateralRehab(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, int objectNo, ref int progress, int partProgress, bool mostRecentInspection)
        {
            // Same skip rule as section rehab: with RecentInspection set, only the most recent
            // inspection prints, and the rest return true immediately.
            if (!mostRecentInspection && this.m_printSettings.OptLateralRehab.RecentInspection)
                return true;

            // Optional planned-methods pre-report for laterals. It uses the same fixed report name
            // and title as the section version, and its result is discarded.
            if (this.m_printSettings.OptLateralRehab.PlannedMethods)
                this.Print_Report(this.m_printSettings.OptLateralRehab.Selected, false, worker, e, "SEC-WorkOrderPlannedMethods", f => new WorkOrderPlannedMethodsReport("SEC-WorkOrderPlannedMethods.lst", objectAndInspection), ref progress, partProgress,
                    this.m_statusPrinting, m_lblSection, objectNo.ToString(), this.GetSectionReportTitle(this.m_printSettings.ReportTitle_WorkOrderPlannedMethod, objectAndInspection, ""));

            string sectionCPart = GetSectionReportTitle(this.m_printSettings.ReportTitle_LateralRehab, objectAndInspection, "");
            return this.Print_Report(this.m_printSettings.OptLateralRehab.Selected, false, worker, e, this.m_printSettings.OptLateralRehab.ReportFile, f => new SectionRehab(f, objectAndInspection, true), ref progress, partProgress,
               this.m_statusPrinting, m_lblSection, objectNo.ToString(), sectionCPart);
        }

        /// <summary>
        /// Prints the lateral inclination report: InclinationReport with true, under the lateral
        /// inclination option and title.
        /// </summary>
        private bool Print_LateralInclination(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, int objectNo, ref int progress, int partProgress = 0)
        {
            string sectionCPart = GetSectionReportTitle(this.m_printSettings.ReportTitle_LateralInclination, objectAndInspection, "");
            return this.Print_Report(this.m_printSettings.OptLateralInclination.Selected, false, worker, e, this.m_printSettings.OptLateralInclination.ReportFile, f => new InclinationReport(f, objectAndInspection, true), ref progress, partProgress,
               this.m_statusPrinting, m_lblSection, objectNo.ToString(), sectionCPart);
        }

        /// <summary>
        /// Lateral Z-profile. It skips any inspection that is not the most recent, exactly like the
        /// section version, and uses the caller's plot.
        /// </summary>
        private bool Print_LateralZProfile(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, int objectNo, ref int progress, int partProgress, bool mostRecentInspection, InclinationPlot zProfilePlot)
        {
            if (!mostRecentInspection)
                return true;

            string sectionCPart = GetSectionReportTitle(this.m_printSettings.ReportTitle_LateralZProfile, objectAndInspection, "");
            return this.Print_Report(this.m_printSettings.OptLateralZProfile.Selected, false, worker, e, this.m_printSettings.OptLateralZProfile.ReportFile, f => new ZProfileReport(f, objectAndInspection, zProfilePlot), ref progress, partProgress,
               this.m_statusPrinting, m_lblSection, objectNo.ToString(), sectionCPart);
        }

        /// <summary>
        /// Prints lateral drawings with SatellitePictures and true, labelled under m_lblLateral.
        /// </summary>
        private bool Print_LateralDrawings(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, int objectNo, ref int progress, int partProgress = 0)
        {
            string sectionCPart = GetSectionReportTitle(this.m_printSettings.ReportTitle_LateralDrawings, objectAndInspection, "");
            return this.Print_Report(this.m_printSettings.OptLateralDrawings.Selected, false, worker, e, this.m_printSettings.OptLateralDrawings.ReportFile, f => new SatellitePictures(f, objectAndInspection, true), ref progress, partProgress,
                this.m_statusPrinting, m_lblLateral, objectNo.ToString(), sectionCPart);
        }

        /// <summary>
        /// Prints the work-order overview. It returns nothing and uses the shorter Print_Report
        /// form that takes only a title, with no status label or object number.
        /// </summary>
        private void Print_OverviewWorkOrder(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, ref int progress, int partProgress)
        {
            // The report is shown only when it is selected and a current work order ID exists.
            // With no ID, show is false even if the option is selected.
            bool show = this.m_printSettings.OptOverviewWorkOrder.Selected && this.CurrentWorkOrderId.HasValue;
            // CurrentWorkOrderId.Value is read when the factory lambda runs, not when it is
            // created. It therefore reflects the ID at that moment, not the one checked for show.
            this.Print_Report(show, false, worker, e, this.m_printSettings.OptOverviewWorkOrder.ReportFile, f => new WorkOrderReportOverview(f, objectAndInspection, this.CurrentWorkOrderId.Value), ref progress, partProgress,
               this.m_statusPrinting, this.m_printSettings.ReportTitle_OverviewWorkOrder);
        }

        /// <summary>
        /// Prints the per-method work-order summary with the same gating on Selected and a current
        /// work order ID as the overview.
        /// </summary>
        private void Print_SummaryPerMethodWorkOrder(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, ReportObjectAndInspection objectAndInspection, ref int progress, int partProgress)
        {
            bool show = this.m_printSettings.OptSummaryPerMethodWorkOrder.Selected && this.CurrentWorkOrderId.HasValue;
            // As in the overview, the work order ID is read inside the lambda, only when
            // Print_Report invokes the factory.
            this.Print_Report(show, false, worker, e, this.m_printSettings.OptSummaryPerMethodWorkOrder.ReportFile, f => new WorkOrderReportSummaryPerMethod(f, objectAndInspection, this.CurrentWorkOrderId.Value), ref progress, partProgress,
               this.m_statusPrinting, this.m_printSettings.ReportTitle_SummaryPerMethodWorkOrder);
        }

    }
}
