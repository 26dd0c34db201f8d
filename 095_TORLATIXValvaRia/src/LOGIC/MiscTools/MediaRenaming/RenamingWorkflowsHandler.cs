/*
 * Renames the photo and video files linked to a project's section and node observations so they
 * follow a naming pattern, changing both the files on disk and the file names stored on the media
 * rows. RunAsync checks the pattern, opens a progress dialog on the UI thread and starts a
 * background task. That task counts observations, then makes one pass over section media and one
 * over node media. Each pass reads the observation IDs once, loads them in pages of 500 inside
 * database contexts that are reopened after about every 10,000 observations, builds RenameCommand
 * lists for a page, moves the files and saves, moving the files back if the save fails. Problems
 * go as text into one shared warning bag instead of stopping the run, and any warning at the end
 * replaces the completion state with an error dialog; in simulation mode nothing is moved or saved
 * and only statistics are gathered.
 */
using TORLATIX.Core;
using TORLATIX.Core.Logs;
using TORLATIX.ValvaRia.CommonBase;
using TORLATIX.ValvaRia.CommonBase.Extensions;
using TORLATIX.ValvaRia.CommonBase.MediaRenamingSetup;
using TORLATIX.ValvaRia.Configuration.PlugIn.CommonModule;
using static TORLATIX.ValvaRia.Database.TORLATIXCommon;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Entity;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.Helpers;
using TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.Model;
using TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming.UI;
using TORLATIX.ValvaRia.MediaRenaming;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.IO;
using System.Linq;
using System.Security.Permissions;
using System.Threading;
using System.Threading.Tasks;

namespace TORLATIX.ValvaRia.LOGIC.MiscTools.MediaRenaming
{
    /// <summary>
    /// Renames media files for all project's inspections
    /// </summary>
    public partial class RenamingWorkflowsHandler
    {
        /// <summary>
        /// First argument of every Translation call in this class, paired with a message key and an
        /// English default text.
        /// </summary>
        private const string CLASS_NAME = "PluginProjectMediaFilesRenaming.RenamingModule.RenamingService";
        /// <summary>
        /// Number of observation IDs loaded per page. Each page is renamed and saved as one unit,
        /// so a failed save undoes the moves of at most one page.
        /// </summary>
        private const int TakeSize = 500;

        /// <summary>
        /// A null pattern makes RunAsync return without doing anything and makes GetNameForPDF
        /// return null.
        /// </summary>
        private readonly Pattern _pattern;
        private readonly ILogger _logger;
        /// <summary>
        /// When true, pages are still loaded but RenameMedia, file moves and SaveChanges are
        /// skipped, and the inspection queries write into _simulationStats.
        /// </summary>
        private readonly bool _isSimulation;
        private readonly string _projectRootPath;
        /// <summary>
        /// Created anew at the start of each RunAsync and written to from the background task. Any
        /// entry left at the end of a run makes RunAsync show the error dialog instead of the
        /// completion state.
        /// </summary>
        private ConcurrentBag<string> m_warningList;

        private readonly ProgressBarDialog _progressBar;
        private readonly RenamingDatabaseHelper _renamingDatabaseHelper;
        private MediaNameProvider _mediaNameProvider;
        /// <summary>
        /// Filled only in simulation mode, through the inspection queries, and shown by
        /// ProgressCompleted.
        /// </summary>
        private SimulationStatistics _simulationStats = new SimulationStatistics();

        /// <summary>
        /// Scheduler for the thread that built this instance; ShowProgressDialog runs the modal
        /// progress dialog on it.
        /// </summary>
        private readonly TaskScheduler _uiTaskScheduler;

        /// <summary>
        /// Initializes a new instance of the <see cref="RenamingWorkflowsHandler"/> class.
        /// </summary>
        /// <param name="logger">Service logger</param>
        /// <param name="pattern">The pattern.</param>
        /// <param name="simulation">True, if it called from simulation. False, if it called from update.</param>
        public RenamingWorkflowsHandler(Pattern pattern, ILogger logger = null, bool simulation = false)
        {
            _pattern = pattern;
            _logger = logger;
            _isSimulation = simulation;
            _projectRootPath = Application.Environment.ProjectRoot;

            _progressBar = new ProgressBarDialog();
            // FromCurrentSynchronizationContext throws InvalidOperationException when the
            // constructing thread has no synchronization context, so the handler has to be created
            // on a UI thread.
            _uiTaskScheduler = TaskScheduler.FromCurrentSynchronizationContext();

            _mediaNameProvider = new MediaNameProvider(_pattern, new FiletimeHelper());

            // The database helper gets the same provider, so field requirements and names come
            // from one pattern setup. The provider's CustomPatternParentType is changed before
            // each media name is built, so names must be built one at a time.
            _renamingDatabaseHelper = new RenamingDatabaseHelper(_mediaNameProvider);
        }

        /// <summary>
        /// Determine if we need to rename context
        /// </summary>
        /// <param name="contextType">Context rename type</param>
        /// <param name="required">Required rename context</param>
        /// <returns></returns>
        public bool ShouldRename(RenamingAction contextType, RenamingAction required)
        {
            // Project and Simulation cover every context; any other request matches only the same
            // context. Example: ShouldRename(Node, Section) is false, while ShouldRename(Node,
            // Project) is true.
            return required == RenamingAction.Project
                || required == RenamingAction.Simulation
                || contextType.Equals(required);
        }

        /// <summary>
        /// Run process as an asynchronous operation.
        /// </summary>
        /// <param name="actionType">Rename section/node/(section and node)</param>
        /// <returns></returns>
        public async Task RunAsync(RenamingAction actionType)
        {
            // A fresh bag per run keeps warnings from an earlier run from being shown again.
            m_warningList = new ConcurrentBag<string>();

            // A false CanRun ends the run before any dialog is shown.
            if (!CanRun())
            {
                return;
            }

            if (_pattern == null)
            {
                return;
            }
            else if (_pattern.Name == "Custom")  // check if fields exists
            {
                // For a pattern named "Custom", Section and Lateral actions both need the section
                // photo and video patterns. A missing pattern only adds a warning here, and the
                // check below stops the run.
                if (actionType == RenamingAction.Section || actionType == RenamingAction.Lateral)
                {
                    if (string.IsNullOrEmpty(_pattern.SectionPhotoPatternModel?.Pattern)
                       || string.IsNullOrEmpty(_pattern.SectionVideoPatternModel?.Pattern))
                        m_warningList.Add(Translation.Txt(CLASS_NAME, "ErrorMessageMissingSectionLatCustomPattern", "Please check the section custom patterns, one pattern is not correctly set"));
                }
                if (actionType == RenamingAction.Node)
                {
                    if (string.IsNullOrEmpty(_pattern.NodePhotoPatternModel?.Pattern)
                       || string.IsNullOrEmpty(_pattern.NodeVideoPatternModel?.Pattern))
                        m_warningList.Add(Translation.Txt(CLASS_NAME, "ErrorMessageMissingNodeCustomPattern", "Please check the node custom patterns, one pattern is not correctly set"));
                }
                // Project needs all four patterns. A Simulation action is not checked, so a
                // simulation goes on even when a custom pattern is incomplete.
                if (actionType == RenamingAction.Project)
                {
                    if (string.IsNullOrEmpty(_pattern.NodePhotoPatternModel?.Pattern)
                       || string.IsNullOrEmpty(_pattern.NodeVideoPatternModel?.Pattern)
                       || string.IsNullOrEmpty(_pattern.SectionPhotoPatternModel?.Pattern)
                       || string.IsNullOrEmpty(_pattern.SectionVideoPatternModel?.Pattern))
                        m_warningList.Add(Translation.Txt(CLASS_NAME, "ErrorMessageMissingProjectCustomPattern", "Please check the settings, one pattern is not correctly set"));
                }
            }

            // Warnings from the pattern check stop the run before the progress dialog opens.
            if (m_warningList.Count > 0)
            {
                ErrorNotificationDialog notificationForm = new ErrorNotificationDialog(m_warningList);
                notificationForm.ShowDialog();
                return;
            }

            // Opened with a maximum of 1 because the counts are not known yet. The background task
            // sets the real maximum once it has counted.
            ShowProgressDialog(1);

            // All renaming runs off the UI thread, and sections are finished before nodes start.
            // The await waits for the continuation, which turns exceptions into warnings, so an
            // exception thrown in this task never reaches the caller of RunAsync.
            await Task.Factory.StartNew(() =>
            {
                int sectionObservationsCount = 0;
                int nodeObservationsCount = 0;

                // Counts are read in their own short context before either pass opens its
                // contexts.
                WCProject.CurrentProject.UserDatabase.ExecuteAction((context) =>
                {
                    sectionObservationsCount = _renamingDatabaseHelper.CalculateSectionObservationsCount(context);
                    nodeObservationsCount = _renamingDatabaseHelper.CalculateNodeObservationsCount(context);

                    var progressMax = sectionObservationsCount + nodeObservationsCount;
                    // A project without observations still gets a maximum of 1, never 0.
                    ResetProgress(progressMax > 0 ? progressMax : 1);
                });

                ProceedWithSectionMedias(actionType, sectionObservationsCount);
                ProceedWithNodeMedias(actionType, nodeObservationsCount);
            }).ContinueWith((ancestor) =>
            {
                // Exception messages with their stack traces go into the same bag as the per-file
                // warnings.
                if (ancestor.IsFaulted && ancestor.Exception?.InnerExceptions != null)
                {
                    foreach (var ex in ancestor.Exception.InnerExceptions)
                    {
                        m_warningList.Add(ex.Message + ", " + ex.StackTrace);
                    }
                }
            });

            // Checked after all background work. Any per-file warning, such as a missing source
            // file, also counts, so even a mostly successful run closes the progress dialog and
            // shows the error dialog.
            if (m_warningList.Count > 0)
            {
                CloseProgressBar();
                ErrorNotificationDialog notificationForm = new ErrorNotificationDialog(m_warningList);
                notificationForm.ShowDialog();
                return;
            }

            // Reached only when no warning at all was collected.
            ProgressCompleted();
        }

        /// <summary>
        /// Section pass. allObservationsCount comes from CalculateSectionObservationsCount. The
        /// page loop ends when the processed count reaches it or when a page comes back empty.
        /// </summary>
        private void ProceedWithSectionMedias(RenamingAction launchFor, int allObservationsCount)
        {
            var processedObservationsIdList = new List<Guid>();
            List<Guid> allObservationsIdList = null;
            string currentProjectPath = null;
            List<SECINSP> inspections = null;

            var userCtx = WCProject.CurrentProject.UserDatabase;
            var metaDb = WCProject.CurrentProject.MetaDatabase;

            // The ID list and project path are read once in a separate context. The IDs are
            // ordered by inspection, sort order and key, so the pages follow inspection order.
            userCtx.ExecuteAction((ctx) =>
            {
                //------------GET needed data (IDs only to minimize memory consumption)
                allObservationsIdList = (from o in ctx.SECOBS
                                         where o.OBS_Deleted == null
                                         orderby o.OBS_Inspection_FK, o.OBS_SortOrder, o.OBS_PK
                                         select o.OBS_PK)
                                           .ToList();

                // Path from the first PROJECT row. It is combined with _projectRootPath to find
                // the media folders.
                currentProjectPath = (from f in ctx.PROJECT select f.PRJ_Path).FirstOrDefault();
            });

            int processedObservationsCount = 0;
            List<SECOBS> observationsPart = null;


            // Counts the contexts opened so far; context number n keeps loading pages until the
            // processed count reaches n × 10,000.
            int iteration = 1;
            bool recreateContextOnNextIteration;
            // Targets reserved by CheckIfFileCanBeRenamed over every page of this pass, so media
            // in different pages cannot be given the same new name. A rolled-back page frees its
            // entries again.
            List<string> newPaths = new List<string>();
            do
            {
                recreateContextOnNextIteration = false;

                // Each outer round opens one user and one meta context and uses them for all its
                // pages. Reopening after 10,000 observations means no single context holds the
                // entities of every page.
                userCtx.ExecuteAction((ctx) =>
                {
                    metaDb.ExecuteAction((metaCtx) =>
                    {
                        // Inspections are reloaded in each new context so they belong to the same
                        // context as the observations they are matched with. For a Node action
                        // this list is empty.
                        inspections = GetSectionInspectionsToProceed(ctx, launchFor);

                        while (!recreateContextOnNextIteration && allObservationsCount > processedObservationsCount)
                        {
                            // Page n takes the IDs from position (n - 1) × 500 onward.
                            List<Guid> partSecIdList = allObservationsIdList.Skip(processedObservationsCount).Take(TakeSize).ToList();

                            observationsPart = GetSectionObservationsToProceed(ctx, launchFor, partSecIdList);

                            processedObservationsCount += observationsPart.Count;
                            // Example with 25,000 observations: the first context stops at 10,000,
                            // the second at 20,000, and the third handles the last 5,000.
                            if (processedObservationsCount >= 10000 * iteration)
                            {
                                recreateContextOnNextIteration = true;
                            }

                            // An empty page ends the pass. This is the normal exit for a Node
                            // action, and it also happens when the page query failed and
                            // CaptureExceptionsAsWarnings returned an empty list.
                            if (observationsPart.Count == 0) break;
                            if (!_isSimulation)
                            {
                                // Only builds commands; ProcessRenameCommands moves the files.
                                var renameCommands = RenameMedia(observationsPart, inspections, currentProjectPath, processedObservationsIdList, newPaths, ctx, metaCtx);

                                if (renameCommands.Count > 0)
                                {
                                    // Files are moved and row names changed before the save below,
                                    // so the disk is ahead of the database until SaveChanges
                                    // returns.
                                    ProcessRenameCommands(renameCommands);
                                }

                                //----------WRITE
                                try
                                {
                                    // When the save throws, the page's moved files and row names
                                    // are put back and the loop carries on with the next page.
                                    ctx?.SaveChanges(false);
                                }
                                catch (Exception ex)
                                {
                                    m_warningList.Add(ex.Message);
                                    RollbackMediaFileChanges(renameCommands, newPaths);
                                }
                            }
                        }
                    });
                });
                iteration++;
            }
            while (recreateContextOnNextIteration);
        }

        /// <summary>
        /// Node pass with the same context handling as the section pass. Here two counters are
        /// kept: fetchedObservationsCount says where the next page starts, and
        /// processedObservationsCount says how many observations have gone to renaming.
        /// </summary>
        private void ProceedWithNodeMedias(RenamingAction launchFor, int allObservationsCount)
        {
            var processedObservationsIdList = new List<Guid>();
            List<Guid> allObservationsIdList = null;
            string currentProjectPath = null;
            List<NODINSP> inspections = null;

            var userCtx = WCProject.CurrentProject.UserDatabase;
            var metaDb = WCProject.CurrentProject.MetaDatabase;

            userCtx.ExecuteAction((ctx) =>
            {
                //------------GET needed data (IDs only to minimize memory consumption)
                allObservationsIdList = (from o in ctx.NODOBS
                                         where o.OBS_Deleted == null
                                         orderby o.OBS_Inspection_FK, o.OBS_SortOrder, o.OBS_PK
                                         select o.OBS_PK).ToList();

                currentProjectPath = (from f in ctx.PROJECT select f.PRJ_Path).FirstOrDefault();
            });

            int processedObservationsCount = 0;
            // Runs one page ahead of processedObservationsCount, except right after a context
            // change.
            int fetchedObservationsCount = 0;
            List<NODOBS> observationsPart = null;
            Task<List<NODOBS>> fetchDataTask = null;

            // True at the start and after each context change, so the first page of every context
            // is loaded through that context.
            bool firstIteration = true;
            bool recreateContextOnNextIteration;
            List<string> newPaths = new List<string>();
            do
            {
                recreateContextOnNextIteration = false;

                userCtx.ExecuteAction((ctx) =>
                {
                    metaDb.ExecuteAction((metaCtx) =>
                    {
                        inspections = GetNodeInspectionsToProceed(ctx, launchFor);

                        while (!recreateContextOnNextIteration && allObservationsCount > processedObservationsCount)
                        {
                            // Built from the fetched position, so it names the page after the one
                            // already held in observationsPart.
                            List<Guid> partNodeIdList = allObservationsIdList
                                .Skip(fetchedObservationsCount)
                                .Take(TakeSize)
                                .ToList();

                            // The first page of each context is loaded here. Each later page is
                            // fetched on this thread before the current one is renamed, and it is
                            // collected once the current page has been handled.
                            if (firstIteration)
                            {
                                firstIteration = false;
                                // Example on the first round: IDs 0–499 are loaded, fetched
                                // becomes 500 and partNodeIdList is rebuilt to IDs 500–999 for the
                                // prefetch below.
                                observationsPart = GetNodeObservationsToProceed(ctx, launchFor, partNodeIdList);
                                fetchedObservationsCount += observationsPart.Count;
                                partNodeIdList = allObservationsIdList.Skip(fetchedObservationsCount).Take(TakeSize).ToList();
                            }

                            processedObservationsCount += observationsPart.Count;
                            // When this page brings the count up to the total, no further page is
                            // fetched.
                            var isLastIteration = allObservationsCount <= processedObservationsCount;
                            // Example: after 20 full pages the count is 10,000. This page is still
                            // renamed, nothing is prefetched, the inner loop ends, and the next
                            // context starts loading at fetched position 10,000.
                            if (processedObservationsCount > 0 && processedObservationsCount % 10000 == 0)
                            {
                                recreateContextOnNextIteration = true;
                                firstIteration = true;
                            }

                            // An empty page means all pages are done, the action is Section (the
                            // node query then returns an empty list), or a page query failed.
                            if (observationsPart.Count == 0) break;

                            if (!isLastIteration && !recreateContextOnNextIteration)
                            {
                                // The next page is fetched through ctx on this thread, so it never
                                // runs at the same time as the rename.
                                fetchDataTask = Task.FromResult(GetNodeObservationsToProceed(ctx, launchFor, partNodeIdList));
                            }

                            if (!_isSimulation)
                            {
                                // Renames the page loaded in the previous round, while the
                                // prefetched page waits in fetchDataTask.
                                var renameCommands = RenameMedia(observationsPart, inspections, currentProjectPath, processedObservationsIdList, newPaths, ctx, metaCtx);

                                if (renameCommands.Count > 0)
                                {
                                    ProcessRenameCommands(renameCommands);
                                }

                                //----------WRITE
                                try
                                {
                                    ctx?.SaveChanges(false);
                                }
                                catch (Exception ex)
                                {
                                    m_warningList.Add(ex.Message);
                                    RollbackMediaFileChanges(renameCommands, newPaths);
                                }
                            }

                            if (fetchDataTask != null)
                            {
                                // Collecting the fetch here turns the prefetched page into
                                // the next observationsPart, in simulation runs as well.
                                observationsPart = fetchDataTask.Result;
                                // Adding the real page size keeps the next Skip in line with what
                                // was actually loaded.
                                fetchedObservationsCount += observationsPart.Count;
                                fetchDataTask = null;
                            }
                        }
                    });
                });
            }
            while (recreateContextOnNextIteration);
        }

        /// <summary>
        /// The task runs on the UI scheduler and ShowDialog blocks that task until the dialog
        /// closes. This method returns right away and does not wait for it.
        /// </summary>
        private void ShowProgressDialog(int max)
        {
            Task.Factory.StartNew(() =>
            {
                _progressBar.ResetProgress(max);
                _progressBar.ShowDialog();
            }, CancellationToken.None, TaskCreationOptions.None, _uiTaskScheduler);
        }

        /// <summary>
        /// Called from the background task after counting, so the update goes through
        /// DispatcherHelper.
        /// </summary>
        private void ResetProgress(int max)
        {
            DispatcherHelper.BeginInvokeIfRequired(_progressBar, () =>
            {
                _progressBar.ResetProgress(max);
            });
        }

        /// <summary>
        /// In simulation mode this also opens the non-modal statistics dialog with the counts
        /// gathered by the inspection queries.
        /// </summary>
        private void ProgressCompleted()
        {
            DispatcherHelper.BeginInvokeIfRequired(_progressBar, () =>
            {
                _progressBar.ProgressCompleted(_isSimulation);
                if (_isSimulation)
                {
                    var statsForm = new StatDialog(_pattern, _simulationStats);
                    statsForm.Show();
                }
            });
        }

        /// <summary>
        /// Used on a failed run, just before the error dialog is shown.
        /// </summary>
        private void CloseProgressBar()
        {
            DispatcherHelper.BeginInvokeIfRequired(_progressBar, () =>
            {
                _progressBar.Close();
            });
        }

        #region memebers for sectionMedias

        /// <summary>
        /// Turns any exception from a data query into a warning and an empty list. An empty
        /// observation page ends that pass early. An empty inspection list makes RenameMedia find
        /// no matches, so the page is loaded but nothing in it is renamed.
        /// </summary>
        private List<T> CaptureExceptionsAsWarnings<T>(Func<List<T>> func)
        {
            try
            {
                return func.Invoke();
            }
            catch (Exception ex)
            {
                m_warningList.Add(ex.Message + "," + ex.StackTrace);
                return new List<T>();
            }
        }

        /// <summary>
        /// Returns node inspections only when ShouldRename allows Node. The statistics object is
        /// passed only in simulation mode.
        /// </summary>
        private List<NODINSP> GetNodeInspectionsToProceed(WCUSEREntities entities, RenamingAction launchFor)
        {
            if (!ShouldRename(RenamingAction.Node, launchFor))
            {
                return new List<NODINSP>();
            }

            return CaptureExceptionsAsWarnings(
                () => _renamingDatabaseHelper.GetNodeInspectionsToProceed(entities, _isSimulation ? _simulationStats : null));
        }

        /// <summary>
        /// Unlike the node version, only a Node action is excluded. Section, Lateral, Project and
        /// Simulation all reach the helper, which also gets the action.
        /// </summary>
        private List<SECINSP> GetSectionInspectionsToProceed(WCUSEREntities entities, RenamingAction launchFor)
        {
            if (launchFor == RenamingAction.Node)
            {
                return new List<SECINSP>();
            }

            return CaptureExceptionsAsWarnings(
                () => _renamingDatabaseHelper.GetSectionInspectionsToProceed(entities, launchFor, _isSimulation ? _simulationStats : null));
        }

        private List<SECOBS> GetSectionObservationsToProceed(WCUSEREntities entities, RenamingAction launchFor, List<Guid> sectionObservationIdList)
        {
            if (launchFor == RenamingAction.Node)
            {
                return new List<SECOBS>();
            }

            return CaptureExceptionsAsWarnings(
                () => _renamingDatabaseHelper.GetSectionObservationsToProceed(entities, sectionObservationIdList));
        }

        private List<NODOBS> GetNodeObservationsToProceed(WCUSEREntities entities, RenamingAction launchFor, List<Guid> nodeObservationIdList)
        {
            if (launchFor == RenamingAction.Section)
            {
                return new List<NODOBS>();
            }

            return CaptureExceptionsAsWarnings(
                () => _renamingDatabaseHelper.GetNodeObservationsToProceed(entities, nodeObservationIdList));
        }

        /// <summary>
        /// Builds the name a PDF for the entity would get, choosing the media type and current
        /// template from the entity kind. A SECTION, or a section inspection whose section has
        /// OBJ_Type "LAT", uses the lateral type and template, and nodes and node inspections use
        /// the node ones. Any other entity type, a null entity or a null pattern give null.
        /// </summary>
        public string GetNameForPDF(object entity, WCUSEREntities dbContext, WCMETAEntities metaDbContext)
        {
            if (entity == null || _pattern == null)
            {
                return null;
            }

            MediaType mediaType;
            Guid templateGuid;
            IMainSewerObject pdfParent = null;

            if (entity is SECTION currentSec)
            {
                mediaType = currentSec.OBJ_Type == "LAT" ? MediaType.LateralPDF : MediaType.SectionPDF;

                templateGuid = currentSec.OBJ_Type == "LAT"
                    ? WCProject.CurrentProject.CurrentTemplateLateral.Id()
                    : WCProject.CurrentProject.CurrentTemplateSection.Id();
            }
            else if (entity is NODE)
            {
                mediaType = MediaType.NodePDF;
                templateGuid = WCProject.CurrentProject.CurrentTemplateNode.Id();
            }
            else if (entity is SECINSP secInsp)
            {
                // The parent section's type decides between lateral and section, and the section
                // is passed on as the parent for the name data.
                var parentSec = dbContext.SECTION.FirstOrDefault(sec => sec.OBJ_PK == secInsp.INS_Section_FK);
                mediaType = parentSec.OBJ_Type == "LAT" ? MediaType.LateralInspectionPDF : MediaType.SectionInspectionPDF;

                templateGuid = parentSec.OBJ_Type == "LAT"
                    ? WCProject.CurrentProject.CurrentTemplateLateral.Id()
                    : WCProject.CurrentProject.CurrentTemplateSection.Id();
                pdfParent = parentSec;
            }
            else if (entity is NODINSP nodInsp)
            {
                var node = dbContext.NODE.FirstOrDefault(nod => nod.OBJ_PK == nodInsp.INS_Node_FK);
                mediaType = MediaType.NodeInspectionPDF;
                templateGuid = WCProject.CurrentProject.CurrentTemplateNode.Id();
                pdfParent = node;
            }
            else
            {
                return null;
            }

            return GetNameForPDF(mediaType, templateGuid, dbContext, metaDbContext, (EntityObject)entity, pdfParent);
        }

        /// <summary>
        /// Reads the fields the pattern needs for this media type through RenamingDataCreator and
        /// lets the name provider build the name; no file is touched.
        /// </summary>
        private string GetNameForPDF(MediaType mediaType,
                                     Guid templateGuid,
                                     WCUSEREntities dbContext,
                                     WCMETAEntities metaDbContext,
                                     EntityObject entity,
                                     IMainSewerObject sourceParent = null)
        {
            var pdfDataCreator = new RenamingDataCreator(
                _mediaNameProvider.GetPatternRequiredFieldsForType(mediaType),
                templateGuid,
                dbContext,
                metaDbContext,
                _logger);

            var data = pdfDataCreator.Create(entity, sourceParent);
            // The sequence start is set to 0 for every PDF name.
            data.SequenceStart = 0;

            return _mediaNameProvider.GetName(mediaType, data);
        }

        /// <summary>
        /// Rename media files observations
        /// </summary>
        /// <param name="sectionObservations">Section the section.</param>
        private List<RenameCommand<SECOBSMM>> RenameMedia(List<SECOBS> sectionObservations,
                                                          List<SECINSP> sectionInspections,
                                                          string currentProjectPath,
                                                          List<Guid> processedSectionObservations,
                                                          List<string> newPaths,
                                                          WCUSEREntities dbContext,
                                                          WCMETAEntities metaDbContext)
        {
            // Commands are collected for the whole page and applied afterwards by
            // ProcessRenameCommands. Only observations whose inspection is in sectionInspections
            // are visited, so the others are neither renamed nor counted on the progress bar.
            var result = new List<RenameCommand<SECOBSMM>>();

            foreach (var sectionInspection in sectionInspections)
            {
                // Observations are handled grouped by inspection, in the order of
                // sectionInspections.
                foreach (var inspObservation in sectionObservations.Where(o => o.OBS_Inspection_FK == sectionInspection.INS_PK).ToList())
                {
                    foreach (var observationMedia in inspObservation.SECOBSMM)
                    {
                        // Deleted media and media whose type code is in the excluded list keep
                        // their names and need no file on disk.
                        if (observationMedia.OMM_Deleted != null || CheckForProhibitedType(observationMedia.OMM_Type))
                        {
                            // media is deleted or type is prohibited
                            continue;
                        }

                        // "CLI" media are looked up under Video\Sec and all other types under
                        // Picture\Sec.
                        var workingDir = GetWorkingDirectoryForSectionMedia(observationMedia.OMM_Type, currentProjectPath);
                        var filePath = Path.Combine(workingDir, observationMedia.OMM_FileName);

                        // When a second media row in this page points at a file already in a
                        // command, it gets a field-only command with the same target, so its
                        // stored name follows the single move. Paths are compared as exact
                        // strings, and only against commands of this page.
                        var alreadyExistRenameCommand = result.FirstOrDefault(c => c.OldFilePath.Equals(filePath));
                        if (alreadyExistRenameCommand != null)
                        {
                            result.Add(new RenameCommand<SECOBSMM>(
                                observationMedia,
                                filePath,
                                alreadyExistRenameCommand.NewFilePath,
                                alreadyExistRenameCommand.NewFileName,
                                true));
                            continue;
                        }

                        // A missing file adds a warning, and the observation is still counted
                        // below.
                        if (!File.Exists(filePath))
                        {
                            m_warningList.Add(Translation.Msg(CLASS_NAME, "SourceFileNotExists", "Source file '{0}' not exists and file cannot be renamed", filePath));
                            continue;
                        }

                        //----------CREATE RenamingData
                        var parentTypeShort = inspObservation.SECINSP?.SECTION?.OBJ_Type;

                        // Set before the name is built so a custom pattern can tell laterals from
                        // sections. The value stays on the shared provider until the next media
                        // overwrites it.
                        _mediaNameProvider.CustomPatternParentType = parentTypeShort;
                        string ext = Path.GetExtension(filePath);

                        // The true argument selects the section mapping; the node pass passes
                        // false.
                        var patternType = RenamingDataCreator.MapToMediaType(observationMedia.OMM_Type, parentTypeShort, true);

                        var data = new RenamingDataCreator(
                            _mediaNameProvider.GetPatternRequiredFieldsForType(patternType),
                            parentTypeShort == "LAT"
                                ? WCProject.CurrentProject.CurrentTemplateLateral.Id()
                                : WCProject.CurrentProject.CurrentTemplateSection.Id(), dbContext, metaDbContext, _logger)
                            .Create(observationMedia);
                        data.Extension = ext;
                        data.FilePath = filePath;

                        var newFileName = _mediaNameProvider.GetName(patternType, data);
                        // An empty name leaves the file as it is without adding a warning.
                        if (string.IsNullOrEmpty(newFileName))
                            continue;

                        var newFilePathTemp = Path.Combine(workingDir, newFileName);
                        // The read-only flag is cleared before the check below, which opens each
                        // file for writing. A failure here only adds a warning, and the check
                        // below still decides.
                        var readOnlyErrMsg = RemoveReadOnlyAttribute(filePath);
                        if (!string.IsNullOrEmpty(readOnlyErrMsg))
                        {
                            m_warningList.Add(readOnlyErrMsg);
                        }

                        // An unchanged name produces no command and reserves nothing in newPaths.
                        if (filePath != newFilePathTemp)
                        {
                            // This call also adds the target to newPaths, even when it reports
                            // errors.
                            var renameErrors = CheckIfFileCanBeRenamed(filePath, newFilePathTemp, newPaths);
                            if (renameErrors.Count == 0)
                            {
                                result.Add(new RenameCommand<SECOBSMM>(observationMedia, filePath, newFilePathTemp, newFileName, false));
                            }
                            else
                            {
                                renameErrors.ForEach(errorMsg => { m_warningList.Add(errorMsg); });
                            }
                        }
                    }

                    // The list spans the whole pass, so an observation met again is not counted
                    // twice.
                    if (!processedSectionObservations.Contains(inspObservation.OBS_PK))
                    {
                        processedSectionObservations.Add(inspObservation.OBS_PK);
                        IncrementProgressBar();
                    }
                }
            }

            return result;
        }

        private string GetWorkingDirectoryForSectionMedia(string mediaType, string currentProjectPath)
        {
            // Example: root R, project path P1 and type "CLI" give R\P1\Video\Sec. If
            // currentProjectPath is rooted, Path.Combine drops _projectRootPath.
            var mediaTypeString = (mediaType == "CLI" ? @"Video\Sec" : @"Picture\Sec");
            return Path.Combine(_projectRootPath, currentProjectPath, mediaTypeString);
        }
        #endregion

        #region memebers for nodeMedias
        /// <summary>
        /// Same layout as the section folders, with Nod in place of Sec.
        /// </summary>
        private string GetWorkingDirectoryForNodeMedia(string mediaType, string currentProjectPath)
        {
            var mediaTypeString = (mediaType == "CLI" ? @"Video\Nod" : @"Picture\Nod");
            return Path.Combine(_projectRootPath, currentProjectPath, mediaTypeString);
        }

        /// <summary>
        /// Remove class ReadOnly attribute from files
        /// </summary>
        /// <param name="filePath">media file path</param>
        /// <returns>return error msg</returns>
        public static string RemoveReadOnlyAttribute(string filePath)
        {
            // Returns null when the file is not read-only or the flag was cleared.
            FileInfo fInfo = new FileInfo(filePath);
            if (fInfo.IsReadOnly)
            {
                try
                {
                    var attr = File.GetAttributes(filePath);
                    // Example: ReadOnly | Archive (1 | 32 = 33) becomes Archive (32), and the
                    // other flags are kept.
                    attr = RemoveAttribute(attr, FileAttributes.ReadOnly);
                    File.SetAttributes(filePath, attr);
                }
                catch
                {
                    // Any failure is returned as a translated message instead of being thrown; the
                    // callers add it to the warnings.
                    return Translation.Msg(CLASS_NAME, "SourceFilerReadOnlyAttribute", "Can't change file attribute for '{0}'", filePath);
                }
            }

            return null;
        }

        /// <summary>
        /// Although oddly phrased, this will remove the attribute(s) from the set of attributes whilst retaining the other flags.
        /// </summary>
        /// <param name="attributes">Attributes to remove from.</param>
        /// <param name="attributesToRemove">Attributes to remove.</param>
        /// <returns>[Attributes] with the specified attributes removed.</returns>
        private static FileAttributes RemoveAttribute(FileAttributes attributes, FileAttributes attributesToRemove)
                        => attributes & ~attributesToRemove;

        /// <summary>
        /// Rename media files node observations
        /// </summary>
        /// <param name="nodeObservations">Note the nodeObservations.</param>
        private List<RenameCommand<NODOBSMM>> RenameMedia(
            List<NODOBS> nodeObservations,
            List<NODINSP> nodeInspections,
            string currentProjectPath,
            List<Guid> processedNodeObservations,
            List<string> newPaths,
            WCUSEREntities dbContext,
            WCMETAEntities metaDbContext)
        {
            // Works like the section version, with two differences. Node and inspection counters
            // are put into the name data, and a custom media type that gives no name is tried
            // again with its standard type.
            var result = new List<RenameCommand<NODOBSMM>>();

            int inspectionCounter = 0;
            Guid prevInspectionGuid = Guid.Empty;
            int nodeCounter = 0;
            Guid prevNodeGuid = Guid.Empty;
            foreach (var nodeInspection in nodeInspections)
            {
                // Counters depend on the order of inspections. nodeCounter goes up each time
                // the node changes from the previous inspection. inspectionCounter restarts at
                // 1 for a new node and goes up for each further inspection of the same node.
                // Both values are worked out over all inspections in every batch.
                if (nodeInspection.INS_Node_FK != prevNodeGuid)
                {
                    // Node inspectin belong to new node
                    nodeCounter++;
                    prevNodeGuid = nodeInspection.INS_Node_FK;
                    // Example with inspections of nodes A, A, B in that order: nodeCounter reads
                    // 1, 1, 2 and inspectionCounter reads 1, 2, 1.
                    inspectionCounter = 1;
                    prevInspectionGuid = Guid.Empty;
                }
                else if (nodeInspection.INS_PK != prevInspectionGuid) // Node inspectin belong to the same note, but new inspection
                {
                    inspectionCounter++;
                    prevInspectionGuid = nodeInspection.INS_PK;
                }

                // Only observations of inspections in nodeInspections are visited and counted.
                foreach (var inspObservation in nodeObservations.Where(o => o.OBS_Inspection_FK == nodeInspection.INS_PK).ToList())
                {

                    foreach (var observationMedia in inspObservation.NODOBSMM)
                    {
                        if (observationMedia.OMM_Deleted != null || CheckForProhibitedType(observationMedia.OMM_Type))
                        {
                            // media is deleted or type is prohibited
                            continue;
                        }

                        //----------GET real file path
                        var workingDir = GetWorkingDirectoryForNodeMedia(observationMedia.OMM_Type, currentProjectPath);
                        var filePath = Path.Combine(workingDir, observationMedia.OMM_FileName);

                        // Same shared-file handling as in the section pass: a repeated path within
                        // this page gets a field-only command with the target already chosen.
                        var alreadyExistRenameCommand = result.FirstOrDefault(c => c.OldFilePath.Equals(filePath));
                        if (alreadyExistRenameCommand != null)
                        {
                            result.Add(new RenameCommand<NODOBSMM>(
                                observationMedia,
                                filePath,
                                alreadyExistRenameCommand.NewFilePath,
                                alreadyExistRenameCommand.NewFileName,
                                true));
                            continue;
                        }

                        if (!File.Exists(filePath))
                        {
                            m_warningList.Add(Translation.Msg(CLASS_NAME, "SourceFileNotExists", "Source file '{0}' not exists and file cannot be renamed", filePath));
                            continue;
                        }

                        // Null when the inspection or node cannot be reached from the observation.
                        var parentTypeShort = inspObservation.NODINSP?.NODE?.OBJ_Type;

                        //----------FORM new file name
                        _mediaNameProvider.CustomPatternParentType = parentTypeShort;
                        var extension = Path.GetExtension(filePath);

                        // The false argument selects the node mapping.
                        var patternType = RenamingDataCreator.MapToMediaType(observationMedia.OMM_Type, parentTypeShort, false);

                        var newFileName = GetNewFileName(dbContext, metaDbContext, inspectionCounter, nodeCounter, observationMedia, filePath, extension, patternType);

                        // "if file exists..." changes
                        if (string.IsNullOrEmpty(newFileName))
                        {
                            // Example: a CustomNodePhoto that gives no name is tried again as
                            // NodePhoto. Standard types map to themselves and are not tried again.
                            var patternTypeMapped = Case_CustomTypePattern(patternType);
                            if (patternTypeMapped != patternType)
                            {
                                newFileName = GetNewFileName(dbContext, metaDbContext, inspectionCounter, nodeCounter, observationMedia, filePath, extension, patternTypeMapped);
                            }
                        }

                        if (!string.IsNullOrEmpty(newFileName))
                        {
                            var newFilePath = Path.Combine(workingDir, newFileName);

                            // As in the section pass, read-only is cleared only once a new name
                            // exists, and a failure is just a warning.
                            var readOnlyErrMsg = RemoveReadOnlyAttribute(filePath);
                            if (!string.IsNullOrEmpty(readOnlyErrMsg))
                            {
                                m_warningList.Add(readOnlyErrMsg);
                            }

                            if (filePath != newFilePath)
                            {
                                var renameErrors = CheckIfFileCanBeRenamed(filePath, newFilePath, newPaths);
                                if (renameErrors.Count == 0)
                                {
                                    result.Add(new RenameCommand<NODOBSMM>(observationMedia, filePath, newFilePath, newFileName, false));
                                }
                                else
                                {
                                    renameErrors.ForEach(errorMsg => { m_warningList.Add(errorMsg); });
                                }

                            }
                        }
                    }

                    // Each observation moves the progress bar once, whether or not its media
                    // get a different name.
                    if (!processedNodeObservations.Contains(inspObservation.OBS_PK))
                    {
                        processedNodeObservations.Add(inspObservation.OBS_PK);
                        IncrementProgressBar();
                    }
                }
            }


            return result;
        }

        /// <summary>
        /// Maps each custom type to its standard one. Any other type comes back unchanged, which
        /// the caller uses to skip a second attempt.
        /// </summary>
        private MediaType Case_CustomTypePattern(MediaType type)
        {
            switch (type)
            {
                case MediaType.CustomPipePhoto:
                    return MediaType.SectionPhoto;

                case MediaType.CustomPipeVideo:
                    return MediaType.SectionVideo;

                case MediaType.CustomNodePhoto:
                    return MediaType.NodePhoto;

                case MediaType.CustomNodeVideo:
                    return MediaType.NodeVideo;

                default:
                    break;
            }

            return type;
        }

        private string GetNewFileName(WCUSEREntities dbContext,
                                      WCMETAEntities metaDbContext,
                                      int inspCounter,
                                      int nodeCounter,
                                      EntityObject media,
                                      string filePath,
                                      string extension,
                                      MediaType mediaType)
        {
            // Always uses the node template, so this serves node media only.
            var data = new RenamingDataCreator(_mediaNameProvider.GetPatternRequiredFieldsForType(mediaType), WCProject.CurrentProject.CurrentTemplateNode.Id(),
                dbContext, metaDbContext, _logger).Create(media);
            data.Extension = extension;
            data.FilePath = filePath;
            // Written after Create, so these counters replace any values the creator put under the
            // same keys.
            data.FieldValues[VirtualFields.InspectionCounter] = inspCounter;
            data.FieldValues[VirtualFields.NodeCounter] = nodeCounter;

            return _mediaNameProvider.GetName(mediaType, data);
        }

        /// <summary>
        /// Checks if file exists and can be renamed
        /// </summary>
        /// <param name="filePath">file path</param>
        /// <param name="newFilePath">new file path</param>
        /// <returns></returns>
        public static List<string> CheckIfFileCanBeRenamed(string filePath, string newFilePath, List<string> newPaths = null)
        {
            // Collects every problem instead of stopping at the first, so several messages can
            // come back for one file; an empty list means the rename may go ahead.
            var resultErrors = new List<string>();

            // Check current file
            if (File.Exists(filePath))
            {
                // The base name plus ".*" matches the file and its siblings with other
                // extensions, the same set that is moved with it.
                string[] mediaFileNames = Directory.GetFiles(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath) + ".*");
                foreach (string currFile in mediaFileNames)
                {
                    try
                    {
                        // The permission demand and the read-write open fail when a file is locked
                        // or not writable, and the exception message becomes the error.
                        new FileIOPermission(FileIOPermissionAccess.Write, currFile).Demand();
                        var fileInfo = new FileInfo(currFile);
                        fileInfo.Open(FileMode.Open, FileAccess.ReadWrite).Close();
                    }
                    catch (Exception e)
                    {
                        resultErrors.Add(e.Message);
                    }
                }
            }

            // Check new file
            if (filePath == newFilePath)
            {
                // Exact, case-sensitive comparison. The callers in this class check for equal
                // paths before calling, so they never reach this.
                resultErrors.Add(Translation.Msg(CLASS_NAME, "FileNameIsTheSame", "Source path '{0}' and destination are equaled", newFilePath));
            }

            // Without a reservation list, the disk is checked for an existing target. With a list,
            // only the list is checked, and UpdateMediaFile checks the disk later.
            if (newPaths == null)
            {
                if (File.Exists(newFilePath))
                {
                    var renameFailedErrorMsg = Translation.Txt(CLASS_NAME,
                                                               "FileAlreadyExistsMediaNamingFailed",
                                                               "The media naming rule has failed. The file with the target name already exists.\nTo fix all media files names please run Tools\\Misc. Tools\\Project media files renaming.\nWhen media naming pattern is related to fields like observation order it may be required to run feature multiple times.",
                                                               newFilePath,
                                                               filePath);
                    resultErrors.Add(renameFailedErrorMsg);
                }
            }
            else // Check if new path is unique
            {
                if (newPaths.Contains(newFilePath))
                {
                    resultErrors.Add(Translation.Msg(CLASS_NAME, "TargetPathDuplicated", "Target path '{0}' duplicated for file '{1}'", newFilePath, filePath));
                }
                // Added even when it is a duplicate, so a third file with the same target is
                // reported as well.
                newPaths.Add(newFilePath);
            }

            return resultErrors;
        }

        private bool CheckForProhibitedType(string ommType)
        {
            // Codes are compared exactly, case included; a null code does not match.
            var prohibitedTypes = new[]
            {
                            "SCA",
                            "UKN",
                            "SON",
                            "CSC",
                            "INC",
                            "ESC",
                            "LSC",
                            "NRS",
                            "PAN",
                        };

            return prohibitedTypes.Contains(ommType);
        }

        /// <summary>
        /// Applies one command: the stored name first, then the file and its siblings.
        /// ProcessRenameCommands restores the stored name when anything here throws.
        /// </summary>
        private void UpdateMediaFile<T>(RenameCommand<T> command)
        {
            // target name is already taken by another media file
            if (!command.UpdateFieldsOnly && !command.OldFilePath.Equals(command.NewFilePath, StringComparison.InvariantCultureIgnoreCase) && File.Exists(command.NewFilePath))
            {
                m_warningList?.Add(Translation.Msg(CLASS_NAME, "TargetFileAlready", "There is already file with name '{0}'. File renaming has been skipped.", command.NewFilePath));
                return;
            }

            // A field-only row follows the move of its shared file. If that file is still at its
            // old path, the move did not happen and the row keeps its name.
            if (command.UpdateFieldsOnly && !command.OldFilePath.Equals(command.NewFilePath, StringComparison.InvariantCultureIgnoreCase) && File.Exists(command.OldFilePath))
            {
                // Here the shared file is still at its old path, so the row keeps its old stored
                // name.
                return;
            }

            // FileNameHasBeenChanged marks the command for RollbackMediaFileChanges in case the
            // later save fails.
            command.UpdateMediaFileName();
            command.FileNameHasBeenChanged = true;

            if (command.UpdateFieldsOnly)
            {
                return;
            }

            // If this move throws, ProcessRenameCommands clears the flag set above and restores
            // the stored name.
            File.Move(command.OldFilePath, command.NewFilePath);

            // Runs after the main move, so the pattern finds only the siblings left behind.
            // Example: clip.avi is moved to new.avi, then clip.txt goes to new.txt. A failed
            // sibling move only adds a warning, and the main move stays.
            string[] sourceFileSet = Directory.GetFiles(
                Path.GetDirectoryName(command.OldFilePath),
                Path.GetFileNameWithoutExtension(command.OldFilePath) + ".*");

            string newMediaFileName = Path.Combine(
                Path.GetDirectoryName(command.NewFilePath),
                Path.GetFileNameWithoutExtension(command.NewFilePath));
            foreach (string sourceFile in sourceFileSet)
            {
                try
                {
                    string extension = Path.GetExtension(sourceFile);
                    File.Move(sourceFile, newMediaFileName + extension);
                }
                catch (Exception e)
                {
                    m_warningList.Add(Translation.Msg(CLASS_NAME, "TargetFileMove", "Can't rename file from '{1}' to '{0}': {2}", command.NewFilePath, command.OldFilePath, e));
                }
            }
        }

        /// <summary>
        /// Undoes one page's commands in list order after a failed save. Only commands marked as
        /// changed are touched, and field-only commands just get their old stored name back.
        /// </summary>
        private void RollbackMediaFileChanges<T>(List<RenameCommand<T>> renameCommands, List<string> newPaths)
        {
            foreach (var command in renameCommands)
            {
                if (command.FileNameHasBeenChanged)
                {
                    command.RestoreMediaFileOldName();

                    if (command.UpdateFieldsOnly)
                    {
                        continue;
                    }

                    try
                    {
                        // If the main file cannot be moved back, its siblings keep the new name
                        // and the target stays reserved in newPaths.
                        File.Move(command.NewFilePath, command.OldFilePath);
                    }
                    catch (Exception e)
                    {
                        m_warningList.Add(Translation.Msg(CLASS_NAME, "TargetFileMove", "Can't rename file from '{1}' to '{0}': {2}", command.OldFilePath, command.NewFilePath, e));
                        continue;
                    }
                    // Reverse of the sibling step in UpdateMediaFile: each file sharing the new
                    // base name takes the old base name with its own extension.
                    var allNewMediaFiles = Directory.GetFiles(Path.GetDirectoryName(command.NewFilePath), Path.GetFileNameWithoutExtension(command.NewFilePath) + ".*").ToList();
                    string oldMediaFilePath = Path.Combine(Path.GetDirectoryName(command.OldFilePath), Path.GetFileNameWithoutExtension(command.OldFilePath));
                    foreach (var newMediaFile in allNewMediaFiles)
                    {
                        try
                        {
                            var extension = Path.GetExtension(newMediaFile);

                            File.Move(newMediaFile, oldMediaFilePath + extension);
                        }
                        catch (Exception e)
                        {
                            m_warningList.Add(Translation.Msg(CLASS_NAME, "TargetFileMove", "Can't rename file from '{1}' to '{0}': {2}", command.NewFilePath, command.OldFilePath, e));
                        }
                    }
                    // Frees the target so a later page can use it.
                    newPaths.Remove(command.NewFilePath);
                }
            }
        }

        private void ProcessRenameCommands<T>(List<RenameCommand<T>> renameCommands)
        {
            // Commands are applied one at a time. A failing command adds a warning, gets its
            // stored name back and has its flag cleared, and the others still run. The database
            // save comes after this call in the page loops.
            foreach (var command in renameCommands)
            {
                try
                {
                    UpdateMediaFile(command);
                }
                catch (Exception ex)
                {
                    m_warningList.Add(ex.Message);
                    command.RestoreMediaFileOldName();
                    command.FileNameHasBeenChanged = false;
                }
            }
        }

        #endregion

        /// <summary>
        /// Called from the background task through RenameMedia, once for each observation.
        /// </summary>
        private void IncrementProgressBar()
        {
            DispatcherHelper.BeginInvokeIfRequired(_progressBar, () =>
            {
                _progressBar.IncrementProgress();
            });
        }
    }
}
