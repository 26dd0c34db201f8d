/*
 * Turns reads of location columns into SQL text by appending each column name to the shared query
 * builder's string. Every property getter checks the builder's query type: a Select query gets the
 * bare column name, and any other type gets the name with the "CN." alias in front. The getter
 * then hands back a new ComparisonOperator over the same builder, so the next part of the
 * expression keeps adding to that one string. The order in which properties are read is the order
 * the names appear in the SQL.
 */
using System.Linq;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Holds no column state of its own; every getter writes into the builder given to the
    /// constructor, so two instances made over one builder append to the same string.
    /// </summary>
    public class QLOCATION //QLOCATION TABLE
    {
        //Declare private member
        private QueryBuilder m_queryBuilder;
        //Constructor
        public QLOCATION(QueryBuilder qb) 
        { 
           //Initialize	
		   m_queryBuilder = null;
           // The builder is stored as given, with no null check; if it is null, the first property
           // read throws a NullReferenceException.
           m_queryBuilder = qb; 
        }
        /// <summary>
        /// Each read appends again, so reading this property twice in one expression writes the
        /// column name twice.
        /// </summary>
        public ComparisonOperator LOC_CityKey
        {
            // Nothing is put before the name, neither a space nor a comma, so any separator must
            // already be at the end of the builder's string.
            get
            {
            	// The query type is stored as an int, so the Select enum value is cast before the
            	// comparison, and only an exact match takes the bare name.
            	if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    // In a Select query the name is written unqualified, so with m_sqlString
                    // ending in "SELECT " the text becomes "SELECT LOC_CityKey".
                    m_queryBuilder.m_sqlString += "LOC_CityKey";
			    }
			    else
			    {
                    // Any query type other than Select gets the CN alias; with m_sqlString ending
                    // in "WHERE " the text becomes "WHERE CN.LOC_CityKey", which only resolves if
                    // the rest of the statement binds the alias CN.
                    m_queryBuilder.m_sqlString += "CN.LOC_CityKey";
			    }					
                // A new ComparisonOperator is made on every read, but it wraps the same builder,
                // so what it appends follows the column name just written.
                return new ComparisonOperator(m_queryBuilder);
            }
            // The setter body is empty, so an assignment compiles but changes neither the builder
            // nor the query text.
            set
            {
                //Read only
            }
        }
        /// <summary>
        /// The same pattern holds: the column name is appended bare for Select and with the CN
        /// prefix otherwise, then a ComparisonOperator over the shared builder is returned.
        /// </summary>
        public ComparisonOperator LOC_CityName
        {
            get
            {
            	if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    m_queryBuilder.m_sqlString += "LOC_CityName";
			    }
			    else
			    {
                    m_queryBuilder.m_sqlString += "CN.LOC_CityName";	
			    }				
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                //Read only
            }
        }
        public ComparisonOperator LOC_Community
        {
            get
            {
            	if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    m_queryBuilder.m_sqlString += "LOC_Community";
			    }
			    else
			    {
                    m_queryBuilder.m_sqlString += "CN.LOC_Community";				
			    }
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                //Read only
            }
        }
        public ComparisonOperator LOC_CommunityKey
        {
            get
            {
            	if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    m_queryBuilder.m_sqlString += "LOC_CommunityKey";
			    }
			    else
			    {
                    m_queryBuilder.m_sqlString += "CN.LOC_CommunityKey";
			    }					
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                //Read only
            }
        }
        public ComparisonOperator LOC_CountryKey
        {
            get
            {
            	if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    m_queryBuilder.m_sqlString += "LOC_CountryKey";
			    }
			    else
			    {
                    m_queryBuilder.m_sqlString += "CN.LOC_CountryKey";
			    }					
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                //Read only
            }
        }
        public ComparisonOperator LOC_CountryName
        {
            get
            {
            	if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    m_queryBuilder.m_sqlString += "LOC_CountryName";
			    }
			    else
			    {
                    m_queryBuilder.m_sqlString += "CN.LOC_CountryName";
			    }					
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                //Read only
            }
        }
        /// <summary>
        /// The getter follows the same pattern, so a filter on this column in a query other than
        /// Select reads CN.LOC_Deleted followed by whatever the returned operator appends.
        /// </summary>
        public ComparisonOperator LOC_Deleted
        {
            get
            {
            	if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    m_queryBuilder.m_sqlString += "LOC_Deleted";
			    }
			    else
			    {
                    m_queryBuilder.m_sqlString += "CN.LOC_Deleted";
			    }					
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                //Read only
            }
        }
        public ComparisonOperator LOC_District
        {
            get
            {
            	if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    m_queryBuilder.m_sqlString += "LOC_District";
			    }
			    else
			    {
                    m_queryBuilder.m_sqlString += "CN.LOC_District";
			    }					
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                //Read only
            }
        }
        public ComparisonOperator LOC_DistrictKey
        {
            get
            {
            	if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    m_queryBuilder.m_sqlString += "LOC_DistrictKey";
			    }
			    else
			    {
                    m_queryBuilder.m_sqlString += "CN.LOC_DistrictKey";
			    }					
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                //Read only
            }
        }
        public ComparisonOperator LOC_Division
        {
            get
            {
            	if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    m_queryBuilder.m_sqlString += "LOC_Division";
			    }
			    else
			    {
                    m_queryBuilder.m_sqlString += "CN.LOC_Division";
			    }					
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                //Read only
            }
        }
        /// <summary>
        /// LOC_Key and LOC_PK are two separate columns; each appends only its own name.
        /// </summary>
        public ComparisonOperator LOC_Key
        {
            get
            {
            	if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    m_queryBuilder.m_sqlString += "LOC_Key";
			    }
			    else
			    {
                    m_queryBuilder.m_sqlString += "CN.LOC_Key";
			    }					
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                //Read only
            }
        }
        public ComparisonOperator LOC_Memo
        {
            get
            {
            	if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    m_queryBuilder.m_sqlString += "LOC_Memo";
			    }
			    else
			    {
                    m_queryBuilder.m_sqlString += "CN.LOC_Memo";
			    }					
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                //Read only
            }
        }
        public ComparisonOperator LOC_Ownership
        {
            get
            {
            	if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    m_queryBuilder.m_sqlString += "LOC_Ownership";
			    }
			    else
			    {
                    m_queryBuilder.m_sqlString += "CN.LOC_Ownership";
			    }					
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                //Read only
            }
        }
        /// <summary>
        /// Prefix selection is the same here: bare LOC_PK for Select, CN.LOC_PK for every other
        /// query type.
        /// </summary>
        public ComparisonOperator LOC_PK
        {
            get
            {
            	if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    m_queryBuilder.m_sqlString += "LOC_PK";
			    }
			    else
			    {
                    m_queryBuilder.m_sqlString += "CN.LOC_PK";
			    }					
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                //Read only
            }
        }
        public ComparisonOperator LOC_SortOrder
        {
            get
            {
            	if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    m_queryBuilder.m_sqlString += "LOC_SortOrder";
			    }
			    else
			    {
                    m_queryBuilder.m_sqlString += "CN.LOC_SortOrder";
			    }					
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                //Read only
            }
        }
        public ComparisonOperator LOC_StreetKey
        {
            get
            {
            	if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    m_queryBuilder.m_sqlString += "LOC_StreetKey";
			    }
			    else
			    {
                    m_queryBuilder.m_sqlString += "CN.LOC_StreetKey";
			    }					
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                //Read only
            }
        }
        public ComparisonOperator LOC_StreetName
        {
            get
            {
            	if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    m_queryBuilder.m_sqlString += "LOC_StreetName";
			    }
			    else
			    {
                    m_queryBuilder.m_sqlString += "CN.LOC_StreetName";
			    }					
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                //Read only
            }
        }
        /// <summary>
        /// The getter's effect is a write to the builder, so a read made only to inspect the value
        /// also changes the query text.
        /// </summary>
        public ComparisonOperator LOC_SysData
        {
            get 
            {
            	if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    m_queryBuilder.m_sqlString += "LOC_SysData";
			    }
			    else
			    {
                    m_queryBuilder.m_sqlString += "CN.LOC_SysData";
			    }					
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                //Read only
            }
        }
        /// <summary>
        /// The same query type test picks the prefix; the appended text is the column name with no
        /// quoting or escaping.
        /// </summary>
        public ComparisonOperator LOC_TimeStamp
        {
            get 
            {
    			if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    m_queryBuilder.m_sqlString += "LOC_TimeStamp";
			    }
			    else
			    {
                    m_queryBuilder.m_sqlString += "CN.LOC_TimeStamp";
			    }					
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
                //Read only
            }
        }
        /// <summary>
        /// As in every property in this class, the string appended in both branches differs only by
        /// the CN prefix, so a renamed column must be changed in both places.
        /// </summary>
        public ComparisonOperator LOC_Type
        {
            get
            {
    			if (m_queryBuilder.m_queryType == (int)SQLStatementType.Select)
			    {
                    m_queryBuilder.m_sqlString += "LOC_Type";
			    }
			    else
			    {
                    m_queryBuilder.m_sqlString += "CN.LOC_Type";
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
