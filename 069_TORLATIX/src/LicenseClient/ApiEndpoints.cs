/*
 * Holds six endpoint names as string constants: status, features, and four session calls for
 * listing, connecting, disconnecting and refreshing.
 */
namespace LicenseClient
{
	internal static class ApiEndpoints
	{
		
		internal const string Status = "status";
		
		internal const string SessionsList = "sessions_list";
		
		internal const string Features = "features";
		
		internal const string SessionsConnect = "sessions_connect";
		
		internal const string SessionDisconnect = "session_disconnect";
		
		internal const string SessionsRefresh = "sessions_refresh";
	}
}
