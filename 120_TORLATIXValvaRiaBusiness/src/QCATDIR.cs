/*
 * Builds SQL text by turning property reads into column references. Each getter appends one quoted
 * column name to the shared QueryBuilder's m_sqlString and returns a new ComparisonOperator bound
 * to that same builder. Square brackets are used when the builder's m_queryType is SQLSERVER, and
 * double quotes for every other value. Because every read changes the builder, properties must be
 * read in the order their names should appear in the query. The class keeps no state of its own
 * beyond the builder reference, so several QCATDIR instances over one builder all write into the
 * same string.
 */
using System;
using System.Data.SqlServerCe;
using System.Data.SqlClient;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Exposes one property per column. Every property except the two V_ ones writes its own name
    /// as the SQL identifier, and each identifier is a fixed literal in the getter.
    /// </summary>
    public class QCATDIR
    {
        /// <summary>
        /// Builder whose m_queryType every getter reads and whose m_sqlString every getter
        /// rewrites. The constructor can assign null to this field, so QueryBuilder is a reference
        /// type; appends made here are therefore seen by the caller holding the builder and by each
        /// ComparisonOperator created from it.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        /// <summary>
        /// Stores the given builder without checking it. A null qb is accepted here and fails only
        /// at the first property read, as a NullReferenceException when the getter dereferences
        /// m_queryBuilder.
        /// </summary>
        public QCATDIR(QueryBuilder qb)
        {
            this.m_queryBuilder = null;
            this.m_queryBuilder = qb;
        }

        /// <summary>
        /// Reading this property has a side effect: each access appends the column once more.
        /// Evaluating it twice, for example in a debugger watch, leaves the name twice in
        /// m_sqlString.
        /// </summary>
        public ComparisonOperator CDIR_AltAuthentication
        {

            set
            {
            }
            get
            {
                // The dialect is checked on every read rather than fixed at construction, so
                // changing m_queryType between reads switches the quoting for later columns. With
                // m_sqlString "WHERE " and SQLSERVER, the result is "WHERE
                // [CDIR_AltAuthentication]". With any other type it is "WHERE
                // "CDIR_AltAuthentication"" (the backslashes in the literal are C# escapes, and
                // the SQL holds plain double quotes).
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_AltAuthentication]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_AltAuthentication\"";
                // The returned object gets this same builder rather than a separate one, so the
                // next step in the chain works on the string that now ends with this column name.
                // A new ComparisonOperator is allocated on every read.
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_AltAuthentication	Display name : Alternate Authentication

        /// <summary>
        /// Nothing is inserted before the name, so the caller must already have appended any
        /// separator it wants, such as a space, comma or parenthesis. For example, "SELECT" with no
        /// trailing space becomes "SELECT[CDIR_AltDatabase]" on SQLSERVER.
        /// </summary>
        public ComparisonOperator CDIR_AltDatabase
        {

            set
            {
            }
            get
            {
                // Only the exact value QueryBuilder.QueryTyp.SQLSERVER selects brackets. Every
                // other enum value falls through to the double-quote branch.
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_AltDatabase]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_AltDatabase\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_AltDatabase	Display name : Alternate Database Name

        /// <summary>
        /// The appended text depends only on m_queryType, because the column name is a constant
        /// literal. Two reads under the same query type therefore add identical text.
        /// </summary>
        public ComparisonOperator CDIR_AltDatabaseOption
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_AltDatabaseOption]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_AltDatabaseOption\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_AltDatabaseOption	Display name : Alt. Database Open Option

        /// <summary>
        /// Non-SQLSERVER case: m_sqlString "ORDER BY " becomes "ORDER BY "CDIR_AltDatabaseType"",
        /// using standard SQL quoted-identifier syntax.
        /// </summary>
        public ComparisonOperator CDIR_AltDatabaseType
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_AltDatabaseType]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_AltDatabaseType\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_AltDatabaseType	Display name : Alt. DB Type

        /// <summary>
        /// Only the column name reaches the query text here. No value of the column is read or
        /// written by this property; whatever follows the name comes from later calls on the
        /// builder.
        /// </summary>
        public ComparisonOperator CDIR_AltEncrypted
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_AltEncrypted]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_AltEncrypted\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_AltEncrypted	Display name : Alt. Encryption Password

        /// <summary>
        /// The _REF suffix is part of the literal and is written exactly as it stands, with the
        /// same spelling and case in both quoting branches.
        /// </summary>
        public ComparisonOperator CDIR_AltHostDir_REF
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_AltHostDir_REF]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_AltHostDir_REF\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_AltHostDir_REF	Display name : Foreign Key 

        /// <summary>
        /// The concatenation builds a new string and stores it back, so m_sqlString is replaced
        /// rather than edited in place. A caller that captured the old string earlier still holds
        /// the text without this column.
        /// </summary>
        public ComparisonOperator CDIR_AltPassword
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_AltPassword]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_AltPassword\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_AltPassword	Display name : Alt. Password

        /// <summary>
        /// Brackets or quotes wrap the whole name as one identifier, so the underscores need no
        /// escaping in either dialect.
        /// </summary>
        public ComparisonOperator CDIR_AltPort
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_AltPort]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_AltPort\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_AltPort	Display name : Alt. Port

        /// <summary>
        /// Reading this and then CDIR_ServerOrPath on one builder, with nothing appended between
        /// them, produces "[CDIR_AltServerOrPath][CDIR_ServerOrPath]" on SQLSERVER, because neither
        /// getter adds a separator.
        /// </summary>
        public ComparisonOperator CDIR_AltServerOrPath
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_AltServerOrPath]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_AltServerOrPath\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_AltServerOrPath	Display name : Alt. Server Name

        /// <summary>
        /// Output goes to whichever builder was passed to the constructor. Two QCATDIR instances on
        /// different builders write to different strings, while two on the same builder interleave
        /// their names in read order.
        /// </summary>
        public ComparisonOperator CDIR_AltService
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_AltService]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_AltService\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_AltService	Display name : Alt. Service

        /// <summary>
        /// The getter never trims, resets or inspects m_sqlString. Clearing the string between
        /// queries is not done anywhere in this class.
        /// </summary>
        public ComparisonOperator CDIR_AltUser
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_AltUser]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_AltUser\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_AltUser	Display name : Alt. User Name

        /// <summary>
        /// Differs from CDIR_AltAuthentication only in the literal written; both follow the same
        /// bracket-or-quote rule on m_queryType.
        /// </summary>
        public ComparisonOperator CDIR_Authentication
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_Authentication]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_Authentication\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_Authentication	Display name : Authentication

        /// <summary>
        /// If m_sqlString is null, C# string concatenation treats it as empty, so the result is
        /// just "[CDIR_BaseType]" or the double-quoted form. The only way a read fails here is a
        /// null builder.
        /// </summary>
        public ComparisonOperator CDIR_BaseType
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_BaseType]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_BaseType\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_BaseType	Display name : CBase DB Type

        /// <summary>
        /// Each read yields a distinct ComparisonOperator, even when the reads share a builder. Two
        /// reads never return the same instance.
        /// </summary>
        public ComparisonOperator CDIR_Country
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_Country]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_Country\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_Country	Display name : Country

        /// <summary>
        /// On SQLSERVER, m_sqlString "SELECT * FROM T WHERE " becomes "SELECT * FROM T WHERE
        /// [CDIR_CreationDate]". Any table name in the string comes from earlier builder calls, not
        /// from this class.
        /// </summary>
        public ComparisonOperator CDIR_CreationDate
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_CreationDate]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_CreationDate\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_CreationDate	Display name : Creation Date

        /// <summary>
        /// Pointing this property at a different column requires changing both literals in the
        /// getter. If only one is edited, SQLSERVER and non-SQLSERVER queries refer to different
        /// columns.
        /// </summary>
        public ComparisonOperator CDIR_CustomType
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_CustomType]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_CustomType\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_CustomType	Display name : Custom DB Type

        /// <summary>
        /// Same shape as CDIR_AltDatabase; choosing between them changes only the identifier
        /// appended, not the quoting rule or the returned type.
        /// </summary>
        public ComparisonOperator CDIR_Database
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_Database]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_Database\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_Database	Display name : Database Name

        /// <summary>
        /// The m_queryType test runs before the append, so the dialect in effect at the moment of
        /// the read decides the quote characters. A string built partly under one type and partly
        /// under another mixes both styles.
        /// </summary>
        public ComparisonOperator CDIR_DatabaseOption
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_DatabaseOption]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_DatabaseOption\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_DatabaseOption	Display name : Database Open Option

        /// <summary>
        /// Like every getter in this class, this one reads m_queryType and m_sqlString and writes
        /// only m_sqlString; no other builder field is touched.
        /// </summary>
        public ComparisonOperator CDIR_DatabaseType
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_DatabaseType]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_DatabaseType\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_DatabaseType	Display name : Database Type

        /// <summary>
        /// Non-SQLSERVER example: "WHERE " becomes "WHERE "CDIR_Deleted"". Any value to compare
        /// against must be appended by later calls, because this getter writes only the column
        /// name.
        /// </summary>
        public ComparisonOperator CDIR_Deleted
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_Deleted]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_Deleted\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_Deleted	Display name : Deleted

        /// <summary>
        /// Exactly two quoting styles exist: brackets for SQLSERVER and double quotes for all other
        /// values of m_queryType.
        /// </summary>
        public ComparisonOperator CDIR_Description
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_Description]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_Description\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_Description	Display name : Description

        /// <summary>
        /// Appends once per read and always returns a newly constructed ComparisonOperator. It does
        /// not check whether m_sqlString already ends with an identifier.
        /// </summary>
        public ComparisonOperator CDIR_Encrypted
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_Encrypted]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_Encrypted\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_Encrypted	Display name : Encrypted

        /// <summary>
        /// The name is written with the capitalisation shown in the literal; neither branch applies
        /// any case conversion.
        /// </summary>
        public ComparisonOperator CDIR_GUID_REF
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_GUID_REF]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_GUID_REF\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_GUID_REF	Display name : Base RowGuid 

        /// <summary>
        /// Counterpart to CDIR_AltHostDir_REF. Using both in one condition requires the caller to
        /// append the comparison and connective text between the two reads.
        /// </summary>
        public ComparisonOperator CDIR_HostDir_REF
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_HostDir_REF]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_HostDir_REF\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_HostDir_REF	Display name : Foreign Key

        /// <summary>
        /// On SQLSERVER, "AND " becomes "AND [CDIR_Installed]". No trailing space is added, so any
        /// separator after the name has to be appended by the next call.
        /// </summary>
        public ComparisonOperator CDIR_Installed
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_Installed]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_Installed\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_Installed	Display name : Installed

        /// <summary>
        /// Works the same whether m_sqlString is empty or holds a partial statement, since the
        /// existing text is never examined.
        /// </summary>
        public ComparisonOperator CDIR_Key
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_Key]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_Key\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_Key	Display name : Access Key

        /// <summary>
        /// Nothing is cached between reads. Each access costs one enum comparison, one string
        /// concatenation and one object allocation.
        /// </summary>
        public ComparisonOperator CDIR_Lang_REF
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_Lang_REF]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_Lang_REF\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_Lang_REF	Display name : Foreign Key

        /// <summary>
        /// Differs from CDIR_Lang_REF only in the literal. Reading the wrong one yields a different
        /// column name, because the name is not validated here.
        /// </summary>
        public ComparisonOperator CDIR_Language
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_Language]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_Language\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_Language	Display name : Language

        /// <summary>
        /// Non-SQLSERVER example starting from an empty m_sqlString: the result is the
        /// double-quoted "CDIR_LastDate" with nothing before it.
        /// </summary>
        public ComparisonOperator CDIR_LastDate
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_LastDate]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_LastDate\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_LastDate	Display name : Last Saved

        /// <summary>
        /// To start a condition on this column, read the property at the point in the string where
        /// the column should appear. The name is appended there and a ComparisonOperator over the
        /// same builder is returned.
        /// </summary>
        public ComparisonOperator CDIR_LastProcess
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_LastProcess]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_LastProcess\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Reading CDIR_LastUsedBy and then this property with no separator gives
        /// "[CDIR_LastUsedBy][CDIR_LastUsed]" on SQLSERVER. The brackets still keep the two names
        /// apart in the text.
        /// </summary>
        public ComparisonOperator CDIR_LastUsed
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_LastUsed]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_LastUsed\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_LastUsed	Display name : Last Used

        /// <summary>
        /// Distinct from CDIR_LastUsed by its suffix only. Both literals in this getter carry the
        /// full "CDIR_LastUsedBy" name, so neither branch produces a prefix of it.
        /// </summary>
        public ComparisonOperator CDIR_LastUsedBy
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_LastUsedBy]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_LastUsedBy\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_LastUsedBy	Display name : Last Used By

        /// <summary>
        /// The _FK suffix is written as part of the name. This getter adds no join or key handling,
        /// only the identifier.
        /// </summary>
        public ComparisonOperator CDIR_Mandator_FK
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_Mandator_FK]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_Mandator_FK\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_Mandator_FK	Display name : Mandator

        /// <summary>
        /// Same append-then-return sequence as its neighbours, writing "CDIR_ObjectType" in
        /// brackets or double quotes according to m_queryType.
        /// </summary>
        public ComparisonOperator CDIR_ObjectType
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_ObjectType]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_ObjectType\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_ObjectType	Display name : Object Type

        /// <summary>
        /// The identifier "CDIR_Ordinal_ID" appears in both branches with identical spelling. Only
        /// the enclosing characters differ between dialects.
        /// </summary>
        public ComparisonOperator CDIR_Ordinal_ID
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_Ordinal_ID]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_Ordinal_ID\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        }

        /// <summary>
        /// Example on SQLSERVER: "WHERE " becomes "WHERE [CDIR_Owner]". The owner value itself
        /// never passes through this property.
        /// </summary>
        public ComparisonOperator CDIR_Owner
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_Owner]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_Owner\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_Owner	Display name : Owner

        /// <summary>
        /// Only the column name is added to m_sqlString. This property neither reads nor writes any
        /// stored password value.
        /// </summary>
        public ComparisonOperator CDIR_Password
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_Password]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_Password\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_Password	Display name : Password

        /// <summary>
        /// Example on SQLSERVER: "WHERE " becomes "WHERE [CDIR_PK]". Under any other type it
        /// becomes "WHERE "CDIR_PK"".
        /// </summary>
        public ComparisonOperator CDIR_PK
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_PK]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_PK\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_PK	Display name : Primary Key

        /// <summary>
        /// Counterpart to CDIR_AltPort; both follow the same rule, and reading one never affects
        /// what the other appends.
        /// </summary>
        public ComparisonOperator CDIR_Port
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_Port]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_Port\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_Port	Display name : Port

        /// <summary>
        /// Like the other _REF getters, this one writes its suffix verbatim inside the chosen
        /// quotes.
        /// </summary>
        public ComparisonOperator CDIR_Profile_REF
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_Profile_REF]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_Profile_REF\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_Profile_REF	Display name : Foreign Key

        /// <summary>
        /// Counterpart to CDIR_AltServerOrPath. Reading either only adds its own name, so choosing
        /// the primary or alternate column is entirely up to which property the caller reads.
        /// </summary>
        public ComparisonOperator CDIR_ServerOrPath
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_ServerOrPath]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_ServerOrPath\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_ServerOrPath	Display name : Server Or Path

        /// <summary>
        /// Identical pattern to CDIR_AltService, with "CDIR_Service" as the literal in both
        /// branches.
        /// </summary>
        public ComparisonOperator CDIR_Service
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_Service]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_Service\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_Service	Display name : Service

        /// <summary>
        /// Example, non-SQLSERVER: "WHERE " becomes "WHERE "CDIR_ShowInSidebar"". Any value to
        /// compare against is appended by later calls.
        /// </summary>
        public ComparisonOperator CDIR_ShowInSidebar
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_ShowInSidebar]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_ShowInSidebar\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_ShowInSidebar	Display name : Show In Sidebar

        /// <summary>
        /// Because only the name is written, the text works in any clause position. "ORDER BY "
        /// becomes "ORDER BY [CDIR_SortOrder]", even though a ComparisonOperator is still returned.
        /// </summary>
        public ComparisonOperator CDIR_SortOrder
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_SortOrder]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_SortOrder\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_SortOrder	Display name : Sort Order

        /// <summary>
        /// Appends the status column name under the current quoting rule and returns an operator
        /// over the same builder.
        /// </summary>
        public ComparisonOperator CDIR_Status
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_Status]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_Status\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_Status	Display name : Status

        /// <summary>
        /// Same sequence as every other getter here. The literal "CDIR_SysData" is appended
        /// unchanged in both dialects.
        /// </summary>
        public ComparisonOperator CDIR_SysData
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_SysData]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_SysData\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_SysData	Display name : System Data

        /// <summary>
        /// The quoting applies to the name only. How the column's values compare is left to the
        /// text appended after this read.
        /// </summary>
        public ComparisonOperator CDIR_TimeStamp
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_TimeStamp]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_TimeStamp\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_TimeStamp	Display name : Time Stamp

        /// <summary>
        /// Example on SQLSERVER starting from "SELECT ": the result is "SELECT [CDIR_Usage]".
        /// </summary>
        public ComparisonOperator CDIR_Usage
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_Usage]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_Usage\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_Usage	Display name : Use Count

        /// <summary>
        /// Counterpart to CDIR_AltUser; the two differ only in the literal appended.
        /// </summary>
        public ComparisonOperator CDIR_User
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_User]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_User\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_User	Display name : User Name

        /// <summary>
        /// Writes the name "CDIR_Version" wrapped in brackets or double quotes. Nothing here
        /// depends on the column's content.
        /// </summary>
        public ComparisonOperator CDIR_Version
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_Version]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_Version\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_Version	Display name : Base DB Version

        /// <summary>
        /// Counterpart to CDIR_WebVisible. Combining both in one condition needs the caller to
        /// append the text between the two reads.
        /// </summary>
        public ComparisonOperator CDIR_Visible
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_Visible]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_Visible\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_Visible	Display name : Visible

        /// <summary>
        /// Non-SQLSERVER example: "AND " becomes "AND "CDIR_WebVisible"".
        /// </summary>
        public ComparisonOperator CDIR_WebVisible
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_WebVisible]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_WebVisible\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_WebVisible	Display name : Web Visible

        /// <summary>
        /// The _ID suffix is part of the literal and is written as it stands in both branches.
        /// </summary>
        public ComparisonOperator CDIR_Workstation_ID
        {

            set
            {
            }
            get
            {
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[CDIR_Workstation_ID]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"CDIR_Workstation_ID\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // CDIR_Workstation_ID	Display name : Workstation (BMP)

        /// <summary>
        /// Unlike the CDIR_ getters, this one writes an identifier different from the property
        /// name, and that identifier contains spaces. The brackets or double quotes are what make
        /// it parse as a single name; unquoted, it would split into separate words.
        /// </summary>
        public ComparisonOperator V_CDIR_AltDataSource
        {

            set
            {
            }
            get
            {
                // On SQLSERVER, "SELECT " becomes "SELECT [Alternate DB Source]". For any other
                // type it becomes "SELECT "Alternate DB Source"".
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[Alternate DB Source]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"Alternate DB Source\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // V_CDIR_AltDataSource	Display name : Alternate DB Source

        /// <summary>
        /// The V_ prefix of the property never reaches the SQL. Renaming the property leaves the
        /// query text unchanged, while editing the literal changes the column it refers to.
        /// </summary>
        public ComparisonOperator V_CDIR_DataSource
        {

            set
            {
            }
            get
            {
                // The spaced name "DB Source" sits inside the same bracket-or-quote choice, so the
                // same dialect rule keeps it as one identifier.
                if (m_queryBuilder.m_queryType == QueryBuilder.QueryTyp.SQLSERVER)
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "[DB Source]";
                else
                    m_queryBuilder.m_sqlString = m_queryBuilder.m_sqlString + "\"DB Source\"";
                return new ComparisonOperator(m_queryBuilder);
            }
        } // V_CDIR_DataSource	Display name : DB Source
    }
}
