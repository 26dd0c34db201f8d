using ValvaRia.API.Shared.Logging;

namespace ValvaRia.API.Shared.CommandLineSwitch
{
    /// <summary>
    /// Extensions for APICallResult utils
    /// </summary>
    public static class CltExtensions
    {
        /// <summary>
        /// Evaluate a call result and log the callresult message if necessary.
        /// </summary>
        /// <param name="apiCallResult">The call result to evaluate.</param>
        /// <returns>Returns the original call result object.</returns>
        public static APICallResult<T> EvaluateCallResult<T>(this APICallResult<T> apiCallResult)
        {
            // A null result is logged and replaced by a failed result, so callers always get an
            // object back.
            if(apiCallResult == null)
            {
                APILogProvider.Instance.Error(nameof(CltExtensions), $"The call to the API did not return a result");
                return new APICallResult<T>(false);
            }

            if(apiCallResult.IsSuccess(out _, out string message) == false)
            {
                if (apiCallResult.Exception != null)
                {
                    // With an exception present only the exception is logged and the message is
                    // skipped.
                    APILogProvider.Instance.Exception(nameof(CltExtensions), apiCallResult.Exception, "The call to the API failed with the following exception:");
                    return apiCallResult;
                }

                APILogProvider.Instance.Error(nameof(CltExtensions), "The call to the API was unsuccessfull");
                APILogProvider.Instance.Error(nameof(CltExtensions), "Message from API call: " + message);
            }
            return apiCallResult;
        }
    }
}
