/*
 * Builds column references for SQL text over two parameter views, one property per column. Each
 * getter appends a bracketed column name to the shared QueryBuilder's m_sqlString and then returns
 * a ComparisonOperator bound to that same builder, so a caller can continue the expression. The
 * column is written bare when the builder's m_queryType is 2 and otherwise prefixed with its view
 * name. The order in which properties are read is the order their names appear in the SQL text.
 */
namespace TORLATIX.ValvaRia.Business
{
    #region CLASS PARAM
    /// <summary>
    /// Holds no SQL of its own: all text goes into the builder passed to the constructor, which
    /// this class shares with the ComparisonOperator objects it returns.
    /// </summary>
    public class QPARAM
    {
        /// <summary>
        /// Shared with every ComparisonOperator returned below; all of them append to the same
        /// builder's m_sqlString.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// The builder is not checked; if qb is null, construction succeeds but the first property
        /// read throws a NullReferenceException when it dereferences the builder.
        /// </summary>
        public QPARAM(QueryBuilder qb)
        {
            // Overwritten on the next line, so the stored value is always qb.
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        /// <summary>
        /// Reading this property changes state: each read appends text, so reading it twice writes
        /// the column twice. A debugger that evaluates the property also runs the getter and
        /// appends text.
        /// </summary>
        public ComparisonOperator PARAM_Caption
        {
            // With m_queryType 2, a read appends "[Caption]"; with any other value, such as 1, it
            // appends "V_V_Parameter.[Caption]". Nothing is inserted before the name, so any
            // separator or operator must already be at the end of m_sqlString.
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[Caption]"; else m_queryBuilder.m_sqlString += "V_V_Parameter.[Caption]"; return new ComparisonOperator(m_queryBuilder); }
            // The setter is empty, so an assignment compiles but has no effect on the builder or
            // the SQL.
            set { }
        }
        /// <summary>
        /// Appends the Catalog_FK column of V_V_Parameter, or the bare column when m_queryType is
        /// 2.
        /// </summary>
        public ComparisonOperator PARAM_Catalog_FK
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[Catalog_FK]"; else m_queryBuilder.m_sqlString += "V_V_Parameter.[Catalog_FK]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        /// <summary>
        /// The property name differs from the column: reading it appends DataType_FK, not DataType.
        /// </summary>
        public ComparisonOperator PARAM_DataType
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[DataType_FK]"; else m_queryBuilder.m_sqlString += "V_V_Parameter.[DataType_FK]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator PARAM_Deleted
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[Deleted]"; else m_queryBuilder.m_sqlString += "V_V_Parameter.[Deleted]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        /// <summary>
        /// Appends the ID column. The bare and qualified forms follow the same m_queryType test as
        /// every other property here.
        /// </summary>
        public ComparisonOperator PARAM_ID
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[ID]"; else m_queryBuilder.m_sqlString += "V_V_Parameter.[ID]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator PARAM_Internal
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[Internal]"; else m_queryBuilder.m_sqlString += "V_V_Parameter.[Internal]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        /// <summary>
        /// Appends the PK column, which is separate from the ID column above.
        /// </summary>
        public ComparisonOperator PARAM_PK
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[PK]"; else m_queryBuilder.m_sqlString += "V_V_Parameter.[PK]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator PARAM_Placeholder
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[Placeholder]"; else m_queryBuilder.m_sqlString += "V_V_Parameter.[Placeholder]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator PARAM_Prefix
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[Prefix]"; else m_queryBuilder.m_sqlString += "V_V_Parameter.[Prefix]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        /// <summary>
        /// Appends SortOrder. The returned ComparisonOperator is a new object on every read, but
        /// all of them share one builder.
        /// </summary>
        public ComparisonOperator PARAM_SortOrder
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[SortOrder]"; else m_queryBuilder.m_sqlString += "V_V_Parameter.[SortOrder]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator PARAM_Suffix
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[Suffix]"; else m_queryBuilder.m_sqlString += "V_V_Parameter.[Suffix]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator PARAM_SysData
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[SysData]"; else m_queryBuilder.m_sqlString += "V_V_Parameter.[SysData]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        /// <summary>
        /// Appends the TimeStamp column, qualified with V_V_Parameter unless m_queryType is 2.
        /// </summary>
        public ComparisonOperator PARAM_TimeStamp
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[TimeStamp]"; else m_queryBuilder.m_sqlString += "V_V_Parameter.[TimeStamp]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator PARAM_ToolTip
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[ToolTip]"; else m_queryBuilder.m_sqlString += "V_V_Parameter.[ToolTip]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator PARAM_TypeFlags
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[TypeFlags]"; else m_queryBuilder.m_sqlString += "V_V_Parameter.[TypeFlags]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        /// <summary>
        /// Last of the properties that qualify their column with V_V_Parameter.
        /// </summary>
        public ComparisonOperator PARAM_Unit
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[Unit]"; else m_queryBuilder.m_sqlString += "V_V_Parameter.[Unit]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }

        /// <summary>
        /// From here on, properties qualify their column with V_V_Param_Short instead. With
        /// m_queryType 2 no view name is written, so a bare name cannot show which view the column
        /// comes from.
        /// </summary>
        public ComparisonOperator V_PARAM_ClockType
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[ClockType]"; else m_queryBuilder.m_sqlString += "V_V_Param_Short.[ClockType]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        /// <summary>
        /// With any m_queryType other than 2, a read appends "V_V_Param_Short.[Column_ID]".
        /// </summary>
        public ComparisonOperator V_PARAM_Column_ID
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[Column_ID]"; else m_queryBuilder.m_sqlString += "V_V_Param_Short.[Column_ID]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        /// <summary>
        /// Appends the Default column; the brackets let the name be used as an identifier.
        /// </summary>
        public ComparisonOperator V_PARAM_Default
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[Default]"; else m_queryBuilder.m_sqlString += "V_V_Param_Short.[Default]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator V_PARAM_DisplayFmt
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[DisplayFmt]"; else m_queryBuilder.m_sqlString += "V_V_Param_Short.[DisplayFmt]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator V_PARAM_InputFmt
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[InputFmt]"; else m_queryBuilder.m_sqlString += "V_V_Param_Short.[InputFmt]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator V_PARAM_Length
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[Length]"; else m_queryBuilder.m_sqlString += "V_V_Param_Short.[Length]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        /// <summary>
        /// Appends LinkedTo_REF as written, with no table or alias other than the view prefix.
        /// </summary>
        public ComparisonOperator V_PARAM_LinkedTo_REF
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[LinkedTo_REF]"; else m_queryBuilder.m_sqlString += "V_V_Param_Short.[LinkedTo_REF]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator V_PARAM_ListClass_ID
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[ListClass_ID]"; else m_queryBuilder.m_sqlString += "V_V_Param_Short.[ListClass_ID]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        /// <summary>
        /// Appends the Mandatory column. As with the others, no value or operator is written here;
        /// the returned ComparisonOperator continues the expression.
        /// </summary>
        public ComparisonOperator V_PARAM_Mandatory
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[Mandatory]"; else m_queryBuilder.m_sqlString += "V_V_Param_Short.[Mandatory]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator V_PARAM_Precision
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[Precision]"; else m_queryBuilder.m_sqlString += "V_V_Param_Short.[Precision]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        /// <summary>
        /// The text appended is "[Rangefrom]", spelled with a lower-case f, while the property is
        /// named RangeFrom.
        /// </summary>
        public ComparisonOperator V_PARAM_RangeFrom
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[Rangefrom]"; else m_queryBuilder.m_sqlString += "V_V_Param_Short.[Rangefrom]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        public ComparisonOperator V_PARAM_RangeTo
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[RangeTo]"; else m_queryBuilder.m_sqlString += "V_V_Param_Short.[RangeTo]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
        /// <summary>
        /// Last column property; like the others, it returns a ComparisonOperator on the same
        /// builder, so chained calls keep appending to one m_sqlString.
        /// </summary>
        public ComparisonOperator V_PARAM_Steps
        {
            get { if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[Steps]"; else m_queryBuilder.m_sqlString += "V_V_Param_Short.[Steps]"; return new ComparisonOperator(m_queryBuilder); }
            set { }
        }
    }
    #endregion
}
