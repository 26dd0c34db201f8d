namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    /// <summary>Why a Cartegraph read failed.</summary>
    public enum CartegraphError
    {
        AuthenticationFailed,
        ServerError,
        ConnectionFailed,
        InvalidResponse,
    }

    /// <summary>
    /// Result of a Cartegraph read: the data, or the error with the server's message.
    /// </summary>
    public class CartegraphOperationResult<T>
    {
        public T Data { get; }
        public CartegraphError? Error { get; }
        public string ErrorMessage { get; }
        public bool IsSuccess => !Error.HasValue;

        private CartegraphOperationResult(T data, CartegraphError? error, string errorMessage)
        {
            Data = data;
            Error = error;
            ErrorMessage = errorMessage;
        }

        public static CartegraphOperationResult<T> Success(T data) => new CartegraphOperationResult<T>(data, null, null);

        public static CartegraphOperationResult<T> Fail(CartegraphError error, string errorMessage = null) => new CartegraphOperationResult<T>(default(T), error, errorMessage);
    }
}
