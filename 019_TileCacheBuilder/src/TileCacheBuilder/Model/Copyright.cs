namespace TileCacheBuilder.Model
{
    /// <summary>
    /// Attribution details a map view shows for its imagery.
    /// </summary>
    public class Copyright
    {
        public string CopyrightText { get; set; }

        public string LogoUrl { get; set; }

        public string LogoCachePath { get; set; }

        public string TermsOfUseLink { get; set; }

        /// <summary>
        /// Falls back to a fixed short notice when no text is set.
        /// </summary>
        public string GetCopyrightShortText() =>
            CopyrightText ?? "© Microsoft";
    }
}
