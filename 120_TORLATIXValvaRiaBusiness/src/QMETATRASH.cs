/*
 * Builds SQL text for the c_Trash_ columns by appending a quoted column name to a shared
 * QueryBuilder whenever one of the properties is read. Each getter then returns a
 * ComparisonOperator built on the same builder, so the caller can go on writing the expression.
 * Reading a property changes m_sqlString, so columns appear in the SQL in the order the properties
 * are read. Reading the same property twice writes that column twice, and this includes reads made
 * by a debugger watch.
 */
namespace TORLATIX.ValvaRia.Business
{
    public class QMETATRASH
    {
        /// <summary>
        /// The builder reference is shared with the caller, so every property read here writes into
        /// that caller's m_sqlString, along with anything else built on the same builder.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// There is no null check: a null builder is stored as given, and the first property read
        /// throws a NullReferenceException.
        /// </summary>
        public QMETATRASH(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        /// <summary>
        /// If m_queryType is 2, this appends "c_Trash_Memo" = (quoted name, space, equals sign,
        /// space). For any other value, such as 0, it appends only the quoted name and a space, and
        /// whatever comes next is left to the returned ComparisonOperator.
        /// </summary>
        public ComparisonOperator T_Memo
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"c_Trash_Memo\" = ";
                else
                    m_queryBuilder.m_sqlString += "\"c_Trash_Memo\" ";
                return new ComparisonOperator(m_queryBuilder);
            }
            // The setter discards the value, so assigning any of these properties changes neither
            // the builder nor the SQL.
            set { }
        }

        /// <summary>
        /// Same pattern as T_Memo for c_Trash_PK. The double quotes are part of the appended text,
        /// so the name reaches the SQL as a quoted identifier.
        /// </summary>
        public ComparisonOperator T_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"c_Trash_PK\" = ";
                else
                    m_queryBuilder.m_sqlString += "\"c_Trash_PK\" ";
                // A new ComparisonOperator is created on every read, and each one receives the
                // same builder reference.
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Same pattern for c_Trash_Record_REF. The check on m_queryType is made at read time, so
        /// changing the builder's type between reads changes the form of later columns.
        /// </summary>
        public ComparisonOperator T_Record_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"c_Trash_Record_REF\" = ";
                else
                    m_queryBuilder.m_sqlString += "\"c_Trash_Record_REF\" ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator T_Reference_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"c_Trash_Reference_REF\" = ";
                else
                    m_queryBuilder.m_sqlString += "\"c_Trash_Reference_REF\" ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator T_State
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"c_Trash_State\" = ";
                else
                    m_queryBuilder.m_sqlString += "\"c_Trash_State\" ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator T_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"c_Trash_SysData\" = ";
                else
                    m_queryBuilder.m_sqlString += "\"c_Trash_SysData\" ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Same pattern for c_Trash_TableDir_REF. Each name is a fixed literal, and no escaping is
        /// applied.
        /// </summary>
        public ComparisonOperator T_TableDir_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"c_Trash_TableDir_REF\" = ";
                else
                    m_queryBuilder.m_sqlString += "\"c_Trash_TableDir_REF\" ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator T_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"c_Trash_TimeStamp\" = ";
                else
                    m_queryBuilder.m_sqlString += "\"c_Trash_TimeStamp\" ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator T_Type
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"c_Trash_Type\" = ";
                else
                    m_queryBuilder.m_sqlString += "\"c_Trash_Type\" ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator T_UndoPoint
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"c_Trash_UndoPoint\" = ";
                else
                    m_queryBuilder.m_sqlString += "\"c_Trash_UndoPoint\" ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator T_User
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"c_Trash_User\" = ";
                else
                    m_queryBuilder.m_sqlString += "\"c_Trash_User\" ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Same pattern for c_Trash_Workstation, the last column this class can append.
        /// </summary>
        public ComparisonOperator T_Workstation
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"c_Trash_Workstation\" = ";
                else
                    m_queryBuilder.m_sqlString += "\"c_Trash_Workstation\" ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

    }
}
