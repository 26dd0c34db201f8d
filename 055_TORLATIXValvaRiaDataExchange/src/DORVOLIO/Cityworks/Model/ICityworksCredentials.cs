/*
 * Extends the base GIS credentials with the server addresses, login, template, asset type, portal
 * token and filter used for Cityworks.
 */
using TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common.GIS.Interfaces;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Cityworks.Model
{
    public interface ICityworksCredentials : IGISCredentials
    {
        /// <summary>
        /// Only ServerUrl, GISServerUrl and GISAssetType are writable through this interface; the
        /// rest are read-only here.
        /// </summary>
        string ServerUrl { get; set; }
        string GISServerUrl { get; set; }
        string Login { get; }
        string Password { get; }
        string WOTemplateId { get; }
        string GISAssetType { get; set; }
        string GISPortalUrl { get; }
        string GISToken { get; }
        string Filter { get; }
    }
}
