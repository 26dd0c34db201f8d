using System;
using System.IO;
using System.Security.Cryptography;

namespace LicenseClient
{
	internal static class AesCrypto
	{
		/// <summary>
		/// Decrypts base64 ciphertext with the key and IV set on the given AES instance.
		/// </summary>
		public static string DecryptString(Aes aes, string base64Text)
		{
			using (var decryptor = aes.CreateDecryptor())
			using (var stream = new CryptoStream(new MemoryStream(Convert.FromBase64String(base64Text)), decryptor, CryptoStreamMode.Read))
			using (var reader = new StreamReader(stream))
			{
				return reader.ReadToEnd();
			}
		}
	}
}
