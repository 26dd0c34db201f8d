/*
 * Gives the merged project a new primary key and rewrites the project foreign keys in NODE,
 * SECTION, PROJHIST and PROJECTPX to match. Constraints on those four tables are disabled, the
 * five UPDATE statements run, and constraints are re-enabled. All of this is concatenated into one
 * batch and executed on a single connection. The ID is set at construction, a fresh Guid when none
 * is given, and can be replaced through the property before the action runs.
 */
using System.Data.Common;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Helpers;
using Valvaria.Merger.Logging;
using Valvaria.Project.Helpers;

namespace Valvaria.Merger.ProjectPostMerge {
	public class ProjectIdUpdater : IPostMergeAction {
		public Guid NewProjectId { get; set; }

		public ProjectIdUpdater(Guid? newProjectId = null) {
			NewProjectId = newProjectId ?? Guid.NewGuid();
		}

		public async Task PerformActionAsync(MergerConfiguration configuration, CancellationToken token) {
			var database = configuration.NewProjectInstance.UserDatabase;
			var databaseType = database.Address.Type;
			using (var connection = configuration.NewProjectInstance.UserDatabase.CreateConnection()) {
				var parameters = new Dictionary<string, object> {
					{ "PRJ_PK", NewProjectId }
				};

				// Constraints are disabled first so that child rows still holding the old key do
				// not block the change to PROJECT; the SQL text depends on the database type.
				string sql = SqlQueryHelper.DisableConstraintQuery(databaseType, configuration.NewProjectInstance.UserDatabase.Model["NODE"]);
				sql += SqlQueryHelper.DisableConstraintQuery(databaseType, configuration.NewProjectInstance.UserDatabase.Model["SECTION"]);
				sql += SqlQueryHelper.DisableConstraintQuery(databaseType, configuration.NewProjectInstance.UserDatabase.Model["PROJHIST"]);
				sql += SqlQueryHelper.DisableConstraintQuery(databaseType, configuration.NewProjectInstance.UserDatabase.Model["PROJECTPX"]);

				// No UPDATE has a WHERE clause, so every row of each table receives the same ID.
				sql += "UPDATE PROJECT SET PRJ_PK = @PRJ_PK;";
				sql += "UPDATE NODE SET OBJ_Project_FK = @PRJ_PK;";
				sql += "UPDATE SECTION SET OBJ_Project_FK = @PRJ_PK;";
				sql += "UPDATE PROJHIST SET H_Project_FK = @PRJ_PK;";
				sql += "UPDATE PROJECTPX SET PPX_Project_FK = @PRJ_PK;";

				sql += SqlQueryHelper.EnableConstraintQuery(databaseType, configuration.NewProjectInstance.UserDatabase.Model["NODE"]);
				sql += SqlQueryHelper.EnableConstraintQuery(databaseType, configuration.NewProjectInstance.UserDatabase.Model["SECTION"]);
				sql += SqlQueryHelper.EnableConstraintQuery(databaseType, configuration.NewProjectInstance.UserDatabase.Model["PROJHIST"]);
				sql += SqlQueryHelper.EnableConstraintQuery(databaseType, configuration.NewProjectInstance.UserDatabase.Model["PROJECTPX"]);

				await database.ExecuteAsync(connection, sql, parameters);
			}
		}
	}
}
