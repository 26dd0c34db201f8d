namespace Web.Translations
{
    public class CleverScanTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.CleverScanTranslations";

        public static string CleverScanTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CleverScanTitle", "Clever Scan", Helpers.LanguageHelper.CurrentLangId);
        public static string FrontViewButton => TORLATIX.Core.Translation.Txt(CLASS_NAME, "FrontViewButton", "Front View", Helpers.LanguageHelper.CurrentLangId);
        public static string PointCloudViewButton => TORLATIX.Core.Translation.Txt(CLASS_NAME, "PointCloudViewButton", "Point Cloud View", Helpers.LanguageHelper.CurrentLangId);
        public static string UnfoldedViewButton => TORLATIX.Core.Translation.Txt(CLASS_NAME, "UnfoldedViewButton", "Unfolded View", Helpers.LanguageHelper.CurrentLangId);
        public static string InvestigateViewButton => TORLATIX.Core.Translation.Txt(CLASS_NAME, "InvestigateViewButton", "Investigate View", Helpers.LanguageHelper.CurrentLangId);
        public static string DepthViewButton => TORLATIX.Core.Translation.Txt(CLASS_NAME, "DepthViewButton", "Depth View", Helpers.LanguageHelper.CurrentLangId);
        public static string ScanVideoTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ScanVideoTitle", "Scan Video", Helpers.LanguageHelper.CurrentLangId);
        public static string ScanTipMouseLeft => TORLATIX.Core.Translation.Tip(CLASS_NAME, "ScanTipMouseLeft", "Left click, hold & move mouse for general navigation of front view & point cloud", Helpers.LanguageHelper.CurrentLangId);
        public static string ScanTipMouseRight => TORLATIX.Core.Translation.Tip(CLASS_NAME, "ScanTipMouseRight", "Right Click, hold & move mouse to zoom", Helpers.LanguageHelper.CurrentLangId);
        public static string ScanTipHoldCtrl => TORLATIX.Core.Translation.Tip(CLASS_NAME, "ScanTipHoldCtrl", "Hold CTRL to change perspective view", Helpers.LanguageHelper.CurrentLangId);
        public static string ScanTipSwitchToNewWindow => TORLATIX.Core.Translation.Tip(CLASS_NAME, "ScanTipSwitchToNewWindow", "Switch to new window", Helpers.LanguageHelper.CurrentLangId);
        public static string ScanTipSwitchToMainPage => TORLATIX.Core.Translation.Tip(CLASS_NAME, "ScanTipSwitchToMainPage", "Switch to main page", Helpers.LanguageHelper.CurrentLangId);
        public static string ScanTipSwitchToMultipleView => TORLATIX.Core.Translation.Tip(CLASS_NAME, "ScanTipSwitchToMultipleView", "Switch to multiple view", Helpers.LanguageHelper.CurrentLangId);
        public static string ScanTipSwitchToDefaultView => TORLATIX.Core.Translation.Tip(CLASS_NAME, "ScanTipSwitchToDefaultView", "Switch to default view", Helpers.LanguageHelper.CurrentLangId);
        public static string ScanTipResetView => TORLATIX.Core.Translation.Tip(CLASS_NAME, "ScanTipResetView", "Reset view", Helpers.LanguageHelper.CurrentLangId);
        public static string BrowserNotSupported => TORLATIX.Core.Translation.Tip(CLASS_NAME, "BrowserNotSupported", "Point Cloud unavailable, please use alternative browser", Helpers.LanguageHelper.CurrentLangId);

    }
}
