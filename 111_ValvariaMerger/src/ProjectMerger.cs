/*
 * Runs a merge of several Valvaria projects through one temporary database. Providers registered
 * with AddProvider are looked up by database address to load projects, create the result project
 * and hold the temporary project. A merge validates the inputs, then copies each source and then
 * the target into the temporary project. Merge strategies remove duplicates there, and the result
 * is copied into a new or reused project before its properties are updated and post-merge actions
 * run. The configuration object carries state between the steps, such as the temporary provider
 * and the result project instance, and the _logger field is kept across calls.
 */
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectData;
using Valvaria.Merger.ProjectInspectionFiltering;
using Valvaria.Merger.ProjectPostMerge;
using Valvaria.Merger.ProjectPreMerge;
using Valvaria.Merger.ProjectPreValidate;
using Valvaria.Merger.ProjectProperties;
using Valvaria.Merger.Shared;
using Valvaria.Project;
using Valvaria.Project.Connection;
using Valvaria.Project.Model;
using IValvariaProject = Valvaria.Project.IValvariaProject;

namespace Valvaria.Merger;

public class ProjectMerger
{
    /// <summary>
    /// Registry of providers; every lookup by address (load, create, temporary) goes through it.
    /// </summary>
    private readonly ProjectProviders _projectProviders = new();
    /// <summary>
    /// Set at the start of each public entry point by GetValidLogger, so a logger passed to one
    /// call is reused by later calls that pass none.
    /// </summary>
    private Logger _logger;

    #region Infrastructure

    public void AddProvider(IProjectProvider provider)
    {
        _projectProviders.AddProvider(provider);
    }

    /// <summary>
    /// The provider is chosen by the user database address only; the meta address is just passed on
    /// to Load.
    /// </summary>
    public IValvariaProject LoadProject(IDatabaseAddress userDatabasebAddress, IDatabaseAddress metaDatabaseAddress)
    {
        var provider = _projectProviders.Find(userDatabasebAddress);
        return provider.Load(userDatabasebAddress, metaDatabaseAddress);
    }

    public IProjectProvider FindProvider(IDatabaseAddress address)
    {
        return _projectProviders.Find(address);
    }

    #endregion

    #region API

    /// <summary>
    /// Interactive overload: validation failures do not throw here but are handed to the configured
    /// solver manager, which can stop the merge.
    /// </summary>
    public async Task<IValvariaProject> MergeProjectsAsync(MergerConfiguration configuration, MergerProgress progress, Logger logger, CancellationToken token)
    {
        var leadTime = new System.Diagnostics.Stopwatch();
        leadTime.Start();

        _logger = GetValidLogger(configuration, logger);

        // Pre-validation actions run before ValidateAsync, so any change they make to the
        // configuration is what gets validated.
        foreach (var preValidationAction in configuration.Options.PreValidationActions)
        {
            preValidationAction.PerformAction(configuration);
        }

        // Passing false collects failures into the result list instead of throwing, so the solver
        // manager below can deal with them.
        var result = await ValidateAsync(configuration, progress, false, token);
        await ProjectInspectionFilteringProvider.HandleProjectInspectionFilteringAsync(configuration, token);

        // The stopwatch is paused while the solver manager handles results, so time spent there is
        // left out of the logged load-merge-save duration.
        leadTime.Stop();
        // A false answer from the solver manager ends the merge with a null result and without any
        // copying.
        if (!await configuration.Options.ValidationSolverManager.HandleValidationResultsAsync(result, configuration, logger, token))
        {
            return null;
        }

        // Restarting keeps counting from the elapsed time already measured, so the logged figure
        // covers validation plus merging.
        leadTime.Start();
        foreach (var action in configuration.Options.PreMergeActions)
        {
            action.PerformAction(configuration);
        }

        var mergedProject = await MergeWithoutValidationAsync(configuration, progress, token);

        leadTime.Stop();
        _logger.Info(ValvaRiaMergerTranslations.LoadMergeSaveTookLog, leadTime.Elapsed.ToCanonicString());

        return mergedProject;
    }

    /// <summary>
    /// Non-interactive overload: no pre-validation, filtering or pre-merge actions, and the
    /// returned validation list is ignored.
    /// </summary>
    public async Task<IValvariaProject> MergeProjectsAsync(MergerConfiguration configuration, MergerProgress progress, CancellationToken token)
    {
        _logger = GetValidLogger(configuration);

        System.Diagnostics.Stopwatch leadTime = new System.Diagnostics.Stopwatch();
        leadTime.Start();
        // Passes true for throwExceptionOnFailedValidation, so failure handling rests on the
        // validation manager with that flag set.
        await ValidateAsync(configuration, progress, true, token);
        var mergedProject = await MergeWithoutValidationAsync(configuration, progress, token);
        leadTime.Stop();

        _logger.Info(ValvaRiaMergerTranslations.LoadMergeSaveTookLog, leadTime.Elapsed.ToCanonicString());

        return mergedProject;
    }

    /// <summary>
    /// Reports progress 5 and then 10 before validating; it also logs the merge settings, so the
    /// _logger field must already be set by the caller.
    /// </summary>
    public async Task<List<ValidationResultData>> ValidateAsync(MergerConfiguration configuration, MergerProgress progress, bool throwExceptionOnFailedValidation = true, CancellationToken token = default)
    {
        progress.Info(ValvaRiaMergerTranslations.MergingStartedText, 5);

        LogMergeSettings(configuration);

        progress.Info(ValvaRiaMergerTranslations.ValidatingProjectsText, 10);

        var validationManager = new ValidationManager();
        return await validationManager.ValidateProjectsAsync(configuration, token, throwExceptionOnFailedValidation);
    }

    /// <summary>
    /// Lets a caller create the result project ahead of time; MergeWithoutValidationAsync reuses
    /// the stored NewProjectInstance instead of creating another.
    /// </summary>
    public void CreateTargetProject(MergerConfiguration configuration, CancellationToken token)
    {
        var newProjectProvider = _projectProviders.Find(configuration.NewProject.UserDbAddress);
        var newProject = newProjectProvider.Create(configuration.NewProject.UserDbAddress, configuration.LogContext);
        configuration.NewProjectInstance = newProject;
    }

    /// <summary>
    /// The progress values 15, 20, 30, 40, 60, 70, 80, 90 and 100 mark the fixed stages of the
    /// merge.
    /// </summary>
    public async Task<IValvariaProject> MergeWithoutValidationAsync(MergerConfiguration configuration, MergerProgress progress, CancellationToken token)
    {
        _logger = GetValidLogger(configuration);
        var availableProviders = GetAvailableProviders(configuration);

        progress.Info(ValvaRiaMergerTranslations.CreatingTempStructureText, 15);
        // Must run before the copy steps, because it stores the TemporaryProjectProvider whose
        // BulkCopy they use.
        var tmpProject = await GetTemporaryProject(configuration, availableProviders, token);

        progress.Info(ValvaRiaMergerTranslations.CopyingDataSourceText, 20);
        // Sources are copied before the target.
        await CopySourceToTemporaryDatabase(configuration, availableProviders, tmpProject, token);

        progress.Info(ValvaRiaMergerTranslations.CopyingDataTargetText, 30);
        await CopyTargetToTemporaryDatabase(configuration, availableProviders, tmpProject, token);

        await configuration.Options.ValidationSolverManager.EnsureSolversResolved(token);

        // Duplicate removal is skipped only when there are no source projects and
        // IgnoreDuplicatesInSingleProject is set; with no sources and the option unset, the target
        // alone is still de-duplicated.
        if (configuration.SourceProjects.Any() || !configuration.Options.IgnoreDuplicatesInSingleProject)
        {
            progress.Info(ValvaRiaMergerTranslations.RemovingDuplicatesText, 40);
            await availableProviders.StrategiesScheduler.RemoveProjectDuplicatesAsync(tmpProject, configuration.TargetProject, progress, token);
        }

        progress.Info(ValvaRiaMergerTranslations.CreatingProjectText, 60);
        var newProjectProvider = _projectProviders.Find(configuration.NewProject.UserDbAddress);
        // Reuses the project made by CreateTargetProject if there is one; otherwise it creates one
        // and stores it for later calls.
        var newProject = configuration.NewProjectInstance;
        if (newProject == null)
        {
            newProject = newProjectProvider.Create(configuration.NewProject.UserDbAddress, configuration.LogContext);
            configuration.NewProjectInstance = newProject;
        }

        progress.Info(ValvaRiaMergerTranslations.CopyingDataFinalText, 70);
        // When deletion is allowed, the result project is cleared and fully rewritten; otherwise
        // SmartDataManager inserts and updates rows into the existing data.
        if (configuration.IsDeleteAvailable)
        {
            await availableProviders.DataManager.ClearDataAsync(newProject, token);
            await availableProviders.DataManager.CopyProjectAsync(newProjectProvider.BulkCopy, tmpProject, newProject, token);
        }
        else
        {
            await availableProviders.SmartDataManager.CopyProjectAsync(newProjectProvider.BulkCopy, tmpProject, newProject, token);
        }

        progress.Info(ValvaRiaMergerTranslations.UpdatingPropertiesText, 80);
        _logger.Info(ValvaRiaMergerTranslations.UpdatingPropertiesText);
        await ProjectPropertiesManager.UpdateProjectAsync(newProject, configuration.NewProject, token);

        progress.Info(ValvaRiaMergerTranslations.PerformingPostMergingText, 90);

        // Post-merge actions are awaited one at a time in list order.
        foreach (var postMergeAction in configuration.Options.PostMergeActions)
        {
            await postMergeAction.PerformActionAsync(configuration, token);
        }

        progress.Info(ValvaRiaMergerTranslations.DoneText, 100);

        return newProject;
    }

    /// <summary>
    /// Builds one set of data managers that share the temporary model and the relevant-table map.
    /// </summary>
    public DataManagersProvider GetAvailableProviders(MergerConfiguration configuration)
    {
        // Relevant tables come from the target project's meta and user models only, filtered by
        // the merger options.
        var relevantTables = RelevantTablesProvider.GetRelevantTables(new[] { configuration.TargetProject.MetaDatabase.Model, configuration.TargetProject.UserDatabase.Model },
                                                                      configuration.Options);

        // SelectiveDataManager.Create may give null; both copy methods then fall back to
        // DataManager.
        return new DataManagersProvider(
                                        SelectiveDataManager.Create(TemporaryDBModel,
                                                                    relevantTables,
                                                                    configuration.Options.SelectiveDataManagerTableMergeConditions,
                                                                    configuration.LogContext),
                                        new DataManager(TemporaryDBModel, relevantTables, configuration.LogContext),
                                        new DuplicatedTargetDataManager(TemporaryDBModel, relevantTables, configuration),
                                        new SmartDataManager(TemporaryDBModel, relevantTables, configuration.LogContext),
                                        new StrategiesManager(TemporaryDBModel, configuration));
    }

    /// <summary>
    /// The temporary data at the same address is removed before a fresh temporary project is
    /// created, and that project is then cleared, so nothing from an earlier run is left in it.
    /// </summary>
    private async Task<IValvariaProject> GetTemporaryProject(MergerConfiguration configuration, DataManagersProvider availableManagers, CancellationToken token)
    {
        // IMPORTANT: we need temp project + initialize it on a new database file!!
        configuration.TemporaryProjectProvider = _projectProviders.Find(configuration.TemporaryUserDbAddress);
        configuration.TemporaryProjectProvider.RemoveTemporaryData(configuration.TemporaryUserDbAddress, configuration.LogContext);
        // The temporary project is built on the shared TemporaryDBModel, so it has the extra order
        // and modification columns that the other managers rely on.
        var tmpProject = configuration.TemporaryProjectProvider.CreateTemporary(configuration.TemporaryUserDbAddress, TemporaryDBModel, configuration.LogContext);
        await availableManagers.DataManager.ClearDataAsync(tmpProject, token);
        return tmpProject;
    }

    private async Task<IValvariaProject> CopyTargetToTemporaryDatabase(MergerConfiguration configuration, DataManagersProvider availableManagers, IValvariaProject tmpProject, CancellationToken token)
    {
        // Three modes: only duplicated target rows, selective copy, or a full copy that can be
        // limited to relevant columns; the target always uses order 0.
        if (configuration.CopyDuplicatedDataOnly)
        {
            await availableManagers.DuplicatedTargetDataManager.CopyTargetProjectAsync(configuration.TargetProject, tmpProject, token);
        }
        else if (availableManagers.SelectiveDataManager != null)
        {
            await availableManagers.SelectiveDataManager.CopyProjectAsync(configuration.TemporaryProjectProvider.BulkCopy, configuration.TargetProject, tmpProject, token, 0);
        }
        else
        {
            await availableManagers.DataManager.CopyProjectAsync(configuration.TemporaryProjectProvider.BulkCopy,
                                                                 configuration.TargetProject,
                                                                 tmpProject,
                                                                 token,
                                                                 0,
                                                                 configuration.CopyRelevantColumnsOnly);
        }

        return tmpProject;
    }

    private async Task CopySourceToTemporaryDatabase(MergerConfiguration configuration,
                                                     DataManagersProvider availableManagers,
                                                     IValvariaProject tmpProject,
                                                     CancellationToken token)
    {
        int order = 0;

        // Source number i (from 0) is copied with order i + 1, so sources get 1, 2, 3… while the
        // target uses 0; with two sources the orders are 1 and 2.
        while (order < configuration.SourceProjects.Count)
        {
            if (availableManagers.SelectiveDataManager != null)
            {
                await availableManagers.SelectiveDataManager.CopyProjectAsync(configuration.TemporaryProjectProvider.BulkCopy,
                                                                              configuration.SourceProjects[order],
                                                                              tmpProject,
                                                                              token,
                                                                              order + 1);
            }
            else
            {
                await availableManagers.DataManager.CopyProjectAsync(configuration.TemporaryProjectProvider.BulkCopy,
                                                                     configuration.SourceProjects[order],
                                                                     tmpProject,
                                                                     token,
                                                                     order + 1);
            }

            order++;
        }
    }

    /// <summary>
    /// Safe to call after a failed merge: errors are logged instead of thrown.
    /// </summary>
    public void RemoveTemporaryDatabase(MergerConfiguration configuration, Logger logger = null)
    {
        _logger = GetValidLogger(configuration, logger);
        try
        {
            _logger.Info(ValvaRiaMergerTranslations.RemovingTempDataText);
            // The null-conditional does nothing if GetTemporaryProject never ran and no temporary
            // provider was stored.
            configuration.TemporaryProjectProvider?.RemoveTemporaryData(configuration.TemporaryUserDbAddress, configuration.LogContext);
        }
        catch (Exception ex)
        {
            _logger.Error(ex.ToString());
        }
    }

    private void LogMergeSettings(MergerConfiguration configuration)
    {
        var target = configuration.NewProject.Target;

        _logger.Info(ValvaRiaMergerTranslations.ProjectsToMergeLog, configuration.GetAllProjects().ToLoggable(p => p.GetProjectInformation().ShortName));
        _logger.Info(ValvaRiaMergerTranslations.MergerTargetModeLog, target);
        // Only the NewProject and ExistingProject targets log the address of the result project;
        // any other target logs just the mode.
        if (target == MergerTarget.NewProject)
        {
            _logger.Info(ValvaRiaMergerTranslations.ProjectToCreateLog, configuration.NewProject.UserDbAddress.FullName);
        }

        if (target == MergerTarget.ExistingProject)
        {
            _logger.Info(ValvaRiaMergerTranslations.UpdateMergeresultLog, configuration.NewProject.UserDbAddress.FullName);
        }
    }

    /// <summary>
    /// Precedence: an explicit logger, then the logger already held, then a new one built from the
    /// configuration's log context.
    /// </summary>
    private Logger GetValidLogger(MergerConfiguration configuration, Logger? logger = null)
    {
        if (logger != null) return logger;
        if (_logger == null) return Logger.Get<ProjectMerger>(configuration.LogContext);
        return _logger;
    }

    #endregion

    /// <summary>
    /// One static model shared by all merges and passed to every data manager, so all of them use
    /// the same names for the order and modification columns.
    /// </summary>
    private static readonly TemporaryDatabaseModel TemporaryDBModel = new TemporaryDatabaseModel("TMP_ORDER", "TMP_MODIFIED");
}
