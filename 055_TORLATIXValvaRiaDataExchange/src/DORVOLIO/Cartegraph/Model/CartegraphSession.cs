namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    /// <summary>
    /// A signed-in session: the server and the session cookie header the sign-in returned.
    /// </summary>
    public class CartegraphSession
    {
        public string ServerUrl { get; set; }
        public string Cookie { get; set; }
    }
}
