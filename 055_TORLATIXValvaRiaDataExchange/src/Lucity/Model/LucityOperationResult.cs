/*
 * Holds either returned data or an error value, plus an optional message and status code, in one
 * immutable result.
 */
namespace TORLATIX.ValvaRia.DataExchange.Lucity.Model
{
    /// <summary>Represents a Lucity request attempt with either data or a structured error.</summary>
    public class LucityOperationResult<T>
    {
        public T Data { get; }
        /// <summary>
        /// Success depends only on Error: a result built by Fail always has one, and one built by
        /// Success never does.
        /// </summary>
        public bool IsSuccess => Error == null;
        public LucityApiError? Error { get; }
        public string ErrorMessage { get; }
        public int? ResponseCode { get; }

        private LucityOperationResult(T data, LucityApiError? error, string errorMessage = null, int? responseCode = null)
        { Data = data; Error = error; ErrorMessage = errorMessage; ResponseCode = responseCode; }

        public static LucityOperationResult<T> Success(T data) => new LucityOperationResult<T>(data, null);
        public static LucityOperationResult<T> Fail(LucityApiError error, string errorMessage = null, int? responseCode = null) => new LucityOperationResult<T>(default, error, errorMessage, responseCode);
        /// <summary>
        /// Use only on failed results, because on a success Error is null and Error.Value throws
        /// InvalidOperationException.
        /// </summary>
        public LucityOperationResult<TOther> PropagateError<TOther>() => LucityOperationResult<TOther>.Fail(Error.Value, ErrorMessage, ResponseCode);
    }
}
