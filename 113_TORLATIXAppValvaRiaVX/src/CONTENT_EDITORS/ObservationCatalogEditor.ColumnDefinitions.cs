/*
 * Defines the column layouts, lookup lists, preference flags and default folder paths that the
 * catalog editor control uses, and a constructor that applies some of them. Each CatalogColumn
 * list belongs to one grid or editor, and every name in a list starts with the prefix that the
 * constructor assigns to that grid or editor. C# runs field initializers before the constructor
 * body, so every list is already filled when the constructor uses it. The constructor first builds
 * the designer controls and then calls InitializeEditors. It then creates columns for the log and
 * trash grids from their lists. Finally it sets column prefixes on each editor and marks five of
 * them as meta editors.
 */
using TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS;
using TORLATIX.Core;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS
{
    public partial class ObservationCatalogEditor : UserControl
    {
        /// <summary>
        /// Column set for the catalog header grid. Every name starts with "CAT_", and the entries
        /// are listed in the order the columns are defined. Defaults that start with "=" (for
        /// example "=PrimaryKey", "=Now", "=MaxOrder") are tokens, not literal text. Other defaults
        /// are plain values: text such as "CH", booleans, or numbers such as 0 and 1.
        /// </summary>
        private List<CatalogColumn> m_catalogCols = new List<CatalogColumn>
        {
            new CatalogColumn("CAT_PK", "PrimaryKey", 22, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CAT_Catalog_REF", "Catalog_REF", 22, 1, 1, 0, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CAT_Profile_REF", "Profile_REF", 22, 1, 1, 0, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CAT_Country", "Country", 6, 3, 3, 100, 10, "CH", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CAT_Language", "Language", 6, 3, 3, 100, 10, "D", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CAT_BaseType", "Base type", 6, 3, 9, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CAT_CustomType", "Custom type", 6, 3, 9, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CAT_ObjectType", "Object type", 6, 3, 3, 100, 10, "SEC", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CAT_Style", "Style Flags", 6, 3, 10, 100, 0, 0, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CAT_Description", "Description", 10, 3, 1, 500, 2000, "<New Catalog...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CAT_Publisher", "Publisher", 10, 3, 1, 400, 100, "TORLATIX", ID_ENABLED_BITS.APP_ALL),

            // REHAB-1723[2014-09-22]
            new CatalogColumn("CAT_Copyright", "Copyright", 10, 3, 1, 400, 100, "(c)Copyright 2009-2014 TORLATIX AG, CH-9999 Exampletown", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CAT_Created", "Created", 10, 3, 5, 100, 0, "=Now", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CAT_Updated", "Last Changed", 10, 1, 5, 100, 0, "=Now", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CAT_Version", "Version", 10, 3, 1, 100, 20, "1.0.0.0", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CAT_IsCustom", "Is Custom?", 10, 1, 7, 100, 0, false, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CAT_IsInstalled", "Is Installed?", 10, 1, 7, 100, 0, true, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CAT_IsCloned", "Is Cloned?", 26, 1, 7, 100, 0, false, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CAT_AllowEdit", "Is Editable?", 10, 1, 7, 100, 0, false, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CAT_SortOrder", "Sort Order", 26, 0, 1, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CAT_SysData", "SysData", 26, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CAT_Deleted", "Deleted", 26, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CAT_TimeStamp", "TimeStamp", 26, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CAT_Control", "Control", 26, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };

        // REHAB-1497[2014-08-04]
        private bool m_deleteAllItems = true;

        /// <summary>
        /// Column set for the log grid. The constructor applies it with the "L_" prefix, so every
        /// name here must keep that prefix to match the grid.
        /// </summary>
        private List<CatalogColumn> m_catLogCols = new List<CatalogColumn>
        {
            new CatalogColumn("L_PK", "PrimaryKey", 18, 0, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("L_Database_REF", "Database_REF", 18, 0, 1, 0, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("L_TableDir_REF", "TableDir_REF", 18, 0, 1, 0, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("L_Record_REF", "Record_REF", 18, 0, 1, 0, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("L_Reference_REF", "Reference_REF", 18, 0, 1, 0, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("L_Key", "Log-Key", 3, 1, 1, 150, 0, "<New Logging...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("L_Type", "Log-Type", 3, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("L_Status", "Status", 3, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("L_DateTime", "Date/Time", 3, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("L_User", "User", 3, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("L_Workstation", "Workstation", 3, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("L_Memo", "Memo", 3, 1, 1, -1, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("L_Appendix", "Appendix", 18, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("L_Version", "Version", 18, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("L_GUID", "GUID", 18, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("L_Count", "Count", 18, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("L_Result", "Result", 18, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("L_Start", "Start", 18, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("L_Max", "Max", 18, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("L_Step", "Step", 18, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("L_SortOrder", "Sort Order", 18, 0, 1, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("L_SysData", "SysData", 18, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("L_Deleted", "Deleted", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("L_TimeStamp", "TimeStamp", 18, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("L_Control", "Control", 18, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };

        // REHAB-1497[2014-08-04]
        private bool m_loggingNewItems = true;

        /// <summary>
        /// Column set for the trash grid. The constructor applies it with the "T_" prefix. Renaming
        /// a column without that prefix breaks the match between this list and the prefix set on
        /// ultraGridTrash.
        /// </summary>
        private List<CatalogColumn> m_catTrashCols = new List<CatalogColumn>
        {
            new CatalogColumn("T_PK", "PrimaryKey", 18, 0, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("T_Type", "Type", 3, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("T_UndoPoint", "Undo Point", 3, 1, 1, 150, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("T_State", "Status", 3, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("T_User", "User", 3, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("T_Workstation", "Workstation", 3, 1, 1, 150, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("T_Memo", "Memo", 3, 1, 1, -1, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("T_TableDir_REF", "TableDir-REF", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("T_Record_REF", "Record-REF", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("T_Reference_REF", "Reference-REF", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("T_SysData", "SysData", 18, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("T_TimeStamp", "TimeStamp", 18, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("T_Control", "Control", 18, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };

        // REHAB-1497[2014-08-04]
        private bool m_loggingDeletedItems = true;

        /// <summary>
        /// Columns for the observation code-class editor. They use the "CLASS_" prefix that the
        /// constructor assigns to editorObsClass. CLASS_Catalog_FK defaults to the "=LinkKey"
        /// token.
        /// </summary>
        private List<CatalogColumn> m_codeClassCols = new List<CatalogColumn>
        {
            new CatalogColumn("CLASS_PK", "PrimaryKey", 18, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CLASS_Catalog_FK", "Catalog_FK", 18, 2, 1, 100, 0, "=LinkKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CLASS_Level", "Level", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CLASS_Item", "Class Item", 3, 3, 1, -1, 100, "<New Class...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CLASS_Remarks", "Remarks", 2, 1, 1, 400, 2000, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CLASS_ChildCaption", "Child Caption", 2, 1, 1, 300, 100, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CLASS_IsVirtual", "Is Virtual?", 2, 1, 7, 100, 0, false, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CLASS_Translation_ID", "Translation-ID", 2, 1, 1, 200, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CLASS_Icon_ID", "Icon-ID", 2, 1, 1, 200, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CLASS_SortOrder", "Sort Order", 2, 1, 4, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CLASS_SysData", "SysData", 18, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CLASS_Deleted", "Deleted", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CLASS_TimeStamp", "TimeStamp", 18, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CLASS_Control", "Control", 18, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };

        // REHAB-1497[2014-08-04]
        private bool m_loggingAddedProfiles = true;

        /// <summary>
        /// Columns for the base-code editor, using the "BC_" prefix. m_scoreBCCols uses the same
        /// column names with different settings, so a renamed column here must be renamed there as
        /// well.
        /// </summary>
        private List<CatalogColumn> m_baseCodeCols = new List<CatalogColumn>
        {
            new CatalogColumn("BC_PK", "PrimaryKey", 18, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_Class_FK", "Class_FK", 18, 2, 1, 100, 0, "=LinkKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_Catalog_FK", "Catalog_FK", 18, 2, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_Ordinal", "Ordinal", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_Level", "Level", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_Code", "Code", 3, 3, 1, 75, 10, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_Item", "BaseCode Item", 3, 3, 1, -1, 100, "<New Base Code...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_ObsText", "Observation-Text", 2, 1, 1, 400, 120, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_ObsText2", "Observation-Text (Ex)", 2, 1, 1, 400, 255, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_TypeFlags", "Type Flags", 2, 1, 10, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_Construction", "Construction", 2, 1, 3, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_Remarks", "Remarks", 2, 1, 1, 400, 2000, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_AltCode", "Alternate Code", 2, 1, 1, 100, 10, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_MetaCode", "Meta Code", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_Follower", "Follower Code", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_ChildCaption", "Child Caption", 2, 1, 1, 300, 100, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_CloseCode", "Close Code", 2, 1, 1, 100, 10, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_IsVirtual", "Is Virtual?", 2, 1, 7, 100, 0, false, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_AutoPicture", "Auto Picture?", 2, 1, 7, 100, 0, false, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_Translation_ID", "Translation-ID", 2, 1, 1, 200, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_CodeClass", "Rehab. Code-Class", 2, 1, 1, 100, 10, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_SortOrder", "Sort Order", 2, 1, 4, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_SysData", "SysData", 18, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_Deleted", "Deleted?", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_TimeStamp", "TimeStamp", 18, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_Control", "Control", 18, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };
        /// <summary>
        /// Columns for the first extension level. Here "=LinkKey" sits on CE_BaseCode_FK.
        /// </summary>
        private List<CatalogColumn> m_charExt1Cols = new List<CatalogColumn>
        {
            new CatalogColumn("CE_PK", "PrimaryKey", 18, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_BaseCode_FK", "BaseCode_FK", 18, 2, 1, 100, 0, "=LinkKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_Catalog_FK", "Catalog_FK", 18, 2, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_CharExt_REF", "CharExt_REF", 18, 1, 1, 0, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_Ordinal", "Ordinal", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_Level", "Level", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_Code", "Code", 3, 3, 1, 75, 10, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_Item", "Extension 1 Item", 3, 3, 1, -1, 100, "<New Extension 1...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_ObsText", "Observation-Text", 2, 1, 1, 400, 120, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_ObsText2", "Observation-Text (Ex)", 2, 1, 1, 400, 255, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_TypeFlags", "Type Flags", 2, 1, 10, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_Construction", "Construction", 2, 1, 3, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_Remarks", "Remarks", 2, 1, -1, 400, 2000, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_AltCode", "Alternate Code", 2, 1, 1, 100, 10, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_MetaCode", "Meta Code", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_Follower", "Follower Code", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_ChildCaption", "Child Caption", 2, 1, 1, 300, 100, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_CloseCode", "Close Code", 2, 1, 1, 100, 10, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_AutoPicture", "Auto Picture?", 2, 1, 7, 100, 0, false, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_Translation_ID", "Translation-ID", 2, 1, 7, 200, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_CodeClass", "Rehab. Code-Class", 2, 1, 7, 100, 10, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_SortOrder", "Sort Order", 2, 1, 4, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_SysData", "SysData", 18, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_Deleted", "Deleted?", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_TimeStamp", "TimeStamp", 18, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_Control", "Control", 18, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };
        /// <summary>
        /// Columns for the second extension level. The names match m_charExt1Cols, since both
        /// editors use the "CE_" prefix. The difference is that "=LinkKey" sits on CE_CharExt_REF
        /// rather than CE_BaseCode_FK.
        /// </summary>
        private List<CatalogColumn> m_charExt2Cols = new List<CatalogColumn>
        {
            new CatalogColumn("CE_PK", "PrimaryKey", 18, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL), //2018NOV
            new CatalogColumn("CE_BaseCode_FK", "BaseCode_FK", 18, 2, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),       //2018NOV
            new CatalogColumn("CE_Catalog_FK", "Catalog_FK", 18, 2, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),   //2018NOV    
            new CatalogColumn("CE_CharExt_REF", "CharExt_REF", 18, 1, 1, 100, 0, "=LinkKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_Ordinal", "Ordinal", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_Level", "Level", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_Code", "Code", 3, 3, 1, 75, 10, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_Item", "Extension 2 Item", 3, 3, 1, -1, 100, "<New Extension 2...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_ObsText", "Observation-Text", 2, 1, 1, 400, 120, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_ObsText2", "Observation-Text (Ex)", 2, 1, 1, 400, 255, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_TypeFlags", "Type Flags", 2, 1, 10, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_Construction", "Construction", 2, 1, 3, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_Remarks", "Remarks", 2, 1, -1, 400, 2000, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_AltCode", "Alternate Code", 2, 1, 1, 100, 10, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_MetaCode", "Meta Code", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_Follower", "Follower Code", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_ChildCaption", "Child Caption", 2, 1, 1, 300, 100, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_CloseCode", "Close Code", 2, 1, 1, 100, 10, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_AutoPicture", "Auto Picture?", 2, 1, 7, 100, 0, false, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_Translation_ID", "Translation-ID", 2, 1, 7, 200, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_CodeClass", "Rehab. Code-Class", 2, 1, 7, 100, 10, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_SortOrder", "Sort Order", 2, 1, 4, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_SysData", "SysData", 18, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_Deleted", "Deleted?", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_TimeStamp", "TimeStamp", 18, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CE_Control", "Control", 18, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };
        /// <summary>
        /// Columns for the observation parameter editor, which carries both the "PARAM_" and "PX_"
        /// prefixes. Both prefixes are needed because the list mixes PARAM_ and PX_ columns. It
        /// holds two primary keys: PARAM_PK defaults to "=NewGuid" and PX_PK to "=PrimaryKey".
        /// </summary>
        private List<CatalogColumn> m_paramXCols = new List<CatalogColumn>
        {
            new CatalogColumn("PARAM_PK", "PrimaryKey", 18, 2, 1, 300, 0, "=NewGuid", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_Catalog_FK", "Catalog_FK", 18, 2, 1, 100, 0, "=LinkKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_Placeholder", "Placeholder", 3, 2, 1, 150, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_Caption", "Caption", 3, 2, 1, -1, 100, "<New Parameter...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_ID", "Parameter-ID", 18, 0, 1, 200, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_Prefix", "Prefix", 18, 0, 1, 150, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_Suffix", "Suffix", 18, 0, 1, 150, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_DataType", "Data type", 2, 2, 3, 100, 10, "TXT", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PX_Length", "Text Length", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PX_RangeFrom", "Range From", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PX_RangeTo", "Range To", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PX_Steps", "Steps", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PX_Precision", "Precision", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            
            // REHAB-1025[2014-07-15]
            new CatalogColumn("PARAM_Unit", "Unit", 2, 0, 9, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            
            new CatalogColumn("PARAM_Internal", "Internal Value", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PX_Visible", "Is Visible?", 2, 1, 7, 100, 0, true, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PX_Mandatory", "Is Mandatory?", 2, 1, 7, 100, 0, false, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PX_Default", "Default", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PX_InputFmt", "Input-Fmt.", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PX_DisplayFmt", "Display-Fmt.", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PX_ClockType", "Clock Type", 2, 1, 3, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PX_Column_ID", "Column-ID", 2, 3, 9, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            
            // REHAB-1025[2014-07-15]
            new CatalogColumn("PX_ListClass_ID", "ListClass-ID", 2, 1, 9, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            
            new CatalogColumn("PX_LinkedTo_REF", "LinkedTo-REF", 18, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_TypeFlags", "Type Flags", 2, 2, 10, 100, 0, 0, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_ToolTip", "Tool Tip", 18, 0, 1, 400, 2000, null, ID_ENABLED_BITS.APP_ALL),

            new CatalogColumn("PX_PK", "PrimaryKey", 18, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PX_BaseCode_FK", "BaseCode_FK", 18, 2, 1, 0, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PX_CharExt_FK", "CharExt_FK", 18, 2, 1, 0, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PX_Param_FK", "Param_FK", 18, 2, 1, 100, 0, "=ParamKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_SortOrder", "Sort Order", 18, 0, 1, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_SysData", "SysData", 18, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_Deleted", "Deleted?", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_TimeStamp", "TimeStamp", 18, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_Control", "Control", 18, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PX_SysData", "SysData", 18, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PX_Deleted", "Deleted?", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PX_TimeStamp", "TimeStamp", 18, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PX_Control", "Control", 18, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };
        /// <summary>
        /// Columns for the plain parameter editor, using the "PARAM_" prefix only. The placeholder
        /// default "@&lt;New Placeholder...&gt;" starts with "@", while the other new-row captions
        /// do not.
        /// </summary>
        private List<CatalogColumn> m_paramCols = new List<CatalogColumn>
        {
            new CatalogColumn("PARAM_PK", "PrimaryKey", 18, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            
            // REHAB-1025[2014-07-15]

            new CatalogColumn("PARAM_Catalog_FK", "Catalog_FK", 18, 2, 1, 100, 0, "=LinkKey", ID_ENABLED_BITS.APP_ALL),

            // REHAB-1497[2014-08-08]
            new CatalogColumn("PARAM_Placeholder", "Placeholder", 3, 3, 1, 150, 50, "@<New Placeholder...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_Caption", "Caption", 3, 3, 1, -1, 100, "<New Parameter...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_ID", "Parameter-ID", 2, 1, 1, 200, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_Prefix", "Prefix", 2, 1, 1, 150, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_Suffix", "Suffix", 2, 1, 1, 150, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_DataType", "Data Type", 2, 3, 3, 100, 10, "TXT", ID_ENABLED_BITS.APP_ALL),

            new CatalogColumn("PARAM_Unit", "Unit", 2, 1, 9, 100, 50, null, ID_ENABLED_BITS.APP_ALL),

            new CatalogColumn("PARAM_Internal", "Internal Value", 18, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_TypeFlags", "Type Flags", 2, 3, 10, 100, 0, 0, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_ToolTip", "Tool Tip", 2, 1, 1, 400, 2000, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_SortOrder", "Sort Order", 2, 1, 4, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_SysData", "SysData", 18, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_Deleted", "Deleted", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_TimeStamp", "TimeStamp", 18, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PARAM_Control", "Control", 18, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };
        /// <summary>
        /// Columns for the parameter-type editor ("PT_"). PT_TypeFlag defaults to the "=MaxBitMask"
        /// token.
        /// </summary>
        private List<CatalogColumn> m_paramTypeCols = new List<CatalogColumn>
        {
            new CatalogColumn("PT_PK", "PrimaryKey", 18, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PT_Catalog_FK", "Catalog_FK", 18, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PT_TypeFlag", "Flag-No.", 3, 3, 3, 150, 100, "=MaxBitMask", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PT_Description", "Description", 3, 3, 1, -1, 300, "<New Paramweter Type...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PT_Icon_ID", "Icon-ID", 2, 1, 1, 200, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PT_SortOrder", "Sort Order", 2, 1, 4, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PT_SysData", "SysData", 18, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PT_Deleted", "Deleted", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PT_TimeStamp", "TimeStamp", 18, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PT_Control", "Control", 18, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };
        /// <summary>
        /// Columns for the code-type editor ("CT_"). CT_TypeFlag also defaults to "=MaxBitMask".
        /// </summary>
        private List<CatalogColumn> m_codeTypeCols = new List<CatalogColumn> {
            new CatalogColumn("CT_PK", "PrimaryKey", 18, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CT_Catalog_FK", "Catalog_FK", 18, 2, 1, 100, 0, "=LinkKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CT_TypeFlag", "Type Flags", 3, 3, 3, 150, 0, "=MaxBitMask", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CT_Description", "Description", 3, 3, 1, -1, 300, "<New Type Code...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CT_Code", "Type Code", 2, 1, 1, 200, 10, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CT_Level", "Type Level", 2, 1, 1, 200, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CT_Icon_ID", "Icon-ID", 2, 1, 1, 200, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CT_SortOrder", "Sort Order", 2, 1, 4, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CT_SysData", "SysData: ", 18, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CT_Deleted", "Deleted", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CT_TimeStamp", "TimeStamp", 18, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CT_Control", "Control", 18, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };
        /// <summary>
        /// Columns for the profile editor. The list combines "PRO_" and "CPX_" columns, which is
        /// why editorProfile is given both prefixes. The list carries two primary keys: PRO_PK uses
        /// "=NewGuid" and CPX_PK uses "=PrimaryKey".
        /// </summary>
        private List<CatalogColumn> m_profileXCols = new List<CatalogColumn>
        {
            new CatalogColumn("PRO_PK", "PrimaryKey", 18, 2, 1, 300, 0, "=NewGuid", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PRO_CatPro_REF", "CatPro_REF", 18, 1, 1, 0, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PRO_CatDir_REF", "CatDir_REF", 18, 1, 1, 0, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PRO_Format", "Profile Name/Format", 3, 3, 1, 300, 50, "<New Profile...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CPX_PK", "PrimaryKey", 18, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CPX_Catalog_FK", "Catalog_FK", 18, 1, 1, 100, 0, "=LinkKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CPX_Profile_FK", "Profile_FK", 18, 1, 1, 0, 0, "=ProfileKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CPX_IsStart", "Is Start?", 3, 1, 7, 100, 0, false, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CPX_IsValvaRia", "Is ValvaRia?", 3, 1, 7, -1, 0, false, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PRO_Description", "Description", 2, 1, 1, 500, 100, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PRO_ExportType", "Export Type", 2, 1, 1, 150, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PRO_Created", "Created", 2, 3, 5, 100, 0, "=Now", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PRO_Updated", "Updated", 2, 1, 5, 100, 0, "=Now", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PRO_Scored", "Is Scored?", 2, 1, 7, 100, 0, false, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PRO_SortOrder", "Sort Order", 18, 0, 1, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PRO_SysData", "SysData", 18, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PRO_Deleted", "Deleted", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PRO_TimeStamp", "TimeStamp", 18, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("PRO_Control", "Control", 18, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CPX_SysData", "SysData", 18, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CPX_Deleted", "Deleted", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CPX_TimeStamp", "TimeStamp", 18, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CPX_Control", "Control", 18, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };
        /// <summary>
        /// Columns for the list-class editor ("LC_"). LC_Profile_FK defaults to "=LinkKey".
        /// </summary>
        private List<CatalogColumn> m_listClassCols = new List<CatalogColumn> {
            new CatalogColumn("LC_PK", "PrimaryKey", 18, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LC_Profile_FK", "Profile_FK", 18, 2, 1, 100, 0, "=LinkKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LC_Class_ID", "ListClass-ID", 3, 3, 1, 200, 50, "<New List Class-ID...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LC_Caption", "ListClass Caption", 3, 3, 1, -1, 100, "<New List Class...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LC_TypeFlags", "Type Flags", 2, 3, 10, 100, 0, 0, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LC_Range", "Text Range", 2, 1, 1, 200, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LC_FileName", "File Name", 2, 1, 1, 200, 255, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LC_Icon_ID", "Icon-ID", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LC_SortOrder", "Sort Order", 2, 1, 4, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LC_SysData", "SysData", 18, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LC_Deleted", "Deleted", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LC_TimeStamp", "TimeStamp", 18, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LC_Control", "Control", 18, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };
        /// <summary>
        /// Columns for list items under a list class ("LIST_"). The same names appear again in
        /// m_columnListCols.
        /// </summary>
        private List<CatalogColumn> m_listItemCols = new List<CatalogColumn>
        {
            new CatalogColumn("LIST_PK", "PrimaryKey", 18, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Class_FK", "Class_FK", 18, 2, 1, 100, 0, "=LinkKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Item_ID", "ListItem-ID", 2, 1, 1, 200, 50, null, ID_ENABLED_BITS.APP_ALL),   //REHAB-1022[2014-06-18]
            new CatalogColumn("LIST_Operator", "Operator", 3, 1, 9, 110, 10, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Item", "Item", 3, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Caption", "List Caption", 3, 3, 1, -1, 100, "<New List Item...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Internal", "Internal Value", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Construction", "Construction", 2, 1, 3, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Comment", "Need Comment?", 2, 1, 7, 0, 0, false, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Description", "Description", 2, 1, 1, 400, 2000, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_ScoreH", "Score-H/Score-Rating", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_GradeH", "Grade-H/Grade-Rating", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),

            // REHAB-1007[2014-06-17]
            new CatalogColumn("LIST_ScoreS", "Score-S", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),  // optional
            new CatalogColumn("LIST_GradeS", "Grade-S", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),  // optional
            new CatalogColumn("LIST_ScoreO", "Score-O", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),  // optional
            new CatalogColumn("LIST_GradeO", "Grade-O", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),  // optional

            // REHAB-1025[2014-07-15]
            new CatalogColumn("LIST_ItemColor", "Color", 2, 1, 13, 0, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Param_ID", "Parameter-ID", 2, 1, 9, 200, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Icon_ID", "Icon-ID", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Translation_ID", "Translation-ID", 2, 1, 1, 200, 50, null, ID_ENABLED_BITS.APP_ALL),

            new CatalogColumn("LIST_SortOrder", "Sort Order", 2, 1, 4, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_SysData", "SysData", 18, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Deleted", "Deleted", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_TimeStamp", "TimeStamp", 18, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Control", "Control", 18, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };
        /// <summary>
        /// Columns for the data-array-type editor ("DAT_"). DAT_Type defaults to the "=MaxInt"
        /// token.
        /// </summary>
        private List<CatalogColumn> m_datCols = new List<CatalogColumn> {
            new CatalogColumn("DAT_PK", "PrimaryKey", 18, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("DAT_Profile_FK", "Profile_FK", 18, 1, 0, 0, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("DAT_Type", "Type-No.", 3, 3, 1, 75, 0, "=MaxInt", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("DAT_Description", "DAT Description", 3, 3, 1, -1, 50, "<New DAT Collective...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("DAT_Table_ID", "Table-ID", 2, 1, 1, 200, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("DAT_Collective", "Collective", 2, 1, 1, 200, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("DAT_SortOrder", "Sort Order", 2, 1, 4, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("DAT_SysData", "SysData", 18, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("DAT_Deleted", "Deleted", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("DAT_TimeStamp", "TimeStamp", 18, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("DAT_Control", "Control", 18, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };
        /// <summary>
        /// Columns for the column-definition editor ("COL_"). COL_DataType defaults to "TXT", the
        /// code of the "Text" entry in m_listDataType.
        /// </summary>
        private List<CatalogColumn> m_columnCols = new List<CatalogColumn> {
            new CatalogColumn("COL_PK", "PrimaryKey", 18, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_Profile_FK", "Profile_FK", 18, 2, 1, 0, 0, "=LinkKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_TableDir_REF", "TableDir_REF", 18, 1, 1, 0, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_DataArrayType", "Data Array Type", 18, 3, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_Column_ID", "Column-ID", 3, 3, 1, 200, 50, "<New Column-ID...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_Caption", "Column Caption", 3, 3, 1, -1, 50, "<New Column...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_Virtual", "Is Virtual?", 2, 1, 7, 100, 0, false, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_Visible", "Is Visible?", 2, 1, 7, 100, 0, true, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_ReadOnly", "Is Read Only?", 2, 1, 7, 100, 0, false, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_Mandatory", "Is Mandatory?", 2, 1, 7, 100, 0, false, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_DataType", "Data Type", 2, 3, 3, 100, 10, "TXT", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_Length", "Text Length", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_RangeFrom", "Range From", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_RangeTo", "Range To", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_Steps", "Steps", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_Precision", "Precision", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_Unit", "Unit", 2, 1, 9, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_Internal", "Internal Value", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_Default", "Default", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_InputFmt", "Input-Fmt.", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_DisplayFmt", "Display-Fmt.", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_ToolTip", "Tool Tip", 2, 1, 1, 400, 2000, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_Export_ID", "Export-ID", 2, 1, 1, 200, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_TypeFlags", "Type Flags", 18, 2, 10, 100, 0, 0, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_Category", "Category", 18, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_ListClass_REF", "ListClass_REF", 2, 1, 3, 300, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_RefDataArrayType", "Reference-DAT", 18, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_RefColumn_ID", "Reference-ID", 18, 1, 1, 200, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_Transport", "Is Transport?", 2, 1, 7, 100, 0, false, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_SortOrder", "Sort Order", 2, 1, 4, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_SysData", "SysData", 18, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_Deleted", "Deleted", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_TimeStamp", "TimeStamp", 18, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("COL_Control", "Control", 18, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };
        /// <summary>
        /// The same LIST_ column names as m_listItemCols, for the column-list editor. Most columns
        /// here pass 18 as the third argument where m_listItemCols passes 2 or 3.
        /// </summary>
        private List<CatalogColumn> m_columnListCols = new List<CatalogColumn>
        {
            new CatalogColumn("LIST_PK", "PrimaryKey", 18, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Class_FK", "Class_FK", 18, 2, 1, 100, 0, "=LinkKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Item_ID", "ListItem-ID", 18, 1, 1, 200, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Operator", "Operator", 18, 1, 9, 110, 10, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Item", "Item", 3, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Caption", "List Caption", 3, 3, 1, -1, 100, "<New List Item...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Internal", "Internal Value", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Construction", "Construction", 2, 1, 3, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Comment", "Need Comment?", 2, 1, 7, 0, 0, false, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Description", "Description", 2, 1, 1, 400, 2000, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_ScoreH", "Score-H", 18, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_GradeH", "Grade-H", 18, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),

            // REHAB-1007[2014-06-17]
            new CatalogColumn("LIST_ScoreS", "Score-S", 18, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),  // optional
            new CatalogColumn("LIST_GradeS", "Grade-S", 18, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),  // optional
            new CatalogColumn("LIST_ScoreO", "Score-O", 18, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),  // optional
            new CatalogColumn("LIST_GradeO", "Grade-O", 18, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),  // optional

            // REHAB-1025[2014-07-15]
            new CatalogColumn("LIST_ItemColor", "Color", 18, 1, 13, 0, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Param_ID", "Parameter-ID", 18, 1, 9, 200, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Icon_ID", "Icon-ID", 18, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Translation_ID", "Translation-ID", 18, 1, 1, 200, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_SortOrder", "Sort Order", 2, 1, 4, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_SysData", "SysData", 18, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Deleted", "Deleted", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_TimeStamp", "TimeStamp", 18, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("LIST_Control", "Control", 18, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };
        /// <summary>
        /// Columns for the scoring view of base codes. The names match m_baseCodeCols, so both
        /// lists must change together. Most columns pass 0 as the fourth argument where
        /// m_baseCodeCols passes 1 or 3.
        /// </summary>
        private List<CatalogColumn> m_scoreBCCols = new List<CatalogColumn> {
            // SCORING EDITOR COLUMNS
            
            new CatalogColumn("BC_PK", "PrimaryKey", 18, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_Class_FK", "Class_FK", 18, 2, 1, 0, 0, "=LinkKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_Catalog_FK", "Catalog_FK", 18, 2, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_Ordinal", "Ordinal", 2, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_Level", "Level", 2, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_Code", "Code", 3, 2, 1, 75, 10, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_Item", "BaseCode Item", 3, 2, 1, -1, 100, "<New Base Code...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_ObsText", "Observation-Text", 2, 0, 1, 400, 120, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_ObsText2", "Observation-Text (Ex)", 18, 0, 1, 400, 255, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_TypeFlags", "Type Flags", 18, 0, 10, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_Construction", "Construction", 18, 0, 3, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_Remarks", "Remarks", 18, 0, 1, 400, 2000, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_AltCode", "Alternate Code", 18, 0, 1, 100, 10, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_Follower", "Follower Code", 18, 0, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_ChildCaption", "Child Caption", 18, 0, 1, 300, 100, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_CloseCode", "Close Code", 18, 0, 1, 100, 10, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_IsVirtual", "Is Virtual?", 18, 0, 7, 100, 0, false, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_AutoPicture", "Auto Picture?", 18, 0, 7, 100, 0, false, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_Translation_ID", "Translation-ID", 18, 0, 1, 200, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_CodeClass", "Rehab. Code-Class", 18, 0, 1, 100, 10, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_SortOrder", "Sort Order", 18, 0, 1, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_SysData", "SysData", 18, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_Deleted", "Deleted?", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_TimeStamp", "TimeStamp", 18, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("BC_Control", "Control", 18, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };
        /// <summary>
        /// Columns for rating formulas ("RAT_"). RAT_Reference_ID defaults to "SEC", which is the
        /// first entry of m_listReferenceID.
        /// </summary>
        private List<CatalogColumn> m_ratingCols = new List<CatalogColumn> {
            new CatalogColumn("RAT_PK", "PrimaryKey", 18, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAT_Catalog_FK", "Catalog_FK", 18, 2, 1, 0, 0, "=LinkKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAT_BaseCode_FK", "BaseCode_FK", 18, 1, 1, 0, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAT_CharExt_FK", "CharExt_FK", 18, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAT_Reference_ID", "Reference-ID", 2, 1, 9, 100, 10, "SEC", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAT_CodeClass", "Code Class", 2, 3, 1, 100, 10, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAT_CodeMask", "Code Mask", 3, 3, 8, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAT_CodeExtension", "Code Extension", 2, 1, 9, 75, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAT_Part", "Node Part", 2, 1, 9, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAT_Grade", "Grade Formula", 3, 1, 8, 500, 255, "<New Rating Formula...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAT_Score", "Score Formula", 3, 1, 8, 500, 255, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAT_Construction", "Construction", 2, 1, 3, 100, 0, null, ID_ENABLED_BITS.APP_ALL), // REHAB-1025[2014-07-16]
            new CatalogColumn("RAT_Operator", "Operator", 3, 1, 9, 50, 10, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAT_Quantification", "Quantification", 3, 1, 1, -1, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAT_SortOrder", "Sort Order", 2, 1, 4, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAT_SysData", "SysData", 18, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAT_Deleted", "Deleted", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAT_TimeStamp", "TimeStamp", 18, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAT_Control", "Control", 18, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };
        /// <summary>
        /// Columns for object rating formulas ("RAO_"). RAO_TargetType defaults to "S", the Score
        /// entry in m_listTargetType.
        /// </summary>
        private List<CatalogColumn> m_ratObjCols = new List<CatalogColumn> {
            new CatalogColumn("RAO_PK", "PrimaryKey", 18, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAO_Catalog_FK", "Catalog_FK", 18, 2, 1, 0, 0, "=LinkKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAO_Reference_ID", "Reference-ID", 2, 1, 9, 100, 10, "SEC", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAO_Target_ID", "Target-ID", 3, 3, 1, 130, 50, "<New Object-ID...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAO_TargetType", "Target Type", 2, 3, 3, 100, 1, "S", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAO_Formula", "Object Formula", 3, 3, 8, -1, 255, "<New Object Formula...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAO_SortOrder", "Sort Order", 2, 1, 4, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAO_SysData", "SysData", 18, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAO_Deleted", "Deleted", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAO_TimeStamp", "TimeStamp", 18, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAO_Control", "Control", 18, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };
        /// <summary>
        /// Columns for overall rating formulas ("RAV_"). The layout mirrors m_ratObjCols and adds a
        /// description column.
        /// </summary>
        private List<CatalogColumn> m_ratOvrCols = new List<CatalogColumn> {
            new CatalogColumn("RAV_PK", "PrimaryKey", 18, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAV_Catalog_FK", "Catalog_FK", 18, 2, 1, 100, 0, "=LinkKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAV_Reference_ID", "Reference-ID", 2, 1, 9, 100, 10, "SEC", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAV_Target_ID", "Target-ID", 3, 3, 1, 130, 50, "<New Overall-ID...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAV_TargetType", "Target Type", 2, 3, 3, 100, 1, "S", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAV_Formula", "Overall Formula", 3, 3, 8, -1, 255, "<New Overall Formula...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAV_Description", "Description", 2, 1, 1, 100, 2000, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAV_SortOrder", "Sort Order", 2, 1, 4, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAV_SysData", "SysData", 18, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAV_Deleted", "Deleted", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAV_TimeStamp", "TimeStamp", 18, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAV_Control", "Control", 18, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };
        /// <summary>
        /// Columns for rating parameters ("RAP_").
        /// </summary>
        private List<CatalogColumn> m_ratParamCols = new List<CatalogColumn> {
            new CatalogColumn("RAP_PK", "PrimaryKey", 18, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAP_Catalog_FK", "Catalog_FK", 18, 2, 1, 100, 0, "=LinkKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAP_Reference_ID", "Reference-ID", 2, 1, 9, 100, 10, "SEC", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAP_Key", "Parameter Key", 3, 3, 1, 100, 5, "<New Parameter Key...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAP_Name", "Parameter Name", 2, 1, 1, -1, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAP_Formula", "Parameter Formula", 3, 3, 8, 300, 255, "<New Parameter Formula...>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAP_Description", "Description", 2, 1, 1, 100, 2000, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAP_SortOrder", "Sort Order", 2, 1, 4, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAP_SysData", "SysData", 18, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAP_Deleted", "Deleted", 18, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAP_TimeStamp", "TimeStamp", 18, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("RAP_Control", "Control", 18, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };

        // LIST OPTIONS
        private List<AdvancedItem> m_listObjectType = new List<AdvancedItem>
        {
            new AdvancedItem(new string[] {"SEC"}, "SEC", 0, null, null, false),
            new AdvancedItem(new string[] {"NOD"}, "NOD", 0, null, null, false),
            new AdvancedItem(new string[] {"LAT"}, "LAT", 0, null, null, false)
        };

        /// <summary>
        /// Style-flag names. Each entry has a null value, so the meaning of an entry comes only
        /// from its position in the list. Insert new flags only at the end, so that existing
        /// positions keep their place.
        /// </summary>
        private List<AdvancedItem> m_maskStyleFlag = new List<AdvancedItem> {
            new AdvancedItem(new string[] {"Well Formatted"}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"German Type"}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"English Type"}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"Danish Type"}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"Custom Type"}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"Japan Type"}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"Medelin Type"}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"Australia Type"}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"EN13508 Type"}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"Isybau 96/2001 Type"}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"ATV-M143 Type"}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"Digikan Type"}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"Isybau XML Type"}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"Dandas Type"}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"BRAREZA-PACP Type"}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"DWA-M149 Type"}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"Manhole Type"}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"Lateral Type"}, null, 0, null, null, false), // REHAB-358[2014-01-31]
            new AdvancedItem(new string[] {"Is Imperial"}, null, 0, null, null, false), // REHAB-393[2014-02-21]
            new AdvancedItem(new string[] {"Up/Down Concept"}, null, 0, null, null, false), // REHAB-455[2014-04-14]
            new AdvancedItem(new string[] {"Has Exceptions"}, null, 0, null, null, false), // REHAB-493[2014-04-28]
            new AdvancedItem(new string[] {"Quick View Austria"}, null, 0, null, null, false), // REHAB-897[2014-06-04]
            new AdvancedItem(new string[] {"Has Ratings"}, null, 0, null, null, false), // REHAB-1024[2014-06-18]
            new AdvancedItem(new string[] {"Has Exchange"}, null, 0, null, null, false),  // REHAB-1742[2014-10-04]
            new AdvancedItem(new string[] {"RAPPORT-145 (Norway)"}, null, 0, null, null, false),  // REHAB-1898[2014-11-26]
            new AdvancedItem(new string[] {"New Zealand (NZPIM)"}, null, 0, null, null, false),  // REHAB-2176[2015-01-21]
            new AdvancedItem(new string[] {"NRW Defect Classes"}, null, 0, null, null, false),  // REHAB-2193[2015-02-03]
            new AdvancedItem(new string[] {"WRC Domestic Drains"}, null, 0, null, null, false),  // REHAB-2013[2015-02-04]
            new AdvancedItem(new string[] {"DDMS-CD535 Type"}, null, 0, null, null, false),  // REHAB-1740[2015-03-05]
            new AdvancedItem(new string[] {"Netherland EN Type"}, null, 0, null, null, false),  // REHAB-2865[2015-05-11]
            new AdvancedItem(new string[] {"RAPPORT-234 (Norway)"}, null, 0, null, null, false),  // REHAB-2866[2015-05-11]
            new AdvancedItem(new string[] {"3D Compatible"}, null, 0, null, null, false), // REHAB-3785[2016-01-28]
            new AdvancedItem(new string[] {"Protected"}, null, 0, null, null, false) // REHAB-11871 [2018-07-13]
        };

        /// <summary>
        /// Data-type choices. Each value is a three-letter code such as "TXT" or "DEC". "Unknown"
        /// has a null value. The "TXT" default in the column lists must stay present here.
        /// </summary>
        private List<AdvancedItem> m_listDataType = new List<AdvancedItem>
        {
            new AdvancedItem(new string[] {"Unknown"}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"Guid"}, "GUI", 0, null, null, false),
            new AdvancedItem(new string[] {"Boolean"}, "BOL", 0, null, null, false),
            new AdvancedItem(new string[] {"Decimal"}, "DEC", 0, null, null, false),
            new AdvancedItem(new string[] {"Integer"}, "INT", 0, null, null, false),
            new AdvancedItem(new string[] {"Time"}, "TIM", 0, null, null, false),
            new AdvancedItem(new string[] {"Date/Time"}, "DAT", 0, null, null, false),
            new AdvancedItem(new string[] {"Text"}, "TXT", 0, null, null, false)
        };

        // REHAB-1025[2014-07-15]
        private List<AdvancedItem> m_listUnit = new List<AdvancedItem>
        {
	        new AdvancedItem(new string[] {"mm"}, "mm", 0, null, null, false),
	        new AdvancedItem(new string[] {"mm²"}, "mm²", 0, null, null, false),
	        new AdvancedItem(new string[] {"mm³"}, "mm³", 0, null, null, false),
	        new AdvancedItem(new string[] {"cm"}, "cm", 0, null, null, false),
	        new AdvancedItem(new string[] {"cm²"}, "cm²", 0, null, null, false),
	        new AdvancedItem(new string[] {"cm³"}, "cm³", 0, null, null, false),
	        new AdvancedItem(new string[] {"m"}, "m", 0, null, null, false),
	        new AdvancedItem(new string[] {"m²"}, "m²", 0, null, null, false),
	        new AdvancedItem(new string[] {"m³"}, "m³", 0, null, null, false),
	        new AdvancedItem(new string[] {"%"}, "%", 0, null, null, false),
	        new AdvancedItem(new string[] {"l"}, "l", 0, null, null, false),
	        new AdvancedItem(new string[] {"Inch"}, "in", 0, null, null, false),
	        new AdvancedItem(new string[] {"Square inch"}, "in²", 0, null, null, false),
	        new AdvancedItem(new string[] {"Cubic inch"}, "in³", 0, null, null, false),
	        new AdvancedItem(new string[] {"Feet"}, "ft", 0, null, null, false),
	        new AdvancedItem(new string[] {"Square feet"}, "ft²", 0, null, null, false),
	        new AdvancedItem(new string[] {"Cubic feet"}, "ft³", 0, null, null, false)
        };

        /// <summary>
        /// Flag-number choices. Each value is the decimal text of a single power of two, for
        /// example "16" = 1 &lt;&lt; 4 = 0x10. The last entry, "549755813888" = 1 &lt;&lt; 39, does
        /// not fit in 32 bits, so it needs a 64-bit type.
        /// </summary>
        private List<AdvancedItem> m_listFlagType = new List<AdvancedItem> {
            new AdvancedItem(new string[] {"0  [00000000000000000000000000000000, 0x0]"}, "0", 0, null, null, false),
            new AdvancedItem(new string[] {"1  [00000000000000000000000000000001, 0x1]"}, "1", 0, null, null, false),
            new AdvancedItem(new string[] {"2  [00000000000000000000000000000010, 0x2]"}, "2", 0, null, null, false),
            new AdvancedItem(new string[] {"4  [00000000000000000000000000000100, 0x4]"}, "4", 0, null, null, false),
            new AdvancedItem(new string[] {"8  [00000000000000000000000000001000, 0x8]"}, "8", 0, null, null, false),
            new AdvancedItem(new string[] {"16  [00000000000000000000000000010000, 0x10]"}, "16", 0, null, null, false),
            new AdvancedItem(new string[] {"32  [00000000000000000000000000100000, 0x20]"}, "32", 0, null, null, false),
            new AdvancedItem(new string[] {"64  [00000000000000000000000001000000, 0x40]"}, "64", 0, null, null, false),
            new AdvancedItem(new string[] {"128  [00000000000000000000000010000000, 0x80]"}, "128", 0, null, null, false),
            new AdvancedItem(new string[] {"256  [00000000000000000000000100000000, 0x100]"}, "256", 0, null, null, false),
            new AdvancedItem(new string[] {"512  [00000000000000000000001000000000, 0x200]"}, "512", 0, null, null, false),
            new AdvancedItem(new string[] {"1024  [00000000000000000000010000000000, 0x400]"}, "1024", 0, null, null, false),
            new AdvancedItem(new string[] {"2048  [00000000000000000000100000000000, 0x800]"}, "2048", 0, null, null, false),
            new AdvancedItem(new string[] {"4096  [00000000000000000001000000000000, 0x1000]"}, "4096", 0, null, null, false),
            new AdvancedItem(new string[] {"8192  [00000000000000000010000000000000, 0x2000]"}, "8192", 0, null, null, false),
            new AdvancedItem(new string[] {"16384  [00000000000000000100000000000000, 0x4000]"}, "16384", 0, null, null, false),
            new AdvancedItem(new string[] {"32768  [00000000000000001000000000000000, 0x8000]"}, "32768", 0, null, null, false),
            new AdvancedItem(new string[] {"65536  [00000000000000010000000000000000, 0x10000]"}, "65536", 0, null, null, false),
            new AdvancedItem(new string[] {"131072  [00000000000000100000000000000000, 0x20000]"}, "131072", 0, null, null, false),
            new AdvancedItem(new string[] {"262144  [00000000000001000000000000000000, 0x40000]"}, "262144", 0, null, null, false),
            new AdvancedItem(new string[] {"524288  [00000000000010000000000000000000, 0x80000]"}, "524288", 0, null, null, false),
            new AdvancedItem(new string[] {"1048576  [00000000000100000000000000000000, 0x100000]"}, "1048576", 0, null, null, false),
            new AdvancedItem(new string[] {"2097152  [00000000001000000000000000000000, 0x200000]2"}, "2097152", 0, null, null, false),
            new AdvancedItem(new string[] {"4194304  [00000000010000000000000000000000, 0x400000]"}, "4194304", 0, null, null, false),
            new AdvancedItem(new string[] {"8388608  [00000000100000000000000000000000, 0x800000]"}, "8388608", 0, null, null, false),
            new AdvancedItem(new string[] {"16777216  [00000001000000000000000000000000, 0x1000000]"}, "16777216", 0, null, null, false),
            new AdvancedItem(new string[] {"33554432  [00000010000000000000000000000000, 0x2000000]"}, "33554432", 0, null, null, false),
            new AdvancedItem(new string[] {"67108864  [00000100000000000000000000000000, 0x4000000]"}, "67108864", 0, null, null, false),
            new AdvancedItem(new string[] {"134217728  [00001000000000000000000000000000, 0x8000000]"}, "134217728", 0, null, null, false),
            new AdvancedItem(new string[] {"268435456  [00010000000000000000000000000000, 0x10000000]"}, "268435456", 0, null, null, false),
            new AdvancedItem(new string[] {"536870912  [00100000000000000000000000000000, 0x20000000]"}, "536870912", 0, null, null, false),
            new AdvancedItem(new string[] {"1073741824  [01000000000000000000000000000000, 0x40000000]"}, "1073741824", 0, null, null, false),
            new AdvancedItem(new string[] {"2147483648  [10000000000000000000000000000000, 0x80000000]"}, "2147483648", 0, null, null, false),
            new AdvancedItem(new string[] {"4294967296  [100000000000000000000000000000000, 0x100000000]"}, "4294967296", 0, null, null, false),
            new AdvancedItem(new string[] {"8589934592  [1000000000000000000000000000000000, 0x200000000]"}, "8589934592", 0, null, null, false),
            new AdvancedItem(new string[] {"17179869184  [10000000000000000000000000000000000, 0x400000000]"}, "17179869184", 0, null, null, false),
            new AdvancedItem(new string[] {"34359738368  [100000000000000000000000000000000000, 0x800000000]"}, "34359738368", 0, null, null, false),
            new AdvancedItem(new string[] {"68719476736  [1000000000000000000000000000000000000, 0x1000000000]"}, "68719476736", 0, null, null, false),
            new AdvancedItem(new string[] {"137438953472  [10000000000000000000000000000000000000, 0x2000000000]"}, "137438953472", 0, null, null, false),
            new AdvancedItem(new string[] {"274877906944  [100000000000000000000000000000000000000, 0x4000000000]"}, "274877906944", 0, null, null, false),
            new AdvancedItem(new string[] {"549755813888  [1000000000000000000000000000000000000000, 0x8000000000]"}, "549755813888", 0, null, null, false)
        };

        /// <summary>
        /// List-class type-flag names. Like m_maskStyleFlag they have null values, so an entry is
        /// identified by its position. Keep the order, and append new flags at the end.
        /// </summary>
        private List<AdvancedItem> m_maskListClassTypeFlag = new List<AdvancedItem> {
            new AdvancedItem(new string[] {"Simple List"}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"Translated List"}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"Unlimited List"}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"Needs Empy Record"}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"Toggle List (DANDAS)"}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"Has Internals"}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"Non Standard Behavior"}, null, 0, null, null, false), // REHAB-1799[2015-01-06]
            new AdvancedItem(new string[] {"Color Condition List"}, null, 0, null, null, false), // REHAB-1834[2015-01-07]
            new AdvancedItem(new string[] {"Counter to 10"}, null, 0, null, null, false), // REHAB-1835[2015-01-07]
            new AdvancedItem(new string[] {"Counter to 100"}, null, 0, null, null, false), // REHAB-1835[2015-01-07]
            new AdvancedItem(new string[] {"Counter to 1000"}, null, 0, null, null, false), // REHAB-1835[2015-01-07]
            new AdvancedItem(new string[] {"Unlimited Counter"}, null, 0, null, null, false), // REHAB-1835[2015-01-07]
            new AdvancedItem(new string[] {"Reserved 1"}, null, 0, null, null, false), // REHAB-1835[2015-01-07]
            new AdvancedItem(new string[] {"Reserved 2"}, null, 0, null, null, false), // REHAB-1835[2015-01-07]
            new AdvancedItem(new string[] {"Reserved 3"}, null, 0, null, null, false), // REHAB-1835[2015-01-07]
            new AdvancedItem(new string[] {"Rating Only List"}, null, 0, null, null, false), // REHAB-2235[2015-01-09]
            new AdvancedItem(new string[] {"System Types List"}, null, 0, null, null, false), // REHAB-2235[2015-01-12]
            new AdvancedItem(new string[] {"External Types List"}, null, 0, null, null, false), // REHAB-2235[2015-01-12]
            new AdvancedItem(new string[] {"Other Types List"}, null, 0, null, null, false), // REHAB-2235[2015-01-12]
            new AdvancedItem(new string[] {"Reserved 4"}, null, 0, null, null, false), // REHAB-2235[2015-01-14]
            new AdvancedItem(new string[] {"Reserved 5"}, null, 0, null, null, false) // REHAB-2235[2015-01-14]
        };

        /// <summary>
        /// Construction choices with integer values. The values are not contiguous (0, 1, 2, 9, 10
        /// ... 17, 33). The number at the end of each caption repeats the value, for example "/10"
        /// goes with 10.
        /// </summary>
        private List<AdvancedItem> m_listConstruction = new List<AdvancedItem>
        {
            new AdvancedItem(new string[] {"Unknown (All)/0"}, 0, 0, null, null, false), // REHAB-1025[2014-07-14]
	        new AdvancedItem(new string[] {"Concrete (WRC)/1"}, 1, 0, null, null, false),
	        new AdvancedItem(new string[] {"Stoneware/Brickwork/Masonry (WRC & WSA)/2"}, 2, 0, null, null, false),
	        new AdvancedItem(new string[] {"Other (WSA)/9"}, 9, 0, null, null, false),
	        new AdvancedItem(new string[] {"Concrete (WSA)/10"}, 10, 0, null, null, false),
	        new AdvancedItem(new string[] {"Asbestos Cement (WSA)/11"}, 11, 0, null, null, false),
	        new AdvancedItem(new string[] {"Cast Iron & VC (WSA)/12"}, 12, 0, null, null, false),
	        new AdvancedItem(new string[] {"Plastic (WRC & WSA)/13"}, 13, 0, null, null, false),
	        new AdvancedItem(new string[] {"Steel (WRC)/14"}, 14, 0, null, null, false),
	        new AdvancedItem(new string[] {"Biegeweiche Rohre/Flexible sewers (EN & WSA)/17"}, 17, 0, null, null, false),
	        new AdvancedItem(new string[] {"Biegesteife Rohre/Rigid sewers (EN & WSA)/33"}, 33, 0, null, null, false)
        };

        /// <summary>
        /// Clock-type choices, numbered 0 to 6 in list order.
        /// </summary>
        private List<AdvancedItem> m_listClockType = new List<AdvancedItem> {
            new AdvancedItem(new string[] {"Default"}, 0, 0, null, null, false),
            new AdvancedItem(new string[] {"Text Clock"}, 1, 0, null, null, false),
            new AdvancedItem(new string[] {"Graphic Clock"}, 2, 0, null, null, false),
            new AdvancedItem(new string[] {"Slider Clock"}, 3, 0, null, null, false),
            new AdvancedItem(new string[] {"Cardinal Clock"}, 4, 0, null, null, false), // REHAB-922[2014-05-27]
            new AdvancedItem(new string[] {"Upper Clock"}, 5, 0, null, null, false), // REHAB-1109[2014-06-19]
            new AdvancedItem(new string[] {"Lower Clock"}, 6, 0, null, null, false) // REHAB-1109[2014-06-19]
        };

        /// <summary>
        /// Reference-ID choices. "SEC" must remain in this list, because the RAT_, RAO_, RAV_ and
        /// RAP_ columns use it as their default.
        /// </summary>
        private List<AdvancedItem> m_listReferenceID = new List<AdvancedItem> {
            new AdvancedItem(new string[] {"SEC"}, "SEC", 0, null, null, false),
            new AdvancedItem(new string[] {"SEI"}, "SEI", 0, null, null, false),
            new AdvancedItem(new string[] {"SEO"}, "SEO", 0, null, null, false),
            new AdvancedItem(new string[] {"NOD"}, "NOD", 0, null, null, false),
            new AdvancedItem(new string[] {"NOI"}, "NOI", 0, null, null, false),
            new AdvancedItem(new string[] {"NOO"}, "NOO", 0, null, null, false),
            new AdvancedItem(new string[] {"TEA"}, "TEA", 0, null, null, false)
        };

        /// <summary>
        /// Operator choices. The first entry has an empty caption and a null value, so a row can be
        /// left with no operator.
        /// </summary>
        private List<AdvancedItem> m_listOperator = new List<AdvancedItem>
        {
            new AdvancedItem(new string[] {""}, null, 0, null, null, false),
            new AdvancedItem(new string[] {"<"}, "<", 0, null, null, false),
            new AdvancedItem(new string[] {"<="}, "<=", 0, null, null, false),
            new AdvancedItem(new string[] {"="}, "=", 0, null, null, false),
            new AdvancedItem(new string[] {">="}, ">=", 0, null, null, false),
            new AdvancedItem(new string[] {">"}, ">", 0, null, null, false),
            new AdvancedItem(new string[] {"List"}, "List", 0, null, null, false)
        };

        /// <summary>
        /// Target-type choices. Their values "G" and "S" are single characters, matching the
        /// default "S" used in the RAO_ and RAV_ columns.
        /// </summary>
        private List<AdvancedItem> m_listTargetType = new List<AdvancedItem>
        {
            new AdvancedItem(new string[] {"Grade"}, "G", 0, null, null, false),
            new AdvancedItem(new string[] {"Score"}, "S", 0, null, null, false)
        };

        /// <summary>
        /// Node-part choices. Each value is the same text as its caption, either a bracketed group
        /// such as "[I,J]" or a single letter.
        /// </summary>
        private List<AdvancedItem> m_listNodePart = new List<AdvancedItem> {
            new AdvancedItem(new string[] {"[B,C,D,F]"}, "[B,C,D,F]", 0, null, null, false),
            new AdvancedItem(new string[] {"[C,D,E,F]"}, "[C,D,E,F]", 0, null, null, false),
            new AdvancedItem(new string[] {"[I,J]"}, "[I,J]", 0, null, null, false),
            new AdvancedItem(new string[] {"[C,D,F]"}, "[C,D,F]", 0, null, null, false),
            new AdvancedItem(new string[] {"[H,I,J]"}, "[H,I,J]", 0, null, null, false),
            new AdvancedItem(new string[] {"[C,D,F,H,I,J]"}, "[C,D,F,H,I,J]", 0, null, null, false),
            new AdvancedItem(new string[] {"[B,C,D,E,F]"}, "[B,C,D,E,F]", 0, null, null, false),
            new AdvancedItem(new string[] {"[A,B,C,D,E]"}, "[A,B,C,D,E]", 0, null, null, false),
            new AdvancedItem(new string[] {"A"}, "A", 0, null, null, false),
            new AdvancedItem(new string[] {"B"}, "B", 0, null, null, false),
            new AdvancedItem(new string[] {"C"}, "C", 0, null, null, false),
            new AdvancedItem(new string[] {"D"}, "D", 0, null, null, false),
            new AdvancedItem(new string[] {"E"}, "E", 0, null, null, false),
            new AdvancedItem(new string[] {"F"}, "F", 0, null, null, false),
            new AdvancedItem(new string[] {"G"}, "G", 0, null, null, false),
            new AdvancedItem(new string[] {"H"}, "H", 0, null, null, false),
            new AdvancedItem(new string[] {"I"}, "I", 0, null, null, false),
            new AdvancedItem(new string[] {"J"}, "J", 0, null, null, false)
        };

        /// <summary>
        /// Code-extension choices. As in m_listNodePart, each value equals its caption.
        /// </summary>
        private List<AdvancedItem> m_listCodeExtension = new List<AdvancedItem> {
            new AdvancedItem(new string[] {"[A,B,K,L]"}, "[A,B,K,L]", 0, null, null, false),
            new AdvancedItem(new string[] {"[A,C,D]"}, "[A,C,D]", 0, null, null, false),
            new AdvancedItem(new string[] {"[F,J]"}, "[F,J]", 0, null, null, false),
            new AdvancedItem(new string[] {"[G,H,I]"}, "[G,H,I]", 0, null, null, false),
            new AdvancedItem(new string[] {"[I,J]"}, "[I,J]", 0, null, null, false),
            new AdvancedItem(new string[] {"[L,M,O,R]"}, "[L,M,O,R]", 0, null, null, false),
            new AdvancedItem(new string[] {"[M,O]"}, "[M,O]", 0, null, null, false),
            new AdvancedItem(new string[] {"[N,Q]"}, "[N,Q]", 0, null, null, false),
            new AdvancedItem(new string[] {"A"}, "A", 0, null, null, false),
            new AdvancedItem(new string[] {"B"}, "B", 0, null, null, false),
            new AdvancedItem(new string[] {"C"}, "C", 0, null, null, false),
            new AdvancedItem(new string[] {"D"}, "D", 0, null, null, false),
            new AdvancedItem(new string[] {"E"}, "E", 0, null, null, false),
            new AdvancedItem(new string[] {"F"}, "F", 0, null, null, false)
        };

        // REHAB-4442[2016-06-27] Methods
        private List<AdvancedItem> m_listMethodGroupType = new List<AdvancedItem> {
            new AdvancedItem(new string[] {"Method-group"}, "GRP", 0, null, null, false),
            new AdvancedItem(new string[] {"Method Sub-group"}, "SGR", 0, null, null, false),
            new AdvancedItem(new string[] {"Other (Method)"}, "OTH", 0, null, null, false)
        };

        /// <summary>
        /// Cost-type choices. "UKN" is the default for MG_CostType, so that code must stay in this
        /// list.
        /// </summary>
        private List<AdvancedItem> m_listCostType = new List<AdvancedItem> {
            new AdvancedItem(new string[] {"Material"}, "MAT", 0, null, null, false), // cost-type "MATERIAL"
            new AdvancedItem(new string[] {"Machine"}, "MAC", 0, null, null, false), // cost-type "MACHINE"
            new AdvancedItem(new string[] {"Personal"}, "PER", 0, null, null, false), // cost-type "PERSONAL"
            new AdvancedItem(new string[] {"Mixed"}, "MIX", 0, null, null, false), // cost-type "MIXED"
            new AdvancedItem(new string[] {"Other"}, "OTH", 0, null, null, false), // cost-type "OTHER"
            new AdvancedItem(new string[] {"Unknown"}, "UKN", 0, null, null, false) // cost-type "UNKNOWN"
        };

        /// <summary>
        /// Columns for method groups ("MG_"). MG_Type defaults to "GRP" from m_listMethodGroupType.
        /// </summary>
        private List<CatalogColumn> m_methodGroupCols = new List<CatalogColumn> {
            new CatalogColumn("MG_PK", "PrimaryKey", 22, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_Checked", "Checked", 26, 1, 7, 100, 0, false, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_Key", "Key (Name)", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_Type", "Type", 2, 3, 3, 100, 10, "GRP", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_CostType", "Cost-Type", 3, 17, 3, 100, 10, "UKN", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_Text1", "Text 1 (Method-group)", 3, 3, 1, 100, 100, "<New Method Group>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_Text2", "Text 2", 2, 1, 1, 100, 100, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_Text3", "Text 3", 2, 1, 1, 100, 100, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_Memo", "Memo", 2, 1, 1, 100, 2000, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_SortOrder", "Sort Order", 26, 0, 1, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_SysData", "SysData", 26, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_Deleted", "Deleted", 26, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_TimeStamp", "TimeStamp", 26, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_Control", "Control", 26, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };

        /// <summary>
        /// Method columns. They share the "MG_" names with m_methodGroupCols; the differences are
        /// that MG_Type defaults to "SGR" and the Checked column passes 3 as its third argument.
        /// </summary>
        private List<CatalogColumn> m_methodCols = new List<CatalogColumn> {
            new CatalogColumn("MG_PK", "PrimaryKey", 22, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_Checked", "Checked", 3, 1, 7, 100, 0, false, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_Key", "Key (Name)", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_Type", "Type", 2, 3, 3, 100, 10, "SGR", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_CostType", "Cost-Type", 3, 17, 3, 100, 10, "UKN", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_Text1", "Text 1 (Method)", 3, 3, 1, 100, 100, "<New Method>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_Text2", "Text 2", 2, 1, 1, 100, 100, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_Text3", "Text 3", 2, 1, 1, 100, 100, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_Memo", "Memo", 2, 1, 1, 100, 2000, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_SortOrder", "Sort Order", 26, 0, 1, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_SysData", "SysData", 26, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_Deleted", "Deleted", 26, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_TimeStamp", "TimeStamp", 26, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("MG_Control", "Control", 26, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };

        /// <summary>
        /// Columns for single methods ("SM_"). SM_Type defaults to "UKN".
        /// </summary>
        private List<CatalogColumn> m_singleMethodCols = new List<CatalogColumn> {
            new CatalogColumn("SM_PK", "PrimaryKey", 22, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_Checked", "Checked", 3, 1, 7, 100, 0, false, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_Key", "Key (Name)", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_Type", "Type", 2, 3, 3, 100, 10, "UKN", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_Position", "Position", 2, 1, 1, 100, 20, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_ProductGroup", "Product-group", 2, 1, 3, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_ItemNo", "Item-No.", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_Text1", "Text 1 (Single Method)", 3, 3, 1, 100, 255, "<New Single Method>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_Text2", "Text 2", 2, 1, 1, 100, 255, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_Text3", "Text 3", 2, 1, 1, 100, 255, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_PurchasePrice", "Purch.-Price", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_Quantity1", "Quantity 1", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_Quantity2", "Quantity 2", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_Unit", "Unit", 2, 1, 9, 100, 20, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_Price1", "Price 1", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_Price2", "Price 2", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_VATRate", "VAT Rate", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_Status", "Status", 2, 1, 1, 100, 10, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_FixedPrice", "Fixed Price?", 2, 1, 7, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_GoverningPosition", "Governing Position?", 2, 1, 7, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_PerfomAcceptance", "Perform Acceptance", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_Supplier_REF", "Supplier-REF", 2, 1, 3, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_SupplierReference", "Reference-No.", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_Equipment_REF", "Equipment-REF", 2, 1, 3, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_Operator_REF", "Operator-REF", 2, 1, 3, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_Memo", "Memo", 2, 1, 1, 100, 2000, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_SortOrder", "Sort Order", 26, 0, 1, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_SysData", "SysData", 26, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_Deleted", "Deleted", 26, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_TimeStamp", "TimeStamp", 26, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SM_Control", "Control", 26, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };

        /// <summary>
        /// Columns for cost positions ("CP_"). They follow the single-method layout, without the
        /// acceptance column.
        /// </summary>
        private List<CatalogColumn> m_costPosCols = new List<CatalogColumn> {
            new CatalogColumn("CP_PK", "PrimaryKey", 22, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_Checked", "Checked", 3, 1, 7, 100, 0, false, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_Key", "Key (Name)", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_Type", "Type", 2, 3, 3, 100, 10, "UKN", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_Position", "Position", 2, 1, 1, 100, 20, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_ProductGroup", "Product-group", 2, 1, 3, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_ItemNo", "Item-No.", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_Text1", "Text 1 (Cost Position)", 3, 3, 1, 100, 255, "<New Cost Position>", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_Text2", "Text 2", 2, 1, 1, 100, 255, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_Text3", "Text 3", 2, 1, 1, 100, 255, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_PurchasePrice", "Purch.-Price", 2, 1, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_Quantity1", "Quantity 1", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_Quantity2", "Quantity 2", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_Unit", "Unit", 2, 1, 9, 100, 20, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_Price1", "Price 1", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_Price2", "Price 2", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_VATRate", "VAT Rate", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_Status", "Status", 2, 1, 1, 100, 10, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_FixedPrice", "Fixed Price?", 2, 1, 7, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_GoverningPosition", "Governing Position?", 2, 1, 7, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_Supplier_REF", "Supplier-REF", 2, 1, 3, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_SupplierReference", "Reference-No.", 2, 1, 1, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_Equipment_REF", "Equipment-REF", 2, 1, 3, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_Operator_REF", "Operator-REF", 2, 1, 3, 100, 50, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_Memo", "Memo", 2, 1, 1, 100, 2000, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_SortOrder", "Sort Order", 26, 0, 1, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_SysData", "SysData", 26, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_Deleted", "Deleted", 26, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_TimeStamp", "TimeStamp", 26, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("CP_Control", "Control", 26, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };

        /// <summary>
        /// Columns for defects ("SDX_"). Both SDX_SingleMethod_FK and SDX_Catalog_REF default to
        /// "=LinkKey".
        /// </summary>
        private List<CatalogColumn> m_defectCols = new List<CatalogColumn> {
            new CatalogColumn("SDX_PK", "PrimaryKey", 22, 2, 1, 300, 0, "=PrimaryKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SDX_SingleMethod_FK", "SingleMethod_FK", 22, 1, 1, 0, 100, "=LinkKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SDX_Catalog_REF", "Catalog_REF", 22, 1, 1, 0, 100, "=LinkKey", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SDX_BaseCode_REF", "BaseCode_REF", 22, 1, 1, 0, 100, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SDX_CharExt_REF", "CharExt_REF", 22, 1, 1, 0, 100, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SDX_DefectGroup", "Defect-group", 2, 1, 3, 100, 10, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SDX_Code", "Op-code", 3, 3, 1, 100, 100, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SDX_Observation", "Observation (Defect)", 3, 3, 1, 100, 100, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SDX_SortOrder", "Sort Order", 26, 0, 1, 100, 0, "=MaxOrder", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SDX_SysData", "SysData", 26, 0, 1, 100, 0, "=SysData", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SDX_Deleted", "Deleted", 26, 0, 1, 100, 0, null, ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SDX_TimeStamp", "TimeStamp", 26, 0, 1, 100, 0, "=TimeStamp", ID_ENABLED_BITS.APP_ALL),
            new CatalogColumn("SDX_Control", "Control", 26, 0, 1, 100, 0, 1, ID_ENABLED_BITS.APP_ALL)
        };

        // PREFERENCES
        private bool m_loggingSave = true;

        /// <summary>
        /// Preference flag. Like the other preferences, it starts enabled.
        /// </summary>
        private bool m_loggingExports = true;

        /// <summary>
        /// Preference flag that starts as true, like m_loggingSave and m_loggingExports above it.
        /// The constructor does not change it, so it stays true until something assigns it.
        /// </summary>
        private bool m_autoAppendPH = true;

        /// <summary>
        /// Also starts as true. The constructor leaves it alone, the same as m_autoAppendPH. The
        /// two flags are set independently, so one can be true while the other is false.
        /// </summary>
        private bool m_autoDeletePH = true;

        // Comlumn ID Type Editor
        private List<CatalogColumnIdHelper.ColumnIdTypeSpec> _columnIdSpecs =
            new List<CatalogColumnIdHelper.ColumnIdTypeSpec>();

        /// <summary>
        /// Appendix ratings. The list starts empty.
        /// </summary>
        private List<BaseCatalogEditor.AppendixRating> m_appendix = new List<BaseCatalogEditor.AppendixRating>();

        /// <summary>
        /// Default folder for catalogs. The other Common folders below use the same root.
        /// </summary>
        private string m_catalogPath = @"C:\Users\Public\Documents\TORLATIX\Common\Catalogs";
        /// <summary>
        /// Meta folder under the same Common root as m_catalogPath. Because it is a verbatim
        /// string, the backslashes are literal path separators and not escape sequences.
        /// </summary>
        private string m_metaPath = @"C:\Users\Public\Documents\TORLATIX\Common\Metas";
        /// <summary>
        /// Schema folder. m_defaultSchema holds only a file name, so code that needs the full
        /// schema path must join the two values. For example, joining with Path.Combine gives
        /// "...\Common\Schemas\WCCAT.xsd".
        /// </summary>
        private string m_schemaPath = @"C:\Users\Public\Documents\TORLATIX\Common\Schemas";
        /// <summary>
        /// Memo folder. None of the four folder strings ends in a backslash. Appending a file name
        /// with plain concatenation would merge it into the folder name ("...\MemosX.txt"), so use
        /// Path.Combine or add the separator explicitly.
        /// </summary>
        private string m_memoPath = @"C:\Users\Public\Documents\TORLATIX\Common\Memos";
        /// <summary>
        /// File name of the default schema. It is a bare name, presumably resolved against
        /// m_schemaPath.
        /// </summary>
        private string m_defaultSchema = "WCCAT.xsd";
        /// <summary>
        /// Full path of the check protocol file, not a folder.
        /// </summary>
        private string m_protocolFilePath = @"C:\Users\Public\Documents\TORLATIX\Common\Protocols\CatalogEditor_check.txt";

        /// <summary>
        /// InitializeComponent must run first, because the grids and editors configured below are
        /// created there.
        /// </summary>
        public ObservationCatalogEditor() {
            // Tasks
            InitializeComponent();
            // The editors are initialised before their ColumnPrefixes are set below.
            InitializeEditors();

            // Set the prefix before calling CreateColumns, so the columns created from
            // m_catLogCols ("L_...") match it.
            ultraGridLog.ColumnPrefixes = new string[] {"L_"};
            // Turns the log grid into a simple grid first. This must happen before the columns are
            // created in the next call.
            ultraGridLog.MakeSimpleGrid((string)null);
            // Passes all 25 entries of m_catLogCols, from L_PK to L_Control, in list order. The
            // list is a field initializer and is filled before this constructor body runs. Every
            // entry carries the "L_" prefix set two statements earlier. An entry added to
            // m_catLogCols appears in the log grid with no other change, as long as its name also
            // starts with "L_".
            ultraGridLog.CreateColumns(m_catLogCols, 0);

            // The same order as for the log grid: prefix first, then simple grid, then columns.
            ultraGridTrash.ColumnPrefixes = new string[] {"T_"};
            // The null argument is cast to string. If MakeSimpleGrid has overloads that could each
            // take a null, the cast picks the one with a string parameter and removes the
            // ambiguity.
            ultraGridTrash.MakeSimpleGrid((string)null);
            // Creates the 13 trash columns from m_catTrashCols, all prefixed "T_". Unlike
            // m_catLogCols, this list has no Deleted or SortOrder entry, so the trash grid gets
            // neither column. It ends with T_SysData, T_TimeStamp and T_Control.
            ultraGridTrash.CreateColumns(m_catTrashCols, 0);

            // The single "PARAM_" prefix fits m_paramCols, where all 17 names begin with PARAM_.
            // editorObsParam gets PARAM_ as well, but it also needs PX_, because m_paramXCols
            // contains names that do not begin with PARAM_.
            editorParameter.ColumnPrefixes = new string[] {"PARAM_"};

            // Every one of the 10 names in m_paramTypeCols begins with "PT_". Two of its entries
            // have new-row text defaults: PT_Description starts with "<New Paramweter Type...>",
            // and PT_TypeFlag uses a token default.
            editorParamType.ColumnPrefixes = new string[] {"PT_"};

            // Matches m_codeTypeCols, whose 12 names all begin with "CT_". Captions in that list
            // may differ from the usual pattern, for example "SysData: ", without affecting the
            // prefix match, because only the names carry the prefix.
            editorCodeType.ColumnPrefixes = new string[] {"CT_"};

            // Two prefixes are needed because m_profileXCols mixes PRO_ and CPX_ columns.
            editorProfile.ColumnPrefixes = new string[] {"PRO_", "CPX_"};

            // Matches m_listClassCols, whose 13 names all start with "LC_". Both LC_Class_ID and
            // LC_Caption have new-row caption defaults, so a fresh list-class row starts with text
            // in two columns. LC_TypeFlags starts at the number 0.
            editorListClass.ColumnPrefixes = new string[] {"LC_"};

            // Both m_listItemCols and m_columnListCols hold the same 25 LIST_ names in the same
            // order, so this prefix fits either list. Their captions are not all the same:
            // LIST_ScoreH is "Score-H/Score-Rating" in one list and "Score-H" in the other.
            editorListItem.ColumnPrefixes = new string[] {"LIST_"};

            // Matches m_datCols, whose 11 names all begin with "DAT_". DAT_Type starts with the
            // "=MaxInt" token, and DAT_Description starts with the "<New DAT Collective...>"
            // caption.
            editorDAT.ColumnPrefixes = new string[] {"DAT_"};

            // Covers all 34 entries of m_columnCols, from COL_PK to COL_Control. New rows get
            // default captions in COL_Column_ID and COL_Caption. They also get false for
            // COL_Virtual, COL_ReadOnly, COL_Mandatory and COL_Transport, and true for
            // COL_Visible.
            editorColumn.ColumnPrefixes = new string[] {"COL_"};

            // Uses the same "LIST_" prefix as editorListItem, because both column lists use LIST_
            // names.
            editorColumnList.ColumnPrefixes = new string[] {"LIST_"};

            // Matches m_codeClassCols, whose 14 names all begin with "CLASS_". CLASS_Item has the
            // new-row caption "<New Class...>", and CLASS_IsVirtual starts as false.
            editorObsClass.ColumnPrefixes = new string[] {"CLASS_"};

            // editorScoringClass gets the same "BC_" prefix, with m_scoreBCCols as its list. That
            // list has 25 entries and m_baseCodeCols has 26. The extra entry is BC_MetaCode, which
            // appears only in m_baseCodeCols. Names that appear in both lists must change in both.
            editorObsBC.ColumnPrefixes = new string[] {"BC_"};

            // Both extension lists use "CE_", and each has 26 entries with the same names in the
            // same order. Unlike m_baseCodeCols, neither extension list has an IsVirtual column.
            // CE_CharExt_REF also differs between the two lists in its numeric arguments, not only
            // in its default.
            editorObsExt1.ColumnPrefixes = new string[] {"CE_"};

            // Shares the "CE_" prefix with editorObsExt1, because both extension column lists use
            // CE_ names.
            editorObsExt2.ColumnPrefixes = new string[] {"CE_"};

            // Two prefixes are needed because m_paramXCols mixes PARAM_ and PX_ columns.
            editorObsParam.ColumnPrefixes = new string[] {"PARAM_", "PX_"};

            // The scoring editor uses the "BC_" prefix, matching m_scoreBCCols.
            editorScoringClass.ColumnPrefixes = new string[] {"BC_"};

            // Matches m_ratingCols, whose 19 names all start with "RAT_". RAT_Grade gets a new-row
            // caption, but RAT_Score has no default, so a new rating row starts with text in the
            // grade formula only.
            editorRating.ColumnPrefixes = new string[] {"RAT_"};

            // Matches m_ratObjCols, whose 11 names all begin with "RAO_". A new object-rating row
            // starts with "SEC" as its reference ID, "S" as its target type, and captions in both
            // RAO_Target_ID and RAO_Formula.
            editorRatObj.ColumnPrefixes = new string[] {"RAO_"};

            // Matches m_ratOvrCols, whose 12 names all begin with "RAV_". The defaults follow the
            // RAO_ pattern: "SEC", "S" and two new-row captions.
            editorRatOvr.ColumnPrefixes = new string[] {"RAV_"};

            // Matches m_ratParamCols, whose 12 names all begin with "RAP_". New rows get captions
            // in RAP_Key and RAP_Formula, and RAP_Name has no default.
            editorRatParam.ColumnPrefixes = new string[] {"RAP_"};

            // MetaEditors -------------------------------

            editorMethodGroup.ColumnPrefixes = new string[] {"MG_"};
            // Method groups and methods both use the "MG_" prefix. They are set up in the same
            // way, as meta editors.
            editorMethodGroup.IsMetaEditor = true;

            // Shares "MG_" with editorMethodGroup, because m_methodCols and m_methodGroupCols both
            // hold the same 14 MG_ names. The two lists also differ in MG_Text1, which reads "Text
            // 1 (Method)" with the default "<New Method>" in one list, versus "Text 1
            // (Method-group)" with "<New Method Group>" in the other.
            editorMethod.ColumnPrefixes = new string[] {"MG_"};
            // In this constructor, IsMetaEditor is set only on the five editors whose prefixes are
            // MG_, SDX_, SM_ and CP_. Their column lists are the ones that give the PK column 22
            // as its third argument. The other editors keep whatever IsMetaEditor value they
            // already have.
            editorMethod.IsMetaEditor = true;

            // Matches m_defectCols, whose 13 names all begin with "SDX_". SDX_Code and
            // SDX_Observation have no defaults, so a new defect row starts without an op-code or
            // observation text.
            editorDefect.ColumnPrefixes = new string[] {"SDX_"};
            // Like the other meta editors, it is given its prefix first and then flagged with
            // IsMetaEditor.
            editorDefect.IsMetaEditor = true;

            // Matches m_singleMethodCols, whose 31 names all begin with "SM_". Its SM_Type default
            // "UKN" is the value of the "Unknown" entry in m_listCostType. m_listMethodGroupType
            // has no "UKN" entry.
            editorSingleMethod.ColumnPrefixes = new string[] {"SM_"};
            // Marks the single-method editor as a meta editor, in the same way as
            // editorMethodGroup, editorMethod and editorDefect.
            editorSingleMethod.IsMetaEditor = true;

            // Matches m_costPosCols, whose 30 names all begin with "CP_". CP_Type also defaults to
            // "UKN", and CP_Text1 has the new-row caption "<New Cost Position>".
            editorCostPos.ColumnPrefixes = new string[] {"CP_"};
            // This is the constructor's last statement. By this point only ultraGridLog and
            // ultraGridTrash have columns created from a list. Every other editor has been given
            // only its prefixes, plus the meta flag for the five meta editors.
            editorCostPos.IsMetaEditor = true;
        }
    }
}
