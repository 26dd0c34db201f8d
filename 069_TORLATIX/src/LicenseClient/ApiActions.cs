/*
 * Holds the four action names as string constants: activate, deactivate, check, utc-time.
 */
namespace LicenseClient
{
	internal static class ApiActions
	{
		
		internal const string Activate = "activate";
		
		internal const string Deactivate = "deactivate";
		
		internal const string Check = "check";
		
		internal const string UtcTime = "utc-time";
	}
}
