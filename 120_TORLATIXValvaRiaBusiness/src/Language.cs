/*
 * Wraps six entity types (language captions and a set of database-schema description records) in
 * business classes built on the generic BaseObjects base. Each class publishes its column names as
 * string constants, pages records through the inherited GetObjects, and routes deletion to either
 * a plain or an undoable delete, depending on the options value. The lookup helpers first scan the
 * context's pending added, modified and deleted entries of their entity type, so unsaved edits win
 * over stored rows. Only if no pending entry matches do they query the stored set. Language can
 * also create a fresh record and link it to a program and a user, resolving those links through
 * OnFindCallBack.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.Data.EF;
using System.Linq;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Spatial;
using TORLATIX.Data;


//=================================================================================================
namespace TORLATIX.ValvaRia.Business
{
    //=================================================================================================
    [Serializable]
    [DataContract, DefaultProperty("Name")]
    public sealed class Language : BaseObjects<Language, LANG>
    {
        #region Constants/RecordIdentifier
        /// <summary>
        /// Column names of the LANG record as strings, so criteria and sort expressions can be
        /// written without hard-coded literals.
        /// </summary>
        public const String LANG_PK = "LANG_PK";
        public const String LANG_PROGRAM_FK = "LANG_Program_FK";
        public const String LANG_USER_FK = "LANG_User_FK";
        public const String LANG_LANGUAGE = "LANG_Language";
        public const String LANG_SECTION  = "LANG_Section";
        public const String LANG_KEY = "LANG_Key";
        public const String LANG_CAPTION = "LANG_Caption";
        public const String LANG_SORTORDER = "LANG_SortOrder";
        public const String LANG_SYSDATA = "LANG_SysData";
        public const String LANG_DELETED = "LANG_Deleted";
        public const String LANG_TIMESTAMP = "LANG_TimeStamp";
        #endregion

        //---------------------------------------------------------------------------------------------
        #region Static
        public static class SortOrderBy
        {
            /// <summary>
            /// Each sort column is qualified with the "T0." prefix. For example, SectionKey expands
            /// to "T0.LANG_Language, T0.LANG_Section, T0.LANG_Key", and KeySection lists the same
            /// three columns in the reverse order.
            /// </summary>
            public const String Default = "T0." + LANG_SORTORDER;
            public const String SectionKey = "T0." + LANG_LANGUAGE + ", " + "T0." + LANG_SECTION + ", " + "T0." + LANG_KEY;
            public const String KeySection = "T0." + LANG_KEY + ", " + "T0." + LANG_SECTION + ", " + "T0." + LANG_LANGUAGE;
        }

        //.....................................................................................................
        public static LANG FindByLangAndSectionAndKey(WCSYSEntities ent, String language, String section, String key)
        {
            // Passing null for program and user turns both filters off, so a caption with this
            // language, section and key is found whatever program or user it belongs to.
            return FindByLanguage(ent, language, section, key, null, null);
        }

        //.....................................................................................................
        public static LANG FindByLanguage(WCSYSEntities ent, String language, String section, String key, Guid? program, Guid? user)
        {
            // Gathers the inputs into one object that both the pending-entry loop and the database
            // query lambda read.
            var x = new
            {
                language = language,
                section = section,
                key = key,
                program = program,
                user = user,
            };
            // All three text parts are required; if any is null or empty the method returns null
            // without touching the context. This also keeps the later x.language.Equals calls from
            // running on null.
            if(String.IsNullOrEmpty(x.language) || String.IsNullOrEmpty(x.section) || String.IsNullOrEmpty(x.key)) return null;

            // Only entries in the Added, Deleted or Modified state are scanned, and only those
            // holding a LANG. Unchanged tracked rows are not visited here; they are reached by the
            // query further down.
            foreach (ObjectStateEntry ose in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted | EntityState.Modified).Where(r => r.Entity.GetType().Equals(typeof(LANG))))
            {
                var l = (LANG)ose.Entity;
                // A program or user filter matches only when the entry's foreign key has a value
                // and equals it, and an absent filter matches anything. Language, section and key
                // are compared ordinally and case-insensitively. For example, "de"/"Main"/"Title"
                // matches an entry holding "DE"/"MAIN"/"title".
                if(
                ((x.program.HasValue && l.LANG_Program_FK.HasValue && x.program == l.LANG_Program_FK) || (!x.program.HasValue)) &&
                ((x.user.HasValue && l.LANG_User_FK.HasValue && x.user == l.LANG_User_FK) || (!x.user.HasValue)) &&
                (x.language.Equals(l.LANG_Language, StringComparison.OrdinalIgnoreCase) &&
                x.section.Equals(l.LANG_Section, StringComparison.OrdinalIgnoreCase) &&
                x.key.Equals(l.LANG_Key, StringComparison.OrdinalIgnoreCase)
                ))
                {
                    // The first matching pending entry decides the result. If it is marked for
                    // deletion, the method returns null and does not fall back to the database, so
                    // a row deleted but not yet saved is not returned.
                    return (ose.State == EntityState.Deleted ? null : l);
                }
            }
            // Fallback to the stored LANG set when no pending entry matched, returning null when
            // nothing matches. No ordering is given, so when several rows fit (for example with no
            // program or user filter), this code does not fix which one is returned.
            return ent.LANG.FirstOrDefault(r =>
                ((x.program.HasValue) ? r.LANG_Program_FK == x.program : true) && ((x.user.HasValue) ? r.LANG_User_FK == x.user : true) &&
                r.LANG_Language.Equals(x.language, StringComparison.OrdinalIgnoreCase) &&
                r.LANG_Section.Equals(x.section, StringComparison.OrdinalIgnoreCase) &&
                r.LANG_Key.Equals(x.key, StringComparison.OrdinalIgnoreCase)
                );
        }
        #endregion

        //#################################################################################################
        #region Construction & Destruction
        public Language() { }
        /// <summary>
        /// Wrapping constructors that hand a single entity, an array of entities, or an error to
        /// the base class.
        /// </summary>
        public Language(LANG obj) : base(obj) { }
        public Language(LANG[] obj) : base(obj) { }
        public Language(Exception err) : base(err) { }
        #endregion


        //#################################################################################################
        #region Implemented Abstract Members BaseObjects

        //.....................................................................................................
        public static LANG[] LANGS(WCSYSEntities ent, String criteria, String orderBy, int skip, int take)
        {
            // Returns one page of LANG records: criteria filters, orderBy sorts (for example a
            // SortOrderBy constant), then skip and take select the page.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        //=================================================================================================
        public Language(String language = "UKN", String section = "New Section", String key = "New Section Key", Guid? program = null, Guid? user = null)
            : base(true)
        {
            // Starts a new record: the wrapper holds exactly one freshly created LANG entity,
            // filled from the parameters or their defaults.
            m_object = new LANG[] { new LANG() };

            // A new Guid is generated on every call, so two calls with identical arguments still
            // produce two distinct primary keys.
            m_object[0].LANG_PK = Guid.NewGuid();
            m_object[0].LANG_Program_FK = program;
            m_object[0].LANG_User_FK = user;
            m_object[0].LANG_Language = language;
            m_object[0].LANG_Section = section;
            m_object[0].LANG_Key = key;
            // Runs only after every field, including the new primary key, has been assigned.
            CreateEntityKey();

            ObjectState = new ObjectState(true, 1);
        }

        //.....................................................................................................
        public static ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, DateTime undoPoint, String user, String workstation, int options, Guid? reference = null)
        {
            // An options value above 1 goes to BaseObjects.Delete; 1, 0 or any negative value goes
            // to BaseObjects.DeleteUndo. Both receive the same arguments, so options 2 deletes
            // through Delete and options 1 through DeleteUndo.
            return (options > 1 ? BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference) : BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference));
        }

        //=================================================================================================
        #region Links Implementation
        public void SetProgram(_Program obj)
        {
            // Does nothing when this wrapper itself is not valid, leaving the existing link
            // unchanged.
            if (!IsValid(this)) return;

            // A valid program stores its PrimaryKey as the foreign key. A null or invalid argument
            // clears the link instead of leaving the old value.
            if (IsValid(obj))
                Data.LANG_Program_FK = new Guid?(obj.PrimaryKey);
            else
                Data.LANG_Program_FK = null;
        }

        //.....................................................................................................
        public _Program GetProgram()
        {
            // Without a registered find callback the linked program cannot be resolved, so the
            // result is null rather than an error.
            if (OnFindCallBack == null) return null;

            if (!IsValid(this)) return null;
            // An unlinked record (no program key) yields null before the callback is asked.
            if (!Data.LANG_Program_FK.HasValue) return null;

            // The callback resolves the link from the target type and the stored key.
            BaseObjects e = OnFindCallBack(typeof(_Program), Data.LANG_Program_FK.Value);
            // A program that carries a Deleted value is treated as gone, and the link reads as
            // null.
            if (e.Deleted.HasValue) return null;

            return (_Program)e;
        }

        //-----------------------------------------------------------------------------------------------------
        public void SetUser(User obj)
        {
            // Does nothing when this wrapper is not valid; otherwise it sets or clears the user
            // key, in the same way as SetProgram.
            if (!IsValid(this)) return;

            if (IsValid(obj))
                Data.LANG_User_FK = new Guid?(obj.PrimaryKey);
            else
                Data.LANG_User_FK = null;
        }

        //.....................................................................................................
        public User GetUser()
        {
            // Resolves the linked user through the same steps as GetProgram: it needs a callback,
            // a valid wrapper and a stored key, and it returns null for a user that carries a
            // Deleted value.
            if (OnFindCallBack == null) return null;

            if (!IsValid(this)) return null;
            if (!Data.LANG_User_FK.HasValue) return null;

            // The callback receives typeof(User) together with the stored user key.
            BaseObjects e = OnFindCallBack(typeof(User), Data.LANG_User_FK.Value);
            if (e.Deleted.HasValue) return null;

            return (User)e;
        }
        #endregion

        #endregion
    }


    //#################################################################################################
    [Serializable]
    [DataContract, DefaultProperty("Name")]
    public sealed class VxConfig : BaseObjects<VxConfig, VXCFG>
    {
        #region Constants/RecordIdentifier
        /// <summary>
        /// Column names of the VXCFG record, used when writing criteria and sort expressions.
        /// </summary>
        public const String CFG_PK = "CFG_PK";
        public const String CFG_DBTYPE = "CFG_DbType";
        public const String CFG_DBTYPEINT = "CFG_DbTypeInt";
        public const String CFG_SUPPORTED = "CFG_Supported";
        public const String CFG_FRAMEWORK = "CFG_Framework";
        public const String CFG_DESCRIPTION = "CFG_Description";
        public const String CFG_ADDDROPSTMNT = "CFG_AddDropStmnt";
        public const String CFG_ADDGOSTMNT = "CFG_AddGoStmnt";
        public const String CFG_ADDTABLECMNT = "CFG_AddTableCmnt";
        public const String CFG_ADDFIELDCMNT = "CFG_AddFieldCmnt";
        public const String CFG_ADDPKEYCONSTR = "CFG_AddPKeyConstr";
        public const String CFG_ADDFKEYCONSTR = "CFG_AddFKeyConstr";
        public const String CFG_ADDDEFAULTS = "CFG_AddDefaults";
        public const String CFG_ALLUPPERCASE = "CFG_AllUpperCase";
        public const String CFG_ENCLOSEIDENTIFIER = "CFG_EncloseIdentifier";
        public const String CFG_DBOWNER = "CFG_DbOwner";
        public const String CFG_DBCOLLATEORDER = "CFG_DbCollateOrder";
        public const String CFG_FILEGROUP = "CFG_FileGroup";
        public const String CFG_TEXTFILEGROUP = "CFG_TextFileGroup";
        public const String CFG_PKEYCLUSTERED = "CFG_PKeyClustered";
        public const String CFG_INDEXCLUSTERED = "CFG_IndexClustered";
        public const String CFG_RECORDIDTYPE = "CFG_RecordIdType";
        public const String CFG_RECORDIDIDENTITY = "CFG_RecordIdIdentity";
        public const String CFG_KEYSORTORDER = "CFG_KeySortOrder";
        public const String CFG_TIMESTAMP = "CFG_TimeStamp";
        #endregion

        //#################################################################################################
        #region Construction & Destruction
        public VxConfig() { }
        public VxConfig(VXCFG obj) : base(obj) { }
        public VxConfig(VXCFG[] obj) : base(obj) { }
        public VxConfig(Exception err) : base(err) { }
        #endregion


        //#################################################################################################
        #region Implemented Abstract Members BaseObjects

        //.....................................................................................................
        public static VXCFG[] VXCFGS(WCSYSEntities ent, String criteria, String orderBy, int skip, int take)
        {
            // Returns one page of VXCFG records after filtering by criteria and sorting by
            // orderBy.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        //.....................................................................................................
        public static ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, DateTime undoPoint, String user, String workstation, int options, Guid? reference = null)
        {
            // Same split as Language.Delete: options above 1 uses Delete, anything else uses
            // DeleteUndo.
            return (options > 1 ? BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference) : BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference));
        }
        #endregion
    }


    /// <summary>
    /// Business wrapper for VXDT records, which carry an origin value, a target value and a foreign
    /// key to a configuration record.
    /// </summary>
    [Serializable]
    [DataContract, DefaultProperty("Name")]
    public sealed class VxDataType : BaseObjects<VxDataType, VXDT>
    {
        #region Constants/RecordIdentifier
        /// <summary>
        /// DT_Config_FK is the column that links a data-type record to its configuration record.
        /// </summary>
        public const String DT_PK = "DT_PK";
        public const String DT_CONFIG_FK = "DT_Config_FK";
        public const String DT_ORIGIN = "DT_Origin";
        public const String DT_TARGET = "DT_Target";
        public const String DT_TIMESTAMP = "DT_TimeStamp";
        #endregion

        //#################################################################################################
        #region Construction & Destruction
        public VxDataType() { }
        public VxDataType(VXDT obj) : base(obj) { }
        public VxDataType(VXDT[] obj) : base(obj) { }
        public VxDataType(Exception err) : base(err) { }
        #endregion


        //#################################################################################################
        #region Implemented Abstract Members BaseObjects

        //.....................................................................................................
        public static VXDT[] VXDTS(WCSYSEntities ent, String criteria, String orderBy, int skip, int take)
        {
            // Returns one page of VXDT records through the inherited query.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        //.....................................................................................................
        public static ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, DateTime undoPoint, String user, String workstation, int options, Guid? reference = null)
        {
            // Options above 1 use Delete; all other values use DeleteUndo.
            return (options > 1 ? BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference) : BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference));
        }
        #endregion
    }


    /// <summary>
    /// Business wrapper for VXTABLE records; it declares only the key and timestamp column names.
    /// </summary>
    [Serializable]
    [DataContract, DefaultProperty("Name")]
    public sealed class VxTable : BaseObjects<VxTable, VXTABLE>
    {
        #region Constants/RecordIdentifier
        /// <summary>
        /// VX_PK is shared as a column name by VxTable, VxColumn and VxConstraint, so each class
        /// keeps its own copy of the constant.
        /// </summary>
        public const String VX_PK = "VX_PK";
        public const String VX_TIMESTAMP = "VX_TimeStamp";
        #endregion

        //#################################################################################################
        #region Construction & Destruction
        public VxTable() { }
        public VxTable(VXTABLE obj) : base(obj) { }
        public VxTable(VXTABLE[] obj) : base(obj) { }
        public VxTable(Exception err) : base(err) { }
        #endregion


        //#################################################################################################
        #region Implemented Abstract Members BaseObjects

        //.....................................................................................................
        public static VXTABLE[] VXTABLES(WCSYSEntities ent, String criteria, String orderBy, int skip, int take)
        {
            // Returns one page of VXTABLE records through the inherited query.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        //.....................................................................................................
        public static ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, DateTime undoPoint, String user, String workstation, int options, Guid? reference = null)
        {
            // Options above 1 use Delete; all other values use DeleteUndo.
            return (options > 1 ? BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference) : BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference));
        }
        #endregion
    }


    /// <summary>
    /// Business wrapper for VXCOLUMN records, each tied to a table through VX_Table_FK and found by
    /// table key plus column name.
    /// </summary>
    [Serializable]
    [DataContract, DefaultProperty("Name")]
    public sealed class VxColumn : BaseObjects<VxColumn, VXCOLUMN>
    {
        #region Constants/RecordIdentifier
        /// <summary>
        /// Column names of the VXCOLUMN record, including its type, size, default value, key flags
        /// and one column for each listed norm.
        /// </summary>
        public const String VX_PK = "VX_PK";
        public const String VX_TABLE_FK = "VX_Table_FK";
        public const String VX_COLUMN = "VX_Column";
        public const String VX_MAPPING_ID = "VX_Mapping_ID";
        public const String VX_CATEGORY = "VX_Category";
        public const String VX_PREFIX = "VX_Prefix";
        public const String VX_DESCRIPTION = "VX_Description";
        public const String VX_CREATIONORDER = "VX_CreationOrder";
        public const String VX_TYPE = "VX_Type";
        public const String VX_SIZE = "VX_Size";
        public const String VX_DEFAULT = "VX_Default";
        public const String VX_ALLOWNULL = "VX_AllowNull";
        public const String VX_ISPRIMARYKEY = "VX_IsPrimaryKey";
        public const String VX_ISIDENTITY = "VX_IsIdentity";
        public const String VX_ISGUID = "VX_IsGUID";
        public const String VX_ISPERSISTENT = "VX_IsPersistent";
        public const String VX_GETEXPRESSION = "VX_GetExpression";
        public const String VX_SETEXPRESSION = "VX_SetExpression";
        public const String VX_NORM_ATV = "VX_Norm_ATV";
        public const String VX_NORM_ISYBAU = "VX_Norm_Isybau";
        public const String VX_NORM_ISYBAUXML = "VX_Norm_IsybauXML";
        public const String VX_NORM_EN13508 = "VX_Norm_EN13508";
        public const String VX_NORM_VSA_CH = "VX_Norm_VSA_CH";
        public const String VX_NORM_DIGIKAN = "VX_Norm_Digikan";
        public const String VX_NORM_WRC = "VX_Norm_WRC";
        public const String VX_NORM_PACP = "VX_Norm_PACP";
        public const String VX_NORM_WSA = "VX_Norm_WSA";
        public const String VX_NORM_DAS = "VX_Norm_DAS";
        public const String VX_TIMESTAMP = "VX_TimeStamp";
        #endregion

        //.....................................................................................................
        public static VXCOLUMN[] VXCOLUMNSEx(WCSYSEntities ent, String criteria, String orderBy, int skip, int take)
        {
            // Forwards its arguments unchanged to VXCOLUMNS and adds nothing of its own.
            return VXCOLUMNS(ent, criteria, orderBy, skip, take);
        }

        //.....................................................................................................
        public static VXCOLUMN FindByTableAndColumnName(WCSYSEntities ent, Guid table, String columnName)
        {
            // Checks unsaved VXCOLUMN changes first, so a column added or renamed in this context
            // is found before saving.
            foreach (ObjectStateEntry ose in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted | EntityState.Modified).Where(r => r.Entity.GetType().Equals(typeof(VXCOLUMN))))
            {
                var d = (VXCOLUMN)ose.Entity;
                // The table key must match exactly, while the column name is compared ordinally
                // and case-insensitively. For example, "Depth" matches a stored "DEPTH" within the
                // same table.
                if (d.VX_Table_FK == table && d.VX_Column.Equals(columnName, StringComparison.OrdinalIgnoreCase))
                {
                    // A matching entry that is marked for deletion yields null, and the stored set
                    // is not consulted.
                    return (ose.State == EntityState.Deleted ? null : d);
                }
            }
            // Stored-row fallback with the same table and case-insensitive name test; it returns
            // null when nothing matches.
            return ent.VXCOLUMN.FirstOrDefault(r => r.VX_Table_FK == table && r.VX_Column.Equals(columnName, StringComparison.OrdinalIgnoreCase));
        }

        //=================================================================================================
        #region Construction & Destruction
        public VxColumn() { }
        public VxColumn(VXCOLUMN obj) : base(obj) { }
        public VxColumn(VXCOLUMN[] obj) : base(obj) { }
        /// <summary>
        /// Wrapping constructors that hand a single entity, an array, or an error to the base
        /// class.
        /// </summary>
        public VxColumn(Exception err) : base(err) { }
        #endregion


        //=================================================================================================
        #region Implemented Abstract Members BaseObjects

        //.....................................................................................................
        public static VXCOLUMN[] VXCOLUMNS(WCSYSEntities ent, String criteria, String orderBy, int skip, int take)
        {
            // Returns one page of VXCOLUMN records through the inherited query.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        //.....................................................................................................
        public static ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, DateTime undoPoint, String user, String workstation, int options, Guid? reference = null)
        {
            // Options above 1 use Delete; all other values use DeleteUndo.
            return (options > 1 ? BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference) : BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference));
        }
        #endregion
    }


    /// <summary>
    /// Business wrapper for VXCONSTRAINT records, which are looked up by constraint name alone
    /// across all tables.
    /// </summary>
    [Serializable]
    [DataContract, DefaultProperty("Name")]
    public sealed class VxConstraint : BaseObjects<VxConstraint, VXCONSTRAINT>
    {
        #region Constants/RecordIdentifier
        /// <summary>
        /// Column names of the VXCONSTRAINT record, describing the constrained column, the parent
        /// table and column, a check expression, and the cascade and set-null flags.
        /// </summary>
        public const String VX_PK = "VX_PK";
        public const String VX_TABLE_FK = "VX_Table_FK";
        public const String VX_COLUMN = "VX_Column";
        public const String VX_TYPE = "VX_Type";
        public const String VX_NAME = "VX_Name";
        public const String VX_PARENTTABLE = "VX_ParentTable";
        public const String VX_PARENTCOLUMN = "VX_ParentColumn";
        public const String VX_DESCRIPTION = "VX_Description";
        public const String VX_CREATIONORDER = "VX_CreationOrder";
        public const String VX_CHECK = "VX_Check";
        public const String VX_CASCADEUPDATE = "VX_CascadeUpdate";
        public const String VX_CASCADEDELETE = "VX_CascadeDelete";
        public const String VX_SETNULL = "VX_SetNull";
        public const String VX_ISPERSISTENT = "VX_IsPersistent";
        public const String VX_TIMESTAMP = "VX_TimeStamp";
        #endregion

        //.....................................................................................................
        public static VXCONSTRAINT FindByName(WCSYSEntities ent, String name)
        {
            // A null or empty name returns null at once. This also guarantees name is non-null for
            // the Equals calls below.
            if (String.IsNullOrEmpty(name)) return null;

            foreach (ObjectStateEntry ose in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted | EntityState.Modified).Where(r => r.Entity.GetType().Equals(typeof(VXCONSTRAINT))))
            {
                var d = (VXCONSTRAINT)ose.Entity;
                // The comparison is called on the search name, so a pending constraint whose
                // VX_Name is null simply does not match.
                if (name.Equals(d.VX_Name, StringComparison.OrdinalIgnoreCase))
                {
                    // A match marked for deletion yields null, and the stored set is not
                    // consulted.
                    return (ose.State == EntityState.Deleted ? null : d);
                }
            }
            // Loads every stored VXCONSTRAINT into a list and then searches it in memory for the
            // first case-insensitive name match. The whole set is read on each call that gets this
            // far, and the result is null when no name matches.
            return ent.VXCONSTRAINT.ToList().Find(r => r.VX_Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        //=================================================================================================
        #region Construction & Destruction
        public VxConstraint() { }
        public VxConstraint(VXCONSTRAINT obj) : base(obj) { }
        public VxConstraint(VXCONSTRAINT[] obj) : base(obj) { }
        public VxConstraint(Exception err) : base(err) { }
        #endregion


        //=================================================================================================
        #region Implemented Abstract Members BaseObjects

        //.....................................................................................................
        public static VXCONSTRAINT[] VXCONSTRAINTS(WCSYSEntities ent, String criteria, String orderBy, int skip, int take)
        {
            // Returns one page of VXCONSTRAINT records through the inherited query.
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        //.....................................................................................................
        public static ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, DateTime undoPoint, String user, String workstation, int options, Guid? reference = null)
        {
            // Options above 1 use Delete; all other values use DeleteUndo.
            return (options > 1 ? BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference) : BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference));
        }
        #endregion
    }
}
