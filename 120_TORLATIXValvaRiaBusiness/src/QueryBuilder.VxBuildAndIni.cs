/*
 * Turns column properties into SQL text for a fluent query builder. Each class wraps one
 * QueryBuilder, and reading any property appends that column's name to the builder's shared SQL
 * string, then returns a new ComparisonOperator over the same builder so the chain can go on to a
 * comparison. The text is appended when the getter runs, so the order of property reads sets the
 * order of the SQL text. Every read appends again, even one whose result is discarded.
 */
namespace TORLATIX.ValvaRia.Business
{
    using System.Linq;

    /// <summary>
    /// Fluent query builder class for building SQL queries using 
    /// fluid interface
    /// </summary>
    public class QVXBUILD
    {
        /// <summary>
        /// The builder whose SQL string and query type every property reads and changes. It stays
        /// null if the constructor is given null, and any property read would then throw.
        /// </summary>
        private QueryBuilder m_queryBuilder = null;

        /// <summary>
        /// Stores the given builder by reference, so all instances made over one builder write into
        /// the same SQL string.
        /// </summary>
        public QVXBUILD(QueryBuilder qb) { m_queryBuilder = qb; }

        // fields
        public ComparisonOperator BLD_Date { get { if (m_queryBuilder.m_queryType == QueryType.Select) m_queryBuilder.m_sqlString += "[BLD_Date]"; else m_queryBuilder.m_sqlString += "BLD_Date"; return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator BLD_Number { get { if (m_queryBuilder.m_queryType == QueryType.Select) m_queryBuilder.m_sqlString += "[BLD_Number]"; else m_queryBuilder.m_sqlString += "BLD_Number"; return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator BLD_PK { get { if (m_queryBuilder.m_queryType == QueryType.Select) m_queryBuilder.m_sqlString += "[BLD_PK]"; else m_queryBuilder.m_sqlString += "BLD_PK"; return new ComparisonOperator(m_queryBuilder); } set { } }
        /// <summary>
        /// Like the other getters, this returns a fresh ComparisonOperator on each read, not a
        /// cached one.
        /// </summary>
        public ComparisonOperator BLD_TimeStamp { get { if (m_queryBuilder.m_queryType == QueryType.Select) m_queryBuilder.m_sqlString += "[BLD_TimeStamp]"; else m_queryBuilder.m_sqlString += "BLD_TimeStamp"; return new ComparisonOperator(m_queryBuilder); } set { } }
    }

    /// <summary>
    /// Wraps a QueryBuilder in the same way as QVXBUILD, but for the INI_ columns.
    /// </summary>
    public class QINI
    {
        /// <summary>
        /// Shared builder that the INI_ getters below append to.
        /// </summary>
        private QueryBuilder m_queryBuilder = null;

        public QINI(QueryBuilder qb) { m_queryBuilder = qb; }

        // fields
        public ComparisonOperator INI_Control { get { if (m_queryBuilder.m_queryType == QueryType.Select) m_queryBuilder.m_sqlString += "[INI_Control]"; else m_queryBuilder.m_sqlString += "INI_Control"; return new ComparisonOperator(m_queryBuilder); } set { } }
        /// <summary>
        /// With a non-Select query type this appends the bare "INI_Deleted". With Select it appends
        /// "[INI_Deleted]".
        /// </summary>
        public ComparisonOperator INI_Deleted { get { if (m_queryBuilder.m_queryType == QueryType.Select) m_queryBuilder.m_sqlString += "[INI_Deleted]"; else m_queryBuilder.m_sqlString += "INI_Deleted"; return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator INI_Key { get { if (m_queryBuilder.m_queryType == QueryType.Select) m_queryBuilder.m_sqlString += "[INI_Key]"; else m_queryBuilder.m_sqlString += "INI_Key"; return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator INI_PK { get { if (m_queryBuilder.m_queryType == QueryType.Select) m_queryBuilder.m_sqlString += "[INI_PK]"; else m_queryBuilder.m_sqlString += "INI_PK"; return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator INI_Program_FK { get { if (m_queryBuilder.m_queryType == QueryType.Select) m_queryBuilder.m_sqlString += "[INI_Program_FK]"; else m_queryBuilder.m_sqlString += "INI_Program_FK"; return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator INI_Section { get { if (m_queryBuilder.m_queryType == QueryType.Select) m_queryBuilder.m_sqlString += "[INI_Section]"; else m_queryBuilder.m_sqlString += "INI_Section"; return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator INI_SortOrder { get { if (m_queryBuilder.m_queryType == QueryType.Select) m_queryBuilder.m_sqlString += "[INI_SortOrder]"; else m_queryBuilder.m_sqlString += "INI_SortOrder"; return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator INI_SysData { get { if (m_queryBuilder.m_queryType == QueryType.Select) m_queryBuilder.m_sqlString += "[INI_SysData]"; else m_queryBuilder.m_sqlString += "INI_SysData"; return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator INI_TimeStamp { get { if (m_queryBuilder.m_queryType == QueryType.Select) m_queryBuilder.m_sqlString += "[INI_TimeStamp]"; else m_queryBuilder.m_sqlString += "INI_TimeStamp"; return new ComparisonOperator(m_queryBuilder); } set { } }
        public ComparisonOperator INI_User_FK { get { if (m_queryBuilder.m_queryType == QueryType.Select) m_queryBuilder.m_sqlString += "[INI_User_FK]"; else m_queryBuilder.m_sqlString += "INI_User_FK"; return new ComparisonOperator(m_queryBuilder); } set { } }
        /// <summary>
        /// The last column getter. Its setter, like every setter here, discards the assigned value.
        /// </summary>
        public ComparisonOperator INI_Value { get { if (m_queryBuilder.m_queryType == QueryType.Select) m_queryBuilder.m_sqlString += "[INI_Value]"; else m_queryBuilder.m_sqlString += "INI_Value"; return new ComparisonOperator(m_queryBuilder); } set { } }
    }
}
