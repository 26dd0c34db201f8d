/*
 * Builds the column part of a WHERE condition by appending qualified column names to the SQL text
 * held by a shared QueryBuilder. Every property getter appends one name to the builder's
 * m_sqlString and hands back a new ComparisonOperator bound to that same builder, so a caller
 * chains a column read with the comparison that follows it. No state of its own is kept apart from
 * the builder reference, and the order in which properties are read is the order in which names
 * appear in the SQL.
 */
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Creates SQL expressions for building conditions in queries (Where clause)
    /// </summary>
    public class QNODUDF
    {
        /// <summary>
        /// The builder whose m_sqlString every getter appends to; it is shared with each
        /// ComparisonOperator returned, so all of them write into one query string.
        /// </summary>
        private QueryBuilder m_queryBuilder;
        /// <summary>
        /// initializes a new instance of the class  <see cref="QNODUDF"/>.
        /// </summary>
        /// <param name="qb">query builder instance</param>
        public QNODUDF(QueryBuilder qb)
        {
            // qb is stored without any check, so a null builder only shows up later, as a
            // NullReferenceException on the first property read.
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }
        /// <summary>
        /// Reading this property changes the query: each read appends the column text again, so
        /// reading it twice (including from a debugger watch) puts the name into the SQL twice.
        /// </summary>
        public ComparisonOperator UDF_Caption
        {
            get
            {
                // Both branches append the same text, so the result does not depend on
                // m_queryType; for example, with m_sqlString equal to "WHERE", it becomes "WHERE
                // UDF.Caption ".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " UDF.Caption ";
                else
                    m_queryBuilder.m_sqlString += " UDF.Caption ";
                // A fresh ComparisonOperator is created on every read, but it wraps the same
                // m_queryBuilder, so whatever it adds lands directly after this column name.
                return new ComparisonOperator(m_queryBuilder);
            }
            // The setter ignores the assigned value, so assigning to any of these properties
            // leaves the query string unchanged.
            set { }
        }
        /// <summary>
        /// Same pattern as UDF_Caption: appends " UDF.Class_FK " and returns a ComparisonOperator
        /// on the shared builder.
        /// </summary>
        public ComparisonOperator UDF_Class_FK
        {
            get
            {
                // The surrounding spaces keep the name apart from the text before and after it; if
                // the string already ended in a space, the result simply holds two spaces, for
                // example "WHERE  UDF.Class_FK ".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " UDF.Class_FK ";
                else
                    m_queryBuilder.m_sqlString += " UDF.Class_FK ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_Column_ID
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " UDF.Column_ID ";
                else
                    m_queryBuilder.m_sqlString += " UDF.Column_ID ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_DataSource
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " UDF.DataSource ";
                else
                    m_queryBuilder.m_sqlString += " UDF.DataSource ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_DataType
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " UDF.DataType ";
                else
                    m_queryBuilder.m_sqlString += " UDF.DataType ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Appends " UDF.Default " exactly as written, with no quoting or escaping added around the
        /// name.
        /// </summary>
        public ComparisonOperator UDF_Default
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " UDF.Default ";
                else
                    m_queryBuilder.m_sqlString += " UDF.Default ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Appends " UDF.Deleted "; any value to compare against must come from the returned
        /// ComparisonOperator, because this getter writes only the column name.
        /// </summary>
        public ComparisonOperator UDF_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " UDF.Deleted ";
                else
                    m_queryBuilder.m_sqlString += " UDF.Deleted ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_Format
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " UDF.Format ";
                else
                    m_queryBuilder.m_sqlString += " UDF.Format ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_Length
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " UDF.Length ";
                else
                    m_queryBuilder.m_sqlString += " UDF.Length ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_Mandatory
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " UDF.Mandatory ";
                else
                    m_queryBuilder.m_sqlString += " UDF.Mandatory ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_Mask
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " UDF.Mask ";
                else
                    m_queryBuilder.m_sqlString += " UDF.Mask ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Appends " UDF.PK " to the shared SQL text, following the same append-then-return
        /// sequence as the other UDF columns.
        /// </summary>
        public ComparisonOperator UDF_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " UDF.PK ";
                else
                    m_queryBuilder.m_sqlString += " UDF.PK ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// UDF_RangeFrom and UDF_RangeTo are separate reads, so a condition that uses both appends
        /// each name at the point where it is read, in that order.
        /// </summary>
        public ComparisonOperator UDF_RangeFrom
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " UDF.RangeFrom ";
                else
                    m_queryBuilder.m_sqlString += " UDF.RangeFrom ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_RangeTo
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " UDF.RangeTo ";
                else
                    m_queryBuilder.m_sqlString += " UDF.RangeTo ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_ReadOnly
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " UDF.ReadOnly ";
                else
                    m_queryBuilder.m_sqlString += " UDF.ReadOnly ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " UDF.SortOrder ";
                else
                    m_queryBuilder.m_sqlString += " UDF.SortOrder ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_Steps
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " UDF.Steps ";
                else
                    m_queryBuilder.m_sqlString += " UDF.Steps ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " UDF.SysData ";
                else
                    m_queryBuilder.m_sqlString += " UDF.SysData ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_TableDir_REF
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " UDF.TableDir_REF ";
                else
                    m_queryBuilder.m_sqlString += " UDF.TableDir_REF ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Appends " UDF.TimeStamp " unchanged; the getter adds no formatting and no conversion,
        /// only the column text.
        /// </summary>
        public ComparisonOperator UDF_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " UDF.TimeStamp ";
                else
                    m_queryBuilder.m_sqlString += " UDF.TimeStamp ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_Visible
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " UDF.Visible ";
                else
                    m_queryBuilder.m_sqlString += " UDF.Visible ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Unlike every other property here, this one qualifies the column with V_UDF rather than
        /// UDF, so the query must make V_UDF available as a table or alias.
        /// </summary>
        public ComparisonOperator V_UDF_Source
        {
            get
            {
                // As in the other getters, both branches append " V_UDF.Source ", so m_queryType
                // does not change the text written here.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += " V_UDF.Source ";
                else
                    m_queryBuilder.m_sqlString += " V_UDF.Source ";
                // The returned operator continues the same shared string, so the comparison that
                // follows is written after " V_UDF.Source ".
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
