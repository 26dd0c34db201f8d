/*
 * Gives each of 29 columns a property whose getter writes an aliased column reference into a
 * shared QueryBuilder and returns a ComparisonOperator for the rest of the expression. The alias
 * comes from the builder's m_queryType: 2 yields "t2.", and anything else yields "t1.". The
 * appended name is the property name without its SM_ prefix, spelled as it stands. Reads mutate
 * m_sqlString, so each read appends again, and reads must happen in the order the text should
 * appear.
 */
using System;

namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// All state lives in the builder; this class only adds column text to it.
	/// </summary>
	public class QSINGLEMETHOD
	{
		/// <summary>
		/// Constructor which takes a QueryBuilder object as an argument.
		/// </summary>
		public QSINGLEMETHOD(QueryBuilder qb)
		{
			// A null qb is accepted here; the failure surfaces later as NullReferenceException on
			// the first property read, which dereferences the builder.
			m_queryBuilder = null;
			m_queryBuilder = qb;
		}

		/// <summary>
		/// Nothing is inserted before the column name, so m_sqlString must already end with
		/// whatever separator the query needs; for example, "x AND " followed by this read gives "x
		/// AND t1.Deleted".
		/// </summary>
		public ComparisonOperator SM_Deleted
		{
			get
			{
				// Only the exact value 2 picks t2; 0, 1 or any other number falls to the else
				// branch and writes t1.
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.Deleted";
				else
					m_queryBuilder.m_sqlString += "t1.Deleted";
				// A fresh ComparisonOperator is created on every read, each one constructed from
				// this same builder.
				return new ComparisonOperator(m_queryBuilder);
			}
			// The setter is empty, so assigning this property compiles but neither stores anything
			// nor changes the SQL.
			set
			{ }
		}

		public ComparisonOperator SM_Equipment_REF
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.Equipment_REF";
				else
					m_queryBuilder.m_sqlString += "t1.Equipment_REF";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		/// <summary>
		/// Example: with m_sqlString empty and m_queryType 2, one read leaves m_sqlString as
		/// "t2.FixedPrice".
		/// </summary>
		public ComparisonOperator SM_FixedPrice
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.FixedPrice";
				else
					m_queryBuilder.m_sqlString += "t1.FixedPrice";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		public ComparisonOperator SM_GoverningPosition
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.GoverningPosition";
				else
					m_queryBuilder.m_sqlString += "t1.GoverningPosition";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		public ComparisonOperator SM_ItemNo
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.ItemNo";
				else
					m_queryBuilder.m_sqlString += "t1.ItemNo";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		/// <summary>
		/// The name is appended bare, with no brackets or quoting, the same as every other column
		/// here.
		/// </summary>
		public ComparisonOperator SM_Key
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.Key";
				else
					m_queryBuilder.m_sqlString += "t1.Key";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		public ComparisonOperator SM_Memo
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.Memo";
				else
					m_queryBuilder.m_sqlString += "t1.Memo";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		public ComparisonOperator SM_Operator_REF
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.Operator_REF";
				else
					m_queryBuilder.m_sqlString += "t1.Operator_REF";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		/// <summary>
		/// The appended text uses the spelling PerfomAcceptance, matching the property name letter
		/// for letter.
		/// </summary>
		public ComparisonOperator SM_PerfomAcceptance
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.PerfomAcceptance";
				else
					m_queryBuilder.m_sqlString += "t1.PerfomAcceptance";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		/// <summary>
		/// PK, SortOrder, SysData, TimeStamp and Deleted append the same text as the like-named
		/// getters of QMETACOL; only m_queryType decides whether the result reads t1 or t2.
		/// </summary>
		public ComparisonOperator SM_PK
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.PK";
				else
					m_queryBuilder.m_sqlString += "t1.PK";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		public ComparisonOperator SM_Position
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.Position";
				else
					m_queryBuilder.m_sqlString += "t1.Position";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		public ComparisonOperator SM_Price1
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.Price1";
				else
					m_queryBuilder.m_sqlString += "t1.Price1";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		public ComparisonOperator SM_Price2
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.Price2";
				else
					m_queryBuilder.m_sqlString += "t1.Price2";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		public ComparisonOperator SM_ProductGroup
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.ProductGroup";
				else
					m_queryBuilder.m_sqlString += "t1.ProductGroup";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		public ComparisonOperator SM_PurchasePrice
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.PurchasePrice";
				else
					m_queryBuilder.m_sqlString += "t1.PurchasePrice";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		/// <summary>
		/// Quantity1 and Quantity2 are separate columns; each read writes only its own name, so
		/// using both takes two separate reads.
		/// </summary>
		public ComparisonOperator SM_Quantity1
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.Quantity1";
				else
					m_queryBuilder.m_sqlString += "t1.Quantity1";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		public ComparisonOperator SM_Quantity2
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.Quantity2";
				else
					m_queryBuilder.m_sqlString += "t1.Quantity2";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		public ComparisonOperator SM_SortOrder
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.SortOrder";
				else
					m_queryBuilder.m_sqlString += "t1.SortOrder";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		/// <summary>
		/// Reading a property in a debugger watch or log statement also appends, which changes the
		/// query being built.
		/// </summary>
		public ComparisonOperator SM_Status
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.Status";
				else
					m_queryBuilder.m_sqlString += "t1.Status";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		public ComparisonOperator SM_Supplier_REF
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.Supplier_REF";
				else
					m_queryBuilder.m_sqlString += "t1.Supplier_REF";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		public ComparisonOperator SM_SupplierReference
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.SupplierReference";
				else
					m_queryBuilder.m_sqlString += "t1.SupplierReference";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		public ComparisonOperator SM_SysData
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.SysData";
				else
					m_queryBuilder.m_sqlString += "t1.SysData";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		public ComparisonOperator SM_Text1
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.Text1";
				else
					m_queryBuilder.m_sqlString += "t1.Text1";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		public ComparisonOperator SM_Text2
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.Text2";
				else
					m_queryBuilder.m_sqlString += "t1.Text2";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		public ComparisonOperator SM_Text3
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.Text3";
				else
					m_queryBuilder.m_sqlString += "t1.Text3";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		public ComparisonOperator SM_TimeStamp
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.TimeStamp";
				else
					m_queryBuilder.m_sqlString += "t1.TimeStamp";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		public ComparisonOperator SM_Type
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.Type";
				else
					m_queryBuilder.m_sqlString += "t1.Type";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		public ComparisonOperator SM_Unit
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.Unit";
				else
					m_queryBuilder.m_sqlString += "t1.Unit";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		/// <summary>
		/// Like the other getters, this writes only the column reference; any operator or value
		/// that follows must be appended by later calls.
		/// </summary>
		public ComparisonOperator SM_VATRate
		{
			get
			{
				if (m_queryBuilder.m_queryType == 2)
					m_queryBuilder.m_sqlString += "t2.VATRate";
				else
					m_queryBuilder.m_sqlString += "t1.VATRate";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{ }
		}

		/// <summary>
		/// Set only by the constructor; every getter reads m_queryType and appends to m_sqlString
		/// through it.
		/// </summary>
		private QueryBuilder m_queryBuilder;
	}
}
