/*
 * Turns strings into Base64 AES ciphertext and back. Both methods derive the same key and IV from
 * a fixed password and salt, so Decrypt only reverses output that Encrypt produced with those same
 * values. Text is handled as UTF-16 bytes on both sides.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TORLATIX.ValvaRia.Monitoring.Helpers
{
    public static  class EncryptionHelper
    {
        public static string Encrypt(string clearText)
        {
            string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
            byte[] clearBytes = Encoding.Unicode.GetBytes(clearText);
            using (Aes encryptor1 = Aes.Create())
            {
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
                // Key and IV come from one derived byte stream: the first 32 bytes become the key
                // and the next 16 become the IV. Decrypt must take them in the same order and
                // sizes.
                encryptor1.Key = pdb.GetBytes(32);
                encryptor1.IV = pdb.GetBytes(16);
                pdb.Dispose();
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor1.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(clearBytes, 0, clearBytes.Length);
                        // Closing the CryptoStream flushes the final padded block into the
                        // MemoryStream before ToArray reads it.
                        cs.Close();
                    }
                    clearText = Convert.ToBase64String(ms.ToArray());
                }
            }
            return clearText;
        }

        public static string Decrypt(string cipherText)
        {
            string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
            // Turns spaces back into plus signs, as when Base64 has passed through URL form
            // decoding. Valid Base64 contains no spaces.
            cipherText = cipherText.Replace(" ", "+");
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            using (Aes encryptor = Aes.Create())
            {
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
                encryptor.Key = pdb.GetBytes(32);
                encryptor.IV = pdb.GetBytes(16);
                pdb.Dispose();
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(cipherBytes, 0, cipherBytes.Length);
                        cs.Close();
                    }
                    cipherText = Encoding.Unicode.GetString(ms.ToArray());
                }
            }
            return cipherText;
        }
    }
}
