/*
 * Shortens text to maxChars, appending "..." when cut, so results can be three characters longer.
 */
namespace EvteVik
{
    public class Util
    {
        public static string Truncate(string value, int maxChars)
        {
            return value.Length <= maxChars ? value : value.Substring(0, maxChars) + "...";
        }
    }
}
