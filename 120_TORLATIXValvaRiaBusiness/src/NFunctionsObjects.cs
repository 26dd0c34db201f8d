/*
 * Three classes expose table columns as properties for building SQL text. Reading a property
 * appends that column's name to the shared QueryBuilder's m_sqlString and returns a new
 * ComparisonOperator bound to the same builder, so the caller can go on writing the expression.
 * When the builder's m_queryType equals wCQuery.TYP_SELECT, the name is prefixed with a table
 * alias (metaobj, eqfunc or mlsudf); for any other query type it is written bare. All state lives
 * in the QueryBuilder, so reading properties has side effects and their order sets the order of
 * the text.
 */
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Column accessors for the metaobj alias; each getter follows the same pattern, so the first
    /// one is traced in detail and the rest differ only in the appended name.
    /// </summary>
    public class QMETAOBJ
    {
        /// <summary>
        /// Held by reference, and every getter writes into this builder's m_sqlString. Nothing here
        /// checks it for null, so a null builder makes the first getter read throw a
        /// NullReferenceException.
        /// </summary>
        QueryBuilder m_queryBuilder;

        /// <summary>
        /// The builder passed in is kept as given, so several accessor objects and
        /// ComparisonOperators can share and extend one SQL string.
        /// </summary>
        public QMETAOBJ(QueryBuilder qb) { m_queryBuilder = null; m_queryBuilder = qb; }
        /// <summary>
        /// Worked example: if m_sqlString is "WHERE " and m_queryType is TYP_SELECT, reading this
        /// property leaves "WHERE metaobj.OBJ_Deleted"; with any other query type it leaves "WHERE
        /// OBJ_Deleted". Reading the property twice appends the name twice, including reads made by
        /// a debugger watch.
        /// </summary>
        public ComparisonOperator OBJ_Deleted { 
            get {
                // The alias is chosen from the builder's query type at the moment of the read, so
                // m_queryType must already be set before any column is read.
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "metaobj.OBJ_Deleted";
                else m_queryBuilder.m_sqlString += "OBJ_Deleted";
                // The returned operator wraps the same builder rather than a copy of the text, so
                // the comparison it writes lands straight after the column name. The setter is
                // empty: assigning to this property compiles but changes nothing.
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator OBJ_Foreign_REF { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "metaobj.OBJ_Foreign_REF";
                else m_queryBuilder.m_sqlString += "OBJ_Foreign_REF";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        /// <summary>
        /// Same append-then-return pattern as OBJ_Deleted, with the name OBJ_Key.
        /// </summary>
        public ComparisonOperator OBJ_Key { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "metaobj.OBJ_Key";
                else m_queryBuilder.m_sqlString += "OBJ_Key";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        /// <summary>
        /// Appends OBJ_PK qualified or bare in the same way; no spacing or separator is added, so
        /// any whitespace or keyword around it must come from the builder or the operator.
        /// </summary>
        public ComparisonOperator OBJ_PK { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "metaobj.OBJ_PK";
                else m_queryBuilder.m_sqlString += "OBJ_PK";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator OBJ_ProjDir_REF { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "metaobj.OBJ_ProjDir_REF";
                else m_queryBuilder.m_sqlString += "OBJ_ProjDir_REF";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator OBJ_SortOrder { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "metaobj.OBJ_SortOrder";
                else m_queryBuilder.m_sqlString += "OBJ_SortOrder";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator OBJ_SysData { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "metaobj.OBJ_SysData";
                else m_queryBuilder.m_sqlString += "OBJ_SysData";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        /// <summary>
        /// Last metaobj column; like the others, its empty setter means assignments to it are
        /// silently ignored.
        /// </summary>
        public ComparisonOperator OBJ_TimeStamp { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "metaobj.OBJ_TimeStamp";
                else m_queryBuilder.m_sqlString += "OBJ_TimeStamp";
                return new ComparisonOperator(m_queryBuilder); } set { } }
    }
    /// <summary>
    /// Column accessors for the eqfunc alias. They work just like QMETAOBJ, only the prefix in
    /// SELECT queries differs.
    /// </summary>
    public class QEQFUNC
    {
        /// <summary>
        /// Shares the builder with whoever created this object; text appended here shows up in that
        /// builder's m_sqlString.
        /// </summary>
        QueryBuilder m_queryBuilder;

        /// <summary>
        /// Stores qb unchanged. A null argument is accepted here and fails only when a property is
        /// first read.
        /// </summary>
        public QEQFUNC(QueryBuilder qb) { m_queryBuilder = null; m_queryBuilder = qb; }
        /// <summary>
        /// With TYP_SELECT, "WHERE " becomes "WHERE eqfunc.F_Deleted"; for any other query type it
        /// becomes "WHERE F_Deleted".
        /// </summary>
        public ComparisonOperator F_Deleted { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "eqfunc.F_Deleted";
                else m_queryBuilder.m_sqlString += "F_Deleted";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator F_Function { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "eqfunc.F_Function";
                else m_queryBuilder.m_sqlString += "F_Function";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        /// <summary>
        /// Appends F_PK and hands back an operator on the same builder, so the next call continues
        /// the same string.
        /// </summary>
        public ComparisonOperator F_PK { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "eqfunc.F_PK";
                else m_queryBuilder.m_sqlString += "F_PK";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator F_SortOrder { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "eqfunc.F_SortOrder";
                else m_queryBuilder.m_sqlString += "F_SortOrder";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator F_SysData { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "eqfunc.F_SysData";
                else m_queryBuilder.m_sqlString += "F_SysData";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator F_TimeStamp { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "eqfunc.F_TimeStamp";
                else m_queryBuilder.m_sqlString += "F_TimeStamp";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator F_TypeFlag { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "eqfunc.F_TypeFlag";
                else m_queryBuilder.m_sqlString += "F_TypeFlag";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        /// <summary>
        /// The V_ prefix is part of the column name and is appended like any other name, as
        /// eqfunc.V_F_Marked in SELECT queries and as V_F_Marked otherwise.
        /// </summary>
        public ComparisonOperator V_F_Marked { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "eqfunc.V_F_Marked";
                else m_queryBuilder.m_sqlString += "V_F_Marked";
                return new ComparisonOperator(m_queryBuilder); } set { } }
    }
    /// <summary>
    /// Column accessors for the mlsudf alias. Every property follows the pattern used in the two
    /// classes above.
    /// </summary>
    public class QMLSUDF
    {
        /// <summary>
        /// References the caller's builder; all reads through this object extend that builder's SQL
        /// string.
        /// </summary>
        QueryBuilder m_queryBuilder;

        /// <summary>
        /// Keeps qb as passed in; any query type may be set on it before the properties are read.
        /// </summary>
        public QMLSUDF(QueryBuilder qb) { m_queryBuilder = null; m_queryBuilder = qb; }
        /// <summary>
        /// With TYP_SELECT, "WHERE " becomes "WHERE mlsudf.UDF_Caption"; otherwise it becomes
        /// "WHERE UDF_Caption".
        /// </summary>
        public ComparisonOperator UDF_Caption { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "mlsudf.UDF_Caption";
                else m_queryBuilder.m_sqlString += "UDF_Caption";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        /// <summary>
        /// The _FK suffix is part of the name and is written as-is; nothing here resolves a related
        /// table.
        /// </summary>
        public ComparisonOperator UDF_Class_FK { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "mlsudf.UDF_Class_FK";
                else m_queryBuilder.m_sqlString += "UDF_Class_FK";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator UDF_Column_ID { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "mlsudf.UDF_Column_ID";
                else m_queryBuilder.m_sqlString += "UDF_Column_ID";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator UDF_DataSource { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "mlsudf.UDF_DataSource";
                else m_queryBuilder.m_sqlString += "UDF_DataSource";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator UDF_DataType { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "mlsudf.UDF_DataType";
                else m_queryBuilder.m_sqlString += "UDF_DataType";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator UDF_Default { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "mlsudf.UDF_Default";
                else m_queryBuilder.m_sqlString += "UDF_Default";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator UDF_Deleted { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "mlsudf.UDF_Deleted";
                else m_queryBuilder.m_sqlString += "UDF_Deleted";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator UDF_Format { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "mlsudf.UDF_Format";
                else m_queryBuilder.m_sqlString += "UDF_Format";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator UDF_IsSystem { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "mlsudf.UDF_IsSystem";
                else m_queryBuilder.m_sqlString += "UDF_IsSystem";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator UDF_Length { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "mlsudf.UDF_Length";
                else m_queryBuilder.m_sqlString += "UDF_Length";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator UDF_Mandatory { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "mlsudf.UDF_Mandatory";
                else m_queryBuilder.m_sqlString += "UDF_Mandatory";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator UDF_Mask { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "mlsudf.UDF_Mask";
                else m_queryBuilder.m_sqlString += "UDF_Mask";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        /// <summary>
        /// Appends UDF_PK in the same way; the alias is still taken from m_queryType at read time.
        /// </summary>
        public ComparisonOperator UDF_PK { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "mlsudf.UDF_PK";
                else m_queryBuilder.m_sqlString += "UDF_PK";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        /// <summary>
        /// UDF_RangeFrom and UDF_RangeTo are separate properties, so a range condition needs two
        /// reads, each followed by its own comparison on the operator returned.
        /// </summary>
        public ComparisonOperator UDF_RangeFrom { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "mlsudf.UDF_RangeFrom";
                else m_queryBuilder.m_sqlString += "UDF_RangeFrom";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator UDF_RangeTo { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "mlsudf.UDF_RangeTo";
                else m_queryBuilder.m_sqlString += "UDF_RangeTo";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator UDF_ReadOnly { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "mlsudf.UDF_ReadOnly";
                else m_queryBuilder.m_sqlString += "UDF_ReadOnly";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator UDF_SortOrder { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "mlsudf.UDF_SortOrder";
                else m_queryBuilder.m_sqlString += "UDF_SortOrder";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator UDF_Steps { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "mlsudf.UDF_Steps";
                else m_queryBuilder.m_sqlString += "UDF_Steps";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator UDF_SysData { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "mlsudf.UDF_SysData";
                else m_queryBuilder.m_sqlString += "UDF_SysData";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator UDF_TableDir_REF { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "mlsudf.UDF_TableDir_REF";
                else m_queryBuilder.m_sqlString += "UDF_TableDir_REF";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        /// <summary>
        /// Appends UDF_TimeStamp with the same SELECT-only alias rule.
        /// </summary>
        public ComparisonOperator UDF_TimeStamp { 
            get {
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "mlsudf.UDF_TimeStamp";
                else m_queryBuilder.m_sqlString += "UDF_TimeStamp";
                return new ComparisonOperator(m_queryBuilder); } set { } }
        /// <summary>
        /// Last mlsudf column. As with every accessor in these classes, the getter changes the
        /// builder, and the value you set is thrown away.
        /// </summary>
        public ComparisonOperator UDF_Visible { 
            get {
                // The only difference between the two branches is the "mlsudf." prefix written
                // when m_queryType equals TYP_SELECT.
                if(m_queryBuilder.m_queryType==wCQuery.TYP_SELECT) m_queryBuilder.m_sqlString += "mlsudf.UDF_Visible";
                else m_queryBuilder.m_sqlString += "UDF_Visible";
                // The new ComparisonOperator shares the builder, so the caller must use it to
                // finish the comparison before reading another column; otherwise two names end up
                // next to each other in m_sqlString.
                return new ComparisonOperator(m_queryBuilder); } set { } }
    }
}
