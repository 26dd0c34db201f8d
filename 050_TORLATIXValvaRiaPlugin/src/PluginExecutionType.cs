/*
 * Names each point at which the program runs a plug-in and gives each hook a number that callers
 * and plug-ins pass between them; the later names are aliases that reuse those numbers, so two
 * names with one value are the same hook at run time.
 */
namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// Because aliases share values, a switch can hold a case for only one name per value, and
    /// ToString on such a value may return any of the names that share it, so compare values rather
    /// than names. Integers cast in from outside are not checked: 23 or 30 cast without error, and
    /// Enum.IsDefined reports false for them.
    /// </summary>
    public enum PluginExecutionType
    {
        /// <summary>
        /// NONE is 0, so an enum field or array element that is never assigned reads as NONE.
        /// </summary>
        NONE = 0
        ,OPEN_PROJECT = 1
        ,MANUAL = 2
        ,SAVING_SECTION = 3
        ,SAVING_LATERAL_FROM_OBS = 4
        ,PRINTING_JAPAN_REPORT = 5
        ,NEW_PROJECT_WIZARD = 6
        ,CONVERTER = 7
        ,SETTINGS = 8
        ,DATAENTRY_EXTENDER = 9
        ,SEARCH_AND_REPLACE_FUNCTION = 10
        ,EXTEND_PHOTO_GRID_LIST = 11
        ,EXTEND_PHOTO_GRID_LIST_UPDATE_KEY = 12
        ,REPAIR_OBSERVATIONS_FOR_PACP = 13
        ,EXTEND_PHOTO_REPORT_GENERATOR = 14
        ,EXTEND_PHOTO_REPORT_GENERATOR_UPDATE_KEY = 15
        ,INITIALIZE_MAIN_MENU = 16
        ,INITIALIZE_SECTION_NODE_VIEW = 17
        ,PROJECT_MEDIA_FILES_RENAMING = 18
        ,DANDAS_AUTO_CREATE_LATERALS = 19
        ,BERN_IMPORT = 20
        ,AUTO_CREATE_CONNECTIONS = 21
        ,OBSERVATION_ENTRY_EXTENDER = 22
        ,EXTRACT_CONNECTION_NODE_FROM_CONNECTOR = 24

        ,MQ_INITREQUEST = 50
        ,MQ_SELECTREQUEST = 51

        // The names the program's callers and the plug-ins use for the hooks above.
        ,OnProjectOpen = OPEN_PROJECT
        ,MiscTools = MANUAL
        ,MISCTOOL_EXECUTION = MANUAL
        ,TransferForm = MANUAL
        ,SaveSection = SAVING_SECTION
        ,UserAfterSaving = SAVING_SECTION
        ,RunAfterSectionDataSaved = SAVING_SECTION
        ,OnSaveSectionInspectionData = SAVING_LATERAL_FROM_OBS
        ,RunBeforeLateralsDataSaved = SAVING_LATERAL_FROM_OBS
        ,ReportsAdded = PRINTING_JAPAN_REPORT
        ,RunAfterLateralsDataSaved = PRINTING_JAPAN_REPORT
        ,NewProject = NEW_PROJECT_WIZARD
        ,NewProjectInitialization = NEW_PROJECT_WIZARD
        ,ConverterPostProcessing = CONVERTER
        ,AfterDataInput = CONVERTER
        ,RunBeforeSettingControlLoaded = SETTINGS
        ,TemplateViewBuilt = DATAENTRY_EXTENDER
        ,RELOAD_TEMPLATE_DATA_VIEW = DATAENTRY_EXTENDER
        ,InDataGrid = EXTEND_PHOTO_GRID_LIST
        ,GRID_WITH_PICTURES_EXTEND = EXTEND_PHOTO_GRID_LIST
        ,RowDataBinding = EXTEND_PHOTO_GRID_LIST_UPDATE_KEY
        ,LOAD_ROW = EXTEND_PHOTO_GRID_LIST_UPDATE_KEY
        ,AofterSuccessfullInspectionConversion = REPAIR_OBSERVATIONS_FOR_PACP
        ,ReportGeneratorPopulateFields = EXTEND_PHOTO_REPORT_GENERATOR
        ,REPORT_GENERATOR_GRID_EXTEND = EXTEND_PHOTO_REPORT_GENERATOR
        ,REPORTEXPORT = EXTEND_PHOTO_REPORT_GENERATOR_UPDATE_KEY
        ,REPORT_GENERATOR_DATATABLE_EXTEND = EXTEND_PHOTO_REPORT_GENERATOR_UPDATE_KEY
        ,InitializeMainMenu = INITIALIZE_MAIN_MENU
        ,NodeAndSectionPageMqInitRequest = MQ_INITREQUEST
        ,NodeAndSectionPageMqSelect = MQ_SELECTREQUEST
        // Hooks a plug-in answers that the program does not raise.
        ,RunAfterSectionDataSavedOnDisk = 25
        ,RunBeforeImageSavedOnDisk = 26
    }
}
