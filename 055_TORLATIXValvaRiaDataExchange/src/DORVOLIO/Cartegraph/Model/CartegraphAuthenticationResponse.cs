namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    /// <summary>
    /// Answer of the sign-in; LogOnStatus 0 is success, -1 marks a request that did not reach the server.
    /// </summary>
    public class CartegraphAuthenticationResponse
    {
        public int LogOnStatus { get; set; }
        public string Message { get; set; }
    }

    /// <summary>Body of the sign-in request.</summary>
    public class Authenticate
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }

    /// <summary>Body of a failed request.</summary>
    public class CartegraphErrorResponse
    {
        public string Message { get; set; }
    }
}
