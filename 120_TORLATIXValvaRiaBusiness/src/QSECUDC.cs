/*
 * Exposes the columns of SECUDC to a shared QueryBuilder. Reading any property appends a bracketed
 * table-and-column reference, followed by a space, to the builder's m_sqlString, then returns a
 * new ComparisonOperator built on that same builder, so the caller continues the expression from
 * there. The table prefix is chosen on each read from the builder's m_queryType, so the type has
 * to be set before columns are read. All query state lives in the builder; this class only holds a
 * reference to it, and its setters discard whatever is assigned.
 */
using TORLATIX.ValvaRia.Business.DataSet;

namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// Query SECUDC tabulky
	/// </summary>
	public class QSECUDC
	{		
		/// <summary>
		/// Query type value that selects the TORLATIX.ValvaRia.Data.DataSet prefix; every other
		/// value of m_queryType gets the Business prefix.
		/// </summary>
		private const int QUERYCTYPE_CE = 2;

		// Vlastni query builder
		private QueryBuilder m_queryBuilder;
        #region constructor

        /// <summary>
        /// Keeps the caller's builder itself, so text appended through these properties shows up in
        /// that builder. qb is not checked; with null, every getter throws NullReferenceException
        /// when it reads m_queryType.
        /// </summary>
        public QSECUDC(QueryBuilder qb)
		{
			this.m_queryBuilder = null;
			this.m_queryBuilder = qb;
		}

        #endregion constructor

        #region properties

        public ComparisonOperator UDC_Deleted
        {
            get
            {
                // Reading the getter is the action. Each read appends once, so reading it twice,
                // including from a debugger watch, adds the column twice. With m_queryType 1, text
                // T becomes T[TORLATIX.ValvaRia.Business.DataSet.SECUDC].[Deleted] plus a trailing
                // space.
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDC].[Deleted] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDC].[Deleted] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assignments are accepted and ignored; the property is only used for its getter.
            set { }
        }
        /// <summary>
        /// Popis číselníku
        /// </summary>
        public ComparisonOperator UDC_Description
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDC].[Description] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDC].[Description] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        /// <summary>
        /// Unikatni identifikator SECUDC
        /// </summary>
        public ComparisonOperator UDC_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDC].[PK] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDC].[PK] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDC_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDC].[SortOrder] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDC].[SortOrder] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDC_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDC].[SysData] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDC].[SysData] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator UDC_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDC].[TimeStamp] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDC].[TimeStamp] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        public ComparisonOperator V_UDC_Source
        {
            get
            {
                if (m_queryBuilder.m_queryType == QUERYCTYPE_CE) m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Data.DataSet.SECUDC].[V_UDC_Source] "; else
                    m_queryBuilder.m_sqlString += "[TORLATIX.ValvaRia.Business.DataSet.SECUDC].[V_UDC_Source] ";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
        #endregion
	}
}
