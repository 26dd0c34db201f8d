/*
 * Lets callers name columns of the JobPosition_EXT table while building SQL through a shared
 * QueryBuilder. The class holds nothing but that builder; each property getter appends one column
 * name to the builder's m_sqlString and returns a new ComparisonOperator bound to the same
 * builder, so a condition is written by reading a property and then continuing on the returned
 * operator. Because reading a property changes the builder, the order of reads is the order of the
 * emitted SQL.
 */
using System;
using System.Data.SqlTypes;
using System.Xml.Serialization;


using TORLATIX.ValvaRia.Business.Collections;
using TORLATIX.ValvaRia.Business.DBConnector;
using TORLATIX.Spatial;


namespace  TORLATIX.ValvaRia.Business
{
	public class QJOBPOSEXT
	{
		/// <summary>
		/// Shared with every ComparisonOperator this class returns; a null builder is stored as is
		/// and makes any later getter throw NullReferenceException.
		/// </summary>
		private QueryBuilder m_queryBuilder;

		public QJOBPOSEXT( QueryBuilder qb )
		{
			this.m_queryBuilder = qb;
		}

		public ComparisonOperator PE_Deleted
		{
			get
			{
				// In PREPARE mode the bare column name is written, otherwise it is qualified with
				// the table name; the spaces on both sides keep the token apart from the text
				// before and after it.
				if (m_queryBuilder.m_queryType == (int)QueryType.PREPARE)
					m_queryBuilder.m_sqlString += " [Deleted] ";
				else
					m_queryBuilder.m_sqlString += " [JobPosition_EXT].[Deleted] ";
				// A new operator is created on each read, and reading the property twice appends
				// the column twice.
				return new ComparisonOperator(m_queryBuilder);
			}
			// Assignment has no effect; only reading the property writes SQL.
			set
			{;}
		}

		public ComparisonOperator PE_From
		{
			get
			{
				// PE_From emits the VonMeter column, so the property name and the SQL name differ.
				if (m_queryBuilder.m_queryType == (int)QueryType.PREPARE)
					m_queryBuilder.m_sqlString += " [VonMeter] ";
				else
					m_queryBuilder.m_sqlString += " [JobPosition_EXT].[VonMeter] ";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{;}
		}

		public ComparisonOperator PE_JobPosition_FK
		{
			get
			{
				if (m_queryBuilder.m_queryType == (int)QueryType.PREPARE)
					m_queryBuilder.m_sqlString += " [JobPosition_FK] ";
				else
					m_queryBuilder.m_sqlString += " [JobPosition_EXT].[JobPosition_FK] ";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{;}
		}

		public ComparisonOperator PE_PK
		{
			get
			{
				// Example outside PREPARE mode: a builder holding "SELECT * WHERE" becomes "SELECT
				// * WHERE [JobPosition_EXT].[ID] " before the operator adds its part.
				if (m_queryBuilder.m_queryType == (int)QueryType.PREPARE)
					m_queryBuilder.m_sqlString += " [ID] ";
				else
					m_queryBuilder.m_sqlString += " [JobPosition_EXT].[ID] ";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{;}
		}

		public ComparisonOperator PE_SortOrder
		{
			get
			{
				if (m_queryBuilder.m_queryType == (int)QueryType.PREPARE)
					m_queryBuilder.m_sqlString += " [SortOrder] ";
				else
					m_queryBuilder.m_sqlString += " [JobPosition_EXT].[SortOrder] ";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{;}
		}

		public ComparisonOperator PE_SysData
		{
			get
			{
				if (m_queryBuilder.m_queryType == (int)QueryType.PREPARE)
					m_queryBuilder.m_sqlString += " [SysData] ";
				else
					m_queryBuilder.m_sqlString += " [JobPosition_EXT].[SysData] ";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{;}
		}

		public ComparisonOperator PE_Text
		{
			get
			{
				// PE_Text emits the Matterial column, not a column named Text.
				if (m_queryBuilder.m_queryType == (int)QueryType.PREPARE)
					m_queryBuilder.m_sqlString += " [Matterial] ";
				else
					m_queryBuilder.m_sqlString += " [JobPosition_EXT].[Matterial] ";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{;}
		}

		public ComparisonOperator PE_TimeStamp
		{
			get
			{
				if (m_queryBuilder.m_queryType == (int)QueryType.PREPARE)
					m_queryBuilder.m_sqlString += " [Timestamp] ";
				else
					m_queryBuilder.m_sqlString += " [JobPosition_EXT].[Timestamp] ";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{;}
		}

		public ComparisonOperator PE_To
		{
			get
			{
				// PE_To emits the BisMeter column.
				if (m_queryBuilder.m_queryType == (int)QueryType.PREPARE)
					m_queryBuilder.m_sqlString += " [BisMeter] ";
				else
					m_queryBuilder.m_sqlString += " [JobPosition_EXT].[BisMeter] ";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{;}
		}

		public ComparisonOperator PE_Type
		{
			get
			{
				if (m_queryBuilder.m_queryType == (int)QueryType.PREPARE)
					m_queryBuilder.m_sqlString += " [Type] ";
				else
					m_queryBuilder.m_sqlString += " [JobPosition_EXT].[Type] ";
				return new ComparisonOperator(m_queryBuilder);
			}
			set
			{;}
		}
	}
}
