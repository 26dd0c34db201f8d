/*
 * Maps the QEQSPSX columns onto properties that each extend a shared QueryBuilder's SQL text by
 * one column name per read and return a fresh ComparisonOperator over the same builder for the
 * next step. The choice between the qualified and the bare name is made from the builder's query
 * type on each read, not at construction.
 */
namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// Klasse für Datenbankobjekt-Definition QEQSPSX
	/// </summary>
	public class QEQSPSX
	{
		private QueryBuilder m_queryBuilder;
		
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="qb">Referenz auf den QueryBuilder</param>
		public QEQSPSX(QueryBuilder qb)
		{
			// The null assignment is overwritten at once, and qb is not checked, so a null qb
			// shows up only as a NullReferenceException on the first property read.
			m_queryBuilder = null;
			m_queryBuilder = qb;
		}
		
		/// <summary>
		/// EPX_Active
		/// </summary>
		public ComparisonOperator EPX_Active
		{
			 get 
			 {
				 // Example: with m_queryType set to qtUPDATE the text gains " EPX_Active", and
				 // with any other value it gains " QEQSPSX.EPX_Active".
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " EPX_Active"; 
				 else m_queryBuilder.m_sqlString += " QEQSPSX.EPX_Active";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 // The setter ignores its value, so assigning to a column property neither changes the
			 // builder nor throws; only the getter has an effect.
			 set {}
		}
		
		/// <summary>
		/// EPX_ObjectType
		/// </summary>
		public ComparisonOperator EPX_ObjectType
		{
			 get 
			 {
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " EPX_ObjectType"; 
				 else m_queryBuilder.m_sqlString += " QEQSPSX.EPX_ObjectType";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}
		
		/// <summary>
		/// EPX_PK
		/// </summary>
		public ComparisonOperator EPX_PK
		{
			 get 
			 {
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " EPX_PK"; 
				 else m_queryBuilder.m_sqlString += " QEQSPSX.EPX_PK";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}
		
		/// <summary>
		/// EPX_Sensor_FK
		/// </summary>
		public ComparisonOperator EPX_Sensor_FK
		{
			 get 
			 {
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " EPX_Sensor_FK"; 
				 else m_queryBuilder.m_sqlString += " QEQSPSX.EPX_Sensor_FK";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}

		/// <summary>
		/// EPX_Standard_FK
		/// </summary>
		public ComparisonOperator EPX_Standard_FK
		{
			 get 
			 {
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " EPX_Standard_FK"; 
				 else m_queryBuilder.m_sqlString += " QEQSPSX.EPX_Standard_FK";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}
		
		/// <summary>
		/// EPX_TestType
		/// </summary>
		public ComparisonOperator EPX_TestType
		{
			 get 
			 {
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " EPX_TestType"; 
				 else m_queryBuilder.m_sqlString += " QEQSPSX.EPX_TestType";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}

		/// <summary>
		/// EPX_TimeStamp
		/// </summary>
		public ComparisonOperator EPX_TimeStamp
		{
			 get 
			 {
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " EPX_TimeStamp"; 
				 else m_queryBuilder.m_sqlString += " QEQSPSX.EPX_TimeStamp";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}
	}
}
