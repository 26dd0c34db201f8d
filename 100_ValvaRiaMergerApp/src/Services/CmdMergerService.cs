/*
 * Runs a whole project merge from command-line settings, with no interactive screens, and reports
 * each outcome through the integration service. The constructor points the static template catalog
 * paths at App_Data beside the executable and registers two project providers on the shared
 * merger. Merge builds a configuration by loading the target and every source from connection
 * strings and adding fixed validators, pre- and post-merge actions and setting-driven strategies.
 * It then runs the merge, reports cancellation or failure, and attempts temporary-database cleanup
 * in a finally block. CmdMergerEnds takes a finished task, reports its status, then queues
 * application shutdown on the dispatcher.
 */
using Autofac;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Template;
using TORLATIX.ValvaRia.Template.CrossStandards;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Valvaria.Merger.App.Database;
using Valvaria.Merger.App.Features.MergeConfigurator;
using Valvaria.Merger.App.Features.ValidationErrorsHandler;
using Valvaria.Merger.App.Settings;
using Valvaria.Merger.App.Settings.Model;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectPostMerge;
using Valvaria.Merger.ProjectPreMerge;
using Valvaria.Merger.ProjectValidationSolving;
using Valvaria.Project;
using Valvaria.Project.Connection;
using Valvaria.Project.Helpers;
using Valvaria.Project.Model;
using Valvaria.Project.VxProjectBase;
using Valvaria.Project.VxProjectBase.ProjectProvider;
using Valvaria.Project.VxSqlServer;
using Valvaria.Project.VxSqLite;

namespace Valvaria.Merger.App.Services
{
    public class CmdMergerService
    {
        /// <summary>
        /// Key prefix used for looking up the translated log texts below.
        /// </summary>
        private const string CLASS_NAME = "Valvaria.Merger.App.Services.CmdMergerService";

        private ProjectMerger _merger;
        private VxIntegrationService _vxIntegration;
        private IDispatcherService _dispatcherService;
        private ICmdSettings _cmsSettings;
        /// <summary>
        /// Translation.Txt is called once, when the service is created, because these fields are
        /// readonly initializers.
        /// </summary>
        private readonly string failedtToMergeLog = Translation.Txt(CLASS_NAME, "FaildetToMergeLog", "Failed to merge projects: ");
        private readonly string canceledByUserLog = Translation.Txt(CLASS_NAME, "CanceledByUserLog", "Canceled by user");
        /// <summary>
        /// The cast to App runs on every access and throws InvalidCastException if the current
        /// application is a different Application type.
        /// </summary>
        private App _appInstance => (App)Application.Current;

        public CmdMergerService(ProjectMerger merger, ICmdSettings cmsSettings, VxIntegrationService vxIntegration, IDispatcherService dispatcherService)
        {
            // These catalog paths are static, so they apply to the whole process and overwrite any
            // values set before, such as those set by TemplateService.
            TORLATIX.ValvaRia.Template.TemplateCatalogProvider.TemplateDirectory = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "App_Data", "Templates");
            TORLATIX.ValvaRia.Template.TemplateCatalogProvider.CatalogDirectory = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "App_Data", "Catalogs", "Version4");
            
            _vxIntegration = vxIntegration;
            _dispatcherService = dispatcherService;
            _cmsSettings = cmsSettings;
            _merger = merger;
            // One provider wraps the SQLite project provider and the other wraps the SQL Server
            // one, matching the two address kinds that LoadProject can build.
            _merger.AddProvider(new VxProjectProvider(new VxSqliteProjectProvider(), new VxProjectCreator()));
            _merger.AddProvider(new VxProjectProvider(new VxSqlServerProjectProvider(), new VxProjectCreator()));
        }

        /// <summary>
        /// CreateMergerConfiguration runs before the try, so a malformed connection string or a
        /// failed project load reaches the caller and is not reported through the integration
        /// service. Inside the try, exceptions are logged and reported but not rethrown, so the
        /// returned task completes normally.
        /// </summary>
        public async Task Merge()
        {
            MergerConfiguration configuration = CreateMergerConfiguration();
            var logger = Logger.Get<CmdMergerService>(configuration.LogContext);
            var progress = new MergerProgress(OnProgressChanged);
            // Nothing here ever cancels this source, so an OperationCanceledException can only
            // start inside the merger.
            var cts = new CancellationTokenSource();

            try
            {
                await _merger.MergeProjectsAsync(configuration, progress, logger, cts.Token);
            }
            catch (OperationCanceledException)
            {
                logger.Info(canceledByUserLog);
                _vxIntegration.SendMergingCanceledMessage();
            }
            catch (AggregateException ex)
            {
                // GetBaseException unwraps nested AggregateExceptions down to the innermost cause,
                // so the report shows the real error rather than the wrapper.
                var errorString = failedtToMergeLog + ex.GetBaseException().ToString();
                logger.Error(errorString);
                _vxIntegration.SendMergingFaultedMessage(errorString);
            }
            catch (Exception ex)
            {
                var errorString = failedtToMergeLog + ex.ToString();
                logger.Error(errorString);
                _vxIntegration.SendMergingFaultedMessage(errorString);
            }
            finally
            {
                // Runs after success, cancellation or failure alike, so cleanup of the temporary
                // database from the configuration is attempted whatever the outcome.
                _merger.RemoveTemporaryDatabase(configuration, logger);
            }
        }

        /// <summary>
        /// Only the message is forwarded; the numeric progress value is dropped.
        /// </summary>
        private void OnProgressChanged(string message, int progess)
        {
            _vxIntegration.SendStatusMessage(message);
        }

        /// <summary>
        /// The target is loaded first because its template id selects the custom merge strategies.
        /// The merge goes into the existing target project. A SQLite file named tmp_project.db3
        /// under the local application data folder is the temporary database that Merge removes
        /// afterwards.
        /// </summary>
        private MergerConfiguration CreateMergerConfiguration()
        {
            var target = LoadProject(_merger, _cmsSettings.TargetPath);
            // Sources are loaded one by one, in the order the settings list them. SourcePath stays
            // null when --gui was not parsed, and Select then throws ArgumentNullException.
            var sources = _cmsSettings.SourcePath.Select(sourcePath => LoadProject(_merger, sourcePath)).ToList();

            MergerOptions options = new MergerOptions()
            {
                IgnoreDuplicatesInSingleProject = false,
                Efficiency = MergerEfficiency.Default
            };

            // Actions and validators are added to ordered lists, so they are listed in exactly the
            // order written here.
            options.PostMergeActions.Add(new DatabaseIntegrityCheck());
            options.PostMergeActions.Add(new MediaFileCopier());

            options.Validators.Add(new ProjectVersionValidator());
            options.Validators.Add(new ProjectTemplateValidator());
            options.PostMergeActions.Add(new TemplateUpdater());
            options.Validators.Add(new ProjectSystemCoordinateValidator());
            options.Validators.Add(new SectionNodeKeyValidator());
            options.Validators.Add(new SectionReferenceValidator());
            options.Validators.Add(new SectionNodeTypeValidator());
            options.Validators.Add(new SectionNodeInspectionReferenceValidator());
            // Validation problems are handed to a solver built on the integration service.
            options.ValidationSolverManager = new CmdValidationSolverManager(_vxIntegration);
            options.PreMergeActions.Add(new BackupDatabaseAction());

            // The strategy set depends on two settings flags and the target's template id.
            // Add-only merging for the whole project is set separately on the next line.
            options.CustomMergeStrategies.AddRange(CustomMergeStrategyFactory.GetCustomStrategies(_cmsSettings.UseAddOnlyMergingForJobs, _cmsSettings.UseDifferentialMerging, target.GetTemplateId()));
            options.UseAddOnlyMerging = _cmsSettings.UseAddOnlyMerging;

            // The log context name appends DateTime.Now in the current culture's format, for
            // example Merge- followed by the local date and time.
            MergerConfiguration configuration = new MergerConfiguration(
                new LocalDatabaseAddress(
                    DatabaseType.SqLite,
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ValvaRia.Merger", "tmp_project.db3")
                    ),
                new NewProjectConfiguration(
                    name: target.GetProjectName(),
                    path: target.GetProjectPath(),
                    userDbAddress: target.UserDatabase.Address,
                    target: MergerTarget.ExistingProject,
                    savePath: true
                ),
                options,
                target,
                sources,
                new LogContext("Merge-" + DateTime.Now.ToString())
            );

            return configuration;
        }

        /// <summary>
        /// connectionData is either a SQLite file path or a SQL Server entry of five
        /// semicolon-separated fields: MSSQL;server;database;user;password. Example:
        /// MSSQL;srv;db;sa;pw gives server srv, database db, user sa and password pw. If the first
        /// field is not exactly MSSQL (case-sensitive), the whole string is used as a SQLite path,
        /// semicolons included. With fewer than five fields on the SQL Server branch, indexing
        /// throws IndexOutOfRangeException, and a password containing a semicolon is cut off at it.
        /// </summary>
        private IValvariaProject LoadProject(ProjectMerger merger, string connectionData)
        {
            var values = connectionData.Split(';');
            var projectAddress = values[0] == "MSSQL"
                ? new RemoteDatabaseAddress()
                {
                    Type = DatabaseType.SqlServer,
                    ServerAndServiceName = values[1],
                    DatabaseName = values[2],
                    Username = values[3],
                    Password = new NetworkCredential(string.Empty, values[4]).SecurePassword
                }
                : (IDatabaseAddress)new LocalDatabaseAddress(DatabaseType.SqLite, connectionData);
            // The meta database path comes from the address itself and is passed along with it.
            return merger.LoadProject(projectAddress, projectAddress.GetMetaDatabasePath());
        }

        /// <summary>
        /// A status other than these three sends no message, but shutdown is still queued. For a
        /// faulted task only the AggregateException's own Message is sent, not the full exception
        /// text that Merge sends.
        /// </summary>
        internal void CmdMergerEnds(Task task)
        {
            switch (task.Status)
            {
                case TaskStatus.RanToCompletion:
                    _vxIntegration.SendMergingFinishedMessage();
                    break;
                case TaskStatus.Canceled:
                    _vxIntegration.SendMergingCanceledMessage();
                    break;
                case TaskStatus.Faulted:
                    _vxIntegration.SendMergingFaultedMessage(task.Exception?.Message);
                    break;
            }
            // Shutdown is queued through the dispatcher rather than called directly, so it runs on
            // the dispatcher's thread whichever thread calls this method.
            _dispatcherService.BeginInvoke(_appInstance.Shutdown);
        }
    }
}
