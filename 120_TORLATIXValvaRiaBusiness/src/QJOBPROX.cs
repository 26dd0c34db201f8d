/*
 * Appends job-property column names to a shared QueryBuilder's SQL text and returns a
 * ComparisonOperator bound to that same builder, so a caller can follow a column read with a
 * comparison. Each getter appends the JPPX_ name when the builder's m_queryType is 2 and the JJPX_
 * name for any other value.
 */
#region Using
 
     
#endregion
 
namespace TORLATIX.ValvaRia.Business
{
       public class QJOBPROX
	{
		/// <summary>
		/// The builder is shared, not owned: every getter writes into its m_sqlString, and a null
		/// builder makes each getter throw.
		/// </summary>
		private QueryBuilder m_queryBuilder;
		public QJOBPROX(QueryBuilder  qb) : base()
		{
			m_queryBuilder = null;
			m_queryBuilder = qb;
		}
		
		public ComparisonOperator JPPX_Job_FK
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "JPPX_Job_FK";
				else 
					m_queryBuilder.m_sqlString += "JJPX_Job_FK";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator JPPX_PK
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "JPPX_PK";
				else 
					m_queryBuilder.m_sqlString += "JJPX_PK";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator JPPX_Property_REF
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "JPPX_Property_REF";
				else 
					m_queryBuilder.m_sqlString += "JJPX_Property_REF";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator JPPX_TimeStamp
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "JPPX_TimeStamp";
				else 
					m_queryBuilder.m_sqlString += "JJPX_TimeStamp";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

	}
 
}
