/*
 * Builds column references for the VER_ fields by appending their names to the SQL text held by a
 * QueryBuilder. Each getter first checks the builder's m_queryType. A READER query gets the
 * bracketed o.[...] form and any other type gets the bare column name. The getter then returns a
 * new ComparisonOperator built on the same builder, so a column read is meant to be followed by an
 * operator call on the returned object. The text grows in the order the properties are read, and
 * no getter checks or removes what is already in the string.
 */
using System.Data.Entity;
using System.Data.SqlServerCe;
using TORLATIX.ValvaRia.Data;


namespace TORLATIX.ValvaRia.Business
{
    public class QMETAVER
    {

        /// <summary>
        /// Builder shared with the ComparisonOperator objects these getters create; every getter
        /// appends to its m_sqlString.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// Keeps the given builder without checking it; a null builder fails at the first property
        /// read.
        /// </summary>
        public QMETAVER(QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        public ComparisonOperator VER_Creator
        {
            get
            {
                // A READER builder whose text is SELECT * FROM x o WHERE becomes SELECT * FROM x o
                // WHERE o.[VER_Creator]; a builder of any other type gets WHERE VER_Creator
                // instead.
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[VER_Creator]";
                else
                    m_queryBuilder.m_sqlString += " VER_Creator";
                // The operator gets the builder this object holds, so the operator and any later
                // property reads all append to one m_sqlString.
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assigning to the property does nothing; only reading it adds text.
            set { }
        }

        public ComparisonOperator VER_Date
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[VER_Date]";
                else
                    m_queryBuilder.m_sqlString += " VER_Date";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VER_GUID
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[VER_GUID]";
                else
                    m_queryBuilder.m_sqlString += " VER_GUID";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VER_Memo
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[VER_Memo]";
                else
                    m_queryBuilder.m_sqlString += " VER_Memo";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VER_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[VER_PK]";
                else
                    m_queryBuilder.m_sqlString += " VER_PK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VER_Security
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[VER_Security]";
                else
                    m_queryBuilder.m_sqlString += " VER_Security";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VER_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[VER_TimeStamp]";
                else
                    m_queryBuilder.m_sqlString += " VER_TimeStamp";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VER_Type
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[VER_Type]";
                else
                    m_queryBuilder.m_sqlString += " VER_Type";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VER_Update
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[VER_Update]";
                else
                    m_queryBuilder.m_sqlString += " VER_Update";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VER_Version
        {
            get
            {
                // m_queryType is checked again on every read, so if the builder's type changes
                // between reads, only the columns read afterwards switch form.
                if (m_queryBuilder.m_queryType == (int)QueryType.READER)
                    m_queryBuilder.m_sqlString += " o.[VER_Version]";
                else
                    m_queryBuilder.m_sqlString += " VER_Version";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
