/*
 * Reads an image file into memory and, if it begins with the ASCII marker "_enc_", replaces that
 * copy with its AES-CBC decryption, exposed through the static ImageStream. After the marker the
 * layout is 4 skipped bytes, a 16-byte IV, then ciphertext to the end of the file. Each successful
 * call replaces the stream the previous call published.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TORLATIX.Core.LOGIC
{
    public class DecryptImage
    {
        private static Stream m_CurrentImageStream;
        public static Stream ImageStream => m_CurrentImageStream;

        /// <summary>
        /// A missing file returns false and leaves ImageStream as it was. Otherwise the result is
        /// true only when the marker was found.
        /// </summary>
        public static bool Decrypt(string picturePath)
        {
            if (!File.Exists(picturePath))
            {
                return false;
            }

            using (FileStream s = File.Open(picturePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                m_CurrentImageStream = CopyToMemoryStream(s);
            }

            return DecodeImageStream();
        }

        private static Stream CopyToMemoryStream(Stream fileStream)
        {
            Stream dStream = new MemoryStream();
            fileStream.CopyTo(dStream);
            fileStream.Close();
            dStream.Position = 0;

            return dStream;
        }

        private static bool DecodeImageStream()
        {
            bool result = false;
            try
            {
                byte[] headerBytes = ReadBytesFromStream(m_CurrentImageStream, 0, 5);

                if (Encoding.ASCII.GetString(headerBytes) == "_enc_")
                {
                    result = true;

                    //AesCryptoServiceProvider key
                    byte[] key = Encoding.ASCII.GetBytes("IMAGE_KEY_PLACEHOLDER_32_BYTES__");

                    ReadBytesFromStream(m_CurrentImageStream, 0, 4);
                    byte[] iv = ReadBytesFromStream(m_CurrentImageStream, 0, 16);
                    byte[] raw = ReadBytesToEnd(m_CurrentImageStream);
                    m_CurrentImageStream.Close();

                    // With PaddingMode.None the ciphertext length must be a multiple of the
                    // 16-byte AES block, or TransformFinalBlock throws.
                    using (AesCryptoServiceProvider a = new AesCryptoServiceProvider() { Mode = CipherMode.CBC, IV = iv, Key = key, Padding = PaddingMode.None })
                    {
                        byte[] retArr = a.CreateDecryptor().TransformFinalBlock(raw, 0, raw.Length);
                        m_CurrentImageStream = new MemoryStream(retArr, 0, retArr.Length);
                    }
                }

                // Rewinds either the plain copy, whose first 5 bytes the header check consumed, or
                // the decrypted stream.
                m_CurrentImageStream.Position = 0;
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }

        private static byte[] ReadBytesFromStream(Stream stream, int offset, int count)
        {
            byte[] read = new byte[count];
            stream.Read(read, offset, count);
            return read;
        }

        /// <summary>
        /// Collects from the stream's current position, not its start, in 16 KiB chunks until Read
        /// returns 0.
        /// </summary>
        public static byte[] ReadBytesToEnd(Stream stream)
        {
            byte[] buffer = new byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }

                return ms.ToArray();
            }
        }
    }
}
