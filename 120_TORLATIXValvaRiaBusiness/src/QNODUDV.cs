/*
 * Appends fixed names to a shared QueryBuilder's SQL string on each property read, bracketing them
 * only for QT_SELECT queries. Each getter returns a ComparisonOperator over the same builder so
 * the caller can chain a comparison. Reads are the only way to emit SQL here, because the setters
 * ignore their values.
 */
using TORLATIX.Core_VX;

namespace TORLATIX.ValvaRia.Business
{
	public class QNODUDV
	{
        #region initialization

		/// <summary>
		/// Held, not owned: the text written here accumulates in the caller's builder.
		/// </summary>
		private QueryBuilder m_queryBuilder = null;
		/// <summary>
		/// No null check; a null qb surfaces only when a property is first read.
		/// </summary>
		public QNODUDV( QueryBuilder qb )
		{
			m_queryBuilder = qb;
		}		

        #endregion

        #region columns
        public ComparisonOperator UDV_Deleted
		{
			get
			{
                // Under QT_SELECT this appends "[UDV_Deleted]", otherwise "UDV_Deleted"; reading
                // it again appends it again.
                if (m_queryBuilder.m_queryType == QueryType.QT_SELECT)
            		m_queryBuilder.m_sqlString += "[UDV_Deleted]";
		        else 
			        m_queryBuilder.m_sqlString += "UDV_Deleted";
				// The new operator shares the builder, so the comparison the caller adds lands
				// directly after this name.
				return new ComparisonOperator(m_queryBuilder);
			}
			set { ; }
		}    

		public ComparisonOperator UDV_Field_FK
		{
			get
			{
                if (m_queryBuilder.m_queryType == QueryType.QT_SELECT)
					m_queryBuilder.m_sqlString += "[UDV_Field_FK]";
				else 
					m_queryBuilder.m_sqlString += "UDV_Field_FK";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { ; }
		}    

		public ComparisonOperator UDV_PK
		{
			get
			{
                if (m_queryBuilder.m_queryType == QueryType.QT_SELECT)
					m_queryBuilder.m_sqlString += "[UDV_PK]";
				else 
					m_queryBuilder.m_sqlString += "UDV_PK";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { ; }
		}    

		public ComparisonOperator UDV_Record_REF
		{
			get
			{
                if (m_queryBuilder.m_queryType == QueryType.QT_SELECT)
					m_queryBuilder.m_sqlString += "[UDV_Record_REF]";
				else 
					m_queryBuilder.m_sqlString += "UDV_Record_REF";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { ; }
		}    

		public ComparisonOperator UDV_SysData
		{
			get
			{
                if (m_queryBuilder.m_queryType == QueryType.QT_SELECT)
					m_queryBuilder.m_sqlString += "[UDV_SysData]";
				else 
					m_queryBuilder.m_sqlString += "UDV_SysData";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { ; }
		}    

		public ComparisonOperator UDV_TimeStamp
		{
			get
			{
                if (m_queryBuilder.m_queryType == QueryType.QT_SELECT)
					m_queryBuilder.m_sqlString += "[UDV_TimeStamp]";
				else 
					m_queryBuilder.m_sqlString += "UDV_TimeStamp";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { ; }
		}    

		public ComparisonOperator UDV_Value
		{
			get
			{
                // Same two-branch rule as the other properties; keep the bracketed and bare
                // literals identical apart from the brackets.
                if (m_queryBuilder.m_queryType == QueryType.QT_SELECT)
					m_queryBuilder.m_sqlString += "[UDV_Value]";
				else 
					m_queryBuilder.m_sqlString += "UDV_Value";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { ; }
		}    
        #endregion
	};
}
