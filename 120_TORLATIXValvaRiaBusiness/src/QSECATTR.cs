/*
 * Adds section attribute column names to the text held by a shared QueryBuilder, the same way as
 * for points. Each getter appends one qualified name to m_sqlString and returns a
 * ComparisonOperator bound to that builder. An m_queryType of 2 gives the SectionAttribute prefix,
 * and every other value gives Inspection_SectionAttribute.
 */
namespace TORLATIX.ValvaRia.Business
{
	public class QSECATTR
	{
		/// <summary>
		/// Set only by the constructor; every getter reads m_queryType and writes m_sqlString
		/// through it.
		/// </summary>
		private QueryBuilder m_queryBuilder;

		/// <summary>
		/// A null builder is accepted here and fails with a NullReferenceException only on the
		/// first property read.
		/// </summary>
		public QSECATTR(QueryBuilder qb)
		{
			this.m_queryBuilder = null;
			this.m_queryBuilder = qb;
		}

		public ComparisonOperator ATTR_AttributeID
		{
			get
			{
				// Example: with m_queryType 3 and m_sqlString ending in "WHERE ", the text becomes
				// "WHERE Inspection_SectionAttribute.AttributeID"; with 2 it becomes "WHERE
				// SectionAttribute.AttributeID".
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "SectionAttribute.AttributeID";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_SectionAttribute.AttributeID";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator ATTR_Deleted
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "SectionAttribute.Deleted";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_SectionAttribute.Deleted";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator ATTR_Description
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "SectionAttribute.Description";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_SectionAttribute.Description";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator ATTR_PK
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "SectionAttribute.PK";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_SectionAttribute.PK";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator ATTR_Section_FK
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "SectionAttribute.Section_FK";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_SectionAttribute.Section_FK";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		/// <summary>
		/// This column is appended by name like the others, with no conversion or function call
		/// wrapped around it.
		/// </summary>
		public ComparisonOperator ATTR_Shape_WKT
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "SectionAttribute.Shape_WKT";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_SectionAttribute.Shape_WKT";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator ATTR_SortOrder
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "SectionAttribute.SortOrder";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_SectionAttribute.SortOrder";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator ATTR_SysData
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "SectionAttribute.SysData";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_SectionAttribute.SysData";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		/// <summary>
		/// Each read of this getter appends the name again and yields a fresh ComparisonOperator on
		/// the same builder, while the empty setter ignores assignments.
		/// </summary>
		public ComparisonOperator ATTR_TimeStamp
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "SectionAttribute.TimeStamp";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_SectionAttribute.TimeStamp";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}
	}
}
