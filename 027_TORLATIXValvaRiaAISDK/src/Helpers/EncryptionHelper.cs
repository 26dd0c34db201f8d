/*
 * Encrypts and decrypts strings with AES. Both the 256-bit key and the 128-bit IV are derived from
 * a built-in passphrase and salt through PBKDF2 (Rfc2898DeriveBytes). Encrypt turns UTF-16 text
 * into Base64 ciphertext and Decrypt reverses it. The two methods therefore must keep the same
 * passphrase, salt, text encoding and derivation order to work together.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace TORLATIX.ValvaRia.AI.SDK.Helpers
{
    public static class EncryptionHelper
    {
        public static string Encrypt(string clearText)
        {
            string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
            // Text is encoded as UTF-16 (Encoding.Unicode), which Decrypt must match when it turns
            // bytes back into a string.
            byte[] clearBytes = Encoding.Unicode.GetBytes(clearText);

            using (Aes encryptor = Aes.Create())
            {
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, new byte[] {
                    0x00,
                    0x00,
                    0x00,
                    0x00,
                    0x00,
                    0x00,
                    0x00,
                    0x00,
                    0x00,
                    0x00,
                    0x00,
                    0x00,
                    0x00}
                );
                // The key is taken first and the IV second from one derivation stream; swapping
                // these calls would yield different bytes and break decryption of existing
                // ciphertext.
                encryptor.Key = pdb.GetBytes(32);
                encryptor.IV = pdb.GetBytes(16);
                pdb.Dispose();
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(clearBytes, 0, clearBytes.Length);
                        // Closing the CryptoStream flushes the final padded block into the memory
                        // stream before that stream is read.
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
            // Spaces are turned back into plus signs, which undoes the case where '+' characters
            // of the Base64 text became spaces, as happens in URL form decoding.
            cipherText = cipherText.Replace(" ", "+");
            // Malformed Base64 makes this throw a FormatException.
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            using (Aes encryptor = Aes.Create())
            {
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, new byte[] {
                0x00,
                0x00,
                0x00,
                0x00,
                0x00,
                0x00,
                0x00,
                0x00,
                0x00,
                0x00,
                0x00,
                0x00,
                0x00
            });
                encryptor.Key = pdb.GetBytes(32);
                encryptor.IV = pdb.GetBytes(16);
                pdb.Dispose();
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(cipherBytes, 0, cipherBytes.Length);
                        // Close flushes the final block; a wrong key or damaged ciphertext
                        // typically throws a CryptographicException at this point.
                        cs.Close();
                    }
                    cipherText = Encoding.Unicode.GetString(ms.ToArray());
                }
            }
            return cipherText;
        }
    }
}
