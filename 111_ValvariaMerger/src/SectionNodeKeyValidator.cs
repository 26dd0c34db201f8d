/*
 * Finds OBJ_Key values that occur more than once among the undeleted NODE and SECTION rows of a
 * project, and reports each such row. Each source project is always checked on its own. How the
 * target is checked depends on the merger target and efficiency given to the constructor. When
 * merging into an existing project with CopyDuplicatedDataOnly, a duplicate in the target is
 * reported only if that key also exists in at least one source. In every other case the target is
 * checked like a source. All findings are added as child results to a single ValidationResultData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.ProjectValidation;
using Valvaria.Merger.Shared;
using static Valvaria.Merger.ValidationResultData;

namespace Valvaria.Merger
{
    public class SectionNodeKeyValidator : IValidator
    {
        private MergerEfficiency _mergerEfficiency;
        private MergerTarget _mergerTarget;

        /// <summary>
        /// With these defaults, the target takes the plain per-project check in ValidateAsync.
        /// </summary>
        public SectionNodeKeyValidator()
            : this(MergerTarget.NewProject, MergerEfficiency.Default)
        {
        }

        public SectionNodeKeyValidator(MergerTarget target, MergerEfficiency efficiency)
        {
            _mergerTarget = target;
            _mergerEfficiency = efficiency;
        }

        public IEnumerable<ValidationTableModel> ValidationTableModel => new ValidationTableModel[]
        {
            new ValidationTableModel("SECTION", new ValidationColumnModel[]
            {
                new ValidationColumnModel("OBJ_Key", true),
            }),
            new ValidationTableModel("NODE", new ValidationColumnModel[]
            {
                new ValidationColumnModel("OBJ_Key", true),
            }),
        };

        public async Task<ValidationResultData> ValidateAsync(ProjectWrapper targetProject, IReadOnlyList<ProjectWrapper> sourceProjects, CancellationToken token)
        {
            var result = new ValidationResultData(this);

            // Example: if the existing target has key K twice and no source has K, nothing is
            // reported for K here. Under any other setting the same target would be reported.
            if (_mergerTarget == MergerTarget.ExistingProject && _mergerEfficiency == MergerEfficiency.CopyDuplicatedDataOnly)
            {
                await ValidateTargetProjectAsync(targetProject, sourceProjects, "NODE", result, token);
                await ValidateTargetProjectAsync(targetProject, sourceProjects, "SECTION", result, token);
            }
            else
            {
                await ValidateProjectAsync(targetProject, "NODE", result, token);
                await ValidateProjectAsync(targetProject, "SECTION", result, token);
            }

            // Each source is checked only against itself; a key found once in each of two sources
            // is not reported here.
            foreach (var project in sourceProjects)
            {
                await ValidateProjectAsync(project, "NODE", result, token);
                await ValidateProjectAsync(project, "SECTION", result, token);
            }

            return result;
        }

        /// <summary>
        /// A child result is added only when the project has at least one duplicated key, so a
        /// project without duplicates adds nothing.
        /// </summary>
        private async Task ValidateProjectAsync(ProjectWrapper project, string tableName, ValidationResultData result, CancellationToken token)
        {
            var duplicateNodeKeys = await GetDuplicatedKeysAsync(project, tableName, token);

            if (duplicateNodeKeys.Any())
            {
                var duplicateNodeResult = CreateChildResult(project, tableName, duplicateNodeKeys);
                result.AddValidationResult(duplicateNodeResult);
            }
        }

        /// <summary>
        /// Builds one entity per duplicated row, carrying its key and primary key. Both tables use
        /// the same message resource, which is filled with the database address's short name.
        /// </summary>
        private ValidationResultData CreateChildResult(ProjectWrapper project, string tableName, IReadOnlyList<(string Key, Guid Id)> duplicates)
        {
            return new ValidationResultData(this)
            {
                Message = string.Format(ValvaRiaMergerTranslations.SectionNodeKeyValidatorSectionErrorMessage, project.UserDatabase.Handler.Address.ShortName),
                Result = ValidationResult.Error,
                ValidationEntities = duplicates.Select(d => new ValidationEntity(project.Project, tableName, d.Key, d.Id, null)).ToList(),
            };
        }

        /// <summary>
        /// Checks the target on its own, then keeps only those duplicates whose key also occurs in
        /// some source project.
        /// </summary>
        private async Task ValidateTargetProjectAsync(
            ProjectWrapper targetProject, 
            IReadOnlyList<ProjectWrapper> sourceProjects, 
            string tableName, 
            ValidationResultData result,
            CancellationToken token)
        {
            var duplicates = await GetDuplicatedKeysAsync(targetProject, tableName, token);

            // Early exit

            if (duplicates == null || duplicates.Count == 0)
                return;

            var sourceDuplicates = await GetSourceDuplicatesAsync(sourceProjects, duplicates, tableName, token);

            // If the target has K1 and K2 duplicated but only K1 occurs in a source, every K1 row
            // is kept and every K2 row is dropped.
            duplicates = duplicates.Where(d => sourceDuplicates.Contains(d.Key)).ToList();

            // Early exit

            if (!duplicates.Any())
                return;

            var duplicateNodeResult = CreateChildResult(targetProject, tableName, duplicates);
            result.AddValidationResult(duplicateNodeResult);
        }

        private async Task<HashSet<string>> GetSourceDuplicatesAsync(
            IReadOnlyList<ProjectWrapper> sourceProjects, 
            IReadOnlyList<(string Key, Guid Id)> duplicates, 
            string tableName, 
            CancellationToken token)
        {
            var keys = duplicates.Select(d => d.Key).ToList();
            var sourceDuplicates = new HashSet<string>();

            // The source queries run concurrently; the lock is needed because HashSet is not safe
            // for concurrent writes.
            await Task.WhenAll(sourceProjects.Select(async project =>
            {
                var otherDuplicates = await GetDuplicatedKeysInProjectAsync(project, keys, tableName, token);
                lock (sourceDuplicates)
                {
                    sourceDuplicates.UnionWith(otherDuplicates);
                }
            }));

            return sourceDuplicates;
        }

        private async Task<IReadOnlyList<(string Key, Guid Id)>> GetDuplicatedKeysAsync(ProjectWrapper project, string tableName, CancellationToken token)
        {
            // The subquery ignores null, empty and deleted keys. It keeps only the keys counted
            // more than once.
            var subquery = $"SELECT OBJ_Key FROM {tableName} WHERE OBJ_Key is not null AND OBJ_Key <> ''" +
                               $" AND OBJ_Deleted is null" +
                               $" GROUP BY OBJ_Key HAVING COUNT(*) > 1";

            // Every undeleted row with such a key is returned; a key held by three rows gives
            // three tuples.
            var query = $"SELECT OBJ_Key as [Key], OBJ_PK as [Id] FROM {tableName} WHERE OBJ_Deleted is null AND OBJ_Key IN ({subquery})";

            return (await project.UserDatabase.Handler.QueryAsync<(string Key, Guid Id)>(project.UserDatabase.Connection, query, default, token)).ToList();
        }

        private async Task<IReadOnlyList<string>> GetDuplicatedKeysInProjectAsync(ProjectWrapper project, IEnumerable<string> keys, string tableName, CancellationToken token)
        {
            // The keys are built into the SQL text as literals, with each single quote doubled;
            // a'b becomes 'a''b'.
            var projectKeys = string.Join(", ", keys.Select(k => "'" + k.Replace("'", "''") + "'"));

            // A key present in several rows comes back once per row; the HashSet in
            // GetSourceDuplicatesAsync collapses these repeats.
            var query = $"SELECT OBJ_Key as [Key]" + 
                               $" FROM {tableName} " +
                               $" WHERE OBJ_Key IN ({projectKeys}) AND OBJ_Deleted is null";

            return (await project.UserDatabase.Handler.QueryAsync<string>(project.UserDatabase.Connection, query, default, token)).ToList();
        }
    }
}
