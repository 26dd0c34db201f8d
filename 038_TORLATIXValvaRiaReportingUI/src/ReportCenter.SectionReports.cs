using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Net;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Extension;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming;
using TORLATIX.ValvaRia.MapAnd3DSharedUI;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.Models;
using TORLATIX.ValvaRia.Reporting.Base.Reports;
using TORLATIX.ValvaRia.Reporting.FormServices;
using TORLATIX.ValvaRia.Standards;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.ValvaRia.CommonBase;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using TORLATIX.ValvaRia.Database;
namespace TORLATIX.ValvaRia.Reporting.UI
{
    public partial class ReportCenter : Form
    {
        /// <summary>
        /// Prints every report of one section or lateral, and collects the entries for the project
        /// summary, profiles, statistics, TOC and per-object summaries. With PDFperObject the
        /// preview page counter restarts here, so the page numbers in this object's TOC entry count
        /// from 1 within its own PDF.
        /// </summary>
        private void SectionReports(BackgroundWorker worker, DoWorkEventArgs e, SECTION section, MainObjectType sectionType, int progress
            , int objectNumber, InclinationPlot zProfilePlot)
        {
            Guid sectionPK = section.OBJ_PK;
            // V62: If the user wants to print a PDF for each object, the preview number needs to reset for each object
            if (m_printSettings.PDFperObject)
            {
                m_printSettings.OptGeneral.PreviewPageNumber = 0;
            }
            // Captured before any inspection prints, so the TOC entry added after the loop points
            // at the first page this object produced.
            int offsetPage = m_printSettings.OptGeneral.PreviewPageNumber + 1;
            ReportProgress(worker, progress, new string[] { m_statusPrinting, m_lblSection, objectNumber.ToString() }, 3);

            // Media file names of all printed inspections are gathered in sets, so a file
            // referenced by several observations or inspections is counted once in the summary
            // counts.
            HashSet<string> pdsIds = new HashSet<string>();
            HashSet<string> clpIds = new HashSet<string>();
            HashSet<string> glyeIds = new HashSet<string>();

            // The three flags mean different things. dataFound is set for any inspection that
            // passes the selection filter, even one outside the date range. inspectionPrinted is
            // set only when a print method produced output. isFirst stays true until the first
            // inspection that is actually processed.
            bool inspectionPrinted = false;
            bool dataFound = false;
            bool isFirst = true;
            // One UseInspections is built per section. After the loop it goes to the summary lists
            // only if it holds at least one inspection.
            UseInspections useInspections = new UseInspections(section.OBJ_PK);
            ProfileMultipleInspection multipleInspection = new ProfileMultipleInspection();

            // query all secinsp for section extra for printing
            ReadOnlyCollection<Guid> selectInspections = m_printSettings.OptGeneral.PrintAllWithoutFilter
                ? (ReadOnlyCollection<Guid>)null
                : GetAllowedInspections(section, sectionType);
            // PrintAllWithoutFilter turns the selection into null, and null means every inspection
            // in this list is allowed.
            var inspectionList = FilterSectionInspections(sectionPK, sectionType);

            //Reports for cleaning summary
            if (m_printSettings.OptCleaningSummary.Selected)
            {
                // Cleaning inspections go into the project summary whatever the date range or
                // selection filter, because neither is applied to them.
                var cleaningInspections = FilterCleaningInspections(sectionPK, sectionType);
                foreach (var cli in cleaningInspections)
                    ProjectSummary.Add(NewReportObject(section, cli), m_printSettings);
            }

            foreach (var secInsp in inspectionList)
            {
                // Skipped inspections do not set dataFound, so a section whose inspections are all
                // filtered out is reported as having no inspection.
                if ((selectInspections != null) && (!selectInspections.Contains(secInsp.INS_PK)))
                {
                    continue;
                }

                // Joints and photos are brought up to date before the report object is built, so
                // the printed data reflects them.
                UpdateJointsAndGallonsUsed(secInsp);

                PrintingQueriesHelper.ExecuteFuncOnCtx(ctx =>
                {
                    ctx.ReNumberPhotos(secInsp);
                }, m_printSettings);

                dataFound = true;
                DateTime startTime = CoreLib.DataField(secInsp.INS_StartDate);
                bool dateInspectionInRange = m_printSettings.IsInRangeDateInspection(startTime);

                if (dateInspectionInRange)
                {
                    var insp = NewReportObject(section, secInsp);
                    // The returned flag tells whether the inspection is already in the project
                    // summary. The Add below runs only when it is not, so the summary holds no
                    // duplicates.
                    var alreadyInserted = ProjectSummary.TryAddNotInspected(insp, m_printSettings);

                    // Read-only (old) inspections are left out of all output only when
                    // IgnoreReadOnlyAssets is set.
                    if (!IgnoreReadOnlyAssets || !insp.m_sectionInspection.V_INS_Old)
                    {
                        new Base.Reports.SectionSummary("", null, insp, null, MainObjectType.Section)
                            .m_printSettings = m_printSettings;
                        if (m_printSettings.OptProjectSummary.Selected && !alreadyInserted)
                        {
                            ProjectSummary.Add(insp, m_printSettings);
                        }

                        if (m_printSettings.OptStatisticsInfiltration.Selected)
                        {
                            StatisticsInfiltration.countObject(insp);
                        }

                        if (m_printSettings.OptSectionSummary.Selected || m_printSettings.OptLateralSummary.Selected)
                        {
                            useInspections.AddInspection(insp);
                            // Media are read once per observation and reduced to type and file
                            // name. The type prefixes PI, CLI and SCA then split them into the
                            // three counted sets.
                            var observationMedia = insp.m_sectionObservationList
                                .SelectMany(obs =>
                                    PrintingQueriesHelper.GetMediaFilesForObservation(obs.OBS_PK, m_printSettings))
                                .Select(mm => new { OMM_Type = CoreLib.DataField(mm.OMM_Type), OMM_FileName = CoreLib.DataField(mm.OMM_FileName) })
                                .ToList();
                            pdsIds.UnionWith(observationMedia.Where(mm => mm.OMM_Type.StartsWith("PI"))
                                .Select(mm => mm.OMM_FileName));
                            clpIds.UnionWith(observationMedia.Where(mm => mm.OMM_Type.StartsWith("CLI"))
                                .Select(mm => mm.OMM_FileName));
                            glyeIds.UnionWith(observationMedia.Where(mm => mm.OMM_Type.StartsWith("SCA"))
                                .Select(mm => mm.OMM_FileName));
                        }

                        // Sections and laterals use different print methods and different profile
                        // lists. Laterals also need their parent section and that section's
                        // inspections loaded first.
                        if (sectionType == MainObjectType.Section)
                        {
                            if (m_printSettings.OptProfileSection.Selected)
                            {
                                m_sectionProfileList.AddProfileEntry(insp.m_section, insp.m_sectionInspection,
                                    multipleInspection);
                                m_inspections.Add(insp.m_sectionInspection);
                                m_sections.Add(insp.m_section);
                            }

                            m_firstObjectAndInspectionSection.CopyFirst(insp);
                            // The compound |= always evaluates the right side, so every print
                            // method runs even after an earlier one returned true. Turning these
                            // lines into a short-circuit || would skip reports.
                            inspectionPrinted |= Print_SectionInspection(worker, e, insp, objectNumber, ref progress);
                            inspectionPrinted |= Print_SectionPictures(worker, e, insp, objectNumber, ref progress);
                            // The offset 0 and isFirst are passed so the rehab and Z-profile
                            // prints can tell the first processed inspection of this object from
                            // later ones.
                            inspectionPrinted |=
                                Print_SectionRehab(worker, e, insp, objectNumber, ref progress, 0, isFirst);
                            inspectionPrinted |= Print_SectionDrawings(worker, e, insp, objectNumber, ref progress);
                            inspectionPrinted |= Print_SectionInclination(worker, e, insp, objectNumber, ref progress);
                            inspectionPrinted |= Print_SectionZProfile(worker, e, insp, objectNumber, ref progress, 0,
                                isFirst, zProfilePlot);
                            inspectionPrinted |= Print_SectionTemperature(worker, e, insp, objectNumber, ref progress);
                            inspectionPrinted |= Print_SectionScanEx(worker, e, insp, objectNumber, ref progress);
                            inspectionPrinted |= Print_SectionSonarPictures(worker, e, insp, objectNumber, ref progress);
                            inspectionPrinted |= Print_SectionDocuments(worker, e, insp, objectNumber, ref progress);
                        }
                        else
                        {
                            if (m_printSettings.OptProfileLateral.Selected)
                            {
                                m_lateralProfileList.AddProfileEntry(insp.m_section, insp.m_sectionInspection,
                                    multipleInspection);
                                m_inspections.Add(insp.m_sectionInspection);
                                m_sections.Add(insp.m_section);
                            }

                            m_firstObjectAndInspectionLateral.CopyFirst(insp);
                            // OBJ_Section_REF links the lateral to its parent section. When
                            // nothing is found, the parent inspections stay unset.
                            insp.m_parentSection =
                                PrintingQueriesHelper.GetSectionByPK(CoreLib.DataField(section.OBJ_Section_REF), m_printSettings);
                            if (insp.m_parentSection != null)
                            {
                                insp.m_parentSectionInspections =
                                    PrintingQueriesHelper
                                        .QuerySecInsp(insp.m_parentSection.OBJ_PK, m_printSettings).ToList();
                            }

                            inspectionPrinted |= Print_LateralInspection(worker, e, insp, objectNumber, ref progress);
                            inspectionPrinted |= Print_LateralPictures(worker, e, insp, objectNumber, ref progress);
                            inspectionPrinted |=
                                Print_LateralRehab(worker, e, insp, objectNumber, ref progress, 0, isFirst);
                            inspectionPrinted |= Print_LateralInclination(worker, e, insp, objectNumber, ref progress);
                            inspectionPrinted |= Print_LateralZProfile(worker, e, insp, objectNumber, ref progress, 0,
                                isFirst, zProfilePlot);
                            inspectionPrinted |= Print_LateralDrawings(worker, e, insp, objectNumber, ref progress);
                            inspectionPrinted |= Print_LateralDocuments(worker, e, insp, objectNumber, ref progress);
                        }

                        // From the second processed inspection on, the shared profile entry is
                        // marked as having multiple inspections.
                        multipleInspection.V_multipleInspection = true;

                        // V62 If the user wants to print the report as an individual PDF for each inspection, merge the preview files into a single PDF and store it in the inspection object
                        if (m_printSettings.PDFperInspection)
                        {
                            // Execute mediarenaming if opted in and print destination is not null
                            string mediafileDestination =
                                ExecuteMediaRenamingIfRequired(secInsp, sectionType);
                            if (mediafileDestination != null)
                            {
                                // An empty subfolder puts the PDF directly into the destination
                                // folder; that is the all-in-one-folder case. Otherwise the object
                                // key is the folder name, and the fixed folder is used only when
                                // the key is null or empty.
                                string pdfSubfolder = string.Empty;
                                // Set pdfSubfolder only to specific subfolder if the user did not indicate they want all objects in one folder
                                if (!cbxAllInOneFolder.Checked)
                                {
                                    // The ObjectKey acts as subfolder; without ObjectKey use static SECTION_REPORT_PDF_SUBFOLDER or LATERAL_REPORT_PDF_SUBFOLDER respectively
                                    if (!string.IsNullOrEmpty(section.OBJ_Key))
                                        pdfSubfolder = section.OBJ_Key;
                                    else
                                        pdfSubfolder = sectionType == MainObjectType.Section
                                            ? SECTION_REPORT_PDF_SUBFOLDER
                                            : LATERAL_REPORT_PDF_SUBFOLDER;
                                }

                                string mergedFilePath = MergePreviewFilesPerObject(pdfSubfolder,
                                    mediafileDestination, "SECINSP", secInsp?.INS_PK);
                                // Only the per-inspection PDF is attached to the inspection. The
                                // per-object merge below keeps no returned path.
                                AttachPrintedPdf(mergedFilePath, secInsp);
                            }
                        }

                        // Set only after an inspection was fully handled, so inspections skipped
                        // by the date range or the read-only rule do not consume the "first" slot.
                        isFirst = false;
                    }
                }
            }

            // This branch runs only when no inspection passed the selection filter. The
            // not-inspected entry goes to the profile list of the object's type when that
            // profile option asks for not-inspected objects.
            if (!dataFound)
            {
                var reportObject = NewReportObject(section, null);
                //Only Add not inspected if Report but Settings are for printing not inspected sections
                if (sectionType == MainObjectType.Section && m_printSettings.OptProfileSection.Selected &&
                        m_printSettings.OptProfileSection.IncludeNotInspected ||
                    sectionType != MainObjectType.Section && m_printSettings.OptProfileLateral.Selected &&
                        m_printSettings.OptProfileLateral.IncludeNotInspected)
                {
                    (sectionType == MainObjectType.Section ? m_sectionProfileList : m_lateralProfileList).AddProfileEntry(
                        reportObject.m_section, reportObject.m_sectionInspection, multipleInspection);
                }

                if (m_printSettings.OptProjectSummary.Selected &&
                    m_printSettings.OptProjectSummary.InspectionSummaryIncludeNotInspected)
                {
                    ProjectSummary.TryAddNotInspected(reportObject, m_printSettings);
                }

                ReportInformation.Add(InformationKind.Section, CoreLib.DataField(section.OBJ_Key), m_informationNoInspection);
            }

            // The TOC entry and the printed list are written once per object, not once per
            // inspection, and use the page offset captured at the start.
            if (inspectionPrinted)
            {
                var reportObject = NewReportObject(section, null);
                TOCType tocType = sectionType == MainObjectType.Section ? TOCType.Section : TOCType.Lateral;
                string nameForTOC = sectionType == MainObjectType.Section
                    ? m_printSettings.Report_Section
                    : m_printSettings.Report_Lateral;
                var contentItem = new Base.Reports.ContentPageItem(tocType, nameForTOC, offsetPage, reportObject, BaseReport.PageNrPrefixInspections() );
                m_contentItemList.Add(contentItem);
                if (sectionType == MainObjectType.Section)
                    m_printedSectionList.AddWithSequenceNumber(sectionPK);
                else
                    m_printedLateralList.AddWithSequenceNumber(sectionPK);
            }

            // V62: Merge all PDFs of an object into one preview, use that one to create a PDF and store it in the object
            if (m_printSettings.PDFperObject)
            {
                // Execute mediarenaming if opted in and print destination is not null
                string mediafileDestination = ExecuteMediaRenamingIfRequired(section, sectionType);
                if (mediafileDestination != null)
                {
                    string pdfSubfolder = string.Empty;
                    // Set pdfSubfolder only to specific subfolder if the user did not indicate they want all objects in one folder
                    if (!cbxAllInOneFolder.Checked)
                    {
                        // Unlike the per-inspection PDF, the per-object PDF always uses the fixed
                        // subfolder for its type, never the object key.
                        pdfSubfolder = sectionType == MainObjectType.Section
                            ? SECTION_REPORT_PDF_SUBFOLDER
                            : LATERAL_REPORT_PDF_SUBFOLDER;
                    }

                    MergePreviewFilesPerObject(pdfSubfolder, mediafileDestination, "SECTION", section?.OBJ_PK);
                }
            }

            // Summary pro Leitung und Rohr
            if (m_printSettings.OptSectionSummary.Selected ||
                m_printSettings.OptLateralSummary.Selected ||
                m_printSettings.OptProfileSection.Selected)
            {
                // The check by section key keeps an object from being summed twice when the graph
                // traversal reaches it more than once.
                if (!m_summaryObjectList.ContainsKey(sectionPK))
                {
                    if (sectionType == MainObjectType.Section)
                    {
                        if (useInspections.Inspections.Count > 0)
                            m_sectionUseInspections.Add(useInspections);
                        // For laterals only the PI and CLI counts are passed; the SCA count is
                        // used for sections only.
                        m_sectionSummaryValues.AddSection(section, useInspections, pdsIds.Count, clpIds.Count,
                            glyeIds.Count, m_printSettings);
                    }
                    else
                    {
                        if (useInspections.Inspections.Count > 0)
                            m_lateralUseInspections.Add(useInspections);
                        m_sectionSummaryValues.AddLateral(section, useInspections, pdsIds.Count, clpIds.Count);
                    }

                    m_summaryObjectList.AddWithSequenceNumber(sectionPK);
                }
            }
        }


        private ReportObjectAndInspection NewReportObject(SECTION section, SECINSP secInspection)
        {
            return _service.NewReportObject(section, secInspection);
        }

        private ReportObjectAndInspection NewReportObject(NODE node, NODINSP nodInspection)
        {
            return _service.NewReportObject(node, nodInspection);
        }

        private void AttachPrintedPdf(string mergedFilePath, SECINSP insp)
        {
            ReportCenterService.AttachPrintedPdf(mergedFilePath, insp);
        }

        private void UpdateJointsAndGallonsUsed(SECINSP secinsp)
        {
            _service.UpdateJointsAndGallonsUsed(secinsp);
        }

        private ReadOnlyCollection<Guid> GetAllowedInspections(SECTION section, MainObjectType sectionType)
        {
            return _service.GetAllowedInspections(section, sectionType);
        }

        /// <summary>
        ///     Use renamingfacade from UI (injected via property)
        /// </summary>
        private string ExecuteMediaRenamingIfRequired(object entity, MainObjectType sectionType)
        {
            // The facade is handed to the service right before every call, so the service always
            // works with the facade this form currently holds.
            _service.SetRenamingFacade(renamingFacade);
            return _service.ExecuteMediaRenamingIfRequired(entity, sectionType);
        }

        private string BuildDefaultReportName(MainObjectType sectionType, object entity)
        {
            return ReportCenterService.BuildDefaultReportName(sectionType, entity);
        }

        // Helper
        private string ReplaceIllegalFileNameCharacters(string fileName)
        {
            return ReportCenterService.ReplaceIllegalFileNameCharacters(fileName);
        }

        // Helper
        private string MakeUniqueFilePath(string filePath)
        {
            return ReportCenterService.MakeUniqueFilePath(filePath);
        }

        /// <summary>
        /// V62: Merge all preview PDFs of given object into one 
        /// </summary>
        /// <param name="subFolder">Subfolder of Object Folder, "" or Object Key or Workorder key</param>
        /// <param name="objName">Object folder</param>
        /// <param name="tableName">Object table</param>
        /// <param name="ownerId">Object PK</param>
        private string MergePreviewFilesPerObject(string subFolder, string objName, string tableName,
            Guid? ownerId)
        {
            return _service.MergePreviewFilesPerObject(subFolder, objName, tableName, ownerId,
                IsWorkOrderReportPrinted());
        }

        private IEnumerable<SECINSP> FilterAbandonedInspections(IEnumerable<SECINSP> secInspList,
            MainObjectType sectionType)
        {
            return _service.FilterAbandonedInspections(secInspList, sectionType);
        }

        private IEnumerable<SECINSP> FilterSectionInspections(Guid sectionPK, MainObjectType sectionType)
        {
            return _service.FilterSectionInspections(sectionPK, sectionType);
        }

        private IEnumerable<SECINSP> FilterCleaningInspections(Guid sectionPK, MainObjectType sectionType)
        {
            return _service.FilterCleaningInspections(sectionPK, sectionType);
        }

        private IEnumerable<SECINSP> FilterInspections(IEnumerable<SECINSP> inspList, MainObjectType sectionType)
        {
            return _service.FilterInspections(inspList, sectionType);
        }

        private List<NODINSP> FilterNodeInspections(IEnumerable<NODINSP> inspections, Guid nodePK)
        {
            return _service.FilterNodeInspections(inspections, nodePK);
        }

        private List<T> FilterAndOrderInspectionsByDate<T>(IEnumerable<T> inspections)
            where T : class, IObjectInspection
        {
            return _service.FilterAndOrderInspectionsByDate(inspections);
        }

        private MainObjectType GetSectionType(SECTION section)
        {
            return ReportCenterService.GetSectionType(section);
        }

        private MainObjectType GetSectionType(string sectionType)
        {
            return ReportCenterService.GetSectionType(sectionType);
        }

	    // Helper
	    private void ReportsFromLateralTab(BackgroundWorker worker, DoWorkEventArgs e, int progress, int interval
	        , List<MainObjectID> useIDs, int indent)
	    {
		    // Without the single-object option, all given objects are traversed as laterals, with
		    // a filter that starts empty.
		    if (!m_printSettings.OptSection_One_Selected)
		    {
			    SectionTraverseGraph(worker, e, progress, interval, useIDs, MainObjectType.Lateral,
				    new ReportCenterService.GuidFilter(), true);
			    return;
		    }

		    var topLevel = new List<MainObjectID>();
		    var connectedObjects = new List<MainObjectID>();

		    //  guid filter to determine students of the laterals. The filter is necessary, because students can be form any 
		    //  type of object. In the method FilterBySectionType those objects that should not be printed, are already filtered out.
		    //  Therefore it becomes necessary to recognize those in the subsequent prozess.
		    var students = new ReportCenterService.GuidFilter(true);

		    // search for path of highest sections in gprah of each selected lateral, keep track of visited objects
		    var visited = new Dictionary<Guid, bool>();
		    // For each selected lateral, the walk climbs parent links up to the topmost object. An
		    // object with no parent becomes a root: a lateral becomes a connected object, anything
		    // else a top-level section. visited keeps a root from being added twice.
		    foreach (var l in useIDs)
		    {
			    Guid objPK = l.ID;

			    students.allow(objPK);
			    // The loop ends when an object is missing, when a root is reached, or when the
			    // parent is already in the students filter. That last exit stops a climb already
			    // done from another lateral, and stops cycles through allowed laterals.
			    while (true)
			    {
				    // query parent of current node, stop if none
				    SectionReport current = PrintingQueriesHelper.QuerySection_ReportByPK(objPK, m_printSettings)
					    .FirstOrDefault();
				    if (current == null) break;

				    // query parent of current
				    SectionReport parent =
					    PrintingQueriesHelper.QuerySection_ReportByPK(current.ParentPK, m_printSettings)
						    .FirstOrDefault();

				    // if parent is null or already visited, add it to top level section list and stop
				    if (parent == null)
				    {
					    // lateral with no parent: sometimes user select objects to print that are not connected 
					    // to other sectios/objects in the project
					    var p = new MainObjectID { ID = current.PK };
					    if (visited.ContainsKey(p.ID)) break;
					    visited[p.ID] = true;

					    if (GetSectionType(current.Type) == MainObjectType.Lateral)
						    connectedObjects.Add(p);
					    else
						    topLevel.Add(p);
					    break;
				    }

				    // connect to parent or stop if parent is already visited

				    if (students.isAllowed(parent.PK)) break;
				    // allow nested laterals
				    if (GetSectionType(parent.Type) == MainObjectType.Lateral)
					    students.allow(parent.PK);
				    objPK = current.ParentPK;
			    }
		    }

		    //If objects are printed separated (because they have not the sam parents), column headers will not match to values for multiple objects
		    if (m_printSettings.OptInspectionCommon.PrintSeparate)
		    {
			    // In separate mode the graph result is discarded. The selected objects are printed
			    // directly as laterals, and the cleared filter restricts nothing.
			    connectedObjects = useIDs;
			    students.Clear();
		    }

		    visited = null;
		    topLevel.SortBySortOrder();
		    connectedObjects.SortBySortOrder();

		    // reports for each highest section/lateral 
		    int interval2 = (int)(interval * topLevel.Count / Math.Max(topLevel.Count + connectedObjects.Count, 1));
		    SectionTraverseGraph(worker, e, progress, interval2, topLevel, MainObjectType.Section, students, true);
		    progress += interval2;
		    // The remainder is taken by subtraction, so the two parts always add up to the full
		    // interval despite integer rounding.
		    interval2 = interval - interval2;
		    SectionTraverseGraph(worker, e, progress, interval2, connectedObjects, MainObjectType.Lateral, students, true);
	    }
	

	    private List<MainObjectID> FilterType(List<SectionReport> list, string type)
	    {
		    return ReportCenterService.FilterType(list, type);
	    }



	    // Helper
	    private void NodeReports(BackgroundWorker worker, DoWorkEventArgs e, int progress, int interval
		    , List<MainObjectID> nodeIDs, bool printConnected = true)
	    {
		    // The early return also guarantees a non-zero count for the division below.
		    if (nodeIDs.Count == 0 || !m_printSettings.OptNode_One_Selected) return;

		    // für jede node in nodeIDs
		    bool printRepeatingInspectionsOnce = m_printSettings.OptInspectionCommon.PrintRepeatingInspectionsOnce;
		    // offsetPage starts at the progress value, is passed by ref into the node print, and
		    // is then overwritten with the accumulated progress.
		    int offsetPage = progress;
		    float fProgress = progress;
		    // Float steps keep the rounding from adding up. For example, interval 10 over 4 nodes
		    // gives 2.5 each, and the cast is applied only to the running total.
		    float fInterval = (float)interval / nodeIDs.Count;
		    var connectedObjectsFilter = new ReportCenterService.GuidFilter();

		    int num = 0;
		    foreach (var mainObjectID in nodeIDs)
		    {
			    // Cancelling stops before the next node. Nodes already printed keep their TOC and
			    // list entries.
			    if (worker.CancellationPending)
			    {
				    e.Cancel = true;
				    return;
			    }

			    num++;
			    Guid nodePK = mainObjectID.ID;
			    // V62: If the user wants to print a preview PDF for each OBJ, the preview number needs to reset for each OBJ
			    // so the TOC is generated correctly
			    if (m_printSettings.PDFperObject)
			    {
				    m_printSettings.OptGeneral.PreviewPageNumber = 0;
			    }

			    int offsetPage2 = m_printSettings.OptGeneral.PreviewPageNumber + 1;
			    // With PrintRepeatingInspectionsOnce, a node already printed, for example one
			    // reached again through a connected object, is skipped entirely, including its
			    // progress step.
			    if (!printRepeatingInspectionsOnce || !m_printedNodeList.ContainsKey(nodePK))
			    {
				    ReportProgress(worker, progress, new string[] { m_statusPrinting, m_lblNode, num.ToString() }, 3);

				    NODE node = PrintingQueriesHelper.GetNodeByPK(nodePK, m_printSettings);
				    if (node != null)
				    {
					    bool inspectionPrinted = false;

					    if (m_printSettings.OptNode_One_Selected)
					    {
						    inspectionPrinted = PrintNodeInspections(worker, e, ref offsetPage, num, nodePK, node);
					    }

					    if (inspectionPrinted)
					    {
						    var contentItem = new Base.Reports.ContentPageItem(TOCType.Node, m_lblNode, offsetPage2
							    , new ReportObjectAndInspection() { m_node = node }, BaseReport.PageNrPrefixInspections());
						    m_contentItemList.Add(contentItem);
						    m_printedNodeList.AddWithSequenceNumber(nodePK);
					    }

					    // The filter is shared across all nodes, so a section connected to several
					    // nodes is handled once by the connected-object reports.
					    if (m_printSettings.OptInspectionCommon.PrintTogether & printConnected)
					    {
						    // get connected sections, connectedSections
						    var sections = PrintingQueriesHelper.QueryNodeConnectedSection(nodePK, m_printSettings).ToList() ;
						    NodeConnectedObjectsReports(worker, e, progress, connectedObjectsFilter, sections);
					    }

					    // V62: Merge all PDFs of an object into one preview, use that one to create a PDF and store it in the object
					    if (m_printSettings.PDFperObject)
					    {
						    // Execute mediarenaming if opted in and print destination is not null
						    string mediafileDestination =
							    ExecuteMediaRenamingIfRequired(node, MainObjectType.Node);
						    if (mediafileDestination != null)
						    {
							    string pdfSubfolder = string.Empty;
							    // Set pdfSubfolder only to specific subfolder if the user did not indicate they want all objects in one folder
							    if (!cbxAllInOneFolder.Checked)
							    {
								    pdfSubfolder = NODE_REPORT_PDF_SUBFOLDER;
							    }

							    MergePreviewFilesPerObject(pdfSubfolder, mediafileDestination, "NODE",
								    node?.OBJ_PK);
						    }
					    }

					    // Progress advances only for nodes that were found and processed. Skipped
					    // or missing nodes add nothing.
					    fProgress += fInterval;
					    offsetPage = (int)fProgress;
					    // more room for garbage collection
					    GarbageCollect(worker, offsetPage);
				    }


			    }
		    }
	    }
    }
}
