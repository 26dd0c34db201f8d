/*
 * Supplies the column names of the UDC table to a fluent query being built in a shared
 * QueryBuilder. Each property read appends one column name to the builder's SQL text, then returns
 * a ComparisonOperator on the same builder so the caller can continue the expression. The name is
 * in dotted form when the builder's query type is 2 and in underscore form otherwise. Reads
 * therefore have side effects and must happen in the order the SQL should read.
 */
namespace TORLATIX.ValvaRia.Business
{
    public class QMSECUDC
    {
        private TORLATIX.ValvaRia.Business.QueryBuilder m_queryBuilder;

        /// <summary>
        /// Keeps the caller's builder, so every column read from this object writes into that
        /// builder's SQL string.
        /// </summary>
        public QMSECUDC(TORLATIX.ValvaRia.Business.QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }


        public ComparisonOperator UDC_Deleted
        {
            get
            {
                // Example: with query type 2, reading UDC_Deleted adds "UDC.Deleted"; with any
                // other type it adds "UDC_Deleted".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "UDC.Deleted";
                else
                    m_queryBuilder.m_sqlString += "UDC_Deleted";
                // The returned operator shares the same builder, so whatever it appends follows
                // the column name directly.
                return new ComparisonOperator(m_queryBuilder);
            }

            // Assigning does nothing; only the getter affects the query.
            set
            {
            }
        }

        public ComparisonOperator UDC_Description
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "UDC.Description";
                else
                    m_queryBuilder.m_sqlString += "UDC_Description";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        public ComparisonOperator UDC_IsSystem
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "UDC.IsSystem";
                else
                    m_queryBuilder.m_sqlString += "UDC_IsSystem";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        public ComparisonOperator UDC_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "UDC.PK";
                else
                    m_queryBuilder.m_sqlString += "UDC_PK";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        public ComparisonOperator UDC_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "UDC.SortOrder";
                else
                    m_queryBuilder.m_sqlString += "UDC_SortOrder";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        public ComparisonOperator UDC_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "UDC.SysData";
                else
                    m_queryBuilder.m_sqlString += "UDC_SysData";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }

        public ComparisonOperator UDC_TimeStamp
        {
            get
            {
                // Reading this twice appends the name twice, since the getter does not check what
                // the string already holds.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "UDC.TimeStamp";
                else
                    m_queryBuilder.m_sqlString += "UDC_TimeStamp";
                return new ComparisonOperator(m_queryBuilder);
            }

            set
            {
            }
        }


    }
}
