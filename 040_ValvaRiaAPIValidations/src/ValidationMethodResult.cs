using System.Collections.Generic;

using ValvaRia.API.Shared;

namespace ValvaRia.API.Validations
{
    /// <summary>
    /// Validation method results are read-only properties and exist to focus on documentation (through method comments) 
    /// and pass execution informations.
    /// </summary>
    public sealed class ValidationMethodResult
    {
        /// <summary>
        /// Marks this shared result and wraps it; the call result's success flag equals the given
        /// value.
        /// </summary>
        internal APICallResult<ValidationMethodResult> ReturnSuccess(bool success)
        {
            IsSuccess = success;
            return new APICallResult<ValidationMethodResult>(success, this);
        }

        /// <summary>
        /// Sets IsAborted, which makes the running sequence skip all later methods, whatever the
        /// success value.
        /// </summary>
        internal APICallResult<ValidationMethodResult> ReturnAborted(bool success)
        {
            IsSuccess = success;
            IsAborted = true;
            return new APICallResult<ValidationMethodResult>(success, this);
        }

        /// <summary>
        /// Stays false until one of the Return methods is called.
        /// </summary>
        public bool IsSuccess { get; private set; } = false;

        public bool IsAborted { get; private set; } = false;

        public List<ValvaRiaAPITextItem> Errors { get; private set; } = new List<ValvaRiaAPITextItem>();

        public List<ValvaRiaAPITextItem> Warnings { get; private set; } = new List<ValvaRiaAPITextItem>();

        public List<ValvaRiaAPITextItem> Infos { get; private set; } = new List<ValvaRiaAPITextItem>();

        public List<KeyValuePair<object, string>> ValidationFailures { get; private set; } = new List<KeyValuePair<object, string>>();

        /// <summary>
        /// Free-form named values, such as record counts written by a validation method.
        /// </summary>
        public Dictionary<string, object> Data { get; private set; } = new Dictionary<string, object>();


        /// <summary>
        /// Gets whether the validation method has been executed or not.
        /// </summary>
        public bool HasExecuted { get; internal set; } = true;
    }
}
