using System.Text;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using Infragistics.Win.UltraWinDataSource;

namespace TORLATIX.ValvaRia.LOGIC
{
    /// <summary>
    /// Recognises inspection standards by substring matching on the standard name, not by exact
    /// name.
    /// </summary>
    public static class StandardSpecificLogic
    {
        /// <summary>
        /// Null returns false; matching ignores case, so any name that contains "gdms" counts.
        /// </summary>
        public static bool IsGdms(string standardName)
        {
            if (standardName == null)
            {
                return false;
            }

            return standardName.ContainsCaseLess("gdms");
        }

        /// <summary>
        /// Null returns false; matching ignores case, so any name that contains "ddms" counts.
        /// </summary>
        public static bool IsDdms(string standardName)
        {
            if (standardName == null)
            {
                return false;
            }

            return standardName.ContainsCaseLess("ddms");
        }

        public static bool IsGdmsOrDdms(string standardName)
        {
            return IsGdms(standardName) || IsDdms(standardName);
        }

        /// <summary>
        /// Null returns false; matching ignores case, so any name that contains "Isybau" counts.
        /// </summary>
        public static bool IsIsybau(string standardName)
        {
            if (standardName == null)
            {
                return false;
            }

            return standardName.ContainsCaseLess("Isybau");
        }

        /// <summary>
        /// Null and empty names return false. The other checks accept an empty name and simply find
        /// no match.
        /// </summary>
        public static bool IsDwa(string standardName)
        {
            if (string.IsNullOrEmpty(standardName))
            {
                return false;
            }

            // remove possible separators from the standard name, so for example "DWA-A 143" becomes "DWAA143"
            string standardNameWithoutSeparators = RemoveSeparators(standardName);

            // these should be the already switched standards
            // hack used because we can not easily create standard objects for standards in any language, we can only create standard with values in language-config-file.config
            // so if user runs CalveFen in e.g. Spanish, the standard read from DataBase will be in Spanish and not recognized as DWA
            bool isDwa = standardNameWithoutSeparators.ContainsCaseLess("DWA")
                || standardNameWithoutSeparators.ContainsCaseLess("ATVDVWK")
                || standardNameWithoutSeparators.ContainsCaseLess("ATVM149")
                || standardNameWithoutSeparators.ContainsCaseLess("ATVM143");

            // Because these are substring checks, "ATV-M 149" and "atv_m149" both match once the
            // separators are removed.
            return isDwa;
        }

        /// <summary>
        /// Removes only '-', '_' and spaces; dots, slashes and other separators stay.
        /// </summary>
        private static string RemoveSeparators(string value)
        {
            StringBuilder result = new StringBuilder(value.Length);
            foreach (char character in value)
            {
                switch (character)
                {
                    case '-':
                    case '_':
                    case ' ':
                        continue;
                    default:
                        result.Append(character);
                        break;
                }
            }

            return result.ToString();
        }

        public static bool IsIsybauOrDwa(string standardName)
        {
            return IsIsybau(standardName) || IsDwa(standardName);
        }
    }

    
}
