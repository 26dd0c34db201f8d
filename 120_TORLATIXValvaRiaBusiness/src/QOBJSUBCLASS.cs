/*
 * Supplies column references for the tblObjectSubClass table to a shared QueryBuilder. Reading any
 * property appends that column's table-qualified name to the builder's m_sqlString and returns a
 * ComparisonOperator built on the same builder, through which the caller continues the expression.
 * The builder's m_queryType picks the form of the name: 2 gives the plain table prefix, and any
 * other value wraps the table name in square brackets. Because the work happens inside the
 * getters, the order in which properties are read is the order their names appear in the SQL text.
 */
namespace TORLATIX.ValvaRia.Business
{
	public class QOBJSUBCLASS
	{
		/// <summary>
		/// Every getter reads m_queryType from this builder and appends to its m_sqlString; only
		/// the constructor sets it.
		/// </summary>
		private QueryBuilder m_queryBuilder;

		/// <summary>
		///  Represents –ÊÏ
		/// </summary>
		public ComparisonOperator OSC_Area
		{
			get
			{
				// Only the exact value 2 selects the unbracketed prefix; every other value,
				// including 0 or negatives, falls to the bracketed branch.
				if (this.m_queryBuilder.m_queryType == 2)
				{
					// No separator is added, so the caller supplies spaces or commas: with
					// m_sqlString "SELECT " and m_queryType 2, this yields "SELECT
					// tblObjectSubClass.OSC_Area".
					this.m_queryBuilder.m_sqlString += "tblObjectSubClass.OSC_Area";
				}
				else
				{

					// Only the table name is bracketed, never the column: "SELECT " becomes
					// "SELECT [tblObjectSubClass].OSC_Area".
					this.m_queryBuilder.m_sqlString += "[tblObjectSubClass].OSC_Area";
				}

				// Each read creates a fresh ComparisonOperator on this builder, so evaluating the
				// property twice, even in a debugger watch, appends the column name twice.
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents ‹C‘I‹æ•ªƒLƒ[
		/// </summary>
		public ComparisonOperator OSC_Class
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblObjectSubClass.OSC_Class";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblObjectSubClass].OSC_Class";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents OSCíœ
		/// </summary>
		public ComparisonOperator OSC_Deleted
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblObjectSubClass.OSC_Deleted";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblObjectSubClass].OSC_Deleted";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents ŒŸõƒL[
		/// </summary>
		public ComparisonOperator OSC_Key
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblObjectSubClass.OSC_Key";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblObjectSubClass].OSC_Key";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents cÊƒL[
		/// </summary>
		public ComparisonOperator OSC_ObjectClass_FK
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblObjectSubClass.OSC_ObjectClass_FK";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblObjectSubClass].OSC_ObjectClass_FK";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents OSC”‚kš
		/// </summary>
		public ComparisonOperator OSC_PK
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblObjectSubClass.OSC_PK";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblObjectSubClass].OSC_PK";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{ 
			
			}
		}

		/// <summary>
		///  Represents ‡
		/// </summary>
		public ComparisonOperator OSC_SortOrder
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblObjectSubClass.OSC_SortOrder";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblObjectSubClass].OSC_SortOrder";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{
			}
		}

		/// <summary>
		///  Represents ƒVƒXƒeƒ€ƒf[ƒ^
		/// </summary>
		public ComparisonOperator OSC_SysData
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblObjectSubClass.OSC_SysData";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblObjectSubClass].OSC_SysData";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{
			}
		}

		/// <summary>
		///  Represents ƒ^ƒCƒ€ƒXƒ^ƒ“ƒv
		/// </summary>
		public ComparisonOperator OSC_TimeStamp
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
				{
					this.m_queryBuilder.m_sqlString += "tblObjectSubClass.OSC_TimeStamp";
				}
				else
				{

					this.m_queryBuilder.m_sqlString += "[tblObjectSubClass].OSC_TimeStamp";
				}

				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{
			}
		}

		/// <summary>
		/// Stores qb without checking it; a null builder goes unnoticed here and throws
		/// NullReferenceException on the first property read.
		/// </summary>
		public QOBJSUBCLASS(QueryBuilder qb)
		{
			this.m_queryBuilder = null;
			this.m_queryBuilder = qb;
		}
	}

}
