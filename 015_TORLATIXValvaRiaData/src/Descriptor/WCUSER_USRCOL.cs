/*
 * Gives each member a fixed integer. Unknown is 0, the plain COL members run from 1 to 73, and
 * four members with a V_ prefix follow at 74 to 77.
 */
namespace TORLATIX.ValvaRia.Data.Descriptor
{
    public enum WCUSER_USRCOL
    {
        /// <summary>
        /// As the zero member, Unknown is what any field of this enum holds before it is assigned.
        /// </summary>
        Unknown = 0,
        COL_PK = 1,
        COL_Template_FK = 2,
        COL_ProgView_FK = 3,
        COL_Column_REF = 4,
        COL_BasedOn_REF = 5,
        COL_Bound_TableDir_REF = 6,
        COL_Bound_Column = 7,
        COL_Caption = 8,
        COL_ToolTip = 9,
        COL_SubViewOrField = 10,
        COL_VirtualExpression = 11,
        COL_Mapping_ID = 12,
        COL_Export_ID = 13,
        COL_Category = 14,
        COL_GroupLevel = 15,
        COL_AccessLevel = 16,
        COL_DataType = 17,
        COL_Length = 18,
        COL_MinLength = 19,
        COL_TextRange = 20,
        COL_RangeFrom = 21,
        COL_RangeTo = 22,
        COL_Steps = 23,
        COL_Precision = 24,
        COL_Unit = 25,
        COL_Multiplier = 26,
        COL_StateBits = 27,
        COL_Visible = 28,
        COL_ReadOnly = 29,
        COL_Mandatory = 30,
        COL_Virtual = 31,
        COL_ValueTransfer = 32,
        COL_TransferTo = 33,
        COL_HasExtended = 34,
        COL_Default = 35,
        COL_InputFmt = 36,
        COL_DisplayFmt = 37,
        COL_PasswordChar = 38,
        COL_EvalObjSymbol = 39,
        COL_EvalObjColor = 40,
        COL_DataSourceType = 41,
        COL_DataSource = 42,
        COL_DataSourceDisplay = 43,
        COL_DataSourceField = 44,
        COL_DataSourceFilter = 45,
        COL_DataSourceSortField = 46,
        COL_DataSourceVariant = 47,
        COL_ImportMap = 48,
        COL_ExportMap = 49,
        COL_TabIndex = 50,
        COL_RowIndex = 51,
        COL_ColIndex = 52,
        COL_ControlType = 53,
        COL_ControlInitValue1 = 54,
        COL_ControlInitValue2 = 55,
        COL_ControlInitValue3 = 56,
        COL_TextAlign = 57,
        COL_Left = 58,
        COL_Top = 59,
        COL_Width = 60,
        COL_Height = 61,
        COL_Font1 = 62,
        COL_Font2 = 63,
        COL_Font3 = 64,
        COL_ForeColor = 65,
        COL_BackColor = 66,
        COL_Condition = 67,
        COL_ColorCondition = 68,
        COL_Modified = 69,
        COL_SortOrder = 70,
        COL_SysData = 71,
        COL_Deleted = 72,
        /// <summary>
        /// This is the last plain COL member. The V_ members come after it, so their numbers
        /// continue from 74 and are not grouped with the related COL members.
        /// </summary>
        COL_TimeStamp = 73,
        /// <summary>
        /// C# does not reject a cast from an int outside 0 to 77 to this enum. The result simply
        /// matches no named member, so code that switches on it needs a fallback.
        /// </summary>
        V_COL_HasValueList = 74,
        V_COL_ProgViewType = 75,
        V_COL_Source = 76,
        V_COL_IsStandalone = 77,
    }
}
