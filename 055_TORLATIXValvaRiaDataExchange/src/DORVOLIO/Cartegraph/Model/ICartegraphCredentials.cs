using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Interfaces;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cartegraph.Model
{
    /// <summary>
    /// What the service needs to sign in and to link exported inspections back to the project on the web.
    /// </summary>
    public interface ICartegraphCredentials : IGISCredentials
    {
        string ServerUrl { get; set; }
        string Login { get; set; }
        string Password { get; set; }
        string WebLink { get; set; }
    }
}
