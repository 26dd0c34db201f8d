/*
 * Encrypts and decrypts strings with AES. Key and IV are both derived from the caller's passphrase
 * by Rfc2898DeriveBytes over the same salt array in both methods, so Decrypt reproduces exactly
 * what Encrypt used. Text is converted as UTF-16 and the cipher bytes travel as Base64.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public static class EncryptionHelper
    {
        public static string Encrypt(string clearText, string EncryptionKey)
        {
            byte[] clearBytes = Encoding.Unicode.GetBytes(clearText);
            
            using (var encryptor = Aes.Create())
            {
                Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C, 0x0D });
                // The first 32 derived bytes become the 256-bit key and the next 16 the IV.
                // Decrypt must read them in the same order and with the same counts.
                encryptor.Key = pdb.GetBytes(32);
                encryptor.IV = pdb.GetBytes(16);
                pdb.Dispose();
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateEncryptor(), CryptoStreamMode.Write))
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

        public static string Decrypt(string cipherText, string EncryptionKey)
        {
            try
            {
                // Restores Base64 '+' characters that came back as spaces, so FromBase64String
                // does not reject them.
                cipherText = cipherText.Replace(" ", "+");
                byte[] cipherBytes = Convert.FromBase64String(cipherText);
                using (var encryptor = Aes.Create())
                {
                    Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(EncryptionKey, new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C, 0x0D });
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
                        // Must use the same UTF-16 encoding as Encrypt.
                        cipherText = Encoding.Unicode.GetString(ms.ToArray());
                    }
                }
                return cipherText;
            }
            catch
            {
                // Any failure returns null instead of throwing: bad Base64, a passphrase mismatch
                // that breaks the padding, or null input.
                return null;
            }
        }
    }
}
