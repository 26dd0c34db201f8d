/*
 * Collects a merge's non-valid validator results by validator name and logs each as a warning.
 * When any stored result is an error, it shows all error messages, one per line, in a single
 * dialog and returns false so the merge stops. With warnings alone it returns true.
 * GetValidationErrors hands out the same dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MaterialDesignThemes.Wpf;
using Valvaria.Merger.App.Features.Common;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectValidationSolving;

namespace Valvaria.Merger.App.Features.ValidationErrorsHandler
{
    /// <summary>
    /// Validation results of a merge started in the window: the errors are shown in the main
    /// dialog host and the merge stops; warnings alone let it go on.
    /// </summary>
    public class UIValidationSolverManager : IValidationSolverManager
    {
        /// <summary>
        /// Keyed by validator type name, so a later result from the same validator replaces the
        /// earlier one; entries kept from earlier calls count again on each call.
        /// </summary>
        private readonly Dictionary<string, ValidationResultData> _errors = new Dictionary<string, ValidationResultData>();

        public async Task<bool> HandleValidationResultsAsync(IEnumerable<ValidationResultData> validationResults,
            MergerConfiguration configuration, Logger logger, CancellationToken cancellationToken)
        {
            foreach (var result in validationResults.SelectMany(r => r.GetValidationResults()).Where(r => r.Result != ValidationResultData.ValidationResult.Valid))
            {
                _errors[result.ValidatorType.Name] = result;
                logger.Warn("{0}: {1}", result.ValidatorType.Name, result.Message);
            }

            var errors = _errors.Values.Where(r => r.Result == ValidationResultData.ValidationResult.Error).Select(r => r.Message).ToList();
            if (errors.Count == 0)
            {
                return true;
            }

            // Waits until the dialog is closed before returning false.
            await DialogHost.Show(new ErrorViewModel(string.Join(System.Environment.NewLine, errors)), "MainDialogHost");
            return false;
        }

        public IReadOnlyDictionary<string, ValidationResultData> GetValidationErrors() => _errors;
    }
}
