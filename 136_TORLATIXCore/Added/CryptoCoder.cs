using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TORLATIX.Core
{
    /// <summary>
    /// Symmetric string encryption for values the program stores itself (passwords of connections,
    /// settings saved with encryption). AES-256 with a key derived from the given key text (or the
    /// built-in one when the key is empty); the result is Base64. Decrypting text that is not such a
    /// value returns it unchanged.
    /// </summary>
    public partial class CryptoCoder
    {
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("TORLATIX.Core.CryptoCoder");
        private const string DEFAULT_KEY = "TORLATIX.Core";

        public string EncryptString(string text, string key = "")
        {
            if (string.IsNullOrEmpty(text))
                return text ?? "";
            using (var aes = CreateAes(key))
            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] plain = Encoding.UTF8.GetBytes(text);
                    cs.Write(plain, 0, plain.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public string DecryptString(string text, string key = "")
        {
            if (string.IsNullOrEmpty(text))
                return text ?? "";
            try
            {
                byte[] cipher = Convert.FromBase64String(text);
                using (var aes = CreateAes(key))
                using (var ms = new MemoryStream())
                {
                    using (var cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Write))
                        cs.Write(cipher, 0, cipher.Length);
                    return Encoding.UTF8.GetString(ms.ToArray());
                }
            }
            catch (FormatException)
            {
                return text;
            }
            catch (CryptographicException)
            {
                return text;
            }
            catch (ArgumentException)
            {
                // Mono's decryptor throws this, not CryptographicException, for a text shorter than a block.
                return text;
            }
        }

        private static Aes CreateAes(string key)
        {
            var derive = new Rfc2898DeriveBytes(string.IsNullOrEmpty(key) ? DEFAULT_KEY : key, Salt, 1000);
            var aes = Aes.Create();
            aes.Key = derive.GetBytes(32);
            aes.IV = derive.GetBytes(16);
            return aes;
        }
    }
}
