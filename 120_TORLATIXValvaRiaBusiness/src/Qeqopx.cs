/*
 * Exposes the QEQOPX columns as properties whose getters write a column name into a shared
 * QueryBuilder's SQL string and return a ComparisonOperator bound to that same builder, so the
 * caller continues the expression on the returned object. The builder's query type decides the
 * form of the name. For qtUPDATE the bare column name is appended, and for any other type the name
 * is prefixed with QEQOPX and a dot.
 */
namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// Klasse für Datenbankobjekt-Definition QEQOPX
	/// </summary>
	public class QEQOPX
	{
		/// <summary>
		/// Shared, not owned: every getter appends to this builder, so the text lands in whatever
		/// query the builder is currently assembling.
		/// </summary>
		private QueryBuilder m_queryBuilder;
		
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="qb">Referenz auf den QueryBuilder</param>
		public QEQOPX(QueryBuilder qb)
		{
			m_queryBuilder = null;
			m_queryBuilder = qb;
		}
		
		/// <summary>
		/// EOX_Equipment_FK
		/// </summary>
		public ComparisonOperator EOX_Equipment_FK
		{
			 get 
			 {
				 // Each read appends once, so reading EOX_Equipment_FK twice puts the column in
				 // the text twice; the leading space keeps it apart from the previous token.
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " EOX_Equipment_FK"; 
				 else m_queryBuilder.m_sqlString += " QEQOPX.EOX_Equipment_FK";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}
		
		/// <summary>
		/// EOX_Operator_FK
		/// </summary>
		public ComparisonOperator EOX_Operator_FK
		{
			 get 
			 {
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " EOX_Operator_FK"; 
				 else m_queryBuilder.m_sqlString += " QEQOPX.EOX_Operator_FK";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}
		
		/// <summary>
		/// EOX_PK
		/// </summary>
		public ComparisonOperator EOX_PK
		{
			 get 
			 {
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " EOX_PK"; 
				 else m_queryBuilder.m_sqlString += " QEQOPX.EOX_PK";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}
		
		/// <summary>
		/// EOX_TimeStamp
		/// </summary>
		public ComparisonOperator EOX_TimeStamp
		{
			 get 
			 {
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " EOX_TimeStamp"; 
				 else m_queryBuilder.m_sqlString += " QEQOPX.EOX_TimeStamp";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}
		
		/// <summary>
		/// EOX_Type
		/// </summary>
		public ComparisonOperator EOX_Type
		{
			 get 
			 {
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " EOX_Type"; 
				 else m_queryBuilder.m_sqlString += " QEQOPX.EOX_Type";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}
	}
}
