using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using ValvaRia.API.Shared.Logging;

namespace ValvaRia.API.Shared
{
	/// <summary>
	/// all internal crypto logic
	/// </summary>
	internal class LegacyVXCryptoCoder
	{


		private String m_cryptoPassword = "LEGACY_CRYPTO_PASSWORD_PLACEHOLDER"; 

        public LegacyVXCryptoCoder()
        {
        }

        public LegacyVXCryptoCoder(string Password)
        {
            m_cryptoPassword = Password;
        }

        private byte[] EncryptBytes(byte[] clearData, byte[] Key, byte[] IV)
        {
            byte[] encryptedData = null;

            using (MemoryStream ms = new MemoryStream())
            {
                using (Rijndael alg = Rijndael.Create())
                {
                    alg.Key = Key;
                    alg.IV = IV;
                    using (CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(clearData, 0, clearData.Length);
                        cs.Close();
                    }
                    encryptedData = ms.ToArray();
                }
            }

            return encryptedData;
        }

        /// <summary>
        /// Merged API Version from VectorX.Version.Crypto.EncryptString
        /// Encrypt a string using AES encryption.
        /// WARNING: now uses Rijndael with old VextorX key
        /// </summary>
        /// <returns>
        /// Returns an encrypted string
        /// </returns>
        /// <param name="Password">
        /// A string containing the password or passphrase to use in the encryption
        /// </param>
        /// <param name="clearText">
        /// A string containing the text to be encrypted.
        /// </param>
        /// <remarks>
        /// This function converts a string to an array of bytes and passes that off to
        /// the byte-array method of Encrypt. Once that method returns its results,
        /// this function converts it back into a string.
        /// </remarks>
        public string EncryptString(string clearText, string Password = null)
        {
            try
            {
                //exit if nothing passed in
                if (string.IsNullOrEmpty(clearText))
                    return clearText;

                string password = m_cryptoPassword;
                if (!string.IsNullOrEmpty(Password))
                    password = Password;

                byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);
                var pdb = new PasswordDeriveBytes(password, new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c });
                return Convert.ToBase64String(EncryptBytes(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16)));
            }
            catch { }
            return clearText;
        }

        private byte[] DecryptBytes(byte[] cipherData, byte[] Key, byte[] IV)
        {
            byte[] decryptedData = null;

            using (MemoryStream ms = new MemoryStream())
            {
                using (Rijndael alg = Rijndael.Create())
                {
                    alg.Key = Key;
                    alg.IV = IV;
                    CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
                    cs.Write(cipherData, 0, cipherData.Length);
                    cs.Close();
                    decryptedData = ms.ToArray();
                }
            }

            return decryptedData;
        }

        /// <summary>
        /// Merged API Version from VectorX.Version.Crypto.DecryptString
        /// Decrypt a string using AES encryption.
        /// WARNING: now uses Rijndael with old VextorX key
        /// </summary>
        /// <returns>
        /// Returns a decrypted string
        /// </returns>
        /// <param name="Password">
        /// A string containing the password or passphrase to use in the decryption
        /// </param>
        /// <param name="cipherText">
        /// A string containing the text to be decrypted.
        /// </param>
        /// <remarks>
        /// This function converts a string to an array of bytes and passes that off to
        /// the byte-array method of Decrypt. Once that method returns its results,
        /// this function converts it back into a string.
        /// </remarks>
        public string DecryptString(string cipherText, string Password = null)
        {
            try
            {
                //exit if nothing passed in
                if (string.IsNullOrEmpty(cipherText) || cipherText == "admin")
                    return cipherText;

                // fake base64 string
                if (cipherText.Length % 4 == 0 && !Regex.IsMatch(cipherText, @"^[a-zA-Z0-9\+/]*={0,3}$", RegexOptions.None))
                {
                    return cipherText;
                }

                string password = m_cryptoPassword;
                if (!string.IsNullOrEmpty(Password))
                    password = Password;

                byte[] cipherBytes = Convert.FromBase64String(cipherText);

                var pdb = new PasswordDeriveBytes(password, new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c });
                byte[] decryptedData = DecryptBytes(cipherBytes, pdb.GetBytes(32), pdb.GetBytes(16));

                return System.Text.Encoding.Unicode.GetString(decryptedData);
            }
            catch { }
            return cipherText;
        }
    }
}
