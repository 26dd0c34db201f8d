namespace TORLATIX.ValvaRia.Reporting.Base.Helpers
{
    /// <summary>
    /// RTF texts of the data set as the report renderer takes them (BaseReport.SanitizeRtfInDataSet).
    /// </summary>
    public static class RtfExtensions
    {
        /// <summary>
        /// Non-breaking spaces, as the RTF control symbol \~ or as the character U+00A0, become plain
        /// spaces.
        /// </summary>
        public static string SanitizeNonBreakingSpaces(this string rtfText)
        {
            if (string.IsNullOrEmpty(rtfText))
                return rtfText;
            return rtfText.Replace(@"\~", " ").Replace('\u00A0', ' ');
        }
    }
}
