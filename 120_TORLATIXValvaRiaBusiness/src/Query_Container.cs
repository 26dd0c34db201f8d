/*
 * Two classes let calling code add column names of two tables to a SQL string under construction
 * on a shared QueryBuilder, without typing the names as strings. Each is built around one
 * QueryBuilder. Reading any of its properties appends one column name directly to that builder's
 * m_sqlString and returns a new ComparisonOperator over the same builder, so the caller can go on
 * to add the comparison. Because reading a property changes the string, the order of reads is the
 * order in which names appear in the SQL.
 */
using System.Data.SqlServerCe;


using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Business
{
	#region  Class instances for selecting database columns 

	/// <summary>
	/// Column selector whose properties append names with the PX_ prefix; it keeps no state of its
	/// own apart from the builder reference.
	/// </summary>
	public class QSECPX
	{
		/// <summary>
		/// qb is stored as given and is not checked; with null, the first property read throws
		/// NullReferenceException.
		/// </summary>
		public QSECPX(QueryBuilder qb)
		{
            m_queryBuilder = null;
			m_queryBuilder = qb;
		}
        /// <summary>
        /// Shared with every ComparisonOperator returned by the getters, so all of them write into
        /// one string.
        /// </summary>
        private QueryBuilder m_queryBuilder; 
        
        #region Defintion of Fields

        /// <summary>
        /// Getter with a side effect: each read appends again, so reading it twice, even from a
        /// watch window, writes the name twice.
        /// </summary>
        public ComparisonOperator OPX_Participant_REF
        {
            get
            {
				// The name is appended with no space or separator. A string ending in "WHERE "
				// becomes "WHERE PX_Participant_REF", so any whitespace or keyword must already be
				// in place. Both branches append the same text, so m_queryType does not change the
				// output here.
				if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PX_Participant_REF"; }
				else { m_queryBuilder.m_sqlString += "PX_Participant_REF"; }
				// A fresh operator is created on every read. It refers to the same builder, not to
				// a copy.
				return new ComparisonOperator(m_queryBuilder);
            }
            // Assignments are accepted and discarded; the setter neither changes the builder nor
            // stores the value.
            set { }
        }

        public ComparisonOperator OPX_PK
        {
            get
            {
				if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PX_PK"; }
				else { m_queryBuilder.m_sqlString += "PX_PK"; }
				return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// The text appended is PX_Record_FK, which differs from the property name.
        /// </summary>
        public ComparisonOperator OPX_Record_REF
        {
            get
            {
				// After "SELECT * FROM T WHERE ", reading OPX_Record_REF leaves "SELECT * FROM T
				// WHERE PX_Record_FK" in m_sqlString.
				if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PX_Record_FK"; }
				else { m_queryBuilder.m_sqlString += "PX_Record_FK"; }
				return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OPX_TableDir_REF
        {
            get
            {
				if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PX_TableDir_REF"; }
				else { m_queryBuilder.m_sqlString += "PX_TableDir_REF"; }
				return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OPX_TimeStamp
        {
            get
            {
				if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PX_TimeStamp"; }
				else { m_queryBuilder.m_sqlString += "PX_TimeStamp"; }
				return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OPX_Type
        {
            get
            {
				if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PX_Type"; }
				else { m_queryBuilder.m_sqlString += "PX_Type"; }
				return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator OPX_Visibility
        {
            get
            {
				if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "PX_Visibility"; }
				else { m_queryBuilder.m_sqlString += "PX_Visibility"; }
				return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        #endregion
	}
    
    
    /// <summary>
    /// Column selector for names with the H_ prefix; it works the same way as QSECPX, with one
    /// builder reference and one appended name per property read.
    /// </summary>
    public class QSECHIST
	{
		/// <summary>
		/// Each instance is tied to the builder passed here, and nothing else writes m_queryBuilder
		/// after construction.
		/// </summary>
		public QSECHIST(QueryBuilder qb)
		{
			m_queryBuilder = null;
			m_queryBuilder = qb;
		}
        /// <summary>
        /// All getters of this class and all returned operators write through this one reference.
        /// </summary>
        private QueryBuilder m_queryBuilder;
        
        #region Defintion of Fields

        /// <summary>
        /// Like every getter in this class, a read appends the name as the property is named and
        /// hands back a new ComparisonOperator for the comparison.
        /// </summary>
        public ComparisonOperator H_Concerning
        {
            get
            {
				// Nothing is quoted or escaped; the name goes straight into the SQL text.
				if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "H_Concerning"; }
				else { m_queryBuilder.m_sqlString += "H_Concerning"; }
				return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator H_Contact_REF
        {
            get
            {
				if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "H_Contact_REF"; }
				else { m_queryBuilder.m_sqlString += "H_Contact_REF"; }
				return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator H_Deleted
        {
            get
            {
				if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "H_Deleted"; }
				else { m_queryBuilder.m_sqlString += "H_Deleted"; }
				return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator H_EnteringDate
        {
            get
            {
				if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "H_EnteringDate"; }
				else { m_queryBuilder.m_sqlString += "H_EnteringDate"; }
				return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator H_Memo
        {
            get
            {
				if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "H_Memo"; }
				else { m_queryBuilder.m_sqlString += "H_Memo"; }
				return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator H_PersonEntering
        {
            get
            {
				if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "H_PersonEntering"; }
				else { m_queryBuilder.m_sqlString += "H_PersonEntering"; }
				return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator H_PK
        {
            get
            {
				if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "H_PK"; }
				else { m_queryBuilder.m_sqlString += "H_PK"; }
				return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator H_Responsible
        {
            get
            {
				if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "H_Responsible"; }
				else { m_queryBuilder.m_sqlString += "H_Responsible"; }
				return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Unlike the _REF properties, this one ends in _FK, and the appended text matches that
        /// name.
        /// </summary>
        public ComparisonOperator H_Section_FK
        {
            get
            {
				if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "H_Section_FK"; }
				else { m_queryBuilder.m_sqlString += "H_Section_FK"; }
				return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator H_ShortText
        {
            get
            {
				if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "H_ShortText"; }
				else { m_queryBuilder.m_sqlString += "H_ShortText"; }
				return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator H_SortOrder
        {
            get
            {
				if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "H_SortOrder"; }
				else { m_queryBuilder.m_sqlString += "H_SortOrder"; }
				return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator H_Status
        {
            get
            {
				if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "H_Status"; }
				else { m_queryBuilder.m_sqlString += "H_Status"; }
				return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator H_SysData
        {
            get
            {
				if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "H_SysData"; }
				else { m_queryBuilder.m_sqlString += "H_SysData"; }
				return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator H_TimeStamp
        {
            get
            {
				if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "H_TimeStamp"; }
				else { m_queryBuilder.m_sqlString += "H_TimeStamp"; }
				return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        public ComparisonOperator H_Type
        {
            get
            {
				if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "H_Type"; }
				else { m_queryBuilder.m_sqlString += "H_Type"; }
				return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// Last field in the list; reading it after another field with nothing in between runs the
        /// two names together, for example H_StatusH_ValidThrough.
        /// </summary>
        public ComparisonOperator H_ValidThrough
        {
            get
            {
				// The same text is appended whatever the value of m_queryType, so H_ValidThrough
				// goes in as is.
				if (m_queryBuilder.m_queryType == 2) { m_queryBuilder.m_sqlString += "H_ValidThrough"; }
				else { m_queryBuilder.m_sqlString += "H_ValidThrough"; }
				return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        #endregion
	}

    #endregion

}
