/*
 * Supplies labels for a theme editor: four group names and the captions of the individual colour
 * settings. Each getter calls Txt with this class's name string, a key equal to the property name,
 * the English wording and LanguageHelper.CurrentLangId. Labels are therefore looked up anew on
 * every read and follow the current language. The class holds no state; it is not static, but all
 * its members are.
 */
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class ThemeTranslations
    {
        /// <summary>
        /// Unlike the other translation classes here, this string matches this class's own
        /// namespace and name. Every Txt call below uses it, so editing it changes the first
        /// argument of all twenty-five lookups.
        /// </summary>
        private const string CLASS_NAME = "Web.Translations.ThemeTranslations";

        /// <summary>
        /// The four ThemeGroup properties are section captions; the Color properties that follow
        /// are captions for single settings and return wording, not colour values.
        /// </summary>
        public static string MainThemeGroup
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "MainThemeGroup", "Main", LanguageHelper.CurrentLangId); }
        }

        public static string ButtonThemeGroup
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ButtonThemeGroup", "Buttons", LanguageHelper.CurrentLangId); }
        }

        public static string InputThemeGroup
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "InputThemeGroup", "Inputs", LanguageHelper.CurrentLangId); }
        }

        public static string HeaderThemeGroup
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "HeaderThemeGroup", "Header", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The English caption covers two things, a selected section and an observation, under one
        /// key; the ampersand is part of the text Txt receives.
        /// </summary>
        public static string ColorSelected
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ColorSelected", "Selected Section & Observation", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// Numbered pairs follow one scheme: suffix 1 is the left end of a gradient and suffix 2
        /// the right end, as each pair's wording states. The same holds for ColorButton,
        /// ColorButtonHover and ColorHeader.
        /// </summary>
        public static string ColorProgress1
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ColorProgress1", "Account used space progress bar gradient (left)", LanguageHelper.CurrentLangId); }
        }

        public static string ColorProgress2
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ColorProgress2", "Account used space progress bar gradient (right)", LanguageHelper.CurrentLangId); }
        }

        public static string ColorButton1
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ColorButton1", "Button gradient colour (left)", LanguageHelper.CurrentLangId); }
        }

        public static string ColorButton2
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ColorButton2", "Button gradient colour (right)", LanguageHelper.CurrentLangId); }
        }

        public static string ColorButtonHover1
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ColorButtonHover1", "Button hover gradient colour (left)", LanguageHelper.CurrentLangId); }
        }

        public static string ColorButtonHover2
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ColorButtonHover2", "Button hover gradient colour (right)", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// Single colours, unlike the gradient pairs above, carry no numeric suffix.
        /// </summary>
        public static string ColorPrimary
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ColorPrimary", "Primary colour", LanguageHelper.CurrentLangId); }
        }

        public static string ColorCheckbox
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ColorCheckbox", "Checkbox colour", LanguageHelper.CurrentLangId); }
        }

        public static string ColorHeader1
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ColorHeader1", "Header gradient colour (left)", LanguageHelper.CurrentLangId); }
        }

        public static string ColorHeader2
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ColorHeader2", "Header gradient colour (right)", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// Text colours for the header and the buttons are keys separate from the gradient pairs
        /// they sit on.
        /// </summary>
        public static string ColorHeaderText
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ColorHeaderText", "Header text colour", LanguageHelper.CurrentLangId); }
        }

        public static string ColorButtonText
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ColorButtonText", "Button text colour", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// Input captions come in three states: required, readonly and focus, each with a border
        /// key and a background key. The focus keys put the state last, as in
        /// ColorInputBorderFocus, while the others put it before Border or Background.
        /// </summary>
        public static string ColorInputRequiredBorder
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ColorInputRequiredBorder", "Input required border", LanguageHelper.CurrentLangId); }
        }

        public static string ColorInputRequiredBackground
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ColorInputRequiredBackground", "Input required background", LanguageHelper.CurrentLangId); }
        }

        public static string ColorInputReadonlyBorder
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ColorInputReadonlyBorder", "Input readonly border", LanguageHelper.CurrentLangId); }
        }

        public static string ColorInputReadonlyBackground
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ColorInputReadonlyBackground", "Input readonly background", LanguageHelper.CurrentLangId); }
        }

        public static string ColorInputBorderFocus
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ColorInputBorderFocus", "Input focus border", LanguageHelper.CurrentLangId); }
        }

        public static string ColorInputBackgroundFocus
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ColorInputBackgroundFocus", "Input focus background", LanguageHelper.CurrentLangId); }
        }

        /// <summary>
        /// The two filter captions close the list; they differ only in button versus dropdown.
        /// </summary>
        public static string ColorFilterButton
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ColorFilterButton", "Filter buttons colour", LanguageHelper.CurrentLangId); }
        }

        public static string ColorFilterDropdown
        {
            get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "ColorFilterDropdown", "Filter dropdown colour", LanguageHelper.CurrentLangId); }
        }
    }
}
