/*
 * Exposes the EXPDEF columns to the text query builder. Each getter appends "EXPDEF.<column>" when
 * the builder's m_queryType is Search, or "RefEXPDEF.<column>" for any other type, then returns a
 * ComparisonOperator over that builder. Reads must follow the order the query text needs, because
 * each one appends at once.
 */
using System.Data.SqlServerCe;
using TORLATIX.ValvaRia.Data;
using TORLATIX.Core_VX;
using TORLATIX.Data;


namespace TORLATIX.ValvaRia.Business 
{
    public class QEXPDEF
    {
	#region Fields

	/// <summary>
	/// Builder whose m_sqlString is extended by every getter below; m_queryType is checked on each
	/// read.
	/// </summary>
	QueryBuilder m_queryBuilder;

	#endregion

	#region Constructor

	/// <summary>
	/// Stores the builder only; nothing is appended until a property is read.
	/// </summary>
	public QEXPDEF(QueryBuilder qb)
	{

		m_queryBuilder = qb;
	}

	#endregion

	public ComparisonOperator ED_Deleted
	{
		// Any query type other than Search selects the Ref prefix, not just one specific
		// alternative value.
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "EXPDEF.Deleted"; 
		      else
			  m_queryBuilder.m_sqlString += "RefEXPDEF.Deleted"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		// The setter is empty: assignment compiles but appends nothing.
		set { }
	}

	public ComparisonOperator ED_NameFmt
	{
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "EXPDEF.NameFmt"; 
		      else
			  m_queryBuilder.m_sqlString += "RefEXPDEF.NameFmt"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator ED_PK
	{
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "EXPDEF.PK"; 
		      else
			  m_queryBuilder.m_sqlString += "RefEXPDEF.PK"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator ED_Profile_FK
	{
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "EXPDEF.Profile_FK"; 
		      else
			  m_queryBuilder.m_sqlString += "RefEXPDEF.Profile_FK"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator ED_SortOrder
	{
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "EXPDEF.SortOrder"; 
		      else
			  m_queryBuilder.m_sqlString += "RefEXPDEF.SortOrder"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator ED_SysData
	{
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "EXPDEF.SysData"; 
		      else
			  m_queryBuilder.m_sqlString += "RefEXPDEF.SysData"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator ED_TextFmt
	{
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "EXPDEF.TextFmt"; 
		      else
			  m_queryBuilder.m_sqlString += "RefEXPDEF.TextFmt"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}

	public ComparisonOperator ED_TimeStamp
	{
		// Example: a Search query reading ED_TimeStamp gains "EXPDEF.TimeStamp" with nothing
		// inserted before it, so any separator must already be in the string.
		get { if (m_queryBuilder.m_queryType == QueryTypes.Search)
			  m_queryBuilder.m_sqlString += "EXPDEF.TimeStamp"; 
		      else
			  m_queryBuilder.m_sqlString += "RefEXPDEF.TimeStamp"; 
		      return new ComparisonOperator (m_queryBuilder);
		}
		set { }
	}
    }
}
