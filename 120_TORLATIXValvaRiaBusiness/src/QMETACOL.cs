/*
 * Exposes eight table columns as properties whose getters write an aliased column reference into a
 * shared QueryBuilder. Each getter checks the builder's m_queryType: exactly 2 selects the prefix
 * "t2." and any other value selects "t1.". It then appends the column name to m_sqlString and
 * returns a new ComparisonOperator built on the same builder, so the caller continues the
 * expression from there. Because reading a property writes SQL text, the order of reads fixes the
 * order of text in the query.
 */
namespace TORLATIX.ValvaRia.Business
{
    public class QMETACOL
    {
        /// <summary>
        /// Builder that every getter reads m_queryType from and appends to; it is assigned only in
        /// the constructor.
        /// </summary>
        QueryBuilder m_queryBuilder;

        /// <summary>
        /// Constructor which takes a QueryBuilder object as an argument.
        /// </summary>
        public QMETACOL(QueryBuilder qb)
        {
            // qb is not checked; a null builder is stored as given, and the first property read
            // then throws NullReferenceException when it dereferences it.
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        /// <summary>
        /// Example: with m_sqlString empty and m_queryType 1, a read leaves m_sqlString as
        /// "t1.Column"; with m_queryType 2 it becomes "t2.Column".
        /// </summary>
        public ComparisonOperator MC_Column
        {
            get 
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "t2.Column";
                else
                    m_queryBuilder.m_sqlString += "t1.Column";
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assigning this property does nothing: the value is discarded and no SQL is written.
            set { }
        }

        public ComparisonOperator MC_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "t2.Deleted";
                else
                    m_queryBuilder.m_sqlString += "t1.Deleted";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator MC_IndexCol
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "t2.IndexCol";
                else
                    m_queryBuilder.m_sqlString += "t1.IndexCol";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Every read appends again, so evaluating this twice, for instance in a debugger watch,
        /// writes "t1.PK" twice into the query text.
        /// </summary>
        public ComparisonOperator MC_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "t2.PK";
                else
                    m_queryBuilder.m_sqlString += "t1.PK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator MC_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "t2.SortOrder";
                else
                    m_queryBuilder.m_sqlString += "t1.SortOrder";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator MC_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "t2.SysData";
                else
                    m_queryBuilder.m_sqlString += "t1.SysData";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator MC_TableDir_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "t2.TableDir_REF";
                else
                    m_queryBuilder.m_sqlString += "t1.TableDir_REF";
                return new ComparisonOperator(m_queryBuilder);
            }
            set{ }
        }

        public ComparisonOperator MC_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "t2.TimeStamp";
                else
                    m_queryBuilder.m_sqlString += "t1.TimeStamp";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
