/*
 * Supplies the column names of table QSYSSYMBOL to a query being built, as a chain of property
 * reads on one QueryBuilder. Every getter checks the builder's m_queryType and appends its column
 * name to m_sqlString. The name is in square brackets for query_type_build_sdb_query and bare for
 * any other type. The getter then returns a fresh ComparisonOperator over the same builder for the
 * comparison that follows. The class keeps no state beyond that reference, so reads change the
 * builder's string directly and in the order they are made.
 */
using TORLATIX.Data.ValvaRia;
using TORLATIX.Data.ValvaRiaSDB;
using TORLATIX.Core;
using TORLATIX.Core.Logger;
using TORLATIX.Core.Serialization;

namespace TORLATIX.ValvaRia.Business
{
    //**************************************************************
    // Query Class for table QSYSSYMBOL
    //**************************************************************

    public class QSYSSYMBOL
    {
        /// <summary>
        /// Two QSYSSYMBOL objects made from the same builder write into the same m_sqlString.
        /// </summary>
        private QueryBuilder m_queryBuilder;
        public QSYSSYMBOL(QueryBuilder qb)
        {
            // Overwritten on the next line, so after construction the field always equals qb, null
            // included.
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }
        /// <summary>
        /// Every property here follows the same pattern. A new column needs a copy of it with the
        /// name changed in both string literals, bracketed and bare, or the two query modes will
        /// produce different column names.
        /// </summary>
        public ComparisonOperator SYM_Bound_Column
        {
            get
            {
                // In build_sdb mode the text "[SYM_Bound_Column]" is appended; in any other mode
                // "SYM_Bound_Column" is appended with no brackets.
                if (m_queryBuilder.m_queryType == (int)msr.ql.enum_query_type.query_type_build_sdb_query) m_queryBuilder.m_sqlString += "[SYM_Bound_Column]";
                else m_queryBuilder.m_sqlString += "SYM_Bound_Column";
                return new ComparisonOperator(m_queryBuilder);
            } set { }
        }
        public ComparisonOperator SYM_Bound_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)msr.ql.enum_query_type.query_type_build_sdb_query) m_queryBuilder.m_sqlString += "[SYM_Bound_Value]";
                else m_queryBuilder.m_sqlString += "SYM_Bound_Value";
                // A new operator rather than a stored one means each read starts its own
                // comparison, while still writing to the shared string.
                return new ComparisonOperator(m_queryBuilder);
            } set { }
        }
        public ComparisonOperator SYM_Color
        {
            get
            {
                // Merely reading this property appends to the query, so code that only wants to
                // inspect the builder or its mode must not touch it.
                if (m_queryBuilder.m_queryType == (int)msr.ql.enum_query_type.query_type_build_sdb_query) m_queryBuilder.m_sqlString += "[SYM_Color]";
                else m_queryBuilder.m_sqlString += "SYM_Color";
                return new ComparisonOperator(m_queryBuilder);
            } set { }
        }
        public ComparisonOperator SYM_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)msr.ql.enum_query_type.query_type_build_sdb_query) m_queryBuilder.m_sqlString += "[SYM_Deleted]";
                else m_queryBuilder.m_sqlString += "SYM_Deleted";
                return new ComparisonOperator(m_queryBuilder);
            } set { }
        }
        public ComparisonOperator SYM_Icon_ID
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)msr.ql.enum_query_type.query_type_build_sdb_query) m_queryBuilder.m_sqlString += "[SYM_Icon_ID]";
                else m_queryBuilder.m_sqlString += "SYM_Icon_ID";
                return new ComparisonOperator(m_queryBuilder);
            } set { }
        }
        public ComparisonOperator SYM_Icon_Image
        {
            get
            {
                // Only the column name is appended as text; no value of the column is read or
                // converted here, whatever its type.
                if (m_queryBuilder.m_queryType == (int)msr.ql.enum_query_type.query_type_build_sdb_query) m_queryBuilder.m_sqlString += "[SYM_Icon_Image]";
                else m_queryBuilder.m_sqlString += "SYM_Icon_Image";
                return new ComparisonOperator(m_queryBuilder);
            } set { }
        }
        public ComparisonOperator SYM_Key
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)msr.ql.enum_query_type.query_type_build_sdb_query) m_queryBuilder.m_sqlString += "[SYM_Key]";
                else m_queryBuilder.m_sqlString += "SYM_Key";
                return new ComparisonOperator(m_queryBuilder);
            } set { }
        }
        public ComparisonOperator SYM_ObsCode_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)msr.ql.enum_query_type.query_type_build_sdb_query) m_queryBuilder.m_sqlString += "[SYM_ObsCode_Value]";
                else m_queryBuilder.m_sqlString += "SYM_ObsCode_Value";
                return new ComparisonOperator(m_queryBuilder);
            } set { }
        }
        public ComparisonOperator SYM_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)msr.ql.enum_query_type.query_type_build_sdb_query) m_queryBuilder.m_sqlString += "[SYM_PK]";
                else m_queryBuilder.m_sqlString += "SYM_PK";
                return new ComparisonOperator(m_queryBuilder);
            } set { }
        }
        public ComparisonOperator SYM_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)msr.ql.enum_query_type.query_type_build_sdb_query) m_queryBuilder.m_sqlString += "[SYM_SortOrder]";
                else m_queryBuilder.m_sqlString += "SYM_SortOrder";
                return new ComparisonOperator(m_queryBuilder);
            } set { }
        }
        public ComparisonOperator SYM_State
        {
            get
            {
                // m_queryType is read fresh on each access, so a caller can switch modes between
                // columns and later names follow the new mode.
                if (m_queryBuilder.m_queryType == (int)msr.ql.enum_query_type.query_type_build_sdb_query) m_queryBuilder.m_sqlString += "[SYM_State]";
                else m_queryBuilder.m_sqlString += "SYM_State";
                return new ComparisonOperator(m_queryBuilder);
            } set { }
        }
        public ComparisonOperator SYM_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)msr.ql.enum_query_type.query_type_build_sdb_query) m_queryBuilder.m_sqlString += "[SYM_SysData]";
                else m_queryBuilder.m_sqlString += "SYM_SysData";
                return new ComparisonOperator(m_queryBuilder);
            } set { }
        }
        public ComparisonOperator SYM_Template_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)msr.ql.enum_query_type.query_type_build_sdb_query) m_queryBuilder.m_sqlString += "[SYM_Template_FK]";
                else m_queryBuilder.m_sqlString += "SYM_Template_FK";
                return new ComparisonOperator(m_queryBuilder);
            } set { }
        }
        public ComparisonOperator SYM_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)msr.ql.enum_query_type.query_type_build_sdb_query) m_queryBuilder.m_sqlString += "[SYM_TimeStamp]";
                else m_queryBuilder.m_sqlString += "SYM_TimeStamp";
                return new ComparisonOperator(m_queryBuilder);
            } set { }
        }
        public ComparisonOperator SYM_Type
        {
            get
            {
                // Like every other getter, this one leaves the string ending in a column name with
                // no trailing separator. Reading another column directly afterwards puts the two
                // names side by side with nothing between them.
                if (m_queryBuilder.m_queryType == (int)msr.ql.enum_query_type.query_type_build_sdb_query) m_queryBuilder.m_sqlString += "[SYM_Type]";
                else m_queryBuilder.m_sqlString += "SYM_Type";
                return new ComparisonOperator(m_queryBuilder);
            } set { }
        }
    }
}
