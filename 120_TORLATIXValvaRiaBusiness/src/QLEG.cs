/*
 * Lets a caller name columns of a filter-legend table while building a filter expression, by
 * appending each column's name onto the SQL text of a shared QueryBuilder. Every property getter
 * does the same two steps. It writes the column name into m_sqlString, in square brackets when
 * m_queryType is 2 and bare otherwise. It then returns a new ComparisonOperator over the same
 * builder so the caller can go on from that column. Reading a property is therefore not free of
 * effects, and the order in which properties are read is the order in which names land in the
 * text.
 */
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Business
{
    #region Query Builder for Database Filter-Legend

    public class QLEG
    {
        /// <summary>
        /// Keeps the builder passed in; nothing checks it for null, and a null builder only shows
        /// up later, as a NullReferenceException on the first property read.
        /// </summary>
        public QLEG(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }

        public ComparisonOperator LEG_Deleted
        {
            get
            {
                // The name is appended with no space or separator before it, so any whitespace or
                // keyword between it and earlier text must already be in m_sqlString; with the
                // string at "WHERE " and query type 2 the result is "WHERE [LEG_Deleted]".
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[LEG_Deleted]";
                else
                    m_queryBuilder.m_sqlString += @"LEG_Deleted";
                // Built only after the append, so the operator is given a builder whose text
                // already ends in the column name.
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator LEG_Description
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[LEG_Description]";
                else
                    m_queryBuilder.m_sqlString += @"LEG_Description";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator LEG_Key
        {
            // Each read appends again: reading LEG_Key twice with query type 0 adds
            // "LEG_KeyLEG_Key", so keep the returned operator instead of re-reading the property.
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[LEG_Key]";
                else
                    m_queryBuilder.m_sqlString += @"LEG_Key";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator LEG_Length
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[LEG_Length]";
                else
                    m_queryBuilder.m_sqlString += @"LEG_Length";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        /// <summary>
        /// Query type 2 appends "[LEG_PK]", any other type the bare name "LEG_PK".
        /// </summary>
        public ComparisonOperator LEG_PK
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[LEG_PK]";
                else
                    m_queryBuilder.m_sqlString += @"LEG_PK";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator LEG_SortOrder
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[LEG_SortOrder]";
                else
                    m_queryBuilder.m_sqlString += @"LEG_SortOrder";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator LEG_SysData
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[LEG_SysData]";
                else
                    m_queryBuilder.m_sqlString += @"LEG_SysData";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator LEG_TimeStamp
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[LEG_TimeStamp]";
                else
                    m_queryBuilder.m_sqlString += @"LEG_TimeStamp";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        public ComparisonOperator LEG_Type
        {
            get
            {
                if (this.m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += @"[LEG_Type]";
                else
                    m_queryBuilder.m_sqlString += @"LEG_Type";
                ComparisonOperator comparison = new ComparisonOperator(m_queryBuilder);
                return comparison;
            }
            set { }
        }

        /// <summary>
        /// The only state; every getter writes through it to the same m_sqlString, and m_queryType
        /// is read afresh on each access, so changing the query type on the builder affects every
        /// later read.
        /// </summary>
        private QueryBuilder m_queryBuilder;
    };
    #endregion
}
