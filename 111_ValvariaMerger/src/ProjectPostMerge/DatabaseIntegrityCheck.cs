/*
 * Checks the new project's user database and then its meta database for integrity after a merge.
 * On failure it logs a translated message with the inner detail appended and passes the same text
 * to the constructor's callback.
 */
using Valvaria.Project;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.Shared;

namespace Valvaria.Merger.ProjectPostMerge {
	public class DatabaseIntegrityCheck : IPostMergeAction {
		private LogContext _logContext;
		private Logger _logger;

		public DatabaseIntegrityCheck(Action<string> databaseIntegrityLost = null) {
			// A null callback becomes a no-op, so OnIntegrityLost can be invoked without a null
			// check.
			OnIntegrityLost = databaseIntegrityLost ?? (x => { });
		}

		public Action<string> OnIntegrityLost { get; }

		public Task PerformActionAsync(MergerConfiguration configuration, CancellationToken token) {
			token.ThrowIfCancellationRequested();

			_logContext = configuration.LogContext;
			_logger = Logger.Get<DatabaseIntegrityCheck>(_logContext);
			var project = configuration.NewProjectInstance;

			var result = string.Empty;
			if(CheckProjectDatabases(project, out result, token)) {
				var errorMessage = ValvaRiaMergerTranslations.DatabaseIntegrityLostMessage + result;
				_logger.Error(errorMessage);
				OnIntegrityLost(errorMessage);
            }

			return Task.CompletedTask;
		}

		private bool CheckProjectDatabases(IValvariaProject project, out string innerMessage, CancellationToken token) {
			// Returns true when integrity is lost; the || short-circuits, so the meta database is
			// checked only if the user database passes.
			return !project.UserDatabase.CheckDBIntegrity(out innerMessage, this, true, token)
				|| !project.MetaDatabase.CheckDBIntegrity(out innerMessage, this, true, token);
		}
	}
}
