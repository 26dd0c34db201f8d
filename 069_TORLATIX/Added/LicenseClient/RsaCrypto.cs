using System;
using System.Security.Cryptography;
using System.Text;

namespace LicenseClient
{
	/// <summary>
	/// RSA with the key given as XML (the keys themselves are hidden texts of the string table).
	/// </summary>
	internal static class RsaCrypto
	{
		public static string EncryptWithPublicKey(string text, string publicKeyXml)
		{
			using (var rsa = new RSACryptoServiceProvider())
			{
				rsa.FromXmlString(publicKeyXml);
				return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), true));
			}
		}

		public static string DecryptWithPrivateKey(string base64Text, string privateKeyXml)
		{
			using (var rsa = new RSACryptoServiceProvider())
			{
				rsa.FromXmlString(privateKeyXml);
				return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(base64Text), true));
			}
		}
	}
}
