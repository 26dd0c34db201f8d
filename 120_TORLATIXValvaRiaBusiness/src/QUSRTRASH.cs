/*
 * Lets filter code refer to columns of a user-trash table by name, writing each one into a
 * QueryBuilder's SQL text on demand. Reading any property appends that column's name to
 * m_sqlString, bracketed when m_queryType is 2 and bare in every other case. It then returns a new
 * ComparisonOperator bound to the same builder so the expression can continue from the column. The
 * class has no state apart from the builder reference. The text it produces therefore depends on
 * the builder's current query type and string and on the order the caller reads properties.
 */
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Business
{
    #region Query Builder for Database Filter-User Trash

    public class QUSRTRASH
    {
        /// <summary>
        /// The builder is required for every later read; the constructor accepts whatever is
        /// passed, and null is only detected when a getter first dereferences it.
        /// </summary>
        public QUSRTRASH(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        public ComparisonOperator T_Memo
        {
            get
            {
                // Decided per read from the builder's current m_queryType: with it at 2 and
                // m_sqlString at "WHERE ", reading T_Memo leaves "WHERE [T_Memo]"; at any other
                // value it leaves "WHERE T_Memo".
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[T_Memo]";
                else
                    m_queryBuilder.m_sqlString += @"T_Memo";
                // Created after the name is written, so the operator starts from a builder whose
                // text already ends in the column.
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        /// <summary>
        /// Outside query type 2 this appends the bare name
        /// "T_PK". Only query type 2 gets "[T_PK]", so a change to one branch does not carry over
        /// to the other.
        /// </summary>
        public ComparisonOperator T_PK
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[T_PK]";
                else
                    m_queryBuilder.m_sqlString += @"T_PK";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator T_Record_REF
        {
            get
            {
                // Nothing is added before the name, so reading two properties in a row, say
                // T_Record_REF then T_State with query type 2, yields "[T_Record_REF][T_State]"
                // with no operator or space between them.
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[T_Record_REF]";
                else
                    m_queryBuilder.m_sqlString += @"T_Record_REF";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator T_Reference_REF
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[T_Reference_REF]";
                else
                    m_queryBuilder.m_sqlString += @"T_Reference_REF";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator T_State
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[T_State]";
                else
                    m_queryBuilder.m_sqlString += @"T_State";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator T_SysData
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[T_SysData]";
                else
                    m_queryBuilder.m_sqlString += @"T_SysData";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator T_TableDir_REF
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[T_TableDir_REF]";
                else
                    m_queryBuilder.m_sqlString += @"T_TableDir_REF";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator T_TimeStamp
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[T_TimeStamp]";
                else
                    m_queryBuilder.m_sqlString += @"T_TimeStamp";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator T_Type
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[T_Type]";
                else
                    m_queryBuilder.m_sqlString += @"T_Type";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator T_UndoPoint
        {
            get
            {
                // Each access writes again; caching the returned operator avoids putting the
                // column into the text twice.
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[T_UndoPoint]";
                else
                    m_queryBuilder.m_sqlString += @"T_UndoPoint";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator T_User
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[T_User]";
                else
                    m_queryBuilder.m_sqlString += @"T_User";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator T_Workstation
        {
            get
            {
                // The result is always a new ComparisonOperator, never null and never reused
                // between reads.
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[T_Workstation]";
                else
                    m_queryBuilder.m_sqlString += @"T_Workstation";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        /// <summary>
        /// Set once in the constructor and shared with the caller's builder, so reads on this
        /// object and on other column classes over the same builder interleave in one m_sqlString.
        /// </summary>
        private QueryBuilder m_queryBuilder;
    };
    #endregion
}
