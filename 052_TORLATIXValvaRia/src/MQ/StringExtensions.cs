/*
 * Escapes text for XML, reverses the five standard entity escapes, and tests a string for
 * non-whitespace content. Null and empty input come back unchanged from both escaping methods.
 */
using System.Linq;
using System.Security;
using System.Xml;

namespace TORLATIX.ValvaRia.MQ
{
    public static class StringExtensions
    {
        /// <summary>
        /// from https://stackoverflow.com/questions/15112102/how-to-properly-escape-xml
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string EscapeXML(this string s)
        {
            if (string.IsNullOrEmpty(s))
                return s;
            string escaped = SecurityElement.Escape(s);
            // Characters that XML cannot hold at all are removed, not encoded, so the result can
            // be shorter than the input.
            if (escaped.Any(chr => !XmlConvert.IsXmlChar(chr)))
            {
                // Strip out any invalid characters
                return new string(escaped.Where(chr => XmlConvert.IsXmlChar(chr)).ToArray());
            }
            return escaped;
        }
        public static string UnescapeXML(this string s)
        {
            if (string.IsNullOrEmpty(s))
                return s;
            // Without an ampersand there is no entity to replace.
            if (!s.Contains('&'))
                return s;
            // "&amp;" is replaced last so that "&amp;lt;" becomes "&lt;" and not "<".
            return s.Replace("&apos;", "'")
                .Replace("&quot;", "\"")
                .Replace("&gt;", ">")
                .Replace("&lt;", "<")
                .Replace("&amp;", "&");
        }
        public static bool hasContent(this string s)
        {
            // Whitespace-only text counts as no content, so "  " gives false.
            return !string.IsNullOrWhiteSpace(s);
        }
    }
}
