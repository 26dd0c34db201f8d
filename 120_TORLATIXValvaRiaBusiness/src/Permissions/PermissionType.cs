namespace TORLATIX.ValvaRia.Business.Permissions
{
    /// <summary>
    ///     A defined constant that defines the type of a permission
    /// </summary>
    public enum PermissionType
    {
        /// <summary>
        ///     The user cannot do anything with the project
        /// </summary>
        None = 0,

        /// <summary>
        ///     The user can search and replace values
        /// </summary>
        CanSearchAndReplace = 1,

        /// <summary>
        ///     The user can delete data
        /// </summary>
        CanDelete = 2,

        /// <summary>
        ///     The user can add data
        /// </summary>
        CanAddData = 3,

        /// <summary>
        ///     The user can edit data
        /// </summary>
        CanEditData = 4,

        /// <summary>
        ///     The user can open the template editor and save templates in the database
        /// </summary>
        CanOpenTemplateEditor = 5,

        /// <summary>
        ///     The user can open the catalog editor and change and delete data in catalog tables
        /// </summary>
        CanOpenCatalogEditor = 6,

        /// <summary>
        ///     The user can merge projects together
        /// </summary>
        CanMergeProject = 7,

        /// <summary>
        ///     The user can import XML file into the project
        /// </summary>
        CanImportProject = 8,

        /// <summary>
        ///     The user can create laterals
        /// </summary>
        CanCreateLaterals = 9,

        /// <summary>
        ///     The user can create a new standard and add it to the database
        /// </summary>
        CanCreateNewStandard = 10,

        /// <summary>
        ///     The user can configure the on screen display settings
        /// </summary>
        CanConfigureOsd = 11,

        /// <summary>
        ///     The user can open the report designer
        /// </summary>
        CanOpenReportDesigner = 12,

        /// <summary>
        ///     The user can use macros
        /// </summary>
        CanUseMacros = 13,

        /// <summary>
        ///     The user can add or remove projects from the project database
        /// </summary>
        CanAddOrRemoveProjects = 14,

        /// <summary>
        ///     The user can undo a delete of L-Cords, Profiles, Inspections.
        /// </summary>
        CanUndoDelete = 15,

        /// <summary>
        ///     The user can see the work order group view in the Project Manager
        /// </summary>
        CanSeeWorkOrderGroup = 16,

        /// <summary>
        ///     The user can see the work order process view in the Project Manager
        /// </summary>
        CanSeeWorkOrderProcess = 17,

        /// <summary>
        ///     The user can have a recorded video inserted into the active observation or work order while recording
        /// </summary>
        DynamicInsert = 18,

        /// <summary>
        ///     The user can edit a photo in the photo assistant
        /// </summary>
        PictureEdit = 19,

        /// <summary>
        ///     The user can record video (checked before a macro runs, as macros start recordings)
        /// </summary>
        VideoRecording = 20,

        /// <summary>
        ///     The user can open a project (checked by the project list before it opens one)
        /// </summary>
        ProjektOeffnen = 21,

        // the names other versions' callers give these permissions
        Edit = CanEditData, EditData = CanEditData, DataEdit = CanEditData, EditPipeData = CanEditData, Write = CanEditData,
        ObjectModify = CanEditData, EditInspectionObservations = CanEditData, InspectionEdit = CanEditData,
        Delete = CanDelete, ObjectDelete = CanDelete, DeletePipeData = CanDelete,
        Create = CanAddData, ObjectInsert = CanAddData, CreatePipeData = CanAddData,
        TemplateEditor = CanOpenTemplateEditor, ManageTemplates = CanOpenTemplateEditor,
        ManageCatalogs = CanOpenCatalogEditor, CatalogueEditor_Pipes = CanOpenCatalogEditor,
        MERGE_PROJECTS = CanMergeProject, Importer = CanImportProject, ReportDesigner = CanOpenReportDesigner,
        ExecuteMacroManager = CanUseMacros, AutoLateral = CanCreateLaterals, AutomaticCreateLaterals = CanCreateLaterals,
        PROJECTSTANDARD = CanCreateNewStandard
    }
}
