/*
 * Supplies localized interface strings for a map screen and a media bucket screen as static
 * read-only properties. Each property passes a fixed scope string, a lookup key, an English
 * default text and the current language id from Helpers.LanguageHelper.CurrentLangId to
 * TORLATIX.Core.Translation, through either its Txt or its Tip method. The properties are
 * expression-bodied, so every read makes a fresh call with whatever language id is current at that
 * moment, and a language change shows up on the next read without any reset. The two classes keep
 * no state beyond their scope constants.
 */
using TORLATIX.Licensing.WebModels;

namespace Web.Translations
{
    /// <summary>
    /// Groups the texts for the map: layer names, legend captions, settings buttons, tile source
    /// names, synchronization modes, rehabilitation labels, projection warnings and cluster names.
    /// Nothing is cached, so each property read is a separate translation call.
    /// </summary>
    public static class MapTranslationsTranslations
    {
        /// <summary>
        /// Scope string passed as the first argument of every lookup in this class, together with
        /// the key. It is a literal and does not follow this file's namespace, so editing it or the
        /// namespace changes the value handed to Translation independently of the other.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.MapTranslationsTranslations";

        /// <summary>
        /// The call pattern is scope, key, default text, language id; the key string, not the
        /// property name, is what reaches Translation, so renaming a property leaves its lookup
        /// unchanged.
        /// </summary>
        public static string CloseButtonTip => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CloseButtonTip", "Close", Helpers.LanguageHelper.CurrentLangId);
        public static string Title => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Title", "Map", Helpers.LanguageHelper.CurrentLangId);

        /// <summary>
        /// Layer captions for the map's layer switcher; the node and connection entries default to
        /// singular words while the matching legend entries below default to plural ones.
        /// </summary>
        public static string LayerSections => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LayerSections", "Sections", Helpers.LanguageHelper.CurrentLangId);
        public static string LayerLaterals => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LayerLaterals", "Laterals", Helpers.LanguageHelper.CurrentLangId);
        public static string LayerStructural => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LayerStructural", "Structural", Helpers.LanguageHelper.CurrentLangId);
        public static string LayerService => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LayerService", "Service", Helpers.LanguageHelper.CurrentLangId);
        public static string LayerObservations => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LayerObservations", "Observations", Helpers.LanguageHelper.CurrentLangId);
        public static string LayerNodes => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LayerNodes", "Node", Helpers.LanguageHelper.CurrentLangId);
        public static string LayerConnections => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LayerConnections", "Connection", Helpers.LanguageHelper.CurrentLangId);
        public static string LayerGrade => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LayerGrade", "Grade", Helpers.LanguageHelper.CurrentLangId);

        /// <summary>
        /// Both "Not assigned" properties share the same default text but have different keys, so
        /// each can receive its own translation for sections and laterals versus node types.
        /// </summary>
        public static string LegendSectionsLateralsUsageNotAssigned => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LegendSectionsLateralsUsageNotAssigned", "Not assigned", Helpers.LanguageHelper.CurrentLangId);
        public static string LegendNodeTypeNotAssigned => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LegendNodeTypeNotAssigned", "Not assigned", Helpers.LanguageHelper.CurrentLangId);
        public static string LegendSectionsLaterals => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LegendSectionsLaterals", "Sections & Laterals", Helpers.LanguageHelper.CurrentLangId);
        public static string LegendObservationsTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LegendObservationsTitle", "Observations", Helpers.LanguageHelper.CurrentLangId);
        /// <summary>
        /// LegendNodesTitle and LegendNodes share the default "Nodes" but are separate keys, one
        /// used as a heading and one as an entry.
        /// </summary>
        public static string LegendNodesTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LegendNodesTitle", "Nodes", Helpers.LanguageHelper.CurrentLangId);
        public static string LegendNodes => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LegendNodes", "Nodes", Helpers.LanguageHelper.CurrentLangId);
        public static string LegendConnections => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LegendConnections", "Connections", Helpers.LanguageHelper.CurrentLangId);
        public static string LegendObservations => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LegendObservations", "Construction/Miscellaneous", Helpers.LanguageHelper.CurrentLangId);
        public static string LegendOperational => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LegendOperational", "Operational & Maintenance", Helpers.LanguageHelper.CurrentLangId);
        public static string LegendStructural => TORLATIX.Core.Translation.Txt(CLASS_NAME, "LegendStructural", "Structural", Helpers.LanguageHelper.CurrentLangId);

        /// <summary>
        /// The property name ends in "Visibility" but the key passed is
        /// "CustomizationCleverScanVisible"; the key string is what Translation receives.
        /// </summary>
        public static string CustomizationCleverScanVisibility => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CustomizationCleverScanVisible", "CleverScan", Helpers.LanguageHelper.CurrentLangId);

        /// <summary>
        /// Button captions for the settings area, fetched through Txt like the entries above.
        /// </summary>
        public static string SettingsSearchButton => TORLATIX.Core.Translation.Txt(CLASS_NAME, "SettingsSearchButton", "Search", Helpers.LanguageHelper.CurrentLangId);
        public static string SettingsSaveButton => TORLATIX.Core.Translation.Txt(CLASS_NAME, "SettingsSaveButton", "Save", Helpers.LanguageHelper.CurrentLangId);
        public static string SettingsCancelButton => TORLATIX.Core.Translation.Txt(CLASS_NAME, "SettingsCancelButton", "Cancel", Helpers.LanguageHelper.CurrentLangId);

        /// <summary>
        /// From here on, most properties call Translation.Tip instead of Txt; SettingsCustomizeMap
        /// below goes back to Txt, so check which method an entry uses before moving or copying it.
        /// </summary>
        public static string SettingsOpenDifferentWindow => TORLATIX.Core.Translation.Tip(CLASS_NAME, "SettingsOpenDifferentWindow", "Open in separate window", Helpers.LanguageHelper.CurrentLangId);
        public static string SettingsMapInfo => TORLATIX.Core.Translation.Tip(CLASS_NAME, "SettingsMapInfo", "Show map info", Helpers.LanguageHelper.CurrentLangId);
        public static string SettingsCustomizeMap => TORLATIX.Core.Translation.Txt(CLASS_NAME, "SettingsCustomizeMap", "Customize map", Helpers.LanguageHelper.CurrentLangId);
        
        /// <summary>
        /// Captions for the selectable background tile sources and the tile picker itself.
        /// </summary>
        public static string MapTileOsm => TORLATIX.Core.Translation.Tip(CLASS_NAME, "MapTileOsm", "Open Street Map View", Helpers.LanguageHelper.CurrentLangId);
        public static string MapTileRoadHere => TORLATIX.Core.Translation.Tip(CLASS_NAME, "MapTileRoadHere", "Here Road View", Helpers.LanguageHelper.CurrentLangId);
        public static string MapTileSatelliteHere => TORLATIX.Core.Translation.Tip(CLASS_NAME, "MapTileSatelliteHere", "Here Satellite View", Helpers.LanguageHelper.CurrentLangId);
        public static string MapTileSatelliteWithLabelsHere => TORLATIX.Core.Translation.Tip(CLASS_NAME, "MapTileSatelliteWithLabelsHere", "Here Satellite View with labels", Helpers.LanguageHelper.CurrentLangId);
        public static string MapView => TORLATIX.Core.Translation.Tip(CLASS_NAME, "MapView", "Map view", Helpers.LanguageHelper.CurrentLangId);
        
        /// <summary>
        /// Label for the object synchronization setting followed by its three choices: none, select
        /// only, or zoom and select.
        /// </summary>
        public static string SynchronizeObjects => TORLATIX.Core.Translation.Tip(CLASS_NAME, "SynchronizeObjects", "Synchronize objects", Helpers.LanguageHelper.CurrentLangId);
        public static string SynchronizeObjectsNone => TORLATIX.Core.Translation.Tip(CLASS_NAME, "SynchronizeObjectsNone", "None", Helpers.LanguageHelper.CurrentLangId);
        public static string SynchronizeObjectsSelect => TORLATIX.Core.Translation.Tip(CLASS_NAME, "SynchronizeObjectsSelect", "Select", Helpers.LanguageHelper.CurrentLangId);
        public static string SynchronizeObjectsZoom => TORLATIX.Core.Translation.Tip(CLASS_NAME, "SynchronizeObjectsZoom", "Zoom & Select", Helpers.LanguageHelper.CurrentLangId);

        /// <summary>
        /// Labels for rehabilitation variants and the point and line repair groups shown on the
        /// map.
        /// </summary>
        public static string RehabVariant => TORLATIX.Core.Translation.Tip(CLASS_NAME, "RehabVariant", "Variant", Helpers.LanguageHelper.CurrentLangId);
        public static string RehabPointRepairs => TORLATIX.Core.Translation.Tip(CLASS_NAME, "RehabPointRepairs", "Point Repairs", Helpers.LanguageHelper.CurrentLangId);
        public static string RehabLineRepairs => TORLATIX.Core.Translation.Tip(CLASS_NAME, "RehabLineRepairs", "Line Repairs", Helpers.LanguageHelper.CurrentLangId);

        /// <summary>
        /// Tooltips for the layer and legend panel and the filters panel toggle.
        /// </summary>
        public static string LayersAndLegend => TORLATIX.Core.Translation.Tip(CLASS_NAME, "LayersAndLegend", "Layers and Legend", Helpers.LanguageHelper.CurrentLangId);
        public static string ShowLegend => TORLATIX.Core.Translation.Tip(CLASS_NAME, "ShowLegend", "Show legend", Helpers.LanguageHelper.CurrentLangId);
        public static string ShowFiltersPanel => TORLATIX.Core.Translation.Tip(CLASS_NAME, "ShowFiltersPanel", "Show filters panel", Helpers.LanguageHelper.CurrentLangId);

        public static string SearchAddress => TORLATIX.Core.Translation.Tip(CLASS_NAME, "SearchAddress", "Search address", Helpers.LanguageHelper.CurrentLangId);

        /// <summary>
        /// Two warnings for a project without a projection; their default texts name EPSG:3857 and
        /// EPSG:27700 as the fallback, and the choice between the two properties is made by the
        /// caller, not here.
        /// </summary>
        public static string NoProjection => TORLATIX.Core.Translation.Tip(CLASS_NAME, "NoProjection", "Project projection has not been specified. Using EPSG:3857 instead.", Helpers.LanguageHelper.CurrentLangId);
        public static string NoProjectionUK => TORLATIX.Core.Translation.Tip(CLASS_NAME, "NoProjectionUK", "Project projection has not been specified. Using EPSG:27700 instead.", Helpers.LanguageHelper.CurrentLangId);

        /// <summary>
        /// Captions for grouped map markers, one for sections and one for nodes.
        /// </summary>
        public static string SectionCluster => TORLATIX.Core.Translation.Tip(CLASS_NAME, "SectionCluster", "Section cluster", Helpers.LanguageHelper.CurrentLangId);
        public static string NodeCluster => TORLATIX.Core.Translation.Tip(CLASS_NAME, "NodeCluster", "Node cluster", Helpers.LanguageHelper.CurrentLangId);
    }

    /// <summary>
    /// Groups the texts for the media bucket screen: filters, upload and delete prompts, background
    /// upload status, creating inspections from videos, sort orders, renaming and error messages.
    /// All of its properties use Txt.
    /// </summary>
    public static class MediaBucketTranslations
    {
        /// <summary>
        /// Scope string for every lookup in this class; it differs from the map class only in the
        /// final segment, which keeps the two classes' keys apart even where a key such as "Title"
        /// could repeat.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Web.Business.Translations.MediaBucketTranslations";

        public static string All => TORLATIX.Core.Translation.Txt(CLASS_NAME, "All", "All", Helpers.LanguageHelper.CurrentLangId);
        public static string Videos => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Videos", "Videos", Helpers.LanguageHelper.CurrentLangId);
        public static string Photos => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Photos", "Photos", Helpers.LanguageHelper.CurrentLangId);
        public static string UploadFiles => TORLATIX.Core.Translation.Txt(CLASS_NAME, "UploadFiles", "Upload files", Helpers.LanguageHelper.CurrentLangId);
        public static string FilesInProject => TORLATIX.Core.Translation.Txt(CLASS_NAME, "FilesInProject", "Files in project", Helpers.LanguageHelper.CurrentLangId);
        /// <summary>
        /// Confirmation prompt shown before deleting; the list of files itself is not part of this
        /// text.
        /// </summary>
        public static string DeleteFilesConfirmation => TORLATIX.Core.Translation.Txt(CLASS_NAME, "DeleteFilesConfirmation", "Do you really want to delete following files?", Helpers.LanguageHelper.CurrentLangId);
        public static string AddToProject => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AddToProject", "Add to project", Helpers.LanguageHelper.CurrentLangId);
        public static string ImportDropFilesHere => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ImportDropFilesHere", "Drop files here or click to select files for upload", Helpers.LanguageHelper.CurrentLangId);
        public static string AddAllFilesToProjectConfirmation => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AddAllFilesToProjectConfirmation", "Add all items from Media Bucket to project", Helpers.LanguageHelper.CurrentLangId);
        public static string FileAlreadyExists => TORLATIX.Core.Translation.Txt(CLASS_NAME, "FileAlreadyExists", "File already exists in media bucket", Helpers.LanguageHelper.CurrentLangId);
        /// <summary>
        /// Header and prompt for uploads running in the background; the prompt's default text says
        /// leaving the project cancels the upload.
        /// </summary>
        public static string BackgroundUploadInProgressHeader => TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackgroundUploadInProgressHeader", "Upload in progress...", Helpers.LanguageHelper.CurrentLangId);
        public static string BackgroundUploadCancelConfirmation => TORLATIX.Core.Translation.Txt(CLASS_NAME, "BackgroundUploadCancelConfirmation", "There are some files uploading to Media Bucket in background, if you leave project upload will be cancelled. Leave project anyway?", Helpers.LanguageHelper.CurrentLangId);
        public static string Uploading => TORLATIX.Core.Translation.Txt(CLASS_NAME, "Uploading", "Uploading", Helpers.LanguageHelper.CurrentLangId);
        public static string UploadCompleted => TORLATIX.Core.Translation.Txt(CLASS_NAME, "UploadCompleted", "Upload completed", Helpers.LanguageHelper.CurrentLangId);
        /// <summary>
        /// The default text ends with a trailing space, which is passed on as part of the default.
        /// </summary>
        public static string AttachToObservation => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AttachToObservation", "Attach to observation ", Helpers.LanguageHelper.CurrentLangId);
        public static string CreateInspectionsFromVideos => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CreateInspectionsFromVideos", "Create inspections from videos", Helpers.LanguageHelper.CurrentLangId);
        public static string CreateInspectionsTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CreateInspectionsTitle", "Create inspections", Helpers.LanguageHelper.CurrentLangId);
        /// <summary>
        /// Captions for the three sort orders of the media list.
        /// </summary>
        public static string AlphabeticalOrder => TORLATIX.Core.Translation.Txt(CLASS_NAME, "AlphabeticalOrder", "Alphabetical", Helpers.LanguageHelper.CurrentLangId);
        public static string ChronologicalOrderNewFirst => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ChronologicalOrderNewFirst", "Chronological (newest first)", Helpers.LanguageHelper.CurrentLangId);
        public static string ChronologicalOrderOldFirst => TORLATIX.Core.Translation.Txt(CLASS_NAME, "ChronologicalOrderOldFirst", "Chronological (oldest first)", Helpers.LanguageHelper.CurrentLangId);
        public static string SewerElementCreationOrder => TORLATIX.Core.Translation.Txt(CLASS_NAME, "SewerElementCreationOrder", "Order", Helpers.LanguageHelper.CurrentLangId);
        public static string SewerElementCreationOrderTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "SewerElementCreationOrderTitle", "Sewer element creation order", Helpers.LanguageHelper.CurrentLangId);
        public static string SelectSewerElementType => TORLATIX.Core.Translation.Txt(CLASS_NAME, "SelectSewerElementType", "Sewer elements", Helpers.LanguageHelper.CurrentLangId);
        public static string RunCreateInspectionsButton => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RunCreateInspectionsButton", "Create", Helpers.LanguageHelper.CurrentLangId);
        /// <summary>
        /// Property name uses "Inspections" but the key passed is "CreateInspectionOngoing";
        /// translations must be stored under that key string.
        /// </summary>
        public static string CreateInspectionsOngoing => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CreateInspectionOngoing", "Creation of inspections from media bucket is ongoing. Please wait until the process finishes.", Helpers.LanguageHelper.CurrentLangId);
        public static string CreatingObservationsFailed => TORLATIX.Core.Translation.Txt(CLASS_NAME, "CreatingObservationsFailed", "Failed to create observations from videos", Helpers.LanguageHelper.CurrentLangId);
        public static string SelectAllVideos => TORLATIX.Core.Translation.Txt(CLASS_NAME, "SelectAllVideos", "Select all videos", Helpers.LanguageHelper.CurrentLangId);
        public static string SelectAllPhotos => TORLATIX.Core.Translation.Txt(CLASS_NAME, "SelectAllPhotos", "Select all photos", Helpers.LanguageHelper.CurrentLangId);
        /// <summary>
        /// The default text contains the token "[fileName]", which this property returns unfilled;
        /// any substitution of the actual name has to be done by the code that reads it.
        /// </summary>
        public static string RenameFileTitle => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RenameFileTitle", "Rename file [fileName]", Helpers.LanguageHelper.CurrentLangId);
        public static string RenameFileLabel => TORLATIX.Core.Translation.Txt(CLASS_NAME, "RenameFileLabel", "New name", Helpers.LanguageHelper.CurrentLangId);
        public static string InvalidFileName => TORLATIX.Core.Translation.Txt(CLASS_NAME, "InvalidFileName", "Invalid media name", Helpers.LanguageHelper.CurrentLangId);
        /// <summary>
        /// Message text for the case where a file is still being processed; the property only
        /// returns the string and throws nothing.
        /// </summary>
        public static string FileProcessingIsOngoingException => TORLATIX.Core.Translation.Txt(CLASS_NAME, "FileProcessingIsOngoingException", "Processing is ongoing. Try again later.", Helpers.LanguageHelper.CurrentLangId);
    }
}
