using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Valvaria.Merger.Configuration;
using Valvaria.Merger.Logging;
using Valvaria.Merger.ProjectValidationSolving;

namespace Valvaria.Merger.App.Services
{
    /// <summary>
    /// Validation results of a merge started from the command line: nobody can solve them here, so
    /// warnings are passed on to ValvaRia VX and the first error stops the merge with its message.
    /// </summary>
    public class CmdValidationSolverManager : IValidationSolverManager
    {
        private readonly VxIntegrationService _vxIntegration;
        private readonly Dictionary<string, ValidationResultData> _errors = new Dictionary<string, ValidationResultData>();

        public CmdValidationSolverManager(VxIntegrationService vxIntegration)
        {
            _vxIntegration = vxIntegration;
        }

        public Task<bool> HandleValidationResultsAsync(IEnumerable<ValidationResultData> validationResults,
            MergerConfiguration configuration, Logger logger, CancellationToken cancellationToken)
        {
            foreach (var result in validationResults.SelectMany(r => r.GetValidationResults()).Where(r => r.Result != ValidationResultData.ValidationResult.Valid))
            {
                _errors[result.ValidatorType.Name] = result;
                logger.Warn("{0}: {1}", result.ValidatorType.Name, result.Message);
                if (result.Result == ValidationResultData.ValidationResult.Error)
                {
                    throw new ValidationException(result);
                }

                _vxIntegration.SendWarningMessage(result.Message);
            }

            return Task.FromResult(true);
        }

        public IReadOnlyDictionary<string, ValidationResultData> GetValidationErrors() => _errors;
    }
}
