/*
 * Exposes the BC_ columns as properties whose getters write SQL text into a shared QueryBuilder
 * rather than returning stored data. Each getter reads a column expression kept on the builder,
 * appends it to the builder's m_sqlString, and returns a new ComparisonOperator built from that
 * same builder so the caller can keep chaining. When the builder's m_queryType is 2, the
 * expression is followed by " as " and an alias taken from DataElementBaseCodes; any other value
 * appends the bare expression. Every read changes the builder, so the order in which properties
 * are read is the order of the text, and the setters ignore their value.
 */
using System.Runtime.CompilerServices;

namespace TORLATIX.ValvaRia.Business
{
	public class QBASECODE
	{
		/// <summary>
		/// Every ComparisonOperator this class returns is built from this field, and all appends
		/// land in its m_sqlString, so a QBASECODE must be paired with the builder whose query it
		/// is extending.
		/// </summary>
		private QueryBuilder m_queryBuilder;

		/// <summary>
		/// Stores the builder without checking it, so a null builder only fails when a getter first
		/// reads m_queryType and throws NullReferenceException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public QBASECODE(QueryBuilder qb)
		{
			m_queryBuilder = qb;
		}

		/// <summary>
		/// Every BC_ property below has this same shape and differs only in which builder member
		/// and which DataElementBaseCodes alias it reads.
		/// </summary>
		public ComparisonOperator BC_AltCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The mode is read on every access, not at construction, so changing m_queryType
				// on the builder between reads switches later columns between aliased and bare
				// output.
				if (m_queryBuilder.m_queryType == 2)
				{
					// Appends without adding a comma or space: with m_sqlString "SELECT ",
					// BC_AltCode "x" and alias "y", the string becomes "SELECT x as y", and a
					// second read straight after would run on directly as "SELECT x as yx as y".
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_AltCode + " as " + DataElementBaseCodes.Fields_BC_AltCode;
				}
				else
				{
					// Any mode other than 2, including 0 or a negative value, gets the bare
					// expression with no alias.
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_AltCode;
				}
				// Each read builds a new ComparisonOperator from the builder field, so reading the
				// same property twice appends the column twice and yields two operators.
				return new ComparisonOperator(m_queryBuilder);
			}
			// The setter discards its value, so assigning to any of these properties neither
			// changes the builder nor appends text.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ComparisonOperator BC_AutoPicture
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_AutoPicture + " as " + DataElementBaseCodes.Fields_BC_AutoPicture;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_AutoPicture;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ComparisonOperator BC_Catalog_FK
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Columns ending in _FK are handled exactly like the others, and nothing here adds
				// a join.
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_Catalog_FK + " as " + DataElementBaseCodes.Fields_BC_Catalog_FK;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_Catalog_FK;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ComparisonOperator BC_ChildCaption
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_ChildCaption + " as " + DataElementBaseCodes.Fields_BC_ChildCaption;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_ChildCaption;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ComparisonOperator BC_Class_FK
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_Class_FK + " as " + DataElementBaseCodes.Fields_BC_Class_FK;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_Class_FK;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ComparisonOperator BC_CloseCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_CloseCode + " as " + DataElementBaseCodes.Fields_BC_CloseCode;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_CloseCode;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// BC_Code works like BC_AltCode, so reading it only to inspect the returned operator still
		/// writes its column into the query.
		/// </summary>
		public ComparisonOperator BC_Code
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_Code + " as " + DataElementBaseCodes.Fields_BC_Code;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_Code;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ComparisonOperator BC_CodeClass
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_CodeClass + " as " + DataElementBaseCodes.Fields_BC_CodeClass;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_CodeClass;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ComparisonOperator BC_Construction
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_Construction + " as " + DataElementBaseCodes.Fields_BC_Construction;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_Construction;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// The getter writes only the column text and adds no condition on its own; any condition
		/// has to be added through the returned operator.
		/// </summary>
		public ComparisonOperator BC_Deleted
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_Deleted + " as " + DataElementBaseCodes.Fields_BC_Deleted;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_Deleted;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ComparisonOperator BC_Follower
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_Follower + " as " + DataElementBaseCodes.Fields_BC_Follower;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_Follower;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ComparisonOperator BC_IsVirtual
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_IsVirtual + " as " + DataElementBaseCodes.Fields_BC_IsVirtual;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_IsVirtual;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ComparisonOperator BC_Item
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_Item + " as " + DataElementBaseCodes.Fields_BC_Item;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_Item;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// The appended text is whatever string the builder holds in BC_Level. If that member is
		/// null, string concatenation treats it as empty, so in mode 2 only " as " and the alias
		/// would be added.
		/// </summary>
		public ComparisonOperator BC_Level
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_Level + " as " + DataElementBaseCodes.Fields_BC_Level;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_Level;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ComparisonOperator BC_ObsText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_ObsText + " as " + DataElementBaseCodes.Fields_BC_ObsText;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_ObsText;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ComparisonOperator BC_ObsText2
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_ObsText2 + " as " + DataElementBaseCodes.Fields_BC_ObsText2;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_ObsText2;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ComparisonOperator BC_Ordinal
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_Ordinal + " as " + DataElementBaseCodes.Fields_BC_Ordinal;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_Ordinal;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// The alias comes from a member read through the DataElementBaseCodes type itself, so
		/// every builder gets the same alias name for this column.
		/// </summary>
		public ComparisonOperator BC_PK
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_PK + " as " + DataElementBaseCodes.Fields_BC_PK;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_PK;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ComparisonOperator BC_Remarks
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_Remarks + " as " + DataElementBaseCodes.Fields_BC_Remarks;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_Remarks;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// BC_SortOrder only names the column and adds no ORDER BY clause or sort direction.
		/// </summary>
		public ComparisonOperator BC_SortOrder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_SortOrder + " as " + DataElementBaseCodes.Fields_BC_SortOrder;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_SortOrder;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public ComparisonOperator BC_SysData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_SysData + " as " + DataElementBaseCodes.Fields_BC_SysData;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_SysData;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// BC_TimeStamp is appended as plain text like any other column, with no value conversion
		/// or formatting here.
		/// </summary>
		public ComparisonOperator BC_TimeStamp
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_TimeStamp + " as " + DataElementBaseCodes.Fields_BC_TimeStamp;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_TimeStamp;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// NoInlining keeps every accessor a distinct call in stack traces and profilers, and it
		/// does not change what gets appended.
		/// </summary>
		public ComparisonOperator BC_Translation_ID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_Translation_ID + " as " + DataElementBaseCodes.Fields_BC_Translation_ID;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_Translation_ID;
				}
				return new ComparisonOperator(m_queryBuilder);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// This is the last BC_ accessor. A new column would need its own builder member and
		/// DataElementBaseCodes alias, used in both branches the same way.
		/// </summary>
		public ComparisonOperator BC_TypeFlags
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (m_queryBuilder.m_queryType == 2)
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_TypeFlags + " as " + DataElementBaseCodes.Fields_BC_TypeFlags;
				}
				else
				{
					m_queryBuilder.m_sqlString += m_queryBuilder.BC_TypeFlags;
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
