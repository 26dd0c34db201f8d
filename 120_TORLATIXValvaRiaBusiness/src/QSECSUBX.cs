/*
 * Reading any property appends one column name to the shared query builder's SQL text and returns
 * a ComparisonOperator over that same builder, so the caller can go straight on to a comparison
 * that continues the statement. For select queries the name carries the CDLABX_Qsecx table prefix;
 * for every other query type the bare column name is written. All state lives in the QueryBuilder
 * given to the constructor. Because the getters change the SQL, each read appends the name again,
 * so read a property once per use in the query.
 */
using System.Data;
using System.Data.Common;
using System.Linq;

namespace TORLATIX.ValvaRia.Business
{
    public class QSECSUBX
    {
        /// <summary>
        /// The builder whose m_queryType every getter checks and whose m_sqlString it extends; the
        /// returned ComparisonOperator objects share it.
        /// </summary>
        private QueryBuilder m_queryBuilder;
        /// <summary>
        /// qb is stored as given with no null check, so a null builder only fails on the first
        /// property read.
        /// </summary>
        public QSECSUBX(QueryBuilder qb)
        {
            /* Class Constructor */
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }
        public ComparisonOperator OSX_PK
        {
            get
            {
                // With m_queryType equal to Select, reading OSX_PK appends "CDLABX_Qsecx.OSX_PK";
                // with any other type it appends just "OSX_PK".
                if (m_queryBuilder.m_queryType == (int)QueryType.Select)
                    m_queryBuilder.m_sqlString += "CDLABX_Qsecx.OSX_PK";
                else
                    m_queryBuilder.m_sqlString += "OSX_PK";
                return new ComparisonOperator(m_queryBuilder);
            }
            // Any assignment is accepted and dropped, so it neither changes the SQL nor raises an
            // error.
            set
            {
                // Null setter since it is read only.
            }
        }
        public ComparisonOperator OSX_Section_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.Select)
                    m_queryBuilder.m_sqlString += "CDLABX_Qsecx.OSX_Section_FK";
                else
                    m_queryBuilder.m_sqlString += "OSX_Section_FK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                // Null setter since it is read only.
            }
        }
        public ComparisonOperator OSX_Subscription_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.Select)
                    m_queryBuilder.m_sqlString += "CDLABX_Qsecx.OSX_Subscription_FK";
                else
                    m_queryBuilder.m_sqlString += "OSX_Subscription_FK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                // Null setter since it is read only.
            }
        }
        public ComparisonOperator OSX_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.Select)
                    m_queryBuilder.m_sqlString += "CDLABX_Qsecx.OSX_TimeStamp";
                else
                    m_queryBuilder.m_sqlString += "OSX_TimeStamp";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                // Null setter since it is read only.
            }
        }
        public ComparisonOperator OSX_User_REF
        {
            get
            {

                if (m_queryBuilder.m_queryType == (int)QueryType.Select)
                    m_queryBuilder.m_sqlString += "CDLABX_Qsecx.OSX_User_REF";
                else
                    m_queryBuilder.m_sqlString += "OSX_User_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                // Null setter since it is read only.
            }
        }
    }
}
