namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Tyler.Model
{
    /// <summary>
    /// The connection settings of the Tyler service, as TylerCredentialConfig holds them.
    /// </summary>
    public interface ITylerCredentials
    {
        string ServerUrl { get; set; }
        string ClientID { get; set; }
        string ClientSecret { get; set; }
        string TokenUrl { get; set; }
        string Filter { get; set; }
    }
}
