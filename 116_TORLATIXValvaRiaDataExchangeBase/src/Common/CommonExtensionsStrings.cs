using System.Text.RegularExpressions;

namespace TORLATIX.ValvaRia.DataExchange.Base.Common
{
    public static class CommonExtensionsStrings
    {
        public static string ToDateTimeString(this string value, string dateTimeFormat)
        {
            System.DateTime tempDate;
            // Parsing uses the current culture; text that cannot be parsed yields an empty string,
            // not the original value.
            return !System.DateTime.TryParse(value, out tempDate) ? string.Empty : tempDate.ToString(dateTimeFormat);
        }
        public static string CleanInvalidXmlChars(this string text)
        {
            // src: http://stackoverflow.com/questions/14369987/replace-invalid-xml-character-with-empty-string
            // From xml spec valid chars: 
            // #x9 | #xA | #xD | [#x20-#xD7FF] | [#xE000-#xFFFD] | [#x10000-#x10FFFF]     
            // any Unicode character, excluding the surrogate blocks, FFFE, and FFFF. 
            string re = @"[\uD800-\uDBFF](?![\uDC00-\uDFFF])|(?<![\uD800-\uDBFF])[\uDC00-\uDFFF]|[^\x09\x0A\x0D\x20-\uD7FF\uE000-\uFFFD\uD800-\uDFFF]";
            // Characters outside the XML 1.0 allowed ranges are removed so the text can be written
            // into an XML document; a null text throws.
            return Regex.Replace(text, re, "");  
        }
    }
}
