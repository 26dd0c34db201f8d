using System;
using TORLATIX.ValvaRia.Business;
using System.Data.Common;
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Each property getter writes one column reference onto the end of the shared query builder's
    /// SQL text. It then hands back a ComparisonOperator bound to that same builder, so a caller
    /// chains a field read straight into what follows it. This class holds no SQL text of its own;
    /// everything lands in m_queryBuilder.m_sqlString. Because the getters carry this side effect,
    /// every read appends again. Reading the same property twice, or letting a debugger evaluate it
    /// in a watch window, leaves the name in the string twice. Reading a property only to discard
    /// the result still changes the query.
    /// </summary>
    public class QMETADIR
    {
        /// <summary>
        /// Set from the constructor argument and never replaced afterwards. Nothing here checks it,
        /// so a null builder only shows up as a NullReferenceException on the first property read,
        /// not at construction. Several instances built on one builder all append into the same
        /// string, in the order their properties are read.
        /// </summary>
        private QueryBuilder m_queryBuilder;

        //Construktors
        public QMETADIR(QueryBuilder qb)
            : base()
        {
            //Init member variables
            m_queryBuilder = null;

            //Save Reference to query builder instance
            m_queryBuilder = qb;
        }
        /// <summary>
        /// The eleven Alt properties use a shortened name in the Jet form: MDIR_Alt becomes a
        /// lower-case a. For example, this one renders as [METADIR].aAuthentication for type 2 and
        /// as METADIR.MDIR_AltAuthentication otherwise. Simply removing MDIR_ from one spelling
        /// does not give the other.
        /// </summary>
        public ComparisonOperator MDIR_AltAuthentication		
        { 		
            // Every getter in this class runs the same steps in this order: pick the spelling by
            // query type, append it, then return the comparison object. If the object were
            // returned before the append, whatever is added through it would follow the earlier
            // text with the column name missing.
            get
            {
                // Query type 2 selects the Jet SQL form: the table name goes in square brackets
                // and the column is written under its Jet name. Any other value, including 0 or an
                // unexpected number, falls through to the plain METADIR.MDIR_ form, so an unknown
                // query type never raises an error here. In both branches only the table name is
                // bracketed; the column name is written bare. No space or separator is added in
                // front, so whatever m_sqlString already ends with must supply it. For example,
                // with m_sqlString holding "SELECT * FROM METADIR WHERE " and type 2, a read
                // leaves "SELECT * FROM METADIR WHERE [METADIR].aAuthentication".
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].aAuthentication"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_AltAuthentication"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                // The builder is a reference type and the same instance is passed on, so anything
                // added through the returned object continues the same string directly after the
                // column name.
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_AltDatabase		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].aDatabase"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_AltDatabase"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_AltDatabaseOption		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].aDatabaseOption"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_AltDatabaseOption"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_AltDatabaseType		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].aDatabaseType"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_AltDatabaseType"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_AltEncrypted		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].aEncrypted"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_AltEncrypted"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_AltHostDir_REF		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].aHostDir_REF"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_AltHostDir_REF"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_AltPassword		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].aPassword"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_AltPassword"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_AltPort		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].aPort"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_AltPort"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_AltServerOrPath		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].aServerOrPath"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_AltServerOrPath"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_AltService		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].aService"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_AltService"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_AltUser		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].aUser"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_AltUser"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        /// <summary>
        /// From here on, most columns simply drop the MDIR_ prefix in the Jet form; this one
        /// becomes [METADIR].Authentication. It and MDIR_AltAuthentication differ in Jet only by
        /// the leading a. These strings are never checked against the table, so a one-letter slip
        /// selects the other field, or a non-existent one, without any error at this point.
        /// </summary>
        public ComparisonOperator MDIR_Authentication		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].Authentication"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_Authentication"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_CreationDate		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].CreationDate"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_CreationDate"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_Database		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].Database"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_Database"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_DatabaseOption		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].DatabaseOption"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_DatabaseOption"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_DatabaseType		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].DatabaseType"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_DatabaseType"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_Deleted		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].Deleted"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_Deleted"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_Description		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].Description"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_Description"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_Encrypted		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].Encrypted"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_Encrypted"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_GlobalVisible		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].GlobalVisible"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_GlobalVisible"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_GUID_REF		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].GUID_REF"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_GUID_REF"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_HostDir_REF		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].HostDir_REF"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_HostDir_REF"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        /// <summary>
        /// MDIR_Key is the one METADIR column that keeps its MDIR_ prefix in the Jet form. It
        /// renders as [METADIR].MDIR_Key for type 2 and METADIR.MDIR_Key otherwise, so here the two
        /// branches differ only by the brackets.
        /// </summary>
        public ComparisonOperator MDIR_Key		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].MDIR_Key"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_Key"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_LastDate		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].LastDate"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_LastDate"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_LastUsed		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].LastUsed"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_LastUsed"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_LastUsedBy		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].LastUsedBy"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_LastUsedBy"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_Mandator_FK		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].Mandator_FK"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_Mandator_FK"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_Ordinal_ID		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].Ordinal_ID"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_Ordinal_ID"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_Owner		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].Owner"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_Owner"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_Password		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].Password"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_Password"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_PK		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].PK"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_PK"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_Port		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].Port"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_Port"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_ServerOrPath		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].ServerOrPath"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_ServerOrPath"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_Service		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].Service"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_Service"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_ShowInSidebar		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].ShowInSidebar"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_ShowInSidebar"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_SortOrder		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].SortOrder"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_SortOrder"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_Status		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].Status"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_Status"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_SysData		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].SysData"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_SysData"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_TimeStamp		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].TimeStamp"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_TimeStamp"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_Type		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].Type"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_Type"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_Usage		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].Usage"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_Usage"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_User		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].User"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_User"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_WebVisible		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].WebVisible"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_WebVisible"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        public ComparisonOperator MDIR_Workstation_ID		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].Workstation_ID"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MDIR_Workstation_ID"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        /// <summary>
        /// The Jet form here is [METADIR].LastProcess, while the other form uses the MIDR_ spelling
        /// of the property name: METADIR.MIDR_LastProcess. A search for MDIR_ across this class
        /// will therefore not find this column.
        /// </summary>
        public ComparisonOperator MIDR_LastProcess		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[METADIR].LastProcess"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "METADIR.MIDR_LastProcess"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        /// <summary>
        /// The last two properties qualify with V_METADIR rather than METADIR, and they keep their
        /// full V_MDIR_ column name in both forms. Only the brackets around the table differ:
        /// [V_METADIR].V_MDIR_AltDataSource versus V_METADIR.V_MDIR_AltDataSource. A query using
        /// them must bring V_METADIR into scope under that name in its FROM clause, or the
        /// qualified reference does not resolve, even though every other property here targets
        /// METADIR.
        /// </summary>
        public ComparisonOperator V_MDIR_AltDataSource		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[V_METADIR].V_MDIR_AltDataSource"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "V_METADIR.V_MDIR_AltDataSource"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }		
        /// <summary>
        /// Same V_METADIR qualification and unchanged column name as V_MDIR_AltDataSource. For type
        /// 2 this appends [V_METADIR].V_MDIR_DataSource.
        /// </summary>
        public ComparisonOperator V_MDIR_DataSource		
        { 		
            get
            {
                if (m_queryBuilder.m_queryType == 2)
                    m_queryBuilder.m_sqlString += "[V_METADIR].V_MDIR_DataSource"; //Kein Konvertieren auf Jet-SQL-Format notwendig (JET SQL) 
                else				
                    m_queryBuilder.m_sqlString += "V_METADIR.V_MDIR_DataSource"; //Kein Konvertieren auf Jet-SQL-Format notwendig (VBLocalDB)
                return new ComparisonOperator(m_queryBuilder);
            }
            set
            {
            }
        }
    }
}
