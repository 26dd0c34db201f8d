using System.Collections.Generic;

using ValvaRia.API.Shared;

namespace ValvaRia.API.Validations
{
    /// <summary>
    /// Shared state passed to every validation method; all methods write into the same Result, so
    /// messages accumulate across the sequence.
    /// </summary>
    public class APIValidationContext
    {
        /// <summary>
        /// Method results as ValidationMethodResult receive execution informations for each single 
        /// validation method that has been executed.
        /// </summary>
        public ValidationMethodResult Result { get; } = new ValidationMethodResult();

        /// <summary>
        /// Result is always set by its initializer, so these helpers only guard against null lists.
        /// </summary>
        internal void AddInfo(string message)
        {
            Result?.Infos?.Add(message);
        }

        internal void AddWarning(string message)
        {
            Result?.Warnings?.Add(message);
        }

        internal void AddError(string message)
        {
            Result?.Errors?.Add(message);
        }

        internal void AddValidationFailure(object data, string message)
        {
            Result?.ValidationFailures?.Add(new KeyValuePair<object, string>(data, message));
        }
    }
}
