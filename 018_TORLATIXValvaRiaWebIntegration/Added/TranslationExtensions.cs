namespace TORLATIX.ValvaRia.WebIntegration
{
    internal static class TranslationExtensions
    {
        /// <summary>Translation.Msg of this class name, in the extension form the callers use.</summary>
        public static string Msg(this string className, string key, string defaultText)
        {
            return TORLATIX.Core.Translation.Msg(className, key, defaultText);
        }
    }
}
