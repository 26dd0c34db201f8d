/*
 * Maps one column definition record: a required Guid key and template key, optional Guid
 * references, and plain properties for data type, value range, data source, form layout, fonts,
 * colors and conditions, with no navigation properties.
 */
using System;

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities
{
    public class USRCOL
    {
        public System.Guid COL_PK { get; set; }
        /// <summary>
        /// COL_Template_FK is a non-nullable Guid, so each row carries a template key, while
        /// COL_ProgView_FK and the *_REF Guids may be null.
        /// </summary>
        public System.Guid COL_Template_FK { get; set; }
        public Nullable<System.Guid> COL_ProgView_FK { get; set; }
        public Nullable<System.Guid> COL_Column_REF { get; set; }
        public Nullable<System.Guid> COL_BasedOn_REF { get; set; }
        public Nullable<System.Guid> COL_Bound_TableDir_REF { get; set; }
        public string COL_Bound_Column { get; set; }
        public string COL_Caption { get; set; }
        public string COL_ToolTip { get; set; }
        public Nullable<System.Guid> COL_SubViewOrField { get; set; }
        public string COL_VirtualExpression { get; set; }
        public string COL_Mapping_ID { get; set; }
        public string COL_Export_ID { get; set; }
        public Nullable<int> COL_Category { get; set; }
        public Nullable<int> COL_GroupLevel { get; set; }
        public Nullable<int> COL_AccessLevel { get; set; }
        public string COL_DataType { get; set; }
        /// <summary>
        /// Length and MinLength are separate nullable ints; nothing here keeps MinLength at or
        /// below Length.
        /// </summary>
        public Nullable<int> COL_Length { get; set; }
        public Nullable<int> COL_MinLength { get; set; }
        public string COL_TextRange { get; set; }
        /// <summary>
        /// Range bounds, step and multiplier are nullable decimals, so a step such as 0.5 keeps its
        /// exact value, and each may be null on its own.
        /// </summary>
        public Nullable<decimal> COL_RangeFrom { get; set; }
        public Nullable<decimal> COL_RangeTo { get; set; }
        public Nullable<decimal> COL_Steps { get; set; }
        public Nullable<int> COL_Precision { get; set; }
        public string COL_Unit { get; set; }
        public Nullable<decimal> COL_Multiplier { get; set; }
        /// <summary>
        /// State bits are held in a single nullable int; no bit is read or set in this class.
        /// </summary>
        public Nullable<int> COL_StateBits { get; set; }
        /// <summary>
        /// These flags are nullable bools, so each has three states, true, false or null, and
        /// callers decide how null reads.
        /// </summary>
        public Nullable<bool> COL_Visible { get; set; }
        public Nullable<bool> COL_ReadOnly { get; set; }
        public Nullable<bool> COL_Mandatory { get; set; }
        public Nullable<bool> COL_Virtual { get; set; }
        public Nullable<bool> COL_ValueTransfer { get; set; }
        public string COL_TransferTo { get; set; }
        public Nullable<bool> COL_HasExtended { get; set; }
        public string COL_Default { get; set; }
        public string COL_InputFmt { get; set; }
        public string COL_DisplayFmt { get; set; }
        public string COL_PasswordChar { get; set; }
        public Nullable<bool> COL_EvalObjSymbol { get; set; }
        public Nullable<bool> COL_EvalObjColor { get; set; }
        /// <summary>
        /// The data source type is an int code; the strings below hold the source, display, field,
        /// filter, sort field and variant as text.
        /// </summary>
        public Nullable<int> COL_DataSourceType { get; set; }
        public string COL_DataSource { get; set; }
        public string COL_DataSourceDisplay { get; set; }
        public string COL_DataSourceField { get; set; }
        public string COL_DataSourceFilter { get; set; }
        public string COL_DataSourceSortField { get; set; }
        public string COL_DataSourceVariant { get; set; }
        public string COL_ImportMap { get; set; }
        public string COL_ExportMap { get; set; }
        public Nullable<int> COL_TabIndex { get; set; }
        public Nullable<int> COL_RowIndex { get; set; }
        public Nullable<int> COL_ColIndex { get; set; }
        /// <summary>
        /// Control type is an int code; the three init-value strings after it carry starting values
        /// as text.
        /// </summary>
        public Nullable<int> COL_ControlType { get; set; }
        public string COL_ControlInitValue1 { get; set; }
        public string COL_ControlInitValue2 { get; set; }
        public string COL_ControlInitValue3 { get; set; }
        public Nullable<int> COL_TextAlign { get; set; }
        /// <summary>
        /// Position and size are nullable ints, so a control may lack any of them.
        /// </summary>
        public Nullable<int> COL_Left { get; set; }
        public Nullable<int> COL_Top { get; set; }
        public Nullable<int> COL_Width { get; set; }
        public Nullable<int> COL_Height { get; set; }
        public string COL_Font1 { get; set; }
        public string COL_Font2 { get; set; }
        public string COL_Font3 { get; set; }
        /// <summary>
        /// Colors are stored as nullable ints; the conditions after them are plain strings.
        /// </summary>
        public Nullable<int> COL_ForeColor { get; set; }
        public Nullable<int> COL_BackColor { get; set; }
        public string COL_Condition { get; set; }
        public string COL_ColorCondition { get; set; }
        /// <summary>
        /// Modified is nullable, so unset is distinct from false.
        /// </summary>
        public Nullable<bool> COL_Modified { get; set; }
        public Nullable<int> COL_SortOrder { get; set; }
        public Nullable<decimal> COL_SysData { get; set; }
        public Nullable<DateTime> COL_Deleted { get; set; }
        public Nullable<DateTime> COL_TimeStamp { get; set; }
    }
}
