/*
 * Adds point column names to a query text that a shared QueryBuilder assembles. Each property
 * getter appends one qualified column name to the builder's m_sqlString and returns a
 * ComparisonOperator bound to that same builder, so a caller reads a column and then continues on
 * the returned object. The table prefix is chosen on every read from the builder's m_queryType: 2
 * gives the POINT prefix, and any other value gives Inspection_Point. Reading a property changes
 * the builder, so the order in which properties are read is the order their names appear in the
 * text.
 */
namespace TORLATIX.ValvaRia.Business
{
	using System;

	/// <summary>
	/// Keeps no text of its own, only the builder reference; any other object holding the same
	/// builder sees and extends the same string.
	/// </summary>
	public class QPOINT
	{
		/// <summary>
		/// Set only by the constructor and never replaced, then handed to every ComparisonOperator
		/// this class returns.
		/// </summary>
		private QueryBuilder m_queryBuilder;

		/// <summary>
		/// No null check is made here; a null builder fails with a NullReferenceException only when
		/// a column property is first read and m_queryType is accessed.
		/// </summary>
		public QPOINT(QueryBuilder qb)
		{
			this.m_queryBuilder = null;
			this.m_queryBuilder = qb;
		}

		/// <summary>
		/// Reading this getter has an effect: each read appends the name again, so reading it twice
		/// puts it into the text twice.
		/// </summary>
		public ComparisonOperator POINT_ArcReference
		{
			get
			{
				// Only the exact value 2 selects the short POINT prefix; 0, 1, 3 or any other
				// value falls to Inspection_Point. Example: with m_queryType 2 and m_sqlString
				// ending in "WHERE ", the text becomes "WHERE POINT.ArcReference".
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "POINT.ArcReference";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_Point.ArcReference";
				// Each read makes a new ComparisonOperator, handed this same builder, through
				// which the caller continues the expression.
				return new ComparisonOperator(this.m_queryBuilder);
			}
			// The setter discards any assigned value and leaves the builder untouched, so only the
			// getter adds to the query.
			set
			{}
		}

		public ComparisonOperator POINT_ArcType
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "POINT.ArcType";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_Point.ArcType";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator POINT_Attribute
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "POINT.Attribute";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_Point.Attribute";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator POINT_Deleted
		{
			get
			{
				// Nothing is placed before the name, so whatever m_sqlString already ends with is
				// joined directly to it; with "AND " at the end and m_queryType 1, the text ends
				// in "AND Inspection_Point.Deleted".
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "POINT.Deleted";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_Point.Deleted";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator POINT_Difference
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "POINT.Difference";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_Point.Difference";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator POINT_Foreign_REF
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "POINT.Foreign_REF";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_Point.Foreign_REF";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator POINT_GeoObject_FK
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "POINT.GeoObject_FK";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_Point.GeoObject_FK";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator POINT_GridSystem
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "POINT.GridSystem";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_Point.GridSystem";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator POINT_HeightSystem
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "POINT.HeightSystem";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_Point.HeightSystem";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator POINT_Memo
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "POINT.Memo";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_Point.Memo";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator POINT_PK
		{
			get
			{
				// The key column is written like the others, with no quoting or bracketing added,
				// so the name reaches the text exactly as spelled here in both branches.
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "POINT.PK";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_Point.PK";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator POINT_Polyline_FK
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "POINT.Polyline_FK";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_Point.Polyline_FK";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator POINT_SortOrder
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "POINT.SortOrder";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_Point.SortOrder";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator POINT_SysData
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "POINT.SysData";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_Point.SysData";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator POINT_TimeStamp
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "POINT.TimeStamp";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_Point.TimeStamp";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator POINT_Type
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "POINT.Type";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_Point.Type";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		/// <summary>
		/// No separator is added, so reading POINT_X and then POINT_Y with nothing in between
		/// writes both names back to back, giving "POINT.XPOINT.Y" when m_queryType is 2.
		/// </summary>
		public ComparisonOperator POINT_X
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "POINT.X";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_Point.X";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator POINT_X_Reference
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "POINT.X_Reference";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_Point.X_Reference";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator POINT_XY_Acc
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "POINT.XY_Acc";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_Point.XY_Acc";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator POINT_Y
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "POINT.Y";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_Point.Y";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator POINT_Y_Reference
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "POINT.Y_Reference";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_Point.Y_Reference";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator POINT_Z
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "POINT.Z";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_Point.Z";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		public ComparisonOperator POINT_Z_Acc
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "POINT.Z_Acc";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_Point.Z_Acc";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}

		/// <summary>
		/// A new column property follows this same getter shape, with both branch strings kept in
		/// step so that either query type names the same column.
		/// </summary>
		public ComparisonOperator POINT_Z_Reference
		{
			get
			{
				if (this.m_queryBuilder.m_queryType == 2)
					this.m_queryBuilder.m_sqlString += "POINT.Z_Reference";
				else
					this.m_queryBuilder.m_sqlString += "Inspection_Point.Z_Reference";
				return new ComparisonOperator(this.m_queryBuilder);
			}
			set
			{}
		}
	}
}
