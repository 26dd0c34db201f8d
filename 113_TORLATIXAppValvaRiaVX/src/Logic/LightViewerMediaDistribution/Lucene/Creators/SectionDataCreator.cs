/*
 * Builds the Lucene documents for every undeleted section and lateral of the project and then
 * hands the next free document id to the following creator. Execute reads the sections with their
 * end nodes and the inspections grouped by section, then for each section adds a grid document,
 * its inspection documents (each with a merged PDF report document, its observation documents and
 * their picture and video documents), and finally a details document. Every document takes its Id
 * from the shared counter m_currentIndex, so ids follow the order in which documents are created.
 * The constructor must run first: it sets WCProject.CurrentProject and the print settings that all
 * later steps reuse.
 */
using TORLATIX.ValvaRia.Data.EFExtensions;
using TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Creators.ViewModels;
using TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Documents;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ValvaRia.Core.ModelExtensions;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.Reports;
using TORLATIX.ValvaRia.Reporting.Base.Reports.Measurements;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Creators
{
    internal partial class SectionDataCreator : BaseCreator
    {
        #region Fields

        /// <summary>
        /// Scope key passed to Core.Translation.Txt for this class's progress messages.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Creators.SectionDataCreator";

        /// <summary>
        /// The index for lucene documents.
        /// </summary>
        private int m_currentIndex;

        /// <summary>
        /// The creator context.
        /// </summary>
        private readonly CreatorContext Context;

        /// <summary>
        /// The (report) print settings.
        /// </summary>
        private PrintSettings m_printSettings;

        /// <summary>
        /// The section observation view.
        /// </summary>
        private TemplateView m_sectionObservationView;
        
        /// <summary>
        /// List of inspections per section.
        /// </summary>
        private Dictionary<Guid, List<InspectionViewModel>> _sectionInspections;

        #endregion

        #region Constructor

        /// <summary>
        /// InitPrintSettings runs here rather than in Execute, so the global
        /// WCProject.CurrentProject is already set when Execute and the display-value calls use it.
        /// </summary>
        public SectionDataCreator(CreatorContext _context, int currentIndex)
        {
            Context = _context;
            m_currentIndex = currentIndex;
        
            InitPrintSettings();
        }

        #endregion

        #region Public

        /// <summary>
        /// First throws if the template lacks any of the four named views, so a template without
        /// them stops the whole run.
        /// </summary>
        public override BaseCreator Execute(Func<int, BaseCreator> nextCreatorToExecute)
        {
            Context.ShowProgress(Core.Translation.Txt(CLASS_NAME, "ExecuteMessage", "Collecting Section/Lateral data"));

            _template = TemplateCatalogProvider.GetWCTemplate(Context.SectionTemplateId);
            var sectionListView = _template.Views.First(x => x.Name == "grid_s");
            var inspectionView = _template.Views.First(x => x.Name == "detail_s_inspection");
            var sectionDetailsView = _template.Views.First(x => x.Name == "detail_s");
            m_sectionObservationView = _template.Views.First(x => x.Name == "grid_so");

            // ToList materialises the view models once so that Count and indexing below see the
            // same objects.
            var sectionViewModels = ReadSectionData().ToList();
            // Fills _sectionInspections, which CreateInspectionDocument reads; it must run before
            // the loop.
            ReadInspectionData();

            // Defaults to false, so without the setting every section is processed.
            var ignoreObjectsWithNoObservations = TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_IgnoreWithNoObservations", false);
            
            // All sections share one database context, and every display value is read inside this
            // action.
            WCProject.CurrentProject.UserDatabase.ExecuteAction(dbContext =>
            {
                for (var index = 0; index < sectionViewModels.Count; index++)
                {
                    if (sectionViewModels[index].Section == null) continue;

                    // The progress count below still includes skipped sections: with 10 sections
                    // and the third skipped, the fourth reports "4 out of 10".
                    if (ignoreObjectsWithNoObservations && !CheckIfHasObservations(sectionViewModels[index]))
                    {
                        continue;
                    }
                    
                    var messageExecuteProcess = Core.Translation.Txt(CLASS_NAME, "ProcessingSection",
                        "Processing {0} Section/Lateral out of {1}");
                    Context.ShowProgress(string.Format(messageExecuteProcess, index + 1,
                        sectionViewModels.Count));
                    CreateSectionDocument(sectionListView, inspectionView, sectionDetailsView, sectionViewModels[index], dbContext);
                }
            });

            // Passes on the first unused id so the next creator keeps numbering without overlap;
            // returns null when no delegate is given.
            return nextCreatorToExecute?.Invoke(m_currentIndex);
        }

        /// <summary>
        /// Despite its name, counts the section's inspections that are not deleted and are
        /// abandoned or completed; a null section or inspection collection makes the result null,
        /// and null &gt; 0 is false.
        /// </summary>
        private static bool CheckIfHasObservations(
            SectionViewModel sectionViewModel)
        {
            var observations = (sectionViewModel.Section?.SECINSP?.Where(insp =>
                !insp.INS_Deleted.HasValue && (insp.V_INS_Abandoned || insp.V_INS_Completed)))
                ?.ToList();
            
            if (observations?.Count() > 0)
            {
                return true;
            }
            
            return false;
        }

        #endregion

        #region Private

        /// <summary>
        /// Uses the "grid_s" content type only for OBJ_Type "SEC"; any other type becomes "grid_l".
        /// </summary>
        private void CreateSectionDocument(TemplateView sectionView, TemplateView inspectionView, TemplateView sectionDetailsView, SectionViewModel sectionViewModel, WCUSEREntities dbContext)
        {
            var visibleColumns = sectionView.Columns.Where(IsColumnVisible).ToList();

            var sectionDocument = new ContentDataDocument
            {
                Id = m_currentIndex++,
                BoundColumns = GetBoundColumns(visibleColumns),
                BoundValues = visibleColumns.Select(col =>
                    WCProject.CurrentProject.GetDisplayValue(col, _template, sectionViewModel.Section, dbContext, false)),
                ContentType = sectionViewModel.Section.OBJ_Type == "SEC" ? "grid_s" : "grid_l"
            };

            // ToList evaluates the display values now, while the shared context is still open,
            // before AdjustDisplayValues rewrites them.
            sectionDocument.BoundValues = AdjustDisplayValues(visibleColumns, sectionDocument.BoundValues.ToList());
            
            Context.LuceneContext.Add(sectionDocument);

            // Inspections are created before the details document, so the details document gets an
            // id higher than every inspection, report, observation and media id of the section.
            CreateInspectionDocument(sectionViewModel, inspectionView, sectionDocument, dbContext);
            CreateSectionDetailsDocument(sectionViewModel, sectionDetailsView, sectionDocument, dbContext);
        }

        /// <summary>
        /// Linked to its section only through ContentDocumentId; it reads the same section entity
        /// as the grid document but through the "detail_s" view's columns.
        /// </summary>
        private void CreateSectionDetailsDocument(SectionViewModel sectionViewModel, TemplateView view, ContentDataDocument sectionDocument, WCUSEREntities dbContext)
        {
            var visibleColumns = view.Columns.Where(IsColumnVisible).ToList();

            var sectionDetailsDocument = new ContentDetailsDataDocument
            {
                Id = m_currentIndex++,
                ContentDocumentId = sectionDocument.Id,
                BoundColumns = GetBoundColumns(visibleColumns),
                BoundValues = visibleColumns.Select(col =>
                    WCProject.CurrentProject.GetDisplayValue(col, _template, sectionViewModel.Section, dbContext, false)),
                ContentType = "detail_s"
            };

            sectionDetailsDocument.BoundValues = AdjustDisplayValues(visibleColumns, sectionDetailsDocument.BoundValues.ToList());
            
            Context.LuceneContext.Add(sectionDetailsDocument);
        }

        /// <summary>
        /// The lookup key OBJ_PK matches INS_Section_FK, the grouping key built in
        /// ReadInspectionData; a section with no inspections adds nothing.
        /// </summary>
        private void CreateInspectionDocument(SectionViewModel sectionViewModel, TemplateView inspectionsDetailsView, ContentDataDocument document, WCUSEREntities dbContext)
        {
            _sectionInspections.TryGetValue(sectionViewModel.Section.OBJ_PK, out var inspections); 
            
            if (!(inspections?.Count > 0)) return;

            foreach (var inspModel in inspections)
            {
                var visibleColumns = inspectionsDetailsView.Columns.Where(IsColumnVisible).ToList();
                var inspectionDocument = new InspectionDocument
                {
                    ContentDocumentId = document.Id,
                    Id = m_currentIndex++,
                    Name = GetInspectionName(inspModel.Inspection),
                    ContentType = "detail_s_inspection",
                    BoundColumns = GetBoundColumns(visibleColumns),
                    BoundValues = visibleColumns.Select( col => 
                        WCProject.CurrentProject.GetDisplayValue(col, _template, inspModel.Inspection, dbContext, false)).ToList()
                };

                // Bundles the section, the inspection and its observations for the report classes
                // and for CreateObservationDocument.
                var objectAndInspection = new ReportObjectAndInspection
                {
                    m_section = sectionViewModel.Section,
                    m_sectionInspection = inspModel.Inspection,
                    m_sectionObservationList = PrintingQueriesHelper.GetSectionInspectionObservations(inspModel.Inspection.INS_PK, m_printSettings)
                };
                
                SetParents(sectionViewModel, objectAndInspection);

                inspectionDocument.BoundValues = AdjustDisplayValues(visibleColumns, inspectionDocument.BoundValues.ToList());
                
                // The report media document is added before the inspection document but carries
                // the inspection's already assigned id; e.g. inspection 11 gets report 12, then
                // observations start at 13.
                PreparePdfPreview(objectAndInspection, inspectionDocument.Id);
                
                Context.LuceneContext.Add(inspectionDocument);

                CreateObservationDocument(objectAndInspection, inspectionDocument.Id);
            }
        }

        /// <summary>
        /// Re-reads this section's OBJ_Section_REF through a fresh query; when it is missing or
        /// null the lookup uses Guid.Empty, and parent inspections are queried only when a parent
        /// section is found.
        /// </summary>
        private void SetParents(SectionViewModel sectionViewModel,
            ReportObjectAndInspection objectAndInspection)
        {
            var osekFk = sectionViewModel.Context.UserDatabase.ExecuteFunc(ctx =>
                    ctx.SECTION.FirstOrDefault(sec => sec.OBJ_PK == sectionViewModel.Section.OBJ_PK))?
                .OBJ_Section_REF;
            
            objectAndInspection.m_parentSection = PrintingQueriesHelper.GetSectionByPK(osekFk ?? Guid.Empty, m_printSettings);
            
            if (objectAndInspection.m_parentSection != null)
            {
                objectAndInspection.m_parentSectionInspections = PrintingQueriesHelper
                    .QuerySecInsp(objectAndInspection.m_parentSection.OBJ_PK, m_printSettings).ToList();
            }
        }

        /// <summary>
        /// INS_Key wins when non-empty; otherwise a date gives "dd.MM.yyyy", a time gives "HH:mm",
        /// both are joined by ", ", and neither gives an empty name.
        /// </summary>
        private string GetInspectionName(SECINSP secinsp)
        {
            if (!string.IsNullOrEmpty(secinsp.INS_Key)) return secinsp.INS_Key;
            var startDateExists = secinsp.INS_StartDate.HasValue; 
            var startTimeExists = secinsp.INS_StartTime.HasValue;
            var startDate = startDateExists ? secinsp.INS_StartDate.Value.ToString("dd.MM.yyyy") : ""; 
            var startTime = startTimeExists ? secinsp.INS_StartTime.Value.ToString("HH:mm") : "";
            return $"{startDate}{(startDateExists && startTimeExists ? ", " : "")}{startTime}";
        }

        private void PreparePdfPreview(ReportObjectAndInspection objectAndInspection, int luceneInspectionId)
        {
            // m_printSettings is shared by all inspections, so the preview page number is reset
            // before each inspection's reports.
            m_printSettings.OptGeneral.PreviewPageNumber = 0;
            var reportStatus = GenerateStatus.Unknown;
            var photoStatus = GenerateStatus.Unknown;
            var measurementStatus = GenerateStatus.Unknown;

            BaseReport inspectionReport;
            BaseReport photoReport;

            // Only "LAT" sections get the lateral reports; every other type gets the section
            // reports plus the inclination report, so measurementStatus stays Unknown for
            // laterals.
            if (objectAndInspection.m_section.OBJ_Type.Equals("LAT"))
            {
                inspectionReport = new SatelliteInspectionReport("LAT-Inspection.lst", objectAndInspection)
                {
                    m_printSettings = m_printSettings
                };

                photoReport = new SatellitePictures("LAT-Pictures.lst", objectAndInspection, false)
                {
                    m_printSettings = m_printSettings
                };

                reportStatus = inspectionReport.GenerateReport(false, true, m_printSettings.ReportTitle_LateralInspection);
                photoStatus = photoReport.GenerateReport(false, true, m_printSettings.ReportTitle_LateralPictues);
            }
            else
            {
                inspectionReport = new SectionInspectionReport("SEC-Inspection.lst", objectAndInspection)
                {
                    m_printSettings = m_printSettings
                };
    
                photoReport = new SectionPictures("SEC-Pictures.lst", objectAndInspection, false)
                {
                    m_printSettings = m_printSettings
                };
                
                var inclinationReport = new InclinationReport("SEC-Inclination-Default.lst", objectAndInspection)
                {
                    m_printSettings = m_printSettings
                };

                reportStatus = inspectionReport.GenerateReport(false, true, m_printSettings.ReportTitle_SectionInspection);
                photoStatus = photoReport.GenerateReport(false, true, m_printSettings.ReportTitle_SectionPictures);
                measurementStatus = inclinationReport.GenerateReport(false, true, m_printSettings.ReportTitle_Inclination);
            }

            // One successful report is enough to publish the merged PDF; if all fail, no file and
            // no media document are created.
            if (reportStatus == GenerateStatus.Success ||
                photoStatus == GenerateStatus.Success ||
                measurementStatus == GenerateStatus.Success)
            {
                // A "N" format GUID (32 hex digits, no hyphens) gives each PDF its own name in the
                // distribution folder.
                var reportFileName = Guid.NewGuid().ToString("N") + ".pdf";
                m_printSettings.MergePreviewFiles(Path.Combine(Context.PdfDistributionPath, reportFileName));
                // Preview files are deleted only after a merge, and only when at least one report
                // succeeded.
                m_printSettings.DeletePreviewFiles();

                // Stores only the file name, relative to Context.PdfDistributionPath.
                var mediaDocument = new MediaDocument
                {
                    ContentType = "REPORT",
                    FileName = reportFileName,
                    Id = m_currentIndex++,
                    InspectionDocumentId = luceneInspectionId
                };
                Context.LuceneContext.Add(mediaDocument);
            }
        }

        private void CreateObservationDocument(ReportObjectAndInspection objectAndInspection, int luceneInspectionId)
        {
            // The column list is built once and shared by every observation document of this
            // inspection.
            var visibleColumns = m_sectionObservationView.Columns.Where(IsColumnVisible).ToList();
            var boundColumns = GetBoundColumns(visibleColumns);
            
            foreach (var obs in objectAndInspection.m_sectionObservationList)
            {
                // Values are read through the cast object's indexer by bound property name and
                // converted with the invariant culture, so numbers keep a '.' decimal point.
                var secobservation = BaseObjects<SecObservation, SECOBS>.Cast(obs);

                // BoundValues stays a deferred query here, so the values are read whenever the
                // document's consumer enumerates it.
                var observationDocument = new ObservationDocument
                {
                    InspectionDocumentId = luceneInspectionId,
                    Id = m_currentIndex++,
                    BoundColumns = boundColumns,
                    BoundValues = visibleColumns.Select(col =>
                        Convert.ToString(secobservation[col.BoundProperty.PropertyName],
                            CultureInfo.InvariantCulture)),
                    ContentType = "grid_so"
                };

                Context.LuceneContext.Add(observationDocument);

                // Each observation's media documents follow it directly, so with one picture per
                // observation the ids run observation, picture, observation, picture.
                CreateMediaDocument(objectAndInspection.m_sectionInspection, obs.OBS_PK, luceneInspectionId,
                    observationDocument.Id);
            }
        }
        
        /// <summary>
        /// Keeps undeleted media whose type starts with "PI" (as pictures) or equals "CLI" (as
        /// videos) and that belong to the given observation.
        /// </summary>
        private void CreateMediaDocument(SECINSP secinsp, Guid obsPK, int inspectionId, int observationId)
        {
            // The Select is deferred, so ids are taken from m_currentIndex only when AddRange
            // enumerates the sequence.
            var mediaDocuments = secinsp.SECOBS.SelectMany(f => f.SECOBSMM)
                .Where(f => (f.OMM_Type.StartsWith("PI") || f.OMM_Type == "CLI") && !f.OMM_Deleted.HasValue &&
                            f.OMM_Observation_FK == obsPK)
                .Select(f => new MediaDocument
                {
                    Id = m_currentIndex++,
                    ContentType = f.OMM_Type.StartsWith("PI") ? "PIC" : "VIDEO",
                    FileName = f.OMM_Type.StartsWith("PI")
                        ? Path.Combine("Picture\\Sec", f.OMM_FileName)
                        : Path.Combine("Video\\Sec", f.OMM_FileName),
                    InspectionDocumentId = inspectionId,
                    ObservationDocumentId = observationId,
                    Unit = WCProject.CurrentProject.ProjectUnit(),
                    Distance = f.SECOBS.OBS_Distance.HasValue
                        ? f.SECOBS.OBS_Distance.ToString(CultureInfo.InvariantCulture)
                        : "0",
                    TimeCtr = f.SECOBS.OBS_TimeCtr,
                    Description = f.SECOBS.OBS_Observation,
                    SortOrder = f.OMM_SortOrder ?? 0
                });

            Context.LuceneContext.AddRange(mediaDocuments);
        }

        private void InitPrintSettings()
        {
            // The project is read before WCProject.CurrentProject is replaced, from the same user
            // database.
            var project = Context.UserDatabase.CurrentProject();
            WCProject.CurrentProject = WCProject.OpenUserDatabase(Context.SystemDatabase, Context.UserDatabase);
            m_printSettings = new VxPrintSettings(WCProject.CurrentProject)
            {
                ProjectDatabase = Context.UserDatabase,
                SystemDatabase = Context.SystemDatabase
            };

            m_printSettings.OptGeneral.PrintHeader = true;
            m_printSettings.OptGeneral.PrintHeaderContactData = true;
            // Each creator gets a random output file under the project's Misc\Docu folder.
            m_printSettings.OptGeneral.OutputFilePath = Path.Combine(project.Data.PRJ_Path, "Misc\\Docu",
                Guid.NewGuid().ToString() + ".pdf");

            // ProjectRootFolder is replaced only when a root folder can be derived; otherwise the
            // VxPrintSettings value stands.
            var rootFolder = GetProjectRootFolder();
            if (!string.IsNullOrEmpty(rootFolder))
            {
                m_printSettings.ProjectRootFolder = rootFolder;
            }
        }
        
        private string GetProjectRootFolder()
        {
            string dataSourceValue = string.Empty;
            var connectionStringBuilder = new System.Data.Common.DbConnectionStringBuilder
            {
                ConnectionString = Context.UserDatabase.Connector.Connector.Connection.ConnectionString
            };
            // DbConnectionStringBuilder matches keys case-insensitively, so "Data Source" is found
            // as well; without the key the connection's DataSource property is used.
            if (connectionStringBuilder.ContainsKey("data source"))
            {
                dataSourceValue = Convert.ToString(connectionStringBuilder["data source"]);
            }
            else
            {
                dataSourceValue = Context.UserDatabase.Connector.Connector.Connection.DataSource;
            }

            if (string.IsNullOrEmpty(dataSourceValue))
            {
                return null;
            }

            var dataSourceFileInfo = new FileInfo(dataSourceValue);
            
            // A path with no parent directory above the file's folder gives null, and the caller
            // then keeps its default.
            if (dataSourceFileInfo.Directory == null || dataSourceFileInfo.Directory.Parent == null)
            {
                return null;
            }

            return dataSourceFileInfo.Directory.Parent.FullName;
        }
        #endregion
    }

    /// <summary>
    /// The section creator's reading of the project (Execute reads the sections, then the
    /// inspections CreateInspectionDocument looks up per section), as the node creator reads its nodes:
    /// undeleted records in their sort order, each inspection with its job.
    /// </summary>
    internal partial class SectionDataCreator
    {
        private IEnumerable<SectionViewModel> ReadSectionData()
        {
            // Sections are undeleted and ordered by OBJ_SortOrder, which fixes the processing and
            // id order in Execute.
            var sections = Context.UserDatabase.Entity.SECTION
                .Where(section => section.OBJ_Deleted == null)
                .OrderBy(section => section.OBJ_SortOrder)
                .ToList();
            // Deleted nodes are left out of the dictionary, so a reference to one resolves to null
            // just like a missing reference.
            var nodes = Context.UserDatabase.Entity.NODE
                .Where(node => node.OBJ_Deleted == null)
                .ToList()
                .ToDictionary(node => node.OBJ_PK);

            NODE Node(Guid? id) => id.HasValue && nodes.TryGetValue(id.Value, out var node) ? node : null;
            // Deferred: each enumeration builds new view models, which is why Execute calls ToList
            // once.
            return sections.Select(section => new SectionViewModel(section, Node(section.OBJ_FromNode_REF), Node(section.OBJ_ToNode_REF), Context));
        }

        private void ReadInspectionData()
        {
            // All jobs are loaded, with no deleted filter; an inspection whose job is missing or
            // unset gets a null job.
            var jobs = Context.UserDatabase.Entity.JOB.ToList().ToDictionary(job => job.JOB_PK);
            // Sorting happens before GroupBy, which keeps source order inside each group, so every
            // section's list is in INS_SortOrder order.
            _sectionInspections = Context.UserDatabase.Entity.SECINSP
                .Where(insp => insp.INS_Deleted == null)
                .OrderBy(insp => insp.INS_SortOrder)
                .ToList()
                .GroupBy(insp => insp.INS_Section_FK)
                .ToDictionary(group => group.Key, group => group
                    .Select(insp => new InspectionViewModel(insp, insp.INS_Job_FK.HasValue && jobs.TryGetValue(insp.INS_Job_FK.Value, out var job) ? job : null))
                    .ToList());
        }
    }
}
