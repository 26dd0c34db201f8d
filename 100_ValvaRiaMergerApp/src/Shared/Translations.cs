/*
 * Fills the static text fields of the merger, project-access, SQLite provider and logger
 * components with localized strings, one field per statement. Each of the four public methods
 * covers one target component. Each statement looks up a key under the shared class-name constant
 * and passes an English default. The methods keep no state of their own, and what they write stays
 * in the target fields, so the language must be chosen before they are called, as
 * TranslationsSettings.Initialize does. They can run in any order, since no assignment reads a
 * field that another one sets.
 */
using Valvaria.Merger.Shared;
using Valvaria.Project.Shared;

namespace Valvaria.Merger.App.Shared
{
    /// <summary>
    /// Copies localized texts into the static string fields that the merging, project-access and
    /// logging components read. Each assignment asks TORLATIX.Core.Translation for a text by this
    /// class name plus a key, and passes the English text that is used when no translation is
    /// found. The fields only change when one of these methods runs, so a language change made
    /// later does not reach them unless they are applied again.
    /// </summary>
    public static class Translations
    {
        /// <summary>
        /// Written as a literal rather than built with nameof or typeof, so this prefix stays the
        /// same even if the class is renamed or moved to another namespace. Every lookup in this
        /// class is made under this name, so changing it changes the identity of all of them at
        /// once.
        /// </summary>
        private const string CLASS_NAME = "Valvaria.Merger.App.Shared.Translations";

        /// <summary>
        /// Writes the text fields of ValvaRiaMergerTranslations: stage labels, log formats,
        /// validator error messages and template and catalog names. Each statement stands alone, so
        /// statements can be added or reordered freely. A field that has no statement here keeps
        /// whatever value it already holds.
        /// </summary>
        public static void ApplyValvaRiaMergerTranslations()
        {
            // The key is the field's own name, taken through nameof inside an interpolated string
            // that holds only that name; here the key is MergingStartedText. Renaming the field
            // therefore renames its lookup key too, and a stored translation is then looked up
            // under the new name.
            ValvaRiaMergerTranslations.MergingStartedText = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.MergingStartedText)}", "Merging has started");
            ValvaRiaMergerTranslations.ValidatingProjectsText = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.ValidatingProjectsText)}", "Validating the projects");
            ValvaRiaMergerTranslations.CreatingTempStructureText = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.CreatingTempStructureText)}", "Creating a temporary structure");
            ValvaRiaMergerTranslations.CopyingDataSourceText = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.CopyingDataSourceText)}", "Copying data from source projects");
            // Pairs with the line above: the source-project and target-project copy stages get
            // separate keys, so each can carry its own wording.
            ValvaRiaMergerTranslations.CopyingDataTargetText = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.CopyingDataTargetText)}", "Copying data from target project");
            ValvaRiaMergerTranslations.RemovingDuplicatesText = TORLATIX.Core.Translation.Txt(CLASS_NAME, "RevomingDuplicatesText", "Removing duplicates");
            // Unlike the plain duplicate-removal label, this default holds a {0} placeholder:
            // formatted with a value X it reads "Removing duplicates - X". A translation needs to
            // keep {0} for the value to appear.
            ValvaRiaMergerTranslations.RemovingDuplicatesStrategyText = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.RemovingDuplicatesStrategyText)}", "Removing duplicates - {0}");
            ValvaRiaMergerTranslations.CreatingProjectText = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.CreatingProjectText)}", "Creating the final project");
            ValvaRiaMergerTranslations.CopyingDataFinalText = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.CopyingDataFinalText)}", "Copying data to the final project");
            ValvaRiaMergerTranslations.UpdatingPropertiesText = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.UpdatingPropertiesText)}", "Updating project properties");
            ValvaRiaMergerTranslations.PerformingPostMergingText = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.PerformingPostMergingText)}", "Performing post merging actions");
            ValvaRiaMergerTranslations.RemovingTempDataText = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.RemovingTempDataText)}", "Removing temporary data");
            ValvaRiaMergerTranslations.DoneText = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.DoneText)}", "Done");
            // Has the same English default as UpdatingPropertiesText but its own key, so the stage
            // label and the log line can be translated differently.
            ValvaRiaMergerTranslations.UpdatingProjectPropertiesLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.UpdatingProjectPropertiesLog)}", "Updating project properties");
            // The single placeholder takes one value. For example, formatting it with "00:00:12"
            // gives "Load & Merge & Save took: 00:00:12".
            ValvaRiaMergerTranslations.LoadMergeSaveTookLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.LoadMergeSaveTookLog)}", "Load & Merge & Save took: {0}");
            ValvaRiaMergerTranslations.ProjectsToMergeLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.ProjectsToMergeLog)}", "Projects to merge: {0}");
            ValvaRiaMergerTranslations.MergerTargetModeLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.MergerTargetModeLog)}", "Merger target mode: {0}");
            ValvaRiaMergerTranslations.ProjectToCreateLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.ProjectToCreateLog)}", "Project to create: {0}");
            // {0} sits in the middle of the sentence. A translation may move it anywhere, as long
            // as the numbered placeholder itself is kept.
            ValvaRiaMergerTranslations.UpdateMergeresultLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.UpdateMergeresultLog)}", "Project {0} will be updated with merge result");
            ValvaRiaMergerTranslations.TargetPathNotCorrectLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.TargetPathNotCorrectLog)}", "Target path is not correct, copying cancelled");
            // Two placeholders in one sentence. A translation may place them in another order but
            // must keep their numbers, so that the path still lands in {0} and the second value in
            // {1}.
            ValvaRiaMergerTranslations.ProjectPathIncorrectLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.ProjectPathIncorrectLog)}", "Project path {0} is not correct or does not exist, copying from {1} cancelled");
            ValvaRiaMergerTranslations.PathSameAsSourceLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.PathSameAsSourceLog)}", "Target path {0} is the same as the source path {1} omitted");
            // The single quotes around both placeholders are part of the default text, not format
            // syntax, so they appear literally in the output.
            ValvaRiaMergerTranslations.CopyingMediaFiles = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.CopyingMediaFiles)}", "Copying media files from '{0}' to '{1}'");
            ValvaRiaMergerTranslations.RemovingMediaLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.RemovingMediaLog)}", "Removing unused media files");
            // This line and the next two are short generic formats made of one placeholder and one
            // word. They are used for removing, omitting and copying messages.
            ValvaRiaMergerTranslations.RemovingLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.RemovingLog)}", "Removing {0}");
            ValvaRiaMergerTranslations.OmittedLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.OmittedLog)}", "{0} omitted");
            ValvaRiaMergerTranslations.CopyingLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.CopyingLog)}", "Copying {0}");
            ValvaRiaMergerTranslations.ResolvingUniqueIndexLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.ResolvingUniqueIndexLog)}", "Resolving unique index {0}");
            // Two placeholders: with the values Nodes and IX1 the default becomes "Removing Nodes
            // table unique index IX1 duplicates".
            ValvaRiaMergerTranslations.RemovingUniqueIndexLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.RemovingUniqueIndexLog)}", "Removing {0} table unique index {1} duplicates");
            ValvaRiaMergerTranslations.QueryHelperUpdatingChildrenLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.QueryHelperUpdatingChildrenLog)}", "Updating children {0} table duplicates");
            ValvaRiaMergerTranslations.ResolvingPotentialConflictLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.ResolvingPotentialConflictLog)}", "Resolving potential conflict {0}");
            ValvaRiaMergerTranslations.ResolvinglConflictLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.ResolvinglConflictLog)}", "Resolving conflict [differential tolerance] - merging changes from {0} to {1}");
            // The key here is a fixed literal ending in "Txt" rather than nameof of the field.
            // Renaming the field leaves this lookup key unchanged, unlike the nameof lines.
            ValvaRiaMergerTranslations.DifferentialToleranceMergeStrategyLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, "DifferentialToleranceMergeStrategyLogTxt", "{0} for {1}");
            // Also a fixed literal key. The default adds a third placeholder to the
            // two-placeholder form on the line above.
            ValvaRiaMergerTranslations.DifferentialToleranceMergeStrategyDetailsLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, "DifferentialToleranceMergeStrategyDetailsLogTxt", "{0} for {1} {2}");
            // One placeholder here. SmartTableEmptyLog below has a two-placeholder form of the
            // same message, with the table name first.
            ValvaRiaMergerTranslations.TableEmptyLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.TableEmptyLog)}", "table from {0} is empty");
            ValvaRiaMergerTranslations.CopyingTableFromLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.CopyingTableFromLog)}", "Copying {0} table from {1}");
            ValvaRiaMergerTranslations.ClearingDatabaseLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.ClearingDatabaseLog)}", "Clearing {0} database");
            // Same English default as CopyingTableFromLog but a separate key, so the two messages
            // can diverge in translation.
            ValvaRiaMergerTranslations.DuplicatedTargetCopyingTableFromyLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.DuplicatedTargetCopyingTableFromyLog)}", "Copying {0} table from {1}");
            ValvaRiaMergerTranslations.SmartTableEmptyLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.SmartTableEmptyLog)}", "{0} table from {1} is empty");
            ValvaRiaMergerTranslations.CopyingSourceLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.CopyingSourceLog)}", "Copying source projects {0} table from {1}");
            ValvaRiaMergerTranslations.PerformingUpdatesLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.PerformingUpdatesLog)}", "Performing updates of {0} table from {1}");
            // Fixed literal key with the same "{0} for {1}" shape as the other strategy log
            // formats. Each strategy has its own key so translations can differ per strategy.
            ValvaRiaMergerTranslations.AddOnlyMergeLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, "AddOnlyMergeLogTxt", "{0} for {1}");
            ValvaRiaMergerTranslations.ResolvingDuplicatesLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.ResolvingDuplicatesLog)}", "Resolving {0} duplicates [add only] [{0}] [{1}]");
            // Fixed literal key, so renaming the field does not affect lookup.
            ValvaRiaMergerTranslations.ChildrenDependMergeStrategyLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, "ChildrenDependMergeStrategyLogTxt", "{0} for {1}");
            ValvaRiaMergerTranslations.ChildrenResolvingPotentialConflictLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.ChildrenResolvingPotentialConflictLog)}", "Resolving potential conflict {0}");
            ValvaRiaMergerTranslations.MergingIntoLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.MergingIntoLog)}", "Merging {0} into {1}");
            // This label and the next message form a pair: the first names the step, the second is
            // the text for the case where no rows qualify.
            ValvaRiaMergerTranslations.RemovingNoChildrenRows = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.RemovingNoChildrenRows)}", "Removing rows with no children");
            ValvaRiaMergerTranslations.NoRowsNoChildrenLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.NoRowsNoChildrenLog)}", "No rows with no children");
            // The default is built from four concatenated lines with embedded "\n" breaks. A
            // translation entry replaces the whole block as one text, including its line breaks.
            ValvaRiaMergerTranslations.DatabaseIntegrityLostMessage = TORLATIX.Core.Translation.Txt(
                CLASS_NAME,
                $"{nameof(ValvaRiaMergerTranslations.DatabaseIntegrityLostMessage)}",
                "Merging completed successfully however, database integrity is lost.\n" +
                "You can still use this project in ValvaRia VX, however application can throw error on some action.\n" +
                "The project needs to be repaired before uploading to ValvaRia Web.\n" +
                "Please contact support to fix database.\n");
            // One placeholder followed by "for all tables"; with the value X it reads "Performing
            // X for all tables".
            ValvaRiaMergerTranslations.DefaultMergeStrategyyLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.DefaultMergeStrategyyLog)}", "Performing {0} for all tables");
            ValvaRiaMergerTranslations.ResolvingPrimaryKeyLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.ResolvingPrimaryKeyLog)}", "Resolving primary key {0}");
            // This message and the one above cover the two sides of primary-key handling:
            // resolving a key and removing a table's duplicates.
            ValvaRiaMergerTranslations.RemovingPrimaryKeyDuplicatesLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.RemovingPrimaryKeyDuplicatesLog)}", "Removing {0} table primary key duplicates");
            ValvaRiaMergerTranslations.RemovingTableDuplicatesLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, "RemovingTableDuplicatesog", "Removing {0} table duplicates");
            ValvaRiaMergerTranslations.UpdateTableDuplicatesLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, "UpdateTableDuplicatesog", "Updating children {0} {1} table duplicate");
            // Fixed literal key ending in "Text" rather than "Txt", so it is matched by that exact
            // spelling and not by the field name.
            ValvaRiaMergerTranslations.DifferentialMergeStrategyLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, "DifferentialMergeStrategyLogText", "{0} for {1}");
            // Fixed literal key; the default extends the line above with a third placeholder.
            ValvaRiaMergerTranslations.DifferentialMergeStrategyDetailsLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, "DifferentialMergeStrategyDetailsLogText", "{0} for {1} {2}");
            // Both placeholders are filled in: {0} before "duplicates" and {1} after the
            // "[differential]" tag.
            ValvaRiaMergerTranslations.ResolvingDuplicatesDifferentialLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.ResolvingDuplicatesDifferentialLog)}", "Resolving {0} duplicates [differential] {1}");
            // The placeholder comes first, so formatting it with X gives "X validation".
            ValvaRiaMergerTranslations.ValidationLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.ValidationLog)}", "{0} validation");
            // This line and the following validator lines set error messages rather than log
            // formats. Only the duplicate-key messages take a placeholder.
            ValvaRiaMergerTranslations.ProjectSystemCoordinateValidatorErrorMessage = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.ProjectSystemCoordinateValidatorErrorMessage)}", "The projects selected for merging do not have the same ValvaRia Map projection system defined");
            ValvaRiaMergerTranslations.ProjectTemplateValidatorErrorMessage = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.ProjectTemplateValidatorErrorMessage)}", "The projects selected for merge has different combination of templates and catalogs");
            ValvaRiaMergerTranslations.ProjectVersionValidatorErrorMessage = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.ProjectVersionValidatorErrorMessage)}", "The projects selected for merge have outdated versions");
            ValvaRiaMergerTranslations.SectionNodeInspectionReferenceValidatorSectionErrorMessage = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.SectionNodeInspectionReferenceValidatorSectionErrorMessage)}", "There are sections/laterals that have inspections with the same internal key, but they are linked to sections/laterals with different IDs");
            ValvaRiaMergerTranslations.SectionNodeInspectionReferenceValidatorNodeErrorMessage = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.SectionNodeInspectionReferenceValidatorNodeErrorMessage)}", "There are nodes that have inspections with the same internal key, but they are linked to nodes with different IDs");
            // {0} is filled with a value in the middle of the sentence; with P1 the text reads
            // "Project P1 has duplicate sections/laterals".
            ValvaRiaMergerTranslations.SectionNodeKeyValidatorSectionErrorMessage = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.SectionNodeKeyValidatorSectionErrorMessage)}", "Project {0} has duplicate sections/laterals");
            ValvaRiaMergerTranslations.SectionNodeKeyValidatorNodeErrorMessage = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.SectionNodeKeyValidatorNodeErrorMessage)}", "Project {0} has duplicate nodes");
            // Section and node variants of the same check get separate keys and texts; the node
            // variant follows on the next line.
            ValvaRiaMergerTranslations.SectionNodeTypeValidatorSectionErrorMessage = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.SectionNodeTypeValidatorSectionErrorMessage)}", "There are sections/laterals in more than 1 project, but their type (i.e section or lateral) does not match");
            ValvaRiaMergerTranslations.SectionNodeTypeValidatorNodeErrorMessage = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.SectionNodeTypeValidatorNodeErrorMessage)}", "There are nodes in more than 1 project, but their type (i.e node or connector) does not match");
            ValvaRiaMergerTranslations.SectionReferenceValidatorErrorMessage = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.SectionReferenceValidatorErrorMessage)}", "Projects have the pipes where the upstream and downstream node keys do not match");
            // Pure label with no placeholder; the text is used as written.
            ValvaRiaMergerTranslations.FindingAndMergingDuplicatesLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.FindingAndMergingDuplicatesLog)}", "Finding and merging duplicates");
            // This line and the next four set the labels for each template-updater step. None of
            // them holds a placeholder.
            ValvaRiaMergerTranslations.TemplateUpdaterUpdatingJobCatalogsAndTemplates = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.TemplateUpdaterUpdatingJobCatalogsAndTemplates)}", "Updating job catalogs and templates");
            ValvaRiaMergerTranslations.TemplateUpdaterUpdatingNodeCatalogsAndTemplates = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.TemplateUpdaterUpdatingNodeCatalogsAndTemplates)}", "Updating nodes catalogs and templates");
            ValvaRiaMergerTranslations.TemplateUpdaterUpdatingSectionCatalogsAndTemplates = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.TemplateUpdaterUpdatingSectionCatalogsAndTemplates)}", "Updating sections catalogs and templates");
            ValvaRiaMergerTranslations.TemplateUpdaterUpdatingLateralCatalogsAndTemplates = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.TemplateUpdaterUpdatingLateralCatalogsAndTemplates)}", "Updating laterals catalogs and templates");
            ValvaRiaMergerTranslations.TemplateUpdaterUpdatingProjectDefaultTemplate = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.TemplateUpdaterUpdatingProjectDefaultTemplate)}", "Updating project default template");
            ValvaRiaMergerTranslations.TypeConflictMergeStrategyLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, "TypeConflictMergeStrategyLogTxt", "{0} for {1}");
            ValvaRiaMergerTranslations.TypeConflictMergeStrategyDetailsLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, "TypeConflictMergeStrategyLogTxt", "{0} for {1} {2} {3}");
            // Two placeholders: the table goes in {0} and the primary key in {1}, both after their
            // own label words in the default.
            ValvaRiaMergerTranslations.DeletingTypeConflictingRowLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.DeletingTypeConflictingRowLog)}", "Removing type conflicting row table: {0} primary key: {1}");
            ValvaRiaMergerTranslations.DeletingAllConflictingRowsLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.DeletingAllConflictingRowsLog)}", "More than one undeleted object has a different type, cannot determine correct object type.Table {0} deleting all objects with key {1})");
            ValvaRiaMergerTranslations.SingletonMergeStrategyLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, "SingletonMergeRemoveExcessRowsTxt", "{0} for {1}");
            // Four placeholders. With values A, T, U and O the default reads "A merge strategy for
            // table T unique columns U order columns O".
            ValvaRiaMergerTranslations.SingletonMergeStrategyDetailsLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, "SingletonMergeStrategyDetailsLogTxt", "{0} merge strategy for table {1} unique columns {2} order columns {3}");
            ValvaRiaMergerTranslations.SingletonMergeRemoveExcessRows = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.SingletonMergeRemoveExcessRows)}", "Removing excess rows");
            // Same two-placeholder shape as the details form on the next line, which adds the
            // ordering values in {2} and {3}.
            ValvaRiaMergerTranslations.OrderColumnMergeStrategyLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.OrderColumnMergeStrategyLog)}", "{0} for table {1}");
            ValvaRiaMergerTranslations.OrderColumnMergeStrategyDetailsLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.OrderColumnMergeStrategyDetailsLog)}", "{0} for table {1} ordering {2} - {3}");
            // This line and the next five set plain display names for each template and catalog
            // kind, with no placeholders.
            ValvaRiaMergerTranslations.SectionTemplate = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.SectionTemplate)}", "Section template");
            ValvaRiaMergerTranslations.SectionCatalog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.SectionCatalog)}", "Section catalog");
            ValvaRiaMergerTranslations.LateralTemplate = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.LateralTemplate)}", "Lateral template");
            ValvaRiaMergerTranslations.LateralCatalog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.LateralCatalog)}", "Lateral catalog");
            ValvaRiaMergerTranslations.NodeTemplate = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.NodeTemplate)}", "Node template");
            ValvaRiaMergerTranslations.NodeCatalog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.NodeCatalog)}", "Node catalog");
            ValvaRiaMergerTranslations.ValidationConflictMergeStrategyLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.ValidationConflictMergeStrategyLog)}", "Performing {0}");
            // With the values X and T1 this default reads "Performing X for conflicts in tables
            // T1"; the line above is the short form without the tables.
            ValvaRiaMergerTranslations.ValidationConflictMergeStrategyDetailsLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaMergerTranslations.ValidationConflictMergeStrategyDetailsLog)}", "Performing {0} for conflicts in tables {1}");
        }

        /// <summary>
        /// Writes the text fields of ValvaRiaProjectTranslations: DbContext and database creation
        /// logs, integrity and constraint messages, SQLite error texts and temporary database
        /// messages. Each statement stands alone, as in the merger method above.
        /// </summary>
        public static void ApplyVxProjectBaseTranslations()
        {
            // User and Meta databases each get a DbContext message and a creation message, across
            // this line and the next three.
            ValvaRiaProjectTranslations.CreatingDbContextLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaProjectTranslations.CreatingDbContextLog)}", "Creating DbContext for User dbs");
            ValvaRiaProjectTranslations.CreatingUserDbLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaProjectTranslations.CreatingUserDbLog)}", "Creating User db");
            ValvaRiaProjectTranslations.CreatingDbContextMetaLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaProjectTranslations.CreatingDbContextMetaLog)}", "Creating DbContext for Meta db");
            ValvaRiaProjectTranslations.CreatingMetaDbLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaProjectTranslations.CreatingMetaDbLog)}", "Creating Meta db");
            // The default ends with a newline, so any text written after it starts on the next
            // line unless a translation drops that break.
            ValvaRiaProjectTranslations.BrokenConstraintsMessage = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaProjectTranslations.BrokenConstraintsMessage)}", "Broken constraints found:\n");
            ValvaRiaProjectTranslations.IntegrityFailedMessage = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaProjectTranslations.IntegrityFailedMessage)}", "Integrity check Failed");
            // The default ends with ": " after the placeholder, so text placed after it follows on
            // the same line.
            ValvaRiaProjectTranslations.DatabaseNameMessage = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaProjectTranslations.DatabaseNameMessage)}", "{0} database: ");
            // This line and the next two have defaults that end in a colon with no placeholder, so
            // any detail is added outside the format text.
            ValvaRiaProjectTranslations.FailGetTemplateLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaProjectTranslations.FailGetTemplateLog)}", "Failed to get template id:");
            ValvaRiaProjectTranslations.FailGetSchemaVersionLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaProjectTranslations.FailGetSchemaVersionLog)}", "Failed to get schema version:");
            ValvaRiaProjectTranslations.FailGetProjectPathLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(ValvaRiaProjectTranslations.FailGetProjectPathLog)}", "Failed to get project path:");
            // The last line of the default holds three placeholders in one row; a translation must
            // keep all three to show the same values.
            ValvaRiaProjectTranslations.CheckReturnCodeFailedMessage = TORLATIX.Core.Translation.Txt( CLASS_NAME,
                                                                                        $"{nameof(ValvaRiaProjectTranslations.CheckReturnCodeFailedMessage)}",
                                                                                        "SQLite statement failed on check.\n" +
                                                                                        "Please contact support to fix database.\n" +
                                                                                        "{0} code: {1} {2}");
            // One placeholder, filled with a type, follows an embedded "\n" break in the default.
            ValvaRiaProjectTranslations.BindParameterFailedMessage = TORLATIX.Core.Translation.Txt(  CLASS_NAME,
                                                                                        $"{nameof(ValvaRiaProjectTranslations.BindParameterFailedMessage)}",
                                                                                        "Error while trying to bind parameter to SQLite statment.\nCannot map object of type {0}");
            // The next assignment has the same one-placeholder form and differs only by the
            // "Error" prefix.
            ValvaRiaProjectTranslations.RemovingTemporaryDB = TORLATIX.Core.Translation.Txt( CLASS_NAME,
                                                                                        $"{nameof(ValvaRiaProjectTranslations.RemovingTemporaryDB)}",
                                                                                        "Removing temporary databse: {0}");
            ValvaRiaProjectTranslations.RemovingTemporaryDBError = TORLATIX.Core.Translation.Txt( CLASS_NAME,
                                                                                        $"{nameof(ValvaRiaProjectTranslations.RemovingTemporaryDBError)}",
                                                                                        "Error removing temporary databse: {0}");
        }

        /// <summary>
        /// Sets the single text field exposed by the SQLite project provider. The field is reached
        /// through its fully qualified type name instead of a using directive.
        /// </summary>
        public static void ApplyVxSqLiteTranslations()
        {
            Valvaria.Project.VxSqLite.VxSqliteProjectProvider.CanOnlyDeleteLocalDB = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(Valvaria.Project.VxSqLite.VxSqliteProjectProvider.CanOnlyDeleteLocalDB)}", "Only local Sqlite database can be deleted");
        }

        public static void ApplyLoggerTranslations()
        {
            // The default is lowercase "done", unlike the capitalized stage label DoneText set in
            // the merger method; the two have separate keys.
            Valvaria.Merger.Logging.ElapsedLogger.DoneTranslation = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(Valvaria.Merger.Logging.ElapsedLogger.DoneTranslation)}", "done");
            // The default ends after "at" with no placeholder, so whatever follows it is added
            // outside this text.
            Valvaria.Merger.Logging.Logger.ExceptionLog = TORLATIX.Core.Translation.Txt(CLASS_NAME, $"{nameof(Valvaria.Merger.Logging.Logger.ExceptionLog)}", "Exception ocurred at");
        }

    }


}
