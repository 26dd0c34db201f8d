/*
 * Rejects a merge while any project, target or source, has a user database version older than the
 * fixed required version, and reports the outdated projects as a solvable error.
 */
namespace Valvaria.Merger;

using Valvaria.Merger.ProjectValidation;
using Valvaria.Merger.Shared;

public class ProjectVersionValidator : IValidator
{
    public IEnumerable<ValidationTableModel> ValidationTableModel => Array.Empty<ValidationTableModel>();
    /// <summary>
    /// The minimum version each project must reach; compared as System.Version, so 2023.15.2.69 is
    /// older and 2023.15.2.70 or later passes.
    /// </summary>
    private const string _currentVersion = "2023.15.2.70";

    #region Public Methods

    /// <inheritdoc/>
    public async Task<ValidationResultData> ValidateAsync(ProjectWrapper targetProject, IReadOnlyList<ProjectWrapper> sourceProjects, CancellationToken token)
    {
        var result = new ValidationResultData(this);
        var query = "SELECT VER_Version FROM USRVER";
        var currentVersion = new Version(_currentVersion);

        var outDatedProjects = new Dictionary<string, Version>();
        
        foreach (var project in new List<ProjectWrapper> {targetProject}.Concat(sourceProjects))
        {
            var version = new Version((await project.UserDatabase.Handler.QueryAsync<string>(project.UserDatabase.Connection, query, token: token)).FirstOrDefault() ?? "0.0.0.0");
            if (version < currentVersion)
            {
                // Keyed by short project name, with the version found.
                outDatedProjects.Add(project.Project.GetShortName(), version);
            }
        }

        if (outDatedProjects.Any())
        {
            result.Result = ValidationResultData.ValidationResult.Error;
            result.Message = ValvaRiaMergerTranslations.ProjectVersionValidatorErrorMessage;
            result.ValidationData = outDatedProjects;
            result.ValidationEntities = new List<ValidationEntity>();
            result.CanBeSolved = true;
        }

        return result;
    }
    #endregion
}
