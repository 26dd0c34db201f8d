/*
 * Exposes the columns of one table as properties whose getters write the column name into a shared
 * QueryBuilder's m_sqlString and return a new ComparisonOperator over the same builder, so a
 * condition can be built by chaining property and operator calls. The text appended depends on the
 * builder's m_queryType at the moment of reading: with 2 each name gets the QESQENS. prefix, and
 * with any other value it is bare. No state is kept here beyond the builder reference, so several
 * instances on one builder all append to the same string in the order their properties are read.
 */
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Business
{
    public class QEQSENS
    {
        /// <summary>
        /// Shared with every ComparisonOperator these getters create; all output goes into its
        /// m_sqlString, never into a field of this class.
        /// </summary>
        QueryBuilder m_queryBuilder;

        public QEQSENS(QueryBuilder qb)
        {
            // The null assignment is overwritten on the next line, so the field always ends up
            // equal to qb.
            m_queryBuilder = null;
            // Keeps the caller's builder reference; passing null leaves every property read to
            // fail with NullReferenceException.
            m_queryBuilder = qb;
        }
        /// <summary>
        /// Reading this property is not free of effects: each read, including one made only to
        /// inspect the value, appends the column name again.
        /// </summary>
        public ComparisonOperator ES_Deleted
        {
            get
            {
                // Spaces on both sides keep the name apart from neighbouring text, e.g. with
                // m_queryType 0 a string ending in WHERE becomes WHERE ES_Deleted followed by a
                // space, ready for an operator.
                if (m_queryBuilder.m_queryType == 2)   //2：代表表之间有关联 0：代表只有一个表 1:代表只有一个数据库
                    m_queryBuilder.m_sqlString += " QESQENS.ES_Deleted ";
                else
                    m_queryBuilder.m_sqlString += " ES_Deleted ";
                return new ComparisonOperator(m_queryBuilder);
            }
            // Empty setter: assignments compile but change nothing, neither here nor in the
            // builder.
            set
            {
            }
        }

        public ComparisonOperator ES_Description
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)   //2：代表表之间有关联 0：代表只有一个表 1:代表只有一个数据库
                    m_queryBuilder.m_sqlString += " QESQENS.ES_Description ";
                else
                    m_queryBuilder.m_sqlString += " ES_Description ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator ES_Equipment_FK
        {
            get
            {
                // The query type is checked on every read, so changing m_queryType between reads
                // switches later names between prefixed and bare forms without touching text
                // already written.
                if (m_queryBuilder.m_queryType == 2)   //2：代表表之间有关联 0：代表只有一个表 1:代表只有一个数据库
                    m_queryBuilder.m_sqlString += " QESQENS.ES_Equipment_FK ";
                else
                    m_queryBuilder.m_sqlString += " ES_Equipment_FK ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator ES_Immerse
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)   //2：代表表之间有关联 0：代表只有一个表 1:代表只有一个数据库
                    m_queryBuilder.m_sqlString += " QESQENS.ES_Immerse ";
                else
                    m_queryBuilder.m_sqlString += " ES_Immerse ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator ES_Key
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)   //2：代表表之间有关联 0：代表只有一个表 1:代表只有一个数据库
                    m_queryBuilder.m_sqlString += " QESQENS.ES_Key ";
                else
                    m_queryBuilder.m_sqlString += " ES_Key ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator ES_ManholeImmerse
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)   //2：代表表之间有关联 0：代表只有一个表 1:代表只有一个数据库
                    m_queryBuilder.m_sqlString += " QESQENS.ES_ManholeImmerse ";
                else
                    m_queryBuilder.m_sqlString += " ES_ManholeImmerse ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// With m_queryType 2, a string ending in WHERE becomes WHERE QESQENS.ES_MaxPressure
        /// followed by a space; values 0 and 1 both fall to the bare branch.
        /// </summary>
        public ComparisonOperator ES_MaxPressure
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)   //2：代表表之间有关联 0：代表只有一个表 1:代表只有一个数据库
                    m_queryBuilder.m_sqlString += " QESQENS.ES_MaxPressure ";
                else
                    m_queryBuilder.m_sqlString += " ES_MaxPressure ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator ES_Memo
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)   //2：代表表之间有关联 0：代表只有一个表 1:代表只有一个数据库
                    m_queryBuilder.m_sqlString += " QESQENS.ES_Memo ";
                else
                    m_queryBuilder.m_sqlString += " ES_Memo ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator ES_MinPressure
        {
            get
            {
                // Each read adds exactly one name; reading ES_MinPressure in a loop of three
                // iterations leaves three copies in m_sqlString.
                if (m_queryBuilder.m_queryType == 2)   //2：代表表之间有关联 0：代表只有一个表 1:代表只有一个数据库
                    m_queryBuilder.m_sqlString += " QESQENS.ES_MinPressure ";
                else
                    m_queryBuilder.m_sqlString += " ES_MinPressure ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator ES_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)   //2：代表表之间有关联 0：代表只有一个表 1:代表只有一个数据库
                    m_queryBuilder.m_sqlString += " QESQENS.ES_PK ";
                else
                    m_queryBuilder.m_sqlString += " ES_PK ";
                // A fresh ComparisonOperator is created on each read; it receives the same builder
                // reference, so whatever it appends follows this column name.
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator ES_Precision
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)   //2：代表表之间有关联 0：代表只有一个表 1:代表只有一个数据库
                    m_queryBuilder.m_sqlString += " QESQENS.ES_Precision ";
                else
                    m_queryBuilder.m_sqlString += " ES_Precision ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator ES_Range
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)   //2：代表表之间有关联 0：代表只有一个表 1:代表只有一个数据库
                    m_queryBuilder.m_sqlString += " QESQENS.ES_Range ";
                else
                    m_queryBuilder.m_sqlString += " ES_Range ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator ES_Sensor
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)   //2：代表表之间有关联 0：代表只有一个表 1:代表只有一个数据库
                    m_queryBuilder.m_sqlString += " QESQENS.ES_Sensor ";
                else
                    m_queryBuilder.m_sqlString += " ES_Sensor ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator ES_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)   //2：代表表之间有关联 0：代表只有一个表 1:代表只有一个数据库
                    m_queryBuilder.m_sqlString += " QESQENS.ES_SortOrder ";
                else
                    m_queryBuilder.m_sqlString += " ES_SortOrder ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator ES_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)   //2：代表表之间有关联 0：代表只有一个表 1:代表只有一个数据库
                    m_queryBuilder.m_sqlString += " QESQENS.ES_SysData ";
                else
                    m_queryBuilder.m_sqlString += " ES_SysData ";
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assigning ES_SysData a value is silently ignored, the same as for every other column
            // property here.
            set
            {
            }
        }

        public ComparisonOperator ES_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)   //2：代表表之间有关联 0：代表只有一个表 1:代表只有一个数据库
                    m_queryBuilder.m_sqlString += " QESQENS.ES_TimeStamp ";
                else
                    m_queryBuilder.m_sqlString += " ES_TimeStamp ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator ES_Type
        {
            get
            {
                // As in every getter in this class, the append happens before the
                // ComparisonOperator exists, so the name is in the string even if the returned
                // object is never used.
                if (m_queryBuilder.m_queryType == 2)   //2：代表表之间有关联 0：代表只有一个表 1:代表只有一个数据库
                    m_queryBuilder.m_sqlString += " QESQENS.ES_Type ";
                else
                    m_queryBuilder.m_sqlString += " ES_Type ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

    }
}
