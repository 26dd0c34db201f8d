/*
 * Exposes columns as chainable query terms. Each getter appends one column name to the shared
 * QueryBuilder's SQL text, wrapped in square brackets when the builder's query type is MSSQL and
 * bare otherwise. It then returns a new ComparisonOperator bound to the same builder, so the
 * caller can write the comparison that follows. All state lives in the builder, so the order in
 * which properties are read is the order in which the names appear in the SQL.
 */
namespace TORLATIX.ValvaRia.Business
{
    public class QNODUDC
    {
        /// <summary>
        /// Not owned here; the same builder is passed on to each returned ComparisonOperator.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        public QNODUDC(QueryBuilder qb)
        {
            m_queryBuilder = null;
            // Stored as given without a null check; a null builder fails only on the first
            // property read.
            m_queryBuilder = qb;
        }

        public ComparisonOperator UDC_Deleted
        {
            get
            {
                // Reading has a side effect: each read appends again with no separator, e.g. two
                // reads on an MSSQL builder add "[WcUDC_Deleted][WcUDC_Deleted]".
                if (m_queryBuilder.m_queryType == (int)QueryType.MSSQL)
                    m_queryBuilder.m_sqlString += "[WcUDC_Deleted]";
                else
                    m_queryBuilder.m_sqlString += "WcUDC_Deleted";
                return new ComparisonOperator(m_queryBuilder);
            }
            // The setter ignores its value, so assigning to this property leaves the query
            // unchanged.
            set { }
        }
        public ComparisonOperator UDC_Description
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.MSSQL)
                    m_queryBuilder.m_sqlString += "[WcUDC_Description]";
                else
                    m_queryBuilder.m_sqlString += "WcUDC_Description";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDC_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.MSSQL)
                    m_queryBuilder.m_sqlString += "[WcUDC_ID]";
                else
                    m_queryBuilder.m_sqlString += "WcUDC_ID";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDC_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.MSSQL)
                    m_queryBuilder.m_sqlString += "[WcUDC_SortOrder]";
                else
                    m_queryBuilder.m_sqlString += "WcUDC_SortOrder";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDC_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.MSSQL)
                    m_queryBuilder.m_sqlString += "[WcUDC_SysData]";
                else
                    m_queryBuilder.m_sqlString += "WcUDC_SysData";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDC_TimeStamp
        {
            get
            {
                // The column is spelled with a lowercase s in Timestamp, unlike the property name.
                if (m_queryBuilder.m_queryType == (int)QueryType.MSSQL)
                    m_queryBuilder.m_sqlString += "[WcUDC_Timestamp]";
                else
                    m_queryBuilder.m_sqlString += "WcUDC_Timestamp";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
 
        public ComparisonOperator V_UDC_Source
        {
            get
            {
                // This name lacks the WcUDC_ prefix the other properties use and appends
                // V_UDC_Src, bracketed for MSSQL.
                if (m_queryBuilder.m_queryType == (int)QueryType.MSSQL)
                    m_queryBuilder.m_sqlString += "[V_UDC_Src]";
                else
                    m_queryBuilder.m_sqlString += "V_UDC_Src";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

    }
}
