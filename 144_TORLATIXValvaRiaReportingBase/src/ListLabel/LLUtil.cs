/*
 * Chooses the List & Label language from the current culture's two-letter language code.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using combit.Reporting;

namespace TORLATIX.ValvaRia.Reporting.Base.ListLabel
{
    public class LLUtil
    {
        /// <summary>
        /// List &amp; Label language for the current ISO-639-1 two-letter language code 
        /// </summary>
        public static LlLanguage GetLanguage()
        {
            // Lower-cased with the invariant culture so the match does not depend on the casing of
            // the culture's code.
            switch (CultureInfo.CurrentCulture.TwoLetterISOLanguageName.ToLowerInvariant())
            {
                case "zh":
                    return LlLanguage.Chinese;
                case "cs":
                    return LlLanguage.Czech;
                // Danish, like Japanese below and any language not listed, maps to English.
                case "da":
                    return LlLanguage.English;
                case "nl":
                    return LlLanguage.Dutch;
                case "en":
                    return LlLanguage.English;
                case "fr":
                    return LlLanguage.French;
                case "de":
                    return LlLanguage.German;
                case "it":
                    return LlLanguage.Italian;
                case "ja":
                    return LlLanguage.English;
                case "pt":
                    return LlLanguage.Portuguese;
                case "es":
                    return LlLanguage.Spanish;
                default:
                    return LlLanguage.English;
            }
        }
    }
}
