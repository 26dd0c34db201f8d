/*
 * Maps each field of a project-directory record to a column name and writes that name into a
 * shared query builder's SQL text. Each property getter checks the builder's query type, appends
 * one fixed column identifier to the builder's m_sqlString, and returns a new ComparisonOperator
 * bound to the same builder, so a fluent chain keeps extending one string. The only state held
 * here is the builder reference taken in the constructor. All text lives in the builder, so
 * properties must be read in the order the SQL should read, and every read writes again.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// Subquery class QPROJDIR which encapsulates all subquery sql generation.
	/// </summary>
	public class QPROJDIR 
	{	
		/// <summary>
		/// The builder whose m_queryType and m_sqlString every getter reads and changes. It is
		/// passed by reference to each returned ComparisonOperator, so text written through this
		/// object and through those operators ends up in one string.
		/// </summary>
		private QueryBuilder m_queryBuilder;
		
		/// <summary>
		/// Stores the caller's builder without checking it. A null builder is accepted here, but
		/// then every getter below throws NullReferenceException at its first access to
		/// m_queryBuilder.
		/// </summary>
		public QPROJDIR(QueryBuilder qb)
		{
			m_queryBuilder = null;
			// assign incoming query builder
            m_queryBuilder = qb;
		}

        /// <summary>
        /// Reading this property has a side effect: each get appends Alt_Msg_Authentification to
        /// the builder text. The column is spelled with "fi", unlike the property name. Reading it
        /// twice, for example once in code and once in a debugger watch, writes the column twice.
        /// </summary>
        public ComparisonOperator PDIR_AltAuthentication
        {
            get
            {
                // m_queryType is cast to QueryType before it is compared. Both branches append the
                // same identifier, so the text produced is the same for a select and for any other
                // query type.
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    // The name is appended raw, with no leading space, comma or table prefix, so
                    // any separator must already end m_sqlString. Example: if the builder holds
                    // "WHERE ", the string becomes "WHERE Alt_Msg_Authentification".
                    m_queryBuilder.m_sqlString += "Alt_Msg_Authentification";
                }
                else
                {
                    // The else path takes every query type other than Select and writes the
                    // identical text.
                    m_queryBuilder.m_sqlString += "Alt_Msg_Authentification";
                }

                // A new ComparisonOperator is created on every read and given the same builder, so
                // the caller continues the expression from the column just written.
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Alt_Msg_Database. Every PDIR_Alt... property writes an Alt_Msg_ column, while
        /// its plain counterpart, such as PDIR_Database, writes the Proj_Dir_ form.
        /// </summary>
        public ComparisonOperator PDIR_AltDatabase
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Alt_Msg_Database";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Alt_Msg_Database";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// The property says DatabaseOption, but the column written is the shorter
        /// Alt_Msg_Db_Option. A search for the column by the property's wording will not find it.
        /// </summary>
        public ComparisonOperator PDIR_AltDatabaseOption
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Alt_Msg_Db_Option";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Alt_Msg_Db_Option";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// The column puts an underscore between Database and Type that the property name lacks.
        /// Changing this literal changes the generated SQL; renaming the property does not.
        /// </summary>
        public ComparisonOperator PDIR_AltDatabaseType
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Alt_Msg_Database_Type";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Alt_Msg_Database_Type";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Alt_Msg_Encrypted, the alternate-level partner of PDIR_Encrypted's
        /// Proj_Dir_Encrypted.
        /// </summary>
        public ComparisonOperator PDIR_AltEncrypted
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Alt_Msg_Encrypted";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Alt_Msg_Encrypted";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// The _REF suffix is kept as is in Alt_Msg_HostDir_REF. Like every getter here, it writes
        /// only the identifier and no value or parameter.
        /// </summary>
        public ComparisonOperator PDIR_AltHostDir_REF
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Alt_Msg_HostDir_REF";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Alt_Msg_HostDir_REF";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Only the column name Alt_Msg_Password enters the SQL text at this point; this getter
        /// writes no value of any kind.
        /// </summary>
        public ComparisonOperator PDIR_AltPassword
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Alt_Msg_Password";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Alt_Msg_Password";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Alt_Msg_Port. The property and column differ only by the Alt_Msg_ prefix that
        /// replaces PDIR_Alt.
        /// </summary>
        public ComparisonOperator PDIR_AltPort
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Alt_Msg_Port";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Alt_Msg_Port";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// The column splits the words with underscores, giving Alt_Msg_Server_Or_Path, whereas the
        /// property name runs them together.
        /// </summary>
        public ComparisonOperator PDIR_AltServerOrPath
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Alt_Msg_Server_Or_Path";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Alt_Msg_Server_Or_Path";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Alt_Msg_Service; the same pattern of query-type check, append and new operator
        /// applies.
        /// </summary>
        public ComparisonOperator PDIR_AltService
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Alt_Msg_Service";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Alt_Msg_Service";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Alt_Msg_User, the alternate-level partner of PDIR_User's Proj_Dir_User.
        /// </summary>
        public ComparisonOperator PDIR_AltUser
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Alt_Msg_User";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Alt_Msg_User";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Uses the same "fi" spelling as the alternate column, Proj_Dir_Authentification. Any
        /// hand-written SQL that must match this column needs that spelling.
        /// </summary>
        public ComparisonOperator PDIR_Authentication
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Authentification";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Authentification";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// The column inserts an underscore, Proj_Dir_Creation_Date, where the property reads
        /// CreationDate.
        /// </summary>
        public ComparisonOperator PDIR_CreationDate
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Creation_Date";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Creation_Date";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Proj_Dir_Database. This is the main-level form; PDIR_AltDatabase writes the
        /// Alt_Msg_ form.
        /// </summary>
        public ComparisonOperator PDIR_Database
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Database";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Database";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// As with the alternate column, the word Option is shortened here to the column
        /// Proj_Dir_Db_Option.
        /// </summary>
        public ComparisonOperator PDIR_DatabaseOption
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Db_Option";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Db_Option";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Proj_Dir_Database_Type, which has an underscore the property name lacks.
        /// </summary>
        public ComparisonOperator PDIR_DatabaseType
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Database_Type";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Database_Type";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Proj_Dir_Deleted as a bare column name. Nothing here adds a condition on it; any
        /// comparison comes from what the caller does with the returned operator.
        /// </summary>
        public ComparisonOperator PDIR_Deleted
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Deleted";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Deleted";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Proj_Dir_Description, following the common Proj_Dir_ prefix.
        /// </summary>
        public ComparisonOperator PDIR_Description
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Description";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Description";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Proj_Dir_Encrypted; the alternate form is Alt_Msg_Encrypted in
        /// PDIR_AltEncrypted.
        /// </summary>
        public ComparisonOperator PDIR_Encrypted
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Encrypted";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Encrypted";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Proj_Dir_GlobalVisible, keeping the property's run-together spelling with no
        /// added underscore.
        /// </summary>
        public ComparisonOperator PDIR_GlobalVisible
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_GlobalVisible";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_GlobalVisible";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Unlike most main-level fields, this column uses the prefix Projekt_ rather than
        /// Proj_Dir_. The column text therefore cannot be derived from the property name by one
        /// fixed rule, and each literal must be checked on its own.
        /// </summary>
        public ComparisonOperator PDIR_GUID_REF
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Projekt_GUID_REF";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Projekt_GUID_REF";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        public ComparisonOperator PDIR_HostDir_REF
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_HostDir_REF";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_HostDir_REF";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Key is wrapped in square brackets, the SQL Server delimited-identifier form. KEY is a
        /// reserved word in T-SQL, so without the brackets the server would read it as a keyword.
        /// This is the only name in the class written with delimiters; all others are appended
        /// bare.
        /// </summary>
        public ComparisonOperator PDIR_Key
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "[Key]";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "[Key]";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Proj_Dir_LastDate with no underscore inside the field part.
        /// </summary>
        public ComparisonOperator PDIR_LastDate
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_LastDate";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_LastDate";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Proj_Dir_LastProcess, matching the property text after the prefix.
        /// </summary>
        public ComparisonOperator PDIR_LastProcess
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_LastProcess";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_LastProcess";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Proj_Dir_LastUsed. It is a different column from PDIR_LastUsedBy even though one
        /// name is a prefix of the other.
        /// </summary>
        public ComparisonOperator PDIR_LastUsed
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_LastUsed";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_LastUsed";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Proj_Dir_LastUsedBy; see PDIR_LastUsed for the related column.
        /// </summary>
        public ComparisonOperator PDIR_LastUsedBy
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_LastUsedBy";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_LastUsedBy";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// The _FK suffix stays in the column, Proj_Dir_Mandator_FK, exactly as in the property
        /// name.
        /// </summary>
        public ComparisonOperator PDIR_Mandator_FK
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Mandator_FK";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Mandator_FK";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Memo is written with no prefix or table qualifier. If the statement built around it
        /// names more than one table with such a column, nothing here disambiguates it.
        /// </summary>
        public ComparisonOperator PDIR_Memo
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Memo";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Memo";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends the unprefixed Order_Number, with an underscore the property name lacks.
        /// </summary>
        public ComparisonOperator PDIR_OrderNumber
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Order_Number";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Order_Number";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Proj_Dir_Ordinal_ID, keeping the property's own underscore.
        /// </summary>
        public ComparisonOperator PDIR_Ordinal_ID
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Ordinal_ID";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Ordinal_ID";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Proj_Dir_Owner, following the common Proj_Dir_ prefix.
        /// </summary>
        public ComparisonOperator PDIR_Owner
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Owner";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Owner";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Proj_Dir_Password, the main-level partner of Alt_Msg_Password.
        /// </summary>
        public ComparisonOperator PDIR_Password
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Password";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Password";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Proj_Dir_PK, using the same text after the prefix as the property.
        /// </summary>
        public ComparisonOperator PDIR_PK
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_PK";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_PK";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Two reads in a row with nothing written between them run together. Starting from "SELECT
        /// ", reading PDIR_Port and then PDIR_User leaves "SELECT Proj_Dir_PortProj_Dir_User".
        /// </summary>
        public ComparisonOperator PDIR_Port
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Port";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Port";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// RecKey1, RecKey2 and RecKey3 are written without any prefix. They differ only in their
        /// trailing digit, so a typo in one literal would silently target a sibling column.
        /// </summary>
        public ComparisonOperator PDIR_RecKey1
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "RecKey1";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "RecKey1";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends RecKey2, the second of the three unprefixed record-key columns.
        /// </summary>
        public ComparisonOperator PDIR_RecKey2
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "RecKey2";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "RecKey2";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends RecKey3, the last of the three unprefixed record-key columns.
        /// </summary>
        public ComparisonOperator PDIR_RecKey3
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "RecKey3";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "RecKey3";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Proj_Dir_Server_Or_Path, which has underscores between words the property runs
        /// together.
        /// </summary>
        public ComparisonOperator PDIR_ServerOrPath
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Server_Or_Path";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Server_Or_Path";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Proj_Dir_Service; its alternate partner is Alt_Msg_Service.
        /// </summary>
        public ComparisonOperator PDIR_Service
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Service";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Service";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Proj_Dir_ShowInSidebar, keeping the run-together spelling of the property.
        /// </summary>
        public ComparisonOperator PDIR_ShowInSidebar
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_ShowInSidebar";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_ShowInSidebar";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends the unprefixed Sort_Order, which has an underscore the property name lacks.
        /// </summary>
        public ComparisonOperator PDIR_SortOrder
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Sort_Order";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Sort_Order";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Status is appended bare and undelimited, unlike Key. No prefix or qualifier is added.
        /// </summary>
        public ComparisonOperator PDIR_Status
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Status";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Status";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends the unprefixed Sys_Data, split with an underscore.
        /// </summary>
        public ComparisonOperator PDIR_SysData
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Sys_Data";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Sys_Data";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends the unprefixed Time_Stamp, split with an underscore where the property reads
        /// TimeStamp.
        /// </summary>
        public ComparisonOperator PDIR_TimeStamp
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Time_Stamp";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Time_Stamp";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Type is appended bare and undelimited, with no prefix. Only the column text after the
        /// prefixless property part appears.
        /// </summary>
        public ComparisonOperator PDIR_Type
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Type";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Type";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Usage is appended bare, with no prefix or brackets.
        /// </summary>
        public ComparisonOperator PDIR_Usage
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Usage";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Usage";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Proj_Dir_User, the main-level partner of Alt_Msg_User.
        /// </summary>
        public ComparisonOperator PDIR_User
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_User";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_User";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Proj_Dir_WebVisible, keeping the property's run-together spelling.
        /// </summary>
        public ComparisonOperator PDIR_WebVisible
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_WebVisible";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_WebVisible";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Proj_Dir_Workstation_ID, keeping the underscore from the property name.
        /// </summary>
        public ComparisonOperator PDIR_Workstation_ID
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Workstation_ID";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Proj_Dir_Workstation_ID";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// The V_ properties write Calc_ columns instead of the Proj_Dir_ or Alt_Msg_ forms. This
        /// one appends Calc_Alt_Data_Source, so the property-to-column mapping has to be read from
        /// the literal.
        /// </summary>
        public ComparisonOperator V_PDIR_AltDataSource
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Calc_Alt_Data_Source";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Calc_Alt_Data_Source";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }

        /// <summary>
        /// Appends Calc_Data_Source, the non-alternate partner of Calc_Alt_Data_Source. Like every
        /// getter here, it extends the shared builder string and returns a fresh operator on the
        /// same builder.
        /// </summary>
        public ComparisonOperator V_PDIR_DataSource
        {
            get
            {
                if (((QueryType)m_queryBuilder.m_queryType) == QueryType.Select)
                {
                    m_queryBuilder.m_sqlString += "Calc_Data_Source";
                }
                else
                {
                    m_queryBuilder.m_sqlString += "Calc_Data_Source";
                }

                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
	}
}
