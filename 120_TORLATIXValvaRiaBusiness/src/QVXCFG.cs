/*
 * Appends fixed capability tokens to a query builder's SQL text and returns a comparison step that
 * continues the chain. QVXCFG keeps the QueryBuilder passed to its constructor. Each CFG_ property
 * getter appends one semicolon-terminated token, such as SUPPORTS_PK;, to that builder's
 * m_sqlString, then returns a new ComparisonOperator built from the same builder so the caller can
 * go on to state the comparison. The builder's text is the only state involved, and it grows in
 * the order the properties are read. The setters do nothing, so these properties only have an
 * effect when read.
 */
using System.ServiceModel;
using TORLATIX.Data;
using TORLATIX.General;
using TORLATIX.General.Utils;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.WorkDB;
using TORLATIX.ValvaRia.Data.DBConfiguration;
using TORLATIX.ValvaRia.Business.Vault;
using System.Data.Entity;

namespace TORLATIX.ValvaRia.Business
{
	/// <summary>
	/// QVAULT_CREATOR
	/// </summary>
	public class QVXCFG
    {
        /// <summary>
        /// Every getter tests this builder's m_queryType and extends its m_sqlString. It is set
        /// only in the constructor and never replaced, so all tokens from one QVXCFG go into the
        /// same text.
        /// </summary>
        private QueryBuilder m_queryBuilder; 
        
        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public QVXCFG( QueryBuilder qb)
		{
            // There is no null check on qb. A null builder is stored as it is, and the first
            // property read then throws NullReferenceException when it reaches m_queryType.
            m_queryBuilder = null; 
            m_queryBuilder = qb; 
		}

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_AddDefaults
        {
            // Reading this property has side effects. Each read appends the token again, so two
            // reads add SUPPORTS_ADD_DEFAULTS; twice, and a debugger that evaluates the property
            // also changes the text.
            get {  
                // Both branches append the same token, so the added text is the same whatever
                // m_queryType holds.
                if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTS_ADD_DEFAULTS;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTS_ADD_DEFAULTS;";; 
                // The new ComparisonOperator receives the builder held in m_queryBuilder, so
                // whatever it adds comes after this token in the same m_sqlString.
                return new ComparisonOperator(m_queryBuilder);
            }
            // Assigned values are discarded: nothing is stored and m_sqlString is left unchanged.
            set { } 
        }

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_AddDropStmnt
        {
            // Tokens are joined without spaces, and each ends with its own semicolon. For example,
            // reading CFG_AddDefaults and then this property turns an empty m_sqlString into
            // SUPPORTS_ADD_DEFAULTS;SUPPORTS_ADD_DROPSTMNT;.
            get {
                if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTS_ADD_DROPSTMNT;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTS_ADD_DROPSTMNT;"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { }
        }

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_AddFieldCmnt
        {
            // If m_sqlString is a string that is still null, += treats null as empty, so the text
            // becomes just SUPPORTS_ADD_FIELDCMNT;.
            get {
                if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTS_ADD_FIELDCMNT;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTS_ADD_FIELDCMNT;"; 
                return new ComparisonOperator(m_queryBuilder); 
            }
            set { } 
        }

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_AddFKeyConstr
        {
            // No getter checks whether its token is already present. Reading properties in any
            // order, with repeats, simply lengthens the text, and the order of reads is the only
            // order kept.
            get { 
                if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTS_ADD_FKEYCONSTR;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTS_ADD_FKEYCONSTR;"; 
                return new ComparisonOperator(m_queryBuilder); 
            }
            set { } 
        }

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_AddGoStmnt
        {
            // Each read creates a new ComparisonOperator, so two reads give two separate objects
            // built from the same m_queryBuilder value, and the tokens from both reads end up in
            // one text.
            get {
                if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTS_ADD_GOSTMNT;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTS_ADD_GOSTMNT;"; 
                return new ComparisonOperator(m_queryBuilder); 
            }
            set { }
        }

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_AddPKeyConstr
        {
            // Reading CFG_AddFKeyConstr and then this property gives
            // SUPPORTS_ADD_FKEYCONSTR;SUPPORTS_ADD_PKEYCONSTR;. These two tokens differ in a
            // single letter and can only be told apart by their full spelling.
            get
            {
                if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTS_ADD_PKEYCONSTR;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTS_ADD_PKEYCONSTR;"; 
                return new ComparisonOperator(m_queryBuilder); 
            }
            set { } 
        }

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_AddTableCmnt
        {
            get {
                if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTS_ADD_TABLECMNT;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTS_ADD_TABLECMNT;"; 
                return new ComparisonOperator(m_queryBuilder); 
            }
            set { } 
        }

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_AllUpperCase
        {
            // The getter does not return a flag value. Its result is the operator object, and what
            // the token is compared with depends on the calls made on that object.
            get {
                if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTS_ALL_UPPERCASE;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTS_ALL_UPPERCASE;"; 
                return new ComparisonOperator(m_queryBuilder); 
            }
            set { } 
        }

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_DbCollateOrder
        {
            get {
                if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTS_DB_COLLATEORDER;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTS_DB_COLLATEORDER;"; 
                return new ComparisonOperator(m_queryBuilder); 
            }
            set { } 
        }

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_DbOwner
        {
            get {
                if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTS_DB_OWNER;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTS_DB_OWNER;"; 
                return new ComparisonOperator(m_queryBuilder); 
            }
            set { } 
        }

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_DbType
        {
            // In the text, SUPPORTS_DB_TYPE matches the start of SUPPORTS_DB_TYPEINT;, so only the
            // semicolon after TYPE separates this token from the one CFG_DbTypeInt appends.
            get {  
                if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTS_DB_TYPE;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTS_DB_TYPE;"; 
                return new ComparisonOperator(m_queryBuilder); 
            }
            set { } 
        }

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_DbTypeInt
        {
            // The get body starts on the accessor's own line, but the test, append and return run
            // the same way as in CFG_DbType, with SUPPORTS_DB_TYPEINT; as the token.
            get { if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTS_DB_TYPEINT;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTS_DB_TYPEINT;";
                return new ComparisonOperator(m_queryBuilder); 
            }
            set { } 
        }

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_Description
        {
            get {
                if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTS_DESCRIPTION;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTS_DESCRIPTION;";
                return new ComparisonOperator(m_queryBuilder); 
            }
            set { } 
        }

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_EncloseIdentifier
        {
            get {
                if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTS_ENCLOSE_IDENTIFIER;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTS_ENCLOSE_IDENTIFIER;";
                return new ComparisonOperator(m_queryBuilder); 
            }
            set { } 
        }

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_FileGroup
        {
            // SUPPORTS_FILEGROUP; does not appear inside the SUPPORTS_TEXTFILEGROUP; token from
            // CFG_TextFileGroup, because TEXT comes straight after SUPPORTS_ there.
            get {
                if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTS_FILEGROUP;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTS_FILEGROUP;";
                return new ComparisonOperator(m_queryBuilder); 
            }
            set { } 
        }

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_Framework
        {
            get { 
                if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTS_FRAMEWORK;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTS_FRAMEWORK;"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_IndexClustered
        {
            get {
                if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTS_INDEX_CLUSTERED;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTS_INDEX_CLUSTERED;"; 
                return new ComparisonOperator(m_queryBuilder); 
            }
            set { } 
        }

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_KeySortOrder
        {
            get { 
                if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTS_KEY_SORTORDER;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTS_KEY_SORTORDER;";
                return new ComparisonOperator(m_queryBuilder); 
            }
            set { } 
        }

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_PK
        {
            // SUPPORTS_PK is the start of the SUPPORTS_PKEY_CLUSTERED; token from
            // CFG_PKeyClustered, so only the trailing semicolon marks where this shorter token
            // ends.
            get { 
                if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTS_PK;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTS_PK;"; 
                return new ComparisonOperator(m_queryBuilder); 
            }
            set { } 
        }

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_PKeyClustered
        {
            get {  
                if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTS_PKEY_CLUSTERED;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTS_PKEY_CLUSTERED;"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_RecordIdIdentity
        {
            get {  
                if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTS_RECORDID_IDENTITY;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTS_RECORDID_IDENTITY;"; 
                return new ComparisonOperator(m_queryBuilder); 
            }
            set { } 
        }

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_RecordIdType
        {
            // This token and SUPPORTS_RECORDID_IDENTITY; from CFG_RecordIdIdentity share the
            // prefix SUPPORTS_RECORDID_ and differ only after it.
            get {
                if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTS_RECORDID_TYPE;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTS_RECORDID_TYPE;";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_Supported
        {
            get {
                // Unlike every other property here, this one appends a token without the SUPPORTS_
                // prefix: the added text is exactly SUPPORTED;.
                if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTED;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTED;";
                return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_TextFileGroup
        {
            get {
                if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTS_TEXTFILEGROUP;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTS_TEXTFILEGROUP;"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }

        /// <summary>
        /// QVAULT_CREATOR 
        /// </summary>
        public ComparisonOperator CFG_TimeStamp
        {
            // No property in the class clears or trims m_sqlString, so the text keeps growing with
            // every read for as long as the same builder is used.
            get {  
                if (m_queryBuilder.m_queryType == QueryType.SqlServerCe)
                    m_queryBuilder.m_sqlString += "SUPPORTS_TIMESTAMP;";
                else
                    m_queryBuilder.m_sqlString += "SUPPORTS_TIMESTAMP;"; 
                return new ComparisonOperator(m_queryBuilder);
            }
            set { } 
        }
    }
}
