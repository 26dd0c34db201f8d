/*
 * Turns property reads into SQL text: each getter appends one column name to the m_sqlString of
 * the QueryBuilder given at construction, then returns a new ComparisonOperator over that same
 * builder so the caller can go on to write the comparison. The builder's m_queryType chooses the
 * spelling: the SOC_ name when it is 2, the LSSOC_ name for any other value. Every read changes
 * the shared string, so the order of property reads is the order of names in the SQL, and reading
 * one property twice writes its name twice.
 */
#region Using
 
     
#endregion
 
namespace TORLATIX.ValvaRia.Business
{
       public class QLSSOC
	{
		/// <summary>
		/// Held by reference, so text appended here lands in whatever query that builder is
		/// assembling, and each ComparisonOperator returned below receives this same builder.
		/// </summary>
		private QueryBuilder m_queryBuilder;
		/// <summary>
		/// Stores qb as given with no check; if qb is null, construction succeeds but the first
		/// property read throws a NullReferenceException.
		/// </summary>
		public QLSSOC(QueryBuilder  qb) : base()
		{
			m_queryBuilder = null;
			m_queryBuilder = qb;
		}
		
		/// <summary>
		/// The name is appended with no leading space or separator, so any keyword or whitespace
		/// before the column must already be in m_sqlString; for example, with m_queryType 2 the
		/// text grows by exactly "SOC_Deleted".
		/// </summary>
		public ComparisonOperator SOC_Deleted
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_Deleted";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_Deleted";
				// A fresh ComparisonOperator is made on each read, and it is handed the same
				// builder reference whose m_sqlString was just extended.
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SOC_InletBranches
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_InletBranches";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_InletBranches";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SOC_InletLists
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_InletLists";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_InletLists";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SOC_InnerDiameter
		{
			get 
			{
				// Any m_queryType other than 2, including 0 or negative values, takes the else
				// branch; a builder of type 1 gets "LSSOC_InnerDiameter".
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_InnerDiameter";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_InnerDiameter";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SOC_LateralSection_FK
		{
			get 
			{
				// The two spellings differ only at the front: SOC_LateralSection_FK becomes
				// LSSOC_LateralSection_FK, and the rest of the name is the same in both branches.
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_LateralSection_FK";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_LateralSection_FK";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SOC_Material
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_Material";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_Material";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SOC_Memo
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_Memo";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_Memo";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SOC_OuterDiameter
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_OuterDiameter";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_OuterDiameter";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SOC_PackerLength
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_PackerLength";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_PackerLength";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SOC_Picture
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_Picture";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_Picture";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// The key column uses the same two spellings; reading SOC_PK and then SOC_Type on one
		/// builder of type 2 yields "SOC_PKSOC_Type" unless something in between adds text.
		/// </summary>
		public ComparisonOperator SOC_PK
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_PK";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_PK";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SOC_Point_REF
		{
			get 
			{
				// Each getter tests m_queryType again at read time, so if the builder's type
				// changes between two reads, the two names get different prefixes.
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_Point_REF";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_Point_REF";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SOC_Position
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_Position";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_Position";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SOC_Shape
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_Shape";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_Shape";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SOC_SortOrder
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_SortOrder";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_SortOrder";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SOC_Surface
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_Surface";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_Surface";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// The two literals in each getter have to be kept in step by hand, since neither is built
		/// from the property name; a typo in one branch shows up only in queries of that type.
		/// </summary>
		public ComparisonOperator SOC_SurfaceExtra
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_SurfaceExtra";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_SurfaceExtra";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SOC_SurfaceOther
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_SurfaceOther";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_SurfaceOther";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SOC_SurfaceSensor
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_SurfaceSensor";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_SurfaceSensor";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SOC_SurfaceTank
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_SurfaceTank";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_SurfaceTank";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SOC_SysData
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_SysData";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_SysData";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SOC_TimeStamp
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_TimeStamp";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_TimeStamp";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SOC_TubeInnerDiameter
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_TubeInnerDiameter";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_TubeInnerDiameter";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SOC_TubeLength
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_TubeLength";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_TubeLength";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SOC_Type
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_Type";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_Type";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SOC_Volume
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_Volume";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_Volume";
				// The returned operator is the only thing the caller gets back, but discarding it
				// still leaves "SOC_Volume" or "LSSOC_Volume" appended, because the write happens
				// before the return.
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator SOC_VolumeExtra
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_VolumeExtra";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_VolumeExtra";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		/// <summary>
		/// The column text is spelled "SOC_VolumnOther" or "LSSOC_VolumnOther", matching the
		/// property name letter for letter, so renaming either one changes the SQL this getter
		/// emits.
		/// </summary>
		public ComparisonOperator SOC_VolumnOther
		{
			get 
			{
				if (m_queryBuilder.m_queryType == 2) 
					m_queryBuilder.m_sqlString += "SOC_VolumnOther";
				else 
					m_queryBuilder.m_sqlString += "LSSOC_VolumnOther";
				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

	}
 
}
