/*
 * Lets callers name columns of the NodAttr table while building SQL through a shared QueryBuilder.
 * Each property getter appends one column name to the builder's m_sqlString, bare in PREPARE mode
 * and table-qualified otherwise, then returns a new ComparisonOperator on the same builder so the
 * condition can continue from there. Reads change the builder, so they must happen in the order
 * the SQL should read.
 */
using System.Data.SqlTypes;
using System.Xml.Serialization;


using TORLATIX.ValvaRia.Business.Collections;
using TORLATIX.ValvaRia.Business.DBConnector;
using TORLATIX.Spatial;


namespace  TORLATIX.ValvaRia.Business
{
	public class QNODATTR
	{
		/// <summary>
		/// The builder is shared, not copied: text appended here is seen by the returned operators
		/// and by any other wrapper holding the same builder.
		/// </summary>
		private QueryBuilder m_queryBuilder;

		public QNODATTR( QueryBuilder qb )
		{
			this.m_queryBuilder = qb;
		}

		public ComparisonOperator ATTR_AttributeID
		{
			get
			{
				// Example: in PREPARE mode this appends " [AttributeID] ", in any other mode "
				// [NodAttr].[AttributeID] ".
				if (m_queryBuilder.m_queryType == (int)QueryType.PREPARE)
					m_queryBuilder.m_sqlString += " [AttributeID] ";
				else
					m_queryBuilder.m_sqlString += " [NodAttr].[AttributeID] ";
				// Every read returns a fresh operator and appends the name again, so a property
				// must be read once per use in the query.
				return new ComparisonOperator(m_queryBuilder);
			}
			// Setting the property does nothing; only the getter emits SQL.
			set
			{;}
		}

		public ComparisonOperator ATTR_Deleted
		{
			get
			{
				if (m_queryBuilder.m_queryType == (int)QueryType.PREPARE)
					m_queryBuilder.m_sqlString += " [Deleted] ";
				else
					m_queryBuilder.m_sqlString += " [NodAttr].[Deleted] ";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{;}
		}

		public ComparisonOperator ATTR_Description
		{
			get
			{
				if (m_queryBuilder.m_queryType == (int)QueryType.PREPARE)
					m_queryBuilder.m_sqlString += " [Description] ";
				else
					m_queryBuilder.m_sqlString += " [NodAttr].[Description] ";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{;}
		}

		public ComparisonOperator ATTR_Node_FK
		{
			get
			{
				if (m_queryBuilder.m_queryType == (int)QueryType.PREPARE)
					m_queryBuilder.m_sqlString += " [Node_FK] ";
				else
					m_queryBuilder.m_sqlString += " [NodAttr].[Node_FK] ";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{;}
		}

		public ComparisonOperator ATTR_PK
		{
			get
			{
				// ATTR_PK emits the ID column.
				if (m_queryBuilder.m_queryType == (int)QueryType.PREPARE)
					m_queryBuilder.m_sqlString += " [ID] ";
				else
					m_queryBuilder.m_sqlString += " [NodAttr].[ID] ";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{;}
		}

		public ComparisonOperator ATTR_Shape_WKT
		{
			get
			{
				// Only the column name is appended; no conversion of the shape text happens here.
				if (m_queryBuilder.m_queryType == (int)QueryType.PREPARE)
					m_queryBuilder.m_sqlString += " [Shape_WKT] ";
				else
					m_queryBuilder.m_sqlString += " [NodAttr].[Shape_WKT] ";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{;}
		}

		public ComparisonOperator ATTR_SortOrder
		{
			get
			{
				if (m_queryBuilder.m_queryType == (int)QueryType.PREPARE)
					m_queryBuilder.m_sqlString += " [SortOrder] ";
				else
					m_queryBuilder.m_sqlString += " [NodAttr].[SortOrder] ";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{;}
		}

		public ComparisonOperator ATTR_SysData
		{
			get
			{
				if (m_queryBuilder.m_queryType == (int)QueryType.PREPARE)
					m_queryBuilder.m_sqlString += " [SysData] ";
				else
					m_queryBuilder.m_sqlString += " [NodAttr].[SysData] ";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{;}
		}

		public ComparisonOperator ATTR_TimeStamp
		{
			get
			{
				if (m_queryBuilder.m_queryType == (int)QueryType.PREPARE)
					m_queryBuilder.m_sqlString += " [Timestamp] ";
				else
					m_queryBuilder.m_sqlString += " [NodAttr].[Timestamp] ";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{;}
		}
	}
}
