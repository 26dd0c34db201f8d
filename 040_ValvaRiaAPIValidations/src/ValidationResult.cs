using System.Collections.Generic;
using System.Linq;
using System.Security.AccessControl;

using ValvaRia.API.Shared;

namespace ValvaRia.API.Validations
{
    /// <summary>
    /// Ordered record of each method's result; methods that threw have no entry.
    /// </summary>
    public sealed class ValidationResult
    {
        /// <summary>
        /// Indicates where the validation result contains modelbinding
        /// validation results messages for a specific validation method that already has been executed.
        /// </summary>
        public IReadOnlyList<ValidationMethodResult> ValidationMethodResults
            => _methodResults.Select(t => t.Value).ToList().AsReadOnly();

        /// <summary>
        /// Indicate whether the all validation methods has been executed or not. The result must return true when 
        /// all execution sequences has been successfully executed.
        /// </summary>
        public bool SuccessfullyExecuted
            => _methodResults.All(t => t.Value.HasExecuted);

        /// <summary>
        /// Each getter builds a new list on every access; changes to it do not reach the results.
        /// </summary>
        public List<KeyValuePair<object, string>> AllValidationFailures
            => _methodResults.SelectMany(t => t.Value.ValidationFailures).ToList(); // SelectMany flattens the m:n multi-consisted information of ValidationMethodResults[2..n][errors..n] to [errors..n]

        /// <summary>
        /// When methods share one context, they return the same result object, so these flattened
        /// lists can repeat the same messages once per entry.
        /// </summary>
        public List<ValvaRiaAPITextItem> AllValidationErrors
            => _methodResults.SelectMany(t => t.Value.Errors).ToList();

        public List<ValvaRiaAPITextItem> AllValidationWarnings
            => _methodResults.SelectMany(t => t.Value.Warnings).ToList();

        public List<ValvaRiaAPITextItem> AllValidationInfos
            => _methodResults.SelectMany(t => t.Value.Infos).ToList();

        /// <summary>
        /// The internally used _methodResults will be returned as ValidationMethodResults for a 
        /// general (k=>v) overwiev as collection attribut on the ValidationResult.
        /// <br />
        /// <br />
        /// Because it can be that just a subset will be returned as information we enshure that 
        /// the KeyValuePaires of type APIValidationMethod and ValidationMethodResult stay intact
        /// when doing enumeration.
        /// </summary>
        private readonly List<KeyValuePair<IAPIValidationMethod, ValidationMethodResult>> _methodResults = new List<KeyValuePair<IAPIValidationMethod, ValidationMethodResult>>();


        /// <summary>
        /// Duplicates are allowed; the same method can be recorded more than once.
        /// </summary>
        internal void AddMethodResult(IAPIValidationMethod validationMethod, ValidationMethodResult methodResult)
        {
            _methodResults.Add(new KeyValuePair<IAPIValidationMethod, ValidationMethodResult>(validationMethod, methodResult));
        }

    }
}
