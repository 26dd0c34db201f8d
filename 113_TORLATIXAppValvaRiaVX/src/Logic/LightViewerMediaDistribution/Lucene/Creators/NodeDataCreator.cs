/*
 * Builds search-index documents for nodes, which the user-facing text calls manholes, and adds
 * each one to Context.LuceneContext. The constructor builds the shared print settings and sets
 * WCProject.CurrentProject, which every later GetDisplayValue and report call goes through.
 * Execute reads the nodes and the per-node inspections, then, inside one user-database action,
 * writes for each node a grid document, its inspection documents (each with a merged PDF preview,
 * observation documents and their media documents), a details document and one document per part.
 * Every document takes its id from m_currentIndex, and each child document stores its parent's id.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Creators.ViewModels;
using TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Documents;
using TORLATIX.Core;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Reporting;
using TORLATIX.ValvaRia.Reporting.Base;
using TORLATIX.ValvaRia.Reporting.Base.Helpers;
using TORLATIX.ValvaRia.Reporting.Base.Reports;
using TORLATIX.ValvaRia.Template;
using ValvaRia.Core.Models.Conditions;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Creators
{
    internal partial class NodeDataCreator : BaseCreator
    {
        /// <summary>
        /// Scope key passed to Translation.Txt for this class's progress texts.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.LightViewerMediaDistribution.Lucene.Creators.NodeDataCreator";

        #region Fields

        /// <summary>
        /// Supplies the databases, the progress callback, the Lucene context that collects the
        /// documents and the PDF output folder.
        /// </summary>
        private readonly CreatorContext Context;

        /// <summary>
        /// Next document id. Each document created here increments it, so ids run on from the
        /// constructor's value, and the final value is handed to the next creator.
        /// </summary>
        private int m_currentIndex;
        /// <summary>
        /// One print settings object shared by every inspection's PDF preview, so per-inspection
        /// state such as PreviewPageNumber must be reset before each preview.
        /// </summary>
        private PrintSettings m_printSettings;
        /// <summary>
        /// Kept as a field because CreateObservationDocument is reached through
        /// CreateInspectionDocument and does not receive the view as a parameter.
        /// </summary>
        private TemplateView m_nodeObservationView;

        /// <summary>
        /// Inspections keyed by INS_Node_FK. It is null until ReadInspectionData runs, so Execute
        /// must call that before any CreateInspectionDocument.
        /// </summary>
        private Dictionary<Guid, List<NodeInspectionViewModel>> _nodeInspections;

        #endregion

        #region Constructor

        /// <summary>
        /// InitPrintSettings replaces the global WCProject.CurrentProject, so constructing this
        /// creator changes the project that other code sees.
        /// </summary>
        public NodeDataCreator(CreatorContext _context, int currentIndex)
        {
            Context = _context;
            m_currentIndex = currentIndex;

            InitPrintSettings();
        }

        #endregion

        #region BaseCreator implementation

        /// <summary>
        /// Returns whatever nextCreatorToExecute gives for the advanced index, or null when no
        /// delegate is passed.
        /// </summary>
        public override BaseCreator Execute(Func<int, BaseCreator> nextCreatorToExecute)
        {
            Context.ShowProgress(Translation.Txt(CLASS_NAME, "ExecuteMessage", "Collecting manhole data"));

            // Later Create methods read _template for display values, so it must be set before
            // them. Each First call throws InvalidOperationException if the template lacks a view
            // with that name.
            _template = TemplateCatalogProvider.GetWCTemplate(Context.NodeTemplateId);

            var nodeView = _template.Views.First(x => x.Name == "grid_n");
            var nodeInspectionsDetailsView = _template.Views.First(x => x.Name == "detail_n_inspection");
            var nodeDetailsView = _template.Views.First(x => x.Name == "detail_n");
            m_nodeObservationView = _template.Views.First(x => x.Name == "grid_no");
            var nodePartsView = _template.Views.First(x => x.Name == "grid_n_part");

            // Materialised so the count is known for the progress message.
            var nodes = ReadData().ToList();
            ReadInspectionData();

            // When true, nodes without a completed or abandoned inspection produce no documents at
            // all.
            var ignoreOBjectsWithNoObservations = TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_IgnoreWithNoObservations");

            // All documents are built inside one database action, and its dbContext is passed down
            // to every GetDisplayValue call.
            WCProject.CurrentProject.UserDatabase.ExecuteAction(dbContext =>
            {
                for (var nodeIdx = 0; nodeIdx < nodes.Count; nodeIdx++)
                {
                    // Skipped nodes still count in the total, so with 5 nodes and the third
                    // skipped, the messages read 1, 2, 4 and 5 out of 5.
                    if (nodes[nodeIdx].Node == null)
                        continue;

                    if (ignoreOBjectsWithNoObservations && !CheckIfHasObservations(nodes[nodeIdx]))
                        continue;

                    var message = Translation.Txt(CLASS_NAME, "ProcessingSection", "Processing {0} manhole out of {1}");
                    Context.ShowProgress(string.Format(message, nodeIdx + 1, nodes.Count));

                    CreateNodeDocument(nodeView, nodeInspectionsDetailsView, nodeDetailsView, nodePartsView, nodes[nodeIdx], dbContext);
                }
            });

            return nextCreatorToExecute?.Invoke(m_currentIndex);
        }

        /// <summary>
        /// Despite its name, checks inspections rather than observations: true when the node has at
        /// least one non-deleted inspection that is abandoned or completed. A null Node or NODINSP
        /// gives a null count, which compares as false.
        /// </summary>
        private static bool CheckIfHasObservations(NodeViewModel nodeViewModel)
        {
            var itemsWithObservations = nodeViewModel.Node?.NODINSP?.Where(insp => !insp.INS_Deleted.HasValue && (insp.V_INS_Abandoned || insp.V_INS_Completed));

            if (itemsWithObservations?.Count() > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Loads all non-deleted nodes ordered by OBJ_SortOrder. The query runs at the inner
        /// ToList, while the outer Select stays lazy and creates the view models when the caller
        /// enumerates.
        /// </summary>
        private IEnumerable<NodeViewModel> ReadData()
        {
            var data = from node in Context.UserDatabase.Entity.NODE
                       where node.OBJ_Deleted == null
                       orderby node.OBJ_SortOrder
                       select new { NodeObj = node };

            return
               data.ToList().Select(
                  x =>
                  new NodeViewModel
                  (
                     x.NodeObj
                  )
               );
        }

        #endregion

        #region Methods

        /// <summary>
        /// Create data for Manhole.
        /// Creates documents for Manhole.
        /// </summary>
        private void CreateNodeDocument(TemplateView nodeListView, TemplateView inspectionView, TemplateView nodeDetailsView, TemplateView nodePartsView, NodeViewModel nodeViewModel, WCUSEREntities dbContext)
        {
            // Names and values both come from this one list, so position i of BoundColumns matches
            // position i of BoundValues.
            var visibleNodeColumns = nodeListView.Columns.Where(IsColumnVisible).ToList();

            var boundColumns = GetBoundColumns(visibleNodeColumns);
            // Lazy; the values are computed only when AdjustDisplayValues receives the ToList
            // below.
            var boundValues = visibleNodeColumns.Select(col => WCProject.CurrentProject.GetDisplayValue(col, _template, nodeViewModel.Node, dbContext, false));

            // The node takes its id before any child, so children can store it as
            // ContentDocumentId.
            var nodeDocument = new ContentDataDocument
            {
                Id = m_currentIndex++,
                BoundColumns = boundColumns,
                BoundValues = boundValues,
                ContentType = "grid_n"
            };

            // Both sequences are extended together so each name keeps its value, here an empty
            // one.
            nodeDocument.BoundColumns = nodeDocument.BoundColumns.Concat(new[] { "OBJ_CleverScan" });
            nodeDocument.BoundValues = nodeDocument.BoundValues.Concat(new[] { string.Empty });

            nodeDocument.BoundValues = AdjustDisplayValues(visibleNodeColumns, nodeDocument.BoundValues.ToList());

            // Ids follow this order. With m_currentIndex at 10, the node gets 10 and its first
            // inspection 11, then that inspection's report (if generated), observations and media,
            // and finally the details and part documents.
            Context.LuceneContext.Add(nodeDocument);

            CreateInspectionDocument(nodeViewModel, inspectionView, nodeDocument, dbContext);

            CreateNodeDetailsDocument(nodeViewModel, nodeDetailsView, nodeDocument, dbContext);

            CreateNodePartsDocument(nodeViewModel, nodePartsView, nodeDocument, dbContext);
        }

        /// <summary>
        /// Create data for Manhole Details.
        /// Creates documents for Manhole Details.
        /// </summary>
        private void CreateNodeDetailsDocument(NodeViewModel nodeViewModel, TemplateView nodeDetailsView, ContentDataDocument nodeDocument, WCUSEREntities dbContext)
        {
            // Exactly one details document per node, linked to the grid document through
            // ContentDocumentId.
            var visibleNodeColumns = nodeDetailsView.Columns.Where(IsColumnVisible).ToList();

            var boundColumns = GetBoundColumns(visibleNodeColumns);
            var boundValues = visibleNodeColumns.Select(col => WCProject.CurrentProject.GetDisplayValue(col, _template, nodeViewModel.Node, dbContext, false));

            var document = new ContentDetailsDataDocument
            {
                Id = m_currentIndex++,
                ContentDocumentId = nodeDocument.Id,
                BoundColumns = boundColumns,
                BoundValues = boundValues,
                ContentType = "detail_n"
            };

            document.BoundValues = AdjustDisplayValues(visibleNodeColumns, document.BoundValues.ToList());

            Context.LuceneContext.Add(document);
        }

        /// <summary>
        /// Create data for Manhole parts.
        /// Creates documents for Manhole parts.
        /// </summary>
        private void CreateNodePartsDocument(NodeViewModel nodeViewModel, TemplateView nodePartsView, ContentDataDocument nodeDocument, WCUSEREntities dbContext)
        {
            var visibleNodeColumns = nodePartsView.Columns.Where(IsColumnVisible).ToList();

            var boundColumns = GetBoundColumns(visibleNodeColumns);
            // One document per non-deleted part, all sharing the same column list. A node with no
            // live parts yields none.
            foreach (var nodePart in nodeViewModel.Node.NODPART.Where(t => t.NOP_Deleted == null))
            {
                var boundValues = visibleNodeColumns.Select(col => WCProject.CurrentProject.GetDisplayValue(col, _template, nodePart, dbContext, false));

                var document = new ContentDetailsDataDocument
                {
                    Id = m_currentIndex++,
                    ContentDocumentId = nodeDocument.Id,
                    BoundColumns = boundColumns,
                    BoundValues = boundValues,
                    ContentType = "grid_n_part"
                };

                document.BoundValues = AdjustDisplayValues(visibleNodeColumns, document.BoundValues.ToList());

                Context.LuceneContext.Add(document);
            }
        }

        /// <summary>
        /// Create data for Node Inspection.
        /// Create Node Inspection documents.
        /// </summary>
        private void CreateInspectionDocument(NodeViewModel nodeViewModel, TemplateView inspectionView, ContentDataDocument document, WCUSEREntities dbContext)
        {
            // TryGetValue leaves inspections null when the node has no entry; the check below
            // covers both null and an empty list.
            _nodeInspections.TryGetValue(nodeViewModel.Node.OBJ_PK, out var inspections);

            if (!(inspections?.Count > 0))
                return; //no data

            // Not materialised, so IsColumnVisible runs again each time this sequence is
            // enumerated below.
            var visibleInspectionColumns = inspectionView.Columns.Where(IsColumnVisible);

            foreach (var inspModel in inspections)
            {
                var inspectionDocument = new InspectionDocument
                {
                    ContentDocumentId = document.Id,
                    Id = m_currentIndex++,
                    Name = GetInspectionName(inspModel.Inspection),
                    ContentType = "detail_n_inspection",
                    BoundColumns = GetBoundColumns(visibleInspectionColumns),
                    BoundValues = visibleInspectionColumns.Select(col => WCProject.CurrentProject.GetDisplayValue(col, _template, inspModel.Inspection, dbContext, false))
                };

                inspectionDocument.BoundValues = AdjustDisplayValues(visibleInspectionColumns.ToList(), inspectionDocument.BoundValues.ToList());

                Context.LuceneContext.Add(inspectionDocument);

                // Bundle shared by the report generators and CreateObservationDocument. The
                // observation list is fetched once here using the shared print settings.
                var objectAndInspection = new ReportObjectAndInspection()
                {
                    m_node = nodeViewModel.Node,
                    m_nodeInspection = inspModel.Inspection,
                    m_nodeObservationList = PrintingQueriesHelper.GetNodeInspectionObservations(inspModel.Inspection.INS_PK, m_printSettings)
                };

                // The preview runs before the observations, so a report document's id comes before
                // the ids of that inspection's observations.
                PreparePdfPreview(objectAndInspection, inspectionDocument.Id);

                CreateObservationDocument(objectAndInspection, inspectionDocument.Id);
            }
        }

        /// <summary>
        /// Uses INS_Key when it is non-empty; otherwise builds "dd.MM.yyyy, HH:mm" from the start
        /// date and time, dropping the comma when either part is missing, and returns an empty
        /// string when both are missing.
        /// </summary>
        private string GetInspectionName(NODINSP nodinsp)
        {
            if (!string.IsNullOrEmpty(nodinsp.INS_Key))
            {
                return nodinsp.INS_Key;
            }

            bool hasDate = nodinsp.INS_StartDate.HasValue;
            bool hasTime = nodinsp.INS_StartTime.HasValue;

            return (hasDate ? nodinsp.INS_StartDate.Value.ToString("dd.MM.yyyy") : "") +
               (hasDate && hasTime ? ", " : "") +
               (hasTime ? nodinsp.INS_StartTime.Value.ToString("HH:mm") : "");
        }

        /// <summary>
        /// Create pdf preview file for manhole inspection report.
        /// </summary>
        private void PreparePdfPreview(ReportObjectAndInspection objectAndInspection, int luceneInspectionId)
        {
            // Reset because m_printSettings is reused for every inspection.
            m_printSettings.OptGeneral.PreviewPageNumber = 0;

            // Four reports are generated from the same bundle and settings; each one writes
            // preview output that is merged below.
            var generateNodeInspectionPdfPreview = new TORLATIX.ValvaRia.Reporting.Base.Reports.NodeReport("NOD-Inspection.lst", objectAndInspection);
            generateNodeInspectionPdfPreview.m_printSettings = m_printSettings;

            var generateNodePdfPreview = new Node2DSketchReport("NOD-2DSketch.lst", objectAndInspection);
            generateNodePdfPreview.m_printSettings = m_printSettings;

            var generateNodePicturesPdfPreview = new NodePictures("NOD-Pictures.lst", objectAndInspection, false);
            generateNodePicturesPdfPreview.m_printSettings = m_printSettings;

            var generateCleverScanPdfPreview = new CleverScan("NOD-CleverScan.lst", objectAndInspection);
            generateCleverScanPdfPreview.m_printSettings = m_printSettings;

            var nodeInspectionPdfPreviewStatus = generateNodeInspectionPdfPreview.GenerateReport(false, true,
                m_printSettings.ReportTitle_NodeInspection);
            var nodePdfPreviewStatus = generateNodePdfPreview.GenerateReport(false, true,
                m_printSettings.ReportTitle_Node2DSketch);
            var nodePicturesPdfPreviewStatus = generateNodePicturesPdfPreview.GenerateReport(false, true,
                m_printSettings.ReportTitle_NodePictures);
            var generateCleverScanPdfPreviewStatus =
                generateCleverScanPdfPreview.GenerateReport(false, true, m_printSettings.ReportTitle_NodeUnfoldedView);

            // One success is enough: the previews are merged into a single PDF with a random name
            // under PdfDistributionPath and then deleted. If none succeed, no report document is
            // added.
            if (nodeInspectionPdfPreviewStatus == GenerateStatus.Success || nodePicturesPdfPreviewStatus == GenerateStatus.Success ||
                 generateCleverScanPdfPreviewStatus == GenerateStatus.Success || nodePdfPreviewStatus == GenerateStatus.Success)
            {
                var pdfPreviewFilename = Guid.NewGuid().ToString("N") + ".pdf";
                m_printSettings.MergePreviewFiles(Path.Combine(Context.PdfDistributionPath, pdfPreviewFilename));
                m_printSettings.DeletePreviewFiles();

                //create pdf preview document
                var pdfDocument = new MediaDocument
                {
                    ContentType = "REPORT",
                    FileName = pdfPreviewFilename,
                    Id = m_currentIndex++,
                    InspectionDocumentId = luceneInspectionId
                };

                Context.LuceneContext.Add(pdfDocument);
            }
        }

        /// <summary>
        /// Create data for Observations.
        /// Create Observation documents.
        /// </summary>
        private void CreateObservationDocument(ReportObjectAndInspection objectAndInspection, int luceneInspectionId)
        {
            // Recomputed on every call, that is, once per inspection.
            var visibleObservationColumns = m_nodeObservationView.Columns.Where(IsColumnVisible).ToList();
            var observationBoundColumns = GetBoundColumns(visibleObservationColumns);

            foreach (NODOBS nodeObservation in objectAndInspection.m_nodeObservationList)
            {
                // Values are read by property name from the cast view model instead of through
                // GetDisplayValue, and converted with the invariant culture. The cast to
                // BoundProperty throws if a column is bound some other way.
                var nodeObservationViewModel = BaseObjects<NodeObservation, NODOBS>.Cast(nodeObservation);

                var document = new ObservationDocument
                {
                    InspectionDocumentId = luceneInspectionId,
                    Id = m_currentIndex++,
                    BoundColumns = observationBoundColumns,
                    BoundValues = visibleObservationColumns.Select(col => Convert.ToString(nodeObservationViewModel[((BoundProperty)col.BoundProperty).PropertyName], CultureInfo.InvariantCulture)),
                    ContentType = "grid_no"
                };
                Context.LuceneContext.Add(document);

                // Adds the media documents that belong to this observation, linked to both the
                // inspection and the observation document.
                CreateMediaDocument(objectAndInspection.m_nodeInspection, nodeObservation.OBS_PK, luceneInspectionId, document.Id);
            }
        }

        private void CreateMediaDocument(NODINSP nodinsp, Guid obsPK, int inspectionId, int observationId)
        {
            // Types starting with "PI" map to PIC and "CLI" to VIDEO; every other type that passes
            // the filter below ("CSC" or "SCA") maps to CLEVERSCAN.
            Func<NODOBSMM, string> getContentType = (obsMM) =>
            {
                return obsMM.OMM_Type.StartsWith("PI") ? "PIC" : (obsMM.OMM_Type == "CLI" ? "VIDEO" : "CLEVERSCAN");
            };

            Func<NODOBSMM, string> getFileName = (obsMM) =>
            {
                // Relative paths with literal backslashes: PI under Picture\Nod, CLI under
                // Video\Nod, CSC under Module\CleverScan plus OMM_FilePath, and everything else
                // (SCA) under Module\ScanEx plus OMM_FilePath.
                return obsMM.OMM_Type.StartsWith("PI") ? Path.Combine("Picture\\Nod", obsMM.OMM_FileName) :
                   obsMM.OMM_Type == "CLI" ? Path.Combine("Video\\Nod", obsMM.OMM_FileName) :
                   (obsMM.OMM_Type == "CSC" ? Path.Combine("Module\\CleverScan", obsMM.OMM_FilePath, obsMM.OMM_FileName) :
                   Path.Combine("Module\\ScanEx", obsMM.OMM_FilePath, obsMM.OMM_FileName));
            };

            // Collects media from all of the inspection's observations, then keeps only
            // non-deleted items of this observation. SCA items count only when their file type is
            // X3D. The Select is lazy, so ids are taken from m_currentIndex only when the sequence
            // is enumerated.
            var mediaDocuments = nodinsp.NODOBS.SelectMany(f => f.NODOBSMM).Where(f =>
                (f.OMM_Type.StartsWith("PI") || f.OMM_Type == "CLI" || (f.OMM_Type == "SCA" && f.OMM_FileType == "X3D") || f.OMM_Type == "CSC") && f.OMM_Deleted == null && f.OMM_Observation_FK == obsPK).Select(
                f =>
                {
                    return new MediaDocument
                    {
                        Id = m_currentIndex++,
                        ContentType = getContentType(f),
                        FileName = getFileName(f),
                        InspectionDocumentId = inspectionId,
                        ObservationDocumentId = observationId,
                        Unit = WCProject.CurrentProject.ProjectUnit(),
                        Distance = f.NODOBS.OBS_Depth != null ? f.NODOBS.OBS_Depth.ToString(CultureInfo.InvariantCulture) : "0",
                        TimeCtr = f.NODOBS.OBS_TimeCtr,
                        Description = f.NODOBS.OBS_Observation,
                        SortOrder = f.OMM_SortOrder ?? 0
                    };
                });

            Context.LuceneContext.AddRange(mediaDocuments);
        }

        /// <summary>
        /// Opens the project from the two databases and publishes it globally before building the
        /// settings. The PDF output path is a new GUID-named file under the project's PRJ_Path in
        /// Misc\Docu.
        /// </summary>
        private void InitPrintSettings()
        {
            var project = Context.UserDatabase.CurrentProject();
            WCProject.CurrentProject = WCProject.OpenUserDatabase(Context.SystemDatabase, Context.UserDatabase);

            m_printSettings = new VxPrintSettings(WCProject.CurrentProject)
            {
                ProjectDatabase = Context.UserDatabase,
                SystemDatabase = Context.SystemDatabase
            };

            m_printSettings.OptGeneral.PrintHeader = true;
            m_printSettings.OptGeneral.PrintHeaderContactData = true;
            m_printSettings.OptGeneral.OutputFilePath = Path.Combine(project.Data.PRJ_Path, "Misc\\Docu", Guid.NewGuid().ToString() + ".pdf");

            var projectRootFolder = GetProjectRootFolder();
            // The root folder is only overridden when one can be worked out from the connection.
            if (!string.IsNullOrEmpty(projectRootFolder))
            {
                m_printSettings.ProjectRootFolder = projectRootFolder;
            }
        }

        /// <summary>
        /// Returns the parent of the folder holding the user database file, for example
        /// X:\A\B\file.db gives X:\A. It reads "data source" from the connection string, falls back
        /// to the connection's DataSource, and returns null when no path is found or the file has
        /// no grandparent folder.
        /// </summary>
        private string GetProjectRootFolder()
        {
            string path = string.Empty;
            
            System.Data.Common.DbConnectionStringBuilder builder = new System.Data.Common.DbConnectionStringBuilder();
            builder.ConnectionString = Context.UserDatabase.Connector.Connector.Connection.ConnectionString;
            
            if (builder.ContainsKey("data source"))
            {
                path = Convert.ToString(builder["data source"]);
            }
            else
            {
                path = Context.UserDatabase.Connector.Connector.Connection.DataSource;
            }

            if (string.IsNullOrEmpty(path))
                return null;

            var dbFileInfo = new FileInfo(path);
            if (dbFileInfo.Directory == null)
                return null;
            if (dbFileInfo.Directory.Parent == null)
                return null;

            return dbFileInfo.Directory.Parent.FullName;
        }

        #endregion
    }

    /// <summary>The node creator's inspections per node, each with its job (CreateInspectionDocument looks them up).</summary>
    internal partial class NodeDataCreator
    {
        /// <summary>
        /// Loads all jobs into memory keyed by JOB_PK, then all non-deleted inspections ordered by
        /// INS_SortOrder and grouped per node. The grouping keeps that order inside each list. An
        /// inspection gets a null job when INS_Job_FK is empty or matches no loaded job.
        /// </summary>
        private void ReadInspectionData()
        {
            var jobs = Context.UserDatabase.Entity.JOB.ToList().ToDictionary(job => job.JOB_PK);
            _nodeInspections = Context.UserDatabase.Entity.NODINSP
                .Where(insp => insp.INS_Deleted == null)
                .OrderBy(insp => insp.INS_SortOrder)
                .ToList()
                .GroupBy(insp => insp.INS_Node_FK)
                .ToDictionary(group => group.Key, group => group
                    .Select(insp => new NodeInspectionViewModel(insp, insp.INS_Job_FK.HasValue && jobs.TryGetValue(insp.INS_Job_FK.Value, out var job) ? job : null))
                    .ToList());
        }
    }
}
