/*
 * Writes column names of the VT_DB_Constraints table into a QueryBuilder's m_sqlString as part of
 * a fluent expression. Each getter checks the builder's m_queryType, appends either the plain name
 * (type 2) or the bracketed table-and-column form, and returns a new ComparisonOperator built on
 * the same builder. Reading a property is therefore an action, not a lookup: the caller must read
 * the properties in the exact order the columns should appear, and must avoid reading one it does
 * not want in the text. Setters exist but discard their value.
 */
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Works only through the stored builder. It adds no text of its own other than the column
    /// names.
    /// </summary>
    public class QVXCONSTRAINT
    {
        /// <summary>
        /// The builder is shared state. Any text appended here sits in the same m_sqlString that
        /// the returned ComparisonOperator and other column classes write to.
        /// </summary>
        private QueryBuilder m_queryBuilder;


        /// <summary>
        /// No validation is done. A null qb leads to a NullReferenceException on the first property
        /// read, not at construction.
        /// </summary>
        public QVXCONSTRAINT(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        /// <summary>
        /// Assigning to this property does nothing because the setter body is empty; the value is
        /// discarded without error.
        /// </summary>
        public ComparisonOperator VX_CascadeDelete
        {
            get
            {
                // Example: with m_queryType 2 and m_sqlString ending in SET and a space, this
                // appends VX_CascadeDelete. With m_queryType 0 it appends
                // [VT_DB_Constraints].[VX_CascadeDelete] instead.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "VX_CascadeDelete";
                else
                    m_queryBuilder.m_sqlString += "[VT_DB_Constraints].[VX_CascadeDelete]";

                // Every read returns a separate ComparisonOperator instance, but all of them point
                // at one builder, so their output interleaves in a single string.
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_CascadeUpdate
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "VX_CascadeUpdate";
                else
                    m_queryBuilder.m_sqlString += "[VT_DB_Constraints].[VX_CascadeUpdate]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_Check
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "VX_Check";
                else
                    m_queryBuilder.m_sqlString += "[VT_DB_Constraints].[VX_Check]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Reading this property twice, for example once to test and once to use, appends the
        /// column twice.
        /// </summary>
        public ComparisonOperator VX_Column
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "VX_Column";
                else
                    m_queryBuilder.m_sqlString += "[VT_DB_Constraints].[VX_Column]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_CreationOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "VX_CreationOrder";
                else
                    m_queryBuilder.m_sqlString += "[VT_DB_Constraints].[VX_CreationOrder]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_Description
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "VX_Description";
                else
                    m_queryBuilder.m_sqlString += "[VT_DB_Constraints].[VX_Description]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_IsPersistent
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "VX_IsPersistent";
                else
                    m_queryBuilder.m_sqlString += "[VT_DB_Constraints].[VX_IsPersistent]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_Name
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "VX_Name";
                else
                    m_queryBuilder.m_sqlString += "[VT_DB_Constraints].[VX_Name]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Follows the same two-way branch. Only the value 2 produces the unqualified name.
        /// </summary>
        public ComparisonOperator VX_ParentColumn
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "VX_ParentColumn";
                else
                    m_queryBuilder.m_sqlString += "[VT_DB_Constraints].[VX_ParentColumn]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_ParentTable
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "VX_ParentTable";
                else
                    m_queryBuilder.m_sqlString += "[VT_DB_Constraints].[VX_ParentTable]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "VX_PK";
                else
                    m_queryBuilder.m_sqlString += "VX_PK";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_SetNull
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "VX_SetNull";
                else
                    m_queryBuilder.m_sqlString += "[VT_DB_Constraints].[VX_SetNull]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Nothing in the getter checks that the appended name fits the SQL built so far. Correct
        /// placement depends on the caller's order of calls.
        /// </summary>
        public ComparisonOperator VX_Table_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "VX_Table_FK";
                else
                    m_queryBuilder.m_sqlString += "[VT_DB_Constraints].[VX_Table_FK]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator VX_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "VX_TimeStamp";
                else
                    m_queryBuilder.m_sqlString += "VX_TimeStamp";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The last column in the class. Its position has no bearing on the generated text, because
        /// each getter runs independently when read.
        /// </summary>
        public ComparisonOperator VX_Type
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "VX_Type";
                else
                    m_queryBuilder.m_sqlString += "[VT_DB_Constraints].[VX_Type]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
