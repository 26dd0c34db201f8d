/*
 * Maps the columns of one table to properties that extend the SQL string held by a QueryBuilder.
 * Each getter checks the builder's query type, appends the plain column name for INSERT or the
 * "a."-qualified name otherwise, and returns a fresh ComparisonOperator bound to the same builder.
 * The instance keeps no state beyond the builder reference, so one object can name several columns
 * in turn.
 */
namespace TORLATIX.ValvaRia.Business
{
    public class QOPFUNC
    {
        // Variables
        private QueryBuilder		m_queryBuilder;
	
	    // Constructor
        public QOPFUNC (QueryBuilder qb)
	    {	
		    // Stored only here; every property reads m_queryType and writes m_sqlString through
		    // this reference.
		    m_queryBuilder = qb;
	    }			
		
		#region Criterions

		public ComparisonOperator F_Deleted	
		{	
			get
			{
				// The text appended is "F_deleted" with a lower-case d, as spelled here, not the
				// casing of the property name.
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "F_deleted";
				else
					m_queryBuilder.m_sqlString += "a.F_deleted";

				// A new operator is made on every read. It shares the builder, so its calls keep
				// adding to the same string.
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator F_Function	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "F_Function";
				else
					m_queryBuilder.m_sqlString += "a.F_Function";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator F_PK	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "F_PK";
				else
					m_queryBuilder.m_sqlString += "a.F_PK";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator F_SortOrder	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "F_SortOrder";
				else
					m_queryBuilder.m_sqlString += "a.F_SortOrder";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator F_SysData	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "F_SysData";
				else
					m_queryBuilder.m_sqlString += "a.F_SysData";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator F_TimeStamp	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "F_TimeStamp";
				else
					m_queryBuilder.m_sqlString += "a.F_TimeStamp";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator F_TypeFlag	
		{	
			get
			{
				// INSERT example: if m_sqlString ends in "(F_PK, " it becomes "(F_PK, F_TypeFlag".
				// No comma or space is added before the name, so any separator must already be at
				// the end of the string.
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "F_TypeFlag";
				else
					m_queryBuilder.m_sqlString += "a.F_TypeFlag";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// Follows the same INSERT/alias rule as the other columns, even though its name does not
		/// begin with the F_ prefix.
		/// </summary>
		public ComparisonOperator V_F_Marked	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "V_F_Marked";
				else
					m_queryBuilder.m_sqlString += "a.V_F_Marked";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion
    }
}
