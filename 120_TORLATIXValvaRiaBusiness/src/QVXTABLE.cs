/*
 * Does for VXTABLE what the METAUX class does: each property read appends a column name to the
 * shared QueryBuilder's SQL text and returns a ComparisonOperator over that builder.
 */
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Business
{
    public class QVXTABLE
    {
        private QueryBuilder m_queryBuilder;

        public QVXTABLE(QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        public ComparisonOperator VX_PK
        {
            get
            {
                // Outside query type 2, nothing is added for the key.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "VXTABLE.ID_PK";
                else
                    m_queryBuilder.m_sqlString += "";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator VX_TimeStamp
        {
            get
            {
                // For non-type-2 queries the short name keeps its mixed case, "TimeStamp".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "VXTABLE.TimeStamp";
                else
                    m_queryBuilder.m_sqlString += "TimeStamp";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
    }
}
