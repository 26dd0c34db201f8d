/*
 * Sets up a WinForms user control for editing rehabilitation method catalogs. It declares column
 * layouts for catalog, method group, single method, cost position, defect, attribute, op-code, log
 * and trash records, the fixed pick lists those columns draw on, and default folder paths and
 * option flags. The constructor translates tab, label, button and column captions, builds the log,
 * trash and op-code grids from the layouts, gives each attribute editor its prefix and type code,
 * and sets up the method tree and the method input panels. Several captions are replaced by list
 * index, so entry order in m_catLogCols, m_catTrashCols and m_opCodeCols must stay as it is.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using TORLATIX.ValvaRia.Database;

using TORLATIX.ValvaRia.MainApp;
using TORLATIX.ValvaRia.MainApp.Classes;

using TORLATIX.ValvaRia.MEDIA_HANDLER;

using TORLATIX.Business;
using TORLATIX.Core;
using System.Data.Common;
using TORLATIX.ValvaRia.CONTENT_EDITORS;
using unvell.ReoGrid;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using Infragistics.Win;
using Infragistics.Win.Misc;
using TORLATIX.Core.UI;
using Infragistics.Win.UltraWinGrid;
using ReoGridColumn = unvell.ReoGrid.Column;

using RehabOpCodes = TORLATIX.ValvaRia.Database.MetaDatabase.RehabOpCodes;

namespace TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS {
public partial class RehabCatalogEditor : UserControl
{
	/// <summary>
	/// Despite the upper-case name this is an ordinary instance field, not a constant, and it
	/// starts as true. The constructor reads it once, in its final statement, where it goes to
	/// methodTree.SetAutoExpand together with TREE_HIDE_BUTTON. A bool is passed by value, so
	/// changing the field after construction leaves the tree's setting alone until SetAutoExpand is
	/// called again with the new value.
	/// </summary>
	private bool TREE_AUTO_EXPAND = true;

	/// <summary>
	/// Column layout for ultraGridLog, which gets the prefix "L_" in the constructor; every key
	/// here starts with that prefix. Each entry passes a key, a caption, ColType flags, a ColMode,
	/// a layout, two numbers and a default value. The first five entries (L_PK and the four _REF
	/// columns) and the last five bookkeeping entries are ColMode.Hidden, and L_Key is the only
	/// entry with a literal text default, "&lt;New Logging...&gt;". The constructor overwrites
	/// captions at indexes 5 to 9 and 11 by position, so inserting or removing an entry ahead of
	/// L_Memo would put translated captions on the wrong columns.
	/// </summary>
	private List<CatalogColumn> m_catLogCols = new List<CatalogColumn>
	{
		new CatalogColumn("L_PK", "PrimaryKey", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 300, 0, "=PrimaryKey"),
		new CatalogColumn("L_Database_REF", "Database_REF", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 0, 50, null),
		new CatalogColumn("L_TableDir_REF", "TableDir_REF", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 0, 50, null),
		new CatalogColumn("L_Record_REF", "Record_REF", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 0, 50, null),
		new CatalogColumn("L_Reference_REF", "Reference_REF", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 0, 50, null),
		new CatalogColumn("L_Key", "Log-Key", CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 150, 0, "<New Logging...>"),
		new CatalogColumn("L_Type", "Log-Type", CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 0, null),
		new CatalogColumn("L_Status", "Status", CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 0, null),
		new CatalogColumn("L_DateTime", "Date/Time", CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 0, null),
		new CatalogColumn("L_User", "User", CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 0, null),
		new CatalogColumn("L_Workstation", "Workstation", CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 0, null),
		new CatalogColumn("L_Memo", "Memo", CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, -1, 0, null),
		new CatalogColumn("L_Appendix", "Appendix", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 0, null),
		new CatalogColumn("L_Version", "Version", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 0, null),
		new CatalogColumn("L_GUID", "GUID", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 0, null),
		new CatalogColumn("L_Count", "Count", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 0, null),
		new CatalogColumn("L_Result", "Result", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 0, null),
		new CatalogColumn("L_Start", "Start", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 0, null),
		new CatalogColumn("L_Max", "Max", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 0, null),
		new CatalogColumn("L_Step", "Step", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 0, null),
		new CatalogColumn("L_SortOrder", "Sort Order", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, "=MaxOrder"),
		new CatalogColumn("L_SysData", "SysData", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, "=SysData"),
		new CatalogColumn("L_Deleted", "Deleted", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, null),
		new CatalogColumn("L_TimeStamp", "TimeStamp", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, "=TimeStamp"),
		new CatalogColumn("L_Control", "Control", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, 1)
	};

	/// <summary>
	/// Column layout for ultraGridTrash, which gets the prefix "T_" in the constructor. Compared
	/// with the log layout there is no Database_REF column, and the three _REF columns come after
	/// T_Memo rather than right after the primary key. The constructor writes translated captions
	/// to indexes 1 to 6, which are T_Type, T_UndoPoint, T_State, T_User, T_Workstation and T_Memo,
	/// so these six must stay directly after T_PK. Like the log layout it ends with the hidden
	/// SortOrder, SysData, Deleted, TimeStamp and Control entries.
	/// </summary>
	private List<CatalogColumn> m_catTrashCols = new List<CatalogColumn>
	{
		new CatalogColumn("T_PK", "PrimaryKey", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 300, 0, "=PrimaryKey"),
		new CatalogColumn("T_Type", "Type", CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 0, null),
		new CatalogColumn("T_UndoPoint", "Undo Point", CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 150, 0, null),
		new CatalogColumn("T_State", "Status", CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 0, null),
		new CatalogColumn("T_User", "User", CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, null),
		new CatalogColumn("T_Workstation", "Workstation", CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 150, 0, null),
		new CatalogColumn("T_Memo", "Memo", CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, -1, 0, null),
		new CatalogColumn("T_TableDir_REF", "TableDir-REF", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, null),
		new CatalogColumn("T_Record_REF", "Record-REF", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, null),
		new CatalogColumn("T_Reference_REF", "Reference-REF", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, null),
		new CatalogColumn("T_SysData", "SysData", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, "=SysData"),
		new CatalogColumn("T_TimeStamp", "TimeStamp", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, "=TimeStamp"),
		new CatalogColumn("T_Control", "Control", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, 1)
	};

	#region Command Handler - Catalogs

	private List<CatalogColumn> m_catalogCols = new List<CatalogColumn>
	{
		// PrimaryKey
		new CatalogColumn("REHA_PK", "PrimaryKey", CatalogColumn.ColType.None, CatalogColumn.ColMode.ReadOnly,
		                  CatalogColumn.FlagsLayout.Simple, 300, 0, "=PrimaryKey"),

		// Catalog_REF
		new CatalogColumn("REHA_Catalog_REF", "Catalog_REF", CatalogColumn.ColType.None, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 0, 50, null),

		// Profile_REF
		new CatalogColumn("REHA_CatPro_REF", "Profile_REF", CatalogColumn.ColType.None, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 0, 50, null),

		// Template_REF
		new CatalogColumn("REHA_Template_REF", "Template_REF", CatalogColumn.ColType.None, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 0, 50, null),

		// Country
		new CatalogColumn("REHA_Country", "Country",
		                  CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataType | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Custom,
		                  CatalogColumn.FlagsLayout.DD_Combo, 100, 10, "CH"),

		// Language
		new CatalogColumn("REHA_Language", "Language",
		                  CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataType | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Custom,
		                  CatalogColumn.FlagsLayout.DD_Combo, 100, 10, "D"),

		// Type
		new CatalogColumn("REHA_BaseType", "Type",
		                  CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataType | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),

		// Name
		new CatalogColumn("REHA_CustomType", "Name",
		                  CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataType | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Custom,
		                  CatalogColumn.FlagsLayout.Simple,
		                  100, 50, null),
		// Styles
		new CatalogColumn("REHA_Style", "Style Flags",
		                  CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataType | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Custom,
		                  CatalogColumn.FlagsLayout.BitMask,
		                  100, 0, 0),

		// Description
		new CatalogColumn("REHA_Description", "Description",
		                  CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Custom,
		                  CatalogColumn.FlagsLayout.Simple,
		                  500, 2000, "<New Catalog...>"),

		// Created
		new CatalogColumn("REHA_Created", "Created",
		                  CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Custom,
		                  CatalogColumn.FlagsLayout.DateTime, 100, 0, "=Now"),

		// Updated
		new CatalogColumn("REHA_Updated", "Last Changed",
		                  CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.DateTime, 100, 0, "=Now"),

		// Version
		new CatalogColumn("REHA_Version", "Version",
		                  CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Custom,
		                  CatalogColumn.FlagsLayout.Simple,
		                  100, 20, "1.0.0.0"),

		// Memo
		new CatalogColumn("REHA_Memo", "Memo",
		                  CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Custom,
		                  CatalogColumn.FlagsLayout.Simple, 500, 2000, null),

		// Default currency
		new CatalogColumn("REHA_DefaultCurrency", "Default Currency",
		                  CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Custom, CatalogColumn.FlagsLayout.DD_Combo, 100, 20, "CHF"),

		// Default length unit
		new CatalogColumn("REHA_DefaultLengthUnit", "Default Length",
		                  CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.DD_Combo, 100, 20, "m"),

		// Catalog general parameters
		// SortOrder
		new CatalogColumn("REHA_SortOrder", "Sort Order", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, "=MaxOrder"),

		// SysData
		new CatalogColumn("REHA_SysData", "SysData", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, "=SysData"),

		// Deleted
		new CatalogColumn("REHA_Deleted", "Deleted", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, null),

		// TimeStamp
		new CatalogColumn("REHA_TimeStamp", "TimeStamp", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, "=TimeStamp"),

		// Control
		new CatalogColumn("REHA_Control", "Control", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, 1)
	};

	#endregion

	#region Command Handler - Method groups / SingleMethods

	/// <summary>
	/// Field layout for method group records ("MG_" keys). The constructor passes it to
	/// CreateBaseInputTypeEditor with panelMethodGroup as the target. MG_Rehab_FK uses the
	/// "=LinkKey" token, while MG_MethodGroup_REF has no default. MG_Type is ReadOnly and starts at
	/// "MG1", the first code in m_listMethodType. MG_CostType, MG_EvalGroup and MG_DefectGroup all
	/// start as "UKN". MG_Level and MG_Color start as the integer 0, and MG_Symbol uses the
	/// FilePath layout. MG_CostType and MG_Text3 carry only DataArea, while the other visible
	/// entries add DataItem.
	/// </summary>
	private List<CatalogColumn> m_methodGroupCols = new List<CatalogColumn>
	{
		// PrimaryKey
		new CatalogColumn("MG_PK", "PrimaryKey", CatalogColumn.ColType.None, CatalogColumn.ColMode.ReadOnly,
		                  CatalogColumn.FlagsLayout.Simple, 300, 0, "=PrimaryKey"),

		// Rehab_FK
		new CatalogColumn("MG_Rehab_FK", "Rehab_FK", CatalogColumn.ColType.None, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 0, 100, "=LinkKey"),

		// MethodGroup_REF
		new CatalogColumn("MG_MethodGroup_REF", "MethodGroup_REF", CatalogColumn.ColType.None, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 0, 50, null),

		// Short-Name (Key)
		new CatalogColumn("MG_Key", "Short-Name (Key)", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Custom,
		                  CatalogColumn.FlagsLayout.Simple, 100, 100, null),

		// Type
		new CatalogColumn("MG_Type", "Type", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.ReadOnly,
		                  CatalogColumn.FlagsLayout.DD_Combo, 100, 10, "MG1"),

		// CostType
		new CatalogColumn("MG_CostType", "Cost-Type", CatalogColumn.ColType.DataArea, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.ToolTip, 100, 10, "UKN"),

		// EvalGroup
		new CatalogColumn("MG_EvalGroup", "Eval-Group", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.ToolTip, 100, 50, "UKN"),

		// DefectGroup
		new CatalogColumn("MG_DefectGroup", "Defect-Group", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.ToolTip, 100, 50,
		                  "UKN"),

		// Position
		new CatalogColumn("MG_Position", "Position", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 20, null),

		// Text1
		new CatalogColumn("MG_Text1", "Text 1 (Method-group)", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Custom,
		                  CatalogColumn.FlagsLayout.Simple, 100, 255, "<New Method Group>"),

		// Text2
		new CatalogColumn("MG_Text2", "Text 2", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 255, null),

		// Text3
		new CatalogColumn("MG_Text3", "Text 3", CatalogColumn.ColType.DataArea, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 255, null),

		// KlassLevel
		new CatalogColumn("MG_Level", "Level", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Integer, 100, 0,
		                  0),

		// Standard
		new CatalogColumn("MG_Standard", "Standard", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.ToolTip, 100, 50, null),

		// Color
		new CatalogColumn("MG_Color", "Color", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Color,
		                  100, 0, 0),

		// Symbol
		new CatalogColumn("MG_Symbol", "Symbol", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.FilePath,
		                  100, 255, null),

		// Memo
		new CatalogColumn("MG_Memo", "Memo", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple,
		                  100, 2000, null),

		// SmDgx_REF
		new CatalogColumn("MG_SmDgX_REF", "SmDgX_REF", CatalogColumn.ColType.None, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 0, 50, null),

		// Reading Catalog general parameters
		// SortOrder
		new CatalogColumn("MG_SortOrder", "Sort Order", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, "=MaxOrder"),

		// SysData
		new CatalogColumn("MG_SysData", "SysData", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, "=SysData"),

		// Deleted
		new CatalogColumn("MG_Deleted", "Deleted", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, null),

		// TimeStamp
		new CatalogColumn("MG_TimeStamp", "TimeStamp", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, "=TimeStamp"),

		// Control
		new CatalogColumn("MG_Control", "Control", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, 1)
	};

	/// <summary>
	/// Field layout for single method records ("SM_" keys). The constructor passes it to
	/// CreateBaseInputTypeEditor with panelSingleMethod1. SM_Rehab_FK uses "=LinkKey" and
	/// SM_MethodGroup_FK has no default. SM_Type is ReadOnly and starts at "SM1", the last code in
	/// m_listMethodType. Each default matches its layout's kind of value: SM_WholeLength is a
	/// CheckBox starting at true, SM_ObjectType and SM_Color start at the integer 0, and
	/// SM_DefaultLengthUnit starts at "m", one of the three values in m_listLengthUnit.
	/// SM_DefaultLength and SM_DefaultLengthUnit combine their layouts with the Unit flag.
	/// </summary>
	private List<CatalogColumn> m_singleMethodCols = new List<CatalogColumn>
	{
		// PrimaryKey
		new CatalogColumn("SM_PK", "PrimaryKey", CatalogColumn.ColType.None, CatalogColumn.ColMode.ReadOnly,
		                  CatalogColumn.FlagsLayout.Simple, 300, 0, "=PrimaryKey"),

		// Rehab_FK
		new CatalogColumn("SM_Rehab_FK", "Rehab_FK", CatalogColumn.ColType.None, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 0, 100, "=LinkKey"),

		// MethodGroup_FK
		new CatalogColumn("SM_MethodGroup_FK", "MethodGroup_FK", CatalogColumn.ColType.None, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 0, 50, null),

		// Short-Name (Key)
		new CatalogColumn("SM_Key", "Short-Name (Key)", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Custom,
		                  CatalogColumn.FlagsLayout.Simple, 100, 100, null),

		// Type
		new CatalogColumn("SM_Type", "Type", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.ReadOnly,
		                  CatalogColumn.FlagsLayout.DD_Combo, 100, 10, "SM1"),

		// EvalGroup
		new CatalogColumn("SM_EvalGroup", "Eval-Group", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.ToolTip, 100, 50, "UKN"),

		// DefectGroup
		new CatalogColumn("SM_DefectGroup", "Defect-Group", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.ToolTip, 100, 50, "UKN"),

		// ProductGroup
		new CatalogColumn("SM_ProductGroup", "Product-Group", CatalogColumn.ColType.DataArea, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.ToolTip, 100, 10, "UKN"),

		// Standard
		new CatalogColumn("SM_Standard", "Standard", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.ToolTip, 100, 50, null),

		// WorkProcess
		new CatalogColumn("SM_WorkProc", "Work Process", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.ToolTip, 100, 50, null),

		// Position
		new CatalogColumn("SM_Position", "Position", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 20, null),

		// ItemNo.
		new CatalogColumn("SM_ItemNo", "Item-No.", CatalogColumn.ColType.DataArea, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),

		// Text1
		new CatalogColumn("SM_Text1", "Text 1 (Single-method)", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Custom,
		                  CatalogColumn.FlagsLayout.Simple, 100, 255, "<New Single Method>"),

		// Text2
		new CatalogColumn("SM_Text2", "Text 2", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 255, null),

		// Text3
		new CatalogColumn("SM_Text3", "Text 3", CatalogColumn.ColType.DataArea, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 255, null),

		// PurchasePrice
		new CatalogColumn("SM_PurchasePrice", "Purch.-Price", CatalogColumn.ColType.DataArea, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, null),

		// PurchaseDate
		new CatalogColumn("SM_PurchaseDate", "Purch.-Date", CatalogColumn.ColType.DataArea, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, null),

		new CatalogColumn("SM_Quantity1", "Quantity 1", CatalogColumn.ColType.DataArea, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),
		new CatalogColumn("SM_Quantity2", "Quantity 2", CatalogColumn.ColType.DataArea, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),
		new CatalogColumn("SM_Quantity3", "Quantity 3", CatalogColumn.ColType.DataArea, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),
		new CatalogColumn("SM_Unit", "Unit", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.ToolTip, 100, 20, null),

		// Price1
		new CatalogColumn("SM_Price1", "Price 1", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Custom, CatalogColumn.FlagsLayout.Simple, 100, 50, null),

		// Price2
		new CatalogColumn("SM_Price2", "Price 2", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 50, null),
		new CatalogColumn("SM_Price3", "Price 3", CatalogColumn.ColType.DataArea, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 50, null),
		new CatalogColumn("SM_VATRate", "VAT Rate", CatalogColumn.ColType.DataArea, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 50, null),

		// Status
		new CatalogColumn("SM_Status", "Status", CatalogColumn.ColType.DataArea, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100,
		                  10, null),

		// ObjectType
		new CatalogColumn("SM_ObjectType", "Object-Type", CatalogColumn.ColType.DataArea, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.ToolTip,
		                  100, 0, 0),

		// LengthType
		new CatalogColumn("SM_LengthType", "Length Type", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.DD_Combo, 100, 0, null),

		// DefaultLength
		new CatalogColumn("SM_DefaultLength", "Default length", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple | CatalogColumn.FlagsLayout.Unit,
		                  100, 0, null),

		// DefaultLengthUnit
		new CatalogColumn("SM_DefaultLengthUnit", "Length Unit", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.DD_Combo | CatalogColumn.FlagsLayout.Unit,
		                  100, 20, "m"),

		// WholeLength
		new CatalogColumn("SM_WholeLength", "Adjustable length", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.CheckBox, 100, 0, true),

		// AttributeLimit
		new CatalogColumn("SM_AttributeLimit", "Attribute limit", CatalogColumn.ColType.DataArea, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, null),

		// Lifetime
		new CatalogColumn("SM_Lifetime", "Lifetime", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, null),
		new CatalogColumn("SM_Accessible", "Accessible", CatalogColumn.ColType.DataArea, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.CheckBox, 100, 0, null),

		// Color
		new CatalogColumn("SM_Color", "Color", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Color, 100, 0, 0),

		// Symbol
		new CatalogColumn("SM_Symbol", "Symbol", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.FilePath, 100,
		                  255, null),
		new CatalogColumn("SM_Discount", "Discount", CatalogColumn.ColType.DataArea, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),
		new CatalogColumn("SM_FixedPrice", "Fixed Price?", CatalogColumn.ColType.DataArea, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.CheckBox, 100, 50, null),
		new CatalogColumn("SM_GoverningPosition", "Governing Position?", CatalogColumn.ColType.DataArea,
		                  CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.CheckBox, 100, 50, null),
		new CatalogColumn("SM_PerformAcceptance", "Perform Acceptance", CatalogColumn.ColType.DataArea,
		                  CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 50, null),
		new CatalogColumn("SM_Supplier_REF", "Supplier-REF", CatalogColumn.ColType.None, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.DD_Combo, 100, 50, null),
		new CatalogColumn("SM_SupplierReference", "Reference-No.", CatalogColumn.ColType.DataArea, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100,
		                  50, null),
		new CatalogColumn("SM_Equipment_REF", "Equipment-REF", CatalogColumn.ColType.None, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.DD_Combo, 100,
		                  50, null),
		new CatalogColumn("SM_Operator_REF", "Operator-REF", CatalogColumn.ColType.None, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.DD_Combo, 100,
		                  50, null),

		// Memo
		new CatalogColumn("SM_Memo", "Memo", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100,
		                  2000, null),

		// Reading Catalog general parameters
		// SortOrder
		new CatalogColumn("SM_SortOrder", "Sort Order", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, "=MaxOrder"),

		// SysData
		new CatalogColumn("SM_SysData", "SysData", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, "=SysData"),

		// Deleted
		new CatalogColumn("SM_Deleted", "Deleted", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, null),

		// TimeStamp
		new CatalogColumn("SM_TimeStamp", "TimeStamp", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, "=TimeStamp"),

		// Control
		new CatalogColumn("SM_Control", "Control", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, 1)
	};

	#endregion

	#region Command Handler - Cost Positions

	/// <summary>
	/// Column layout for cost positions ("CP_" keys). Every entry carries DataItem and none carries
	/// DataArea, unlike the method group and single method layouts. The five trailing bookkeeping
	/// columns carry DataExtra, DataMemo and DataItem instead of None. CP_Checked is a CheckBox
	/// starting at false, CP_Type is a DD_Combo starting at "UKN", and CP_Text1 starts at "&lt;New
	/// Cost Position&gt;". CP_Price1 and CP_Price2 are the only entries in any of the layouts here
	/// that use the Alt layout. The supplier, equipment and operator columns are DD_Combo entries
	/// with no default.
	/// </summary>
	private List<CatalogColumn> m_costPosCols = new List<CatalogColumn>
	{
		// PrimaryKey
		new CatalogColumn("CP_PK", "PrimaryKey",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataType | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.ReadOnly, CatalogColumn.FlagsLayout.Simple, 300, 0, "=PrimaryKey"),

		// Checked
		new CatalogColumn("CP_Checked", "Checked", CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.CheckBox, 100, 0, false),

		// Key (Name)
		new CatalogColumn("CP_Key", "Key (Name)", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),

		// Type
		new CatalogColumn("CP_Type", "Type", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Custom,
		                  CatalogColumn.FlagsLayout.DD_Combo, 100, 10, "UKN"),

		// Position
		new CatalogColumn("CP_Position", "Position", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 20, null),

		// ProductGroup
		new CatalogColumn("CP_ProductGroup", "Product-group", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.DD_Combo, 100, 50, null),

		// ItemNo.
		new CatalogColumn("CP_ItemNo", "Item-No.", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple,
		                  100, 50, null),

		// Text1
		new CatalogColumn("CP_Text1", "Text 1 (Cost Position)", CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Custom,
		                  CatalogColumn.FlagsLayout.Simple, 100, 255, "<New Cost Position>"),

		// Text2
		new CatalogColumn("CP_Text2", "Text 2", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 255, null),

		// Text3
		new CatalogColumn("CP_Text3", "Text 3", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100, 255, null),

		// PurchPrice
		new CatalogColumn("CP_PurchasePrice", "Purch.-Price", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, null),

		// Quantity1
		new CatalogColumn("CP_Quantity1", "Quantity 1", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple,
		                  100, 50, null),

		// Quantity2
		new CatalogColumn("CP_Quantity2", "Quantity 2", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple,
		                  100, 50, null),

		// Unit
		new CatalogColumn("CP_Unit", "Unit", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.ToolTip,
		                  100, 20, null),
		new CatalogColumn("CP_Price1", "Price 1", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Alt, 100, 50, null),
		new CatalogColumn("CP_Price2", "Price 2", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Alt, 100, 50, null),

		// VAT Rate
		new CatalogColumn("CP_VATRate", "VAT Rate", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple,
		                  100, 50, null),

		// Status
		new CatalogColumn("CP_Status", "Status", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 100,
		                  10, null),
		new CatalogColumn("CP_FixedPrice", "Fixed Price?", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.CheckBox, 100, 50, null),
		new CatalogColumn("CP_GoverningPosition", "Governing Position?", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.CheckBox, 100, 50, null),
		new CatalogColumn("CP_Supplier_REF", "Supplier-REF", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.DD_Combo, 100, 50, null),
		new CatalogColumn("CP_SupplierReference", "Reference-No.", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),
		new CatalogColumn("CP_Equipment_REF", "Equipment-REF", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.DD_Combo, 100, 50, null),
		new CatalogColumn("CP_Operator_REF", "Operator-REF", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.DD_Combo, 100, 50, null),

		// Memo
		new CatalogColumn("CP_Memo", "Memo", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple,
		                  100, 2000, null),

		// Reading Catalog general parameters
		new CatalogColumn("CP_SortOrder", "Sort Order",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, "=MaxOrder"),
		new CatalogColumn("CP_SysData", "SysData",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, "=SysData"),
		new CatalogColumn("CP_Deleted", "Deleted",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, null),
		new CatalogColumn("CP_TimeStamp", "TimeStamp",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, "=TimeStamp"),
		new CatalogColumn("CP_Control", "Control",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, 1)
	};

	#endregion

	#region Command Handler - Defects

	/// <summary>
	/// Column layout for defect rows ("SDX_" keys). SDX_SingleMethod_FK and SDX_Catalog_REF both
	/// use the same "=LinkKey" token, while SDX_BaseCode_REF and SDX_CharExt_REF have no default.
	/// Apart from the prefix, those last two have the same names as the BaseCode_REF and
	/// CharExt_REF keys in m_opCodeCols. SDX_Code and SDX_Observation are the two entries flagged
	/// DataCode with ColMode.Custom, and by name they correspond to the OpCode and Observation
	/// columns of the op-code grid. SDX_DefectGroup is a DD_Combo with no default.
	/// </summary>
	private List<CatalogColumn> m_defectCols = new List<CatalogColumn>
	{
		// PrimaryKey
		new CatalogColumn("SDX_PK", "PrimaryKey",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataType | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.ReadOnly, CatalogColumn.FlagsLayout.Simple, 300, 0, "=PrimaryKey"),
		new CatalogColumn("SDX_SingleMethod_FK", "SingleMethod_FK",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataType | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 0, 100, "=LinkKey"),
		new CatalogColumn("SDX_Catalog_REF", "Catalog_REF",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataType | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 0, 100, "=LinkKey"),
		new CatalogColumn("SDX_BaseCode_REF", "BaseCode_REF",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataType | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 0, 100, null),

		// CharExt_REF
		new CatalogColumn("SDX_CharExt_REF", "CharExt_REF",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataType | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Default, CatalogColumn.FlagsLayout.Simple, 0, 100, null),

		// SM-Defect-Group
		new CatalogColumn("SDX_DefectGroup", "Defect-group", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.DD_Combo, 100, 10, null),

		// Code
		new CatalogColumn("SDX_Code", "Op-code", CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Custom,
		                  CatalogColumn.FlagsLayout.Simple, 100, 100, null),

		// Observation
		new CatalogColumn("SDX_Observation", "Observation (Defect)", CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Custom, CatalogColumn.FlagsLayout.Simple,
		                  100, 100, null),

		// SortOrder
		new CatalogColumn("SDX_SortOrder", "Sort Order",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, "=MaxOrder"),

		// SysData
		new CatalogColumn("SDX_SysData", "SysData",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, "=SysData"),

		// Deleted
		new CatalogColumn("SDX_Deleted", "Deleted",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, null),

		// TimeStamp
		new CatalogColumn("SDX_TimeStamp", "TimeStamp",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, "=TimeStamp"),

		// Control
		new CatalogColumn("SDX_Control", "Control",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, 1)
	};

	#endregion

	#region Command Handler - Attributes/Source

	/// <summary>
	/// Attribute layout with "RA_" keys. Its keys, their order, modes, layouts, sizes and defaults
	/// match m_attributeDiaCols, m_attributeShpCols and m_attributeOthCols entry for entry, and all
	/// four attribute editors get the same "RA_" prefix in the constructor. Only the ColType flags
	/// set this list apart. Most data columns add DataArea, the key, foreign key and bookkeeping
	/// columns use None, and RA_TableDir_REF and RA_Field carry DataArea instead of None.
	/// RA_TypeFlag starts at "=MaxBitMask" and the hidden RA_Type starts at "=DefaultType".
	/// </summary>
	private List<CatalogColumn> m_attributeMatCols = new List<CatalogColumn>
	{
		// PrimaryKey
		new CatalogColumn("RA_PK", "PrimaryKey", CatalogColumn.ColType.None, CatalogColumn.ColMode.ReadOnly,
		                  CatalogColumn.FlagsLayout.Simple, 300, 0, "=PrimaryKey"),

		// Rehab_FK
		new CatalogColumn("RA_Rehab_FK", "Catalog_FK", CatalogColumn.ColType.None, CatalogColumn.ColMode.ReadOnly,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, "=LinkKey"),

		// TypeFlag
		new CatalogColumn("RA_TypeFlag", "Flag-No.",
		                  CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Custom,
		                  CatalogColumn.FlagsLayout.DD_Combo, 150, 100, "=MaxBitMask"),
		new CatalogColumn("RA_Type", "Type", CatalogColumn.ColType.DataArea, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.DD_Combo, 100, 10, "=DefaultType"),

		// Code
		new CatalogColumn("RA_Code", "Code", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Custom, CatalogColumn.FlagsLayout.Simple, 100,
		                  20, "<Code>"),

		// Description
		new CatalogColumn("RA_Description", "Description",
		                  CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Custom, CatalogColumn.FlagsLayout.Simple,
		                  100, 255, "<New Attribute>"),

		// Quantity1
		new CatalogColumn("RA_Quantity1", "Quantity 1", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),

		// Quantity2
		new CatalogColumn("RA_Quantity2", "Quantity 2", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),

		// TableDir_REF
		new CatalogColumn("RA_TableDir_REF", "TableDir_REF", CatalogColumn.ColType.DataArea, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.DD_Combo, 100, 0, null),

		// Field
		new CatalogColumn("RA_Field", "Field", CatalogColumn.ColType.DataArea, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.ToolTip, 100, 20, null),
		new CatalogColumn("RA_Property", "Property", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),
		new CatalogColumn("RA_FromInfo", "From-(Length)-Info", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),
		new CatalogColumn("RA_ToInfo", "To-(Length)Info", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),
		new CatalogColumn("RA_Length", "Default-Length", CatalogColumn.ColType.DataArea | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),

		//SortOrder
		new CatalogColumn("RA_SortOrder", "Sort Order", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, "=MaxOrder"),

		// SysData
		new CatalogColumn("RA_SysData", "SysData", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, "=SysData"),

		// Flag Deleted
		new CatalogColumn("RA_Deleted", "Deleted", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, null),

		// TimeStamp
		new CatalogColumn("RA_TimeStamp", "TimeStamp", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, "=TimeStamp"),

		// Control
		new CatalogColumn("RA_Control", "Control", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, 1)
	};
	/// <summary>
	/// Diameter attribute layout, identical entry by entry to m_attributeShpCols and
	/// m_attributeOthCols, so a change meant for all three has to be made in each list. Compared
	/// with m_attributeMatCols the flags move away from DataArea. RA_PK and RA_Rehab_FK carry
	/// DataExtra|DataItem, RA_Type and the five bookkeeping columns carry
	/// DataExtra|DataMemo|DataItem, and RA_TableDir_REF and RA_Field carry None. RA_TypeFlag and
	/// RA_Description are the two entries flagged DataCode.
	/// </summary>
	private List<CatalogColumn> m_attributeDiaCols = new List<CatalogColumn>
	{
		// PrimaryKey
		new CatalogColumn("RA_PK", "PrimaryKey", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.ReadOnly,
		                  CatalogColumn.FlagsLayout.Simple, 300, 0, "=PrimaryKey"),

		// Rehab_FK
		new CatalogColumn("RA_Rehab_FK", "Catalog_FK", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.ReadOnly,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, "=LinkKey"),

		// TypeFlag
		new CatalogColumn("RA_TypeFlag", "Flag-No.", CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Custom,
		                  CatalogColumn.FlagsLayout.DD_Combo, 150, 100, "=MaxBitMask"),
		new CatalogColumn("RA_Type", "Type",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.DD_Combo, 100, 10, "=DefaultType"),


		// Code
		new CatalogColumn("RA_Code", "Code", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Custom, CatalogColumn.FlagsLayout.Simple, 100,
		                  20, "<Code>"),

		// Description
		new CatalogColumn("RA_Description", "Description", CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Custom, CatalogColumn.FlagsLayout.Simple,
		                  100, 255, "<New Attribute>"),

		// Quantity1
		new CatalogColumn("RA_Quantity1", "Quantity 1", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),

		// Quantity2
		new CatalogColumn("RA_Quantity2", "Quantity 2", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),

		// TableDir_REF
		new CatalogColumn("RA_TableDir_REF", "TableDir_REF", CatalogColumn.ColType.None, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.DD_Combo, 100, 0, null),

		// Field
		new CatalogColumn("RA_Field", "Field", CatalogColumn.ColType.None, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.ToolTip, 100, 20, null),
		new CatalogColumn("RA_Property", "Property", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),
		new CatalogColumn("RA_FromInfo", "From-(Length)-Info", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),
		new CatalogColumn("RA_ToInfo", "To-(Length)Info", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),
		new CatalogColumn("RA_Length", "Default-Length", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),

		//SortOrder
		new CatalogColumn("RA_SortOrder", "Sort Order",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, "=MaxOrder"),

		// SysData
		new CatalogColumn("RA_SysData", "SysData",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, "=SysData"),

		// Flag Deleted
		new CatalogColumn("RA_Deleted", "Deleted",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, null),

		// TimeStamp
		new CatalogColumn("RA_TimeStamp", "TimeStamp",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, "=TimeStamp"),

		// Control
		new CatalogColumn("RA_Control", "Control",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, 1)
	};
	/// <summary>
	/// Shape attribute layout with the same keys, modes, layouts, sizes and defaults as the
	/// diameter and other layouts. Each list is built by its own initializer, so the three hold
	/// separate CatalogColumn objects. A caption or flag changed at run time on an entry of one
	/// list does not show up in the matching entry of another, even though the keys are the same.
	/// </summary>
	private List<CatalogColumn> m_attributeShpCols = new List<CatalogColumn>
	{
		// PrimaryKey
		new CatalogColumn("RA_PK", "PrimaryKey", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.ReadOnly,
		                  CatalogColumn.FlagsLayout.Simple, 300, 0, "=PrimaryKey"),

		// Rehab_FK
		new CatalogColumn("RA_Rehab_FK", "Catalog_FK", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.ReadOnly,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, "=LinkKey"),

		// TypeFlag
		new CatalogColumn("RA_TypeFlag", "Flag-No.", CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Custom,
		                  CatalogColumn.FlagsLayout.DD_Combo, 150, 100, "=MaxBitMask"),
		new CatalogColumn("RA_Type", "Type",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.DD_Combo, 100, 10, "=DefaultType"),


		// Code
		new CatalogColumn("RA_Code", "Code", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Custom, CatalogColumn.FlagsLayout.Simple, 100,
		                  20, "<Code>"),

		// Description
		new CatalogColumn("RA_Description", "Description", CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Custom, CatalogColumn.FlagsLayout.Simple,
		                  100, 255, "<New Attribute>"),

		// Quantity1
		new CatalogColumn("RA_Quantity1", "Quantity 1", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),

		// Quantity2
		new CatalogColumn("RA_Quantity2", "Quantity 2", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),

		// TableDir_REF
		new CatalogColumn("RA_TableDir_REF", "TableDir_REF", CatalogColumn.ColType.None, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.DD_Combo, 100, 0, null),

		// Field
		new CatalogColumn("RA_Field", "Field", CatalogColumn.ColType.None, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.ToolTip, 100, 20, null),
		new CatalogColumn("RA_Property", "Property", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),
		new CatalogColumn("RA_FromInfo", "From-(Length)-Info", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),
		new CatalogColumn("RA_ToInfo", "To-(Length)Info", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),
		new CatalogColumn("RA_Length", "Default-Length", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),

		//SortOrder
		new CatalogColumn("RA_SortOrder", "Sort Order",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, "=MaxOrder"),

		// SysData
		new CatalogColumn("RA_SysData", "SysData",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, "=SysData"),

		// Flag Deleted
		new CatalogColumn("RA_Deleted", "Deleted",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, null),

		// TimeStamp
		new CatalogColumn("RA_TimeStamp", "TimeStamp",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, "=TimeStamp"),

		// Control
		new CatalogColumn("RA_Control", "Control",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, 1)
	};
	/// <summary>
	/// Fourth copy of the attribute layout. The field names end in Mat, Dia, Shp and Oth, which
	/// parallel the codes MAT, DIA, SHP and OTH in m_listAttribType and the DefaultType values the
	/// constructor gives the four attribute editors. Nothing in the entries themselves records
	/// which attribute type they belong to; the only type-related value is the shared
	/// "=DefaultType" token on RA_Type.
	/// </summary>
	private List<CatalogColumn> m_attributeOthCols = new List<CatalogColumn>
	{
		// PrimaryKey
		new CatalogColumn("RA_PK", "PrimaryKey", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.ReadOnly,
		                  CatalogColumn.FlagsLayout.Simple, 300, 0, "=PrimaryKey"),

		// Rehab_FK
		new CatalogColumn("RA_Rehab_FK", "Catalog_FK", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.ReadOnly,
		                  CatalogColumn.FlagsLayout.Simple, 100, 0, "=LinkKey"),

		// TypeFlag
		new CatalogColumn("RA_TypeFlag", "Flag-No.", CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Custom,
		                  CatalogColumn.FlagsLayout.DD_Combo, 150, 100, "=MaxBitMask"),
		new CatalogColumn("RA_Type", "Type",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.DD_Combo, 100, 10, "=DefaultType"),


		// Code
		new CatalogColumn("RA_Code", "Code", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Custom, CatalogColumn.FlagsLayout.Simple, 100,
		                  20, "<Code>"),

		// Description
		new CatalogColumn("RA_Description", "Description", CatalogColumn.ColType.DataItem | CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Custom, CatalogColumn.FlagsLayout.Simple,
		                  100, 255, "<New Attribute>"),

		// Quantity1
		new CatalogColumn("RA_Quantity1", "Quantity 1", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),

		// Quantity2
		new CatalogColumn("RA_Quantity2", "Quantity 2", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),

		// TableDir_REF
		new CatalogColumn("RA_TableDir_REF", "TableDir_REF", CatalogColumn.ColType.None, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.DD_Combo, 100, 0, null),

		// Field
		new CatalogColumn("RA_Field", "Field", CatalogColumn.ColType.None, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.ToolTip, 100, 20, null),
		new CatalogColumn("RA_Property", "Property", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),
		new CatalogColumn("RA_FromInfo", "From-(Length)-Info", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),
		new CatalogColumn("RA_ToInfo", "To-(Length)Info", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),
		new CatalogColumn("RA_Length", "Default-Length", CatalogColumn.ColType.DataItem, CatalogColumn.ColMode.Default,
		                  CatalogColumn.FlagsLayout.Simple, 100, 50, null),

		//SortOrder
		new CatalogColumn("RA_SortOrder", "Sort Order",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, "=MaxOrder"),

		// SysData
		new CatalogColumn("RA_SysData", "SysData",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, "=SysData"),

		// Flag Deleted
		new CatalogColumn("RA_Deleted", "Deleted",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, null),

		// TimeStamp
		new CatalogColumn("RA_TimeStamp", "TimeStamp",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, "=TimeStamp"),

		// Control
		new CatalogColumn("RA_Control", "Control",
		                  CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataMemo | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, 1)
	};

	#endregion

	#region Command Handler - Op-Codes

	/// <summary>
	/// Column layout for ultraGridOpCodes, which the constructor binds to m_opCodeList. Unlike
	/// every other layout here, the keys have no prefix, and all ten entries are ColMode.Hidden.
	/// PrimaryKey carries DataExtra|DataItem, OpCode and Observation carry DataCode, and
	/// BaseCode_REF, CharExt_REF, AltType, AT1 to AT3 and ATX use None. The constructor writes
	/// captions by index to 1 (OpCode), 2 (Observation) and 6 to 9 (AT1, AT2, AT3, ATX), so this
	/// order must not change.
	/// </summary>
	private List<CatalogColumn> m_opCodeCols = new List<CatalogColumn>()
	{
		// PrimaryKey
		new CatalogColumn("PrimaryKey", "PrimaryKey", CatalogColumn.ColType.DataExtra | CatalogColumn.ColType.DataItem,
		                  CatalogColumn.ColMode.Hidden, CatalogColumn.FlagsLayout.Simple, 100, 0, "=PrimaryKey"),

		// OpCode
		new CatalogColumn("OpCode", "OpCode", CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 100, 20, null),

		// Observation
		new CatalogColumn("Observation", "Observation", CatalogColumn.ColType.DataCode, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 200, 100, null),

		// BaseCode_REF
		new CatalogColumn("BaseCode_REF", "BaseCode_REF", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 50, 50, null),

		// CharExt_REF
		new CatalogColumn("CharExt_REF", "CharExt_REF", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 50, 50, null),

		// Alt Type
		new CatalogColumn("AltType", "Alt Type", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 50, 100, null),

		// AT1
		new CatalogColumn("AT1", "Alt-1", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 200, 100, null),

		// AT2
		new CatalogColumn("AT2", "Alt-2", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 200, 100, null),

		// AT3
		new CatalogColumn("AT3", "Alt-3", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 200, 100, null),

		// ATX
		new CatalogColumn("ATX", "Secondary", CatalogColumn.ColType.None, CatalogColumn.ColMode.Hidden,
		                  CatalogColumn.FlagsLayout.Simple, 200, 50, null)
	};

	#endregion

	#region Database and preset objects

	/// <summary>
	/// Nine caption-only entries, "Style Flag 0" to "Style Flag 8". Each AdvancedItem is built from
	/// the caption array alone, while the pick lists below all pass a stored code as a second
	/// argument.
	/// </summary>
	private List<AdvancedItem> m_maskStyleFlag = new List<AdvancedItem>
	{
		new AdvancedItem(new string[] {"Style Flag 0"}), new AdvancedItem(new string[] {"Style Flag 1"}),
		new AdvancedItem(new string[] {"Style Flag 2"}), new AdvancedItem(new string[] {"Style Flag 3"}),
		new AdvancedItem(new string[] {"Style Flag 4"}), new AdvancedItem(new string[] {"Style Flag 5"}),
		new AdvancedItem(new string[] {"Style Flag 6"}), new AdvancedItem(new string[] {"Style Flag 7"}),
		new AdvancedItem(new string[] {"Style Flag 8"})
	};

	/// <summary>
	/// Thirty-three presets: 0, then every single-bit value from 1 (bit 0) to 2147483648 (bit 31).
	/// Each caption shows the decimal value, the 32-digit binary form and the hex form, and the
	/// stored value is the decimal text, not a number. For example, "8" is binary ending in 1000,
	/// hex 0x8, with bit 3 set. The last value, 2147483648, is one more than Int32.MaxValue, so it
	/// fits only when parsed as an unsigned or 64-bit integer.
	/// </summary>
	private List<AdvancedItem> m_listFlagType = new List<AdvancedItem>
	{
		// Standard BitMask presets
		new AdvancedItem(new string[] {"0  [00000000000000000000000000000000, 0x0]"}, "0"),
		new AdvancedItem(new string[] {"1  [00000000000000000000000000000001, 0x1]"}, "1"),
		new AdvancedItem(new string[] {"2  [00000000000000000000000000000010, 0x2]"}, "2"),
		new AdvancedItem(new string[] {"4  [00000000000000000000000000000100, 0x4]"}, "4"),
		new AdvancedItem(new string[] {"8  [00000000000000000000000000001000, 0x8]"}, "8"),
		new AdvancedItem(new string[] {"16  [00000000000000000000000000010000, 0x10]"}, "16"),
		new AdvancedItem(new string[] {"32  [00000000000000000000000000100000, 0x20]"}, "32"),
		new AdvancedItem(new string[] {"64  [00000000000000000000000001000000, 0x40]"}, "64"),
		new AdvancedItem(new string[] {"128  [00000000000000000000000010000000, 0x80]"}, "128"),
		new AdvancedItem(new string[] {"256  [00000000000000000000000100000000, 0x100]"}, "256"),
		new AdvancedItem(new string[] {"512  [00000000000000000000001000000000, 0x200]"}, "512"),
		new AdvancedItem(new string[] {"1024  [00000000000000000000010000000000, 0x400]"}, "1024"),
		new AdvancedItem(new string[] {"2048  [00000000000000000000100000000000, 0x800]"}, "2048"),
		new AdvancedItem(new string[] {"4096  [00000000000000000001000000000000, 0x1000]"}, "4096"),
		new AdvancedItem(new string[] {"8192  [00000000000000000010000000000000, 0x2000]"}, "8192"),
		new AdvancedItem(new string[] {"16384  [00000000000000000100000000000000, 0x4000]"}, "16384"),
		new AdvancedItem(new string[] {"32768  [00000000000000001000000000000000, 0x8000]"}, "32768"),
		new AdvancedItem(new string[] {"65536  [00000000000000010000000000000000, 0x10000]"}, "65536"),
		new AdvancedItem(new string[] {"131072  [00000000000000100000000000000000, 0x20000]"}, "131072"),
		new AdvancedItem(new string[] {"262144  [00000000000001000000000000000000, 0x40000]"}, "262144"),
		new AdvancedItem(new string[] {"524288  [00000000000010000000000000000000, 0x80000]"}, "524288"),
		new AdvancedItem(new string[] {"1048576  [00000000000100000000000000000000, 0x100000]"}, "1048576"),
		new AdvancedItem(new string[] {"2097152  [00000000001000000000000000000000, 0x200000]"}, "2097152"),
		new AdvancedItem(new string[] {"4194304  [00000000010000000000000000000000, 0x400000]"}, "4194304"),
		new AdvancedItem(new string[] {"8388608  [00000000100000000000000000000000, 0x800000]"}, "8388608"),
		new AdvancedItem(new string[] {"16777216  [00000001000000000000000000000000, 0x1000000]"}, "16777216"),
		new AdvancedItem(new string[] {"33554432  [00000010000000000000000000000000, 0x2000000]"}, "33554432"),
		new AdvancedItem(new string[] {"67108864  [00000100000000000000000000000000, 0x4000000]"}, "67108864"),
		new AdvancedItem(new string[] {"134217728  [00001000000000000000000000000000, 0x8000000]"}, "134217728"),
		new AdvancedItem(new string[] {"268435456  [00010000000000000000000000000000, 0x10000000]"}, "268435456"),
		new AdvancedItem(new string[] {"536870912  [00100000000000000000000000000000, 0x20000000]"}, "536870912"),
		new AdvancedItem(new string[] {"1073741824  [01000000000000000000000000000000, 0x40000000]"}, "1073741824"),
		new AdvancedItem(new string[] {"2147483648  [10000000000000000000000000000000, 0x80000000]"}, "2147483648")
	};

	/// <summary>
	/// Attribute type codes with English captions: Material MAT, Diameter DIA, Shape SHP, Other
	/// OTH. The same four codes appear as string literals in the constructor, where they are set as
	/// DefaultType on editorAttributeMaterial, editorAttributeDiameter, editorAttributeShape and
	/// editorAttributeOther, so the two places use matching text.
	/// </summary>
	private List<AdvancedItem> m_listAttribType = new List<AdvancedItem>
	{
		new AdvancedItem(new string[] {"Material"}, "MAT"),
		new AdvancedItem(new string[] {"Diameter"}, "DIA"),
		new AdvancedItem(new string[] {"Shape"}, "SHP"),
		new AdvancedItem(new string[] {"Other"}, "OTH")
	};

	/// <summary>
	/// Three object codes with captions: SEC for Sections, LAT for Laterals and NOD for Manholes.
	/// The manhole code is not spelled from its caption, so code that compares stored values has to
	/// use NOD.
	/// </summary>
	private List<AdvancedItem> m_listObjects = new List<AdvancedItem>
	{
		new AdvancedItem(new string[] {"Sections"}, "SEC"),
		new AdvancedItem(new string[] {"Laterals"}, "LAT"),
		new AdvancedItem(new string[] {"Manholes"}, "NOD")
	};

	/// <summary>
	/// Twenty-four unit entries. For twenty of them the caption and the stored value are the same
	/// string, including superscript characters such as "m²" and "ft³". Four differ:
	/// "ppu/Item/Stk." stores "ppu", "Shift" stores "shift", "Job" stores "job" and "Ton/Tonne"
	/// stores "ton". A caption compared with a stored value matches only for the other twenty.
	/// </summary>
	private List<AdvancedItem> m_listUnit = new List<AdvancedItem>
	{
		new AdvancedItem(new string[] {"mm"}, "mm"), new AdvancedItem(new string[] {"mm²"}, "mm²"),
		new AdvancedItem(new string[] {"mm³"}, "mm³"), new AdvancedItem(new string[] {"cm"}, "cm"),
		new AdvancedItem(new string[] {"cm²"}, "cm²"), new AdvancedItem(new string[] {"cm³"}, "cm³"),
		new AdvancedItem(new string[] {"m"}, "m"), new AdvancedItem(new string[] {"m²"}, "m²"),
		new AdvancedItem(new string[] {"m³"}, "m³"), new AdvancedItem(new string[] {"%"}, "%"),
		new AdvancedItem(new string[] {"l"}, "l"), new AdvancedItem(new string[] {"in"}, "in"),
		new AdvancedItem(new string[] {"in²"}, "in²"), new AdvancedItem(new string[] {"in³"}, "in³"),
		new AdvancedItem(new string[] {"ft"}, "ft"), new AdvancedItem(new string[] {"ft²"}, "ft²"),
		new AdvancedItem(new string[] {"ft³"}, "ft³"), new AdvancedItem(new string[] {"ppu/Item/Stk."}, "ppu"),
		new AdvancedItem(new string[] {"Shift"}, "shift"), new AdvancedItem(new string[] {"Job"}, "job"),
		new AdvancedItem(new string[] {"kg"}, "kg"), new AdvancedItem(new string[] {"lb"}, "lb"),
		new AdvancedItem(new string[] {"Ton/Tonne"}, "ton"), new AdvancedItem(new string[] {"h"}, "h")
	};

	/// <summary>
	/// Length type choices whose captions come from Translation.Txt while the field initializers
	/// run, before the constructor body and so before InitializeComponent. The class name is given
	/// here as the fully qualified literal. The first entry stores an empty string for Undefined,
	/// and the others store PL, WL, SR and JR. The "Section Length (SL/WL)" caption stores only WL,
	/// so this list never yields SL.
	/// </summary>
	private List<AdvancedItem> m_listLengthType = new List<AdvancedItem>
	{
		new AdvancedItem(new string[] {Translation.Txt("TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS.RehabCatalogEditor", "txtPipeUndefined", "Undefined")}, ""),

		new AdvancedItem(new string[] {Translation.Txt("TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS.RehabCatalogEditor", "txtPipeLength", "Pipe Length (PL)")}, "PL"),

		new AdvancedItem(new string[] {Translation.Txt("TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS.RehabCatalogEditor", "txtSectionLength", "Section Length (SL/WL)")}, "WL"),
		new AdvancedItem(new string[] {Translation.Txt("TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS.RehabCatalogEditor", "txtSectionRelated", "Section related (SR)")}, "SR"),

		new AdvancedItem(new string[] {Translation.Txt("TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS.RehabCatalogEditor", "txtJobRelated", "Job related (JR)")}, "JR")
	};

	/// <summary>
	/// Three length units: an empty entry first, then "m" and "ft". The "m" defaults of
	/// REHA_DefaultLengthUnit and SM_DefaultLengthUnit match the second entry, and the empty first
	/// entry allows a blank choice.
	/// </summary>
	private List<AdvancedItem> m_listLengthUnit = new List<AdvancedItem>
	{
		new AdvancedItem(new string[] {""}, ""), new AdvancedItem(new string[] {"m"}, "m"),
		new AdvancedItem(new string[] {"ft"}, "ft")
	};

	/// <summary>
	/// Thirteen method type codes. MG1 and SG1 are captioned as top-level groups. MG2 to MG9 and
	/// MGX, nine entries, all share the caption "Method Sub-Group". SGX is the sequence sub-group
	/// and SM1 the single method. Because nine entries share one caption, only the stored code
	/// tells them apart. MG_Type starts at MG1 and SM_Type at SM1, the first and last entries.
	/// </summary>
	private List<AdvancedItem>
		m_listMethodType = new List<AdvancedItem>
		{
			new AdvancedItem(new string[] {"Method Group (Top level)"}, "MG1"),
			new AdvancedItem(new string[] {"Sequence Group (Top level)"}, "SG1"),
			new AdvancedItem(new string[] {"Method Sub-Group"}, "MG2"),
			new AdvancedItem(new string[] {"Method Sub-Group"}, "MG3"),
			new AdvancedItem(new string[] {"Method Sub-Group"}, "MG4"),
			new AdvancedItem(new string[] {"Method Sub-Group"}, "MG5"),
			new AdvancedItem(new string[] {"Method Sub-Group"}, "MG6"),
			new AdvancedItem(new string[] {"Method Sub-Group"}, "MG7"),
			new AdvancedItem(new string[] {"Method Sub-Group"}, "MG8"),
			new AdvancedItem(new string[] {"Method Sub-Group"}, "MG9"),
			new AdvancedItem(new string[] {"Method Sub-Group"}, "MGX"),
			new AdvancedItem(new string[] {"Sequence Sub-Group"}, "SGX"),
			new AdvancedItem(new string[] {"Single Method"}, "SM1")
		};

	/// <summary>
	/// Colour per type code; all six entries map to Color.Black. The keys are MG1, MGX, SG1, SGX,
	/// SM1 and SMX. MG2 to MG9 from m_listMethodType have no key here, and SMX has no entry in that
	/// list. With a Dictionary the indexer throws KeyNotFoundException for a missing key, while
	/// TryGetValue returns false, so how a caller reads this dictionary decides what happens for a
	/// code such as MG2.
	/// </summary>
	private Dictionary<string, Color> m_colorList = new Dictionary<string, Color>
	{
		{"MG1", Color.Black},
		{"MGX", Color.Black},
		{"SG1", Color.Black},
		{"SGX", Color.Black},
		{"SM1", Color.Black},
		{"SMX", Color.Black}
	};

	#endregion

	#region classewide variables

	/// <summary>
	/// Starts as a default-constructed TreeDataItem rather than null, so reading it before anything
	/// is assigned gives an empty object instead of a null reference.
	/// </summary>
	private TreeDataItem
		m_currentTreeDataItem = new TreeDataItem();

	/// <summary>
	/// Six option flags, all starting as true. By name they cover deleting all items and logging
	/// new items, deleted items, added profiles, saves and exports. The constructor reads none of
	/// them, so their starting values matter only to code that checks them after construction.
	/// </summary>
	private bool m_deleteAllItems = true;
	private bool m_loggingNewItems = true;
	private bool m_loggingDeletedItems = true;
	private bool m_loggingAddedProfiles = true;
	private bool m_loggingSave = true;
	private bool m_loggingExports = true;
	/// <summary>
	/// Integer depth setting that starts at 5; the constructor does not use it.
	/// </summary>
	private int m_methodTreeDepth = 5;

	/// <summary>
	/// Op-code rows shown in ultraGridOpCodes. The constructor sets RaiseListChangedEvents to true
	/// and makes this list the grid's DataSource, so adding, removing or resetting items raises
	/// ListChanged and the bound grid follows. The grid keeps a reference to this instance.
	/// Assigning a new BindingList to the field would leave the grid showing the old list, so the
	/// existing instance has to be changed in place.
	/// </summary>
	private BindingList<RehabOpCodes> m_opCodeList = new BindingList<RehabOpCodes>();

	/// <summary>
	/// Default catalog folder under the Public Documents folder. Backslashes are doubled because
	/// this is a regular, not verbatim, string literal. The path is absolute with a fixed drive
	/// letter, so every user account on the machine gets the same folder.
	/// </summary>
	private string m_catalogPath =
		"C:\\Users\\Public\\Documents\\TORLATIX\\Common\\Catalogs";

	/// <summary>
	/// A bare folder name with no separator and no root, so it is a relative path until it is
	/// combined with a base folder.
	/// </summary>
	private string m_rehabFolder = "MethodCatalogs";

	/// <summary>
	/// The Metas, Schemas, Memos and Resources fields share the same Common root as m_catalogPath
	/// and differ only in their last segment. Each is absolute and written with doubled
	/// backslashes.
	/// </summary>
	private string m_metaPath = "C:\\Users\\Public\\Documents\\TORLATIX\\Common\\Metas";

	private string m_schemaPath =
		"C:\\Users\\Public\\Documents\\TORLATIX\\Common\\Schemas";

	private string m_memoPath =
		"C:\\Users\\Public\\Documents\\TORLATIX\\Common\\Memos";

	private string m_resourcePath =
		"C:\\Users\\Public\\Documents\\TORLATIX\\Common\\Resources";

	/// <summary>
	/// A bare schema file name with no folder. It points to a real file only once it is joined with
	/// a directory such as m_schemaPath.
	/// </summary>
	private string m_defaultSchema = "WCMETA.xsd";

	/// <summary>
	/// Unlike the folder fields, this is a full path to one text file, RehabEditor_check.txt, in a
	/// Protocols folder under the same Common root. No separate field holds the Protocols folder.
	/// </summary>
	private string m_protocolFilePath =
		"C:\\Users\\Public\\Documents\\TORLATIX\\Common\\Protocols\\RehabEditor_check.txt";

	/// <summary>
	/// Fixed English text that does not pass through Translation.Txt, unlike the captions set in
	/// the constructor.
	/// </summary>
	private string m_editorText = "Work order method editor";

	#endregion

	#region Constructor

	/// <summary>
	/// Builds the control in a fixed order: designer controls, base editors, translated captions,
	/// grids and editors from the column layouts, the method tree, the property panels, and finally
	/// the op-code grid and tree expand setting. Caption changes are made on the column lists
	/// before those lists reach CreateColumns, and the op-code grid gets its columns before its
	/// data source. Reordering these steps would change which captions and columns the grids start
	/// with.
	/// </summary>
	public RehabCatalogEditor()
	{
		// Creates the designer controls. Every tab, label, grid, button, panel and tree used below
		// is null until this call has run, so it must stay first.
		InitializeComponent();
		// Runs after the controls exist and before any caption or grid setup below.
		InitializeBaseEditors();
		#region Translation

#pragma warning disable CS0618 // Type or member is obsolete
		// Tabs
		tabMainRehab.Text = Translation.Txt(CLASS_NAME, "TxtMainRehab", "Catalog settings");
		// Each caption comes from Translation.Txt with CLASS_NAME, a lookup key and English text.
		// The tab captions set here cover the main catalog tab, the methods tab, and the general
		// and attribute sub-tabs.
		tabMainMethods.Text = Translation.Txt(CLASS_NAME, "TxtMainMethods", "Methods");
		tabCatalogGeneral.Text = Translation.Txt(CLASS_NAME, "TxtCatalogGeneral", "General");
		tabCatalogAttribute.Text = Translation.Txt(CLASS_NAME, "TxtCatalogAttrib", "Attributes");

		// Catalog labels
		labelFileName.Text = Translation.Txt(CLASS_NAME, "TxtFileName", "File or server:");
		// Schema labels: file name, version, date and memo, each with its own key.
		labelSchemaFileName.Text = Translation.Txt(CLASS_NAME, "TxtSchemaFileName", "Schema file name:");
		labelSchemaVersion.Text = Translation.Txt(CLASS_NAME, "TxtSchemaVersion", "Schema version:");
		labelSchemaDate.Text = Translation.Txt(CLASS_NAME, "TxtSchemaDate", "Schema date:");
		labelSchemaMemo.Text = Translation.Txt(CLASS_NAME, "TxtSchemaMemo", "Schema memo:");
		// The per-file count labels for catalogs, methods, single methods, cost positions and
		// attributes, plus the deleted-item count, each have their own key.
		labelNoOfCatalogs.Text = Translation.Txt(CLASS_NAME, "TxtNoOfCatalogs", "Number of catalogs per file:");
		labelNoOfMethods.Text = Translation.Txt(CLASS_NAME, "TxtNoOfMethods", "Number of methods per file:");
		labelNoOfSingleMethods.Text = Translation.Txt(CLASS_NAME, "TxtNoOfSingleMethods", "Number of single methods per file:");
		labelNoOfCostPositions.Text = Translation.Txt(CLASS_NAME, "TxtNoOfCostPos", "Number of cost positions per file:");
		labelNoOfAttributes.Text = Translation.Txt(CLASS_NAME, "TxtNoOfAttribs", "Number of attributes per file:");
		labelNoOfDeletedItems.Text = Translation.Txt(CLASS_NAME, "TxtNoOfDeleted", "Number of deleted items:");

		// Logging and Trash
		tabPage1.Text = Translation.Txt(CLASS_NAME, "TxtMainLog", "Logging");

		// Indexes into m_catLogCols: 0 is L_PK and 1 to 4 are the four _REF columns, so 5 is
		// L_Key, 6 L_Type, 7 L_Status, 8 L_DateTime and 9 L_User. Only the Caption property of
		// each entry changes; key, flags and default stay as declared.
		m_catLogCols[5].Caption = Translation.Txt(CLASS_NAME, "TxtLogKey", "Log key");
		m_catLogCols[6].Caption = Translation.Txt(CLASS_NAME, "TxtLogType", "Log type");
		m_catLogCols[7].Caption = Translation.Txt(CLASS_NAME, "TxtLogStatus", "Log status");
		m_catLogCols[8].Caption = Translation.Txt(CLASS_NAME, "TxtLogDateTime", "Log date");
		m_catLogCols[9].Caption = Translation.Txt(CLASS_NAME, "TxtLogUser", "Log user");
		m_catLogCols[MG_TEXT2].Caption = Translation.Txt(CLASS_NAME, "TxtLogWorkstation", "Workstation");
		// Index 11 is L_Memo. Entries from index 12 on (L_Appendix to L_Control) keep the captions
		// written in the list.
		m_catLogCols[11].Caption = Translation.Txt(CLASS_NAME, "TxtLogMemo", "Memo");

		tabPage2.Text = Translation.Txt(CLASS_NAME, "TxtMaintTrash", "Trash");
		// Indexes into m_catTrashCols: 1 T_Type, 2 T_UndoPoint, 3 T_State, 4 T_User, 5
		// T_Workstation, 6 T_Memo. The T_Type column is captioned "Trash key" through its own key,
		// TxtTrashType. Index 0 and the hidden entries from 7 on keep their list captions.
		m_catTrashCols[1].Caption = Translation.Txt(CLASS_NAME, "TxtTrashType", "Trash key");
		m_catTrashCols[2].Caption = Translation.Txt(CLASS_NAME, "TxtTrashUndo", "Undo point");
		m_catTrashCols[3].Caption = Translation.Txt(CLASS_NAME, "TxtTrashStatus", "Status");
		m_catTrashCols[4].Caption = Translation.Txt(CLASS_NAME, "TxtTrashUser", "User");
		m_catTrashCols[5].Caption = Translation.Txt(CLASS_NAME, "TxtTrashWorkstation", "Workstation");
		m_catTrashCols[6].Caption = Translation.Txt(CLASS_NAME, "TxtTrashMemo", "Memo");

		// Attributes
		labelAttributeMaterial.Text = Translation.Txt(CLASS_NAME, "TxtAttrMaterial", "Material");
		// Labels for the four attribute editors, in the same Material, Diameter, Shape, Other
		// order used for the editors' DefaultType codes below.
		labelAttributeDiameter.Text = Translation.Txt(CLASS_NAME, "TxtAttrDiameter", "Diameter");
		labelAttributeShape.Text = Translation.Txt(CLASS_NAME, "TxtAttrShape", "Shape");
		labelAttributeOther.Text = Translation.Txt(CLASS_NAME, "TxtAttrOther", "Other");

		// Methods (Tabs in splitter)
		labelMethods.Text = Translation.Txt(CLASS_NAME, "TxtMethodMethod", "Method Group");
		// The op-code label's text names the standard catalog; it sits with the method group and
		// single method labels inside the method splitter.
		labelSingleMethod.Text = Translation.Txt(CLASS_NAME, "TxtMethodSingle", "Single Method");
		labelOpCodes.Text = Translation.Txt(CLASS_NAME, "TxtMethodOpCode", "Observation-Codes (Standard Catalog)");

		// Methods Tree Toolbar
		toolButtonTreeNew1.Text = menuItemTreeNew1.Text =
			Translation.Txt(CLASS_NAME, "TxtTreeNew1", "New Method Group (Same Level)");
		// C# assignment is right-associative, so one translated string goes first into the menu
		// item's Text and then into the tool button's Text. At construction the toolbar button and
		// its menu item show the same caption, and Translation.Txt is called only once for the
		// pair.
		toolButtonTreeNew2.Text = menuItemTreeNew2.Text =
			Translation.Txt(CLASS_NAME, "TxtTreeNew2", "New Method Group (Next Level)");
		toolButtonTreeNew3.Text = menuItemTreeNew3.Text =
			Translation.Txt(CLASS_NAME, "TxtTreeNew3", "New Single Method (Next Level)");
		// The two sequence group commands get only menu item captions here; no tool button is
		// paired with them.
		menuItemTreeNew4.Text = Translation.Txt(CLASS_NAME, "TxtTreeNew4", "New Sequence Group (Same Level)");
		menuItemTreeNew5.Text = Translation.Txt(CLASS_NAME, "TxtTreeNew5", "New Sequence Group (Next Level)");
		toolButtonTreeAdd2.Text = menuItemTreeAdd2.Text =
			Translation.Txt(CLASS_NAME, "TxtTreeAdd2", "Add Existing Method Group (Next Level)");
		toolButtonTreeAdd3.Text = menuItemTreeAdd3.Text =
			Translation.Txt(CLASS_NAME, "TxtTreeAdd3", "Add Existing Single Method (Next Level)");
		// Remove from Group is another menu-only command, while Delete below shares its caption
		// between button and menu item. Size is a tool button without a menu item.
		menuItemTreeRemove.Text = Translation.Txt(CLASS_NAME, "TxtTreeRemove", "Remove from Group");
		toolButtonTreeDelete.Text = menuItemTreeDelete.Text = Translation.Txt(CLASS_NAME, "TxtTreeDelete", "Delete");
		toolButtonTreeSize.Text = Translation.Txt(CLASS_NAME, "TxtTreeSize", "Size");

		// Methods - group template panel
		groupBoxAppliesFor.Text = Translation.Txt(CLASS_NAME, "TxtMethodAppliesFor", "Applies For");
		// Labels inside groupBoxAppliesFor for five checklists: objects, material, diameter, shape
		// and other.
		labelCheckListObject.Text = Translation.Txt(CLASS_NAME, "TxtMethodListObj", "Objects:");
		labelCheckListMaterial.Text = Translation.Txt(CLASS_NAME, "TxtMethodListMat", "Material:");
		labelCheckListDiameter.Text = Translation.Txt(CLASS_NAME, "TxtMethodListDia", "Diameter:");
		labelCheckListShape.Text = Translation.Txt(CLASS_NAME, "TxtMethodListShp", "Shape:");
		labelCheckListOther.Text = Translation.Txt(CLASS_NAME, "TxtMethodListOth", "Other:");
		// The Alt buttons use the same Alt-1 to Alt-3 wording as op-code columns 6 to 8 below but
		// under different keys (TxtMethodAlt1 against TxtOpCodeAlt1), so each can be translated on
		// its own. Each button also gets a tooltip through the shared toolTip component.
		buttonAlt1.Text = Translation.Txt(CLASS_NAME, "TxtMethodAlt1", "Alt-1");
		buttonAlt2.Text = Translation.Txt(CLASS_NAME, "TxtMethodAlt2", "Alt-2");
		buttonAlt3.Text = Translation.Txt(CLASS_NAME, "TxtMethodAlt3", "Alt-3");
		toolTip.SetToolTip(buttonAlt1, Translation.Txt(CLASS_NAME, "TxtSHalt1", "Show/Hide alternative method 1"));
		toolTip.SetToolTip(buttonAlt2, Translation.Txt(CLASS_NAME, "TxtSHAlt2", "Show/Hide alternative method 2"));
		toolTip.SetToolTip(buttonAlt3, Translation.Txt(CLASS_NAME, "TxtSHAlt3", "Show/Hide alternative method 3"));

		// Methods - delete panel
		toolTip.SetToolTip(panelTrash, Translation.Txt(CLASS_NAME, "TxtDelDrop", "Drop methods to delete on this icon"));
		// The trash panel's background is a 32x32 icon loaded by the name "CatalogTrash" from the
		// shared resources. The tooltip set just above tells the user to drop methods onto this
		// panel.
		panelTrash.BackgroundImage = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("CatalogTrash");

		// Methods - opcode search
		labelSearchOpCode.Text = Translation.Txt(CLASS_NAME, "TxtMethodSearch", "Search:");

		// MethodPanel - op-code list
		m_opCodeCols[1].Caption = Translation.Txt(CLASS_NAME, "TxtOpCodeOpCode", "OpCode");
		// m_opCodeCols index 1 is OpCode and 2 is Observation; index 0 (PrimaryKey) and 3 to 5
		// (BaseCode_REF, CharExt_REF, AltType) keep their list captions.
		m_opCodeCols[2].Caption = Translation.Txt(CLASS_NAME, "TxtOpCodeObservation", "Observation");

		// ALT columns
		m_opCodeCols[6].Caption = Translation.Txt(CLASS_NAME, "TxtOpCodeAlt1", "Alt-1");
		m_opCodeCols[7].Caption = Translation.Txt(CLASS_NAME, "TxtOpCodeAlt2", "Alt-2");
		m_opCodeCols[8].Caption = Translation.Txt(CLASS_NAME, "TxtOpCodeAlt3", "Alt-3");
		m_opCodeCols[9].Caption = Translation.Txt(CLASS_NAME, "TxtOpCodeAltX", "Secondary");

#pragma warning restore
		#endregion
		#region Initialize ultra grids

// Initialize ultra grids
		ultraGridLog.ColumnPrefixes = new[] {"L_"};
		// The log grid is set up in three steps: prefix, MakeSimpleGrid(null), then CreateColumns
		// with m_catLogCols. The trash grid repeats the same sequence. The translated captions are
		// already on the list entries when CreateColumns receives them.
		ultraGridLog.MakeSimpleGrid(null);
		ultraGridLog.CreateColumns(m_catLogCols);
		ultraGridTrash.ColumnPrefixes = new[] {"T_"};
		// Same sequence for the trash grid, with the "T_" prefix that every key in m_catTrashCols
		// carries.
		ultraGridTrash.MakeSimpleGrid(null);
		ultraGridTrash.CreateColumns(m_catTrashCols);
		// All four attribute editors share the "RA_" prefix that every key in the four attribute
		// layouts carries. Only DefaultType tells the editors apart.
		editorAttributeMaterial.ColumnPrefixes = new[] {"RA_"};
		// Material editor gets MAT, the first code in m_listAttribType.
		editorAttributeMaterial.DefaultType = "MAT";
		editorAttributeDiameter.ColumnPrefixes = new[] {"RA_"};
		// Diameter editor gets DIA.
		editorAttributeDiameter.DefaultType = "DIA";
		editorAttributeShape.ColumnPrefixes = new[] {"RA_"};
		// Shape editor gets SHP.
		editorAttributeShape.DefaultType = "SHP";
		editorAttributeOther.ColumnPrefixes = new[] {"RA_"};
		// Other editor gets OTH, the last of the four codes.
		editorAttributeOther.DefaultType = "OTH";
		#endregion
		// Method tree
		methodTree.ToolButtonTreeVisible = false;
		// Two buttons of methodTree's built-in toolbar, the tree button and the filter button, are
		// switched off, while ToolStripVisible keeps the strip itself shown.
		methodTree.ToolButonFilterVisible = false;
		methodTree.ToolStripVisible = true;
		// TreeButtonHandler is called with 0 before the tool button images are assigned below.
		TreeButtonHandler(0);
		// Each image is fetched by name as a 16x16 tool strip icon from the shared resources. New1
		// to New3, Add2 and Add3 follow the button names, while Delete and Size use DeleteVX and
		// FullExtendVX.
		toolButtonTreeNew1.Image = global::ValvaRia.SharedResources.Resources.ToolStripIcon16x16("New1");
		toolButtonTreeNew2.Image = global::ValvaRia.SharedResources.Resources.ToolStripIcon16x16("New2");
		toolButtonTreeNew3.Image = global::ValvaRia.SharedResources.Resources.ToolStripIcon16x16("New3");
		toolButtonTreeAdd2.Image = global::ValvaRia.SharedResources.Resources.ToolStripIcon16x16("Add2");
		toolButtonTreeAdd3.Image = global::ValvaRia.SharedResources.Resources.ToolStripIcon16x16("Add3");
		toolButtonTreeDelete.Image = global::ValvaRia.SharedResources.Resources.ToolStripIcon16x16("DeleteVX");
		toolButtonTreeSize.Image = global::ValvaRia.SharedResources.Resources.ToolStripIcon16x16("FullExtendVX");

		// Method property panels
		panelMethodGroup.Dock = DockStyle.Fill;
		// Both property panels are set to fill their parent. SwitchMethodsPanel is then called
		// with 0 and null before either input editor is built.
		panelSingleMethod.Dock = DockStyle.Fill;
		SwitchMethodsPanel(0, null);
		// CreateBaseInputTypeEditor receives a target panel and a column layout. Method groups use
		// panelMethodGroup itself, while single methods use panelSingleMethod1 rather than the
		// docked panelSingleMethod. The catalog, cost position, defect and op-code layouts are not
		// passed to it here.
		CreateBaseInputTypeEditor(panelMethodGroup, m_methodGroupCols);
		CreateBaseInputTypeEditor(panelSingleMethod1, m_singleMethodCols);

		// Method op-codes
		m_opCodeList.RaiseListChangedEvents = true;
		// MakeSimpleGrid and CreateColumns run before DataSource is assigned, so the columns from
		// m_opCodeCols exist when the BindingList is attached.
		ultraGridOpCodes.MakeSimpleGrid(null);
		ultraGridOpCodes.CreateColumns(m_opCodeCols);
		// The grid now holds a reference to m_opCodeList, so later changes to that same list
		// appear in the grid through its ListChanged events.
		ultraGridOpCodes.DataSource = m_opCodeList;
		// The op-code catalog combo gets the TYPE_CTRYTYPE_16x16 image list from the shared
		// resources.
		comboOpCodeCatalog.ImageList = global::ValvaRia.SharedResources.Resources.TYPE_CTRYTYPE_16x16;
		// Final step: TREE_AUTO_EXPAND, true unless changed before this point, and
		// TREE_HIDE_BUTTON go to the tree. It runs after the tree's tool strip settings above.
		methodTree.SetAutoExpand(TREE_AUTO_EXPAND, TREE_HIDE_BUTTON);
	}
#endregion

}
}
