/*
 * Encodes strings to Base64 and decodes them back, using UTF-8 unless an encoding is given.
 */
using System;
using System.Text;

namespace Web.CommonModels.Extensions
{
    public static class StringBase64Extensions
    {
        public static string ToBase64(this string text)
        {
            return ToBase64(text, Encoding.UTF8);
        }

        public static string ToBase64(this string text, Encoding encoding)
        {
            // Null and empty input come back unchanged instead of being encoded.
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            
            return Convert.ToBase64String(encoding.GetBytes(text));
        }

        public static bool TryParseBase64(this string text, out string decodedText)
        {
            return text.TryParseBase64(Encoding.UTF8, out decodedText);
        }

        public static bool TryParseBase64(this string text, Encoding encoding, out string decodedText)
        {
            // Null or empty input fails, and decodedText echoes the input.
            if (string.IsNullOrEmpty(text))
            {
                decodedText = text;
                return false;
            }
          
            // Any decoding error, such as bad Base64 characters or padding, ends in the catch with
            // null and false. With UTF-8, byte sequences that are not valid text are replaced, not
            // rejected, so this can still return true.
            try
            {
                var bytesFromText = Convert.FromBase64String(text);
                decodedText = encoding.GetString(bytesFromText);
                return true;
            }
            catch (Exception)
            {
                decodedText = null;
                return false;
            }
        }
    }
}
