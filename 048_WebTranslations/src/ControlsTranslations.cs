/*
 * Supplies the shared texts for form controls: validation messages, dropdown actions, file picker
 * buttons and the rich text import dialog and errors. Each property calls Translation.Txt on every
 * read with CLASS_NAME, a key and LanguageHelper.CurrentLangId. Some texts carry a {0} placeholder
 * that the caller fills with a limit.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    /// <summary>
    /// Declared static, unlike the other translation classes here, so it cannot be instantiated and
    /// holds only static members.
    /// </summary>
    public static class ControlsTranslations
    {
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ControlsTranslations";
        /// <summary>
        /// The validation texts are generic ("Field required") and never name a field, unlike the
        /// company form messages.
        /// </summary>
        public static string ValidationFieldRequired => Translation.Txt(CLASS_NAME, "ValidationFieldRequired", "Field required", LanguageHelper.CurrentLangId);
        /// <summary>
        /// {0} takes the maximum length, for example 50 gives "Maximum length is 50 characters".
        /// </summary>
        public static string ValidationMaxLength => Translation.Txt(CLASS_NAME, "ValidationMaxLength", "Maximum length is {0} characters", LanguageHelper.CurrentLangId);
        public static string ValidationInteger => Translation.Txt(CLASS_NAME, "ValidationInteger", "Field must be an integer number", LanguageHelper.CurrentLangId);
        public static string ValidationFloat => Translation.Txt(CLASS_NAME, "ValidationFloat", "Field must be a float number", LanguageHelper.CurrentLangId);
        /// <summary>
        /// From and To fill {0} with the inclusive bound: a lower bound of 1 gives "greater than or
        /// equal to 1."
        /// </summary>
        public static string ValidationNumberFrom => Translation.Txt(CLASS_NAME, "ValidationNumberFrom", "Please enter a value greater than or equal to {0}.", LanguageHelper.CurrentLangId);
        public static string ValidationNumberTo => Translation.Txt(CLASS_NAME, "ValidationNumberTo", "Please enter a value less than or equal to {0}.", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The dropdown keys begin in lower case and two differ from their property names
        /// ("dropdownClearSelectedOption", "dropdownClearFilter"); the lookup uses the key string,
        /// not the property name.
        /// </summary>
        public static string DropdownSearchInOptions => Translation.Txt(CLASS_NAME, "dropdownSearchInOptions", "Search in options...", LanguageHelper.CurrentLangId);
        public static string DropdownClearSelectedValue => Translation.Txt(CLASS_NAME, "dropdownClearSelectedOption", "Clear selected value", LanguageHelper.CurrentLangId);
        public static string DropdownAddNewOption => Translation.Txt(CLASS_NAME, "dropdownAddNewOption", "Add a new option and select it", LanguageHelper.CurrentLangId);
        public static string DropdownClearFilterText => Translation.Txt(CLASS_NAME, "dropdownClearFilter", "Clear filter text", LanguageHelper.CurrentLangId);

        public static string FilePickerUpload => Translation.Txt(CLASS_NAME, "FilePickerUpload", "Upload", LanguageHelper.CurrentLangId);
        public static string FilePickerRemove => Translation.Txt(CLASS_NAME, "FilePickerRemove", "Remove", LanguageHelper.CurrentLangId);

        public static string RichTextImportBtn => Translation.Txt(CLASS_NAME, "RichTextImportBtn", "Import", LanguageHelper.CurrentLangId);
        public static string RichTextImportBtnTooltip => Translation.Txt(CLASS_NAME, "RichTextImportBtnTooltip", "Import from file", LanguageHelper.CurrentLangId);
        public static string RichTextImportReplaceTitle => Translation.Txt(CLASS_NAME, "RichTextImportReplaceTitle", "Text already in editor", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The \n escape places a real newline inside the string, splitting the question onto a
        /// second line wherever line breaks are rendered.
        /// </summary>
        public static string RichTextImportReplaceMessage => Translation.Txt(CLASS_NAME, "RichTextImportReplaceMessage", "There already is some text in the editor you're importing to.\nDo you want to replace or append imported file?", LanguageHelper.CurrentLangId);
        public static string RichTextImportReplaceConfirm => Translation.Txt(CLASS_NAME, "RichTextImportReplaceConfirm", "Replace", LanguageHelper.CurrentLangId);
        public static string RichTextImportReplaceAppend => Translation.Txt(CLASS_NAME, "RichTextImportReplaceAppend", "Append", LanguageHelper.CurrentLangId);
        /// <summary>
        /// The label and the two reasons below are separate lookups, so the full error message is
        /// assembled from the label and one of the reasons.
        /// </summary>
        public static string RichTextImportFailedLabel => Translation.Txt(CLASS_NAME, "RichTextImportFailedLabel", "Import failed:", LanguageHelper.CurrentLangId);
        public static string RichTextImportFailedUnsupported => Translation.Txt(CLASS_NAME, "RichTextImportFailedUnsupported", "imported file is not supported", LanguageHelper.CurrentLangId);
        public static string RichTextImportFailedNotConverted => Translation.Txt(CLASS_NAME, "RichTextImportFailedNotConverted", "could not convert import file", LanguageHelper.CurrentLangId);
    }
}
