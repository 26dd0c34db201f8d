/*
 * Gives a QueryBuilder column names for one table as properties whose getters append SQL text. A
 * read adds the plain name under an INSERT and the "a."-qualified name for any other query type,
 * then returns a ComparisonOperator sharing the builder so the caller can go on.
 */
namespace TORLATIX.ValvaRia.Business
{
    public class QSMCPX
    {
        // Variables
        private QueryBuilder		m_queryBuilder;
	
	    // Constructor
        public QSMCPX (QueryBuilder qb)
	    {	
		    // The builder is shared, not owned; other objects may also append to its string
		    // between reads here.
		    m_queryBuilder = qb;
	    }			
		
		#region Criterions

		public ComparisonOperator SCX_CostPosition_FK	
		{	
			get
			{
				// No separator is written before the name. Example: non-INSERT with m_sqlString
				// ending in "WHERE " gives "WHERE a.SCX_CostPosition_FK".
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "SCX_CostPosition_FK";
				else
					m_queryBuilder.m_sqlString += "a.SCX_CostPosition_FK";

				return new ComparisonOperator(m_queryBuilder);
			}
			// The empty setter ignores assignments.
			set{}
		}

		public ComparisonOperator SCX_PK	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "SCX_PK";
				else
					m_queryBuilder.m_sqlString += "a.SCX_PK";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SCX_SingleMethod_FK	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "SCX_SingleMethod_FK";
				else
					m_queryBuilder.m_sqlString += "a.SCX_SingleMethod_FK";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SCX_SortOrder	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "SCX_SortOrder";
				else
					m_queryBuilder.m_sqlString += "a.SCX_SortOrder";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SCX_TimeStamp	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "SCX_TimeStamp";
				else
					m_queryBuilder.m_sqlString += "a.SCX_TimeStamp";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion
    }
}
