/*
 * Exposes the columns of SECUDF to a shared QueryBuilder in the same way as the SECUDC query
 * class. Each property getter appends one bracketed column reference with a trailing space to the
 * builder's m_sqlString. It then hands back a fresh ComparisonOperator on the same builder, so
 * calls chain from a column to whatever that operator offers. The table prefix is picked per read
 * from m_queryType: the value 2 gives the Data namespace and anything else the Business namespace.
 * Setters do nothing, and the builder reference is the only state this class holds.
 */
using TORLATIX.ValvaRia.Business.DataSet;

namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// Query SECUDF
	/// </summary>
	public class QSECUDF
	{		
		/// <summary>
		/// Same value as in the SECUDC query class, so with one builder both classes pick the same
		/// namespace prefix for their tables.
		/// </summary>
		private const int QUERYCTYPE_CE = 2;

		// Vlastni query builder
		private QueryBuilder m_queryBuilder;
        #region constructor

        /// <summary>
        /// Stores the caller's builder without checking it. A null builder fails only later, with
        /// NullReferenceException on the first property read, and every read changes that shared
        /// builder.
        /// </summary>
        public QSECUDF(QueryBuilder qb)
		{
			this.m_queryBuilder = null;
			this.m_queryBuilder = qb;
		}

        #endregion constructor

        #region properties


        public ComparisonOperator UDF_Caption
        {
            get
            {
                // The prefix is decided at every read, so changing m_queryType between two reads
                // gives two columns different namespace prefixes inside one string.
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDF].[Caption] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDF].[Caption] ";
                // The returned operator is new on each read but shares this builder, so its own
                // calls work on the m_sqlString that now ends with this column and its trailing
                // space.
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assigned values are discarded; only the getter has an effect.
            set { }
        }
        public ComparisonOperator UDF_Class_FK
        {
            get
            {
                // Only the column reference is written; no other table or join is added here.
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDF].[Class_FK] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDF].[Class_FK] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_Column_ID
        {
            get
            {
                // Each read appends exactly one reference; reading the property in an expression
                // that is then thrown away still changes the builder's string.
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDF].[Column_ID] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDF].[Column_ID] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_DataSource
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDF].[DataSource] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDF].[DataSource] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_DataType
        {
            get
            {
                // The column name inside the brackets is the property name without its UDF_
                // prefix, so here it is [DataType].
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDF].[DataType] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDF].[DataType] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_Default
        {
            get
            {
                // Square brackets around every name keep Default usable as an identifier even
                // though DEFAULT is also an SQL keyword.
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDF].[Default] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDF].[Default] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_Deleted
        {
            get
            {
                // With m_queryType 2, text T becomes
                // T[TORLATIX.ValvaRia.Data.DataSet.SECUDF].[Deleted] followed by a space.
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDF].[Deleted] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDF].[Deleted] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_Format
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDF].[Format] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDF].[Format] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_Length
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDF].[Length] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDF].[Length] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_Mandatory
        {
            get
            {
                // The trailing space separates this reference from whatever is appended next, so
                // nothing needs to add a leading space.
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDF].[Mandatory] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDF].[Mandatory] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_Mask
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDF].[Mask] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDF].[Mask] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Unikatni identifikator SECUDF
        /// </summary>
        public ComparisonOperator UDF_PK
        {
            get
            {
                // Traced with m_queryType 2: text T becomes
                // T[TORLATIX.ValvaRia.Data.DataSet.SECUDF].[PK] plus a space. With 0 or 3, the
                // Business prefix is used instead.
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDF].[PK] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDF].[PK] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_RangeFrom
        {
            get
            {
                // Lower and upper bounds are separate columns; comparing both takes two reads, one
                // here and one of UDF_RangeTo, each appending its own reference.
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDF].[RangeFrom] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDF].[RangeFrom] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_RangeTo
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDF].[RangeTo] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDF].[RangeTo] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_ReadOnly
        {
            get
            {
                // As with Default, brackets keep the name ReadOnly usable as an identifier in the
                // appended text.
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDF].[ReadOnly] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDF].[ReadOnly] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_SortOrder
        {
            get
            {
                // Nothing here orders results. The property only names the SortOrder column for
                // whatever the returned operator builds.
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDF].[SortOrder] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDF].[SortOrder] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_Steps
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDF].[Steps] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDF].[Steps] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDF].[SysData] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDF].[SysData] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_TableDir_REF
        {
            get
            {
                // The column name is written exactly as TableDir_REF.
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDF].[TableDir_REF] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDF].[TableDir_REF] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_TimeStamp
        {
            get
            {
                // As with all columns here, only the part before the column name depends on the
                // query type. For type 2 the reference is
                // [TORLATIX.ValvaRia.Data.DataSet.SECUDF].[TimeStamp], otherwise
                // [TORLATIX.ValvaRia.Business.DataSet.SECUDF].[TimeStamp].
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDF].[TimeStamp] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDF].[TimeStamp] ";
                // Returning a new operator on every read means no operator instance is reused
                // between columns.
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDF_Visible
        {
            get
            {
                // Reading in a loop or twice in a row appends the reference once per read.
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDF].[Visible] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDF].[Visible] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator V_UDF_Source
        {
            get
            {
                // Unlike the other properties, whose UDF_ prefix is dropped from the column name,
                // this one writes the full V_UDF_Source as the column name.
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDF].[V_UDF_Source] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDF].[V_UDF_Source] ";
                // The caller continues the expression through this operator, which is bound to the
                // same builder.
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assignment is a no-op, like every setter in this class.
            set { }
        }
        #endregion
	}
}
