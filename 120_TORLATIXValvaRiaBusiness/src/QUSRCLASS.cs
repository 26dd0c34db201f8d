/*
 * Exposes the columns of the QUSR table as properties that write SQL text into a QueryBuilder
 * supplied from outside. Each getter appends the bracketed, table-qualified column name to the
 * builder's m_sqlString and returns a new ComparisonOperator given that same builder, so a caller
 * reads a column property and then carries on the expression through the returned object. The
 * builder reference taken in the constructor is the only state, and it is shared with every
 * returned ComparisonOperator. Reading a property changes the SQL text, so the order of reads is
 * the order in which the names appear.
 */
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Holds no column values of its own; each property is only a way to emit one column reference
    /// into the builder's SQL string.
    /// </summary>
    public class QUSRCLASS
    {
        /// <summary>
        /// Set once in the constructor and then read by every getter, which appends to its
        /// m_sqlString rather than to any state of this class.
        /// </summary>
        QueryBuilder m_queryBuilder;

        /// <summary>
        /// The builder is stored without a check, so a null qb only shows up as a
        /// NullReferenceException on the first property read.
        /// </summary>
        public QUSRCLASS(QueryBuilder qb)
        {
            m_queryBuilder = null;         
            m_queryBuilder = qb;
        }

        public ComparisonOperator   CLASS_ButtonCaption
        {
            // Reading this getter has a side effect, so evaluating it twice, including in a
            // debugger watch, appends the column name twice.
            get
            {
                // Both branches append identical text, so the result does not depend on
                // m_queryType; for example, an m_sqlString of "WHERE " becomes "WHERE
                // [QUSR].[CLASS_ButtonCaption]" after one read.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[QUSR].[CLASS_ButtonCaption]";
                 else
                  m_queryBuilder.m_sqlString += "[QUSR].[CLASS_ButtonCaption]";
                 // The returned operator receives the builder whose text now ends with the column
                 // name, so anything it adds comes straight after that name.
                 return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator   CLASS_ButtonColor
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[QUSR].[CLASS_ButtonColor]";
                else
                    m_queryBuilder.m_sqlString += "[QUSR].[CLASS_ButtonColor]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator   CLASS_Color
        {
            get
            {
                // Same pattern as the properties above: the bracketed table and column name is
                // appended first, then a fresh ComparisonOperator on the shared builder is
                // returned.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[QUSR].[CLASS_Color]";
                else
                    m_queryBuilder.m_sqlString += "[QUSR].[CLASS_Color]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator   CLASS_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[QUSR].[CLASS_Deleted]";
                else
                    m_queryBuilder.m_sqlString += "[QUSR].[CLASS_Deleted]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator   CLASS_Description
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[QUSR].[CLASS_Description]";
                else
                    m_queryBuilder.m_sqlString += "[QUSR].[CLASS_Description]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator   CLASS_Key
        {
            get
            {
                // Appends "[QUSR].[CLASS_Key]" whatever m_queryType holds, so a caller chaining a
                // comparison gets a qualified column reference.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[QUSR].[CLASS_Key]";
                else
                    m_queryBuilder.m_sqlString += "[QUSR].[CLASS_Key]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator   CLASS_NumberFrom
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[QUSR].[CLASS_NumberFrom]";
                else
                    m_queryBuilder.m_sqlString += "[QUSR].[CLASS_NumberFrom]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator   CLASS_NumberTo
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[QUSR].[CLASS_NumberTo]";
                else
                    m_queryBuilder.m_sqlString += "[QUSR].[CLASS_NumberTo]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator   CLASS_PK
        {
            get
            {
                // Like every property here, the text is appended with no separator, so any needed
                // space or comma before it must already be in m_sqlString.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[QUSR].[CLASS_PK]";
                else
                    m_queryBuilder.m_sqlString += "[QUSR].[CLASS_PK]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator   CLASS_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[QUSR].[CLASS_SortOrder]";
                else
                    m_queryBuilder.m_sqlString += "[QUSR].[CLASS_SortOrder]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator   CLASS_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[QUSR].[CLASS_SysData]";
                else
                    m_queryBuilder.m_sqlString += "[QUSR].[CLASS_SysData]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator   CLASS_Template_FK
        {
            get
            {
                // A new ComparisonOperator is built on each read, so two reads give two distinct
                // objects that both write into the one builder.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[QUSR].[CLASS_Template_FK]";
                else
                    m_queryBuilder.m_sqlString += "[QUSR].[CLASS_Template_FK]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator   CLASS_TextA
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[QUSR].[CLASS_TextA]";
                else
                    m_queryBuilder.m_sqlString += "[QUSR].[CLASS_TextA]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator   CLASS_TextB
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[QUSR].[CLASS_TextB]";
                else
                    m_queryBuilder.m_sqlString += "[QUSR].[CLASS_TextB]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator   CLASS_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[QUSR].[CLASS_TimeStamp]";
                else
                    m_queryBuilder.m_sqlString += "[QUSR].[CLASS_TimeStamp]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator   CLASS_Type
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[QUSR].[CLASS_Type]";
                else
                    m_queryBuilder.m_sqlString += "[QUSR].[CLASS_Type]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator V_CLASS_Source
        {
            get
            {
                // The V_ prefix is written exactly as the property is named; the SQL text becomes
                // "[QUSR].[V_CLASS_Source]" in both branches.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "[QUSR].[V_CLASS_Source]";
                else
                    m_queryBuilder.m_sqlString += "[QUSR].[V_CLASS_Source]";
                // Returning a fresh operator keeps the chain going from this last column in the
                // same way as for all the other properties.
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
    }
}
