/*
 * Holds the merger's user-facing and log text as public static string fields, read by name, such
 * as the validators' error messages. Fields that contain {0}, {1} and similar are composite format
 * templates that need string.Format-style filling, while the rest are used as they are. The fields
 * are not readonly, so assigning one anywhere changes the text that every later reader sees.
 */
namespace Valvaria.Merger.Shared;

public static class ValvaRiaMergerTranslations
{
    /// <summary>
    /// Log templates for the overall run; each takes at most one argument.
    /// UpdatingProjectPropertiesLog has the same wording as UpdatingPropertiesText, but they are
    /// separate fields, so editing one leaves the other as it is.
    /// </summary>
    public static string UpdatingProjectPropertiesLog = "Updating project properties";
    public static string LoadMergeSaveTookLog = "Load & Merge & Save took: {0}";
    public static string ProjectsToMergeLog = "Projects to merge: {0}";
    public static string MergerTargetModeLog = "Merger target mode: {0}";
    public static string ProjectToCreateLog = "Project to create: {0}";
    public static string UpdateMergeresultLog = "Project {0} will be updated with merge result";

    /// <summary>
    /// Progress step texts. Only RemovingDuplicatesStrategyText has a placeholder, so it alone
    /// needs formatting; with "X" it reads "Removing duplicates - X".
    /// </summary>
    public static string MergingStartedText = "Merging has started";
    public static string ValidatingProjectsText = "Validating the projects";
    public static string CreatingTempStructureText = "Creating a temporary structure";
    public static string CopyingDataSourceText = "Copying data from source projects";
    public static string CopyingDataTargetText = "Copying data from target project";
    public static string RemovingDuplicatesText = "Removing duplicates";
    public static string RemovingDuplicatesStrategyText = "Removing duplicates - {0}";
    public static string CreatingProjectText = "Creating the final project";
    public static string CopyingDataFinalText = "Copying data to the final project";
    public static string UpdatingPropertiesText = "Updating project properties";
    public static string PerformingPostMergingText = "Performing post merging actions";
    public static string RemovingTempDataText = "Removing temporary data";
    public static string DoneText = "Done";

    /// <summary>
    /// Path and media messages. ProjectPathIncorrectLog and PathSameAsSourceLog each need two
    /// arguments, with the first path in {0} and the other in {1}, and CopyingMediaFiles puts its
    /// two paths in single quotes.
    /// </summary>
    public static string TargetPathNotCorrectLog = "Target path is not correct, copying cancelled";
    public static string ProjectPathIncorrectLog = "Project path {0} is not correct or does not exist, copying from {1} cancelled";
    public static string PathSameAsSourceLog = "Target path {0} is the same as the source path {1} omitted";
    public static string CopyingMediaFiles = "Copying media files from '{0}' to '{1}'";
    public static string RemovingMediaLog = "Removing unused media files";

    /// <summary>
    /// Generic one-argument templates; "{0} omitted" with "NODE" gives "NODE omitted".
    /// </summary>
    public static string RemovingLog = "Removing {0}";
    public static string OmittedLog = "{0} omitted";
    public static string CopyingLog = "Copying {0}";

    /// <summary>
    /// Strategy log templates. Formatting throws FormatException when it gets fewer arguments than
    /// the highest placeholder index plus one, so the Details variants with {2} need three.
    /// ResolvingDuplicatesLog repeats {0}: with "NODE" and "Key" it reads "Resolving NODE
    /// duplicates [add only] [NODE] [Key]". Several fields share text, such as CopyingTableFromLog
    /// and DuplicatedTargetCopyingTableFromyLog, yet each can change independently.
    /// </summary>
    public static string ResolvingUniqueIndexLog = "Resolving unique index {0}";
    public static string RemovingUniqueIndexLog = "Removing {0} table unique index {1} duplicates";
    public static string QueryHelperUpdatingChildrenLog = "Updating children {0} table duplicates";
    public static string ResolvingPotentialConflictLog = "Resolving potential conflict {0}";
    public static string ResolvinglConflictLog = "Resolving conflict [differential tolerance] - merging changes from {0} to {1}";
    public static string DifferentialToleranceMergeStrategyLog = "{0} for {1}";
    public static string DifferentialToleranceMergeStrategyDetailsLog = "{0} for {1} {2}";
    public static string TableEmptyLog = "{0} table from {1} is empty";
    public static string CopyingTableFromLog = "Copying {0} table from {1}";
    public static string ClearingDatabaseLog = "Clearing {0} database";
    public static string DuplicatedTargetCopyingTableFromyLog = "Copying {0} table from {1}";
    public static string SmartTableEmptyLog = "{0} table from {1} is empty";
    public static string CopyingSourceLog = "Copying source projects {0} table from {1}";
    public static string PerformingUpdatesLog = "Performing updates of {0} table from {1}";
    public static string AddOnlyMergeLog = "{0} for {1}";
    public static string AddOnlyMergeDetailsLog = "{0} for {1}";
    public static string ResolvingDuplicatesLog = "Resolving {0} duplicates [add only] [{0}] [{1}]";
    public static string FindingAndMergingDuplicatesLog = "Finding and merging duplicates";
    public static string ChildrenDependMergeStrategyLog = "{0} for {1}";
    public static string ChildrenDependMergeStrategyDetailsLog = "{0} for {1}";
    public static string ChildrenResolvingPotentialConflictLog = "Resolving potential conflict {0}";
    public static string MergingIntoLog = "Merging {0} into {1}";
    public static string RemovingNoChildrenRows = "Removing rows with no children";
    public static string NoRowsNoChildrenLog = "No rows with no children";
    public static string DefaultMergeStrategyyLog = "Performing {0} for all tables";
    public static string ResolvingPrimaryKeyLog = "Resolving primary key {0}";
    public static string RemovingPrimaryKeyDuplicatesLog = "Removing {0} table primary key duplicates";
    public static string RemovingTableDuplicatesLog = "Removing {0} table duplicates";
    public static string UpdateTableDuplicatesLog = "Updating children {0} {1} table duplicates";
    public static string DifferentialMergeStrategyLog = "{0} for {1}";
    public static string DifferentialMergeStrategyDetailsLog = "{0} for {1} {2}";
    public static string ResolvingDuplicatesDifferentialLog = "Resolving {0} duplicates [differential] {1}";
    public static string ValidationLog = "{0} validation";

    /// <summary>
    /// Validation error messages. The validators in this code assign the SectionNodeType and
    /// SectionReference messages to ValidationResultData.Message without formatting, so any
    /// placeholder added to them would show literally. The SectionNodeKey messages carry {0} for a
    /// project and need formatting.
    /// </summary>
    public static string ProjectSystemCoordinateValidatorErrorMessage = "The projects selected for merging do not have the same ValvaRia Map projection system defined";
    public static string ProjectTemplateValidatorErrorMessage = "The projects selected for merge has different combination of templates and catalogs";
    public static string ProjectVersionValidatorErrorMessage = "The projects selected for merge have outdated versions";
    public static string SectionNodeInspectionReferenceValidatorSectionErrorMessage =
            "There are sections/laterals that have inspections with the same internal key, but they are linked to sections/laterals with different IDs";
    public static string SectionNodeInspectionReferenceValidatorNodeErrorMessage =
        "There are nodes that have inspections with the same internal key, but they are linked to nodes with different IDs";
    public static string SectionNodeKeyValidatorSectionErrorMessage = "Project {0} has duplicate sections/laterals";
    public static string SectionNodeKeyValidatorNodeErrorMessage = "Project {0} has duplicate nodes";
    public static string SectionNodeTypeValidatorSectionErrorMessage = "There are sections/laterals in more than 1 project, but their type (i.e section or lateral) does not match";
    public static string SectionNodeTypeValidatorNodeErrorMessage = "There are nodes in more than 1 project, but their type (i.e node or connector) does not match";
    public static string SectionReferenceValidatorErrorMessage = "Projects have the pipes where the upstream and downstream node keys do not match";

    /// <summary>
    /// Plain labels for the section, lateral and node template and catalog kinds, with no
    /// placeholders.
    /// </summary>
    public static string SectionTemplate = "Section template";
    public static string SectionCatalog = "Section catalog";
    public static string LateralTemplate = "Lateral template";
    public static string LateralCatalog = "Lateral catalog";
    public static string NodeTemplate = "Node template";
    public static string NodeCatalog = "Node catalog";

    /// <summary>
    /// The embedded \n sequences split this message into four lines wherever it is shown as plain
    /// text.
    /// </summary>
    public static string DatabaseIntegrityLostMessage = "Merging completed successfully however, database integrity is lost.\nYou can still use this project in ValvaRia VX, however application can throw error on some action.\nThe project needs to be repaired before uploading to ValvaRia Web.\nPlease contact support to fix database.\n";

    /// <summary>
    /// Progress texts for template and catalog updates, one per kind plus one for the project
    /// default, none of them formatted.
    /// </summary>
    public static string TemplateUpdaterUpdatingJobCatalogsAndTemplates = "Updating job catalogs and templates";
    public static string TemplateUpdaterUpdatingNodeCatalogsAndTemplates = "Updating nodes catalogs and templates";
    public static string TemplateUpdaterUpdatingSectionCatalogsAndTemplates = "Updating sections catalogs and templates";
    public static string TemplateUpdaterUpdatingLateralCatalogsAndTemplates = "Updating laterals catalogs and templates";
    public static string TemplateUpdaterUpdatingProjectDefaultTemplate = "Updating project default template";

    /// <summary>
    /// TypeConflictMergeStrategyDetailsLog needs four arguments; the two row messages take the
    /// table in {0} and a primary key or object key in {1}.
    /// </summary>
    public static string TypeConflictMergeStrategyLog = "{0} for {1}";
    public static string TypeConflictMergeStrategyDetailsLog = "{0} for {1} {2} {3}";
    public static string DeletingTypeConflictingRowLog = "Removing type conflicting row table: {0} primary key: {1}";
    public static string DeletingAllConflictingRowsLog = "More than one undeleted object has a different type, cannot determine correct object type.Table {0} deleting all objects with key {1}";

    /// <summary>
    /// SingletonMergeStrategyDetailsLog takes four arguments, filling {1} with the table, {2} with
    /// the unique columns and {3} with the order columns.
    /// </summary>
    public static string SingletonMergeStrategyLog = "{0} for {1}";
    public static string SingletonMergeStrategyDetailsLog = "{0} merge strategy for table {1} unique columns {2} order columns {3}";
    public static string SingletonMergeRemoveExcessRows = "Removing excess rows";

    /// <summary>
    /// The Details variant needs four arguments, with {2} and {3} placed on either side of a
    /// hyphen.
    /// </summary>
    public static string OrderColumnMergeStrategyLog = "{0} for table {1}";
    public static string OrderColumnMergeStrategyDetailsLog = "{0} for table {1} ordering {2} - {3}";

    /// <summary>
    /// Takes the ignored row's primary key as its only argument.
    /// </summary>
    public static string JobInvPosIgnoredFromSourceLog = "Job invoice position with primary key {0} from source ignored. Job position referred, is already invoiced.";

    /// <summary>
    /// Conflict strategy texts: the first two take a strategy in {0}, the Details one also takes
    /// tables in {1}, and the failure message takes an item and a table.
    /// </summary>
    public static string ValidationConflictMergeStrategyLog = "Performing {0}";
    public static string ValidationConflictMergeStrategyDetailsLog = "Performing {0} for conflicts in tables {1}";
    public static string ValidationConflictMergeStrategyConflictResolveFailedLog = "Conflict resolve failed for item {0} in table {1}";

    /// <summary>
    /// Coordinate system templates; the updating message takes the table in {0} and the coordinate
    /// system in {1}.
    /// </summary>
    public static string CoordinateSystemMergeStrategyLog = "{0} for table {1}";

    /// <summary>
    /// Has no placeholder, so it can be logged as it is.
    /// </summary>
    public static string NoProjectDataFoundForMergeProjectsLog = "No project data found for merge projects. Please check the project structure and ensure that the necessary data is present.";
    public static string CoordinateSystemMergeStrategyUpdatingCoordinateSystemLog = "Updating coordinate system: Table {0} Coordinate System {1}";
}
