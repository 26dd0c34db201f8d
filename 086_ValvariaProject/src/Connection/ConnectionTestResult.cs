namespace Valvaria.Project.Connection
{
    /// <summary>
    /// Holds information about a health of the connection data - whether it is valid and potentially the error message
    /// </summary>
    public class ConnectionTestResult
    {
        /// <summary>
        /// On success, Error holds an empty string rather than null.
        /// </summary>
        public ConnectionTestResult(bool isSuccess, string error)
        {
            IsSuccess = isSuccess;
            Error = error;
        }

        /// <summary>
        /// Returns a new instance on every access.
        /// </summary>
        public static ConnectionTestResult Success => new ConnectionTestResult(true, string.Empty);

        public static ConnectionTestResult Failure(string error) => new ConnectionTestResult(false, error);
        public bool IsSuccess { get; }
        public string Error { get; }
    }
}
