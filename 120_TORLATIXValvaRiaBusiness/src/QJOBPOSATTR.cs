/*
 * Builds query text for the JOBPOSATTR table through a shared QueryBuilder. Each column property's
 * getter appends that column's SQL reference to the builder's m_sqlString and returns a new
 * ComparisonOperator bound to the same builder, so a caller reads a column and then continues the
 * expression through that operator. Because reading a property writes to the builder, the text
 * appears in the order the properties are read, and every read appends again. Setters accept a
 * value and discard it.
 */
namespace TORLATIX.ValvaRia.Business
{
    // QJOBPOSATTR class
    // database table:		JOBPOSATTR
    public class QJOBPOSATTR
    {
        // typed query
        private QueryBuilder m_queryBuilder;

        // class constructor
        public QJOBPOSATTR(QueryBuilder qb)
        {
            // The builder passed in is stored as a reference, so all text appended here lands in
            // the caller's QueryBuilder; a null argument makes every getter throw
            // NullReferenceException on its first read.
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        /// <summary>
        /// Every column property follows this same append-then-return pattern; only the column name
        /// differs.
        /// </summary>
        public ComparisonOperator PA_Deleted
        {
            get
            {
                // For query type 2 only the bare column name is written; any other type writes the
                // bracketed, table-qualified column cast to nvarchar(4000), for example
                // "cast([JOBPOSATTR].[PA_Deleted] as nvarchar(4000))".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "PA_Deleted";
                else
                    m_queryBuilder.m_sqlString += "cast([JOBPOSATTR].[PA_Deleted] as nvarchar(4000))";
                // The returned operator shares m_queryBuilder, so whatever it appends follows
                // directly after the column text written above.
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assigning to this property changes neither the query text nor the builder.
            set
            {
            }
        }

        public ComparisonOperator PA_JobPosition_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "PA_JobPosition_FK";
                else
                    m_queryBuilder.m_sqlString += "cast([JOBPOSATTR].[PA_JobPosition_FK] as nvarchar(4000))";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator PA_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "PA_PK";
                else
                    m_queryBuilder.m_sqlString += "cast([JOBPOSATTR].[PA_PK] as nvarchar(4000))";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Reading this property twice, even just to inspect it, appends the column reference twice
        /// to m_sqlString.
        /// </summary>
        public ComparisonOperator PA_Quantity
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "PA_Quantity";
                else
                    m_queryBuilder.m_sqlString += "cast([JOBPOSATTR].[PA_Quantity] as nvarchar(4000))";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator PA_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "PA_SortOrder";
                else
                    m_queryBuilder.m_sqlString += "cast([JOBPOSATTR].[PA_SortOrder] as nvarchar(4000))";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator PA_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "PA_SysData";
                else
                    m_queryBuilder.m_sqlString += "cast([JOBPOSATTR].[PA_SysData] as nvarchar(4000))";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator PA_Text
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "PA_Text";
                else
                    m_queryBuilder.m_sqlString += "cast([JOBPOSATTR].[PA_Text] as nvarchar(4000))";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// The same cast to nvarchar(4000) applies here outside query type 2.
        /// </summary>
        public ComparisonOperator PA_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "PA_TimeStamp";
                else
                    m_queryBuilder.m_sqlString += "cast([JOBPOSATTR].[PA_TimeStamp] as nvarchar(4000))";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator PA_Type
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "PA_Type";
                else
                    m_queryBuilder.m_sqlString += "cast([JOBPOSATTR].[PA_Type] as nvarchar(4000))";
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator PA_Unit
        {
            get
            {
                // The type check and cast form match every other getter, so a change to the
                // quoting or cast width has to be repeated in each one.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "PA_Unit";
                else
                    m_queryBuilder.m_sqlString += "cast([JOBPOSATTR].[PA_Unit] as nvarchar(4000))";
                return new ComparisonOperator(m_queryBuilder);
            }
            // Empty like every setter in this class, so writes are silently ignored.
            set
            {
            }
        }
    }
}
