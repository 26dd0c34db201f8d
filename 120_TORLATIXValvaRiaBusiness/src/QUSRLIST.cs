/*
 * Supplies column references for the LIST table to a shared QueryBuilder by appending text to it
 * when a property is read. Each getter appends one double-quoted column name to the builder's
 * m_sqlString and returns a new ComparisonOperator bound to the same builder, so a caller can
 * chain a comparison onto it. When the builder's m_queryType is QUTYPSELECT the name gets the LT.
 * alias prefix, and for any other query type it is written bare. The SQL text grows in the order
 * the properties are read.
 */
namespace TORLATIX.ValvaRia.Business
{
	//* ****************************************************************************************;
	//*                                                                                         ;
	//* LIST DB-Table (Universal Access)                                                        ;
	//* Queries which use the table LIST                                                        ;
	//*                                                                                         ;
	//* ****************************************************************************************;


	using System.Drawing;

	/// <summary>
	/// Holds no state of its own apart from the builder reference, so every read changes only that
	/// builder.
	/// </summary>
	public class QUSRLIST
	{
		//* References * 
		private QueryBuilder m_queryBuilder;

		/// <summary>
		/// Stores qb without a null check, so a null builder causes a NullReferenceException at the
		/// first property read, not here.
		/// </summary>
		public QUSRLIST(QueryBuilder qb)
		{
			this.m_queryBuilder = null;
			this.m_queryBuilder = qb;
		}

		public ComparisonOperator LIST_BasedOn_REF
		{
			get
			{
				// The query type is checked at each read rather than at construction, so changing
				// m_queryType on the builder between reads changes the prefix of later columns.
				if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.QUTYPSELECT)
				{
					// Example: in a select, reading this appends ` LT."BasedOn_REF" `. The leading
					// and trailing spaces keep it apart from text appended before and after.
					m_queryBuilder.m_sqlString += " LT.\"BasedOn_REF\" ";
				}
				else
				{
					m_queryBuilder.m_sqlString += " \"BasedOn_REF\" ";
				}

				// A new operator object is created on every read, but each one writes into the
				// same m_queryBuilder as this class.
				return new ComparisonOperator(m_queryBuilder);
				
			}
			// Assigning a value neither changes the SQL text nor stores anything, so only reading
			// a column property has an effect.
			set
			{
				// Do nothing here
			}


		} // End LIST_BasedOn_REF

		public ComparisonOperator LIST_Caption
		{
			get
			{
				if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.QUTYPSELECT)
				{
					m_queryBuilder.m_sqlString += " LT.\"Caption\" ";
				}
				else
				{
					m_queryBuilder.m_sqlString += " \"Caption\" ";
				}

				return new ComparisonOperator(m_queryBuilder);
				
			}
			set
			{
				// Do nothing here
			}


		} // End LIST_Caption

		public ComparisonOperator LIST_Color
		{
			get
			{
				if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.QUTYPSELECT)
				{
					m_queryBuilder.m_sqlString += " LT.\"Color\" ";
				}
				else
				{
					m_queryBuilder.m_sqlString += " \"Color\" ";
				}

				return new ComparisonOperator(m_queryBuilder);
				
			}
			set
			{
				// Do nothing here
			}


		} // End LIST_Color

		/// <summary>
		/// In standard SQL, double quotes make the name a delimited identifier. That keeps its
		/// exact case and lets words such as Comment be used as column names.
		/// </summary>
		public ComparisonOperator LIST_Comment
		{
			get
			{
				if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.QUTYPSELECT)
				{
					m_queryBuilder.m_sqlString += " LT.\"Comment\" ";
				}
				else
				{
					m_queryBuilder.m_sqlString += " \"Comment\" ";
				}

				return new ComparisonOperator(m_queryBuilder);
				
			}
			set
			{
				// Do nothing here
			}


		} // End LIST_Comment

		public ComparisonOperator LIST_Deleted
		{
			get
			{
				if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.QUTYPSELECT)
				{
					m_queryBuilder.m_sqlString += " LT.\"Deleted\" ";
				}
				else
				{
					m_queryBuilder.m_sqlString += " \"Deleted\" ";
				}

				return new ComparisonOperator(m_queryBuilder);
				
			}
			set
			{
				// Do nothing here
			}


		} // End LIST_Deleted

		public ComparisonOperator LIST_Description
		{
			get
			{
				if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.QUTYPSELECT)
				{
					m_queryBuilder.m_sqlString += " LT.\"Description\" ";
				}
				else
				{
					m_queryBuilder.m_sqlString += " \"Description\" ";
				}

				return new ComparisonOperator(m_queryBuilder);
				
			}
			set
			{
				// Do nothing here
			}


		} // End LIST_Description

		public ComparisonOperator LIST_Icon_ID
		{
			get
			{
				if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.QUTYPSELECT)
				{
					m_queryBuilder.m_sqlString += " LT.\"Icon_ID\" ";
				}
				else
				{
					m_queryBuilder.m_sqlString += " \"Icon_ID\" ";
				}

				return new ComparisonOperator(m_queryBuilder);
				
			}
			set
			{
				// Do nothing here
			}


		} // End LIST_Icon_ID

		/// <summary>
		/// Outside a select, this appends ` "Icon_Image" ` with no LT. alias, for statements in
		/// which that alias may not be defined.
		/// </summary>
		public ComparisonOperator LIST_Icon_Image
		{
			get
			{
				if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.QUTYPSELECT)
				{
					m_queryBuilder.m_sqlString += " LT.\"Icon_Image\" ";
				}
				else
				{
					m_queryBuilder.m_sqlString += " \"Icon_Image\" ";
				}

				return new ComparisonOperator(m_queryBuilder);
				
			}
			set
			{
				// Do nothing here
			}


		} // End LIST_Icon_Image

		public ComparisonOperator LIST_Internal
		{
			get
			{
				if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.QUTYPSELECT)
				{
					m_queryBuilder.m_sqlString += " LT.\"Internal\" ";
				}
				else
				{
					m_queryBuilder.m_sqlString += " \"Internal\" ";
				}

				return new ComparisonOperator(m_queryBuilder);
				
			}
			set
			{
				// Do nothing here
			}


		} // End LIST_Internal

		public ComparisonOperator LIST_Item
		{
			get
			{
				if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.QUTYPSELECT)
				{
					m_queryBuilder.m_sqlString += " LT.\"Item\" ";
				}
				else
				{
					m_queryBuilder.m_sqlString += " \"Item\" ";
				}

				return new ComparisonOperator(m_queryBuilder);
				
			}
			set
			{
				// Do nothing here
			}


		} // End LIST_Item

		public ComparisonOperator LIST_Name
		{
			get
			{
				if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.QUTYPSELECT)
				{
					m_queryBuilder.m_sqlString += " LT.\"Name\" ";
				}
				else
				{
					m_queryBuilder.m_sqlString += " \"Name\" ";
				}

				return new ComparisonOperator(m_queryBuilder);
				
			}
			set
			{
				// Do nothing here
			}


		} // End LIST_Name

		/// <summary>
		/// Every read appends again. Reading LIST_PK twice in a select leaves ` LT."PK"  LT."PK" `
		/// in m_sqlString, so the property must be read once per intended use, including in any
		/// debugger evaluation.
		/// </summary>
		public ComparisonOperator LIST_PK
		{
			get
			{
				if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.QUTYPSELECT)
				{
					m_queryBuilder.m_sqlString += " LT.\"PK\" ";
				}
				else
				{
					m_queryBuilder.m_sqlString += " \"PK\" ";
				}

				return new ComparisonOperator(m_queryBuilder);
				
			}
			set
			{
				// Do nothing here
			}


		} // End LIST_PK

		public ComparisonOperator LIST_SortOrder
		{
			get
			{
				if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.QUTYPSELECT)
				{
					m_queryBuilder.m_sqlString += " LT.\"SortOrder\" ";
				}
				else
				{
					m_queryBuilder.m_sqlString += " \"SortOrder\" ";
				}

				return new ComparisonOperator(m_queryBuilder);
				
			}
			set
			{
				// Do nothing here
			}


		} // End LIST_SortOrder

		public ComparisonOperator LIST_SysData
		{
			get
			{
				if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.QUTYPSELECT)
				{
					m_queryBuilder.m_sqlString += " LT.\"SysData\" ";
				}
				else
				{
					m_queryBuilder.m_sqlString += " \"SysData\" ";
				}

				return new ComparisonOperator(m_queryBuilder);
				
			}
			set
			{
				// Do nothing here
			}


		} // End LIST_SysData

		/// <summary>
		/// Works the same way as the other columns: the getter appends either ` LT."TimeStamp" ` or
		/// ` "TimeStamp" `, depending on m_queryType.
		/// </summary>
		public ComparisonOperator LIST_TimeStamp
		{
			get
			{
				if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.QUTYPSELECT)
				{
					m_queryBuilder.m_sqlString += " LT.\"TimeStamp\" ";
				}
				else
				{
					m_queryBuilder.m_sqlString += " \"TimeStamp\" ";
				}

				return new ComparisonOperator(m_queryBuilder);
				
			}
			set
			{
				// Do nothing here
			}


		} // End LIST_TimeStamp

		/// <summary>
		/// This is the last column helper. Like the others, it leaves m_sqlString ready for the
		/// comparison the returned operator appends next.
		/// </summary>
		public ComparisonOperator LIST_Variant_REF
		{
			get
			{
				if (m_queryBuilder.m_queryType == QueryBuilder.QUERY_TYPE.QUTYPSELECT)
				{
					m_queryBuilder.m_sqlString += " LT.\"Variant_REF\" ";
				}
				else
				{
					m_queryBuilder.m_sqlString += " \"Variant_REF\" ";
				}

				return new ComparisonOperator(m_queryBuilder);
				
			}
			set
			{
				// Do nothing here
			}


		} // End LIST_Variant_REF


	} // End class

} // End of namespace
