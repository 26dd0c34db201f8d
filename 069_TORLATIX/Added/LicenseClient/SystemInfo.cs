/*
 * Reads the machine and user names from the running process's Environment.
 */
using System;

namespace LicenseClient
{
	internal static class SystemInfo
	{
		public static string GetMachineName() => Environment.MachineName;

		public static string GetUserName() => Environment.UserName;
	}
}
