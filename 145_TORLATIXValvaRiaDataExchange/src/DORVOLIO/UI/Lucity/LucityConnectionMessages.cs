/*
 * Builds the translated, user-facing texts for Lucity connection problems. It offers two fixed
 * configuration messages and maps an API error kind plus an optional HTTP status to one of four
 * failure texts. Each text is looked up by a key under this class's name, with an English
 * fallback.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Lucity.Model;
using System.Net;

namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Lucity
{
    public static class LucityConnectionMessages
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.DataExchange.DORVOLIO.UI.Lucity.LucityConnectionMessages";

        public static string ConfigurationRequired => Translation.Msg(CLASS_NAME, "MsgOAuthConfigurationRequired", "Configure the Lucity server URL, client ID and client secret in Settings. Username/password authentication is no longer supported.");
        public static string ConfigurationLoadFailed => Translation.Msg(CLASS_NAME, "MsgConfigurationLoadFailed", "Lucity settings could not be read or decrypted on this computer. The existing configuration has not been changed. Contact your administrator to migrate or reset the configuration.");

        public static string GetFailureMessage(LucityApiError? error, int? responseCode)
        {
            // The checks run in order, so server and transport failures come first. For example,
            // error Unauthorized with responseCode 503 gives the unavailable text, not the
            // authentication one. A null responseCode compares false here, so then only the error
            // decides.
            if (responseCode >= (int)HttpStatusCode.InternalServerError || error == LucityApiError.Timeout || error == LucityApiError.NetworkError)
                return Translation.Msg(CLASS_NAME, "MsgServerUnavailable", "The Lucity service is unavailable. Check the connection or try again later.");
            // Unauthorized with 403 means access was refused on permissions. Any other code,
            // including null, is reported as an OAuth authentication failure.
            if (error == LucityApiError.Unauthorized)
                return responseCode == (int)HttpStatusCode.Forbidden
                    ? Translation.Msg(CLASS_NAME, "MsgAccessDenied", "Lucity denied access. Verify the application's scopes and API permissions.")
                    : Translation.Msg(CLASS_NAME, "MsgOAuthAuthenticationFailed", "Lucity OAuth authentication failed. Verify the client ID, client secret, scopes and application permissions in Settings.");
            if (error == LucityApiError.NotFound || error == LucityApiError.InvalidRequest)
                return Translation.Msg(CLASS_NAME, "MsgEndpointNotFound", "The Lucity API could not be reached. Verify the server URL in Settings.");
            // Any other case reaches this generic text, including a null error with a status below
            // 500.
            return Translation.Msg(CLASS_NAME, "MsgRequestFailed", "The Lucity request failed. Verify the connection settings and contact your administrator.");
        }
    }
}
