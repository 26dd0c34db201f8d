/*
 * Lets callers name RATOBJ columns while a query string is assembled. Each property getter appends
 * the column to the QueryBuilder held here, qualified as "RATOBJ." for a Search query or
 * "RefRATOBJ." otherwise. It then returns a new ComparisonOperator built on that same builder, so
 * a column read is meant to be followed by a comparison on the result. Reading a property is not
 * free of effects: every read, even one whose result is ignored, adds text.
 */
using System.Data.SqlServerCe;
using TORLATIX.ValvaRia.Data;
using TORLATIX.Core_VX;
using TORLATIX.Data;


namespace TORLATIX.ValvaRia.Business 
{
    public class QRATOBJ
    {
	#region Fields

	/// <summary>
	/// Set once by the constructor and not reassigned in this class; every getter writes into its
	/// m_sqlString.
	/// </summary>
	QueryBuilder m_queryBuilder;

	#endregion

	#region Constructor

	public QRATOBJ(QueryBuilder qb)
	{

		m_queryBuilder = qb;
	}

	#endregion

	public ComparisonOperator RAO_Catalog_FK
	{
		// Example: with m_queryType Search and m_sqlString ending in "WHERE ", one read leaves
		// "WHERE RATOBJ.Catalog_FK". With any other type it leaves "WHERE RefRATOBJ.Catalog_FK".
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "RATOBJ.Catalog_FK"; 
		      else
			  m_queryBuilder.m_sqlString += "RefRATOBJ.Catalog_FK"; 
		      // A fresh operator is made on each read, so two reads give separate objects over the
		      // same builder.
		      return new ComparisonOperator (m_queryBuilder);
		}
		// The setter is empty, as on every property here: assignment neither stores nor appends
		// anything.
		set { }
	}

	public ComparisonOperator RAO_Deleted
	{
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "RATOBJ.Deleted"; 
		      else
			  m_queryBuilder.m_sqlString += "RefRATOBJ.Deleted"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator RAO_Formula
	{
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "RATOBJ.Formula"; 
		      else
			  m_queryBuilder.m_sqlString += "RefRATOBJ.Formula"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator RAO_PK
	{
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "RATOBJ.PK"; 
		      else
			  m_queryBuilder.m_sqlString += "RefRATOBJ.PK"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator RAO_Reference_ID
	{
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "RATOBJ.Reference_ID"; 
		      else
			  m_queryBuilder.m_sqlString += "RefRATOBJ.Reference_ID"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator RAO_SortOrder
	{
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "RATOBJ.SortOrder"; 
		      else
			  m_queryBuilder.m_sqlString += "RefRATOBJ.SortOrder"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator RAO_SysData
	{
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "RATOBJ.SysData"; 
		      else
			  m_queryBuilder.m_sqlString += "RefRATOBJ.SysData"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator RAO_Target_ID
	{
		// Appends exactly "RATOBJ.Target_ID" in a Search query, with no spacing added around it.
		// RAO_TargetType below names a separate column.
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "RATOBJ.Target_ID"; 
		      else
			  m_queryBuilder.m_sqlString += "RefRATOBJ.Target_ID"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator RAO_TargetType
	{
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "RATOBJ.TargetType"; 
		      else
			  m_queryBuilder.m_sqlString += "RefRATOBJ.TargetType"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator RAO_TimeStamp
	{
		// As with the other columns, each read appends once, so reading this property twice
		// repeats the name in the query.
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "RATOBJ.TimeStamp"; 
		      else
			  m_queryBuilder.m_sqlString += "RefRATOBJ.TimeStamp"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}
    }
}
