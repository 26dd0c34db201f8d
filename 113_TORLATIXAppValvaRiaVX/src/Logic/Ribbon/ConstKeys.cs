/*
 * Holds string key constants grouped by area: measurement, coordinate administration, menus and
 * backup, inclination, grouping, data exchange, media renaming, work orders, enterprise, macros
 * and administration. Each value is const, so it is copied into every assembly that uses it at
 * compile time, and changing a value needs those assemblies rebuilt. Identifiers and values do not
 * always match, so any code that compares keys must use the values as written.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.Ribbon
{
  public static class ConstKeys
  {
    /// <summary>
    /// Identifier and value differ here; the value reads MEASSUREMENT_2POINTLASER, and a comparison
    /// must use that exact text.
    /// </summary>
    public const string TWOPOINTLASER = "MEASSUREMENT_2POINTLASER";

    /// <summary>
    /// Most identifiers in this group drop the ADMIN_ prefix their values carry, e.g.
    /// CLEAR_NODE_COORDINATE holds ADMIN_CLEAR_NODE_COORDINATE. ADMIN_3D_MEASUREMENT_TOOLS and
    /// ADMIN_UPDATE_Z_OF_NODES_BASED_ON_MEASUREMENT keep the prefix in both name and value, and
    /// COORDINATE_CHANGE_PROJECTION has it in neither.
    /// </summary>
    public const string COORDINATE_HANDLING = "ADMIN_COORDINATE_HANDLING";
    public const string ADMIN_3D_MEASUREMENT_TOOLS = "ADMIN_3D_MEASUREMENT_TOOLS";
    public const string COORDINATE_CHANGE_PROJECTION = "COORDINATE_CHANGE_PROJECTION";
    public const string CLEAR_ALL_COORDINATE = "ADMIN_CLEAR_ALL_COORDINATE";
    public const string CLEAR_SECTION_COORDINATE = "ADMIN_CLEAR_SECTION_COORDINATE";
    public const string CLEAR_NODE_COORDINATE = "ADMIN_CLEAR_NODE_COORDINATE";
    public const string CLEAR_SECTIONS_LATERAL_COORDINATE = "ADMIN_CLEAR_SECTIONS_LATERAL_COORDINATE";
    public const string CLEAR_LATERAL_COORDINATE = "ADMIN_CLEAR_LATERAL_COORDINATE";
    public const string CLEAR_OBSERVATIONS_COORDINATE = "ADMIN_CLEAR_OBSERVATIONS_COORDINATE";
    public const string UPDATE_3D_MEASUREMENT = "ADMIN_UPDATE_3D_MEASUREMENT";
    public const string ADMIN_UPDATE_Z_OF_NODES_BASED_ON_MEASUREMENT = "ADMIN_UPDATE_Z_OF_NODES_BASED_ON_MEASUREMENT";
    
    /// <summary>
    /// MENU_REPORT_DOCUMENT_BROWSER's value lacks its MENU_ prefix, while each backup key's value
    /// repeats its identifier. The backup keys share the MENU_BACKUP_ stem and extend CREATE,
    /// RESTORE and PROJECT with _FILE, _WEB, _NOW or _RESTORE.
    /// </summary>
    public const string MENU_REPORT_DOCUMENT_BROWSER = "REPORT_DOCUMENT_BROWSER";
    public const string MENU_BACKUP_CREATE = "MENU_BACKUP_CREATE";
    public const string MENU_BACKUP_CREATE_FILE = "MENU_BACKUP_CREATE_FILE";
    public const string MENU_BACKUP_CREATE_WEB = "MENU_BACKUP_CREATE_WEB";
    public const string MENU_BACKUP_RESTORE = "MENU_BACKUP_RESTORE";
    public const string MENU_BACKUP_RESTORE_FILE = "MENU_BACKUP_RESTORE_FILE";
    public const string MENU_BACKUP_RESTORE_WEB = "MENU_BACKUP_RESTORE_WEB";
    public const string MENU_BACKUP_PROJECT = "MENU_BACKUP_PROJECT";
    public const string MENU_BACKUP_PROJECT_NOW = "MENU_BACKUP_PROJECT_NOW";
    public const string MENU_BACKUP_PROJECT_RESTORE = "MENU_BACKUP_PROJECT_RESTORE";
    /// <summary>
    /// MEASUREMENT_INCLINATION is the only key in this group outside the INCLINATION_ stem; every
    /// value equals its identifier.
    /// </summary>
    public const string MEASUREMENT_INCLINATION = "MEASUREMENT_INCLINATION";
    public const string INCLINATION_REPROCESS = "INCLINATION_REPROCESS";
    public const string INCLINATION_DATA = "INCLINATION_DATA";
    public const string INCLINATION_DATA_RESTORE = "INCLINATION_DATA_RESTORE";
    public const string INCLINATION_IGNORE_LENGTH = "INCLINATION_IGNORE_LENGTH";
    public const string INCLINATION_EXPORT_TO_EXCEL = "INCLINATION_EXPORT_TO_EXCEL";

    public const string SUPPORT_TEAMVIEWER = "SUPPORT_TEAMVIEWER";

    /// <summary>
    /// Grouping keys share the DATAVIEWS_ stem, and each value equals its identifier.
    /// </summary>
    public const string DATAVIEWS_SIMPLEGROUPING = "DATAVIEWS_SIMPLEGROUPING";
    public const string DATAVIEWS_CUSTOMGROUPINGFORM = "DATAVIEWS_CUSTOMGROUPINGFORM";
    public const string DATAVIEWS_CUSTOMGROUPING = "DATAVIEWS_CUSTOMGROUPING";
    public const string DATAVIEWS_GROUPBY = "DATAVIEWS_GROUPBY";

    public const string CALCULATE_INVERT_LEVELS = "CALCULATE_INVERT_LEVELS";
    public const string SNAP_PIPES_TO_NODES = "SNAP_PIPES_TO_NODES";

    /// <summary>
    /// Three systems each have a base key plus _IMPORT and _EXPORT keys, listed in varying order;
    /// the TYLER pair below has only _IMPORT and _EXPORT, with no base key.
    /// </summary>
    public const string DATAEXCHANGE_CARTEGRAPH = "DATAEXCHANGE_CARTEGRAPH";
    public const string DATAEXCHANGE_CARTEGRAPH_IMPORT = "DATAEXCHANGE_CARTEGRAPH_IMPORT";
    public const string DATAEXCHANGE_CARTEGRAPH_EXPORT = "DATAEXCHANGE_CARTEGRAPH_EXPORT";

    public const string DATAEXCHANGE_CITYWORKS = "DATAEXCHANGE_CITYWORKS";
    public const string DATAEXCHANGE_CITYWORKS_EXPORT = "DATAEXCHANGE_CITYWORKS_EXPORT";
    public const string DATAEXCHANGE_CITYWORKS_IMPORT = "DATAEXCHANGE_CITYWORKS_IMPORT";

    public const string DATAEXCHANGE_LUCITY = "DATAEXCHANGE_LUCITY";
    public const string DATAEXCHANGE_LUCITY_IMPORT = "DATAEXCHANGE_LUCITY_IMPORT";
    public const string DATAEXCHANGE_LUCITY_EXPORT = "DATAEXCHANGE_LUCITY_EXPORT";

    public const string DATAEXCHANGE_TYLER_IMPORT = "DATAEXCHANGE_TYLER_IMPORT";
    public const string DATAEXCHANGE_TYLER_EXPORT = "DATAEXCHANGE_TYLER_EXPORT";

    /// <summary>
    /// Under the MEDIA_RENAMING stem come a base key, four scope keys for section, lateral, node
    /// and project, and then settings and simulation keys.
    /// </summary>
    public const string MEDIA_RENAMING = "MEDIA_RENAMING";
    public const string MEDIA_RENAMING_SECTION = "MEDIA_RENAMING_SECTION";
    public const string MEDIA_RENAMING_LATERAL = "MEDIA_RENAMING_LATERAL";
    public const string MEDIA_RENAMING_NODE = "MEDIA_RENAMING_NODE";
    public const string MEDIA_RENAMING_PROJECT = "MEDIA_RENAMING_PROJECT";
    public const string MEDIA_RENAMING_SETTINGS = "MEDIA_RENAMING_SETTINGS";
    public const string MEDIA_RENAMING_SIMULATION = "MEDIA_RENAMING_SIMULATION";

    public const string WORK_ORDER_PRINT_EXPORT_CATALOG = "WORK_ORDER_PRINT_EXPORT_CATALOG";

    /// <summary>
    /// ENTERPRISE_VIEW sits apart from the other three ENTERPRISE_ keys; all four values equal
    /// their identifiers.
    /// </summary>
    public const string ENTERPRISE_VIEW = "ENTERPRISE_VIEW";

    public const string ENTERPRISE_SYNC = "ENTERPRISE_SYNC";
    public const string ENTERPRISE_UPLOADMEDIA = "ENTERPRISE_UPLOADMEDIA";
    public const string ENTERPRISE_OVERVIEW = "ENTERPRISE_OVERVIEW";

    public const string MACROS_LIST = "MACROS_LIST";

    public const string MAIN_INFO = "MAIN_INFO";
    public const string ADMIN_TOOL = "ADMIN_TOOL";

  }
}
