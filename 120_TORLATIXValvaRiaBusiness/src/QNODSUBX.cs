/*
 * Exposes the OSX_/NODSUBX_ columns as properties whose getters write SQL: each read appends a
 * column name to the shared QueryBuilder's m_sqlString and returns a ComparisonOperator over that
 * same builder. A builder with m_queryType 2 gets the OSX_ spelling, and any other value gets the
 * NODSUBX_ spelling.
 */
#region Using
 
     
#endregion
 
namespace TORLATIX.ValvaRia.Business
{
       public class QNODSUBX
	{
		/// <summary>
		/// The builder is supplied by the caller, and none of the getters check it for null.
		/// </summary>
		private QueryBuilder m_queryBuilder;
		public QNODSUBX(QueryBuilder  qb) : base()
		{
			m_queryBuilder = null;
			m_queryBuilder = qb;
		}
		
		public ComparisonOperator OSX_Node_FK
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "OSX_Node_FK";
				else 
					m_queryBuilder.m_sqlString += "NODSUBX_Node_FK";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator OSX_PK
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "OSX_PK";
				else 
					m_queryBuilder.m_sqlString += "NODSUBX_PK";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator OSX_Subscription_FK
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "OSX_Subscription_FK";
				else 
					m_queryBuilder.m_sqlString += "NODSUBX_Subscription_FK";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator OSX_TimeStamp
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "OSX_TimeStamp";
				else 
					m_queryBuilder.m_sqlString += "NODSUBX_TimeStamp";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator OSX_User_REF
		{
			get 
			{
				// This is the last of the five columns; like the others, reading it on a type-2
				// builder appends "OSX_User_REF" directly after whatever text m_sqlString already
				// ends with.
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "OSX_User_REF";
				else 
					m_queryBuilder.m_sqlString += "NODSUBX_User_REF";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

	}
 
}
