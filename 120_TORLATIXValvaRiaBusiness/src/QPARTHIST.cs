/*
 * Builds column references for a table of history entries by appending text to a QueryBuilder
 * passed in at construction. Each property getter adds one column name to the builder's
 * m_sqlString and returns a new ComparisonOperator on that builder. The column is written bare
 * when the builder's m_queryType is INSERT and as "a.<column>" in every other case. Reads
 * therefore have side effects and must happen in the order the SQL needs. The setters are empty,
 * so assigning a property changes nothing.
 */
namespace TORLATIX.ValvaRia.Business
{
    public class QPARTHIST
    {
        // Variables
        private QueryBuilder		m_queryBuilder;
	
	    // Constructor
        public QPARTHIST (QueryBuilder qb)
	    {	
		    // Only the reference is kept; this class adds no text of its own until a property is
		    // read.
		    m_queryBuilder = qb;
	    }			
		
		#region Criterions

		public ComparisonOperator H_Concerning	
		{	
			get
			{
				// Only QueryTypes.INSERT drops the alias. Every other query type, whatever the
				// enum holds, gets the "a." prefix.
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "H_Concerning";
				else
					m_queryBuilder.m_sqlString += "a.H_Concerning";

				// The returned operator wraps the same builder as this object, so the next call on
				// it appends right after "H_Concerning" or "a.H_Concerning".
				return new ComparisonOperator(m_queryBuilder);
			}
			// An assignment such as setting H_Concerning is silently ignored; only the getter has
			// an effect.
			set{}
		}

		public ComparisonOperator H_Contact_REF	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "H_Contact_REF";
				else
					m_queryBuilder.m_sqlString += "a.H_Contact_REF";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator H_Deleted	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "H_Deleted";
				else
					m_queryBuilder.m_sqlString += "a.H_Deleted";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator H_EnteringDate	
		{	
			get
			{
				// Example: with a non-INSERT type and m_sqlString ending in "ORDER BY ", reading
				// this leaves "ORDER BY a.H_EnteringDate". Under INSERT the same read adds just
				// "H_EnteringDate".
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "H_EnteringDate";
				else
					m_queryBuilder.m_sqlString += "a.H_EnteringDate";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator H_Memo	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "H_Memo";
				else
					m_queryBuilder.m_sqlString += "a.H_Memo";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator H_Participant_FK	
		{	
			get
			{
				// Only the column text is added; no join or table name comes from this class, so
				// the "a." prefix works only if the rest of the builder's SQL defines that alias.
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "H_Participant_FK";
				else
					m_queryBuilder.m_sqlString += "a.H_Participant_FK";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator H_PersonEntering	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "H_PersonEntering";
				else
					m_queryBuilder.m_sqlString += "a.H_PersonEntering";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator H_PK	
		{	
			get
			{
				// Reading a property more than once appends its name each time, so a column that
				// should appear once must be read once per place it is needed.
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "H_PK";
				else
					m_queryBuilder.m_sqlString += "a.H_PK";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator H_Responsible	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "H_Responsible";
				else
					m_queryBuilder.m_sqlString += "a.H_Responsible";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator H_ShortText	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "H_ShortText";
				else
					m_queryBuilder.m_sqlString += "a.H_ShortText";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator H_SortOrder	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "H_SortOrder";
				else
					m_queryBuilder.m_sqlString += "a.H_SortOrder";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator H_Status	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "H_Status";
				else
					m_queryBuilder.m_sqlString += "a.H_Status";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator H_SysData	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "H_SysData";
				else
					m_queryBuilder.m_sqlString += "a.H_SysData";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator H_TimeStamp	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "H_TimeStamp";
				else
					m_queryBuilder.m_sqlString += "a.H_TimeStamp";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator H_Type	
		{	
			get
			{
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "H_Type";
				else
					m_queryBuilder.m_sqlString += "a.H_Type";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		public ComparisonOperator H_ValidThrough	
		{	
			get
			{
				// The names are appended exactly as written in these literals, with case kept, and
				// nothing checks them against the database.
				if(m_queryBuilder.m_queryType == QueryBuilder.QueryTypes.INSERT)
					m_queryBuilder.m_sqlString += "H_ValidThrough";
				else
					m_queryBuilder.m_sqlString += "a.H_ValidThrough";

				return new ComparisonOperator(m_queryBuilder);
			}
			set{}
		}

		#endregion
    }
}
