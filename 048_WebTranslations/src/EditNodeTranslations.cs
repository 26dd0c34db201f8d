/*
 * Supplies localized strings for editing a node with its inspections, parts and entries. Each
 * static property calls Translation.Txt with a fixed class key, its own property name, an English
 * text and LanguageHelper.CurrentLangId. The getters cache nothing, so every read makes a fresh
 * call that uses whatever language id is current at that moment.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    public class EditNodeTranslations
    {
        /// <summary>
        /// This key prefix goes into every lookup in this class. It is a literal rather than
        /// typeof(...).FullName, so moving or renaming the class leaves the keys unchanged, while
        /// editing this string changes the key for every property below.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.EditNodeTranslations";

        /// <summary>
        /// nameof makes the property name the second part of the key, so renaming a property also
        /// changes the string it sends as its key.
        /// </summary>
        public static string NodeHeader => Translation.Txt(CLASS_NAME, nameof(NodeHeader), "Node", LanguageHelper.CurrentLangId);

        public static string InspectionsHeader => Translation.Txt(CLASS_NAME, nameof(InspectionsHeader), "Inspections", LanguageHelper.CurrentLangId);

        public static string PartsHeader => Translation.Txt(CLASS_NAME, nameof(PartsHeader), "Parts", LanguageHelper.CurrentLangId);

        public static string EntriesHeader => Translation.Txt(CLASS_NAME, nameof(EntriesHeader), "Entries", LanguageHelper.CurrentLangId);

        public static string MandatoryFieldsMissing => Translation.Txt(CLASS_NAME, nameof(MandatoryFieldsMissing), "The following elements have mandatory fields with invalid value:", LanguageHelper.CurrentLangId);

        public static string CantDeleteLastInspection => Translation.Txt(CLASS_NAME, nameof(CantDeleteLastInspection), "Last inspection can't be deleted", LanguageHelper.CurrentLangId);

        public static string AddNodePartsTitle => Translation.Txt(CLASS_NAME, nameof(AddNodePartsTitle), "Add or update node parts", LanguageHelper.CurrentLangId);

        public static string ChooseNodePartTitle => Translation.Txt(CLASS_NAME, nameof(ChooseNodePartTitle), "Choose node part", LanguageHelper.CurrentLangId);

        public static string Add => Translation.Txt(CLASS_NAME, nameof(Add), "Add", LanguageHelper.CurrentLangId);

        /// <summary>
        /// The quoted checkbox label is plain text inside this string and is not looked up on its
        /// own.
        /// </summary>
        public static string NoFieldsAvailable => Translation.Txt(CLASS_NAME, nameof(NoFieldsAvailable), "No fields available, make sure you have unchecked 'Show only mandatory fields' checkbox", LanguageHelper.CurrentLangId);

        public static string NoPartsAvailable => Translation.Txt(CLASS_NAME, nameof(NoPartsAvailable), "This node does not have parts yet", LanguageHelper.CurrentLangId);

        public static string NoEntriesAvailable => Translation.Txt(CLASS_NAME, nameof(NoEntriesAvailable), "This node does not have entries yet", LanguageHelper.CurrentLangId);

        public static string EntryClockField => Translation.Txt(CLASS_NAME, nameof(EntryClockField), "Clock", LanguageHelper.CurrentLangId);

        public static string AddMissingParts => Translation.Txt(CLASS_NAME, nameof(AddMissingParts), "Add all missing parts", LanguageHelper.CurrentLangId);

        public static string SaveAndApplyToAll => Translation.Txt(CLASS_NAME, nameof(SaveAndApplyToAll), "Save and apply to all", LanguageHelper.CurrentLangId);
    }
}
