/*
 * Builds column references for the INT_ fields by appending text to a shared QueryBuilder's SQL
 * string. Each property getter writes one column name into m_sqlString, then hands the same
 * builder to a new ComparisonOperator so the caller can go on with the expression. The getter uses
 * the bracketed o.[...] form when the builder's m_queryType equals QueryType.READER, and the bare
 * name otherwise. Reading a property changes the builder, so the order of reads sets the order of
 * text in the SQL, and each read appends again, even a repeated one.
 */
using System.Data.Entity;
using System.Data.SqlServerCe;
using TORLATIX.ValvaRia.Data;


namespace TORLATIX.ValvaRia.Business
{
    public class QINTERFACE
    {

        /// <summary>
        /// Builder whose m_sqlString and m_queryType every getter reads and writes; it is set only
        /// in the constructor and never replaced.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// Stores the builder as given with no null check, so a null argument shows up as a
        /// NullReferenceException on the first property read, not here.
        /// </summary>
        public QINTERFACE(QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        public ComparisonOperator INT_Deleted
        {
            get
            {
                // For a READER query whose m_sqlString ends in WHERE, this gives WHERE
                // o.[INT_Deleted]; for any other type it gives WHERE INT_Deleted. The leading
                // space keeps the name apart from the earlier text.
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[INT_Deleted]";
                else
                    m_queryBuilder.m_sqlString += " INT_Deleted";
                return new ComparisonOperator(m_queryBuilder);
            }
            // The empty setter throws away any assigned value, so an assignment adds nothing to
            // the SQL.
            set { }
        }

        public ComparisonOperator INT_Description
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[INT_Description]";
                else
                    m_queryBuilder.m_sqlString += " INT_Description";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INT_Key
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[INT_Key]";
                else
                    m_queryBuilder.m_sqlString += " INT_Key";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INT_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[INT_PK]";
                else
                    m_queryBuilder.m_sqlString += " INT_PK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INT_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[INT_SortOrder]";
                else
                    m_queryBuilder.m_sqlString += " INT_SortOrder";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INT_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[INT_SysData]";
                else
                    m_queryBuilder.m_sqlString += " INT_SysData";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INT_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[INT_TimeStamp]";
                else
                    m_queryBuilder.m_sqlString += " INT_TimeStamp";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator INT_Type
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[INT_Type]";
                else
                    m_queryBuilder.m_sqlString += " INT_Type";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
