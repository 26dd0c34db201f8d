/*
 * Describes QSMDGX for the query builder: each column property, when read, appends that column's
 * name to the shared QueryBuilder's m_sqlString and returns a ComparisonOperator over the same
 * builder so the caller can continue the expression. The class holds no state besides the builder
 * reference and no column values. Its properties return only operator objects, and assigning to
 * one does nothing. For qtUPDATE queries the name is written bare, and for all others it is
 * qualified as QSMDGX.column.
 */
namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// Klasse für Datenbankobjekt-Definition QSMDGX
	/// </summary>
	public class QSMDGX
	{
		/// <summary>
		/// Every getter dereferences this field without a null check, so an instance can only be
		/// used if it was constructed with a non-null builder.
		/// </summary>
		private QueryBuilder m_queryBuilder;
		
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="qb">Referenz auf den QueryBuilder</param>
		public QSMDGX(QueryBuilder qb)
		{
			m_queryBuilder = null;
			m_queryBuilder = qb;
		}
		
		/// <summary>
		/// SDX_BaseCode_REF
		/// </summary>
		public ComparisonOperator SDX_BaseCode_REF
		{
			 get 
			 {
				 // Trace: with m_sqlString ending in "WHERE" and a non-UPDATE type, reading
				 // SDX_BaseCode_REF makes it end in "WHERE QSMDGX.SDX_BaseCode_REF"; the leading
				 // space supplies the separator.
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " SDX_BaseCode_REF"; 
				 else m_queryBuilder.m_sqlString += " QSMDGX.SDX_BaseCode_REF";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}
		
		/// <summary>
		/// SDX_Catalog_REF
		/// </summary>
		public ComparisonOperator SDX_Catalog_REF
		{
			 get 
			 {
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " SDX_Catalog_REF"; 
				 else m_queryBuilder.m_sqlString += " QSMDGX.SDX_Catalog_REF";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}
		
		/// <summary>
		/// SDX_CharExt_REF
		/// </summary>
		public ComparisonOperator SDX_CharExt_REF
		{
			 get 
			 {
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " SDX_CharExt_REF"; 
				 else m_queryBuilder.m_sqlString += " QSMDGX.SDX_CharExt_REF";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}
		
		/// <summary>
		/// SDX_DefectGroup
		/// </summary>
		public ComparisonOperator SDX_DefectGroup
		{
			 get 
			 {
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " SDX_DefectGroup"; 
				 else m_queryBuilder.m_sqlString += " QSMDGX.SDX_DefectGroup";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}
		
		/// <summary>
		/// SDX_PK
		/// </summary>
		public ComparisonOperator SDX_PK
		{
			 get 
			 {
				 // In an UPDATE the same kind of read appends only " SDX_PK", without the QSMDGX
				 // prefix.
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " SDX_PK"; 
				 else m_queryBuilder.m_sqlString += " QSMDGX.SDX_PK";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}
		
		/// <summary>
		/// SDX_SingleMethod_FK
		/// </summary>
		public ComparisonOperator SDX_SingleMethod_FK
		{
			 get 
			 {
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " SDX_SingleMethod_FK"; 
				 else m_queryBuilder.m_sqlString += " QSMDGX.SDX_SingleMethod_FK";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}
		
		/// <summary>
		/// SDX_SortOrder
		/// </summary>
		public ComparisonOperator SDX_SortOrder
		{
			 get 
			 {
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " SDX_SortOrder"; 
				 else m_queryBuilder.m_sqlString += " QSMDGX.SDX_SortOrder";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}
		
		/// <summary>
		/// SDX_SysData
		/// </summary>
		public ComparisonOperator SDX_SysData
		{
			 get 
			 {
				 // Reading SDX_SortOrder and then SDX_SysData with nothing in between concatenates
				 // both names, because this getter adds nothing beyond the space and the name.
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " SDX_SysData"; 
				 else m_queryBuilder.m_sqlString += " QSMDGX.SDX_SysData";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 set {}
		}
		
		/// <summary>
		/// SDX_TimeStamp
		/// </summary>
		public ComparisonOperator SDX_TimeStamp
		{
			 get 
			 {
				 if (m_queryBuilder.m_queryType == QueryType.qtUPDATE) 
					 m_queryBuilder.m_sqlString += " SDX_TimeStamp"; 
				 else m_queryBuilder.m_sqlString += " QSMDGX.SDX_TimeStamp";
				 return new ComparisonOperator(m_queryBuilder);
			 }
			 // Assigning to SDX_TimeStamp compiles but the value is discarded, just as with every
			 // other setter in the class.
			 set {}
		}
	}
}
