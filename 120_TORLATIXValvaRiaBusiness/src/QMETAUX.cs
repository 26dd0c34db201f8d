/*
 * Appends METAUX column names to a shared QueryBuilder's SQL text each time one of these
 * properties is read. It then returns a ComparisonOperator on the same builder so the caller can
 * go on building the expression. Query type 2 gets table-qualified names, and every other type
 * gets short uppercase names. Reading a property changes state, so the order of reads sets the
 * order of the text.
 */
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Business
{
    public class QMETAUX
    {
        /// <summary>
        /// Shared with the caller and with every ComparisonOperator returned here; all appended
        /// text lands in its m_sqlString.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        public QMETAUX(QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        public ComparisonOperator MUX_ExpirationDate
        {
            get
            {
                // For example, with m_queryType 2 a read adds "METAUX.ExpirationDate", and with
                // any other type it adds "EXPIREDATE". Each read appends again, so reading twice,
                // even from a debugger watch, writes the name twice.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "METAUX.ExpirationDate";
                else
                    m_queryBuilder.m_sqlString += "EXPIREDATE";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator MUX_MetaDir_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "METAUX.MetaDir_FK";
                else
                    m_queryBuilder.m_sqlString += "METADIRFK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator MUX_PK
        {
            get
            {
                // Only query type 2 adds text for the key; other types append an empty string,
                // leaving m_sqlString as it was before the operator is returned.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "METAUX.ID_PK";
                else
                    m_queryBuilder.m_sqlString += "";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator MUX_StartDate
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "METAUX.StartDate";
                else
                    m_queryBuilder.m_sqlString += "STARTDATE";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator MUX_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "METAUX.TimeStamp";
                else
                    m_queryBuilder.m_sqlString += "TIMESTAMP";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator MUX_User_FK
        {
            get
            {
                // The same pattern as the other columns: a qualified name for type 2 and a short
                // name otherwise, followed by a new operator on the same builder.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "METAUX.User_FK";
                else
                    m_queryBuilder.m_sqlString += "USERFK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
    }
}
