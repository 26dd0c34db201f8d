/*
 * Builds column references into a SQL string held by a shared QueryBuilder. Each property getter
 * appends one column name to the builder's m_sqlString, prefixed with the alias "r." when the
 * builder's m_queryType is 2. It then returns a new ComparisonOperator over the same builder, so a
 * condition can go on from that column. Reading a property changes the builder, so the column must
 * be read before whatever follows it, and reading a property twice appends its name twice.
 */
namespace TORLATIX.ValvaRia.Business
{
	public class QRATPARAM
	{
		/// <summary>
		/// Passed on to every ComparisonOperator this class returns, so all of them share this
		/// builder's state.
		/// </summary>
		private QueryBuilder m_queryBuilder;
		public QRATPARAM(QueryBuilder qb)
		{
			m_queryBuilder = null;
			m_queryBuilder = qb;
		}
		/// <summary>
		/// Maps to the column Catalog_FK, without the RAP_ prefix of the property name.
		/// </summary>
		public ComparisonOperator RAP_Catalog_FK
		{
			get
			{
				// Query type 2 qualifies the column with "r."; any other value emits the bare
				// name, giving "r.Catalog_FK" or "Catalog_FK".
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += "r.Catalog_FK";
				}
				else
				{
					m_queryBuilder.m_sqlString += "Catalog_FK";
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			// Setters are empty, so assigning to any of these properties has no effect; only the
			// getter's side effect matters.
			set
			{
			}
		}
		public ComparisonOperator RAP_Deleted
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += "r.Deleted";
				}
				else
				{
					m_queryBuilder.m_sqlString += "Deleted";
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}
		public ComparisonOperator RAP_Description
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += "r.Description";
				}
				else
				{
					m_queryBuilder.m_sqlString += "Description";
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}
		public ComparisonOperator RAP_Formula
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += "r.Formula";
				}
				else
				{
					m_queryBuilder.m_sqlString += "Formula";
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}
		/// <summary>
		/// Unlike most properties here, the column name keeps the RAP_ prefix, as do RAP_Name and
		/// RAP_PK.
		/// </summary>
		public ComparisonOperator RAP_Key
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += "r.RAP_Key";
				}
				else
				{
					m_queryBuilder.m_sqlString += "RAP_Key";
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}
		public ComparisonOperator RAP_Name
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += "r.RAP_Name";
				}
				else
				{
					m_queryBuilder.m_sqlString += "RAP_Name";
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}
		public ComparisonOperator RAP_PK
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += "r.RAP_PK";
				}
				else
				{
					m_queryBuilder.m_sqlString += "RAP_PK";
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}
		public ComparisonOperator RAP_Reference_ID
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += "r.Reference_ID";
				}
				else
				{
					m_queryBuilder.m_sqlString += "Reference_ID";
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}
		public ComparisonOperator RAP_SortOrder
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += "r.SortOrder";
				}
				else
				{
					m_queryBuilder.m_sqlString += "SortOrder";
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}
		public ComparisonOperator RAP_SysData
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += "r.SysData";
				}
				else
				{
					m_queryBuilder.m_sqlString += "SysData";
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}
		/// <summary>
		/// Emits "r.TimeStamp" or "TimeStamp"; like every column here, the name is appended
		/// unquoted.
		/// </summary>
		public ComparisonOperator RAP_TimeStamp
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += "r.TimeStamp";
				}
				else
				{
					m_queryBuilder.m_sqlString += "TimeStamp";
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{
			}
		}
	}
}
