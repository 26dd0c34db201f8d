/*
 * Lets callers name the columns of table QSYSDAT while a query is built, by writing text into a
 * shared QueryBuilder. Each property getter appends its column name to the builder's m_sqlString
 * and hands back a new ComparisonOperator bound to the same builder, so a read such as DAT_PK is
 * followed by a comparison on that operator. The builder reference is the only state, so every
 * property writes into the same string, in the order the properties are read.
 */
using TORLATIX.Data.ValvaRia;
using TORLATIX.Data.ValvaRiaSDB;
using TORLATIX.Core;
using TORLATIX.Core.Logger;
using TORLATIX.Core.Serialization;

namespace TORLATIX.ValvaRia.Business
{
    //**************************************************************
    // Query Class for table QSYSDAT
    //**************************************************************

    public class QSYSDAT
    {
        /// <summary>
        /// Shared with every ComparisonOperator the getters return; nothing in this class copies or
        /// resets it.
        /// </summary>
        private QueryBuilder m_queryBuilder;
        /// <summary>
        /// The builder is stored without a null check, so a null one makes every getter throw
        /// NullReferenceException when it first reads m_queryType.
        /// </summary>
        public QSYSDAT(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }
        public ComparisonOperator DAT_Collective
        {
            get
            {
                // The name is bracketed only when m_queryType equals query_type_build_sdb_query,
                // and any other value gives the bare name; for example, in that mode a string
                // ending in "WHERE " becomes "WHERE [DAT_Collective]".
                if (m_queryBuilder.m_queryType == (int)msr.ql.enum_query_type.query_type_build_sdb_query) m_queryBuilder.m_sqlString += "[DAT_Collective]";
                else m_queryBuilder.m_sqlString += "DAT_Collective";
                // A new operator is made on each read, but each one points at the same builder.
                return new ComparisonOperator(m_queryBuilder);
            } set { }
        }
        public ComparisonOperator DAT_Deleted
        {
            get
            {
                // Reading a property has a side effect: looking at it twice, even in a debugger
                // watch, appends the name twice.
                if (m_queryBuilder.m_queryType == (int)msr.ql.enum_query_type.query_type_build_sdb_query) m_queryBuilder.m_sqlString += "[DAT_Deleted]";
                else m_queryBuilder.m_sqlString += "DAT_Deleted";
                return new ComparisonOperator(m_queryBuilder);
            } set { }
        }
        public ComparisonOperator DAT_Description
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)msr.ql.enum_query_type.query_type_build_sdb_query) m_queryBuilder.m_sqlString += "[DAT_Description]";
                else m_queryBuilder.m_sqlString += "DAT_Description";
                return new ComparisonOperator(m_queryBuilder);
            } set { }
        }
        public ComparisonOperator DAT_PK
        {
            get
            {
                // No separator is added before or after the name, so the text already in
                // m_sqlString must end where a column name may start.
                if (m_queryBuilder.m_queryType == (int)msr.ql.enum_query_type.query_type_build_sdb_query) m_queryBuilder.m_sqlString += "[DAT_PK]";
                else m_queryBuilder.m_sqlString += "DAT_PK";
                return new ComparisonOperator(m_queryBuilder);
            } set { }
        }
        public ComparisonOperator DAT_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)msr.ql.enum_query_type.query_type_build_sdb_query) m_queryBuilder.m_sqlString += "[DAT_SortOrder]";
                else m_queryBuilder.m_sqlString += "DAT_SortOrder";
                return new ComparisonOperator(m_queryBuilder);
            } set { }
        }
        public ComparisonOperator DAT_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)msr.ql.enum_query_type.query_type_build_sdb_query) m_queryBuilder.m_sqlString += "[DAT_SysData]";
                else m_queryBuilder.m_sqlString += "DAT_SysData";
                return new ComparisonOperator(m_queryBuilder);
            } set { }
        }
        public ComparisonOperator DAT_Table_ID
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)msr.ql.enum_query_type.query_type_build_sdb_query) m_queryBuilder.m_sqlString += "[DAT_Table_ID]";
                else m_queryBuilder.m_sqlString += "DAT_Table_ID";
                return new ComparisonOperator(m_queryBuilder);
            } set { }
        }
        public ComparisonOperator DAT_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)msr.ql.enum_query_type.query_type_build_sdb_query) m_queryBuilder.m_sqlString += "[DAT_TimeStamp]";
                else m_queryBuilder.m_sqlString += "DAT_TimeStamp";
                return new ComparisonOperator(m_queryBuilder);
            } set { }
        }
        public ComparisonOperator DAT_Type
        {
            get
            {
                // The mode is checked again on every read, so if m_queryType changes between
                // reads, bracketing switches part way through the same string.
                if (m_queryBuilder.m_queryType == (int)msr.ql.enum_query_type.query_type_build_sdb_query) m_queryBuilder.m_sqlString += "[DAT_Type]";
                else m_queryBuilder.m_sqlString += "DAT_Type";
                return new ComparisonOperator(m_queryBuilder);
            } set { }
        }
    }
}
