using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using TORLATIX.ValvaRia.Data;

using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
  /// <summary>
  /// OBJECTDATABASE 
  /// - Database object for the project database 
  /// </summary>
	public partial class UserDatabase : Database, IDisposable
  {
    #region Methods (business assistance)

    private BaseObjects FindCB(System.Type T, System.Guid pk)
    {
      // Matching is by exact type, so a derived type finds no entry here.
      if (T.Equals(typeof(Project))) return FindProjectByPK(pk);
      if (T.Equals(typeof(ProjectHistory))) return FindProjectHistoryByPK(pk);
      if (T.Equals(typeof(Docu))) return FindDocuByPK(pk);
      if (T.Equals(typeof(Section))) return FindSectionByPK(pk);
      if (T.Equals(typeof(SecHistory))) return FindSecHistoryByPK(pk);
      if (T.Equals(typeof(SecInspection))) return FindSecInspectionByPK(pk);
      if (T.Equals(typeof(SecObservation))) return FindSecObservationByPK(pk);
      if (T.Equals(typeof(SecObsMM))) return FindSecObsMMByPK(pk);
      if (T.Equals(typeof(SecReport))) return FindSecReportByPK(pk);
      if (T.Equals(typeof(Node))) return FindNodeByPK(pk);
      if (T.Equals(typeof(NodeHistory))) return FindNodeHistoryByPK(pk);
      if (T.Equals(typeof(NodePart))) return FindNodePartByPK(pk);
      if (T.Equals(typeof(NodeEntry))) return FindNodeEntryByPK(pk);
      if (T.Equals(typeof(NodeBuilding))) return FindNodeBuildingByPK(pk);
      if (T.Equals(typeof(NodeInspection))) return FindNodeInspectionByPK(pk);
      if (T.Equals(typeof(NodeObservation))) return FindNodeObservationByPK(pk);
      if (T.Equals(typeof(NodeObsMM))) return FindNodeObsMMByPK(pk);
      if (T.Equals(typeof(NodeReport))) return FindNodeReportByPK(pk);
      if (T.Equals(typeof(GeoObject))) return FindGeoObjectByPK(pk);
      if (T.Equals(typeof(GeoArea))) return FindGeoAreaByPK(pk);
      if (T.Equals(typeof(GeoAreaAsset))) return FindGeoAreaAssetByPK(pk);
      if (T.Equals(typeof(GeoObjX))) return FindGeoObjXByPK(pk);
      if (T.Equals(typeof(_Point))) return FindPointByPK(pk);
      if (T.Equals(typeof(Job))) return FindJobByPK(pk);
      if (T.Equals(typeof(ProjectPX))) return FindProjectPXByPK(pk);
      if (T.Equals(typeof(DocuX))) return FindDocuXByPK(pk);
      if (T.Equals(typeof(TechAssetPX))) return FindTechAssetPXByPK(pk);
      if (T.Equals(typeof(JobPX))) return FindJobPXByPK(pk);
      if (T.Equals(typeof(SecPX))) return FindSecPXByPK(pk);
      if (T.Equals(typeof(UserTemplate))) return FindUserTemplateByPK(pk);
      if (T.Equals(typeof(UserVariant))) return FindUserVariantByPK(pk);
      if (T.Equals(typeof(UserClass))) return FindUserClassByPK(pk);
      if (T.Equals(typeof(UserSymbol))) return FindUserSymbolByPK(pk);
      if (T.Equals(typeof(UserColumn))) return FindUserColumnByPK(pk);
      if (T.Equals(typeof(UserListItem))) return FindUserListItemByPK(pk);
      if (T.Equals(typeof(UserTrash))) return FindUserTrashByPK(pk);
      if (T.Equals(typeof(UserVers))) return FindUserVersByPK(pk);
      if (T.Equals(typeof(_Operator))) return FindOperatorByPK(pk);
      if (T.Equals(typeof(Equipment))) return FindEquipmentByPK(pk);
      if (T.Equals(typeof(Participant))) return FindParticipantByPK(pk);

      // Unknown types yield null rather than an exception.
      return null;
    }

    private BaseObjects AttachCB(System.Type T, BaseObjects obj, string reference)
    {
      // Attach takes the object by ref and may replace it, so the instance left in X is returned,
      // not necessarily obj.
      BaseObjects X = obj;
      Attach(ref X, reference);
      return X;
    }

    private bool DeleteCB(BaseObjects obj, int options, Guid? reference)
    {
      // Callbacks are hooked before deleting so the object can reach this database while Delete
      // runs.
      InstallCallBacks(obj);
      return Delete(obj, options, reference);
    }

    /// <summary>
    /// Install "CALLBACK" functions for this database object
    /// </summary>
    /// <param name="obj"></param>
    public void InstallCallBacks(BaseObjects obj)
    {
      // Each handler is removed before it is added, so calling this twice on the same object
      // keeps a single subscription.
      if ((obj != null))
      {
        obj.OnSelectCallBack -= new TORLATIX.ValvaRia.Business.BaseObjects_OnSelect(this.SelectCB);
        obj.OnFindCallBack -= new BaseObjects_OnFind(this.FindCB);
        obj.OnNewCallBack -= new BaseObjects_OnNew(this.NewCB);
        obj.OnDeleteCallBack -= new BaseObjects_OnDelete(this.DeleteCB);
        obj.OnSelectCallBack += new TORLATIX.ValvaRia.Business.BaseObjects_OnSelect(this.SelectCB);
        obj.OnFindCallBack += new BaseObjects_OnFind(this.FindCB);
        obj.OnNewCallBack += new BaseObjects_OnNew(this.NewCB);
        obj.OnDeleteCallBack += new BaseObjects_OnDelete(this.DeleteCB);
      }
    }

    private bool DetectError(string method, params object[] paramArray)
    {
      // An error is reported only when the current state was not executed. The OnError handler
      // takes precedence over GenerateError, and the method returns true in every case.
      if (!CurrentState.Executed)
      {
        if (base.OnError != null)
        {
          base.OnError(this, method, CurrentState, PriorState);
        }
        else
        {
          GenerateError(method, 4, null, CurrentState.Dump("\r\n"));
        }
      }
      return true;
    }

    private bool DetectDeleted(string method, BaseObjects obj)
    {
      // Valid objects pass at once. An object that is neither valid nor deleted falls through to
      // false.
      if (BaseObjects.IsValid(obj)) return true;

      if (BaseObjects.IsDeleted(obj))
      {
        if (base.OnDeleted != null)
        {
          base.OnDeleted(this, method, obj.ObjectState, CurrentState, obj);
          // The handler may clear Deleted. The object is then treated as usable and true is
          // returned.
          if (!obj.Deleted.HasValue)
          {
            return true;
          }
        }
        else
        {
          // With no OnDeleted handler, a deleted object is reported with its own state, the
          // database state and its data, and the method returns false.
          GenerateError(method, 4, null, obj.ObjectState.Dump("\r\n"), CurrentState.Dump("\r\n"),
                        obj.Dump("\r\n"));
        }
      }
      return false;
    }

    /// <summary>
    /// This method applys all "DEFAULT" values of all columns to the table object.
    /// (see SYSTABLES.TST_ApplyDefaults)
    /// </summary>
    /// <param name="obj">this object is a BaseObject with real data</param>
    /// <param name="sysDb">the system metadata database for access methods</param>
    /// <param name="template">this object is the "definition" of a table</param>
    private void ApplyTemplateDefaultValues(BaseObjects obj, SystemDatabase sysDb, SYSTPL template)
    {
      // This value is kept when no property name has an underscore after its first character.
      String tablePrefix = "xxxxxxxxxxxxx";

      // obj must expose a public "Data" property holding an EntityObject, or the cast fails.
      System.Data.Entity.Core.Objects.DataClasses.EntityObject ent = ((System.Data.Entity.Core.Objects.DataClasses.EntityObject)obj.GetType().GetProperty(
          "Data").GetValue(obj, null));

      // read the table directory entry of this entity type
      TABLEDIR tdir = sysDb.TABLEDIRS("T0.TDIR_KEY = '" + ent.GetType().Name.Replace("'", "''") + "'", "", 0, 0)[0];


      // test table prefix on all write method fields (using reflection of properties)
      // check if any property begins with _ -> prefix
      Dictionary<String, PropertyInfo> pi = ent.GetType().GetProperties().Select(x => new { key = x.Name, property = x }).ToDictionary(x => x.key, x => x.property);
      foreach (KeyValuePair<string, PropertyInfo> prop in pi)
      {
        // Only an underscore after the first character counts, so "PRJ_Key" yields the prefix
        // "PRJ_" and a name starting with "_" is skipped. The first matching property in
        // reflection order wins.
        if (prop.Key.IndexOf("_") > 0)
        {
          tablePrefix = prop.Key.Substring(0, prop.Key.IndexOf("_") + 1);
          break;
        }
      }


      // preload all template columns if not already done
      if (!template.SYSCOL.IsLoaded)
      {
        // Loading only when not yet loaded avoids querying the template columns again.
        template.SYSCOL.Load();
      }
      // Only columns flagged COL_Valid receive defaults.
      List<SYSCOL> cols = template.SYSCOL.Where(x => x.COL_Valid).ToList();

      // read missing/changed columns
      // using reflection to write property by bound column name
      // and data type
      foreach (SYSCOL col in cols)
      {
        // Defaults beginning with "=" are formulas and never go through the typed parsing below.
        // The switch trims and upper-cases them, so "=today()" also matches.
        if (col.COL_Default.StartsWith("="))
        {
          switch (col.COL_Default.Trim().ToUpperInvariant())
          {
            // "=FIRST()" leaves the property untouched.
            case "=FIRST()":
              break;
            case "=TODAY()":
              pi[col.COL_Bound_Column].SetValue(ent, DateTime.Now, null);
              break;
            default:
              // Any other formula is written as its literal text, whatever the property type.
              pi[col.COL_Bound_Column].SetValue(ent, col.COL_Default, null);
              break;
          }
          continue;
        }
        // Every valid column's bound column must name a property of the entity. Otherwise the
        // dictionary indexer throws KeyNotFoundException.
        if (pi[col.COL_Bound_Column].PropertyType.Equals(typeof(String)))
        {
          pi[col.COL_Bound_Column].SetValue(ent, col.COL_Default, null);
        }
        else if (pi[col.COL_Bound_Column].PropertyType.Equals(typeof(int?)))
        {
          int tiVal;
          // If the default does not parse, the property keeps its current value. The same holds
          // for every typed branch below, and parsing uses the current culture.
          if (int.TryParse(col.COL_Default, out tiVal))
          {
            pi[col.COL_Bound_Column].SetValue(ent, tiVal, null);
          }
        }
        else if (pi[col.COL_Bound_Column].PropertyType.Equals(typeof(float?)))
        {
          float tfVal;
          if (float.TryParse(col.COL_Default, out tfVal))
          {
            pi[col.COL_Bound_Column].SetValue(ent, tfVal, null);
          }
        }
        else if (pi[col.COL_Bound_Column].PropertyType.Equals(typeof(decimal?)))
        {
          decimal tdVal;
          if (decimal.TryParse(col.COL_Default, out tdVal))
          {
            pi[col.COL_Bound_Column].SetValue(ent, tdVal, null);
          }
        }
        else if (pi[col.COL_Bound_Column].PropertyType.Equals(typeof(DateTime?)))
        {
          DateTime tdtVal;
          if (DateTime.TryParse(col.COL_Default, out tdtVal))
          {
            pi[col.COL_Bound_Column].SetValue(ent, tdtVal, null);
          }
        }
        else if (pi[col.COL_Bound_Column].PropertyType.Equals(typeof(Guid?)))
        {
          Guid tgVal;
          if (Guid.TryParse(col.COL_Default, out tgVal))
          {
            pi[col.COL_Bound_Column].SetValue(ent, tgVal, null);
          }
        }
        else if (pi[col.COL_Bound_Column].PropertyType.Equals(typeof(bool?)))
        {
          // Integer text comes first: "0" gives false, and any other integer such as "2" gives
          // true. Only then is "true"/"False" tried. Text that is neither leaves the property
          // unchanged.
          int iBool;
          if (int.TryParse(col.COL_Default, out iBool))
          {
            bool bVal = true;
            if (iBool == 0) bVal = false;
            pi[col.COL_Bound_Column].SetValue(ent, bVal, null);
          }
          else
          {

            bool bVal;
            if (bool.TryParse(col.COL_Default, out bVal))
            {
              pi[col.COL_Bound_Column].SetValue(ent, bVal, null);
            }
          }
        }
        else if (pi[col.COL_Bound_Column].PropertyType.Equals(typeof(long?)))
        {
          long tlVal;
          if (long.TryParse(col.COL_Default, out tlVal))
          {
            pi[col.COL_Bound_Column].SetValue(ent, tlVal, null);
          }
        }
        else // for byte[] and others, we just write what we have in default
        {
          // The default text is assigned as-is, so the property must accept a string.
          pi[col.COL_Bound_Column].SetValue(ent, col.COL_Default, null);
        }
      } // end of foreach column
    }

    #endregion

    #region "Factory Methods"

    /// <summary>
    /// Create       
    /// A FACTORY METHOD:
    /// Create a user database from scratch
    /// </summary>
    /// <param name="mode"></param>
    /// <param name="info"></param>
    /// <param name="projectRoot"></param>
    /// <returns></returns>
    public static Object Create(Int32 mode, TORLATIX.Data.ConnectionInfo info, String projectRoot = "")
    {
      return Database.Create(mode, WCSchemaType.User, info, projectRoot);
    }

    /// <summary>
    /// CleanDatabase        
    /// A FACTORY METHOD: drops the entire database content
    /// to an empty instead
    /// </summary>
    /// <param name="mode"></param>
    /// <param name="deletionInfo"></param>
    /// <returns></returns>
    public static Object CleanDatabase(Int32 mode, TORLATIX.Data.ConnectionInfo deletionInfo)
    {
      throw new NotImplementedException("Method not yet implemented for this database type!");
    }


    /// <summary>
    /// LoadTemplate         
    /// loads the system templates from a source database file
    /// and updates (or replaces) the templates in the WCSYS.DB3
    /// file.
    /// 
    /// This call uses the Callback mechanism to dispatch to System
    /// Database specific method calls (which would otherwise need a 
    /// reference to this DLL).
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public static Object LoadTemplate(TORLATIX.Data.ConnectionInfo info)
    {
      // On failure a message string is returned instead of the dispatcher's result, so callers
      // must check the returned type.
      if (TORLATIX.Data.ConnectionInfo.IsValid(info))
      {
        if (OnDispatcher != null)
        {
          return OnDispatcher(null, "TEMPLATE.LOAD", 0, WCSchemaType.User, info, "WCUSER.DB3");
        }
        else
        {
          return "Callback Dispatcher not initialized!";
        }
      }
      return "Invalid Connection Information";
    }

    #endregion

    #region "API Methods"

    public Object Init()
    {
      return Database.Init(16, WCSchemaType.User, Connector.Connector.InformationEx);
    }

    /// <summary>
    /// UpdateSchema
    /// check existing database for missing tables/columns/indices/files and
    /// modifies the whole structure
    /// </summary>
    /// <returns></returns>
    public Object UpdateSchema()
    {
      return Database.UpdateSchema(4, WCSchemaType.User, Connector.Connector.InformationEx);
    }

    /// <summary>
    /// UpdateData
    /// updates the entire database content.
    /// </summary>
    /// <returns></returns>
    public Object UpdateData()
    {
      return Database.UpdateData(32, WCSchemaType.User, Connector.Connector.InformationEx);
    }

    /// <summary>
    /// UpdateSchema (current version known)
    /// check existing database for missing tables/columns/indices/files
    /// and modifies the whole structure in a faster manner (using the
    /// known current version to prevent repetitive checks of already correct
    /// database structures).
    /// </summary>
    /// <returns></returns>
    public Object UpdateSchema(String currentVersion)
    {
      return Database.FastUpdateSchema(4, WCSchemaType.User, Connector.Connector.InformationEx, currentVersion);
    }


    /// <summary>
    /// SetProject (User portion)
    /// adds/updates the current project of this database with the
    /// given metadata. Creates the project if it is not present.
    /// </summary>
    /// <param name="projectPK"></param>
    /// <param name="projectName"></param>
    /// <param name="projectType"></param>
    /// <param name="projectCountry"></param>
    /// <param name="projectLanguage"></param>
    /// <param name="projectUsage"></param>
    /// <param name="projectStatus"></param>
    /// <param name="projectPath"></param>
    /// <param name="projectDescription"></param>
    /// <param name="projectVersion"></param>
    /// <param name="projectOwner"></param>
    /// <param name="systemOrigin"></param>
    /// <param name="metaOrigin"></param>
    /// <param name="defTemplate"></param>
    /// <returns></returns>
    public Project SetProject(
        Guid? projectPK,
        String projectName, String projectType,
        String projectCountry, String projectLanguage,
        Int32 projectUsage, Int32 projectStatus,
        String projectPath,
        String projectDescription, String projectVersion, String projectOwner,
        Guid? systemOrigin, Guid? metaOrigin, Guid? defTemplate)
    {
      Project prj = CurrentProject();

      // The project is created only when none exists. Its placeholder name and type are
      // overwritten by the update below.
      if (!BaseObjects.IsFound(prj))
      {
        // Create (only if not present)
        prj = NewProject("New Project", "UKN", false);

        // The key must be set before Insert, because the row is stored with it.
        if (projectPK.HasValue)
          prj.PrimaryKey = projectPK.Value;
        prj.Data.PRJ_Date = DateTime.Now;
        if (!String.IsNullOrEmpty(projectDescription))
          prj.Data.PRJ_Memo = TORLATIX.Core.CoreLib.ToRichText(projectDescription);
        Insert(prj, 1);
        // This first commit makes the row exist before it is updated. It stays committed even if
        // the later commit fails.
        Commit(true, false);
      }

      // Update info
      prj.Data.PRJ_Key = projectName;
      prj.Data.PRJ_Type = projectType;
      prj.Data.PRJ_Country = projectCountry;
      prj.Data.PRJ_Language = projectLanguage;
      prj.Data.PRJ_Usage = projectUsage;
      prj.Data.PRJ_Status = projectStatus;
      prj.Data.PRJ_Path = projectPath;
      // An empty description keeps the stored one.
      if (!String.IsNullOrEmpty(projectDescription))
        prj.Data.PRJ_Description = projectDescription;
      prj.Data.PRJ_Version = projectVersion;
      prj.Data.PRJ_Owner = projectOwner;
      // The reference fields are overwritten unconditionally, so passing null clears them.
      prj.Data.PRJ_SystemOrigin_REF = systemOrigin;
      prj.Data.PRJ_MetaOrigin_REF = metaOrigin;
      prj.Data.PRJ_DefTemplate_REF = defTemplate;

      Update(prj, 1);
      // A non-positive commit result returns null, although a newly created project is already
      // stored.
      if (Commit(true, false) <= 0) return null;

      return prj;
    }


    #endregion
  }
}
