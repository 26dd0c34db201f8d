/*
 * Holds strings read once from StringTable when the class initialises; CreateUpdateKey passes
 * tokenFormat to RSA encryption, and DecryptWebResponse passes cryptoSalt to RSA decryption.
 */
using App.Resources;

namespace LicenseClient
{
	internal static class LicenseConstants
	{
		public static readonly string tokenFormat = StringTable.GetCachedString403();
		public static readonly string headerName = StringTable.GetCachedString404();
		public static readonly string apiVersionKey = StringTable.GetCachedString405();
		public static readonly string cryptoSalt = StringTable.GetCachedString406();
	}
}
