/*
 * Appends SQL fragments for the LIST_ properties to a shared QueryBuilder and hands back a
 * ComparisonOperator, so callers build a query by reading properties in sequence. Every getter
 * checks m_queryBuilder.m_queryType, appends one of two StringTable entries to
 * m_queryBuilder.m_sqlString, and returns a new ComparisonOperator over the same builder. Because
 * this work happens inside getters, the order in which properties are read is the order of their
 * fragments in the SQL string. Reading one property twice appends its fragment twice, and setters
 * accept a value but do nothing.
 */
using TORLATIX.Core;
using System.Data.SqlServerCe;
using System.Data.SqlClient;

namespace TORLATIX.ValvaRia.Business {
	/// <summary>
	/// Instances hold no SQL of their own and depend on the builder they share with the rest of the
	/// query chain, so several instances built over one QueryBuilder all write into the same
	/// string.
	/// </summary>
	public class QSYSLIST {
		/// <summary>
		/// This builder is shared, not owned: the same instance is passed to each
		/// ComparisonOperator created here, and its m_queryType and m_sqlString are read and
		/// changed on every property access.
		/// </summary>
		private QueryBuilder m_queryBuilder;
		
		/// <summary>
		/// Constructs the QSYSLIST object.
		/// </summary>
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public QSYSLIST(QueryBuilder qb) {
			m_queryBuilder = null;
			// No null check is made, so a null qb is accepted here and only fails with a
			// NullReferenceException at the first property read, when m_queryType is dereferenced.
			m_queryBuilder = qb;
		}


	/// <summary>
	/// Reading this appends StringTable.Get(144716) when m_queryType is 2 and
	/// StringTable.Get(144760) for any other value, including 0 or negative ones. The test is exact
	/// equality, so no other query type takes the first branch.
	/// </summary>
	public ComparisonOperator LIST_BasedOn_REF {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(144716);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(144760);
			// A fresh ComparisonOperator is built on every read and is handed the builder
			// reference itself, not the SQL text, so it sees m_sqlString as it stands after this
			// append.
			return new ComparisonOperator(m_queryBuilder); 
		}

		// The empty setter discards the assigned value and leaves m_sqlString untouched, so only
		// reads affect the query.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Same pattern, using entry 78776 for query type 2 and 78812 otherwise.
	/// </summary>
	public ComparisonOperator LIST_Caption {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(78776);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(78812);
			return new ComparisonOperator(m_queryBuilder); 
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Query type 2 appends entry 144802, and every other type appends 144834.
	/// </summary>
	public ComparisonOperator LIST_Color {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(144802);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(144834);
			return new ComparisonOperator(m_queryBuilder); 
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Chooses between entries 78920 (type 2) and 78956 (others), and the returned operator again
	/// shares the builder.
	/// </summary>
	public ComparisonOperator LIST_Comment {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(78920);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(78956);
			return new ComparisonOperator(m_queryBuilder); 
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Appends entry 79080 for type 2 or 79116 otherwise, so reading it after another property
	/// concatenates both fragments in read order.
	/// </summary>
	public ComparisonOperator LIST_Deleted {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(79080);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(79116);
			return new ComparisonOperator(m_queryBuilder); 
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Type 2 uses entry 79150 and other types use 79194. Nothing is trimmed or separated; the
	/// fragment is appended exactly as fetched.
	/// </summary>
	public ComparisonOperator LIST_Description {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(79150);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(79194);
			return new ComparisonOperator(m_queryBuilder); 
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Entry 79434 for type 2, 79470 otherwise.
	/// </summary>
	public ComparisonOperator LIST_Icon_ID {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(79434);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(79470);
			return new ComparisonOperator(m_queryBuilder); 
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Entry 144864 for type 2, 144906 otherwise. The choice is made again on every read, so
	/// changing m_queryType between reads changes which fragment is appended.
	/// </summary>
	public ComparisonOperator LIST_Icon_Image {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(144864);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(144906);
			return new ComparisonOperator(m_queryBuilder); 
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Entry 79504 for type 2, 79542 otherwise.
	/// </summary>
	public ComparisonOperator LIST_Internal {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(79504);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(79542);
			return new ComparisonOperator(m_queryBuilder); 
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Entry 79578 for type 2, 79608 otherwise.
	/// </summary>
	public ComparisonOperator LIST_Item {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(79578);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(79608);
			return new ComparisonOperator(m_queryBuilder); 
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Entry 144946 for type 2, 144976 otherwise.
	/// </summary>
	public ComparisonOperator LIST_Name {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(144946);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(144976);
			return new ComparisonOperator(m_queryBuilder); 
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Entry 79932 for type 2, 79958 otherwise.
	/// </summary>
	public ComparisonOperator LIST_PK {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(79932);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(79958);
			return new ComparisonOperator(m_queryBuilder); 
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Entry 80180 for type 2 and 17624 otherwise. The two indices of a pair need not lie near each
	/// other, so check each one on its own when editing.
	/// </summary>
	public ComparisonOperator LIST_SortOrder {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(80180);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(17624);
			return new ComparisonOperator(m_queryBuilder); 
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Entry 145004 for type 2, 145036 otherwise.
	/// </summary>
	public ComparisonOperator LIST_State {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(145004);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(145036);
			return new ComparisonOperator(m_queryBuilder); 
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Entry 80220 for type 2, 80256 otherwise.
	/// </summary>
	public ComparisonOperator LIST_SysData {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(80220);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(80256);
			return new ComparisonOperator(m_queryBuilder); 
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Entry 80290 for type 2, 80330 otherwise.
	/// </summary>
	public ComparisonOperator LIST_TimeStamp {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(80290);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(80330);
			return new ComparisonOperator(m_queryBuilder); 
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	

	/// <summary>
	/// Entry 145066 for type 2, 145110 otherwise; like the rest, its setter ignores assignments.
	/// </summary>
	public ComparisonOperator LIST_Variant_REF {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get { 
			// Special treatment of SSCE because it doesn't support numbered columns 
			if (m_queryBuilder.m_queryType == 2) 
				m_queryBuilder.m_sqlString += StringTable.Get(145066);
			else
				m_queryBuilder.m_sqlString += StringTable.Get(145110);
			return new ComparisonOperator(m_queryBuilder); 
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set{}
	}
		
	}
}
