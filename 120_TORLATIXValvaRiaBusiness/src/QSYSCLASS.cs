/*
 * Builds column names for a system class table into the SQL string of a shared QueryBuilder.
 * Reading any property appends that column's name to the builder's m_sqlString and returns a new
 * ComparisonOperator on the same builder, so a field read is followed by a comparison that keeps
 * extending the same text. When m_queryType is 2 the prefix is "Class_", and for any other value
 * it is "CLASS_". Every setter is empty, so the builder changes only through reads, and the order
 * of reads sets the order of the text.
 */
using System;
using TORLATIX.ValvaRia.Data;

namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// Provides Property-based system class/field functions to use with the QueryBuilder.
	/// </summary>
    public class QSYSCLASS
    {
        /// <summary>
        /// This is the single builder that every getter writes into. Two QSYSCLASS instances built
        /// on the same QueryBuilder therefore append to one shared m_sqlString.
        /// </summary>
        private QueryBuilder m_queryBuilder;

		/// <summary>
		/// Initiates a new instance of the class.
		/// </summary>
		/// <param name="qb">The QueryBuilder object</param>
        public QSYSCLASS( QueryBuilder qb )
        {
            m_queryBuilder = null;
            // The argument is stored without a null check, so a null qb makes the first field read
            // throw NullReferenceException.
            m_queryBuilder = qb;
        }

		/// <summary>
		/// The ButtonCaption field.
		/// </summary>
        public ComparisonOperator CLASS_ButtonCaption
        {
            get
            {
                // Worked case: with m_queryType 2 this appends "Class_ButtonCaption"; with 1, 0 or
                // any other value it appends "CLASS_ButtonCaption". Only the case of the prefix
                // changes, and the suffix after the underscore stays the same.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Class_ButtonCaption"; else m_queryBuilder.m_sqlString += "CLASS_ButtonCaption";
                // Handing back a ComparisonOperator on the same builder lets the caller write the
                // operator and value right after this column name.
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assignments are ignored and append nothing to the SQL text.
            set { }
        }

		/// <summary>
		/// The ButtonColor field.
		/// </summary>
        public ComparisonOperator CLASS_ButtonColor
        {
            get
            {
                // No separator is inserted, so if m_sqlString ends in "WHERE " the result is
                // "WHERE CLASS_ButtonColor". If it ends without a space, the name runs into the
                // preceding text.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Class_ButtonColor"; else m_queryBuilder.m_sqlString += "CLASS_ButtonColor";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

		/// <summary>
		/// The Color field.
		/// </summary>
        public ComparisonOperator CLASS_Color
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Class_Color"; else m_queryBuilder.m_sqlString += "CLASS_Color";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

		/// <summary>
		/// The Deleted field.
		/// </summary>
        public ComparisonOperator CLASS_Deleted
        {
            get
            {
                // Each read appends again, so reading CLASS_Deleted twice yields
                // "CLASS_DeletedCLASS_Deleted" in the SQL string.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Class_Deleted"; else m_queryBuilder.m_sqlString += "CLASS_Deleted";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

		/// <summary>
		/// The Description field.
		/// </summary>
        public ComparisonOperator CLASS_Description
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Class_Description"; else m_queryBuilder.m_sqlString += "CLASS_Description";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

		/// <summary>
		/// The Key field.
		/// </summary>
        public ComparisonOperator CLASS_Key
        {
            get
            {
                // A new ComparisonOperator is created on every read, but all of them act on the
                // one shared builder.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Class_Key"; else m_queryBuilder.m_sqlString += "CLASS_Key";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

		/// <summary>
		/// The NumberFrom field.
		/// </summary>
        public ComparisonOperator CLASS_NumberFrom
        {
            get
            {
                // With m_queryType 2 the result is "Class_NumberFrom", otherwise
                // "CLASS_NumberFrom". The same rule gives the NumberTo name below.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Class_NumberFrom"; else m_queryBuilder.m_sqlString += "CLASS_NumberFrom";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

		/// <summary>
		/// The NumberTo field.
		/// </summary>
        public ComparisonOperator CLASS_NumberTo
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Class_NumberTo"; else m_queryBuilder.m_sqlString += "CLASS_NumberTo";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

		/// <summary>
		/// The PK field.
		/// </summary>
        public ComparisonOperator CLASS_PK
        {
            get
            {
                // The key column follows the same prefix rule: "Class_PK" for query type 2 and
                // "CLASS_PK" for any other value.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Class_PK"; else m_queryBuilder.m_sqlString += "CLASS_PK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

		/// <summary>
		/// The SortOrder field.
		/// </summary>
        public ComparisonOperator CLASS_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Class_SortOrder"; else m_queryBuilder.m_sqlString += "CLASS_SortOrder";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

		/// <summary>
		/// The State field.
		/// </summary>
        public ComparisonOperator CLASS_State
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Class_State"; else m_queryBuilder.m_sqlString += "CLASS_State";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

		/// <summary>
		/// The Sysdata field.
		/// </summary>
        public ComparisonOperator CLASS_SysData
        {
            get
            {
                // The appended name uses "Sysdata" with a lower-case d, which differs from the
                // spelling of the property name CLASS_SysData.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Class_Sysdata"; else m_queryBuilder.m_sqlString += "CLASS_Sysdata";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

		/// <summary>
		/// The Template_FK field.
		/// </summary>
        public ComparisonOperator CLASS_Template_FK
        {
            get
            {
                // Reading this field appends either "Class_Template_FK" or "CLASS_Template_FK" in
                // the same way.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Class_Template_FK"; else m_queryBuilder.m_sqlString += "CLASS_Template_FK";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

		/// <summary>
		/// The TextA field.
		/// </summary>
        public ComparisonOperator CLASS_TextA
        {
            get
            {
                // TextA and TextB differ only in their suffix, and each read appends exactly one
                // of the two names.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Class_TextA"; else m_queryBuilder.m_sqlString += "CLASS_TextA";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

		/// <summary>
		/// The TextB field.
		/// </summary>
        public ComparisonOperator CLASS_TextB
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Class_TextB"; else m_queryBuilder.m_sqlString += "CLASS_TextB";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

		/// <summary>
		/// The TimeStamp field.
		/// </summary>
        public ComparisonOperator CLASS_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Class_TimeStamp"; else m_queryBuilder.m_sqlString += "CLASS_TimeStamp";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

		/// <summary>
		/// The Type field.
		/// </summary>
        public ComparisonOperator CLASS_Type
        {
            get
            {
                // Like every field above, reading CLASS_Type adds exactly one column name, chosen
                // by the m_queryType value at the moment of the read.
                if (m_queryBuilder.m_queryType == 2) m_queryBuilder.m_sqlString += "Class_Type"; else m_queryBuilder.m_sqlString += "CLASS_Type";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }
    }
}
