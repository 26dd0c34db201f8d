/*
 * Gives access to the UDC_ columns inside a QueryBuilder-driven SQL statement. Reading any
 * property appends that column's name to the builder's m_sqlString and returns a
 * ComparisonOperator on the same builder, which lets the caller chain a comparison after the
 * column. The name is bracketed with the o. prefix only when m_queryType equals QueryType.READER;
 * other query types get the plain name.
 */
using System.Data.Entity;
using System.Data.SqlServerCe;
using TORLATIX.ValvaRia.Data;


namespace TORLATIX.ValvaRia.Business
{
    public class QMNODUDC
    {
        /// <summary>
        /// Builder this object writes into; it is assigned once, in the constructor.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        public QMNODUDC(QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        public ComparisonOperator UDC_Deleted
        {
            get
            {
                // Reading UDC_Deleted twice on a READER builder appends " o.[UDC_Deleted]" twice,
                // since nothing checks what the string already holds.
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[UDC_Deleted]";
                else
                    m_queryBuilder.m_sqlString += " UDC_Deleted";
                return new ComparisonOperator(m_queryBuilder);
            }
            // Any value assigned here is dropped.
            set { }
        }

        public ComparisonOperator UDC_Description
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[UDC_Description]";
                else
                    m_queryBuilder.m_sqlString += " UDC_Description";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UDC_IsSystem
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[UDC_IsSystem]";
                else
                    m_queryBuilder.m_sqlString += " UDC_IsSystem";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UDC_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[UDC_PK]";
                else
                    m_queryBuilder.m_sqlString += " UDC_PK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UDC_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[UDC_SortOrder]";
                else
                    m_queryBuilder.m_sqlString += " UDC_SortOrder";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UDC_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[UDC_SysData]";
                else
                    m_queryBuilder.m_sqlString += " UDC_SysData";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UDC_TimeStamp
        {
            get
            {
                // The READER check happens at the moment of the read, so a builder switched to
                // another type later gets UDC_TimeStamp without the prefix.
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[UDC_TimeStamp]";
                else
                    m_queryBuilder.m_sqlString += " UDC_TimeStamp";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
