/*
 * Maps properties to database column names for building a query. Each getter appends one column
 * name to the SQL text held by a shared QueryBuilder, then hands back a ComparisonOperator over
 * that same builder. The caller reads a column and then continues the expression on the returned
 * operator. Names are wrapped in square brackets only when the builder's query type is MSSQL.
 */
namespace TORLATIX.ValvaRia.Business
{
    public class QDOCUX
    {
        /// <summary>
        /// Shared with the caller and with every ComparisonOperator this class returns; all appends
        /// land in its m_sqlString.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        public QDOCUX(QueryBuilder qb)
        {
            m_queryBuilder = null;
            // No null check is made here; with a null builder, the first property read throws a
            // NullReferenceException.
            m_queryBuilder = qb;
        }

        public ComparisonOperator DX_Docu_FK
        {
            get
            {
                // Any query type other than MSSQL gets the bare name Doc_Code.
                if (m_queryBuilder.m_queryType == (int)QueryType.MSSQL)
                    m_queryBuilder.m_sqlString += "[Doc_Code]";
                else
                    m_queryBuilder.m_sqlString += "Doc_Code";	

                return new ComparisonOperator(m_queryBuilder);
            }
            // Assignments are accepted and discarded; only reads change the query.
            set { }
        }
        public ComparisonOperator DX_PK
        {
            get
            {
                // The name is appended with no separator, so the text before it must already end
                // with a space or operator, e.g. an MSSQL builder holding "WHERE " becomes "WHERE
                // [Doc_ID]".
                if (m_queryBuilder.m_queryType == (int)QueryType.MSSQL)
                    m_queryBuilder.m_sqlString += "[Doc_ID]";
                else
                    m_queryBuilder.m_sqlString += "Doc_ID";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator DX_Record_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.MSSQL)
                    m_queryBuilder.m_sqlString += "[Doc_RecordNo]";
                else
                    m_queryBuilder.m_sqlString += "Doc_RecordNo";
                
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator DX_TableDir_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.MSSQL)
                    m_queryBuilder.m_sqlString += "[Doc_TableDirNo]";
                else
                    m_queryBuilder.m_sqlString += "Doc_TableDirNo";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator DX_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.MSSQL)
                    m_queryBuilder.m_sqlString += "[Doc_Datum]";
                else
                    m_queryBuilder.m_sqlString += "Doc_Datum";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator DX_Visibility
        {
            get
            {
                 // Unlike the other columns here, this one has no Doc_ prefix.
                 if (m_queryBuilder.m_queryType == (int)QueryType.MSSQL)
                    m_queryBuilder.m_sqlString += "[RecordVisibility]";
                else
                    m_queryBuilder.m_sqlString += "RecordVisibility";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
 
    }
}
