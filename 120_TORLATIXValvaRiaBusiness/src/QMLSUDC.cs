/*
 * Lets callers name the columns of one table and have each name written into the SQL text of a
 * shared QueryBuilder. Reading a property appends the column name to the builder's m_sqlString,
 * bare when m_queryType is INSERT and with the prefix "a." for any other query type. It then
 * returns a new ComparisonOperator on the same builder so the expression can go on. Because each
 * instance writes into the builder's one string, the order of property reads is the order of the
 * SQL text.
 */
namespace TORLATIX.ValvaRia.Business
{
    public class QMLSUDC
    {
        // Variables
        private QueryBuilder		m_queryBuilder;
	
	    // Constructor
        public QMLSUDC (QueryBuilder qb)
	    {	
		    // Nothing is appended here, so creating the object leaves the SQL unchanged; a null
		    // builder is not checked and fails only at the first property read.
		    m_queryBuilder = qb;
	    }			
		
		#region Criterions

		public ComparisonOperator UDC_Deleted	
		{	
			get
			{
				// Each read of this getter appends once, so reading it twice, even from a debugger
				// watch, writes the name twice. Example: with m_sqlString ending in "WHERE " and a
				// non-INSERT type, it then ends in "WHERE a.UDC_Deleted".
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "UDC_Deleted";
				else
					m_queryBuilder.m_sqlString += "a.UDC_Deleted";

				return new ComparisonOperator(m_queryBuilder);
			}
			// Assigning to the property compiles but does nothing; only reading builds SQL.
			set{}
		}

		public ComparisonOperator UDC_Description	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "UDC_Description";
				else
					m_queryBuilder.m_sqlString += "a.UDC_Description";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator UDC_IsSystem	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "UDC_IsSystem";
				else
					m_queryBuilder.m_sqlString += "a.UDC_IsSystem";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator UDC_PK	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "UDC_PK";
				else
					m_queryBuilder.m_sqlString += "a.UDC_PK";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator UDC_SortOrder	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "UDC_SortOrder";
				else
					m_queryBuilder.m_sqlString += "a.UDC_SortOrder";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator UDC_SysData	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "UDC_SysData";
				else
					m_queryBuilder.m_sqlString += "a.UDC_SysData";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator UDC_TimeStamp	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "UDC_TimeStamp";
				else
					m_queryBuilder.m_sqlString += "a.UDC_TimeStamp";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion
    }
}
