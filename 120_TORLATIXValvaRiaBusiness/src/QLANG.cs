/*
 * Builds column names for a language table into a shared SQL string held by a QueryBuilder. Each
 * property getter appends one column name to the builder's m_sqlString and returns a
 * ComparisonOperator tied to the same builder, so a caller reads a field and then picks a
 * comparison that continues the same text. The prefix is "Lang_" when the builder's m_queryType is
 * 2 and "LANG_" for any other value. The setters accept and discard values, so only reads change
 * the builder.
 */
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// Provides Property-based language/field functions to use with the QueryBuilder.
	/// </summary>
    public class QLANG
    {
        /// <summary>
        /// Every getter appends to this builder's m_sqlString, so all field reads through one QLANG
        /// instance extend a single SQL text in the order they happen.
        /// </summary>
        private QueryBuilder m_queryBuilder;

		/// <summary>
		/// Initiates a new instance of the class.
		/// </summary>
		/// <param name="qb">The QueryBuilder object</param>
        public QLANG( QueryBuilder qb )
        {
            m_queryBuilder = null;
            // qb is not checked, so a null value only surfaces on the first property read, which
            // then throws NullReferenceException when it reads m_queryType.
            m_queryBuilder = qb;
        }

		/// <summary>
		/// The Caption field.
		/// </summary>
        public ComparisonOperator LANG_Caption
        {
            get
            {
                // Only the prefix case differs: with m_queryType 2 this appends "Lang_Caption",
                // and with any other value, 0 included, it appends "LANG_Caption". No space or
                // separator is added, so any spacing must come from the text already in
                // m_sqlString.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Lang_Caption"; else m_queryBuilder.m_sqlString += "LANG_Caption";
                // The returned ComparisonOperator is built on the same builder, so the comparison
                // chosen next is written directly after the column name.
                return new ComparisonOperator(m_queryBuilder);
            }
            // An assignment is discarded and appends nothing.
            set { }
        }

		/// <summary>
		/// The Deleted field.
		/// </summary>
        public ComparisonOperator LANG_Deleted
        {
            get
            {
                // Reading is not idempotent: reading LANG_Deleted twice appends the column name
                // twice, for example "LANG_DeletedLANG_Deleted".
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Lang_Deleted"; else m_queryBuilder.m_sqlString += "LANG_Deleted";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

		/// <summary>
		/// The Key field.
		/// </summary>
        public ComparisonOperator LANG_Key
        {
            get
            {
                // Each read also creates a new ComparisonOperator, while all of them share the one
                // builder.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Lang_Key"; else m_queryBuilder.m_sqlString += "LANG_Key";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

		/// <summary>
		/// The Language field.
		/// </summary>
        public ComparisonOperator LANG_Language
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Lang_Language"; else m_queryBuilder.m_sqlString += "LANG_Language";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

		/// <summary>
		/// The PK field.
		/// </summary>
        public ComparisonOperator LANG_PK
        {
            get
            {
                // With m_queryType 2 the text becomes "Lang_PK", otherwise "LANG_PK".
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Lang_PK"; else m_queryBuilder.m_sqlString += "LANG_PK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

		/// <summary>
		/// The Program_FK field.
		/// </summary>
        public ComparisonOperator LANG_Program_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Lang_Program_FK"; else m_queryBuilder.m_sqlString += "LANG_Program_FK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

		/// <summary>
		/// The Section field.
		/// </summary>
        public ComparisonOperator LANG_Section
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Lang_Section"; else m_queryBuilder.m_sqlString += "LANG_Section";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

		/// <summary>
		/// The SortOrder field.
		/// </summary>
        public ComparisonOperator LANG_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Lang_SortOrder"; else m_queryBuilder.m_sqlString += "LANG_SortOrder";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

		/// <summary>
		/// The Sysdata field.
		/// </summary>
        public ComparisonOperator LANG_SysData
        {
            get
            {
                // The appended name is spelled "Sysdata" with a lower-case d, although the
                // property is named LANG_SysData.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Lang_Sysdata"; else m_queryBuilder.m_sqlString += "LANG_Sysdata";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

		/// <summary>
		/// The TimeStamp field.
		/// </summary>
        public ComparisonOperator LANG_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Lang_TimeStamp"; else m_queryBuilder.m_sqlString += "LANG_TimeStamp";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

		/// <summary>
		/// The User_FK field.
		/// </summary>
        public ComparisonOperator LANG_User_FK
        {
            get
            {
                // As with every field above, the order of reads sets the order of column names in
                // m_sqlString.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Lang_User_FK"; else m_queryBuilder.m_sqlString += "LANG_User_FK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
