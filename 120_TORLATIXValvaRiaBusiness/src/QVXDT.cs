/*
 * Appends the fixed column names of a second table to a shared QueryBuilder's SQL text, in the
 * same way as QVXCOLUMN. Each getter writes its name, bracketed only when the builder's query type
 * is QTYPE_UPDATE, then returns a new ComparisonOperator on that builder; the setters ignore
 * assignments.
 */
namespace TORLATIX.ValvaRia.Business
{
    public class QVXDT
    {
        #region Set Custom [#VX_ExtObjectDataTable]
        /// <summary>
        /// Shared builder that receives every appended name; it is null until the constructor runs,
        /// and a null argument makes each getter throw.
        /// </summary>
        QueryBuilder m_queryBuilder = null;
        public QVXDT(QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        public ComparisonOperator DT_Config_FK {
            get
            {
                // Example: with m_sqlString holding "abc", an update read gives
                // "abc[DT_Config_FK]" and any other type gives "abcDT_Config_FK"; no separator is
                // added.
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[DT_Config_FK]";
                else
                    m_queryBuilder.m_sqlString += "DT_Config_FK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator DT_Origin {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[DT_Origin]";
                else
                    m_queryBuilder.m_sqlString += "DT_Origin";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator DT_PK {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[DT_PK]";
                else
                    m_queryBuilder.m_sqlString += "DT_PK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator DT_Target {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[DT_Target]";
                else
                    m_queryBuilder.m_sqlString += "DT_Target";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Reading any of these properties twice appends the name twice, so read each one exactly
        /// once for each place it should appear in the query.
        /// </summary>
        public ComparisonOperator DT_TimeStamp {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.QTYPE_UPDATE)
                    m_queryBuilder.m_sqlString += "[DT_TimeStamp]";
                else
                    m_queryBuilder.m_sqlString += "DT_TimeStamp";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        #endregion

    }
}
