using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;
namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    ///  Class SysTemplate
    /// </summary>
    [global::System.Serializable]
    [global::System.Runtime.Serialization.DataContractAttribute]
    [DefaultProperty("Name")]
    public sealed class SysTemplate : BaseObjects<SysTemplate, SYSTPL>
    {
        #region Field Constants
        public const string TPL_PK = "TPL_PK";
        public const string TPL_CATALOG_REF = "TPL_Catalog_REF";
        public const string TPL_BASEDON_REF = "TPL_BasedOn_REF";
        public const string TPL_KEY = "TPL_Key";
        public const string TPL_TYPE = "TPL_Type";
        public const string TPL_DESCRIPTION = "TPL_Description";
        public const string TPL_VERSION = "TPL_Version";
        public const string TPL_UNIT = "TPL_Unit";
        public const string TPL_DEFAULTOSD = "TPL_DefaultOSD";
        public const string TPL_ISSYSTEM = "TPL_IsSystem";
        public const string TPL_EDITABLE = "TPL_Editable";
        public const string TPL_UPDATABLE = "TPL_Updatable";
        public const string TPL_INSTALLDATE = "TPL_InstallDate";
        public const string TPL_INSTALLUSER = "TPL_InstallUser";
        public const string TPL_UPDATEDATE = "TPL_UpdateDate";
        public const string TPL_UPDATEUSER = "TPL_UpdateUser";
        public const string TPL_LISTNAMEPREFIX = "TPL_ListNamePrefix";
        public const string TPL_VARIANTNAMEPREFIX = "TPL_VariantNamePrefix";
        public const string TPL_DEFAULTRESOURCEPATH = "TPL_DefaultResourcePath";
        public const string TPL_DEFAULTSYMBOLPATH = "TPL_DefaultSymbolPath";
        public const string TPL_DEFAULTSECSYMBOLFIELD = "TPL_DefaultSecSymbolField";
        public const string TPL_DEFAULTNODSYMBOLFIELD = "TPL_DefaultNodSymbolField";
        public const string TPL_DEFAULTLATSYMBOLFIELD = "TPL_DefaultLatSymbolField";
        public const string TPL_DEFAULTSECCLASSNAME = "TPL_DefaultSecClassName";
        public const string TPL_DEFAULTSECCLASSFIELD = "TPL_DefaultSecClassField";
        public const string TPL_DEFAULTNODCLASSNAME = "TPL_DefaultNodClassName";
        public const string TPL_DEFAULTNODCLASSFIELD = "TPL_DefaultNodClassField";
        public const string TPL_DEFAULTLATCLASSNAME = "TPL_DefaultLatClassName";
        public const string TPL_DEFAULTLATCLASSFIELD = "TPL_DefaultLatClassField";
        public const string TPL_DEFAULTSECREHABNAME = "TPL_DefaultSecRehabName";
        public const string TPL_DEFAULTSECREHABFIELD = "TPL_DefaultSecRehabField";
        public const string TPL_DEFAULTNODREHABNAME = "TPL_DefaultNodRehabName";
        public const string TPL_DEFAULTNODREHABFIELD = "TPL_DefaultNodRehabField";
        public const string TPL_DEFAULTLATREHABNAME = "TPL_DefaultLatRehabName";
        public const string TPL_DEFAULTLATREHABFIELD = "TPL_DefaultLatRehabField";
        public const string TPL_DEFAULTSECCOLORFIELD = "TPL_DefaultSecColorField";
        public const string TPL_DEFAULTNODCOLORFIELD = "TPL_DefaultNodColorField";
        public const string TPL_DEFAULTLATCOLORFIELD = "TPL_DefaultLatColorField";
        public const string TPL_IMPORTMAP = "TPL_ImportMap";
        public const string TPL_EXPORTMAP = "TPL_ExportMap";
        public const string TPL_PROJECTDIR_REF = "TPL_ProjectDir_REF";
        public const string TPL_SORTORDER = "TPL_SortOrder";
        public const string TPL_SYSDATA = "TPL_SysData";
        public const string TPL_DELETED = "TPL_Deleted";
        public const string TPL_TIMESTAMP = "TPL_TimeStamp";


        #endregion Field Constants

        #region Constructor

        /// <summary>
        ///  SysTemplate constructor
        /// </summary>
        public SysTemplate(string key = "New Template", string type = "UKN", string version = "1.0.0.0" ) : base(true)
        {
            // Create the entity
            m_object = new SYSTPL[1];
            m_object[0] = new SYSTPL();
            m_object[0].TPL_PK = Guid.NewGuid();
            m_object[0].TPL_Key = key;
            m_object[0].TPL_Type = type;
            m_object[0].TPL_Version = version;
            CreateEntityKey();
            // Initialize the object state.  
            this.ObjectState = new ObjectState(true, 1);
        }

        /// <summary>
        ///  SysTemplate empty constructor
        /// </summary>
        public SysTemplate()
        {
        }

        /// <summary>
        ///  SysTemplate constructor wrapping an existing record
        /// </summary>
        public SysTemplate(SYSTPL obj) : base(obj)
        {
        }

        /// <summary>
        ///  SysTemplate constructor wrapping existing records
        /// </summary>
        public SysTemplate(SYSTPL[] obj) : base(obj)
        {
        }

        /// <summary>
        ///  SysTemplate constructor carrying an error
        /// </summary>
        public SysTemplate(Exception err) : base(err)
        {
        }
        #endregion // Constructor

        #region Custom static methods
        /// <summary>
        /// Select the records
        /// </summary>
        /// <param name="ent">The ent context</param>
        /// <param name="criteria">Filter clause of the SELECT statement</param>
        /// <param name="orderBy">Sorting clause of the SELECT statement</param>
        /// <param name="skip">How many rows Skip at the beginning of the SELECT statement</param>
        /// <param name="take">How many rows Take of the SELECT statement</param>
        /// <returns>SYSTPL[]</returns>
        public static SYSTPL[] SYSTPLS(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return GetObjects(ent, criteria, orderBy, skip, take);
        }

        /// <summary>As UserTemplate.DefaultTemplate: runs a template query, country and language are not used, and no template is picked.</summary>
        public static SYSTPL DefaultTemplate(WCSYSEntities ent, string country, string language)
        {
            SYSTPLS(ent, null, null, 0, 0);
            return null;
        }

        /// <summary>
        /// Select the Navigator records
        /// </summary>
        /// <param name="ent">The ent context</param>
        /// <param name="criteria">Filter clause of the SELECT statement</param>
        /// <param name="orderBy">Sorting clause of the SELECT statement</param>
        /// <param name="skip">How many rows Skip at the beginning of the SELECT statement</param>
        /// <param name="take">How many rows Take of the SELECT statement</param>
        /// <returns>NavigatorObjects[]</returns>
        public static NavigatorObjects[] NavigatorShortList(WCSYSEntities ent, string criteria, string orderBy, int skip, int take)
        {
            return SYSTPLS(ent, criteria, orderBy, skip, take).Select(r => new NavigatorObjects { Value = r.TPL_PK }).ToArray();

        }

        /// <summary>
        /// For a given Key, search if there is a record (in the object cache or in the the database) matching the specified key.
        /// </summary>
        /// <param name="ent">The ent context</param>
        /// <param name="key">Template key</param>
        /// <returns>SYSTPL</returns>
        public static SYSTPL FindByKey(WCSYSEntities ent, string key)
        {
            if (string.IsNullOrEmpty(key))
                return null;
            // Only entries still tracked as added, modified or unchanged are scanned, so a
            // template created in this context but not yet saved is found before the database is
            // queried.
            foreach (ObjectStateEntry se in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(SYSTPL))))
            {
                var obj = (SYSTPL)se.Entity;
                // The key match ignores case. The first tracked match wins, and the database is
                // not consulted once something is found here.
                if (key.Equals(obj.TPL_Key, StringComparison.OrdinalIgnoreCase))
                {
                    if (se.State == EntityState.Deleted)
                        return null;
                    return obj;
                }
            }
            // Falls back to the database only when no tracked entity matched. This returns null
            // when the key exists nowhere.
            return ent.SYSTPL.FirstOrDefault(r => r.TPL_Key.Equals(key, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// For a given combination of key and/or type and/or version, search if there is a record (in the object cache or in the the database) matching the specified parameters.
        /// </summary>
        /// <param name="ent">The ent context</param>
        /// <param name="key">Template key</param>
        /// <param name="type">Template type</param>
        /// <param name="version">Template version</param>
        /// <returns>SYSTPL</returns>
        public static SYSTPL FindByKeyAndOrTypeAndOrVersion(WCSYSEntities ent, string key, string type, string version)
        {
            // An empty key always yields null. Type and version alone are never enough to identify
            // a template.
            if (string.IsNullOrEmpty(key))
                return null;
            // Tracked entities are checked first so unsaved templates take precedence over stored
            // rows with the same key, type and version.
            foreach (ObjectStateEntry se in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(SYSTPL))))
            {
                var obj = (SYSTPL)se.Entity;
                // Empty type or version acts as a wildcard here. For example, key "A" with an
                // empty type matches any tracked template keyed "a" or "A", whatever its type.
                if (key.Equals(obj.TPL_Key, StringComparison.OrdinalIgnoreCase))
                    if (string.IsNullOrEmpty(type) || type.Equals(obj.TPL_Type, StringComparison.OrdinalIgnoreCase))
                        if (string.IsNullOrEmpty(version) || version.Equals(obj.TPL_Version, StringComparison.OrdinalIgnoreCase))
                        {
                            if (se.State == EntityState.Deleted)
                                return null;
                            return obj;
                        }
            }
            // The database query is chosen by which filters were supplied. Both present narrows by
            // key, type and version; type only narrows by key and type.
            if (!string.IsNullOrEmpty(type) && !string.IsNullOrEmpty(version))
                return ent.SYSTPL.FirstOrDefault(r => r.TPL_Key.Equals(key, StringComparison.OrdinalIgnoreCase) && r.TPL_Type.Equals(type, StringComparison.OrdinalIgnoreCase) && r.TPL_Version.Equals(version, StringComparison.OrdinalIgnoreCase));
            // With a type but no version, any version of that key and type qualifies, and the
            // first one returned wins.
            if (!string.IsNullOrEmpty(type))
                return ent.SYSTPL.FirstOrDefault(r => r.TPL_Key.Equals(key, StringComparison.OrdinalIgnoreCase) && r.TPL_Type.Equals(type, StringComparison.OrdinalIgnoreCase));
            // Reached when the type is empty. The version still applies if given, so key plus
            // version alone also works.
            return ent.SYSTPL.FirstOrDefault(r => r.TPL_Key.Equals(key, StringComparison.OrdinalIgnoreCase) && (string.IsNullOrEmpty(version) || r.TPL_Version.Equals(version, StringComparison.OrdinalIgnoreCase)));

        }

        /// <summary>
        /// For a given combination of catalog, key and/or type and/or version, search if there is a record (in the object cache or in the the database) matching the specified parameters.
        /// </summary>
        /// <param name="ent">The ent context</param>
        /// <param name="catalog">Parent Catalog</param>
        /// <param name="key">Template key</param>
        /// <param name="type">Template type</param>
        /// <param name="version">Template version</param>
        /// <returns>SYSTPL</returns>
        public static SYSTPL FindByCatalogAndKeyAndOrTypeAndOrVersion(WCSYSEntities ent, Guid catalog, string key, string type, string version)
        {
            // An empty key always returns null, even though a catalogue is supplied.
            if (string.IsNullOrEmpty(key))
                return null;
            foreach (ObjectStateEntry se in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified | EntityState.Unchanged | EntityState.Deleted).Where(r => r.Entity.GetType().Equals(typeof(SYSTPL))))
            {
                var obj = (SYSTPL)se.Entity;
                // The catalogue must match exactly as well as the key. The same key in another
                // catalogue is not returned.
                if (obj.TPL_Catalog_REF == catalog && key.Equals(obj.TPL_Key, StringComparison.OrdinalIgnoreCase))
                    if (string.IsNullOrEmpty(type) || type.Equals(obj.TPL_Type, StringComparison.OrdinalIgnoreCase))
                        if (string.IsNullOrEmpty(version) || version.Equals(obj.TPL_Version, StringComparison.OrdinalIgnoreCase))
                        {
                            if (se.State == EntityState.Deleted)
                                return null;
                            return obj;
                        }
            }
            // All optional filters are folded into one query here. An empty type or version is
            // treated as a wildcard, as in the tracked-entity scan above.
            return ent.SYSTPL.FirstOrDefault(r => r.TPL_Catalog_REF == catalog && r.TPL_Key.Equals(key, StringComparison.OrdinalIgnoreCase) && (string.IsNullOrEmpty(type) || r.TPL_Type.Equals(type, StringComparison.OrdinalIgnoreCase)) && (string.IsNullOrEmpty(version) || r.TPL_Version.Equals(version, StringComparison.OrdinalIgnoreCase)));
        }
        #endregion // Custom static methods

        #region Custom instance methods
        /// <summary>
        /// Provide the record details from sub-objects
        /// If the OnSelectCallBack property is not set, this function returns null.
        /// If the OnSelectCallBack property is set, this function invokes the callback, for remoting purposes ( e.g. Wcf Service).
        /// </summary>
        /// <param name="criteria">Filter clause of the SELECT statement</param>
        /// <param name="orderBy">Sorting clause of the SELECT statement</param>
        /// <param name="skip">How many rows Skip at the beginning of the SELECT statement</param>
        /// <param name="take">How many rows Take of the SELECT statement</param>
        /// <returns>The database records of links or null</returns>
        public SYSCOL[] SYSCOLS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            // Without a select callback there is no way to load the linked records, so callers
            // must handle null rather than an empty array.
            if (OnSelectCallBack != null)
            {
                // Caller criteria are kept and combined with the template filter. For example,
                // "T0.COL_Type = 'X'" becomes "(T0.COL_Type = 'X') AND (T0.COL_Template_FK = GUID
                // '<pk>')".
                if (!string.IsNullOrEmpty(criteria))
                    criteria = "(" + criteria + ") AND ";
                // The template filter is always appended, so results never include columns of
                // other templates. With no caller criteria, the clause is only the template
                // filter.
                criteria += $"(T0.COL_Template_FK = GUID '{this.PrimaryKey.ToString()}')";
                // The callback receives the business type and the four query arguments in this
                // fixed order. The result is cast to the record array type.
                return (SYSCOL[])OnSelectCallBack(typeof(SysColumn), new object[] { criteria, orderBy, skip, take });
            }
            return null;
        }

        /// <summary>
        /// Create a new linked record and provide a proxy object.
        /// If the OnNewCallBack is not set, this method returns null.
        /// If the OnNewCallBack is set, it invokes a callback, suitable for Wcf Service/Remoting purposes.
        /// </summary>
        /// <param name="progView">Application unique guid</param>
        /// <param name="boundTableDir">Guid of the related Datatable/Directory</param>
        /// <param name="boundColumn">Field Column (i.e. "Up_Length') </param>
        /// <param name="caption">Visible column label</param>
        /// <param name="seekFirst">Search first inside ObjectState</param>
        /// <returns>Proxy object model</returns>
        public SysColumn NewSysColumn(Guid progView, Guid? boundTableDir = null, string boundColumn = "Bound Column", string caption = "New Column", bool seekFirst = false)
        {
            // Creation is delegated to the callback. Without one, no column is created and null is
            // returned.
            if (OnNewCallBack != null)
            {
                // The argument order is positional and must match what the SysColumn callback
                // expects. The empty string comes first and the template key sits between caption
                // and progView.
                var res = (SysColumn)OnNewCallBack(typeof(SysColumn), new object[] { String.Empty, boundTableDir, boundColumn, caption, PrimaryKey, progView, seekFirst });
                // The foreign key is set again on a valid result so the new column is always
                // linked to this template, whatever the callback did.
                if (BaseObjects.IsValid(res))
                    res.Data.COL_Template_FK = PrimaryKey;
                // An invalid result is still returned unchanged, so callers must check validity
                // themselves.
                return res;
            }
            return null;
        }
        /// <summary>
        /// Provide the record details from sub-objects
        /// If the OnSelectCallBack property is not set, this function returns null.
        /// If the OnSelectCallBack property is set, this function invokes the callback, for remoting purposes ( e.g. Wcf Service).
        /// </summary>
        /// <param name="criteria">Filter clause of the SELECT statement</param>
        /// <param name="orderBy">Sorting clause of the SELECT statement</param>
        /// <param name="skip">How many rows Skip at the beginning of the SELECT statement</param>
        /// <param name="take">How many rows Take of the SELECT statement</param>
        /// <returns>The database records of links or null</returns>
        public SYSCLASS[] SYSCLASSS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            // Returns null when no select callback is set, not an empty array.
            if (OnSelectCallBack != null)
            {
                // Caller criteria are combined with AND. The template clause below always
                // restricts results to this template's classes.
                if (!string.IsNullOrEmpty(criteria))
                    criteria = "(" + criteria + ") AND ";
                criteria += $"(T0.CLASS_Template_FK = GUID '{this.PrimaryKey.ToString()}')";
                // The arguments are passed positionally as criteria, orderBy, skip and take.
                return (SYSCLASS[])OnSelectCallBack(typeof(SysClass), new object[] { criteria, orderBy, skip, take });
            }
            return null;
        }

        /// <summary>
        /// Create a new linked record and provide a proxy object.
        /// If the OnNewCallBack is not set, this method returns null.
        /// If the OnNewCallBack is set, it invokes a callback, suitable for Wcf Service/Remoting purposes.
        /// </summary>
        /// <param name="key">Name of the Class</param>
        /// <param name="type">Class Type</param>
        /// <param name="number">Class Number</param>
        /// <param name="seekFirst">Search first inside ObjectState</param>
        /// <returns>Proxy object model</returns>
        public SysClass NewSysClass(string key = "New Class", string type = "UKN", decimal number = 0M, bool seekFirst = false)
        {
            // Without a new callback, no class is created and null is returned.
            if (OnNewCallBack != null)
            {
                // The order is positional: empty string, key, type, number, template key,
                // seekFirst. The callback must read them in this order.
                var res = (SysClass)OnNewCallBack(typeof(SysClass), new object[] { String.Empty, key, type, number, PrimaryKey, seekFirst });
                // The template link is enforced on valid results only. Invalid results come back
                // as they are.
                if (BaseObjects.IsValid(res))
                    res.Data.CLASS_Template_FK = PrimaryKey;
                return res;
            }
            return null;
        }
        /// <summary>
        /// Provide the record details from sub-objects
        /// If the OnSelectCallBack property is not set, this function returns null.
        /// If the OnSelectCallBack property is set, this function invokes the callback, for remoting purposes ( e.g. Wcf Service).
        /// </summary>
        /// <param name="criteria">Filter clause of the SELECT statement</param>
        /// <param name="orderBy">Sorting clause of the SELECT statement</param>
        /// <param name="skip">How many rows Skip at the beginning of the SELECT statement</param>
        /// <param name="take">How many rows Take of the SELECT statement</param>
        /// <returns>The database records of links or null</returns>
        public SYSSYMBOL[] SYSSYMBOLS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            // Returns null when no select callback is set.
            if (OnSelectCallBack != null)
            {
                // Combines caller criteria with the template filter. For example, an empty
                // criteria becomes "(T0.SYM_Template_FK = GUID '<pk>')".
                if (!string.IsNullOrEmpty(criteria))
                    criteria = "(" + criteria + ") AND ";
                criteria += $"(T0.SYM_Template_FK = GUID '{this.PrimaryKey.ToString()}')";
                return (SYSSYMBOL[])OnSelectCallBack(typeof(SysSymbol), new object[] { criteria, orderBy, skip, take });
            }
            return null;
        }

        /// <summary>
        /// Create a new linked record and provide a proxy object.
        /// If the OnNewCallBack is not set, this method returns null.
        /// If the OnNewCallBack is set, it invokes a callback, suitable for Wcf Service/Remoting purposes.
        /// </summary>
        /// <param name="iconID">Icon file name of the Symbol</param>
        /// <param name="type">Symbol Type</param>
        /// <param name="key">Symbol character</param>
        /// <param name="seekFirst">Search first inside ObjectState</param>
        /// <returns>Proxy object model</returns>
        public SysSymbol NewSysSymbol(string iconID = "New Symbol.bmp", string type = "UKN", string key = null, bool seekFirst = false)
        {
            // Without a new callback, no symbol is created and null is returned.
            if (OnNewCallBack != null)
            {
                // The arguments are positional: empty string, iconID, type, key, template key,
                // seekFirst. The key may be null by default.
                var res = (SysSymbol)OnNewCallBack(typeof(SysSymbol), new object[] { String.Empty, iconID, type, key, PrimaryKey, seekFirst });
                // Ensures a valid symbol is always tied to this template.
                if (BaseObjects.IsValid(res))
                    res.Data.SYM_Template_FK = PrimaryKey;
                return res;
            }
            return null;
        }
        /// <summary>
        /// Provide the record details from sub-objects
        /// If the OnSelectCallBack property is not set, this function returns null.
        /// If the OnSelectCallBack property is set, this function invokes the callback, for remoting purposes ( e.g. Wcf Service).
        /// </summary>
        /// <param name="criteria">Filter clause of the SELECT statement</param>
        /// <param name="orderBy">Sorting clause of the SELECT statement</param>
        /// <param name="skip">How many rows Skip at the beginning of the SELECT statement</param>
        /// <param name="take">How many rows Take of the SELECT statement</param>
        /// <returns>The database records of links or null</returns>
        public SYSCTX[] SYSCTXS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            // Returns null when no select callback is set.
            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria))
                    criteria = "(" + criteria + ") AND ";
                // Restricts the contexts to this template through the CTX_Template_FK column.
                criteria += $"(T0.CTX_Template_FK = GUID '{this.PrimaryKey.ToString()}')";
                return (SYSCTX[])OnSelectCallBack(typeof(SysCTX), new object[] { criteria, orderBy, skip, take });
            }
            return null;
        }
        /// <summary>
        /// Provide the record details from sub-objects
        /// If the OnSelectCallBack property is not set, this function returns null.
        /// If the OnSelectCallBack property is set, this function invokes the callback, for remoting purposes ( e.g. Wcf Service).
        /// </summary>
        /// <param name="criteria">Filter clause of the SELECT statement</param>
        /// <param name="orderBy">Sorting clause of the SELECT statement</param>
        /// <param name="skip">How many rows Skip at the beginning of the SELECT statement</param>
        /// <param name="take">How many rows Take of the SELECT statement</param>
        /// <returns>The database records of links or null</returns>
        public SYSVAR[] SYSVARS(string criteria = null, string orderBy = null, int skip = 0, int take = 0)
        {
            // Returns null when no select callback is set.
            if (OnSelectCallBack != null)
            {
                if (!string.IsNullOrEmpty(criteria))
                    criteria = "(" + criteria + ") AND ";
                // Variants link through VAR_Template_REF, not a _FK column, so this filter names a
                // different column pattern than the other children.
                criteria += $"(T0.VAR_Template_REF = GUID '{this.PrimaryKey.ToString()}')";
                return (SYSVAR[])OnSelectCallBack(typeof(SysVariant), new object[] { criteria, orderBy, skip, take });
            }
            return null;
        }

        /// <summary>
        /// Create a new linked record and provide a proxy object.
        /// If the OnNewCallBack is not set, this method returns null.
        /// If the OnNewCallBack is set, it invokes a callback, suitable for Wcf Service/Remoting purposes.
        /// </summary>
        /// <param name="description">Unique name of a Variant</param>
        /// <param name="key">Title of the Variant</param>
        /// <param name="seekFirst">Search first inside ObjectState</param>
        /// <returns>Proxy object model</returns>
        public SysVariant NewSysVariant(string description, string key, bool seekFirst = false)
        {
            // Without a new callback, no variant is created and null is returned.
            if (OnNewCallBack != null)
            {
                // The arguments are positional: empty string, description, key, template key,
                // seekFirst. This order differs from the SysVariant constructor only by the
                // leading and trailing extras.
                var res = (SysVariant)OnNewCallBack(typeof(SysVariant), new object[] { String.Empty, description, key, PrimaryKey, seekFirst });
                // Sets VAR_Template_REF on a valid result so the variant always belongs to this
                // template.
                if (BaseObjects.IsValid(res))
                    res.Data.VAR_Template_REF = PrimaryKey;
                return res;
            }
            return null;
        }

        /// <summary>
        /// Provide the record details from sub-objects
        /// If the OnSelectCallBack property or the database context is not set, this function returns null.
        /// If the OnSelectCallBack property is set, this function invokes the callback, for remoting purposes ( e.g. Wcf Service).
        /// </summary>
        /// <param name="progView">Application Specific unique primary key</param>
        /// <param name="userDatabase">Database context (shadow field only, could change in future)</param>
        /// <returns>Application-Specific Data Columns records</returns>
        public USRCOL[] GetWorkingTemplate(Guid? progView, object userDatabase)
        {
            // Both a select callback and a non-null database object are required; otherwise the
            // result is null. The database object is passed through untouched.
            if (OnSelectCallBack != null && userDatabase != null)
                return (USRCOL[])OnSelectCallBack(typeof(UserColumn), new object[] { PrimaryKey, progView, userDatabase });
            return null;
        }

        /// <summary>
        /// Provide the record details from sub-objects
        /// If the OnSelectCallBack property or the database context is not set, this function returns null.
        /// If the OnSelectCallBack property is set, this function invokes the callback, for remoting purposes ( e.g. Wcf Service).
        /// </summary>
        /// <param name="userDatabase">Database context (shadow field only, could change in future)</param>
        /// <param name="classKey">Class Key</param>
        /// <param name="classType">Class Type</param>
        /// <returns>Application-Specific Classes records</returns>
        public USRCLASS[] GetWorkingClasses(object userDatabase, string classKey = null, string classType = null)
        {
            // Returns null unless a callback and a database object are present. A null class key
            // or type is passed on for the callback to interpret.
            if (OnSelectCallBack != null && userDatabase != null)
                return (USRCLASS[])OnSelectCallBack(typeof(UserClass), new object[] { this.PrimaryKey, userDatabase, classKey, classType });
            return null;
        }
        /// <summary>
        /// Provide the record details from sub-objects
        /// If the OnSelectCallBack property or the database context is not set, this function returns null.
        /// If the OnSelectCallBack property is set, this function invokes the callback, for remoting purposes ( e.g. Wcf Service).
        /// </summary>
        /// <param name="userDatabase">Database context (shadow field only, could change in future)</param>
        /// <param name="symbolType">Symbol type</param>
        /// <returns>Application-Specific Symbols records</returns>
        public USRSYMBOL[] GetWorkingSymbols(object userDatabase, string symbolType = null)
        {
            // Returns null unless a callback and a database object are present.
            if (OnSelectCallBack != null && userDatabase != null)
                return (USRSYMBOL[])OnSelectCallBack(typeof(UserSymbol), new object[] { this.PrimaryKey, userDatabase, symbolType });
            return null;
        }


        #endregion // Custom instance methods

        #region Overidden methods
        /// <summary>
        /// Delete the record
        /// </summary>
        /// <param name="ent">The ent context</param>
        /// <param name="obj">Business object</param>
        /// <param name="undoPoint">Undo point</param>
        /// <param name="user">User</param>
        /// <param name="workstation">Workstation</param>
        /// <param name="options">Options</param>
        /// <param name="reference">Reference</param>
        /// <returns>ObjectState</returns>
        public static new ObjectState Delete(ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null)
        {
            // Options above 1 use the base delete. Options 0 and 1, as well as negative values, go
            // through the undo-aware delete.
            if (options > 1)
                return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
            return DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
        }
        #endregion // Overidden methods

        #region Nested classes
        /// <summary>
        /// Ready-made ORDER BY clauses using the T0 alias that the select criteria above also use.
        /// </summary>
        public static class SortOrderBy
        {
            /// <summary>
            /// Ordering by the stored sort order column.
            /// </summary>
            public const string Default = "T0.TPL_SortOrder";
            /// <summary>
            /// Ordering by key first, then type, then version as tie-breakers.
            /// </summary>
            public const string NameType = "T0.TPL_Key, T0.TPL_Type, T0.TPL_Version";
            /// <summary>
            /// Ordering by type first, then key and version.
            /// </summary>
            public const string TypeName = "T0.TPL_Type, T0.TPL_Key, T0.TPL_Version";
        }
        #endregion // Nested classes

    }
}
