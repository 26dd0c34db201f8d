/*
 * Appends column references for the user-defined values table to a shared query builder's SQL
 * text, as one step of a fluent query expression. Each property getter adds one column name to the
 * builder's SQL string and returns a ComparisonOperator on the same builder, so the caller can go
 * on with the comparison. The order of property reads is the order of the columns in the SQL.
 */
namespace TORLATIX.ValvaRia.Business
{
    public class QLSUDV
    {
        /// <summary>
        /// Shared builder that holds the SQL string and query type; every getter writes into it.
        /// </summary>
        QueryBuilder m_queryBuilder;
        /// <summary>
        /// Keeps the caller's builder rather than a copy, so text added here shows up in that
        /// builder. A null builder only fails later, when a property is first read.
        /// </summary>
        public QLSUDV(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }
        /// <summary>
        /// Each read appends text, so reading the same property twice writes the column twice.
        /// </summary>
        public ComparisonOperator UDV_Deleted
        {
            get
            {
                // UPDATE queries get the bare column name; every other query type gets TABLE_NAME,
                // a dot, then the column.
                if (m_queryBuilder.m_queryType == (int)QueryType.UPDATE)
                    m_queryBuilder.m_sqlString += TblKeyField_UserDefinedValues.UDV_Deleted;
                else
                    m_queryBuilder.m_sqlString += TblKeyField_UserDefinedValues.TABLE_NAME + "." + TblKeyField_UserDefinedValues.UDV_Deleted;

                // The new operator wraps the same builder, so whatever it appends follows this
                // column directly.
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Same append-then-return pattern as UDV_Deleted, for the UDV_Field_FK column.
        /// </summary>
        public ComparisonOperator UDV_Field_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.UPDATE)
                    m_queryBuilder.m_sqlString += TblKeyField_UserDefinedValues.UDV_Field_FK;
                else
                    m_queryBuilder.m_sqlString += TblKeyField_UserDefinedValues.TABLE_NAME + "." + TblKeyField_UserDefinedValues.UDV_Field_FK;

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Same pattern, for the UDV_PK column.
        /// </summary>
        public ComparisonOperator UDV_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.UPDATE)
                    m_queryBuilder.m_sqlString += TblKeyField_UserDefinedValues.UDV_PK;
                else
                    m_queryBuilder.m_sqlString += TblKeyField_UserDefinedValues.TABLE_NAME + "." + TblKeyField_UserDefinedValues.UDV_PK;

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Same pattern, for the UDV_Record_REF column.
        /// </summary>
        public ComparisonOperator UDV_Record_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.UPDATE)
                    m_queryBuilder.m_sqlString += TblKeyField_UserDefinedValues.UDV_Record_REF;
                else
                    m_queryBuilder.m_sqlString += TblKeyField_UserDefinedValues.TABLE_NAME + "." + TblKeyField_UserDefinedValues.UDV_Record_REF;

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Same pattern, for the UDV_SysData column.
        /// </summary>
        public ComparisonOperator UDV_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.UPDATE)
                    m_queryBuilder.m_sqlString += TblKeyField_UserDefinedValues.UDV_SysData;
                else
                    m_queryBuilder.m_sqlString += TblKeyField_UserDefinedValues.TABLE_NAME + "." + TblKeyField_UserDefinedValues.UDV_SysData;

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Same pattern, for the UDV_TimeStamp column.
        /// </summary>
        public ComparisonOperator UDV_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.UPDATE)
                    m_queryBuilder.m_sqlString += TblKeyField_UserDefinedValues.UDV_TimeStamp;
                else
                    m_queryBuilder.m_sqlString += TblKeyField_UserDefinedValues.TABLE_NAME + "." + TblKeyField_UserDefinedValues.UDV_TimeStamp;

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Same pattern, for the UDV_Value column.
        /// </summary>
        public ComparisonOperator UDV_Value
        {
            get
            {
                if (m_queryBuilder.m_queryType == (int)QueryType.UPDATE)
                    m_queryBuilder.m_sqlString += TblKeyField_UserDefinedValues.UDV_Value;
                else
                    m_queryBuilder.m_sqlString += TblKeyField_UserDefinedValues.TABLE_NAME + "." + TblKeyField_UserDefinedValues.UDV_Value;

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
