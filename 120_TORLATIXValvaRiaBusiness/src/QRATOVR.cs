/*
 * Exposes RAV_ columns as getters that write SQL text into a shared QueryBuilder and return a
 * ComparisonOperator on that builder for chaining. Each read appends to m_sqlString, so read order
 * is text order and repeated reads repeat columns. When m_queryType is 2, a getter appends the
 * builder's RA_ member plus " as " and a DataElementRelationVersions.Fields_RA_ alias; otherwise
 * it appends the builder's RAV_ member. The setters do nothing.
 */
using System.Runtime.CompilerServices;

namespace TORLATIX.ValvaRia.Business
{
	public class QRATOVR
	{
		/// <summary>
		/// Every append and every returned operator goes through this one builder.
		/// </summary>
		private QueryBuilder m_queryBuilder;

		/// <summary>
		/// There is no null check, so a null builder fails on the first getter.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public QRATOVR(QueryBuilder qb)
		{
			m_queryBuilder = qb;
		}

		/// <summary>
		/// All RAV_ getters share this shape, and the property name matches the appended member
		/// only in the branch for modes other than 2.
		/// </summary>
		public ComparisonOperator RAV_Catalog_FK
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The mode is checked on every read, so changing it between reads changes which
				// member later reads append.
				if (m_queryBuilder.m_queryType == 2)
				{
					// Mode 2 reads RA_Catalog_FK, not RAV_Catalog_FK: with RA_Catalog_FK "p" and
					// alias "q", the text gains "p as q", and the RAV_ member is not used on this
					// path.
					m_queryBuilder.m_sqlString += m_queryBuilder.RA_Catalog_FK + " as " + DataElementRelationVersions.Fields_RA_Catalog_FK;
				}
				else
				{
					// Outside mode 2 the RAV_ member is appended bare, with no separator and no
					// alias.
					m_queryBuilder.m_sqlString += m_queryBuilder.RAV_Catalog_FK;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			// Assignments are ignored and leave the builder untouched.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ComparisonOperator RAV_Deleted
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.RA_Deleted + " as " + DataElementRelationVersions.Fields_RA_Deleted;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.RAV_Deleted;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ComparisonOperator RAV_Description
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.RA_Description + " as " + DataElementRelationVersions.Fields_RA_Description;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.RAV_Description;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ComparisonOperator RAV_Formula
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.RA_Formula + " as " + DataElementRelationVersions.Fields_RA_Formula;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.RAV_Formula;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// RAV_PK follows the same split: RA_PK with the Fields_RA_PK alias in mode 2, and RAV_PK
		/// otherwise.
		/// </summary>
		public ComparisonOperator RAV_PK
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.RA_PK + " as " + DataElementRelationVersions.Fields_RA_PK;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.RAV_PK;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ComparisonOperator RAV_Reference_ID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.RA_Reference_ID + " as " + DataElementRelationVersions.Fields_RA_Reference_ID;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.RAV_Reference_ID;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ComparisonOperator RAV_SortOrder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.RA_SortOrder + " as " + DataElementRelationVersions.Fields_RA_SortOrder;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.RAV_SortOrder;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// A null builder member adds nothing, since concatenating null yields an empty string, so
		/// in mode 2 only " as " and the alias would appear.
		/// </summary>
		public ComparisonOperator RAV_SysData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.RA_SysData + " as " + DataElementRelationVersions.Fields_RA_SysData;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.RAV_SysData;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ComparisonOperator RAV_Target_ID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.RA_Target_ID + " as " + DataElementRelationVersions.Fields_RA_Target_ID;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.RAV_Target_ID;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ComparisonOperator RAV_TargetType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.RA_TargetType + " as " + DataElementRelationVersions.Fields_RA_TargetType;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.RAV_TargetType;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// This is the last getter. Adding a column means adding both an RA_ and an RAV_ member on
		/// the builder, plus an alias in DataElementRelationVersions, one for each branch.
		/// </summary>
		public ComparisonOperator RAV_TimeStamp
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.RA_TimeStamp + " as " + DataElementRelationVersions.Fields_RA_TimeStamp;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.RAV_TimeStamp;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
	}
}
