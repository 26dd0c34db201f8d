/*
 * Gives callers fluent access to the CLASS table's columns while a query is built as text. Each
 * property getter appends one qualified column name to the QueryBuilder's m_sqlString and returns
 * a ComparisonOperator over that builder, so a caller reads a property and then continues the
 * condition on the returned object. The builder's m_queryType picks the prefix: Search yields
 * "CLASS." and any other type yields "RefCLASS.". Reading a property therefore has a side effect,
 * and the order of reads becomes the order of text in the query.
 */
using System.Data.SqlServerCe;
using TORLATIX.ValvaRia.Data;
using TORLATIX.Core_VX;
using TORLATIX.Data;


namespace TORLATIX.ValvaRia.Business 
{
    public class QCLASS
    {
	#region Fields

	/// <summary>
	/// Builder handed to every ComparisonOperator this class returns. Its m_queryType is read again
	/// on each property access rather than once at construction, so changing the type between reads
	/// changes the prefix of later columns.
	/// </summary>
	QueryBuilder m_queryBuilder;

	#endregion

	#region Constructor

	/// <summary>
	/// Stores the builder without checking it; no text is written until a property is read.
	/// </summary>
	public QCLASS(QueryBuilder qb)
	{

		m_queryBuilder = qb;
	}

	#endregion

	public ComparisonOperator CLASS_Catalog_FK
	{
		// The name is appended with no leading space or separator, so the builder's string must
		// already end with whatever should come before the column. Example: with m_queryType
		// Search, "WHERE " becomes "WHERE CLASS.Catalog_FK"; with any other type it becomes "WHERE
		// RefCLASS.Catalog_FK".
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "CLASS.Catalog_FK"; 
		      else
			  m_queryBuilder.m_sqlString += "RefCLASS.Catalog_FK"; 
		      // The operator gets the same builder, so the comparison is completed through a
		      // builder whose string now ends with this column name.
		      return new ComparisonOperator (m_queryBuilder);
		}
		// The setter is empty: assigning to the property stores nothing and appends no text,
		// unlike reading it.
		set { }
	}

	public ComparisonOperator CLASS_ChildCaption
	{
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "CLASS.ChildCaption"; 
		      else
			  m_queryBuilder.m_sqlString += "RefCLASS.ChildCaption"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator CLASS_Deleted
	{
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "CLASS.Deleted"; 
		      else
			  m_queryBuilder.m_sqlString += "RefCLASS.Deleted"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator CLASS_Icon_ID
	{
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "CLASS.Icon_ID"; 
		      else
			  m_queryBuilder.m_sqlString += "RefCLASS.Icon_ID"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator CLASS_IsVirtual
	{
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "CLASS.IsVirtual"; 
		      else
			  m_queryBuilder.m_sqlString += "RefCLASS.IsVirtual"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator CLASS_Item
	{
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "CLASS.Item"; 
		      else
			  m_queryBuilder.m_sqlString += "RefCLASS.Item"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator CLASS_Level
	{
		// Each read appends again, so reading CLASS_Level twice in a Search query yields
		// "CLASS.LevelCLASS.Level". Read a property once for each column reference wanted.
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "CLASS.Level"; 
		      else
			  m_queryBuilder.m_sqlString += "RefCLASS.Level"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator CLASS_PK
	{
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "CLASS.PK"; 
		      else
			  m_queryBuilder.m_sqlString += "RefCLASS.PK"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator CLASS_Remarks
	{
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "CLASS.Remarks"; 
		      else
			  m_queryBuilder.m_sqlString += "RefCLASS.Remarks"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator CLASS_SortOrder
	{
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "CLASS.SortOrder"; 
		      else
			  m_queryBuilder.m_sqlString += "RefCLASS.SortOrder"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator CLASS_SysData
	{
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "CLASS.SysData"; 
		      else
			  m_queryBuilder.m_sqlString += "RefCLASS.SysData"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator CLASS_TimeStamp
	{
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "CLASS.TimeStamp"; 
		      else
			  m_queryBuilder.m_sqlString += "RefCLASS.TimeStamp"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator CLASS_Translation_ID
	{
		// Adding a column means repeating this block with both the plain and the Ref table names
		// updated.
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "CLASS.Translation_ID"; 
		      else
			  m_queryBuilder.m_sqlString += "RefCLASS.Translation_ID"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}
    }
}
