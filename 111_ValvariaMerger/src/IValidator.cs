/*
 * Contract for a validator that exposes the table models it checks and asynchronously validates
 * one target project against a list of source projects.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.ProjectValidation;

namespace Valvaria.Merger
{
    public interface IValidator
    {
        IEnumerable<ValidationTableModel> ValidationTableModel { get; }

        Task<ValidationResultData> ValidateAsync(
            ProjectWrapper targetProject,
            IReadOnlyList<ProjectWrapper> sourceProjects,
            CancellationToken token);
    }
}
