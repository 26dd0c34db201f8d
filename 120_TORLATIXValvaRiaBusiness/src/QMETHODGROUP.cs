/*
 * Builds SQL text for method-group columns by appending to a shared query builder as properties
 * are read. Each getter adds one column name, qualified by the alias t, to the builder's
 * m_sqlString and returns a new ComparisonOperator over that same builder, so a comparison can be
 * chained after the column. Reading a property changes state: the order of reads fixes the order
 * of columns in the SQL, and reading one twice appends it twice. Setters are empty.
 */
namespace TORLATIX.ValvaRia.Business
{
	public class QMETHODGROUP
	{

		/// <summary>
		/// The only state; every getter writes into this builder's m_sqlString rather than keeping
		/// text of its own.
		/// </summary>
		QueryBuilder m_queryBuilder;

		/// <summary>
		/// qb is stored without a null check, so a null builder fails with a NullReferenceException
		/// on the first property read, not here.
		/// </summary>
		public QMETHODGROUP(QueryBuilder qb) { m_queryBuilder = qb; }

		public ComparisonOperator MG_CostType
		{
			get
			{
				// With m_queryType 2 the name is appended with no leading space; any other type
				// gets a separating space, e.g. "WHERE" becomes "WHERE t.method_group_cost_type".
				if(m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "t.method_group_cost_type"; else m_queryBuilder.m_sqlString += " t.method_group_cost_type"; return new ComparisonOperator(m_queryBuilder);
			}
			// Assigning does nothing; only reading appends SQL.
			set { }
		}

		public ComparisonOperator MG_Deleted
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "t.method_group_deleted_flag"; else m_queryBuilder.m_sqlString += " t.method_group_deleted_flag"; return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator MG_Key
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "t.method_group_key"; else m_queryBuilder.m_sqlString += " t.method_group_key"; return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator MG_Memo
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "t.method_group_memo"; else m_queryBuilder.m_sqlString += " t.method_group_memo"; return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator MG_PK
		{
			get
			{
				// Same pattern as the other getters; only the appended column name differs.
				if(m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "t.method_group_pk"; else m_queryBuilder.m_sqlString += " t.method_group_pk"; return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator MG_SortOrder
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "t.method_group_sort_order"; else m_queryBuilder.m_sqlString += " t.method_group_sort_order"; return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator MG_SysData
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "t.method_group_sys_data"; else m_queryBuilder.m_sqlString += " t.method_group_sys_data"; return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator MG_Text1 {
			get
			{
				if(m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "t.method_group_text1"; else m_queryBuilder.m_sqlString += " t.method_group_text1"; return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator MG_Text2
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "t.method_group_text2"; else m_queryBuilder.m_sqlString += " t.method_group_text2"; return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator MG_Text3
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "t.method_group_text3"; else m_queryBuilder.m_sqlString += " t.method_group_text3"; return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator MG_TimeStamp
		{
			get
			{
				if(m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "t.method_group_timestamp"; else m_queryBuilder.m_sqlString += " t.method_group_timestamp"; return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

		public ComparisonOperator MG_Type
		{
			get
			{
				// Like every getter, this hands back a fresh ComparisonOperator sharing
				// m_queryBuilder, so chained calls keep extending the same string.
				if(m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "t.method_group_type"; else m_queryBuilder.m_sqlString += " t.method_group_type"; return new ComparisonOperator(m_queryBuilder);
			}
			set { }
		}

	}
}
