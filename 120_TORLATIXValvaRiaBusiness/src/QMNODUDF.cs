/*
 * Maps the columns M.UDF_Caption through M.UDF_Visible onto read-only fluent members that write
 * SQL into a shared QueryBuilder. Reading a property appends that column's alias-qualified
 * identifier to the builder's m_sqlString and hands back a ComparisonOperator bound to the same
 * builder, so the caller continues the same statement. The builder's m_queryType picks the
 * quoting: the value 2 gives double-quoted identifiers, any other value gives square brackets. No
 * other state is kept here, so the order in which properties are read is the order the text
 * appears in the SQL.
 */
#region


#endregion

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Holds nothing but the builder reference, so any number of instances over one builder write
    /// into the same string. Each getter follows one pattern: quote, append, return a
    /// ComparisonOperator.
    /// </summary>
    public class QMNODUDF
    {
        /// <summary>
        /// Shared with the caller and with every ComparisonOperator returned below, so all of them
        /// extend one m_sqlString. It is set once in the constructor and never replaced here.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// Stores the builder as given, without checking it for null; a null builder only fails on
        /// the first property read, when m_queryType is dereferenced.
        /// </summary>
        public QMNODUDF (QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        /// <summary>
        /// Reading this property has a side effect, and the other properties here work the same
        /// way. For example, with m_sqlString "WHERE " and m_queryType 2, a read leaves WHERE
        /// "M"."UDF_Caption"; with m_queryType 0 it leaves WHERE [M].[UDF_Caption]. Reading it
        /// twice appends the column twice, and no space or comma is added, so the text before it
        /// must supply any separator.
        /// </summary>
        public ComparisonOperator UDF_Caption
        {
            get
            {
                // Only the exact value 2 selects double quotes; every other value, including unset
                // or negative ones, falls through to the bracket form.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"M\".\"UDF_Caption\"";
                else
                    m_queryBuilder.m_sqlString += "[M].[UDF_Caption]";
                // A new operator is created on each read but wraps the same builder, so its
                // comparison text lands directly after the column name just appended.
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assigning to this property does nothing; only the getter touches the builder.
            set { }
        }

        public ComparisonOperator UDF_Class_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"M\".\"UDF_Class_FK\"";
                else
                    m_queryBuilder.m_sqlString += "[M].[UDF_Class_FK]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UDF_Column_ID
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"M\".\"UDF_Column_ID\"";
                else
                    m_queryBuilder.m_sqlString += "[M].[UDF_Column_ID]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UDF_DataSource
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"M\".\"UDF_DataSource\"";
                else
                    m_queryBuilder.m_sqlString += "[M].[UDF_DataSource]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UDF_DataType
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"M\".\"UDF_DataType\"";
                else
                    m_queryBuilder.m_sqlString += "[M].[UDF_DataType]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UDF_Default
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"M\".\"UDF_Default\"";
                else
                    m_queryBuilder.m_sqlString += "[M].[UDF_Default]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Works the same way, appending "M"."UDF_Deleted" or [M].[UDF_Deleted] and returning an
        /// operator on the same builder.
        /// </summary>
        public ComparisonOperator UDF_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"M\".\"UDF_Deleted\"";
                else
                    m_queryBuilder.m_sqlString += "[M].[UDF_Deleted]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UDF_Format
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"M\".\"UDF_Format\"";
                else
                    m_queryBuilder.m_sqlString += "[M].[UDF_Format]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UDF_IsSystem
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"M\".\"UDF_IsSystem\"";
                else
                    m_queryBuilder.m_sqlString += "[M].[UDF_IsSystem]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UDF_Length
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"M\".\"UDF_Length\"";
                else
                    m_queryBuilder.m_sqlString += "[M].[UDF_Length]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UDF_Mandatory
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"M\".\"UDF_Mandatory\"";
                else
                    m_queryBuilder.m_sqlString += "[M].[UDF_Mandatory]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UDF_Mask
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"M\".\"UDF_Mask\"";
                else
                    m_queryBuilder.m_sqlString += "[M].[UDF_Mask]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The identifier is always qualified with alias M, so the finished statement has to
        /// introduce a table under that alias or the database will reject the reference.
        /// </summary>
        public ComparisonOperator UDF_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"M\".\"UDF_PK\"";
                else
                    m_queryBuilder.m_sqlString += "[M].[UDF_PK]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// UDF_RangeFrom and UDF_RangeTo are separate reads; a condition over both appends each
        /// name in turn, with the operator's text in between.
        /// </summary>
        public ComparisonOperator UDF_RangeFrom
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"M\".\"UDF_RangeFrom\"";
                else
                    m_queryBuilder.m_sqlString += "[M].[UDF_RangeFrom]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UDF_RangeTo
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"M\".\"UDF_RangeTo\"";
                else
                    m_queryBuilder.m_sqlString += "[M].[UDF_RangeTo]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UDF_ReadOnly
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"M\".\"UDF_ReadOnly\"";
                else
                    m_queryBuilder.m_sqlString += "[M].[UDF_ReadOnly]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UDF_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"M\".\"UDF_SortOrder\"";
                else
                    m_queryBuilder.m_sqlString += "[M].[UDF_SortOrder]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UDF_Steps
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"M\".\"UDF_Steps\"";
                else
                    m_queryBuilder.m_sqlString += "[M].[UDF_Steps]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UDF_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"M\".\"UDF_SysData\"";
                else
                    m_queryBuilder.m_sqlString += "[M].[UDF_SysData]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UDF_TableDir_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"M\".\"UDF_TableDir_REF\"";
                else
                    m_queryBuilder.m_sqlString += "[M].[UDF_TableDir_REF]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator UDF_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"M\".\"UDF_TimeStamp\"";
                else
                    m_queryBuilder.m_sqlString += "[M].[UDF_TimeStamp]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// UDF_Visible follows the same quoting rule as the other columns: m_queryType 2 gives
        /// "M"."UDF_Visible", any other value gives [M].[UDF_Visible].
        /// </summary>
        public ComparisonOperator UDF_Visible
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "\"M\".\"UDF_Visible\"";
                else
                    m_queryBuilder.m_sqlString += "[M].[UDF_Visible]";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
