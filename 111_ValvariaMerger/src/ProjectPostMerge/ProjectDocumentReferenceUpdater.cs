/*
 * Repoints DOCU rows whose DOC_Record_REF holds an old project ID to the new project's ID after a
 * merge. The new ID comes from the new project's PROJECT table. The old IDs come from querying
 * each source project's user database concurrently, plus the target's when it lives at a different
 * address. One UPDATE is then issued with a parameter per old ID. Exceptions are logged, not
 * rethrown, so a failure here does not stop the caller.
 */
using System.Data.Common;
using System.Runtime.CompilerServices;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Helpers;
using Valvaria.Merger.Logging;
using Valvaria.Project;
using Valvaria.Project.Connection;

namespace Valvaria.Merger.ProjectPostMerge {
	public class ProjectDocumentReferenceUpdater : IPostMergeAction {
		private LogContext _logContext;
		private Logger _logger;

		public async Task PerformActionAsync(MergerConfiguration configuration, CancellationToken token) {
            _logContext = configuration.LogContext;
            _logger = Logger.Get<ProjectDocumentReferenceUpdater>(_logContext);

            try {
				await UpdateProjectMediaReferenceAsync(configuration, token);
            }
			catch (Exception ex) {
				_logger.Error("An error occurred while updating project media references: {0}", ex.Message);
			}
        }

		private async Task UpdateProjectMediaReferenceAsync(MergerConfiguration configuration, CancellationToken token) {
            IDatabaseHandler database = configuration.NewProjectInstance.UserDatabase;

            // Disposed in the finally block, which also runs on both early returns.
            DbConnection connection = configuration.NewProjectInstance.UserDatabase.CreateConnection();
            try {
                Guid? projectId = await GetProjectIdAsync(connection, database, token);
                // Without a new ID there is nothing to point the documents at, so the step stops
                // with a warning.
                if (!projectId.HasValue) {
                    _logger.Warn("Unable to update project media reference due to an invalid project ID.");
                    return;
				}

				var projects = GetProjectsToUpdateDocumentRef(configuration);
                var oldProjectIds = await GetOldProjectIdsAsync(projects, token)
									.ToListAsync(token);

				// With no old IDs the command would have no WHERE clause and would rewrite every
				// DOCU row, so the step returns first.
				if (!oldProjectIds.Any()) {
					return;
				}

				var updateProjectMediaReferenceCommands =
					GetUpdateProjectMediaRefCommand(projectId.Value, oldProjectIds);
				await database.ExecuteAsync(connection, updateProjectMediaReferenceCommands.Sql,
					updateProjectMediaReferenceCommands.Parameters, token);
            }
            finally {
                connection?.Dispose();
            }
        }

		private Task<Guid?> GetProjectIdAsync(DbConnection connection, IDatabaseHandler database, CancellationToken token) {
			string sql = $"SELECT {"PRJ_PK"} FROM PROJECT";
			return database.ExecuteScalarAsync<Guid?>(connection, sql, token);
        }

		private CommandWrapper GetUpdateProjectMediaRefCommand(Guid newProjectId, 
				IEnumerable<Guid> oldProjectIds) {
			string sql = $"UPDATE DOCU SET {"DOC_Record_REF"} = @PRJ_PK";
			var parameters = new Dictionary<string, object> {
				{ "PRJ_PK", newProjectId },
			};

			if (oldProjectIds.Any()) {
				// Each old ID gets its own numbered parameter; two IDs give @OldId0 and @OldId1
				// and the clause WHERE DOC_Record_REF IN (@OldId0, @OldId1).
				var oldIdParameters = oldProjectIds.Select((id, index) => new KeyValuePair<string, object>($"@OldId{index}", id)).ToList();
				oldIdParameters.ForEach(p => parameters.Add(p.Key, p.Value));
				sql += $" WHERE {"DOC_Record_REF"} IN ({string.Join(", ", oldIdParameters.Select(p => p.Key))})";
			}

			return new CommandWrapper(sql, parameters);
		}

		private async IAsyncEnumerable<Guid> GetOldProjectIdsAsync(IEnumerable<IValvariaProject> projects, [EnumeratorCancellation] CancellationToken token) {
			// All queries start at once, each on its own connection that is disposed when its
			// lambda finishes.
			var runningQueries = projects
					.Select(async p => {
						using var connection = p.UserDatabase.CreateConnection();
						return await GetProjectIdAsync(connection, p.UserDatabase, token);
					})
					.ToList();

            // IDs are yielded in completion order, not project order, and null results are
            // skipped; an exception from any query surfaces when its task is awaited.
            while (runningQueries.Any()) {
                Task<Guid?> finishedTask = await Task.WhenAny(runningQueries);
				runningQueries.Remove(finishedTask);

				Guid? result = await finishedTask;
                if (result.HasValue)
                {
                    yield return result.Value;
                }
            }
		}

		private IEnumerable<IValvariaProject> GetProjectsToUpdateDocumentRef(MergerConfiguration configuration) {
			var result = configuration.SourceProjects;
			// The target is added only when its user database address differs from the new
			// project's; ToList materializes the appended sequence.
			if (!configuration.TargetProject.UserDatabase.Address.Equals(configuration.NewProjectInstance.UserDatabase.Address)) {
				result = result.Append(configuration.TargetProject).ToList();
			}

			return result;
		}
	}
}
