/*
 * Serializable user settings that also expose Moment.js date, time and combined formats derived
 * from the stored .NET date pattern.
 */
using System;
using Web.CommonModels.Extensions;

namespace Web.CommonModels.Models
{
    [Serializable]
    public class UserSettingBindingModel
    {
        public string Language { get; set; }
        public string DateFormat { get; set; }
        public int? ProjectActivityPeriod { get; set; }
        public bool IsNotifiedAboutLowSpace { get; set; }
        public bool IsAdjustObservationGridToPageHeigth { get; set; }
        public bool IsGuidedTourIntroCompleted { get; set; }
        public bool IsGuidedTourProjectCompleted { get; set; }
        public bool HideSectionsWithoutObservations { get; set; }
        public bool HideNodesWithoutObservations { get; set; }
        public string Currency { get; set; }
        public string UserEmail { get; set; }
        /// <summary>
        /// Null or empty gives an empty string; dd/MM/yyyy gives DD/MM/YYYY.
        /// </summary>
        public string MomentJsDateFormat => !string.IsNullOrEmpty(DateFormat) ? DateFormat.ConvertDateFormatForMomentJs() : "";
        /// <summary>
        /// Always a fixed 24-hour time, whatever the date pattern.
        /// </summary>
        public string MomentJsTimeFormat => "HH:mm";
        /// <summary>
        /// With an empty date format the result is a leading space followed by HH:mm.
        /// </summary>
        public string MomentJsDateTimeFormat => MomentJsDateFormat + " " + MomentJsTimeFormat;
        public bool UploadExchangeFolder { get; set; }
        public bool UploadExchangeMedia { get; set; }
        public bool IsPrivatePolicyAccepted { get; set; }
        public int? DirectLinksPeriod { get; set; }
        public bool StartPipeFromNodeCenter { get; set; }
        public bool HasFlexModeAccess { get; set; }
        public bool HasEnterpriseModeAccess { get; set; }
        public bool HasMobileAppModeAccess { get; set; }
        public bool HasMobileAppAdminModeAccess { get; set; }
        public AutoAiScanType AutoAiScanType { get; set; }
    }
}
