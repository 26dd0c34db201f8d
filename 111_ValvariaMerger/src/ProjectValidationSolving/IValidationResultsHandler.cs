using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;

namespace Valvaria.Merger.ProjectValidationSolving {
	public interface IValidationSolverManager {
		/// <summary>
		/// Method for handling the project validation results. If it returns <see langword="true"/>
		/// the validation is considered to be accepted by the user and the merge process can continue.
		/// If throws any <see cref="Exception"/> it is considered that a problem occurred and the
		/// merge process should not continue.
		/// If it returns <see langword="false"/> the merge process will stop.
		/// </summary>
		/// <param name="configuration">merger configuration of the current process</param>
		Task<bool> HandleValidationResultsAsync(IEnumerable<ValidationResultData> validationResults,
			MergerConfiguration configuration, Logger logger, CancellationToken cancellationToken);
		IReadOnlyDictionary<string, ValidationResultData> GetValidationErrors();

		/// <summary>
		/// Default implementation does nothing; implementers override only when solvers need
		/// resolving before continuing.
		/// </summary>
		public Task EnsureSolversResolved(CancellationToken token) {
			return Task.CompletedTask;
		}
	}

	public class DefaultValidationSolverManager : IValidationSolverManager {
		public Task<bool> HandleValidationResultsAsync(IEnumerable<ValidationResultData> validationResults, 
				MergerConfiguration configuration, Logger logger, CancellationToken cancellationToken) {
			// Accepts when every result is Valid, including an empty list; a null sequence is
			// also accepted.
			return Task.FromResult(!validationResults?.Any(x => x.Result != ValidationResultData.ValidationResult.Valid) ?? true);
		}

		public IReadOnlyDictionary<string, ValidationResultData> GetValidationErrors() {
			// The default manager never records errors, so a fresh empty dictionary is returned
			// each call.
			return new Dictionary<string, ValidationResultData>();
		}
	}
}
