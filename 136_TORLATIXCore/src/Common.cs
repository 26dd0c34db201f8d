using System;
using System.IO;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Linq;

namespace TORLATIX.Core
{
    #region public delegate

    /// <summary>
    /// Progress callback; the meaning of option is left to the caller and the handler.
    /// </summary>
    public delegate void Core_ShowProgress(object sender, string text,Color foreColor, FontStyle style, int option);

    /// <summary>
    /// Generic dispatch hook; the meaning of type, mode and the parameters is set by each
    /// dispatcher and handler, and the return value depends on the call.
    /// </summary>
    public delegate object Core_OnDispatcher(object sender, string type, int mode, params object[] paramArray);

    /// <summary>
    /// Lets a transfer handler replace a field value in place through the ref argument.
    /// </summary>
    public delegate void Transfer_OnCallBack(object sender, string table, string field, ref object value);

    /// <summary>
    /// Returns true to leave the given code out of a type combo.
    /// </summary>
    public delegate bool TypeCombo_OnExclude(object sender, string code);

    /// <summary>
    /// Factory delegate that builds a T from loose constructor arguments.
    /// </summary>
    public delegate T ObjectActivator<T>(params object[] args);

    public delegate void DataService_OnMessage(object sender, string message, ConsoleColor foreColor, ConsoleColor backColor);

    public delegate void PhotoAssistantMessageEventHandler(object sender, string message, string parameters);

    #endregion

    #region messages

    /// <summary>
    /// This enum contain all the known messages in ValvaRia VX.
    /// </summary>
    public enum Messages
    {
        #region license and meta database

        /// <summary>
        /// Informs about license update. Command Line Parameters: 
        /// os - operating system, 
        /// ver - version tested, 
        /// product - product name, 
        /// url for license check and update.
        /// </summary>
        ValvariaLicenseUpdateChecked = 25,

        /// <summary>
        /// Informs about license update. Command Line Parameters: 
        /// old license, 
        /// new license
        /// </summary>
        ValvariaLincenseUpdateApplied = 26,

        /// <summary>
        /// Informs about license update. Command Line Parameters: 
        /// license, 
        /// url
        /// </summary>
        ValvariaLicenseInstalled = 27,

        /// <summary>
        /// Informs about meta db update. Command Line Parameters: 
        /// verify (0 or 1), 
        /// path,
        /// type -  NORMAL, CLIENT, IPROV, or CATALOG
        /// </summary>
        MetaDBUpdate = 31,

        /// <summary>
        /// The numbers below are exchanged between components, so renumbering a member breaks
        /// senders and receivers that are built separately.
        /// </summary>
        MetaDBHasUpdated = 32,
        LicenseReadyForUpdate = 33,
        LicenseUpdated = 34,

        #endregion

        #region project opening

        /// <summary>
        /// This reset the data statistics from zero to current values.
        /// </summary>
        OpenProject = 7,

        /// <summary>
        /// Extended version, changes path to OriginalPath, CurentPath, OriginalVersion, CurentVersion
        /// </summary>
        OpenProjectEx = 20,

        #endregion

        #region core notifications

        /// <summary>
        /// Informs about language change in core.
        /// Command Line Parameters: None
        /// </summary>
        LanguageChanged = 1,

        /// <summary>
        /// This notify all plugins that the current active project is just open.
        /// </summary>
        ProjectOpen = 3,

        /// <summary>
        /// This notify all plugins about the current project  closed.
        /// </summary>
        ProjectClosed = 5,

        
        #endregion

        #region application notifications

        /// <summary>
        /// Informs that customer login him self.
        /// Command Line Parameters: user
        /// User= user name.
        /// </summary>
        UserLoggedIn = 2,

        /// <summary>
        /// Informs that customer templates make modifctions. 
        /// Command Line Parameters: 
        /// No parameters at all
        /// </summary>
        TemplateModified = 4,

        /// <summary>
        /// Informs that customer logged out.
        /// Command Line Parameters: none
        /// </summary>
        UserLoggedOut = 6,

        /// <summary>
        /// Informs that ValvaRia Analyst was loaded.
        /// Command Line Parameters: none
        /// </summary>
        ValvaRiaAnalystOn = 8,

        /// <summary>
        /// Informs that ValvaRia Analyst was unloaded.
        /// Command Line Parameters: none
        /// </summary>
        ValvaRiaAnalystOff = 9,

        /// <summary>
        /// Informs that license is unplugged.
        /// Command Line Parameters: none
        /// </summary>
        LicenseUnplugged = 10,

        /// <summary>
        /// Informs that license is plugged in.
        /// Command Line Parameters: none
        /// </summary>
        LicensePluggedIn = 11,

        /// <summary>
        /// Reserves message number 12; keep the number so it is never reused.
        /// </summary>
        xxxxx = 12,

        /// <summary>
        /// Informs that data entry is ready. As soon as 
        /// Command Line Parameters: none
        /// </summary>
        ApplicationIdle = 15,

        /// <summary>
        /// Informs that data entry is ready, as ithis event is calling 200ms.
        /// Command Line Parameters: none
        /// </summary>
        ApplicationWakeup = 16,

        /// <summary>
        /// Informs that ValvaRia Work Order was loaded.
        /// Command Line Parameters: none
        /// </summary>
        ValvaRiaWorkOrderModuleOn = 17,

        /// <summary>
        /// Informs that ValvaRia Work Order was unloaded.
        /// Command Line Parameters: none
        /// </summary>
        ValvaRiaWorkOrderModuleOff = 18,

        /// <summary>
        /// Enable or disable the the project depended plugings. 
        /// Command Line Parameters: number of the current active tab index
        /// mode - 0 = before, 1= after
        /// </summary>
        BeforeProjectOrDataTabChange = 19,

        /// <summary>
        /// Informs that a trial license has been activated.
        /// </summary>
        ActivateTrialLicense = 21,

        /// <summary>
        /// Informs that a trial license has run out.
        /// </summary>
        DeactivateTrialLicense = 22,

        /// <summary>
        /// Execute a requrested macro. 
        /// Command Line Parameters:
        /// recipient - TORLATIX.ValvaRia
        /// command - TORLATIX.ValvaRia.DataExchange.ExecuteMacro
        /// rule_path - path to project, usually the attachmed
        /// rule_source - short file name to macro or guid to database
        /// </summary>
        ExecuteMacro = 23,

        /// <summary>
        /// Informs that new project  loaded.
        /// </summary>
        ProjectLoaded = 24,

        /// <summary>
        /// Enable or disable the the project depended plugings. 
        /// Command Line Parameters: number of the current active tab index
        /// mode - 0 = before, 1= after
        /// </summary>
        AfterProjectOrDataTabChange = 29,

        /// <summary>
        /// Informs about expiration change of ValvaRia license feature 
        /// </summary>
        ValvariaLicenseFeatureExpirationChanged = 30,

        /// <summary>
        /// fires the event when VX DataEntry object edit enabled
        /// </summary>
        ObjectEditEnabled = 35,

        /// <summary>
        /// fires the event when VX DataEntry object edit disabled
        /// </summary>
        ObjectEditDisabled = 36,

        /// <summary>
        /// notifies that settings were saved
        /// </summary>
        SettingsSaved = 37,

        /// <summary>
        /// notifies that license updater did not check for updates
        /// due to connectivity issue
        /// </summary>
        LicensingServerConnectionProblem = 38,
        #endregion

        #region DataEntry messages

        /// <summary>
        /// The message notifies the receiver that a new business object of an unspecified kind is about to be created.
        /// Often this can be used to do preliminary tasks, e.g. PipeGraph calculation.
        /// </summary>
        BusinessObjectNew = 901,

        /// <summary>
        /// The message notifies the receiver that a business object, or a field of it, was changed.
        /// Command Line Parameters: CLParam0 = User's Customer ID, CLParam1 = PipeObjectType (1=Section, 2=Lateral, 3=Node), CLParam2 = Field, CLParam3 = Value
        /// </summary>
        BusinessObjectChanged = 902,

        /// <summary>
        /// The message notifies the receiver that a business object of an unspecified kind is about to get deleted.
        /// </summary>
        BusinessObjectDeleted = 903,

        /// <summary>
        /// The message notifies the receiver that the currently selected business object has changed.
        /// </summary>
        BusinessObjectCurrentChanged = 904,

        /// <summary>
        /// The message requests the receiver to select a specific business object. Parameters: Customer ID, Pipe Object Type, Name
        /// </summary>
        SelectBusinessObject = 905,

        /// <summary>
        /// The message requests the receiver to highlight business object property. Parameters: Pipe Object Type, Property Name, Highlight Type ("red", "blinkImage", "blinkLine")
        /// </summary>
        HighlightBusinessObjectProperty = 906,

        /// <summary>
        /// The message notifies the receiver that a search observation dialog is about to be created.
        /// </summary>
        ObservationDialogNew = 907,

        /// <summary>
        /// The message notifies the receiver that an existing search observation has been edited.
        /// </summary>
        ObservationDialogEdit = 908,

        /// <summary>
        /// The message notifies the receiver that a business object has been commited into the Database (after transaction or if no transiction).
        /// Use this message for operations that are realy lengty, like meta data - got to detect multiple new sections etc.
        /// Command Line Parameters: CLParam0 = User's Customer ID, CLParam1 = PipeObjectType (1=Section, 2=Lateral, 3=Node), CLParam2 = Field, CLParam3 = Value
        /// </summary>
        BusinessObjectNewAfterCommit = 909,

        /// <summary>
        /// The message notifies the receiver that a batch of business objectys have been deleted, meaning it is not feasalbe to refres each and every object but better to update the whole set.
        /// Not only lenghty operations, but noticeblay big changes et.
        /// Command Line Parameters: CLParam0 = DataEntryCollectionType   DataContext.DataCollection_PROJECT = 0x0001,   DataContext.DataCollection_SECTION = 0x0010,   DataContext.DataCollection_LATERA = 0x0020,  DataContext.DataCollection_NODE = 0x0040,   DataContext.DataCollection_MEASURMENT = 0x0080,  DataContext.DataCollection_INSPECTION = 0x0100,   DataContext.DataCollection_FILES = 0x0200
        /// </summary>
        BusinessObjectMultipleDelete = 910,

        /// <summary>
        /// The message notifies the receiver that a business object, or a property, has changed BEFORE the user decided to save.
        /// Important: LinkedSection is written at start of a new project.
        /// Command Line Parameters: CLParam0 = User's Customer ID, CLParam1 = PipeObjectType (1=Section, 2=Lateral, 3=Node), CLParam2 = Field, CLParam3 = Value
        /// </summary>
        BeforeBusinessObjectNew = 911,

        /// <summary>
        /// The message notifies the receiver that a batch of business objectys have been received, meaning it is not feasalbe to refres each and every object but better to update the whole set.
        /// Not only lenghty operations, but noticeblay big changes et.
        /// Command Line Parameters: CLParam0 = DataEntryCollectionType   DataContext.DataCollection_PROJECT = 0x0001,   DataContext.DataCollection_SECTION = 0x0010,   DataContext.DataCollection_LATERA = 0x0020,  DataContext.DataCollection_NODE = 0x0040,   DataContext.DataCollection_MEASURMENT = 0x0080,  DataContext.DataCollection_INSPECTION = 0x0100,   DataContext.DataCollection_FILES = 0x0200
        /// </summary>
        BusinessObjectsBatchReceived = 912,
        /// <summary>
        /// Uses number 28 even though it sits among the 9xx data entry messages; the placement is
        /// for grouping only and does not set its value.
        /// </summary>
        ProjectImportFinished = 28,

        /// <summary>
        /// The message notifies the receiver that a Section, Node and/or Linteral has changed so the PipeGraph control has to refresh its contents.
        /// </summary>
        RefreshNodes = 913,

        /// <summary>
        /// The message notifies the receiver that a Section, Node and/or Linteral has changed so the PipeGraph control has to refresh its contents.
        /// </summary>
        RefreshSections = 914,

        /// <summary>
        /// The message notifies the receiver that a Section, Node and/or Linteral has changed so the PipeGraph control has to refresh its contents.
        /// </summary>
        RefreshLaterals = 915,

        /// <summary>
        /// The message notifies the receiver that a Section, Node and/or Linteral has changed so the PipeGraph control has to refresh its contents.
        /// </summary>
        SectionTypeChanged = 916,

        /// <summary>
        /// Number 917 continues the refresh series that starts at 913.
        /// </summary>
        RefreshDocuments = 917,

        #endregion

        #region NewPhoto Event

        /// <summary>
        /// The message notifies the receiver that a new Photo from Live Video was inserted.
        /// </summary>
        NewPhotoFromLiveVideo = 951,

        /// <summary>
        /// The message notifies the receiver that a new Photo from External Source was inserted.
        /// </summary>
        NewPhotoFromExternalSource = 952,

        /// <summary>
        /// The message notifies the receiver that a new Video from External Source was inserted.
        /// </summary>
        NewVideoFromExternalSource = 954,

        /// <summary>
        /// The message notifies the receiver that a new Scan from External Source was inserted.
        /// </summary>
        NewScanFromExternalSource = 955,

        /// <summary>
        /// The message notifies the receiver that a new inspection started.
        /// </summary>
        NewInspectionStarted = 956,

        /// <summary>
        /// The message notifies the receiver that a new inspection finished.
        /// </summary>
        NewInspectionFinished = 957,

        /// <summary>
        /// The message notifies the receiver that a new inspection abanodned.
        /// </summary>
        NewInspectionAbandoned = 958,

        /// <summary>
        /// The message notifies the receiver that a new inspection cancelled.
        /// </summary>
        NewInspectionCanceled = 959,

        /// <summary>
        /// The message notifies the receiver that a VX filter was inserted/updated/deleted.
        /// </summary>
        VxFilterChanged = 960,

        /// <summary>
        /// The message notifies the receiver that a new TallaDor from External Source was inserted.
        /// </summary>
        NewTallaDorFromExternalSource = 961,

        /// <summary>
        /// The message notifies the receiver that a new CleverScan from External Source was inserted.
        /// </summary>
        NewCleverScanFromExternalSource = 962,

        /// <summary>
        /// The message notifies the receiver that a VX virtual project was inserted/deleted
        /// </summary>
        UpdateProjectList = 963,

        /// <summary>
        /// The message notifies the receiver to open ValvaRiaWeb plugin
        /// </summary>
        OpenValvaRiaWeb = 964,

        /// <summary>
        /// The message notifies the receiver to activate a VX filter
        /// </summary>
        VxFilterActivate = 965,

        /// <summary>
        /// The message notifies the receiver to open ValvaRia Validator
        /// </summary>
        OpenValvaRiaValidator = 966,

        /// <summary>
        /// The message notifies the receiver about drag and drop event
        /// </summary>
        DragAndDropEvent = 967,

        /// <summary>
        /// The message notifies the receiver about row selection (usually in pipegraph) from drag handler
        /// </summary>
        SelectDraggedRow = 968,

        /// <summary>
        /// The message notifies the receiver that project is being backed up
        /// </summary>
        VxBackupCreating = 969,

        /// <summary>
        /// Notifies the receiver that project is being restored
        /// </summary>
        VxBackupRestoring = 970,

        /// <summary>
        /// notifies about project change of VX Filter 
        /// </summary>
        VxFilterProjectChanged = 971,

        /// <summary>
        /// Notifies the receiver that updating project is downloaded from ValvaRia Web
        /// </summary>
        UpdateDownloadedProjectFromWeb = 972,

        /// <summary>
        /// Notifies that user closed observation dialog while voice record was running
        /// </summary>
        ObservationDialogClosed = 972,

        /// <summary>
        /// Notifies that time to stop recording voice is reached
        /// </summary>
        ObservationDialogStopVideoAfterTimeout = 973,
        #endregion NewPhoto Event

        /// <summary>
        /// The message notifies the receiver that a video recording started
        /// </summary>
        VideoRecordingStarted = 1101,
        /// <summary>
        /// The message notifies the receiver that a video recording was paused
        /// </summary>
        VideoRecordingPaused = 1102,
        /// <summary>
        /// The message notifies the receiver that a video recording was resumed
        /// </summary>
        VideoRecordingResumed = 1103,
        /// <summary>
        /// The message notifies the receiver that a video recording was stopped
        /// </summary>
        VideoRecordingStopped = 1104,

        /// <summary>
        /// The message notifies the receiver that a video playback was started
        /// </summary>
        PlaybackVideoStarted = 1111,
        /// <summary>
        /// The message notifies the receiver that a video playback was paused
        /// </summary>
        PlaybackVideoPaused = 1112,
        /// <summary>
        /// The message notifies the receiver that a video playback was resumed
        /// </summary>
        PlaybackVideoResumed = 1113,
        /// <summary>
        /// The message notifies the receiver that a video playback was stopped
        /// </summary>
        PlaybackVideoStopped = 1114,

        /// <summary>
        /// The message notifies the receiver that an OSD was started
        /// </summary>
        OSDStarted = 1121,
        /// <summary>
        /// The message notifies the receiver that an OSD was stopped
        /// </summary>
        OSDStopped = 1122,

        /// <summary>
        /// The 11xx block groups video, OSD, measurement and calibration messages; add new ones
        /// after the highest number in use.
        /// </summary>
        PhotoAssistentToolWindowClose = 1123,
        

        Start3DMeasurement = 1124,
        Stop3DMeasurement = 1125,
        DistanceChanged = 1126,
        Stop3DMeasurementBeforeInspectionFinished = 1127,
        RauschCalibrationEnd = 1128,
        ObjectClickedInPipeGraph = 1129,
        SectionPageChanged = 1130,
        NodePageChanged = 1131,

        /// <summary>
        /// Brackets an update run: a start message and an end message.
        /// </summary>
        UpdateStart = 1132,
        UpdateEnd = 1133,

        RauschCalibrationRequested = 1134,
        CalibrationRequestCancelled = 1135,

        /// <summary>
        /// Asks the action grids to disable all their actions.
        /// </summary>
        DISABLE_ALL = 1136,

        /// <summary>
        /// Asks the action grids to enable all their actions again.
        /// </summary>
        ENABLE_ALL = 1137,

        // The messages the other parts of the program send and receive under their own names.
        ALL_ENTITITES_UPDATED_FROM_GIS = 2001,
        APP_BECAME_IDLE = 2002,
        APP_STILL_IDLE = 2003,
        AUTONAMING_DONE = 2004,
        AdaptationMode_OFF = 2005,
        AdaptationMode_ON = 2006,
        AllFilterRemoved = 2007,
        AutomatiBackupCreated = 2008,
        BRINGGRIDROW = 2009,
        BUSINESSOBJECT_NEW = BusinessObjectNew,
        BUSINESSOBJECT_SELECTED = 2011,
        BUS_CURRENT_CHANGED = 2012,
        BackupCreating = VxBackupCreating,
        BackupRestore = 2014,
        CALIBRATION_END = 2015,
        CALIBRATION_START = 2016,
        ClearFilter = 2017,
        DBM_DBCHANGE = 2018,
        DB_UPDATE_ENTITY_ARRIVED = 2019,
        DIALOG_CLOSED_SUCCESS = 2020,
        DISTANCE_CHANGED = DistanceChanged,
        DORVOLIOUserDatabaseRefreshRequest = 2022,
        DO_MACRO = 2023,
        DepartmentAssigned = 2024,
        DuringPipeInspectionSyncObservationsToAdd = 2025,
        EDIT_CLOSE_FORM = 2026,
        ENDPROCESS = 2027,
        ENTITY_CHANGED = 2028,
        ENTITY_CREATED = 2029,
        ENTITY_DELETED = 2030,
        EditNodeEntriesStarted = 2031,
        EditSessionStarted = 2032,
        EndProcessing = 2033,
        EntryChanged = 2034,
        Exchange_from_DORVOLIO_completed = 2035,
        FilterActivation = 2036,
        FilterChanged = 2037,
        FiltersReset = 2038,
        FindPhotoAndShowInPictureBox = 2039,
        FindScanExAndShowInScanExPlayer = 2040,
        FindTallaDorAndShowInDev3dVW = 2041,
        FindVideoAndShowInVideoPlayer = 2042,
        GRID_NEW = 2043,
        GuiActionRecordChangesAfterSave = 2044,
        GuiActionRecordChangesBeforSave = 2045,
        HideOpenProjectPanel = 2046,
        INCL_LASER_STATUS = 2047,
        INSPECTIONRESULT = 2048,
        INSPECTION_STOP = 2049,
        InspectionAdded = 2050,
        InspectionChanged = 2051,
        InspectionDeleted = 2052,
        LINEFORMSHOWN = 2053,
        LateralMediaReplaced = 2054,
        Lateral_DisconnectedFromMainline = 2055,
        LicenseChanged = 2056,
        LicenseExpired = 2057,
        LicenseFeaturesExpirationChanged = 2058,
        LiveVideoAutostartReset = 2059,
        LocationUpdated = 2060,
        LogicDataInserted = 2061,
        LogicDataSaved = 2062,
        LoginSuccessful = 2063,
        Logout = 2064,
        MAPPING_3D_CANCEL_CALIBRATION = 2065,
        MAPPING_3D_DISTANCE_CHANGED = 2066,
        MAPPING_3D_START = 2067,
        MAPPING_3D_START_CALIBRATION = 2068,
        MAPPING_3D_STOP = 2069,
        MAPPING_BACKWARD_3D_CALIBRATION_END = 2070,
        MAPPING_BACKWARD_3D_STOPPED = 2071,
        MAPPING_FORWARD_3D_START_STOP = 2072,
        MAPPING_FORWARD_3D_STOPPED = 2073,
        MESSAGE_OBSERVATIONS_OFF = 2074,
        MESSAGE_TEMPORARYFILESITE_CREATE = 2075,
        MQ_CALIBRATION_END = 2076,
        MSG001 = 2077,
        MSGCURRENTTABCHANGED = 2078,
        MSGJOBPOSADDNEW = 2079,
        MSGOBJECTDELETED = 2080,
        MSGOBJECTNEW = 2081,
        MSGPOSITIONCHANGED = 2082,
        MSG_API_LATERAL_AUTO_CREATION_CONNECTOR_NODE_NEW = 2083,
        MSG_API_LATERAL_AUTO_CREATION_OBSERVATION_MISC_CHANGED = 2084,
        MSG_BULK_UPDATE_FINISHED = 2085,
        MSG_BULK_UPDATE_STARTED = 2086,
        MSG_DELETE_SUCCESS = 2087,
        MSG_DISTANCE_CHANGED = DistanceChanged,
        MSG_GRID_DATA_LOADED = 2089,
        MSG_INSPECTION_ADDED = InspectionAdded,
        MSG_JobVasSaved = 2091,
        MSG_LOCK_TREEVIEW = 2092,
        MSG_MODIFY_SUCCESS = 2093,
        MSG_NODE_CHANGED = 2094,
        MSG_OBJECT_INSERTED = 2095,
        MSG_ProjectOpen = ProjectOpen,
        MSG_SHOW_SELECTED = 2097,
        MSG_UNLOCK_TREEVIEW = 2098,
        MSG_VX_SECTION_CHANGED_BULK_END = 2099,
        MSG_VX_SECTION_CHANGED_BULK_START = 2100,
        MSG_VX_SETTINGS_SAVED = SettingsSaved,
        MSQOBJECTSAVED = 2102,
        MULTI_DB_MESSAGE_BEGIN = 2103,
        MULTI_DB_MESSAGE_END = 2104,
        MainItemActivated = 2105,
        MainItemDeleted = 2106,
        Measurement3DFinished = 2107,
        Measurement3DStarted = 2108,
        MessageParentFilterChange = 2109,
        MessageRefreshTabsIconSummary = 2110,
        MessgCurrentMainObjectChanged = 2111,
        MessgDbObjChanged = 2112,
        MessgEditSewer15StartScanPopupStartTimeApplied = 2113,
        MessgFormComplete = 2114,
        MessgLineScanStarted = 2115,
        MessgMainObjectRehabChanged = 2116,
        MessgNewObjectsWereCreated = 2117,
        MessgRefreshFilteredData = 2118,
        MessgRefreshRowInGridList = 2119,
        MessgSetTreeSource = 2120,
        MessgStartAutomaticInspection = 2121,
        MessgVxFilterChanged = VxFilterChanged,
        MetaDBCommand = 2123,
        MetaDBUpdated = 2124,
        ModificationDoneWarning = 2125,
        ModificationMode_OFF = 2126,
        ModificationMode_ON = 2127,
        ModifyWKT = 2128,
        MsgFilteringFilterControlChange = 2129,
        MsgProjectCurrentChanged = 2130,
        NODE_AUTONAMING_COMPLETED = 2131,
        NODE_OBS_SAVE = 2132,
        NODE_PART_SAVE = 2133,
        NODE_PART_SELECTED = 2134,
        NOE_EntrySelectedAcrossViews = 2135,
        NewDataObject = 2136,
        NewEntryCreated = 2137,
        NodeChanged = MSG_NODE_CHANGED,
        NodeDeleted = 2139,
        NodeEntryDeleted = 2140,
        NodeEntryInserted = 2141,
        NodeEntryUpdated = 2142,
        NodeInserted = 2143,
        NodeInspectionDeleted = 2144,
        NodeInspectionInserted = 2145,
        NodeInspectionUpdated = 2146,
        NodeMediaReplaced = 2147,
        NodePartDeleted = 2148,
        NodePartInserted = 2149,
        NodePartUpdated = 2150,
        NodeUpdated = 2151,
        OBJECT_ADDED = 2152,
        OBJECT_CHANGED = 2153,
        OBJECT_DELETED = MSGOBJECTDELETED,
        OBS_DATA_UPDATED = 2155,
        ObjectDataChanged = 2156,
        ObjectInspectionDataChanged = 2157,
        ObjectsUpdated = 2158,
        ObservationAdded = 2159,
        ObservationChanged = 2160,
        ObservationCreated = 2161,
        ObservationCreationFinished = 2162,
        ObservationDeleted = 2163,
        ObservationDialogFinished = 2164,
        ObservationInserted = 2165,
        ObservationPhotoSelected = 2166,
        ObservationRemoved = 2167,
        ObservationScanSelected = 2168,
        ObservationTallaDorSelected = 2169,
        ObservationUpdated = 2170,
        ObservationVideoSelected = 2171,
        OldStyleMessage = 2172,
        OpenValidator = 2173,
        PANEL_VIEW_CHANGE_TO_STATUS_BAR = 2174,
        PHOTO_OBSERVATION_DELETE_SUCCESS = 2175,
        PHOTO_OBSERVATION_SET_ARROW_CHANGED = 2176,
        PROCESSFINISHED = 2177,
        PROJECT_ABOUT_TO_CLOSE = 2178,
        PROJECT_ABOUT_TO_OPEN = 2179,
        PROJECT_CLOSED = ProjectClosed,
        PROJECT_GEODATA_CHANGED = 2181,
        PROJECT_OPENED = 2182,
        PROJECT_UPDATE_METADB = 2183,
        PrjChanged_Keys = 2184,
        ProjectDataChanged = 2185,
        ProjectDataDeleted = 2186,
        ProjectOperationFileProcessingAfterCreation = 2187,
        ProjectOperationFileProcessingBeforeCreation = 2188,
        REQUEST_ENTITIES_FROM_BATCH = 2189,
        RE_OPENED_OBSERVATION_ENTRY = 2190,
        RecordResumed = 2191,
        RecordStarted = 2192,
        RegisterProject = 2193,
        RepeaterChanged = 2194,
        ResetGridClicked = 2195,
        RestartUpdatingPreview = 2196,
        RestoreDatabaseFileReceived = 2197,
        SECTION_AUTONAMING_COMPLETED = 2198,
        SECTION_LENGTH_CONFIRMATION = 2199,
        SECTION_PAGE_CHANGED = SectionPageChanged,
        SECTION_TYPE_CHANGE_NOTIFY = 2201,
        // a job position's cost (installation protocol) row saved: the save's own messages (SaveAndSendMessages)
        SE_COSTCreated = DATABASE_ENTRY_ADDED,
        SE_COSTRemoved = DATABASE_ENTRY_DELETED,
        SE_COSTUpdated = DATABASE_ENTRY_EDITED,
        START_RECORDING_OK = 2205,
        STOP_RECORDING_FAIL = 2206,
        STOP_RECORDING_OK = 2207,
        SectionAdded = 2208,
        SectionChanged = 2209,
        SectionDeleted = 2210,
        SectionMediaReplaced = 2211,
        ShowProjectCorrections = 2212,
        ShowProjects = 2213,
        ShowSettings = 2214,
        ShowWebProjectManager = 2215,
        SketchObservationCreated = 2216,
        StartUpdatingPreview = 2217,
        TABLE_EDIT_STARTED = 2218,
        TemplateChanged = 2219,
        TestObservationStarted = 2220,
        UI_SECTION_SPLITTED_ENTITY_ARRIVED = 2221,
        UI_UPDATE_ENTITY_ARRIVED = 2222,
        UPDATE_OBJECTDOCU_SECTION = 2223,
        UPDATE_STRANG_GCV_VIEW = 2224,
        UpdateWorkOrderDoc = 2225,
        UserAssigned = 2226,
        User_Message = 2227,
        VCRPhotoTaken = 2228,
        VC_SHOW_PLAY = 2229,
        VC_SHOW_SUCCESSFUL_PAUSE = 2230,
        VC_SHOW_SUCCESSFUL_PLAY = 2231,
        VC_STOP_RECORD = 2232,
        VM_ADD_INSPECTION = 2233,
        VM_OBJECT_LIST_BUTTON_SELECT_NODE = 2234,
        VXCOLUMNPOOLRESIZED = 2235,
        VXFILTERCHANGED = VxFilterChanged,
        VXFilterChanged = VxFilterChanged,
        VX_DbFileMetaDBUpdated = 2238,
        VX_DbFileOpenRequest = 2239,
        VX_FILTER_CLEAR = 2240,
        VX_FILTER_UPDATED = 2241,
        VX_NEW_OBJECT_CREATED = 2242,
        VX_OBJECT_COPIED = 2243,
        VX_REFRESH_ALL = 2244,
        ValidationSessionStarted = 2245,
        ValvariaLicenseInstall = 2246,
        VideoRecordFinished = 2247,
        VideoRecordStarting = 2248,
        WCUI_CREATE_ANNOTATION = 2249,
        WCUI_DELETE_ANNOTATION = 2250,
        WCUI_SELECTION_CHANGED = 2251,
        WCUI_SELECTION_CHANGED_ARCGIS = 2252,
        WCUI_UPDATE_OBJECT_DATAGRIDVIEW = 2253,
        WCUI_UPDATE_SECTIONSTRING = 2254,
        WIZARDCLOSED = 2255,
        WIZARDOPENED = 2256,
        WORKORDERLISTCHANGED = 2257,
        WebValidation = 2258,
        m_nProject_Unloaded = 2259,
        msgActivateOSDPanel = 2260,
        msgClosingOpenDatabase = 2261,
        msgDistanceChanged = DistanceChanged,
        msgObsMMChanged = 2263,
        msgOpenDatabaseFinished = 2264,
        msgOpenDatabaseStarted = 2265,
        msgRollingStarter3D_StartedWithoutDialog = 2266,
        msgRollingStarter3D_StoppedWithoutDialog = 2267,
        msgSelectObject = 2268,
        ValvaRiaWebIntegrationTrailVxStarted = 2269,
        ValvaRiaWebIntegrationTrailVxEnded = 2270,
        DatabaseRespositoryChanged = 2271,
        ProjListUpdate = 2272,
        DATABASE_ENTRY_ADDED = LogicDataInserted,
        DATABASE_ENTRY_EDITED = LogicDataSaved,
        DATABASE_ENTRY_DELETED = 2273,
        BUS_NEW = BusinessObjectNew,
        BUS_CHANGED = BusinessObjectChanged,
        // a deleted object's save (SaveAndSendMessages: the entity, its type): the project model takes its row out of its list
        BUS_DELETED = DATABASE_ENTRY_DELETED,
        BUS_INSPECTION_CHANGED = InspectionChanged,
        VIDEO_RECORDING_STARTED = VideoRecordingStarted,
        VIDEO_RECORDING_STOPPED = VideoRecordingStopped,
        VIEW_FILTER_CHANGED = VxFilterChanged,
        WORKORDER_MODUL_ON = ValvaRiaWorkOrderModuleOn,
        WORKORDER_MODUL_OFF = ValvaRiaWorkOrderModuleOff,
        MacroManager_Execute = ExecuteMacro,
        MetaDataChanged = 2274,
        SECTION_BEFOREELEMENTCHANGE = 2275,
        PARTCREATED = 2276,
        PARTUPDATED = 2277,
        PARTDELETED = 2278,
        PARTSELECTED = 2279,
        SectionUpdated = 2280,
        SectionRefreshed = 2281,
        PointToSection = 2282,
        ClockPositionChanged = 2283,
        DataEntityJustInsertedInMemory = 2284,
        WCProjectReceveidUpdatedData = 2285,
        EditorObjectCreated = 2286,
        clsCore_VideoPlaybackStarted = PlaybackVideoStarted,
        clsCore_VideoPlaybackPaused = PlaybackVideoPaused,
        clsCore_VideoPlaybackResumed = PlaybackVideoResumed,
        clsCore_VideoPlaybackStopped = PlaybackVideoStopped,
        OBSERVATION_MEDIA_ATTACHED_SCAN_DATA = 2287,
        VIDEO_COPIED_ATTACH_SCAN_VIDEO = 2288,
        SET_LOGIN_USER = LoginSuccessful,
        CreateObs = ObservationCreated,
        ObsChanged = ObservationChanged,
        DeleteObs = ObservationDeleted,
        UPDATE_NOT_ALLOWED_LOGIN_STATES = 2289,
        CloseAllProjects = ProjectClosed,
        DataLoadRequest = 2290,
        ReLoadRequired = 2291,
        // a job position's observation state, unit, recording data or hindrances changed (the GAEB status of its object follows)
        msgObsEditorStatusChanged = 2292,
        msgObsUnitChanged = 2293,
        msgObsRecordingMetaChanged = 2294,
        msgHindrancesChanged = 2295,
        ChildInspectionCreated = InspectionAdded,
        InspectionListRefreshRequired = 2296,
        ProjectRelationshipsOrLocationChanged = 2297
    }

     #endregion

    /// <summary>
    /// Topics of a running execution
    /// </summary>
    public enum ExecutionTopic
    {
        /// <summary>
        /// The values are fixed so they can be stored or sent as numbers.
        /// </summary>
        PlaybackVideo = 0,
        VideoRecording = 1
    }

    /// <summary>
    /// Direction of a node inspection
    /// </summary>
    public enum NodeInspectionDirection
    {
        /// <summary>
        /// Numbered from 1, so 0 is not a valid direction.
        /// </summary>
        BottomToTop = 1,
        TopToBottom = 2
    }

    /// <summary>
    /// Kinds of sewer items
    /// </summary>
    public enum SewerItemType
    {
        /// <summary>
        /// Numbered the same way as the PipeObjectType parameter of the business object messages,
        /// where 1 is Section, 2 is Lateral and 3 is Node.
        /// </summary>
        NotDefined = 0,
        Section = 1,
        Lateral = 2,
        Node = 3
    }

    #region extensions

    /// <summary>
    /// Holds version-resource details of a loaded module as plain strings; each end-of-line comment
    /// names the source field.
    /// </summary>
    public struct ModuleFileInfo
    {
        public String m_name; //FileVersionInfo.ProductName
        public String m_description; //FileVersionInfo.FileDescription
        public String m_company; //FileVersionInfo.CompanyName 
        public String m_product; //FileVersionInfo.ProductName
        public String m_copyright; //FileVersionInfo.LegalCopyright 
        public String m_guid; //GuidAttribute.Value
        public String m_version; //FileVersionInfo.ProductVersion 
    }

    #endregion

    #region exceptions

    /// <summary>
    /// Lower non-zero values are more severe: Fatal is 1 and Minor is 4, and None is 0.
    /// </summary>
    public enum ExceptionSeverity : int
    {
        None = 0,
        Fatal = 1,
        Severe = 2,
        Major = 3,
        Minor = 4,
        CriticalError = Fatal,
        High = Severe,
        Error = Major,
        Low = Minor,
        VeryLow = Minor,
        Warning = Minor,
        Recoverable = Minor,
        ReadOnly = Minor,
        UNSPECIFIED = None,
        ERROR = Error

    }

    #endregion

    /// <summary>
    /// Constants for the access control to the settings class object
    /// </summary>
    public enum ConfigControl
    {
        #region characteristics
        /// <summary>
        /// No control
        /// </summary>
        None = 0,

        /// <summary>
        /// Settings-file writeable in programm directory
        /// </summary>
        SaveLocal = 1,

        /// <summary>
        /// Settings-file writeable in userdirectory
        /// </summary>
        SaveGlobal = 2,

        /// <summary>
        /// Settings-file writeable in both folders
        /// </summary>
        SaveBoth = 3,

        /// <summary>
        /// Don't save
        /// </summary>
        ReadOnly = 4,

        /// <summary>
        /// Encrypt the settings-File
        /// </summary>
        Encrypt = 8,
        Encode = Encrypt,
        ReadWrite = None,
        Save = None,
        REPLACE = None,
        String = None,
        CheckBox = None,
        Checkbox = None,
        Value = None,
        Main = None,
        CUSTOM = None,
        UpdateIfExist = None,
        HighValue = None,
        AlwaysWeb = None,
        UpdateLocal = SaveLocal,
        Local = SaveLocal,
        OverwriteOnce = None,
        Overwrite = None,
        OVERWRITE = None,
        Create = None,
        // kept in the settings file: the media renaming panel saves its choice under it and reads it at the next start
        MANUAL = SaveLocal,
        Boolean = None,
        Integer = None,
        NumericInteger = None,
        Text = None,
        List = None,
        MultiScalar = None,
        Premanent = None,
        SaveUntilSet = None,
        Writeable = None,
        WriteAndRead = None,
        Update = None,
        NoControlSave = None,
        DoNotSave = ReadOnly,
        OverwriteNever = None,
        TextBox = None,
        CheckBox_Default = None,
        CalullationStorage = None,
        Password = Encrypt,
        CTRL_PLAINTEXT = None,
        CTRL_WCSHIFT = None,
        CTRL_COLOR_STANDARD = None,
        CTRL_COLOR_TABLE = None,
        ValueTypeRemoteConfigurableSaveLocal = SaveLocal,
        Language = None,
        SaveOnClose = None,
        OnApply = None,
        Set = None,
        Show = None,
        UPDATE = None,
        #endregion

        #region type of file location
     
        /// <summary>
        /// read/write file in program directory
        /// </summary>
        ProgramKey = 0x010,

        /// <summary>
        /// read/write file in user directory
        /// </summary>
        UserKey = 0x020,

        /// <summary>
        /// read/write files in program and user directory
        /// </summary>
        BothKey = ProgramKey | UserKey,
        MachineOnly = ProgramKey,
        ALL = BothKey,
        APPLICATION = ProgramKey,
        AllUser = ProgramKey,
        User = BothKey,
        HideThis_doNotSetToOtherPerson = BothKey,
        UserSetting = BothKey,
        CONFIG_USER = BothKey,
        #endregion

        #region internal variables

        /// <summary>
        /// Internal variable for value change
        /// </summary>
        Modified = 0x10000,

        /// <summary>
        /// Restore original settings
        /// </summary>
        Restore = 0x20000,
        #endregion
    }

    /// <summary>
    /// This enumeration specifies the formatting of the serialization
    /// </summary>
    public enum FormatType
    {

        /// <summary>
        /// This enumeration specifies the formatting of the serialization
        /// </summary>
        Default,

        /// <summary>
        /// Serializes the content as simple text
        /// </summary>
        Text = 0,

        /// <summary>
        /// Serializes the content as XML
        /// </summary>
        XML = 1
    }


    /// <summary>
    /// This enumeration specifies the valvaria and nano file types.
    /// </summary>
    public enum ValvaRiaFileType
    {

        /// <summary>
        /// Unknow file
        /// </summary>
        Unknow = 0,
        /// <summary>
        /// Old ValvaRia projectdatabase
        /// </summary>
        ValvaRiaV7 = 0x0001,

        /// <summary>
        /// New ValvaRia projectdatabase
        /// </summary>
        ValvaRiaV8 = 0x0002,
        /// <summary>
        /// Each file type is a single bit, so types can be combined and tested with bitwise masks.
        /// </summary>
        ValvaRiaV9 = 0x0004,

        /// <summary>
        /// Old Nano projectdatabase
        /// </summary>
        NanoV7 = 0x0008,

        /// <summary>
        /// New Nano projectdatabase
        /// </summary>
        NanoV8 = 0x0010,

        /// <summary>
        /// Synchronisation settingsfile *.wcs
        /// </summary>
        ProgramSettings = 0x0100,

        /// <summary>
        /// Projectdatabase
        /// </summary>
        ProjectDatabase = 0x0200,

        /// <summary>
        /// Viewerdatabase
        /// </summary>
        ViewerDatabase = 0x0400,

        /// <summary>
        /// PACP/WRc-Template
        /// </summary>
        Template = 0x0800,

        /// <summary>
        /// PACP/WRc-Codecatalog
        /// </summary>
        Catalog = 0x1000,

        /// <summary>
        /// VXViewer-XML
        /// </summary>
        ViewerXML = 0x2000,

        /// <summary>
        /// VX-Import-XML
        /// </summary>
        ImportXML = 0x4000,

        /// <summary>
        /// VX-Export-XML
        /// </summary>
        ExportXML = 0x8000
        
    }

    #region PhotoAssistant enums and interface

    /// <summary>
    /// Contract for a message link to the photo assistant app; replies arrive through
    /// ReceivedMessage.
    /// </summary>
    public interface IPhotoAssistantProxy
    {
        event PhotoAssistantMessageEventHandler ReceivedMessage;

        void SendMessage(object sender, string msgName, string msgPrams);
        void StartApp(string msgParams);
        void CloseApp();
    }
    #endregion PhotoAssistant

    /// <summary>
    /// Measuremment points states or flags
    /// </summary>
    [Flags()]
    public enum MeasurementPointState
    {
        /// <summary>
        /// Normal, to be inserted into DB
        /// </summary>
        None = 0,

        /// <summary>
        /// Not used, for DB only, if somebody wants 'em
        /// Only needed for exchange with external systems!
        /// </summary>
        Ignored = 1,

        /// <summary>
        /// Meassurement point is combined after position calculation
        /// </summary>
        CombiningPosition = 2,

        /// <summary>
        /// The point has no valid value (a graph breaks its line there)
        /// </summary>
        NaN = 4
    }

    #region Defined VX file context


    /// <summary>
    /// These are sequential numbers, not bit flags: Reporting is 3, which equals MediaDataExchange
    /// and MediaDistribution combined.
    /// </summary>
    public enum RenamingContext
    {
        MediaDataExchange = 0x01,
        MediaDistribution = 0x02,
        Reporting = 0x03,
    }


    #endregion Defined VX FileContext

    #region Defined VX additional options

    /// <summary>
    /// Single-bit values, so both indicators can be set at once.
    /// </summary>
    public enum RenamingAdditionalOptions
    {
        DownstreamIndicator = 0x01,
        UpstreamIndicator = 0x02,
    }


    #endregion Defined VX additional options
}
