/*
 * Holds a user's web preferences: the currency, language and date-format choices with their
 * current values, feed and space-notification flags, upload options and observation display flags.
 */
namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public class WebUserSettingModel
    {
        /// <summary>
        /// These constants bound DirectLinksPeriod to the range 0 to 10000; the property's setter
        /// does not check them itself.
        /// </summary>
        public const int DirectLinksPeriodLowerBoundary = 0;

        public const int DirectLinksPeriodUpperBoundary = 10000;

        public string[] Currencies { get; set; }

        public string Currency { get; set; }

        public string[] Languages { get; set; }

        public string Language { get; set; }

        public string[] DateFormats { get; set; }

        public string DateFormat { get; set; }

        public bool IsRssFeed { get; set; }

        public bool IsNotifiedAboutLowSpace { get; set; }

        public bool UploadExchangeFolder { get; set; }

        public bool UploadExchangeMedia { get; set; }

        /// <summary>
        /// Nullable, so an unset period can be told apart from a period of 0.
        /// </summary>
        public int? DirectLinksPeriod { get; set; }

        public bool IsAdjustObservationGridToPageHeigth { get; set; }

        public bool HideSectionsWithoutObservations { get; set; }

        public bool HideNodesWithoutObservations { get; set; }
    }
}
