/*
 * Appends PAC_ column names into SQL text being built by a QueryBuilder. Each getter adds exactly
 * one column to the builder's m_sqlString, with a leading space. The column is bracketed and
 * prefixed with o. when m_queryType equals QueryType.READER, and written bare otherwise. The
 * getter then returns a fresh ComparisonOperator tied to the same builder, so reads and operator
 * calls must be made in the order the SQL text should appear. Every read appends, including
 * repeated reads of one property.
 */
using System.Data.Entity;
using System.Data.SqlServerCe;
using TORLATIX.ValvaRia.Data;
    

namespace TORLATIX.ValvaRia.Business
{
    public class QPACKER
    {        

        /// <summary>
        /// Builder that all getters write into and pass on; set only by the constructor.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// Stores the builder with no null check; a null builder throws at the first property read.
        /// </summary>
        public QPACKER(QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        public ComparisonOperator PAC_Deleted
        {
            get
            {
                // With m_sqlString ending in WHERE, a READER builder gives WHERE o.[PAC_Deleted],
                // and any other type gives WHERE PAC_Deleted.
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[PAC_Deleted]";
                else
                    m_queryBuilder.m_sqlString += " PAC_Deleted";
                return new ComparisonOperator(m_queryBuilder);
            }
            // The setter ignores the assigned value, so only a read adds PAC_Deleted to the query.
            set { }
        }

        public ComparisonOperator PAC_Description
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[PAC_Description]";
                else
                    m_queryBuilder.m_sqlString += " PAC_Description";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator PAC_InnerDiameter
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[PAC_InnerDiameter]";
                else
                    m_queryBuilder.m_sqlString += " PAC_InnerDiameter";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator PAC_Key
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[PAC_Key]";
                else
                    m_queryBuilder.m_sqlString += " PAC_Key";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator PAC_Length
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[PAC_Length]";
                else
                    m_queryBuilder.m_sqlString += " PAC_Length";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator PAC_Manufacturer_FK
        {
            get
            {
                // The column is appended the same way as the others. In READER mode it is "
                // o.[PAC_Manufacturer_FK]" and in any other mode " PAC_Manufacturer_FK".
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[PAC_Manufacturer_FK]";
                else
                    m_queryBuilder.m_sqlString += " PAC_Manufacturer_FK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator PAC_OuterDiameter
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[PAC_OuterDiameter]";
                else
                    m_queryBuilder.m_sqlString += " PAC_OuterDiameter";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator PAC_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[PAC_PK]";
                else
                    m_queryBuilder.m_sqlString += " PAC_PK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator PAC_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[PAC_SortOrder]";
                else
                    m_queryBuilder.m_sqlString += " PAC_SortOrder";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator PAC_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[PAC_SysData]";
                else
                    m_queryBuilder.m_sqlString += " PAC_SysData";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator PAC_TimeStamp
        {
            get
            {
                // The form is chosen from m_queryType at the moment of this read, not when the
                // object was built.
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[PAC_TimeStamp]";
                else
                    m_queryBuilder.m_sqlString += " PAC_TimeStamp";
                // The new operator shares this object's builder, so whatever it appends follows
                // PAC_TimeStamp directly in m_sqlString.
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
