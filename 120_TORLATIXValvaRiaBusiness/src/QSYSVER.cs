/*
 * Appends SQL fragments for the VER_ properties to a shared QueryBuilder. Each getter picks one of
 * two StringTable entries by m_queryBuilder.m_queryType and returns a new ComparisonOperator over
 * the same builder. Read order fixes the order of fragments in m_sqlString, repeated reads append
 * repeatedly, and setters ignore assigned values.
 */
using TORLATIX.Core;
using System.Data.SqlServerCe;
using System.Data.SqlClient;

namespace TORLATIX.ValvaRia.Business {
	/// <summary>
	/// Holds no state besides the builder reference, so any number of instances over one builder
	/// write into the same SQL string.
	/// </summary>
	public class QSYSVER {
		/// <summary>
		/// Read and changed on every property access, and passed unchanged to each returned
		/// ComparisonOperator.
		/// </summary>
		private QueryBuilder m_queryBuilder;
		
		/// <summary>
		/// Constructs the QSYSVER object.
		/// </summary>
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public QSYSVER(QueryBuilder qb) {
			m_queryBuilder = null;
			// The argument is stored without a null check, so a null builder fails only when a
			// property is first read.
			m_queryBuilder = qb;
		}


	/// <summary>
	/// For query type 2 this appends StringTable.Get(94118); for every other value it appends
	/// 94152.
	/// </summary>
	public ComparisonOperator VER_Creator {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(94118);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(94152);
			// The new operator gets the builder reference itself, so it continues from the SQL
			// text as it stands after this append.
			return new ComparisonOperator(m_queryBuilder); 
		}

		// Assignments are dropped; only reads change the query.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Entry 94184 for type 2, 94212 otherwise.
	/// </summary>
	public ComparisonOperator VER_Date {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(94184);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(94212);
			return new ComparisonOperator(m_queryBuilder); 
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Entry 94238 for type 2, 94266 otherwise.
	/// </summary>
	public ComparisonOperator VER_GUID {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(94238);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(94266);
			return new ComparisonOperator(m_queryBuilder); 
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Entry 94292 for type 2, 94320 otherwise.
	/// </summary>
	public ComparisonOperator VER_Memo {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(94292);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(94320);
			return new ComparisonOperator(m_queryBuilder); 
		}
		

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Entry 94346 for type 2 but 29488 otherwise. The two indices are far apart, so edit each one
	/// separately.
	/// </summary>
	public ComparisonOperator VER_PK {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(94346);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(29488);
			return new ComparisonOperator(m_queryBuilder); 
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Entry 94370 for type 2, 94406 otherwise.
	/// </summary>
	public ComparisonOperator VER_Security {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(94370);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(94406);
			return new ComparisonOperator(m_queryBuilder); 
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Entry 94440 for type 2, 94478 otherwise.
	/// </summary>
	public ComparisonOperator VER_TimeStamp {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(94440);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(94478);
			return new ComparisonOperator(m_queryBuilder); 
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Entry 94514 for type 2, 94542 otherwise.
	/// </summary>
	public ComparisonOperator VER_Type {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(94514);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(94542);
			return new ComparisonOperator(m_queryBuilder); 
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Entry 94568 for type 2, 94600 otherwise.
	/// </summary>
	public ComparisonOperator VER_Update {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(94568);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(94600);
			return new ComparisonOperator(m_queryBuilder); 
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Entry 94630 for type 2, 94664 otherwise. The test is exact equality, so every other query
	/// type, including unknown ones, takes the second entry.
	/// </summary>
	public ComparisonOperator VER_Version {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(94630);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(94664);
			return new ComparisonOperator(m_queryBuilder); 
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	}
}
