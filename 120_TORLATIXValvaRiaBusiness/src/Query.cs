/*
 * Builds SQL text for column references by appending to a shared QueryBuilder, one table per
 * class. Each property getter writes a table alias and a bracketed column name onto the builder's
 * m_sqlString, then returns a new ComparisonOperator bound to the same builder so the caller can
 * go on to write the comparison. The alias depends on the builder's m_queryType: the value 2
 * selects a short alias (W. or M.), and any other value selects a longer one (WT. or MN.). Reading
 * a property is therefore never free of side effects, and the order of reads fixes the order of
 * the SQL text.
 */
using TORLATIX.ValvaRia.Data; 

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Column accessors that prefix with W. or WT.; used as an entry point into a fluent chain over
    /// one QueryBuilder.
    /// </summary>
    public class QWEBTOKEN
    {
        /// <summary>
        /// Reference shared with the caller and with every ComparisonOperator this class returns,
        /// so all text from one chain lands in the same m_sqlString.
        /// </summary>
        private QueryBuilder m_queryBuilder;
        /// <summary>
        /// Only stores the builder; there is no null check, so a null qb surfaces as a
        /// NullReferenceException on the first property read rather than here.
        /// </summary>
        public QWEBTOKEN(QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        /// <summary>
        /// Each get appends text, so reading this twice (or inspecting it in a debugger watch)
        /// writes the column reference twice into the query string.
        /// </summary>
        public ComparisonOperator WT_Deleted
        {
            get
            {
                // Only an exact m_queryType of 2 picks the short alias; every other value,
                // including 0 or negatives, falls to WT., so both aliases must match those used in
                // the FROM clause the builder produces for that query type.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "W.";
                else
                    m_queryBuilder.m_sqlString += "WT.";

                // The column name goes in square brackets right after the alias, e.g. with
                // m_queryType 2 the builder gains "W.[Deleted]", otherwise "WT.[Deleted]".
                m_queryBuilder.m_sqlString += "[Deleted]";

                // A fresh operator object per read, but it wraps the same builder, so whatever it
                // appends continues directly after the column text.
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Same pattern as WT_Deleted, appending W.[LastAccess] or WT.[LastAccess].
        /// </summary>
        public ComparisonOperator WT_LastAccess
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "W.";
                else
                    m_queryBuilder.m_sqlString += "WT.";

                m_queryBuilder.m_sqlString += "[LastAccess]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends W.[PK] when m_queryType is 2 and WT.[PK] otherwise, then hands over to
        /// ComparisonOperator.
        /// </summary>
        public ComparisonOperator WT_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "W.";
                else
                    m_queryBuilder.m_sqlString += "WT.";

                m_queryBuilder.m_sqlString += "[PK]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends the SysData column with the same alias rule.
        /// </summary>
        public ComparisonOperator WT_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "W.";
                else
                    m_queryBuilder.m_sqlString += "WT.";

                m_queryBuilder.m_sqlString += "[SysData]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        public ComparisonOperator WT_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "W.";
                else
                    m_queryBuilder.m_sqlString += "WT.";

                // The emitted column name is TimeStmp, not the property's spelling, so the
                // database column this targets is [TimeStmp].
                m_queryBuilder.m_sqlString += "[TimeStmp]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Last accessor of this class; with m_queryType 3, for example, it appends WT.[User_FK].
        /// </summary>
        public ComparisonOperator WT_User_FK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "W.";
                else
                    m_queryBuilder.m_sqlString += "WT.";

                m_queryBuilder.m_sqlString += "[User_FK]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
    }
    /// <summary>
    /// Column accessors that prefix with M. or MN., following the same append-then-return pattern
    /// over a shared QueryBuilder.
    /// </summary>
    public class QMANDATOR
    {
        /// <summary>
        /// Shared, not owned: the builder's m_sqlString and m_queryType are read and written
        /// directly on this reference.
        /// </summary>
        private QueryBuilder m_queryBuilder;
        /// <summary>
        /// Stores the builder without validating it; a null argument only fails when a property is
        /// first read.
        /// </summary>
        public QMANDATOR(QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        public ComparisonOperator M_Address1
        {
            get
            {
                // m_queryType 2 selects M., any other value MN.; this alias choice repeats
                // identically in every accessor below, so changing one alias means changing all of
                // them.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "M.";
                else
                    m_queryBuilder.m_sqlString += "MN.";

                // Appends [Address1] after the alias, e.g. "MN.[Address1]" for m_queryType 1.
                m_queryBuilder.m_sqlString += "[Address1]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends the Address2 column using the same alias choice.
        /// </summary>
        public ComparisonOperator M_Address2
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "M.";
                else
                    m_queryBuilder.m_sqlString += "MN.";

                m_queryBuilder.m_sqlString += "[Address2]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends City, then returns an operator on the same builder.
        /// </summary>
        public ComparisonOperator M_City
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "M.";
                else
                    m_queryBuilder.m_sqlString += "MN.";

                m_queryBuilder.m_sqlString += "[City]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends the Contact column after M. or MN.
        /// </summary>
        public ComparisonOperator M_Contact
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "M.";
                else
                    m_queryBuilder.m_sqlString += "MN.";

                m_queryBuilder.m_sqlString += "[Contact]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends Country under the shared alias rule.
        /// </summary>
        public ComparisonOperator M_Country
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "M.";
                else
                    m_queryBuilder.m_sqlString += "MN.";

                m_queryBuilder.m_sqlString += "[Country]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends Deleted; the column name matches the one in QWEBTOKEN but the alias keeps the
        /// two tables apart in the SQL.
        /// </summary>
        public ComparisonOperator M_Deleted
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "M.";
                else
                    m_queryBuilder.m_sqlString += "MN.";

                m_queryBuilder.m_sqlString += "[Deleted]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends the Display column.
        /// </summary>
        public ComparisonOperator M_Display
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "M.";
                else
                    m_queryBuilder.m_sqlString += "MN.";

                m_queryBuilder.m_sqlString += "[Display]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends Email after the chosen alias.
        /// </summary>
        public ComparisonOperator M_Email
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "M.";
                else
                    m_queryBuilder.m_sqlString += "MN.";

                m_queryBuilder.m_sqlString += "[Email]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends Homepage after the chosen alias.
        /// </summary>
        public ComparisonOperator M_Homepage
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "M.";
                else
                    m_queryBuilder.m_sqlString += "MN.";

                m_queryBuilder.m_sqlString += "[Homepage]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        public ComparisonOperator M_Key
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "M.";
                else
                    m_queryBuilder.m_sqlString += "MN.";

                // Brackets matter most here: KEY is a reserved word in T-SQL, and the bracket
                // quoting lets it be used as a column name.
                m_queryBuilder.m_sqlString += "[Key]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends LogoFile.
        /// </summary>
        public ComparisonOperator M_LogoFile
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "M.";
                else
                    m_queryBuilder.m_sqlString += "MN.";

                m_queryBuilder.m_sqlString += "[LogoFile]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends LogoImage.
        /// </summary>
        public ComparisonOperator M_LogoImage
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "M.";
                else
                    m_queryBuilder.m_sqlString += "MN.";

                m_queryBuilder.m_sqlString += "[LogoImage]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends Memo.
        /// </summary>
        public ComparisonOperator M_Memo
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "M.";
                else
                    m_queryBuilder.m_sqlString += "MN.";

                m_queryBuilder.m_sqlString += "[Memo]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends Name1.
        /// </summary>
        public ComparisonOperator M_Name1
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "M.";
                else
                    m_queryBuilder.m_sqlString += "MN.";

                m_queryBuilder.m_sqlString += "[Name1]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends Name2.
        /// </summary>
        public ComparisonOperator M_Name2
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "M.";
                else
                    m_queryBuilder.m_sqlString += "MN.";

                m_queryBuilder.m_sqlString += "[Name2]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends Phone1.
        /// </summary>
        public ComparisonOperator M_Phone1
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "M.";
                else
                    m_queryBuilder.m_sqlString += "MN.";

                m_queryBuilder.m_sqlString += "[Phone1]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends Phone2.
        /// </summary>
        public ComparisonOperator M_Phone2
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "M.";
                else
                    m_queryBuilder.m_sqlString += "MN.";

                m_queryBuilder.m_sqlString += "[Phone2]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends PK; as with WT_PK, the alias is what distinguishes the two primary key columns
        /// when both tables appear in one query.
        /// </summary>
        public ComparisonOperator M_PK
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "M.";
                else
                    m_queryBuilder.m_sqlString += "MN.";

                m_queryBuilder.m_sqlString += "[PK]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends POBox.
        /// </summary>
        public ComparisonOperator M_POBox
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "M.";
                else
                    m_queryBuilder.m_sqlString += "MN.";

                m_queryBuilder.m_sqlString += "[POBox]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends SortOrder.
        /// </summary>
        public ComparisonOperator M_SortOrder
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "M.";
                else
                    m_queryBuilder.m_sqlString += "MN.";

                m_queryBuilder.m_sqlString += "[SortOrder]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends SysData.
        /// </summary>
        public ComparisonOperator M_SysData
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "M.";
                else
                    m_queryBuilder.m_sqlString += "MN.";

                m_queryBuilder.m_sqlString += "[SysData]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        public ComparisonOperator M_TimeStamp
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "M.";
                else
                    m_queryBuilder.m_sqlString += "MN.";

                // As in QWEBTOKEN, the text written is [TimeStmp], differing from the property
                // name.
                m_queryBuilder.m_sqlString += "[TimeStmp]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends Title.
        /// </summary>
        public ComparisonOperator M_Title
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "M.";
                else
                    m_queryBuilder.m_sqlString += "MN.";

                m_queryBuilder.m_sqlString += "[Title]";

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
        /// <summary>
        /// Appends ZipCode; like every accessor here, each read adds the column reference again.
        /// </summary>
        public ComparisonOperator M_ZipCode
        {
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "M.";
                else
                    m_queryBuilder.m_sqlString += "MN.";

                m_queryBuilder.m_sqlString += "[ZipCode]";

                // The returned operator continues the same chain, so the next text the caller
                // writes follows M.[ZipCode] or MN.[ZipCode].
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
    }
}
