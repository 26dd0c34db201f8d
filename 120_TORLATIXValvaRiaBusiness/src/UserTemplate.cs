// ReSharper disable once CheckNamespace

#pragma warning disable S1118 // Utility classes should not have public constructors

using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects;
using System.Data.SqlServerCe;
using System.Linq;
using System.Runtime.Serialization;
using WCBEF = TORLATIX.ValvaRia.Data.EF;
using WCUSE = TORLATIX.ValvaRia.Data.EF;
using WCSYS = TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Business {
  /// <summary>
  /// Template Class
  /// </summary>
  [Serializable]
  [DataContract()]
  [DefaultProperty(nameof(Name))]
  public sealed class UserTemplate : BaseObjects<UserTemplate, WCUSE.USRTPL> {
    /// <summary>
    /// Sort clauses are raw SQL fragments that assume the queried table is aliased T0, so they only
    /// work with criteria and ordering built against that alias.
    /// </summary>
    public static class SortOrderBy {
      public const string Default = "T0.TPL_SortOrder";
      public const string NameType = "T0.TPL_Key, T0.TPL_Type, T0.TPL_Version";
      public const string TypeName = "T0.TPL_Type, T0.TPL_Key, T0.TPL_Version";
    }
    #region Public fields (Template attributes duplicated from USRTPL)
    /// <summary>
    ///  Primary key of the template
    /// </summary>
    public const string TPL_PK = "TPL_PK";
    /// <summary>
    /// USRTPL FK for user templates, SYSTPL FK for system templates
    /// </summary>
    public const string TPL_CATALOG_REF = "TPL_Catalog_REF";
    /// <summary>
    /// USRTPL FK, is SYSTPL FK for user templates based on a system template
    /// </summary>
    public const string TPL_BASEDON_REF = "TPL_BasedOn_REF";
    /// <summary>
    /// Template key
    /// </summary>
    public const string TPL_KEY = "TPL_Key";
    /// <summary>
    /// Type of the Template, Pipeline, Manhole
    /// </summary>
    public const string TPL_TYPE = "TPL_Type";
    /// <summary>
    /// DESCRIPTION of the Template
    /// </summary>
    public const string TPL_DESCRIPTION = "TPL_Description";
    /// <summary>
    /// Version of the template
    /// </summary>
    public const string TPL_VERSION = "TPL_Version";
    /// <summary>
    /// Unit number of the data of the template
    /// </summary>
    public const string TPL_UNIT = "TPL_Unit";
    /// <summary>
    /// Template is suggested by default
    /// </summary>
    public const string TPL_DEFAULTOSD = "TPL_DefaultOSD";
    /// <summary>
    /// Template is Editable
    /// </summary>
    public const string TPL_EDITABLE = "TPL_Editable";
    /// <summary>
    /// Template is Updatable
    /// </summary>
    public const string TPL_UPDATABLE = "TPL_Updatable";
    /// <summary>
    /// Date of the initial creation of the template
    /// </summary>
    public const string TPL_INSTALLDATE = "TPL_InstallDate";
    /// <summary>
    /// User who made the initial creation of the template
    /// </summary>
    public const string TPL_INSTALLUSER = "TPL_InstallUser";
    /// <summary>
    /// Date of the last update of the template
    /// </summary>
    public const string TPL_UPDATEDATE = "TPL_UpdateDate";
    /// <summary>
    /// User who made the last update of the template
    /// </summary>
    public const string TPL_UPDATEUSER = "TPL_UpdateUser";
    /// <summary>
    /// ListName (ListTable) starting characters
    /// </summary>
    public const string TPL_LISTNAMEPREFIX = "TPL_ListNamePrefix";
    /// <summary>
    /// ListVariant (ListTable) starting characters
    /// </summary>
    public const string TPL_VARIANTNAMEPREFIX = "TPL_VariantNamePrefix";
    /// <summary>
    /// Template's Resourcefolder Path
    /// </summary>
    public const string TPL_DEFAULTRESOURCEPATH = "TPL_DefaultResourcePath";
    /// <summary>
    /// Template's default symbolfolder Path
    /// </summary>
    public const string TPL_DEFAULTSYMBOLPATH = "TPL_DefaultSymbolPath";
    /// <summary>
    /// Template's default symbol field for section
    /// </summary>
    public const string TPL_DEFAULTSECSYMBOLFIELD = "TPL_DefaultSecSymbolField";
    /// <summary>
    /// Template's default symbol field for node
    /// </summary>
    public const string TPL_DEFAULTNODSYMBOLFIELD = "TPL_DefaultNodSymbolField";
    /// <summary>
    /// Template's default symbol field for lateral
    /// </summary>
    public const string TPL_DEFAULTLATSYMBOLFIELD = "TPL_DefaultLatSymbolField";
    /// <summary>
    /// Template's  default class name for section
    /// </summary>
    public const string TPL_DEFAULTSECCLASSNAME = "TPL_DefaultSecClassName";
    /// <summary>
    /// Template's default class name field for section
    /// </summary>
    public const string TPL_DEFAULTSECCLASSFIELD = "TPL_DefaultSecClassField";
    /// <summary>
    /// Template's default class name for node
    /// </summary>
    public const string TPL_DEFAULTNODCLASSNAME = "TPL_DefaultNodClassName";
    /// <summary>
    /// Template's default class name field for node
    /// </summary>
    public const string TPL_DEFAULTNODCLASSFIELD = "TPL_DefaultNodClassField";
    /// <summary>
    /// Template's default class name for lateral
    /// </summary>
    public const string TPL_DEFAULTLATCLASSNAME = "TPL_DefaultLatClassName";
    /// <summary>
    /// Template's default class name field for lateral
    /// </summary>
    public const string TPL_DEFAULTLATCLASSFIELD = "TPL_DefaultLatClassField";
    /// <summary>
    /// Template's default rehabilitation class name for section
    /// </summary>
    public const string TPL_DEFAULTSECREHABNAME = "TPL_DefaultSecRehabName";
    /// <summary>
    /// Template's default rehabilitation class name field for section
    /// </summary>
    public const string TPL_DEFAULTSECREHABFIELD = "TPL_DefaultSecRehabField";
    /// <summary>
    /// Template's default rehabilitation class name for node
    /// </summary>
    public const string TPL_DEFAULTNODREHABNAME = "TPL_DefaultNodRehabName";
    /// <summary>
    /// Template's default rehabilitation class name field for node
    /// </summary>
    public const string TPL_DEFAULTNODREHABFIELD = "TPL_DefaultNodRehabField";
    /// <summary>
    /// Template's default rehabilitation class name for lateral
    /// </summary>
    public const string TPL_DEFAULTLATREHABNAME = "TPL_DefaultLatRehabName";
    /// <summary>
    /// Template's default rehabilitation class name field for lateral
    /// </summary>
    public const string TPL_DEFAULTLATREHABFIELD = "TPL_DefaultLatRehabField";
    /// <summary>
    /// Template's default color field for section
    /// </summary>
    public const string TPL_DEFAULTSECCOLORFIELD = "TPL_DefaultSecColorField";
    /// <summary>
    /// Template's default color field for node
    /// </summary>
    public const string TPL_DEFAULTNODCOLORFIELD = "TPL_DefaultNodColorField";
    /// <summary>
    /// Template's default color field for lateral
    /// </summary>
    public const string TPL_DEFAULTLATCOLORFIELD = "TPL_DefaultLatColorField";
    /// <summary>
    /// Import map (startDate, outPut)
    /// </summary>
    public const string TPL_IMPORTMAP = "TPL_ImportMap";
    /// <summary>
    /// Export map (startDate, outPut)
    /// </summary>
    public const string TPL_EXPORTMAP = "TPL_ExportMap";
    /// <summary>
    /// Sortorder: Field where the sort order for display is stored (1,2,3,) for new sorting
    /// </summary>
    public const string TPL_SORTORDER = "TPL_SortOrder";
    /// <summary>
    /// Field for Marking SysData with False and for (Master-)Data with True. Other values denote the start of a Range or the end of a range: start.newRange = -1, end.newRange = -2 . SysData within the range get start.(System.Math.Abs(newRange)) (oldRange+10, select case statement with 10 or A , possible 26 ranges). USED FOR IMPORT AND EXPORT
    /// </summary>
    public const string TPL_SYSDATA = "TPL_SysData";
    /// <summary>
    /// Field for marking data as redundant
    /// </summary>
    public const string TPL_DELETED = "TPL_Deleted";
    /// <summary>
    /// Flag to mark a template as a user or system template (0 = system - 1 = user)
    /// </summary>
    public const string V_TPL_SOURCE = "V_TPL_Source";
    /// <summary>
    /// Optimistic concurrency temporal update state control support (when last changed)
    /// </summary>
    public const string TPL_TIMESTAMP = "TPL_TimeStamp";
    #endregion

    /// <summary>
    /// Creates a new, unsaved template with a fresh primary key. ObjectState is set last so it
    /// describes the row that is already filled in and has its entity key.
    /// </summary>
    public UserTemplate(
      string key = "New Template",
      string type = "UKN",
      string version = "1.0.0.0") : base(true) {
      m_object = new[] {
        new WCUSE.USRTPL(),
      };
      // A new Guid on each call means two templates built from the same defaults never share a
      // key.
      m_object[0].TPL_PK = Guid.NewGuid();
      m_object[0].TPL_Key = key;
      m_object[0].TPL_Type = type;
      m_object[0].TPL_Version = version;
      // The entity key is built from TPL_PK, so it must come after the key is assigned.
      CreateEntityKey();
      ObjectState = new ObjectState(true, 1);
    }
    /// <summary>
    /// Copies a system template into a user template. The user copy keeps the system template's
    /// primary key and points both catalog and based-on references at it, so it can be traced back
    /// to its source.
    /// </summary>
    public UserTemplate(WCSYS.SYSTPL obj) : base(true) {
      m_object = new[] {
        new WCUSE.USRTPL()
      };
      // Reusing the system PK means one system template can yield only one user template with that
      // key in the same store.
      m_object[0].TPL_PK = obj.TPL_PK;
      m_object[0].TPL_Catalog_REF = obj.TPL_PK;
      m_object[0].TPL_BasedOn_REF = obj.TPL_PK;
      m_object[0].TPL_Key = obj.TPL_Key;
      m_object[0].TPL_Type = obj.TPL_Type;
      m_object[0].TPL_Description = obj.TPL_Description;
      m_object[0].TPL_Version = obj.TPL_Version;
      m_object[0].TPL_Unit = obj.TPL_Unit;
      m_object[0].TPL_DefaultOSD = obj.TPL_DefaultOSD;
      m_object[0].TPL_Editable = obj.TPL_Editable;
      m_object[0].TPL_Updatable = obj.TPL_Updatable;
      m_object[0].TPL_InstallDate = obj.TPL_InstallDate;
      m_object[0].TPL_InstallUser = obj.TPL_InstallUser;
      m_object[0].TPL_UpdateDate = obj.TPL_UpdateDate;
      m_object[0].TPL_UpdateUser = obj.TPL_UpdateUser;
      m_object[0].TPL_SortOrder = obj.TPL_SortOrder;
      m_object[0].TPL_SysData = obj.TPL_SysData;
      m_object[0].TPL_Deleted = obj.TPL_Deleted;
      // Marks the row as a user template (1), even though every other value comes from the system
      // row.
      m_object[0].V_TPL_Source = 1;
    }

    /// <summary>
    /// Find a template by key and version
    /// </summary>
    /// <param name="ent">Entity model</param>
    /// <param name="key">Key of the template</param>
    /// <param name="version">Version of the template</param>
    public static WCUSE.USRTPL FindByKeyAndVersion(WCUSE.WCUSEREntities ent, string key, string version) {
      // A null or empty key always gives null. A null or empty version matches any version.
      if (string.IsNullOrEmpty(key)) { return null; }
      // Unsaved added, modified and deleted templates are searched first, so a key just renamed or
      // deleted in this context is found before the stale database row.
      foreach (var tracker in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted | EntityState.Modified).Where(r => r.Entity.GetType().Equals(typeof(WCUSE.USRTPL)))) {
        var activeTemplate = (WCUSE.USRTPL)tracker.Entity;
        if (key.Equals(activeTemplate.TPL_Key, StringComparison.OrdinalIgnoreCase)) {
          if (string.IsNullOrEmpty(version) || version.Equals(activeTemplate.TPL_Version, StringComparison.OrdinalIgnoreCase)) {
            // A match that is pending deletion counts as not found. The database is not queried,
            // because that would return the row about to be removed.
            if (tracker.State.Equals(EntityState.Deleted)) { return null; }
            return activeTemplate;
          }
        }
      }
      // When no tracked entity matches, the first database row wins. With an empty version and
      // several versions stored, which one comes back is not defined.
      return ent.USRTPL.FirstOrDefault(r => r.TPL_Key.Equals(key, StringComparison.OrdinalIgnoreCase)
                                         && (string.IsNullOrEmpty(version) || r.TPL_Version.Equals(version, StringComparison.OrdinalIgnoreCase)));
    }

    /// <summary>
    /// Find a template by key and version
    /// </summary>
    /// <param name="ent">Entity model</param>
    /// <param name="catalog">Guid of the Catalog</param>
    /// <param name="key">Key of the template</param>
    /// <param name="version">Version of the template</param>
    public static WCUSE.USRTPL FindByCatalogAndKeyAndVersion(WCUSE.WCUSEREntities ent, System.Guid catalog, string key, string version) {
      // Same lookup as FindByKeyAndVersion, narrowed to one catalog. An empty key gives null.
      if (string.IsNullOrEmpty(key)) { return null; }
      foreach (var tracker in ent.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Deleted | EntityState.Modified).Where(r => r.Entity.GetType().Equals(typeof(WCUSE.USRTPL)))) {
        var activeTemplate = (WCUSE.USRTPL)tracker.Entity;
        // A catalog mismatch skips the tracked entry even when key and version match.
        if (catalog.Equals(activeTemplate.TPL_Catalog_REF)) {
          if (key.Equals(activeTemplate.TPL_Key, StringComparison.OrdinalIgnoreCase)) {
            if (string.IsNullOrEmpty(version) || version.Equals(activeTemplate.TPL_Version, StringComparison.OrdinalIgnoreCase)) {
              if (tracker.State.Equals(EntityState.Deleted)) { return null; }
              return activeTemplate;
            }
          }
        }
      }
      // Database fallback, with the same catalog, key and optional version rules as the tracked
      // search.
      return ent.USRTPL.FirstOrDefault(r => r.TPL_Catalog_REF == catalog
                                         && r.TPL_Key.Equals(key, StringComparison.OrdinalIgnoreCase)
                                         && (string.IsNullOrEmpty(version) || r.TPL_Version.Equals(version, StringComparison.OrdinalIgnoreCase)));
    }

    /// <summary>
    /// Deletes the entity of an object from the persistent store
    /// </summary>
    /// <param name="ent">EF Context</param>
    /// <param name="obj">BaseObject to be deleted</param>
    /// <param name="undoPoint">dataTime of seek period</param>
    /// <param name="user">The user who performed action</param>
    /// <param name="workstation">The workstation where action was performed</param>
    /// <param name="options">Permanent deletion(0), Hidden forever(1), Undo/Hidden(2), Undo(3), Redo(4), Reload(5)</param>
    /// <param name="reference">FK Reverences</param>
    public new static ObjectState Delete(System.Data.Entity.Core.Objects.ObjectContext ent, BaseObjects obj, DateTime undoPoint, string user, string workstation, int options, Guid? reference = null) {
      // Options above 1 (undo, hidden, redo, reload) go through the general delete. Options 0 and
      // 1 (permanent or hidden forever) go through DeleteUndo.
      if (options > 1) {
        return BaseObjects.Delete(ent, obj, undoPoint, user, workstation, options, reference);
      }
      return BaseObjects.DeleteUndo(ent, obj, undoPoint, user, workstation, options, reference);
    }

    /// <summary>
    /// Runs a template query with no criteria, ordering or paging, but ignores the result. Country
    /// and language are not used, and this always returns null.
    /// </summary>
    public static WCBEF.USRTPL DefaultTemplate(WCBEF.WCUSEREntities ent, string country, string language) {
      USRTPLS(ent, null, null, 0, 0);
      return null;
    }

    /// <summary>
    /// Return columns used from table
    /// </summary>
    /// <param name="criteria"></param>
    /// <param name="orderBy"></param>
    /// <param name="skip">Number of entries to be skipped</param>
    /// <param name="take">Number of entries to be taken</param>
    /// <returns></returns>
    public WCUSE.USRCOL[] USRCOLS(string criteria = null, string orderBy = null, int skip = 0, int take = 0) {
      // Without a select callback there is no way to query, so null is returned instead of an
      // empty array.
      if (OnSelectCallBack != null) {
        if (!string.IsNullOrEmpty(criteria)) {
          // Caller criteria are combined with AND, so the template filter narrows them and never
          // widens them.
          criteria = "(" + criteria + ") AND ";
        }
        // Limits columns to this template. The primary key goes into the SQL text as a GUID
        // literal.
        criteria += "(T0.COL_Template_FK = GUID '" + PrimaryKey.ToString() + "')";
        return (WCUSE.USRCOL[])OnSelectCallBack(typeof(UserColumn), new object[] { criteria, orderBy, skip, take });
      }
      return null;
    }

    public UserColumn NewUserColumn(Guid? progView = null, Guid? boundTableDir = null, string boundColumn = "Bound Column", string caption = "New Column", bool seekFirst = false) {
      // Without a new-object callback, null is returned, not an object.
      if (OnNewCallBack != null) {
        // The order of these values is what the UserColumn factory behind the callback receives,
        // so changing it changes which argument lands where.
        var param = new object[] {
          "", boundTableDir, boundColumn, caption, PrimaryKey, progView, seekFirst
        };
        UserColumn obj = (UserColumn)OnNewCallBack(typeof(UserColumn), param);
        // The template FK is set only on a valid object, so the callback's result is returned as
        // is even when invalid.
        if (IsValid(obj)) {
          obj.Data.COL_Template_FK = PrimaryKey;
        }
        return obj;
      }
      return null;
    }

    /// <summary>
    /// Return variants used for template
    /// </summary>
    /// <param name="criteria"></param>
    /// <param name="orderBy"></param>
    /// <param name="skip">Number of entries to be skipped</param>
    /// <param name="take">Number of entries to be taken</param>
    /// <returns></returns>
    public WCUSE.USRVAR[] USRVARS(string criteria = null, string orderBy = null, int skip = 0, int take = 0) {
      // Same pattern as USRCOLS, but the filter uses the variant's template reference column.
      if (OnSelectCallBack != null) {
        if (!string.IsNullOrEmpty(criteria)) {
          criteria = "(" + criteria + ") AND ";
        }
        // The column name comes from UserVariant.VAR_TEMPLATE_REF, so renaming that constant
        // changes this filter too.
        criteria += "(T0." + UserVariant.VAR_TEMPLATE_REF + " = GUID '" + PrimaryKey.ToString() + "')";
        return (WCUSE.USRVAR[])OnSelectCallBack(typeof(UserVariant), new object[] { criteria, orderBy, skip, take });
      }
      return null;
    }
    /// <summary>
    /// Creates a variant tied to this template through the new-object callback. Returns null when
    /// no callback is set.
    /// </summary>
    public UserVariant NewUserVariant(string description, string key, bool seekFirst = false) {
      if (OnNewCallBack != null) {
        var param = new object[] {
          "", description, key, PrimaryKey, seekFirst
        };
        UserVariant obj = (UserVariant)OnNewCallBack(typeof(UserVariant), param);
        // The template reference is set again after creation, but only for a valid object.
        if (IsValid(obj)) {
          obj.Data.VAR_Template_REF = PrimaryKey;
        }
        return obj;
      }
      return null;
    }

    /// <summary>
    /// A select callback and a system database are both required. If either is missing, the result
    /// is null.
    /// </summary>
    public WCUSE.USRCOL[] GetWorkingTemplate(Guid? progView, object systemDatabase) {
      if (OnSelectCallBack != null && systemDatabase != null) {
        // The argument shape here (key, view, database) differs from the criteria shape in
        // USRCOLS, so the callback must tell the two calls apart by count or type.
        return (WCUSE.USRCOL[])OnSelectCallBack(typeof(UserColumn), new object[] { PrimaryKey, progView, systemDatabase });
      }
      return null;
    }

    /// <summary>
    /// Null classKey and classType are passed through as they are.
    /// </summary>
    public WCUSE.USRCLASS[] GetWorkingClasses(object systemDatabase, string classKey = null, string classType = null) {
      if (OnSelectCallBack != null && systemDatabase != null) {
        return (WCUSE.USRCLASS[])OnSelectCallBack(typeof(UserClass), new object[] { PrimaryKey, systemDatabase, classKey, classType });
      }
      return null;
    }

    /// <summary>
    /// Null symbolType is passed through to the callback.
    /// </summary>
    public WCUSE.USRSYMBOL[] GetWorkingSymbols(object systemDatabase, string symbolType = null) {
      if (OnSelectCallBack != null && systemDatabase != null) {
        return (WCUSE.USRSYMBOL[])OnSelectCallBack(typeof(UserSymbol), new object[] { PrimaryKey, systemDatabase, symbolType });
      }
      return null;
    }

    public UserTemplate() {
    }
    public UserTemplate(WCUSE.USRTPL obj) : base(obj) {
    }
    public UserTemplate(WCUSE.USRTPL[] obj) : base(obj) {
    }
    public UserTemplate(System.Exception err) : base(err) {
    }

    /// <summary>
    /// Return templates by criteria (declared as static and shadowing to maintain inheritance sanity)
    /// </summary>
    /// <param name="ent"></param>
    /// <param name="criteria"></param>
    /// <param name="orderBy"></param>
    /// <param name="skip">Number of entries to be skipped</param>
    /// <param name="take">Number of entries to be taken</param>
    /// <returns></returns>
    public new static WCUSE.USRTPL[] USRTPLS(WCUSE.WCUSEREntities ent, string criteria, string orderBy, int skip, int take) {
      return GetObjects(ent, criteria, orderBy, skip, take);
    }

  }
}
