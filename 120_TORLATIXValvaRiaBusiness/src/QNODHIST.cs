/*
 * Supplies column names of a node-history table to a filter being assembled in a QueryBuilder, one
 * property per column. Each getter has a side effect on the shared builder: it appends the
 * column's name to m_sqlString, wrapped in square brackets only when m_queryType equals 2. It then
 * hands back a fresh ComparisonOperator tied to that builder. Control thus passes from the caller
 * to this class to write the column, and on to the returned operator for whatever follows. The
 * instance keeps no text of its own, so several QNODHIST objects over one builder all write into
 * the same string.
 */
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Business
{
    #region Query Builder for Database Filter-Node Histories

    public class QNODHIST
    {
        /// <summary>
        /// Stores qb for later reads; a null qb is accepted here and fails only when a property
        /// getter dereferences it.
        /// </summary>
        public QNODHIST(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        public ComparisonOperator H_Concerning
        {
            get
            {
                // m_queryType is checked on every read, not cached at construction, so a query
                // type set on the builder after this object is created still decides bracketing;
                // any value other than 2, including 0 or a negative number, takes the bare branch.
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[H_Concerning]";
                else
                    m_queryBuilder.m_sqlString += @"H_Concerning";
                // It is given the same builder whose text now ends in the column name.
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator H_Contact_REF
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[H_Contact_REF]";
                else
                    m_queryBuilder.m_sqlString += @"H_Contact_REF";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator H_Deleted
        {
            // No separator is added: with m_sqlString at "x = 1 AND " and query type 2, this read
            // leaves "x = 1 AND [H_Deleted]"; with query type 1 it leaves "x = 1 AND H_Deleted".
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[H_Deleted]";
                else
                    m_queryBuilder.m_sqlString += @"H_Deleted";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator H_EnteringDate
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[H_EnteringDate]";
                else
                    m_queryBuilder.m_sqlString += @"H_EnteringDate";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator H_Memo
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[H_Memo]";
                else
                    m_queryBuilder.m_sqlString += @"H_Memo";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator H_Node_FK
        {
            // A second read of this property appends the name a second time, because nothing here
            // tracks which columns were already written; keep the returned operator if it is
            // needed more than once.
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[H_Node_FK]";
                else
                    m_queryBuilder.m_sqlString += @"H_Node_FK";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator H_PersonEntering
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[H_PersonEntering]";
                else
                    m_queryBuilder.m_sqlString += @"H_PersonEntering";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        /// <summary>
        /// Like the other columns, the bare form is "H_PK"; only query type 2 appends "[H_PK]".
        /// </summary>
        public ComparisonOperator H_PK
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[H_PK]";
                else
                    m_queryBuilder.m_sqlString += @"H_PK";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator H_Responsible
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[H_Responsible]";
                else
                    m_queryBuilder.m_sqlString += @"H_Responsible";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator H_ShortText
        {
            get
            {
                // The bracketed and bare strings are separate literals in each getter, so renaming
                // a column means editing both.
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[H_ShortText]";
                else
                    m_queryBuilder.m_sqlString += @"H_ShortText";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator H_SortOrder
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[H_SortOrder]";
                else
                    m_queryBuilder.m_sqlString += @"H_SortOrder";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator H_Status
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[H_Status]";
                else
                    m_queryBuilder.m_sqlString += @"H_Status";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator H_SysData
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[H_SysData]";
                else
                    m_queryBuilder.m_sqlString += @"H_SysData";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator H_TimeStamp
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[H_TimeStamp]";
                else
                    m_queryBuilder.m_sqlString += @"H_TimeStamp";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator H_Type
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[H_Type]";
                else
                    m_queryBuilder.m_sqlString += @"H_Type";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator H_ValidThrough
        {
            get
            {
                // Reading a property is the only way this class touches the builder, and nothing
                // here removes text already appended, so a read made in error stays in
                // m_sqlString.
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[H_ValidThrough]";
                else
                    m_queryBuilder.m_sqlString += @"H_ValidThrough";
                // Each getter returns its own new ComparisonOperator; two reads never return the
                // same object.
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        /// <summary>
        /// Never reassigned after the constructor, so every getter of one instance writes to the
        /// same builder for the object's whole life.
        /// </summary>
        private QueryBuilder m_queryBuilder;
    };

    #endregion
}
