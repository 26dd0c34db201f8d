#pragma warning disable 0162
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.Business
{
    public  class QUSRLOG
    {
        private TORLATIX.Data.QueryBuilder m_queryBuilder;


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public  QUSRLOG(QueryBuilder qb)
        {
            m_queryBuilder = null;
            m_queryBuilder = qb;
        }


        /// <summary>
        ///Transfer to office update
        /// </summary>	
        public  ComparisonOperator L_Appendix
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
            	if(m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT) m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_APPENDIX_REF;
                 else                m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_APPENDIX_NOREF; 
                 return new TORLATIX.Data.ComparisonOperator(m_queryBuilder);   
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }	
        /// <summary>
        ///Database fails
        /// </summary>	
        public  ComparisonOperator L_Count
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
            	if(m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT) m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_COUNT_REF;
                 else                m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_COUNT_NOREF; 
                 return new TORLATIX.Data.ComparisonOperator(m_queryBuilder);   
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }	
        /// <summary>
        ///FROM-> Database ifral unique number
        /// </summary>	
        public  ComparisonOperator L_Database_REF
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
            	if(m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT) m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_DATABASE_REF_REF;
                 else                m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_DATABASE_REF_NOREF; 
                 return new TORLATIX.Data.ComparisonOperator(m_queryBuilder);   
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }	
        /// <summary>
        ///Edit date/time
        /// </summary>	
        public  ComparisonOperator L_DateTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
            	if(m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT) m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_DATETIME_REF;
                 else                m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_DATETIME_NOREF; 
                 return new TORLATIX.Data.ComparisonOperator(m_queryBuilder);   
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }	
        /// <summary>
        ///Erased
        /// </summary>	
        public  ComparisonOperator L_Deleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
            	if(m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT) m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_DELETED_REF;
                 else                m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_DELETED_NOREF; 
                 return new TORLATIX.Data.ComparisonOperator(m_queryBuilder);   
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }	
        /// <summary>
        ///Data set identifier
        /// </summary>	
        public  ComparisonOperator L_Key
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
            	if(m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT) m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_KEY_REF;
                 else                m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_KEY_NOREF; 
                 return new TORLATIX.Data.ComparisonOperator(m_queryBuilder);   
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }	
        /// <summary>
        ///Memo text field
        /// </summary>	
        public  ComparisonOperator L_Memo
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
            	if(m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT) m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_MEMO_REF;
                 else                m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_MEMO_NOREF; 
                 return new TORLATIX.Data.ComparisonOperator(m_queryBuilder);   
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }	
        /// <summary>
        ///TO-> Main Database ifral unique number
        /// </summary>	
        public  ComparisonOperator L_PK
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
            	if(m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT) m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_PK_REF;
                 else                m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_PK_NOREF; 
                 return new TORLATIX.Data.ComparisonOperator(m_queryBuilder);   
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }	
        /// <summary>
        ///FROM-> File Database ifral number (File Key)
        /// </summary>	
        public  ComparisonOperator L_Record_REF
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
            	if(m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT) m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_RECORD_REF_REF;
                 else                m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_RECORD_REF_NOREF; 
                 return new TORLATIX.Data.ComparisonOperator(m_queryBuilder);   
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }	
        /// <summary>
        ///TO-> Reference number (File for comparison of results
        /// </summary>	
        public  ComparisonOperator L_Reference_REF
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
            	if(m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT) m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_REFERENCE_REF_REF;
                 else                m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_REFERENCE_REF_NOREF; 
                 return new TORLATIX.Data.ComparisonOperator(m_queryBuilder);   
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }	
        /// <summary>
        ///Result of comparative analysis for transmission to the central database
        /// </summary>	
        public  ComparisonOperator L_Result
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
            	if(m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT) m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_RESULT_REF;
                 else                m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_RESULT_NOREF; 
                 return new TORLATIX.Data.ComparisonOperator(m_queryBuilder);   
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }	
        /// <summary>
        ///Sort order
        /// </summary>	
        public  ComparisonOperator L_SortOrder
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
            	if(m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT) m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_SORTORDER_REF;
                 else                m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_SORTORDER_NOREF; 
                 return new TORLATIX.Data.ComparisonOperator(m_queryBuilder);   
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }	
        /// <summary>
        ///Status
        /// </summary>	
        public  ComparisonOperator L_Status
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
            	if(m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT) m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_STATUS_REF;
                 else                m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_STATUS_NOREF; 
                 return new TORLATIX.Data.ComparisonOperator(m_queryBuilder);   
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }	
        /// <summary>
        ///Should from the various sub-areas of QUSROLG records
        /// </summary>	
        public  ComparisonOperator L_SysData
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
            	if(m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT) m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_SYSDATA_REF;
                 else                m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_SYSDATA_NOREF; 
                 return new TORLATIX.Data.ComparisonOperator(m_queryBuilder);   
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }	
        /// <summary>
        ///TO-> Dynamic file number (Database file
        /// </summary>	
        public  ComparisonOperator L_TableDir_REF
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
            	if(m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT) m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_TABLEDIR_REF_REF;
                 else                m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_TABLEDIR_REF_NOREF; 
                 return new TORLATIX.Data.ComparisonOperator(m_queryBuilder);   
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }	
        /// <summary>
        ///Automatically assigned a unique number per workstation
        /// </summary>	
        public  ComparisonOperator L_TimeStamp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
            	if(m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT) m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_TIMESTAMP_REF;
                 else                m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_TIMESTAMP_NOREF; 
                 return new TORLATIX.Data.ComparisonOperator(m_queryBuilder);   
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }	
        /// <summary>
        ///Type of structural data
        /// </summary>	
        public  ComparisonOperator L_Type
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
            	if(m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT) m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_TYPE_REF;
                 else                m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_TYPE_NOREF; 
                 return new TORLATIX.Data.ComparisonOperator(m_queryBuilder);   
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }	
        /// <summary>
        ///User ID
        /// </summary>	
        public  ComparisonOperator L_User
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
            	if(m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT) m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_USER_REF;
                 else                m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_USER_NOREF; 
                 return new TORLATIX.Data.ComparisonOperator(m_queryBuilder);   
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }	
        /// <summary>
        ///Target software version of central databank
        /// </summary>	
        public  ComparisonOperator L_Version
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
            	if(m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT) m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_VERSION_REF;
                 else                m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_VERSION_NOREF; 
                 return new TORLATIX.Data.ComparisonOperator(m_queryBuilder);   
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }	
        /// <summary>
        ///Workstation identification (Indentifer details should be kept out of here
        /// </summary>	
        public  ComparisonOperator L_Workstation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
            	if(m_queryBuilder.m_queryType == QueryBuilder.QueryType.SELECT) m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_WORKSTATION_REF;
                 else                m_queryBuilder.m_sqlString += ValvaRia.Business.Parameters.BEZ_QUSRLOG_L_WORKSTATION_NOREF; 
                 return new TORLATIX.Data.ComparisonOperator(m_queryBuilder);   
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
            }
        }	
    }
}
#pragma warning restore  0162
#pragma warning disable 1591
#pragma warning restore 1591
