/*
 * Exposes the wording for a project filter screen as static read-only string properties, each
 * looked up again through Translation.Txt every time it is read. Every getter passes the same
 * class key, a member key, English wording and LanguageHelper.CurrentLangId, so the text returned
 * follows whatever language id is current at the moment of the read. Nothing is cached or written
 * here, and the class key constant is the only state the getters share. Callers just read a
 * property by name, and no order of reads is required.
 */
using TORLATIX.Core;
using Web.Translations.Helpers;

namespace Web.Translations
{
    /// <summary>
    /// Holds only static members, so callers reach every text through the type name, and an
    /// instance of it offers nothing more.
    /// </summary>
    public class ProjectFilterTranslations
    {
        /// <summary>
        /// Class key sent with every lookup. It is a fixed string, not taken from the type, so
        /// renaming or moving this class leaves all lookups unchanged. Its value also differs from
        /// this type's own namespace, Web.Translations, so lookups are keyed by this constant and
        /// not by the C# full name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.ProjectFilterTranslations";

        /// <summary>
        /// The member key comes from nameof, so the key here is the literal text SelectedPreset,
        /// fixed at compile time. Renaming the property changes the key Translation.Txt receives,
        /// while the English wording stays the same.
        /// </summary>
        public static string SelectedPreset
        {
            get
            {
                // The language id is read inside the getter rather than once. Two reads can
                // therefore return different languages if the current id changes between them, and
                // a value copied into a field keeps the language it was read in.
                return Translation.Txt(CLASS_NAME, nameof(SelectedPreset), "Selected preset", LanguageHelper.CurrentLangId);
            }
        }

        /// <summary>
        /// The wording is close to SelectedPreset but uses its own key, so the two texts can be
        /// translated independently even though they read alike in English.
        /// </summary>
        public static string SelectedFilterPreset
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(SelectedFilterPreset), "Selected filter preset", LanguageHelper.CurrentLangId);
            }
        }

        /// <summary>
        /// The short button words Add, Save and Delete sit under keys that carry the word Preset.
        /// They stay apart from CancelFilter, ApplyFilter and ClearFilter even where the wording is
        /// similar.
        /// </summary>
        public static string AddPreset
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(AddPreset), "Add", LanguageHelper.CurrentLangId);
            }
        }
        public static string SavePreset
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(SavePreset), "Save", LanguageHelper.CurrentLangId);
            }
        }
        public static string DeletePreset
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(DeletePreset), "Delete", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// The key is built with nameof, so it is exactly PresetDeleteConfirmationTitile as
        /// spelled. Changing the property's spelling changes the key, and the new key no longer
        /// matches anything looked up under the current spelling.
        /// </summary>
        public static string PresetDeleteConfirmationTitile
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(PresetDeleteConfirmationTitile), "Delete preset?", LanguageHelper.CurrentLangId);
            }
        }
        public static string PresetDeleteConfirmation
        {
            get
            {
                // The English wording contains the token [presetName], and this getter returns it
                // unreplaced. Any substitution of the preset's name must happen in the caller. A
                // translated text that drops or changes the token leaves nothing for that
                // substitution to match.
                return Translation.Txt(CLASS_NAME, nameof(PresetDeleteConfirmation), "Do you want to delete [presetName] preset?", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// PresetDeleted and PresetDeleteFailed form a success and failure pair. Choosing which one
        /// to show is left to the caller, since neither getter inspects any result.
        /// </summary>
        public static string PresetDeleted
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(PresetDeleted), "Preset deleted", LanguageHelper.CurrentLangId);
            }
        }
        public static string PresetDeleteFailed
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(PresetDeleteFailed), "Failed to delete preset", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// PresetSaved and PresetSaveFailed mirror the delete pair, as wording only, with no save
        /// performed or checked here.
        /// </summary>
        public static string PresetSaved
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(PresetSaved), "Preset saved", LanguageHelper.CurrentLangId);
            }
        }
        public static string PresetSaveFailed
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(PresetSaveFailed), "Failed to save preset", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// The key name says Empty while the English wording is Default. Callers find this text by
        /// the property name, so the wording can change without touching code that reads
        /// PresetEmpty.
        /// </summary>
        public static string PresetEmpty
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(PresetEmpty), "Default", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// The prompt text and the PresetName label below are separate keys, so a form can show a
        /// different translated label and prompt for the same input.
        /// </summary>
        public static string PresetNameInput
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(PresetNameInput), "Please provide preset name", LanguageHelper.CurrentLangId);
            }
        }
        public static string PresetName
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(PresetName), "Preset name", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// Only the message is supplied. No comparison of preset names happens in this class, so
        /// any duplicate detection that decides when to show it lies with the caller.
        /// </summary>
        public static string PresetAlreadyExists
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(PresetAlreadyExists), "Preset with such name already exists. Please provide another name", LanguageHelper.CurrentLangId);
            }
        }
        public static string MetaFilter
        {
            get
            {
                // The label and the placeholder and description below share the MetaFilter prefix
                // in their keys but are looked up independently. A missing translation for one
                // does not affect the others.
                return Translation.Txt(CLASS_NAME, nameof(MetaFilter), "Meta filter", LanguageHelper.CurrentLangId);
            }
        }
        public static string MetaFilterPlaceholder
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(MetaFilterPlaceholder), "Drag & Drop field here to add new filter", LanguageHelper.CurrentLangId);
            }
        }
        public static string MetaFilterDescription
        {
            get
            {
                // The wording states a requirement for using the feature. This getter only returns
                // that sentence and checks nothing, so the requirement is not enforced by reading
                // this property.
                return Translation.Txt(CLASS_NAME, nameof(MetaFilterDescription), "This feature allows to search across project specific data (Section name, Inspection date, Operator name, etc). Flex Pro is required", LanguageHelper.CurrentLangId);
            }
        }
        public static string Advanced
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(Advanced), "Advanced", LanguageHelper.CurrentLangId);
            }
        }
        public static string Filter
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(Filter), "Filter", LanguageHelper.CurrentLangId);
            }
        }
        public static string AvailableFilters
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(AvailableFilters), "Available filters", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// The four plural headers for project, section/node, inspection and job fields share their
        /// wording pattern. Each is still its own key, so each can be translated without affecting
        /// the rest.
        /// </summary>
        public static string ProjectFieldsHeader
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(ProjectFieldsHeader), "Project fields", LanguageHelper.CurrentLangId);
            }
        }
        public static string SewerElementsFieldsHeader
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(SewerElementsFieldsHeader), "Section/Node fields", LanguageHelper.CurrentLangId);
            }
        }
        public static string InspectionsFieldsHeader
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(InspectionsFieldsHeader), "Inspection fields", LanguageHelper.CurrentLangId);
            }
        }
        public static string JobFieldsHeader
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(JobFieldsHeader), "Job fields", LanguageHelper.CurrentLangId);
            }
        }
        public static string SelectedFilters
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(SelectedFilters), "Selected filters", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// Short prefixes, each ending in a colon and a space that belong to the English wording. A
        /// caller joining a field label after one relies on that trailing space, for example "Prj.:
        /// " followed by "Name" gives "Prj.: Name".
        /// </summary>
        public static string SelectedProjectFieldsHeader
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(SelectedProjectFieldsHeader), "Prj.: ", LanguageHelper.CurrentLangId);
            }
        }
        public static string SelectedSewerElementsFieldsHeader
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(SelectedSewerElementsFieldsHeader), "S/N.: ", LanguageHelper.CurrentLangId);
            }
        }
        public static string SelectedInspectionsFieldsHeader
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(SelectedInspectionsFieldsHeader), "Ins.: ", LanguageHelper.CurrentLangId);
            }
        }
        public static string SelectedJobFieldsHeader
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(SelectedJobFieldsHeader), "Job: ", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// ProjectName, SewerElementName, InspectionName and JobName all pass the English wording
        /// Name under four different keys. This lets each entity's label be translated differently,
        /// and folding them into one property would force a single shared translation.
        /// </summary>
        public static string ProjectName
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(ProjectName), "Name", LanguageHelper.CurrentLangId);
            }
        }
        public static string SewerElementName
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(SewerElementName), "Name", LanguageHelper.CurrentLangId);
            }
        }
        public static string InspectionName
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(InspectionName), "Name", LanguageHelper.CurrentLangId);
            }
        }
        public static string JobName
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(JobName), "Name", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// Status has no entity prefix in its key, so a single translation serves every place that
        /// reads this property.
        /// </summary>
        public static string Status
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(Status), "Status", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// ProjectDate and JobDate both pass the wording Date under separate keys, following the
        /// same rule as the Name labels above.
        /// </summary>
        public static string ProjectDate
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(ProjectDate), "Date", LanguageHelper.CurrentLangId);
            }
        }
        public static string JobDate
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(JobDate), "Date", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// The Description labels for project and job follow the same split. Their identical
        /// English wording does not make them one entry.
        /// </summary>
        public static string ProjectDescription
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(ProjectDescription), "Description", LanguageHelper.CurrentLangId);
            }
        }
        public static string JobDescription
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(JobDescription), "Description", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// The three participant labels carry the word Participant in both key and wording, so they
        /// stay distinct from the plain Type and Description labels.
        /// </summary>
        public static string ParticipantType
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(ParticipantType), "Participant Type", LanguageHelper.CurrentLangId);
            }
        }
        public static string ParticipantCompany
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(ParticipantCompany), "Participant Company", LanguageHelper.CurrentLangId);
            }
        }
        public static string ParticipantDescription
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(ParticipantDescription), "Participant Description", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// SewerElementType, InspectionType and JobType pass the wording Type under three keys, so
        /// each entity's type label can be worded separately in other languages.
        /// </summary>
        public static string SewerElementType
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(SewerElementType), "Type", LanguageHelper.CurrentLangId);
            }
        }
        public static string InspectionType
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(InspectionType), "Type", LanguageHelper.CurrentLangId);
            }
        }
        public static string JobType
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(JobType), "Type", LanguageHelper.CurrentLangId);
            }
        }
        public static string Shape
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(Shape), "Shape", LanguageHelper.CurrentLangId);
            }
        }
        public static string Use
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(Use), "Use", LanguageHelper.CurrentLangId);
            }
        }
        public static string Material
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(Material), "Material", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// The unit [mm] is part of the wording only. No value is converted here, so a translation
        /// must keep the unit in step with whatever the displayed numbers are in.
        /// </summary>
        public static string Height
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(Height), "Dia/Height [mm]", LanguageHelper.CurrentLangId);
            }
        }
        public static string Width
        {
            get
            {
                // Width carries the same [mm] unit in its wording as Height. Changing the unit in
                // one text does not update the other.
                return Translation.Txt(CLASS_NAME, nameof(Width), "Width [mm]", LanguageHelper.CurrentLangId);
            }
        }
        public static string City
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(City), "City", LanguageHelper.CurrentLangId);
            }
        }
        public static string Street
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(Street), "Street", LanguageHelper.CurrentLangId);
            }
        }
        public static string Purpose
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(Purpose), "Purpose", LanguageHelper.CurrentLangId);
            }
        }
        public static string StartDate
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(StartDate), "Start Date", LanguageHelper.CurrentLangId);
            }
        }
        public static string EndDate
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(EndDate), "End Date", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// The key and wording both carry the digit 1 as they stand, and no other numbered spare
        /// label is defined in this class.
        /// </summary>
        public static string Spare1
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(Spare1), "Spare 1", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// OperatingGrade and StructuralGrade are separate labels with no link in code, and each is
        /// looked up under its own key.
        /// </summary>
        public static string OperatingGrade
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(OperatingGrade), "Operating Grade", LanguageHelper.CurrentLangId);
            }
        }
        public static string StructuralGrade
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(StructuralGrade), "Structural Grade", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// The inspection operator labels and the job operator labels further down have identical
        /// English wording. They use separate keys so the two groups can diverge in translation.
        /// </summary>
        public static string InspectionOperatorKey
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(InspectionOperatorKey), "Operator Key", LanguageHelper.CurrentLangId);
            }
        }
        public static string InspectionOperatorFirstName
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(InspectionOperatorFirstName), "Operator First Name", LanguageHelper.CurrentLangId);
            }
        }
        public static string InspectionOperatorLastName
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(InspectionOperatorLastName), "Operator Last Name", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// The job operator key and name labels mirror the inspection ones. The Job prefix in each
        /// key is the only thing telling them apart.
        /// </summary>
        public static string JobOperatorKey
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(JobOperatorKey), "Operator Key", LanguageHelper.CurrentLangId);
            }
        }
        public static string JobOperatorFirstName
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(JobOperatorFirstName), "Operator First Name", LanguageHelper.CurrentLangId);
            }
        }
        public static string JobOperatorLastName
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(JobOperatorLastName), "Operator Last Name", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// SewerElementNumber and JobNumber both pass the wording Number, while ContractNumber
        /// below has wording of its own.
        /// </summary>
        public static string SewerElementNumber
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(SewerElementNumber), "Number", LanguageHelper.CurrentLangId);
            }
        }
        public static string JobNumber
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(JobNumber), "Number", LanguageHelper.CurrentLangId);
            }
        }
        public static string ContractNumber
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(ContractNumber), "Contract Number", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// The wording All also appears under FilterConditionsAll. The keys differ, so a dropdown's
        /// All and a condition's All can be translated differently.
        /// </summary>
        public static string AllFilterDropdownValue
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(AllFilterDropdownValue), "All", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// ApplyFilter, CancelFilter and ClearFilter are separate action labels, and reading them
        /// performs none of those actions.
        /// </summary>
        public static string ApplyFilter
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(ApplyFilter), "Apply filter", LanguageHelper.CurrentLangId);
            }
        }
        public static string CancelFilter
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(CancelFilter), "Cancel", LanguageHelper.CurrentLangId);
            }
        }
        public static string ClearFilter
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(ClearFilter), "Clear filter", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// Title uses the same English wording as Filter but a different key, so a heading and a
        /// field label can be worded differently.
        /// </summary>
        public static string Title
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(Title), "Filter", LanguageHelper.CurrentLangId);
            }
        }
        public static string Map
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(Map), "Show on Map", LanguageHelper.CurrentLangId);
            }
        }
        public static string Export
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(Export), "Export", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// Each export label names its file type and extension in the wording. No export format is
        /// chosen or checked here, and the three keys are independent.
        /// </summary>
        public static string ExportExcel
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(ExportExcel), "Save as Excel (.xlsx)", LanguageHelper.CurrentLangId);
            }
        }
        public static string ExportCsv
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(ExportCsv), "Save as CSV (.csv)", LanguageHelper.CurrentLangId);
            }
        }
        public static string ExportPdf
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(ExportPdf), "Save as PDF (.pdf)", LanguageHelper.CurrentLangId);
            }
        }
        public static string CopyToNewProject
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(CopyToNewProject), "Copy to new project", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// The figure 8 is text only. This class counts no filters and reads the number from no
        /// code value, so the wording does not change if any limit applied to exports changes.
        /// </summary>
        public static string TooManyColumnsForPdfExport
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(TooManyColumnsForPdfExport), "At most 8 filters can be selected for PDF export", LanguageHelper.CurrentLangId);
            }
        }
        public static string ReportLimitExceeded
        {
            get
            {
                // The row figure in this wording is likewise plain text and is not tied to any
                // value in code.
                return Translation.Txt(CLASS_NAME, nameof(ReportLimitExceeded), "You are trying to generate report that contains too much data (> 1M rows). Please apply some filters to reduce report size", LanguageHelper.CurrentLangId);
            }
        }
        public static string InternalServerError
        {
            get
            {
                // The key name speaks of a server error while the wording speaks of a failed
                // report. Callers select it by the key name.
                return Translation.Txt(CLASS_NAME, nameof(InternalServerError), "Server failed to generate report", LanguageHelper.CurrentLangId);
            }
        }
        public static string NoFiltersProvided
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(NoFiltersProvided), "No filters have been selected", LanguageHelper.CurrentLangId);
            }
        }
        public static string StrictModeTxt
        {
            get
            {
                // The short label and the tooltip below form a pair for one option, each under its
                // own key.
                return Translation.Txt(CLASS_NAME, nameof(StrictModeTxt), "Search by key only", LanguageHelper.CurrentLangId);
            }
        }
        public static string StrictModeTooltipTxt
        {
            get
            {
                // The field name OBJ_Key is embedded in the wording as literal text. A translation
                // must keep that field name unchanged to stay accurate.
                return Translation.Txt(CLASS_NAME, nameof(StrictModeTooltipTxt), "When this option is checked filtering using the search box will be exactly done on the OBJ_Key field in the database. Depending on the standard this field will have a different name in the table header.", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// The four hide options are separate labels. Sections and laterals share one text per
        /// option, while nodes have their own.
        /// </summary>
        public static string HideSecLatWithoutObservationsTxt
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(HideSecLatWithoutObservationsTxt), "Hide sections & laterals without observations", LanguageHelper.CurrentLangId);
            }
        }
        public static string HideNodesWithoutObservationAndPartTxt
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(HideNodesWithoutObservationAndPartTxt), "Hide nodes without observations and parts", LanguageHelper.CurrentLangId);
            }
        }
        public static string HideNodesWithCompletedInspection
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(HideNodesWithCompletedInspection), "Hide nodes with completed inspection", LanguageHelper.CurrentLangId);
            }
        }
        public static string HideSecLatWithCompletedInspection
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(HideSecLatWithCompletedInspection), "Hide sections & laterals with completed inspection", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// Wording and key differ in form here, since the key reads ObjectStatistics while the text
        /// lists sections, laterals and nodes.
        /// </summary>
        public static string ObjectStatistics
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(ObjectStatistics), "Sections/Laterals/Nodes statistics", LanguageHelper.CurrentLangId);
            }
        }
        public static string ObservationStatistics
        {
            get
            {
                // Unlike every other getter, the member key here is the literal Observations
                // rather than nameof. Renaming this property leaves the key unchanged, and this
                // text is looked up under Observations, not under ObservationStatistics.
                return Translation.Txt(CLASS_NAME, "Observations", "Observations statistics", LanguageHelper.CurrentLangId);
            }
        }
        public static string Grade
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(Grade), "Grade", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// The three video labels differ only in the element they name, and each has its own key.
        /// </summary>
        public static string ShowSectionsWithVideo
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(ShowSectionsWithVideo), "Show sections with video attached", LanguageHelper.CurrentLangId);
            }
        }
        public static string ShowLateralsWithVideo
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(ShowLateralsWithVideo), "Show laterals with video attached", LanguageHelper.CurrentLangId);
            }
        }
        public static string ShowNodesWithVideo
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(ShowNodesWithVideo), "Show nodes with video attached", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// The two AI inspection labels are opposite choices. Which one applies is decided outside
        /// this class, since neither getter reads any setting.
        /// </summary>
        public static string ShowSectionsWithAiInspection
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(ShowSectionsWithAiInspection), "Show only sections with AI inspection", LanguageHelper.CurrentLangId);
            }
        }
        public static string ShowSectionsWithoutAiInspection
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(ShowSectionsWithoutAiInspection), "Show only sections without AI inspection", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// Rehab recommendation labels come in with and without pairs, one pair for sections and
        /// laterals and one for nodes, giving four independent keys.
        /// </summary>
        public static string ShowOnlySectionsWithRehabRecommendations
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(ShowOnlySectionsWithRehabRecommendations), "Show only sections & laterals with Rehab recommendations", LanguageHelper.CurrentLangId);
            }
        }
        public static string ShowOnlySectionsWithoutRehabRecommendations
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(ShowOnlySectionsWithoutRehabRecommendations), "Show only sections & laterals without Rehab recommendations", LanguageHelper.CurrentLangId);
            }
        }
        public static string ShowOnlyNodesWithRehabRecommendations
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(ShowOnlyNodesWithRehabRecommendations), "Show only nodes with Rehab recommendations", LanguageHelper.CurrentLangId);
            }
        }
        public static string ShowOnlyNodesWithoutRehabRecommendations
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(ShowOnlyNodesWithoutRehabRecommendations), "Show only nodes without Rehab recommendations", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// These singular headers differ from the plural ones above. InspectionFieldsHeader here
        /// and InspectionsFieldsHeader above differ by one letter in the key and return different
        /// wording, so reading the wrong one shows the wrong header.
        /// </summary>
        public static string SectionFieldsHeader
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(SectionFieldsHeader), "Section", LanguageHelper.CurrentLangId);
            }
        }
        public static string NodeFieldsHeader
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(NodeFieldsHeader), "Node", LanguageHelper.CurrentLangId);
            }
        }
        public static string InspectionFieldsHeader
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(InspectionFieldsHeader), "Inspection", LanguageHelper.CurrentLangId);
            }
        }
        public static string ObservationFieldsHeader
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(ObservationFieldsHeader), "Observation", LanguageHelper.CurrentLangId);
            }
        }
        public static string StatisticFieldsHeader
        {
            get
            {
                // The key says Statistic while the wording is Classification. Callers find it by
                // key, so the wording can change without affecting code.
                return Translation.Txt(CLASS_NAME, nameof(StatisticFieldsHeader), "Classification", LanguageHelper.CurrentLangId);
            }
        }
        public static string PartFieldsHeader
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(PartFieldsHeader), "Part", LanguageHelper.CurrentLangId);
            }
        }
        public static string EntryFieldsHeader
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(EntryFieldsHeader), "Entry", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// This message only states that there is no data. Checking for an empty result is left to
        /// the caller.
        /// </summary>
        public static string NoDataMessage
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(NoDataMessage), "No data to export", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// A label for a per-column choice. Whether a column is actually included is not decided
        /// here.
        /// </summary>
        public static string IncludeInReport
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(IncludeInReport), "Include this column in report", LanguageHelper.CurrentLangId);
            }
        }
        public static string FilterConditionsLabel
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(FilterConditionsLabel), "Filter conditions", LanguageHelper.CurrentLangId);
            }
        }
        /// <summary>
        /// FilterConditionsAll and FilterConditionsAny label the two choices under
        /// FilterConditionsLabel and are read like every other text.
        /// </summary>
        public static string FilterConditionsAll
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(FilterConditionsAll), "All", LanguageHelper.CurrentLangId);
            }
        }
        public static string FilterConditionsAny
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(FilterConditionsAny), "Any", LanguageHelper.CurrentLangId);
            }
        }

        // operators names
        public static string OperatorEqual
        {
            // The key is OperatorEqual and the wording is Equal. Like the other operator labels,
            // this is display text only, and no comparison is carried out in this class.
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(OperatorEqual), "Equal", LanguageHelper.CurrentLangId);
            }
        }
        public static string OperatorNotEqual
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(OperatorNotEqual), "Not equal", LanguageHelper.CurrentLangId);
            }
        }
        public static string OperatorGreaterEqual
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(OperatorGreaterEqual), "Greater or equal", LanguageHelper.CurrentLangId);
            }
        }
        public static string OperatorLessEqual
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(OperatorLessEqual), "Less or equal", LanguageHelper.CurrentLangId);
            }
        }
        public static string OperatorInRange
        {
            get
            {
                // The key says InRange while the wording is Between, and NotInRange pairs with Not
                // between in the same way. Callers select these by key name.
                return Translation.Txt(CLASS_NAME, nameof(OperatorInRange), "Between", LanguageHelper.CurrentLangId);
            }
        }
        public static string OperatorNotInRange
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(OperatorNotInRange), "Not between", LanguageHelper.CurrentLangId);
            }
        }
        public static string OperatorEmpty
        {
            get
            {
                // The wording Empty here belongs to an operator label. PresetEmpty, despite its
                // name, returns Default, so the two are not interchangeable.
                return Translation.Txt(CLASS_NAME, nameof(OperatorEmpty), "Empty", LanguageHelper.CurrentLangId);
            }
        }
        public static string OperatorNotEmpty
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(OperatorNotEmpty), "Not empty", LanguageHelper.CurrentLangId);
            }
        }

        // order by texts
        public static string AdvancedSettings
        {
            // The heading for the ordering settings is read per access like every other text here.
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(AdvancedSettings), "Advanced settings", LanguageHelper.CurrentLangId);
            }
        }
        public static string OrderBy1
        {
            get
            {
                // The digit in each wording matches the digit in its key, so OrderBy2 returns
                // Order by (2). Only three fixed levels exist, and a fourth would need a new
                // property because no indexed lookup is offered.
                return Translation.Txt(CLASS_NAME, nameof(OrderBy1), "Order by (1)", LanguageHelper.CurrentLangId);
            }
        }
        public static string OrderBy2
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(OrderBy2), "Order by (2)", LanguageHelper.CurrentLangId);
            }
        }
        public static string OrderBy3
        {
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(OrderBy3), "Order by (3)", LanguageHelper.CurrentLangId);
            }
        }

        // statistics texts
        public static string StatisticsStr
        {
            // The short uppercase wording is passed exactly as written. Like every entry it is
            // still looked up under its own key, so it can be given a different text per language.
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(StatisticsStr), "STR", LanguageHelper.CurrentLangId);
            }
        }
        public static string StatisticsOpe
        {
            // StatisticsOpe follows the same pattern as StatisticsStr, with its own key and short
            // uppercase wording.
            get
            {
                return Translation.Txt(CLASS_NAME, nameof(StatisticsOpe), "OPE", LanguageHelper.CurrentLangId);
            }
        }
    }
}
