/*
 * Runs after a merge and carries catalog and template choices into the new project. When a target
 * catalog and template set is configured, five UPDATE statements rewrite the template and catalog
 * references in the new project's user database, and the matching template XML files are copied
 * into the new project's Misc/Template folder. Without that setting, every .xml file in the target
 * project's template folder is copied instead. The logger fields are set in PerformActionAsync,
 * and the copy helpers depend on them being set first.
 */
using System.Data.Common;
using TORLATIX.ValvaRia.Template;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.Shared;
using Valvaria.Project;
using Valvaria.Project.Helpers;

namespace Valvaria.Merger.ProjectPostMerge;
// ReSharper disable once InconsistentNaming
public class TemplateUpdater : IPostMergeAction
{
    private const string CLASS_NAME = "Valvaria.Merger.App.Shared.Translations";
    /// <summary>
    /// Assigned on each PerformActionAsync call. GetFilesToCopyFromTargetProjectFolder and
    /// CopyCustomTemplatesToNewProject use _logger, so they must only run after it is set.
    /// </summary>
    private LogContext _logContext = null!;
    private Logger _logger = null!;

    public Task PerformActionAsync(MergerConfiguration configuration, CancellationToken token)
    {
        _logContext = configuration.LogContext;
        _logger = Logger.Get<TemplateUpdater>(_logContext);

        // Only the database rewrite depends on this setting. Copying runs in both cases, with
        // CopyProjectCustomTemplate picking its file source from the same null check.
        if (configuration.TargetCatalogAndTemplate != null)
        {
            UpdateTemplates(configuration);
        }

        CopyProjectCustomTemplate(configuration);

        return Task.CompletedTask;
    }

    /// <summary>
    /// The statements run in order on one connection: jobs, node inspections, section inspections,
    /// lateral inspections, then the project row. Each async call is blocked on, so any failure
    /// stops the remaining updates.
    /// </summary>
    private void UpdateTemplates(MergerConfiguration configuration)
    {
        var logger = Logger.Get<TemplateUpdater>(configuration.LogContext);

        var handler = configuration.NewProjectInstance.UserDatabase;
        // Disposed when the method returns, after all five statements.
        using var connection = configuration.NewProjectInstance.UserDatabase.CreateConnection();

        logger.Debug(ValvaRiaMergerTranslations.TemplateUpdaterUpdatingJobCatalogsAndTemplates);
        // Only TVI jobs not marked deleted get new defaults for section, lateral and node.
        var updateJobTemplatesStatement =
            @"UPDATE JOB SET JOB_DefSectionCat_REF = @JOB_DefSectionCat_REF, JOB_DefSectionTpl_REF = @JOB_DefSectionTpl_REF, JOB_DefLateralCat_REF = @JOB_DefLateralCat_REF,JOB_DefLateralTpl_REF = @JOB_DefLateralTpl_REF, JOB_DefNodeCat_REF = @JOB_DefNodeCat_REF, JOB_DefNodeTpl_REF = @JOB_DefNodeTpl_REF WHERE JOB_Deleted IS NULL AND JOB_Type = 'TVI'";
        var updateJobTemplatesValues = new Dictionary<string, object>
        {
            { "JOB_DefSectionCat_REF", configuration.TargetCatalogAndTemplate!.SectionCatalogId },
            { "JOB_DefSectionTpl_REF", configuration.TargetCatalogAndTemplate.SectionTemplateId },
            { "JOB_DefLateralCat_REF", configuration.TargetCatalogAndTemplate.LateralCatalogId },
            { "JOB_DefLateralTpl_REF", configuration.TargetCatalogAndTemplate.LateralTemplateId },
            { "JOB_DefNodeCat_REF", configuration.TargetCatalogAndTemplate.NodeCatalogId },
            { "JOB_DefNodeTpl_REF", configuration.TargetCatalogAndTemplate.NodeTemplateId }
        };
        // GetAwaiter().GetResult() blocks until the statement finishes and rethrows the original
        // exception rather than an AggregateException.
        handler.ExecuteAsync(connection, updateJobTemplatesStatement, updateJobTemplatesValues).GetAwaiter().GetResult();

        logger.Debug(ValvaRiaMergerTranslations.TemplateUpdaterUpdatingNodeCatalogsAndTemplates);
        var updateNodeTemplatesStatement =
            @"UPDATE NODINSP SET INS_Template_REF = @INS_Template_REF, INS_Catalog_REF = @INS_Catalog_REF WHERE INS_Deleted IS NULL";
        var updateNodeTemplatesValues = new Dictionary<string, object>
        {
            { "INS_Template_REF", configuration.TargetCatalogAndTemplate!.NodeTemplateId },
            { "INS_Catalog_REF", configuration.TargetCatalogAndTemplate.NodeCatalogId }
        };
        handler.ExecuteAsync(connection, updateNodeTemplatesStatement, updateNodeTemplatesValues).GetAwaiter().GetResult();

        logger.Debug(ValvaRiaMergerTranslations.TemplateUpdaterUpdatingSectionCatalogsAndTemplates);
        // Section inspections are split by the type of their linked SECTION row. Rows whose type
        // is not LAT get the section template here, and the next statement gives LAT rows the
        // lateral template. Inspections with no matching SECTION row are changed by neither
        // statement.
        var updateSectionTemplatesStatement =
            @"UPDATE SECINSP SET INS_Template_REF = @INS_Template_REF, INS_Catalog_REF = @INS_Catalog_REF WHERE INS_Deleted IS NULL AND EXISTS (SELECT OBJ_PK FROM SECTION WHERE OBJ_PK = INS_Section_FK AND OBJ_Type != 'LAT')";
        var updateSectionTemplatesValues = new Dictionary<string, object>
        {
            { "INS_Template_REF", configuration.TargetCatalogAndTemplate!.SectionTemplateId },
            { "INS_Catalog_REF", configuration.TargetCatalogAndTemplate.SectionCatalogId }
        };
        handler.ExecuteAsync(connection, updateSectionTemplatesStatement, updateSectionTemplatesValues).GetAwaiter().GetResult();

        logger.Debug(ValvaRiaMergerTranslations.TemplateUpdaterUpdatingLateralCatalogsAndTemplates);
        var updateLateralTemplatesStatement =
            @"UPDATE SECINSP SET INS_Template_REF = @INS_Template_REF, INS_Catalog_REF = @INS_Catalog_REF WHERE INS_Deleted IS NULL AND EXISTS (SELECT OBJ_PK FROM SECTION WHERE OBJ_PK = INS_Section_FK AND OBJ_Type = 'LAT')";
        var updateLateralTemplatesValues = new Dictionary<string, object>
        {
            { "INS_Template_REF", configuration.TargetCatalogAndTemplate!.LateralTemplateId },
            { "INS_Catalog_REF", configuration.TargetCatalogAndTemplate.LateralCatalogId }
        };
        handler.ExecuteAsync(connection, updateLateralTemplatesStatement, updateLateralTemplatesValues).GetAwaiter().GetResult();

        logger.Debug(ValvaRiaMergerTranslations.TemplateUpdaterUpdatingProjectDefaultTemplate);
        // There is no WHERE clause, so every PROJECT row gets the section template as its default.
        var updateProjectStatement =
            @"UPDATE PROJECT SET PRJ_DefTemplate_REF = @PRJ_DefTemplate_REF";
        var updateProjectValues = new Dictionary<string, object>
        {
            { "PRJ_DefTemplate_REF", configuration.TargetCatalogAndTemplate!.SectionTemplateId }
        };
        handler.ExecuteAsync(connection, updateProjectStatement, updateProjectValues).GetAwaiter().GetResult();
    }

    private void CopyProjectCustomTemplate(MergerConfiguration configuration)
    {
        var filesToCopy = configuration.TargetCatalogAndTemplate == null
            ? GetFilesToCopyFromTargetProjectFolder(configuration)
            : GetTemplatesToCopy(configuration);

        // A null result, or an empty one, leaves the new project's template folder untouched.
        if (filesToCopy != null && filesToCopy.Any())
        {
            CopyCustomTemplatesToNewProject(configuration.NewProjectInstance, filesToCopy);
        }
    }

    /// <summary>
    /// Maps each of the three template ids to where its file would sit in a project's local
    /// template folder. It checks the target project first, then the source projects in order, and
    /// returns the existing files of the first project that has any. For example, if the target has
    /// none but the second source has two of the three, those two are returned. Distinct merges ids
    /// that resolve to the same file. An id that does not resolve gives null, which File.Exists
    /// rejects.
    /// </summary>
    private IEnumerable<string>? GetTemplatesToCopy(MergerConfiguration configuration)
    {
        var indexes = configuration.TargetCatalogAndTemplate!;
        var guids = new[] { indexes.SectionTemplateId, indexes.LateralTemplateId, indexes.NodeTemplateId };

        foreach (var project in new[] { configuration.TargetProject }.Concat(configuration.SourceProjects))
        {
            // The query is deferred, so File.Exists runs again each time the returned sequence is
            // enumerated.
            var files = guids.Select(t => GetLocalProjectTemplatePath(project, t))
                             .Distinct()
                             .Where(t => File.Exists(t));
            if (files.Any())
            {
                return files!;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the paths in the target project's template folder that end in .xml, matched
    /// case-sensitively. If the folder cannot be resolved or does not exist, it logs a warning and
    /// returns null.
    /// </summary>
    private IEnumerable<string>? GetFilesToCopyFromTargetProjectFolder(MergerConfiguration configuration)
    {
        var localProjectTemplatesPath = GetLocalProjectTemplatesPath(configuration.TargetProject);
        if (string.IsNullOrEmpty(localProjectTemplatesPath) || !Directory.Exists(localProjectTemplatesPath))
        {
            _logger.Warn(ValvaRiaMergerTranslations.ProjectPathIncorrectLog, localProjectTemplatesPath, configuration.TargetProject.UserDatabase.Address.ShortName);
            return null;
        }

        return Directory.GetFiles(localProjectTemplatesPath).Where(p => p.EndsWith(".xml"));
    }
        
    /// <summary>
    /// Takes only the file name of the shared template resolved for the id and places it under the
    /// project's own template folder. Returns null when either path is unknown.
    /// </summary>
    private string? GetLocalProjectTemplatePath(IValvariaProject project, Guid templateId)
    {
        string? sharedTemplatePath = TemplateCatalogProvider.GetTemplateFilePath(templateId);
        string? localProjectTemplatesPath = GetLocalProjectTemplatesPath(project);
            
        if (string.IsNullOrEmpty(sharedTemplatePath) || string.IsNullOrEmpty(localProjectTemplatesPath))
        {
            return null;
        }

        string fileName = Path.GetFileName(sharedTemplatePath);
        return Path.Combine(localProjectTemplatesPath, fileName);
    }

    /// <summary>
    /// The destination folder must already exist; otherwise it warns and copies nothing. Each
    /// source file that still exists is copied under its own file name.
    /// </summary>
    private void CopyCustomTemplatesToNewProject(IValvariaProject newProject, IEnumerable<string> filePaths)
    {
        string? targetLocalTemplate = GetLocalProjectTemplatesPath(newProject);

        if (string.IsNullOrEmpty(targetLocalTemplate) || !Directory.Exists(targetLocalTemplate))
        {
            _logger.Warn(ValvaRiaMergerTranslations.ProjectPathIncorrectLog, targetLocalTemplate, newProject.UserDatabase.Address.ShortName);
            return;
        }

        Directory.CreateDirectory(targetLocalTemplate);
        filePaths.Where(p => File.Exists(p)).ToList()
            .ForEach(p => CopyFile(p, Path.Combine(targetLocalTemplate, Path.GetFileName(p))));
    }
        
    /// <summary>
    /// The project path plus Misc/Template, or null when the project path cannot be determined.
    /// </summary>
    private string? GetLocalProjectTemplatesPath(IValvariaProject project)
    {
        string? localProjectPath = PathHelpers.GetProjectPath(project);
        if (string.IsNullOrEmpty(localProjectPath))
        {
            return null;
        }
            
        return Path.Combine(localProjectPath, "Misc", "Template");
    }

    /// <summary>
    /// Copying is skipped when source and destination are the same string, for example when a file
    /// already lives in the destination folder. It is also skipped when the source file no longer
    /// exists. The destination's parent directory is created before the copy.
    /// </summary>
    private void CopyFile(string source, string destination)
    {
        if (source == destination || !File.Exists(source))
        {
            return;
        }

        Directory.CreateDirectory(Path.GetDirectoryName(destination)!);
        FastFileCopy.CopyFile(source, destination);
    }

}
