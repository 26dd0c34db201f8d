/*
 * Builds SQL text from property reads. Each getter appends one fixed name to the string held by
 * the shared QueryBuilder and returns a ComparisonOperator over that same builder, so a column
 * read leads straight into a comparison. The name is wrapped in square brackets only when the
 * builder's query type is QT_SELECT, and is written bare for every other type. All output
 * accumulates in the builder, so names appear in the SQL in the order the properties are read.
 * Every setter discards its value.
 */
using TORLATIX.Core_VX;

namespace TORLATIX.ValvaRia.Business
{
	public class QLSOBSMM
	{
        #region initialization

		/// <summary>
		/// Shared with the caller and with every ComparisonOperator returned below; this class only
		/// appends to its m_sqlString and never clears it.
		/// </summary>
		private QueryBuilder m_queryBuilder = null;
		/// <summary>
		/// Stores the builder without checking it; with a null qb the constructor still succeeds,
		/// and the first property read throws a NullReferenceException.
		/// </summary>
		public QLSOBSMM( QueryBuilder qb )
		{
			m_queryBuilder = qb;
		}		

        #endregion

        #region columns
        public ComparisonOperator OMM_Deleted
		{
			get
			{
                // Reading is not free of side effects: each read appends again, so reading
                // OMM_Deleted twice under QT_SELECT adds "[OMM_Deleted][OMM_Deleted]".
                if (m_queryBuilder.m_queryType == QueryType.QT_SELECT)
            		m_queryBuilder.m_sqlString += "[OMM_Deleted]";
		        else 
			        m_queryBuilder.m_sqlString += "OMM_Deleted";
				// Each read makes a new operator, but it wraps the same builder, so whatever the
				// caller applies next is appended right after this name.
				return new ComparisonOperator(m_queryBuilder);
			}
			// Assignment neither writes SQL nor stores anything, so these properties work only
			// through their getters.
			set { ; }
		}    

		public ComparisonOperator OMM_FileName
		{
			get
			{
                // Worked case: if the builder holds "X " with type QT_SELECT, the result is "X
                // [OMM_FileName]"; with any other type it is "X OMM_FileName".
                if (m_queryBuilder.m_queryType == QueryType.QT_SELECT)
					m_queryBuilder.m_sqlString += "[OMM_FileName]";
				else 
					m_queryBuilder.m_sqlString += "OMM_FileName";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { ; }
		}    

		public ComparisonOperator OMM_FileNo
		{
			get
			{
                if (m_queryBuilder.m_queryType == QueryType.QT_SELECT)
					m_queryBuilder.m_sqlString += "[OMM_FileNo]";
				else 
					m_queryBuilder.m_sqlString += "OMM_FileNo";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { ; }
		}    

		public ComparisonOperator OMM_FilePath
		{
			get
			{
                if (m_queryBuilder.m_queryType == QueryType.QT_SELECT)
					m_queryBuilder.m_sqlString += "[OMM_FilePath]";
				else 
					m_queryBuilder.m_sqlString += "OMM_FilePath";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { ; }
		}    

		public ComparisonOperator OMM_FileType
		{
			get
			{
                if (m_queryBuilder.m_queryType == QueryType.QT_SELECT)
					m_queryBuilder.m_sqlString += "[OMM_FileType]";
				else 
					m_queryBuilder.m_sqlString += "OMM_FileType";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { ; }
		}    

		public ComparisonOperator OMM_HostDir_REF
		{
			get
			{
                if (m_queryBuilder.m_queryType == QueryType.QT_SELECT)
					m_queryBuilder.m_sqlString += "[OMM_HostDir_REF]";
				else 
					m_queryBuilder.m_sqlString += "OMM_HostDir_REF";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { ; }
		}    

		public ComparisonOperator OMM_Key
		{
			get
			{
                if (m_queryBuilder.m_queryType == QueryType.QT_SELECT)
					m_queryBuilder.m_sqlString += "[OMM_Key]";
				else 
					m_queryBuilder.m_sqlString += "OMM_Key";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { ; }
		}    

		public ComparisonOperator OMM_Observation_FK
		{
			get
			{
                if (m_queryBuilder.m_queryType == QueryType.QT_SELECT)
					m_queryBuilder.m_sqlString += "[OMM_Observation_FK]";
				else 
					m_queryBuilder.m_sqlString += "OMM_Observation_FK";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { ; }
		}    

		public ComparisonOperator OMM_PK
		{
			get
			{
                if (m_queryBuilder.m_queryType == QueryType.QT_SELECT)
					m_queryBuilder.m_sqlString += "[OMM_PK]";
				else 
					m_queryBuilder.m_sqlString += "OMM_PK";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { ; }
		}    

		public ComparisonOperator OMM_SortOrder
		{
			get
			{
                if (m_queryBuilder.m_queryType == QueryType.QT_SELECT)
					m_queryBuilder.m_sqlString += "[OMM_SortOrder]";
				else 
					m_queryBuilder.m_sqlString += "OMM_SortOrder";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { ; }
		}    

		public ComparisonOperator OMM_SysData
		{
			get
			{
                if (m_queryBuilder.m_queryType == QueryType.QT_SELECT)
					m_queryBuilder.m_sqlString += "[OMM_SysData]";
				else 
					m_queryBuilder.m_sqlString += "OMM_SysData";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { ; }
		}    

		public ComparisonOperator OMM_TargetDisk
		{
			get
			{
                if (m_queryBuilder.m_queryType == QueryType.QT_SELECT)
					m_queryBuilder.m_sqlString += "[OMM_TargetDisk]";
				else 
					m_queryBuilder.m_sqlString += "OMM_TargetDisk";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { ; }
		}    

		public ComparisonOperator OMM_TargetName
		{
			get
			{
                if (m_queryBuilder.m_queryType == QueryType.QT_SELECT)
					m_queryBuilder.m_sqlString += "[OMM_TargetName]";
				else 
					m_queryBuilder.m_sqlString += "OMM_TargetName";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { ; }
		}    
		
		public ComparisonOperator OMM_TimeStamp
		{
			get
			{
                if (m_queryBuilder.m_queryType == QueryType.QT_SELECT)
					m_queryBuilder.m_sqlString += "[OMM_TimeStamp]";
				else 
					m_queryBuilder.m_sqlString += "OMM_TimeStamp";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { ; }
		}    
        
		public ComparisonOperator OMM_Type
		{
			get
			{
                // The properties in this region differ only in the two literals they append, so
                // both literals must be changed together when a name is copied or renamed.
                if (m_queryBuilder.m_queryType == QueryType.QT_SELECT)
					m_queryBuilder.m_sqlString += "[OMM_Type]";
				else 
					m_queryBuilder.m_sqlString += "OMM_Type";
				return new ComparisonOperator(m_queryBuilder);
			}
			set { ; }
		}    
        #endregion
	};
}
