/*
 * Provides one property per QOBJFUNC column, each acting as a step in building a query string:
 * reading it appends the column name to the shared QueryBuilder's m_sqlString and returns a new
 * ComparisonOperator tied to that builder. Because the effect is a side effect of the getter,
 * properties are written into the text in the order they are read. Every read adds text, including
 * one made only to inspect a value.
 */
namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// Klasse für Datenbankobjekt-Definition QOBJFUNC
	/// </summary>
	public class QOBJFUNC
	{
		/// <summary>
		/// Set once by the constructor and read by every getter; all instances built over the same
		/// builder write into the same string.
		/// </summary>
		private QueryBuilder m_queryBuilder;
		
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="qb">Referenz auf den QueryBuilder</param>
		public QOBJFUNC(QueryBuilder qb)
		{
			m_queryBuilder = null;
			m_queryBuilder = qb;
		}
		
		/// <summary>
		/// F_Deleted
		/// </summary>
		public ComparisonOperator F_Deleted
		{
			 get 
			 {
				 // Only qtUPDATE is tested, so every other query type, whatever it is, gets the
				 // table-qualified form.
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " F_Deleted"; 
				 else m_queryBuilder.m_sqlString += " QOBJFUNC.F_Deleted";
				 // A new ComparisonOperator is created on each read and is given the same builder
				 // reference, so it works on the same builder state as this getter.
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}

		/// <summary>
		/// F_Function
		/// </summary>
		public ComparisonOperator F_Function
		{
			 get 
			 {
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " F_Function"; 
				 else m_queryBuilder.m_sqlString += " QOBJFUNC.F_Function";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}
		
		/// <summary>
		/// F_PK
		/// </summary>
		public ComparisonOperator F_PK
		{
			 get 
			 {
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " F_PK"; 
				 else m_queryBuilder.m_sqlString += " QOBJFUNC.F_PK";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}

		/// <summary>
		/// F_SortOrder
		/// </summary>
		public ComparisonOperator F_SortOrder
		{
			 get 
			 {
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " F_SortOrder"; 
				 else m_queryBuilder.m_sqlString += " QOBJFUNC.F_SortOrder";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}
		
		/// <summary>
		/// F_SysData
		/// </summary>
		public ComparisonOperator F_SysData
		{
			 get 
			 {
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " F_SysData"; 
				 else m_queryBuilder.m_sqlString += " QOBJFUNC.F_SysData";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}

		/// <summary>
		/// F_TimeStamp
		/// </summary>
		public ComparisonOperator F_TimeStamp
		{
			 get 
			 {
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " F_TimeStamp"; 
				 else m_queryBuilder.m_sqlString += " QOBJFUNC.F_TimeStamp";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}		
		
		/// <summary>
		/// F_TypeFlag
		/// </summary>
		public ComparisonOperator F_TypeFlag
		{
			 get 
			 {
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " F_TypeFlag"; 
				 else m_queryBuilder.m_sqlString += " QOBJFUNC.F_TypeFlag";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}

		/// <summary>
		/// V_F_Marked
		/// </summary>
		public ComparisonOperator V_F_Marked
		{
			 get 
			 {
				 // V_F_Marked follows the same pattern: outside an UPDATE it appends "
				 // QOBJFUNC.V_F_Marked", and inside one it appends " V_F_Marked".
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " V_F_Marked"; 
				 else m_queryBuilder.m_sqlString += " QOBJFUNC.V_F_Marked";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}
	}
}
