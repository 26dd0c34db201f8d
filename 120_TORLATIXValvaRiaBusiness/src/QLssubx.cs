/*
 * Appends the names of the OSX columns to the shared builder's SQL string in the same way as the
 * location columns: a bare name for Select queries and a name with the CN prefix otherwise. Each
 * getter then returns a new ComparisonOperator over the same builder, so the order of reads sets
 * the order of the text.
 */
using System.Linq;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Keeps only the builder reference; all output goes into that builder's m_sqlString.
    /// </summary>
    public class QLSSUBX //QLSSUBX TABLE
    {
        //Declare private member
        private QueryBuilder m_queryBuilder;
        //Constructor
        public QLSSUBX(QueryBuilder qb) 
        { 
           //Initialize	
           m_queryBuilder = null;
           // The builder is kept without a check; a null builder fails on the first property read.
           m_queryBuilder = qb; 
        }
        /// <summary>
        /// With a query type other than Select and m_sqlString ending in "WHERE ", a read leaves
        /// "WHERE CN.OSX_LateralSection_FK".
        /// </summary>
        public ComparisonOperator OSX_LateralSection_FK
        {
            get
            {
    			if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    m_queryBuilder.m_sqlString += "OSX_LateralSection_FK";
			    }
			    else
			    {
                    m_queryBuilder.m_sqlString += "CN.OSX_LateralSection_FK";
			    }				
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assignments are accepted and have no effect.
            set
            {
                //Read only
            }
        }
        public ComparisonOperator OSX_PK
        {
            get
            {
    			if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    m_queryBuilder.m_sqlString += "OSX_PK";
			    }
			    else
			    {
                    m_queryBuilder.m_sqlString += "CN.OSX_PK";
			    }			
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                //Read only
            }
        }
        public ComparisonOperator OSX_Subscription_FK
        {
            get
            {
    			if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    m_queryBuilder.m_sqlString += "OSX_Subscription_FK";
			    }
			    else
			    {
                    m_queryBuilder.m_sqlString += "CN.OSX_Subscription_FK";
			    }				
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                //Read only
            }
        }
        public ComparisonOperator OSX_TimeStamp
        {
            get
            {
    			if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    m_queryBuilder.m_sqlString += "OSX_TimeStamp";
			    }
			    else
			    {
                    m_queryBuilder.m_sqlString += "CN.OSX_TimeStamp";
			    }			
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                //Read only
            }
        }
        /// <summary>
        /// Like every getter here, each read appends once more, with no separator added before the
        /// name.
        /// </summary>
        public ComparisonOperator OSX_User_REF
        {
            get
            {
    			if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    m_queryBuilder.m_sqlString += "OSX_User_REF";
			    }
			    else
			    {
                    m_queryBuilder.m_sqlString += "CN.OSX_User_REF";
			    }			
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                //Read only
            }
        }
    }
}
