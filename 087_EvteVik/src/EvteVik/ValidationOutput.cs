/*
 * Collects the results for one request: an overall Valid flag, an optional request-level error
 * message, and a list of field errors. AddError appends an error and clears Valid; nothing here
 * sets it back to true.
 */
using System.Collections.Generic;

namespace EvteVik
{
    public class ValidationOutput
    {
        public bool Valid
        {
            get;
            set;
        }

        public string RequestError
        {
            get;
            set;
        }

        public List<ValidationError> ValidationErrors
        {
            get;
            set;
        }

        /// <summary>
        /// Starts with an empty error list.
        /// </summary>
        public ValidationOutput(bool valid, string requestError) :
            this(valid, requestError, new List<ValidationError>())
        {
        }

        public ValidationOutput(bool valid, string requestError, List<ValidationError> validationErrors)
        {
            Valid = valid;
            RequestError = requestError;
            ValidationErrors = validationErrors;
        }

        public void AddError(string entity, string id, string field, string value, string code, string message)
        {
            ValidationErrors.Add(new ValidationError(entity, id, field, value, code, message));
            Valid = false;
        }
    }
}
