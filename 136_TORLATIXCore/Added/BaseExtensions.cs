namespace TORLATIX.Core
{
    /// <summary>Text building (display names, file names, keys).</summary>
    public static partial class BaseExtensions
    {
        /// <summary>
        /// Appends <paramref name="prefix"/>, <paramref name="value"/> and <paramref name="suffix"/>
        /// to <paramref name="text"/> when the value is neither null nor empty; the text alone otherwise.
        /// </summary>
        public static string AddWithoutNull(this string text, string prefix, string value, string suffix = null)
        {
            if (string.IsNullOrEmpty(value)) return text;
            return text + prefix + value + suffix;
        }

        /// <summary>The same with the parts given as { prefix, value, suffix }.</summary>
        public static string AddWithoutNull(this string text, object[] parts)
        {
            return AddWithoutNull(text, parts[0]?.ToString(), parts[1]?.ToString(), parts.Length > 2 ? parts[2]?.ToString() : null);
        }
    }
}
