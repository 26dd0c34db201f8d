/*
 * Registers inspection-based merge filters for each configured project whose inspection filtering
 * mode is anything other than All. Projects are handled one after another, and each one awaits the
 * factory's database work before the next starts. The factory's per-table builders are stored in
 * the options' merge-condition collection, keyed by the short name of the project's user database.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.Configuration;
using Valvaria.Project;
using Valvaria.Project.Model;

namespace Valvaria.Merger.ProjectInspectionFiltering
{
    internal static class ProjectInspectionFilteringProvider
    {
        public static async Task HandleProjectInspectionFilteringAsync(
            MergerConfiguration configuration,
            CancellationToken cancellationToken = default)
        {
            var projectsWithFilteringCondition = configuration.GetAllProjects()
                .Where(project => project.InspectionsFiltering.InspectionFiltering != InspectionFiltering.All);

            foreach (var project in projectsWithFilteringCondition)
            {
                var queryBuilders = await ProjectInspectionFilteringQueryFactory.CreateQueryBuildersAsync(project, cancellationToken);
                // A null result means neither inspection table received a condition, so nothing is
                // registered for that project.
                if (queryBuilders != null)
                    configuration.Options.SelectiveDataManagerTableMergeConditions.Add(project.UserDatabase.Address.ShortName, queryBuilders);
            }
        }
    }
}
