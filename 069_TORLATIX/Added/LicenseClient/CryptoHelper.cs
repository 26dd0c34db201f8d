namespace LicenseClient
{
	internal static class CryptoHelper
	{
		/// <summary>
		/// Stand-in for the decoding of a configuration value: the stored form's encoding is not in
		/// the sources, so a value passes as it is stored.
		/// </summary>
		public static string SerializeField(string value, bool encode) => value;
	}
}
