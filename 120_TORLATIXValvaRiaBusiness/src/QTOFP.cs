/*
 * Provides the T.TP_ columns from TP_2ndDays to TP_TimeStamp as read-only fluent members over a
 * shared QueryBuilder. Each getter appends its identifier, qualified by alias T, to m_sqlString,
 * using double quotes when m_queryType is 2 and square brackets otherwise. It then returns a
 * ComparisonOperator on the same builder, so the caller finishes the condition in the same string,
 * in the order the reads happen.
 */
#region


#endregion

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Keeps only the builder reference; several instances, or a QMNODUDF over the same builder,
    /// all append to one statement.
    /// </summary>
    public class QTOFP
    {
        /// <summary>
        /// Set once by the constructor and passed on unchanged to every ComparisonOperator created
        /// below.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// Accepts the builder without a null check; a null builder only fails when a property is
        /// first read.
        /// </summary>
        public QTOFP (QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        /// <summary>
        /// Each read appends text. With m_sqlString "AND " and m_queryType 2 the result is AND
        /// "T"."TP_2ndDays"; with m_queryType 1 it is AND [T].[TP_2ndDays]. No separator is
        /// inserted.
        /// </summary>
        public ComparisonOperator TP_2ndDays
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"T\".\"TP_2ndDays\"";
                else
                    m_queryBuilder.m_sqlString += "[T].[TP_2ndDays]";
                // The returned operator shares the builder, so its text follows the column name
                // directly.
                return new ComparisonOperator(m_queryBuilder);
            }
            // The setter ignores the value it is given, so assigning to the property leaves the
            // builder unchanged.
            set { }
        }

        public ComparisonOperator TP_2ndDiscount
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"T\".\"TP_2ndDiscount\"";
                else
                    m_queryBuilder.m_sqlString += "[T].[TP_2ndDiscount]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator TP_2ndTerm
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"T\".\"TP_2ndTerm\"";
                else
                    m_queryBuilder.m_sqlString += "[T].[TP_2ndTerm]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator TP_2ndText
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"T\".\"TP_2ndText\"";
                else
                    m_queryBuilder.m_sqlString += "[T].[TP_2ndText]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator TP_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"T\".\"TP_Deleted\"";
                else
                    m_queryBuilder.m_sqlString += "[T].[TP_Deleted]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator TP_FirstDays
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"T\".\"TP_FirstDays\"";
                else
                    m_queryBuilder.m_sqlString += "[T].[TP_FirstDays]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator TP_FirstDiscount
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"T\".\"TP_FirstDiscount\"";
                else
                    m_queryBuilder.m_sqlString += "[T].[TP_FirstDiscount]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator TP_FirstTerm
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"T\".\"TP_FirstTerm\"";
                else
                    m_queryBuilder.m_sqlString += "[T].[TP_FirstTerm]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator TP_FirstText
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"T\".\"TP_FirstText\"";
                else
                    m_queryBuilder.m_sqlString += "[T].[TP_FirstText]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The alias T is fixed, so the surrounding query must introduce a table with that alias.
        /// </summary>
        public ComparisonOperator TP_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"T\".\"TP_PK\"";
                else
                    m_queryBuilder.m_sqlString += "[T].[TP_PK]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator TP_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"T\".\"TP_SortOrder\"";
                else
                    m_queryBuilder.m_sqlString += "[T].[TP_SortOrder]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator TP_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"T\".\"TP_SysData\"";
                else
                    m_queryBuilder.m_sqlString += "[T].[TP_SysData]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// This last property behaves like the rest, giving "T"."TP_TimeStamp" for m_queryType 2
        /// and [T].[TP_TimeStamp] for any other value.
        /// </summary>
        public ComparisonOperator TP_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"T\".\"TP_TimeStamp\"";
                else
                    m_queryBuilder.m_sqlString += "[T].[TP_TimeStamp]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
