/*
 * Column selectors for the CATLOG and COLT tables that write SQL text into a shared QueryBuilder
 * whenever a property is read. Each class keeps the builder passed to its constructor. Every
 * getter appends one bracketed column name to the builder's m_sqlString and returns a new
 * ComparisonOperator that wraps that same builder, so a caller can chain a column read into the
 * next step of the same statement. When the builder's m_queryType is 2, the name is qualified with
 * the table; otherwise it is written bare. Setters accept any value and discard it.
 */
using TORLATIX.Data;
using System;


namespace TORLATIX.ValvaRia.Business
{
    #region "CATLOGS - table"

    /// <summary>
    /// Has one getter per CATLOG column. Property reads land in the SQL string in the order they
    /// happen, and each read appends again, so reading L_Count twice writes the column twice.
    /// </summary>
    public class QCATLOG
    {
        /// <summary>
        /// The builder is shared, not owned. These getters change the same instance and hand it to
        /// every ComparisonOperator they return, so all of them write into one m_sqlString.
        /// </summary>
        private QueryBuilder m_queryBuilder = null;

        /// <summary>
        /// No null check is made here. A null builder is stored as is, and the first property read
        /// then throws NullReferenceException when it reads m_queryType.
        /// </summary>
        public QCATLOG(QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        /// <summary>
        /// Reading this property changes the builder, so evaluating it anywhere, including in a
        /// debugger watch, writes text into the query. The empty setter lets assignments compile
        /// but gives them no effect.
        /// </summary>
        public ComparisonOperator L_Appendix
        {
            set { }
            get
            {
                // Mode 2 writes the table-qualified form, and any other value takes the else
                // branch. Example: with m_sqlString "WHERE " and mode 2, the result is "WHERE
                // [CATLOG].[Appendix]". With mode 0 it is "WHERE  [Appendix]", because the bare
                // form carries its own leading space.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CATLOG].[Appendix]";
                else
                    m_queryBuilder.m_sqlString += " [Appendix]";
                // Each read creates a fresh ComparisonOperator, but it wraps this same builder, so
                // anything it appends follows directly after the column name just written.
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator L_Count
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CATLOG].[Count]";
                else
                    m_queryBuilder.m_sqlString += " [Count]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator L_Database_REF
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CATLOG].[Database_REF]";
                else
                    m_queryBuilder.m_sqlString += " [Database_REF]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator L_DateTime
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CATLOG].[DateTime]";
                else
                    m_queryBuilder.m_sqlString += " [DateTime]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator L_Deleted
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CATLOG].[Deleted]";
                else
                    m_queryBuilder.m_sqlString += " [Deleted]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator L_GUID
        {
            set { }
            get
            {
                // Most bare forms in this class start with a space, but this one and those of
                // L_Key, L_Memo and L_PK do not. Any spacing before these names has to come from
                // text already in m_sqlString.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CATLOG].[GUID]";
                else
                    m_queryBuilder.m_sqlString += "[GUID]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator L_Key
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CATLOG].[Key]";
                else
                    m_queryBuilder.m_sqlString += "[Key]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator L_Memo
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CATLOG].[Memo]";
                else
                    m_queryBuilder.m_sqlString += "[Memo]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator L_PK
        {
            set { }
            get
            {
                // The property name and the column name differ here: L_PK writes the column
                // CATLOG_PK in both the qualified and the bare form.
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CATLOG].[CATLOG_PK]";
                else
                    m_queryBuilder.m_sqlString += "[CATLOG_PK]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator L_Record_REF
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CATLOG].[Record_REF]";
                else
                    m_queryBuilder.m_sqlString += " [Record_REF]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator L_Reference_REF
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CATLOG].[Reference_REF]";
                else
                    m_queryBuilder.m_sqlString += " [Reference_REF]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator L_Result
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CATLOG].[Result]";
                else
                    m_queryBuilder.m_sqlString += " [Result]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator L_SortOrder
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CATLOG].[SortOrder]";
                else
                    m_queryBuilder.m_sqlString += " [SortOrder]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator L_Status
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CATLOG].[Status]";
                else
                    m_queryBuilder.m_sqlString += " [Status]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator L_SysData
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CATLOG].[SysData]";
                else
                    m_queryBuilder.m_sqlString += " [SysData]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator L_TableDir_REF
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CATLOG].[TableDir_REF]";
                else
                    m_queryBuilder.m_sqlString += " [TableDir_REF]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator L_TimeStamp
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CATLOG].[TimeStamp]";
                else
                    m_queryBuilder.m_sqlString += " [TimeStamp]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator L_Type
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CATLOG].[Type]";
                else
                    m_queryBuilder.m_sqlString += " [Type]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// The square brackets quote each name, so column names such as User, Key or Type are
        /// written as identifiers rather than read as SQL keywords.
        /// </summary>
        public ComparisonOperator L_User
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CATLOG].[User]";
                else
                    m_queryBuilder.m_sqlString += " [User]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator L_Version
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CATLOG].[Version]";
                else
                    m_queryBuilder.m_sqlString += " [Version]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator L_Workstation
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[CATLOG].[Workstation]";
                else
                    m_queryBuilder.m_sqlString += " [Workstation]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }
    }

    #endregion

    #region "COLT - table"

    /// <summary>
    /// Follows the same pattern as QCATLOG for the COLT table: each getter appends one COLT column
    /// and returns a ComparisonOperator over the shared builder. The COLT_ prefix on the property
    /// names appears in the written column name only for COLT_PK.
    /// </summary>
    public class QCOLT
    {
        private QueryBuilder m_queryBuilder = null;

        /// <summary>
        /// Keeps a reference to the caller's builder, as QCATLOG does. A QCATLOG and a QCOLT built
        /// on one builder append to the same string, so mixing them in mode 2 puts names qualified
        /// with different tables into one statement.
        /// </summary>
        public QCOLT(QueryBuilder qb)
        {
            m_queryBuilder = qb;
        }

        /// <summary>
        /// In bare mode this writes only Deleted, the same text that QCATLOG.L_Deleted writes.
        /// Outside mode 2, nothing in the string shows which table a column came from.
        /// </summary>
        public ComparisonOperator COLT_Deleted
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[COLT].[Deleted]";
                else
                    m_queryBuilder.m_sqlString += " [Deleted]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator COLT_Description
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[COLT].[Description]";
                else
                    m_queryBuilder.m_sqlString += " [Description]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator COLT_Icon_ID
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[COLT].[Icon_ID]";
                else
                    m_queryBuilder.m_sqlString += " [Icon_ID]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator COLT_PK
        {
            set { }
            get
            {
                // COLT_PK is the only bare form in this class written without a leading space.
                // With mode 1 and m_sqlString "x=", reading it gives "x=[COLT_PK]", while
                // COLT_Type would give "x= [Type]".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[COLT].[COLT_PK]";
                else
                    m_queryBuilder.m_sqlString += "[COLT_PK]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Writes the column Profile_FK; the COLT_ prefix of the property is not part of the SQL
        /// name.
        /// </summary>
        public ComparisonOperator COLT_Profile_FK
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[COLT].[Profile_FK]";
                else
                    m_queryBuilder.m_sqlString += " [Profile_FK]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator COLT_SortOrder
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[COLT].[SortOrder]";
                else
                    m_queryBuilder.m_sqlString += " [SortOrder]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator COLT_SysData
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[COLT].[SysData]";
                else
                    m_queryBuilder.m_sqlString += " [SysData]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        public ComparisonOperator COLT_TimeStamp
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[COLT].[TimeStamp]";
                else
                    m_queryBuilder.m_sqlString += " [TimeStamp]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// The order of reads alone decides where this name lands in the statement; nothing here
        /// checks what text comes before it.
        /// </summary>
        public ComparisonOperator COLT_Type
        {
            set { }
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[COLT].[Type]";
                else
                    m_queryBuilder.m_sqlString += " [Type]";
                return new ComparisonOperator(m_queryBuilder);
            }
        }
    }

    #endregion

}
