/*
 * Supplies the localized labels for a manhole inspection options panel: unit system choices,
 * individual length units, brightness, and the open or closed 3D view type. Every getter hands
 * CLASS_NAME, a key, an English text and LanguageHelper.CurrentLangId to the imported Txt and
 * returns the result without caching it.
 */
namespace Web.Translations
{
    using static TORLATIX.Core.Translation;

    using Web.Translations.Helpers;

    public class ManholeInspectionSettingsTranslations
    {
        #region Contants
        /// <summary>
        /// This fixed scope string is shared by every key in the class, so changing it moves all
        /// fourteen lookups to another scope.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ManholeInspectionSettingsTranslations";
        #endregion

        #region Properties
        /// <summary>
        /// Most keys here are lowercase-initial literals such as manholeInspectionSettingsTitle.
        /// They are not equal to the property names and do not change when the properties are
        /// renamed.
        /// </summary>
        public static string ManholeInspectionSettingsTitle
        {
            get { return Txt(CLASS_NAME, "manholeInspectionSettingsTitle", "Options", LanguageHelper.CurrentLangId); }
        }
        /// <summary>
        /// This key and the three 3D view type keys use nameof instead, so they start with an
        /// uppercase letter and change if the property is renamed.
        /// </summary>
        public static string ManholeInspectionSettingsTooltip
        {
            get { return Txt(CLASS_NAME, nameof(ManholeInspectionSettingsTooltip), "Manhole settings", LanguageHelper.CurrentLangId); }
        }
        public static string ManholeInspectionSettingsUnitsHeader
        {
            get { return Txt(CLASS_NAME, "manholeInspectionSettingsUnitsHeader", "Measurement units", LanguageHelper.CurrentLangId); }
        }
        public static string ManholeInspectionSettingsUnitsMetric
        {
            get { return Txt(CLASS_NAME, "manholeInspectionSettingsUnitsMetric", "Metric", LanguageHelper.CurrentLangId); }
        }
        public static string ManholeInspectionSettingsUnitsImperial
        {
            get { return Txt(CLASS_NAME, "manholeInspectionSettingsUnitsImperial", "Imperial", LanguageHelper.CurrentLangId); }
        }
        /// <summary>
        /// The five length-unit labels that follow are captions only; the getters do no conversion
        /// between metric and imperial values.
        /// </summary>
        public static string ManholeInspectionSettingsUnitMeters
        {
            get { return Txt(CLASS_NAME, "manholeInspectionSettingsUnitMeters", "Meters", LanguageHelper.CurrentLangId); }
        }
        public static string ManholeInspectionSettingsUnitCentimeters
        {
            get { return Txt(CLASS_NAME, "manholeInspectionSettingsUnitCentimeters", "Centimeters", LanguageHelper.CurrentLangId); }
        }
        public static string ManholeInspectionSettingsUnitMillimeters
        {
            get { return Txt(CLASS_NAME, "manholeInspectionSettingsUnitMillimeters", "Millimeters", LanguageHelper.CurrentLangId); }
        }
        public static string ManholeInspectionSettingsUnitFeet
        {
            get { return Txt(CLASS_NAME, "manholeInspectionSettingsUnitFeet", "Feet", LanguageHelper.CurrentLangId); }
        }
        public static string ManholeInspectionSettingsUnitInches
        {
            get { return Txt(CLASS_NAME, "manholeInspectionSettingsUnitInches", "Inches", LanguageHelper.CurrentLangId); }
        }
        public static string ManholeInspectionSettingsBrightness
        {
            get { return Txt(CLASS_NAME, "manholeInspectionSettingsBrightness", "Brightness", LanguageHelper.CurrentLangId); }
        }
        public static string ManholeInspectionSettings3DViewType
        {
            get { return Txt(CLASS_NAME, nameof(ManholeInspectionSettings3DViewType), "3D View Type", LanguageHelper.CurrentLangId); }
        }
        /// <summary>
        /// Open and Closed are generic words, so their keys stay distinct only through the full
        /// property names that nameof passes.
        /// </summary>
        public static string ManholeInspectionSettings3DViewTypeOpen
        {
            get { return Txt(CLASS_NAME, nameof(ManholeInspectionSettings3DViewTypeOpen), "Open", LanguageHelper.CurrentLangId); }
        }
        public static string ManholeInspectionSettings3DViewTypeClosed
        {
            get { return Txt(CLASS_NAME, nameof(ManholeInspectionSettings3DViewTypeClosed), "Closed", LanguageHelper.CurrentLangId); }
        }
        #endregion
    }
}
