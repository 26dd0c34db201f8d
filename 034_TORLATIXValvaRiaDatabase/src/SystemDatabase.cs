using System;

namespace TORLATIX.ValvaRia.Database
{
  using System.Collections.Generic;
  using TORLATIX.Core;
  using TORLATIX.Data;
  using TORLATIX.ValvaRia.Business;
  using TORLATIX.ValvaRia.Data;
  using TORLATIX.ValvaRia.Data.EF;
  using System.Data.Entity.Core.EntityClient;
  using System.Linq;
  using System.ComponentModel;

  /// <summary>
  /// Requests, compares and verifies the content of the 'system' entity. Database access is reduced to entity.
  /// </summary>
  /// <remarks>
  /// 1st level entity database.
  /// </remarks>
  [DefaultProperty("Display")]
  public partial class SystemDatabase : Database, IDisposable
  {
    #region ATTRIBUTES
    /// <summary>
    /// Used as the scope for translation keys. Logging and errors build their class name from
    /// AssemblyInfo instead.
    /// </summary>
    private const string CLASS_NAME = "TORLATIX.ValvaRia.Database.SystemDatabase";

    /// <summary>
    /// Resource name of entity-based.
    /// </summary>
    public const string META_RESOURCE_NAME = "WCSYS";

    /// <summary>
    /// Unique part of productive database server url.
    /// </summary>
    public const string UNIQUE_PART_OF_PROD_DB_SERVER_URL = "examplesrv01";

    /// <summary>
    /// The ORM entity object.
    /// </summary>
    protected WCSYSEntities m_entity = null;

    /// <summary>
    /// Returns the WCSYSEntities.
    /// </summary>
    [Browsable(false)]
    public WCSYSEntities Entity { get { return m_entity; } set { m_entity = value; } }
    #endregion
    #region DLLINTERFACE
    #region UTILITIES
    /// <summary>
    /// Maps error numbers to translated messages and severities. Numbers other than 1, 2, 3, 4 and
    /// 9 keep "#UNSPECIFIED" with severity None. The English text is the fallback when no
    /// translation exists.
    /// </summary>
    private TORLATIXGeneralException GenerateError(string functionName, int number, Exception inner = null, params object[] textParams)
    {
      string className = ValvaRiaDatabase.AssemblyInfo[0] + ".SystemDatabase";
      TORLATIX.Core.Logging.FunctionEntry(className, "GenerateError");
      String message = "#UNSPECIFIED";
      ExceptionSeverity severity = ExceptionSeverity.None;
      switch (number)
      {
          case 1:
            message = TORLATIX.Core.Translation.Msg(CLASS_NAME, "ErrNoDbEngineOfType", "Database engine for this type of connection is not available!");
            severity = ExceptionSeverity.Recoverable;
            break;
          case 2:
            message = TORLATIX.Core.Translation.Msg(CLASS_NAME, "ErrDbOrServiceNotAvailable", "Data Service or database of type 'WCSYS' is not available!");
            severity = ExceptionSeverity.Recoverable;
            break;
          case 3:
            message = TORLATIX.Core.Translation.Msg(CLASS_NAME, "ErrNoDbServiceOfType", "Data Service of type 'WCSYS' is not available!");
            severity = ExceptionSeverity.Recoverable;
            break;
          case 4:
            message = TORLATIX.Core.Translation.Msg(CLASS_NAME, "ErrCannotDisposeDatabase", "Cannot dispose the open database!");
            severity = ExceptionSeverity.Fatal;
            break;
          case 9:
            message = TORLATIX.Core.Translation.Msg(CLASS_NAME, "ErrCannotCreateEntityObject", "Cannot create entity object contexct!");
            severity = ExceptionSeverity.Recoverable;
            break;
      }
      TORLATIXGeneralException exception = ExceptionHandling.CreateException(className, functionName, number, message, inner);
      exception.TextParams = textParams;
      exception.Severity = (int)severity;
      TORLATIX.Core.Logging.FunctionExit(className, "GenerateError");
      return exception;
    }
    #endregion
    #region CONSTRUCTOR
    /// <summary>
    /// Replaces the entity context. The old context is optionally committed and then disposed, and
    /// only then is a new one created. Any failure during that commit or dispose is thrown as error
    /// 4 (Fatal) without the original exception attached. A connector that is not entity capable
    /// gives error 1, and a failure while building the context gives error 9.
    /// </summary>
    private void Init(DataConnector connector, bool commit)
    {
      string className = ValvaRiaDatabase.AssemblyInfo[0] + ".SystemDatabase";
      TORLATIX.Core.Logging.FunctionEntry(className, "Init(DataConnector)");
      try
      {
        if (m_entity != null)
        {
          if (commit)
          {
            // Failures are ignored here so that a save problem does not block disposing the old
            // context.
            Commit(true, false);
          }
          m_entity.Dispose();
        }
      }
      catch (Exception)
      {
        throw GenerateError("Init(DataConnector)", 4);
      }
      m_entity = null;
      if (connector != null)
      {
        if (connector.EntityCapable)
        {
          try
          {
            m_entity = new WCSYSEntities((EntityConnection)connector.Connection);
            // With a connector, lazy loading is off, so navigation properties stay empty until
            // related rows are loaded explicitly. The connector-less context below keeps lazy
            // loading on.
            m_entity.ContextOptions.LazyLoadingEnabled = false;
            if (connector.GetDatabaseType() == DatabaseType.SQLITE)
            {
              m_entity.CommandTimeout = 0; // ist unbegrenzt in SQLite
            }
            else
            {
              // CommandTimeout is in seconds: 999 s is roughly 16.6 minutes per command.
              m_entity.CommandTimeout = 999;
            }
          }
          catch (Exception ex)
          {
            throw GenerateError("Init(DataConnector)", 9, ex);
          }
        }
        else
        {
          throw GenerateError("Init(DataConnector)", 1);
        }
        // The connector and read-only flag are taken over only after the context was built. When
        // error 1 or 9 is thrown, the previous connector is still held.
        m_connector = connector;
        // The read-only flag comes from the connector. When it is set, Commit writes nothing and
        // returns 0.
        m_readOnly = connector.ReadOnly;
      }
      else
      {
        // Without a connector the context opens its own default connection. A connector is wrapped
        // around that connection so GetDatabaseType and Rollback have one to use. m_readOnly is
        // left as it was.
        m_entity = new WCSYSEntities();
        m_entity.ContextOptions.LazyLoadingEnabled = true;
        m_connector = new DataConnector(m_entity.Connection);
      }
      // Runs on every Init, which includes every Rollback.
      if (TORLATIX.Core.Core.CommandLine.MaintInit)
      {
        Init();
      }

      // An empty option, "*" or "WCSYS" selects this database for the automatic schema update. Any
      // other option leaves it to other databases.
      if (TORLATIX.Core.Core.CommandLine.AutoUpdate && (new string[] { "", "*", META_RESOURCE_NAME}).Contains(TORLATIX.Core.Core.CommandLine.AutoUpdateOption))
      {
        UpdateSchema();
      }
      TORLATIX.Core.Logging.FunctionExit(className, "Init(DataConnector)");
    }

    /// <summary>
    /// Standard Constructor
    /// </summary>
    public SystemDatabase() : base()
    {
      Init(null, true);
    }

    /// <summary>
    /// Constructor for proprietary database connection
    /// </summary>
    /// <param name="connector">Connection to be used.</param>
    /// <param name="readOnly">Indicates this database is readonly by design.</param>
    public SystemDatabase(DataConnector connector, bool readOnly = false) : base(connector, readOnly)
    {
      Init(connector, true);
      // The readOnly argument goes to the base and switches change tracking off. It is applied
      // after Init, so the newly created context is the one affected.
      if (readOnly) { ChangeTracking(m_entity, true); }
    }

    /// <summary>
    /// Standard Implementation of Dispose method
    /// </summary>
    public void Dispose()
    {
      string className = ValvaRiaDatabase.AssemblyInfo[0] + ".SystemDatabase";
      TORLATIX.Core.Logging.FunctionEntry(className, "Dispose");
      // Dispose commits pending changes, with the default arguments so failures are ignored, and
      // then disposes the context.
      try { Commit(); }
      finally { if (m_entity != null) { m_entity.Dispose(); } }
      TORLATIX.Core.Logging.FunctionExit(className, "Dispose");
    }

    /// <summary>
    /// Disable/enable change tracking
    /// </summary>
    /// <param name="disable">Disable/Enable.</param>
    public void ChangeTracking(bool disable)
    {
      ChangeTracking(m_entity, disable);
    }
    #endregion
    #region COMMIT/ROLLBACK
    /// <summary>
    /// Saves changes made in this context to the underlying database.
    /// </summary>
    /// <param name="ignoreFailure">Failures are ignored completely.</param>
    /// <param name="ignoreTimeStamp">Ignore time stamp (if available) and commit previous saves changes.</param>
    /// <returns>Returns the number of state entries written to the underlying database.</returns>
    /// <remarks>
    /// This assumes that the database connection has been opened previously.<br/>
    /// </remarks>
    public override int Commit(bool ignoreFailure = true, bool ignoreTimeStamp = false)
    {
      string className = ValvaRiaDatabase.AssemblyInfo[0] + ".SystemDatabase";
      TORLATIX.Core.Logging.FunctionEntry(className, "Commit");
      // The base commit runs first. Its count is returned only when the save below throws; on
      // success it is replaced by the count from SaveChanges.
      int count = base.Commit(ignoreFailure, ignoreTimeStamp);
      try
      {
        // In read-only mode the method returns 0 straight from the try block. DetectError is then
        // skipped, and the finally block still logs the exit.
        if (!m_readOnly)
        {
          count = m_entity.SaveChanges(ignoreTimeStamp);
          // AcceptAllChanges marks every tracked entry Unchanged. After a successful commit,
          // DirtyEntries therefore reports 0.
          m_entity.AcceptAllChanges();
          CurrentState = new ObjectState(true, count);
        }
        else { return 0; }
      }
      catch (Exception exc) { CurrentState = new ObjectState(exc); }
      finally { TORLATIX.Core.Logging.FunctionExit(className, "Commit"); }
      if (!BypassErrDialog) { DetectError("Commit", ignoreFailure, ignoreTimeStamp); }
      return count;
    }

    /// <summary>
    /// Discards all changes made in this context.
    /// </summary>
    /// <returns>True if rollback succeeds.</returns>
    /// <param name="tracePoint">Trace Point</param>
    public override bool Rollback(string tracePoint = null)
    {
      string className = ValvaRiaDatabase.AssemblyInfo[0] + ".SystemDatabase";
      TORLATIX.Core.Logging.FunctionEntry(className, "Rollback");
      base.Rollback(tracePoint);
      try
      {
        // Changes are discarded by disposing the current context without committing and building a
        // new one over the same connector. Any object obtained before the rollback stays attached
        // to the old, disposed context. Init also reruns the maintenance init and the schema
        // update whenever the command line asks for them.
        Init(m_connector, false);
        CurrentState = new ObjectState(true, 0);
      }
      catch (Exception exc) { CurrentState = new ObjectState(exc); }
      finally { TORLATIX.Core.Logging.FunctionExit(className, "Rollback"); }
      DetectError("Rollback");
      return CurrentState.Executed;
    }

    #endregion
    #region GENERAL
    /// <summary>
    /// Count of all objects from database file.
    /// </summary>
    public override int Count()
    {
      return m_entity.Count();
    }

    /// <summary>
    /// Clear all objects (remove and commit) from database
    /// </summary>
    /// <returns></returns>
    public override int Clear()
    {
      return m_entity.Clear();
    }

    public override int CopyTo(DataConnector dstConnector, SystemDatabase systemDatabase)
    {
      return CopyTo(dstConnector, systemDatabase, META_RESOURCE_NAME);
    }

    public override int CopyFrom(DataConnector srcConnector, SystemDatabase systemDatabase)
    {
      return CopyFrom(srcConnector, systemDatabase, META_RESOURCE_NAME);
    }


    /// <summary>
    /// Display
    /// </summary>
    [ReadOnly(true)]
    public override string Display
    {
      // {0} is filled with the base class display text.
      get { return TORLATIX.Core.Translation.Txt(CLASS_NAME, "TxtSystemDatabaseOn", "SystemDatabase on {0}", base.Display); }
    }

    /// <summary>
    /// Returns the specific type for this sub-class ()
    /// </summary>
    /// <returns></returns>
    public new Type GetType()
    {
      // Reports SystemDatabase even when called on an instance of a derived class.
      return typeof(SystemDatabase);
    }

    /// <summary>
    /// Returns the type of the underlying database.
    /// </summary>
    /// <returns>Returns the type int of underlying datbase.</returns>
    public DatabaseType GetDatabaseType()
    {
      // UNKNOWN only when no connector is held. Init always sets one unless it throws first.
      if (m_connector != null)
      {
        return m_connector.GetDatabaseType();
      }
      return DatabaseType.UNKNOWN;
    }

    /// <summary>
    /// Returns the version of the WCSYS-schema from database.
    /// </summary>
    /// <returns>Returns SysVers object.</returns>
    public SysVers Version()
    {
      try
      {
        // Reads the first SYSVERS row with no criteria. An empty table or any read failure is
        // raised as error 2 (Recoverable). The function name given to the error is the translated
        // text "Version".
        return new SysVers(SYSVERS("", "", 0, 0)[0]);
      }
      catch (Exception exc) { throw GenerateError(TORLATIX.Core.Translation.Txt(CLASS_NAME, "TxtDatabaseVersion", "Version"), 2, exc); }
    }

    /// <summary>
    /// Returns the difference between schema from database and schema required for executing assembly.
    /// </summary>
    /// <returns>-1, 0, +1, depending on version difference.</returns>
    public override int VersionComparison()
    {
      // The names are swapped against their sources: thisVersion is read from the database's
      // SYSVERS row, databaseVersion is the WCSYS schema this assembly requires. So 1 means the
      // database is newer than required and -1 means it is older. Example: database "5.2.1"
      // against required "5.3.0" gives -1.
      Version thisVersion = new Version(Version().Version);
      // If the schema list has no WCSYS entry, FirstOrDefault yields null and new Version(null)
      // throws ArgumentNullException. A malformed version string throws as well. Neither is turned
      // into a GenerateError here, while a failure in Version() is raised as error 2.
      Version databaseVersion = new Version(ValvaRiaData.SCHEMAS.SCHEMAList.Where(r => r.VER_Type == META_RESOURCE_NAME).Select(r => r.VER_Version).FirstOrDefault());
      if (thisVersion > databaseVersion) { return 1; }
      if (thisVersion < databaseVersion) { return -1; }
      return 0;
    }

    /// <summary>
    /// Returns the latest build number.
    /// </summary>
    /// <returns></returns>
    public int BuildNumber()
    {
      VXBUILD[] vxBuilds = null;
      try
      {
        // The first row of VXBUILDS is taken as the latest build. An empty result throws on the
        // index. CurrentState has already been set with length 0 at that point and is then
        // replaced by the exception, and the method returns 0.
        vxBuilds = VxBuild.VXBUILDS(m_entity, "", "", 0, 0);
        CurrentState = new ObjectState(true, vxBuilds.Length);
        return vxBuilds[0].BLD_Number;
      }
      catch (Exception exc) { CurrentState = new ObjectState(exc); }
      DetectError("BuildNumber()");
      return 0;
    }

    /// <summary>
    /// Returns the latest build date.
    /// </summary>
    /// <returns></returns>
    public DateTime BuildDate()
    {
      VXBUILD[] vxBuilds = null;
      try
      {
        // Same rule as BuildNumber: the first row counts as latest, and an empty or failed read
        // returns DateTime.MinValue after DetectError.
        vxBuilds = VxBuild.VXBUILDS(m_entity, "", "", 0, 0);
        CurrentState = new ObjectState(true, vxBuilds.Length);
        return vxBuilds[0].BLD_Date;
      }
      catch (Exception exc) { CurrentState = new ObjectState(exc); }
      DetectError("BuildDate()");
      return DateTime.MinValue;
    }

    public Guid? OriginGUID()
    {
      // Goes through Version(), so a missing version row raises error 2 here as well.
      return Version().Data.VER_GUID;
    }

    /// <summary>
    /// Returns the maximum length of field value of specific entity and column.
    /// </summary>
    /// <param name="entityName">Name of entity.</param>
    /// <param name="propertyName">Name of property (field name) of this entity.</param>
    /// <returns>Returns the maximum length of dedicated field. (Zero if entity's or property's name does not exist).</returns>
    public override int GetMaxLength(string entityName, string propertyName)
    {
      return EntityFieldLength(m_entity, entityName, propertyName);
    }

    /// <summary>
    /// Re-order the list of objects of type T by setting their PK2 value to the respective order in list,
    /// starting at 1.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="rowList"></param>
    /// <param name="orderProperty"></param>
    public void ReOrder<T>(IEnumerable<T> rowList, string orderProperty, Type transportType)
    {
      ReOrder<T>(rowList, orderProperty, transportType, this);
    }
    #endregion
    #region ENTRIES
    /// <summary>
    /// Returns the number of tracked entries that are added, modified or unchanged.
    /// </summary>
    /// <returns>Returns an int.</returns>
    public int Entries()
    {
      // Deleted and Detached entries are not counted.
      return m_entity.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Unchanged).Count();
    }

    /// <summary>
    /// Returns the number of entries modified but not saved yet.
    /// </summary>
    /// <returns>Returns an int.</returns>
    public int DirtyEntries()
    {
      // Pending deletions are not counted, only added and modified entries.
      return m_entity.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Modified | System.Data.Entity.EntityState.Added).Count();
    }
    #endregion
    #region MANDATOR
    /// <summary>
    /// All list methods follow one pattern. On failure the result stays null and the exception is
    /// kept in CurrentState. What happens next is left to DetectError, so callers must expect null.
    /// </summary>
    public MANDATOR[] MANDATORS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      MANDATOR[] result = null;
      try
      {
        result = Business.Mandator.MANDATORS(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, result.Length);
      }
      catch (Exception exc)
      {
        CurrentState = new ObjectState(exc);
      }
      DetectError("MANDATORS()", criteria, orderBy, skip, take);
      return result;
    }
    #region MANDATOR
    /// <summary>
    /// emptyItem is handed on unchanged to the business method.
    /// </summary>
    public MANDATOR[] MANDATORSSpecial(string criteria = "", string orderBy = "", int skip = 0, int take = 0, bool emptyItem = false)
    {
      MANDATOR[] result = null;
      try
      {
        result = Business.Mandator.MANDATORSSpecial(m_entity, criteria, orderBy, skip, take, emptyItem);
        CurrentState = new ObjectState(true, result.Length);
      }
      catch (Exception exc)
      {
        CurrentState = new ObjectState(exc);
      }
      DetectError("MANDATORSSpecial()", criteria, orderBy, skip, take, emptyItem);
      return result;
    }

    /// <summary>
    /// Finds Mandator business object by it's unique primary key, PK (Guid).
    /// </summary>
    /// <param name="pk">Primary key Guid.</param>
    /// <returns>Returns the MandatorObjects, if found .</returns>
    public Business.Mandator FindMandatorByPK(Guid pk)
    {
      Business.Mandator result = null;
      try
      {
        // The business wrapper is built from whatever FindByPK returns, and its ObjectState
        // becomes CurrentState. Only a thrown exception leaves the result null.
        result = new Business.Mandator(Business.Mandator.FindByPK(m_entity, pk));
        CurrentState = result.ObjectState;
        InstallCallBacks(result);
      }
      catch (Exception exc) { CurrentState = new ObjectState(exc); }
      DetectError("FindMandatorByPK()", pk);
      return result;
    }

    /// <summary>
    /// Finds Mandator business object by it's unique key (string).
    /// </summary>
    /// <param name="key">KEY of type string.</param>
    /// <returns>Returns the MandatorObjects, if found .</returns>
    public Business.Mandator FindMandatorByKey(string key)
    {
      Business.Mandator result = null;
      try
      {
        result = new Business.Mandator(Business.Mandator.FindByKey(m_entity, key));
        CurrentState = result.ObjectState;
        InstallCallBacks(result);
      }
      catch (Exception exc) { CurrentState = new ObjectState(exc); }
      DetectError("FindMandatorByKey()", key);
      return result;
    }

    /// <summary>
    /// Creates a new business object Mandator with a given parameter.
    /// </summary>
    /// <param name="key">The KEY of type string.</param>
    /// <param name="seekFirst">The  seek first, otherwise if already exists an object is returned instead of a new one.</param>
    /// <returns>Returns a new MandatorObjects.</returns>
    public Business.Mandator NewMandator(string key, bool seekFirst = false)
    {
      Business.Mandator result = null;
      try
      {
        // A new object is built whenever DetectDeleted returns false. That includes the case where
        // seekFirst is off and result is still null.
        if (seekFirst) { result = new Business.Mandator(Business.Mandator.FindByKey(m_entity, key)); }
        if (!DetectDeleted("NewMandator()", result))
        {
          result = new Business.Mandator(key);
        }
        CurrentState = result.ObjectState;
        InstallCallBacks(result);
      }
      catch (Exception exc) { CurrentState = new ObjectState(exc); }
      DetectError("NewMandator()", key, seekFirst);
      return result;
    }

    /// <summary>
    /// Wraps an existing entity object into a business object 'Mandator'.
    /// </summary>
    /// <param name="obj">a entity object.</param>
    /// <returns>The corresponding business object 'Mandator'.</returns>
    public Business.Mandator NewMandator(MANDATOR obj)
    {
      Business.Mandator result = null;
      try
      {
        result = new Business.Mandator(obj);
        CurrentState = result.ObjectState;
        InstallCallBacks(result);
      }
      catch (Exception exc) { CurrentState = new ObjectState(exc); }
      DetectError("NewMandator()", obj);
      return result;
    }

    /// <summary>
    /// Constructor taking entity object.
    /// </summary>
    /// <param name="obj">Entity object.</param>
    /// <returns>TORLATIX.ValvaRia.Business.Mandator</returns>
    public Business.Mandator Cast(MANDATOR obj)
    {
      return NewMandator(obj);
    }
    #endregion
    #endregion
    #region PROJECTDIR
    public PROJDIR[] PROJDIRS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      PROJDIR[] result = null;
      try
      {
        result = Business.ProjectDir.PROJDIRS(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, result.Length);
      }
      catch (Exception exc)
      {
        CurrentState = new ObjectState(exc);
      }
      DetectError("PROJDIRS()", criteria, orderBy, skip, take);
      return result;
    }
    #region PROJECTDIR
    public PROJDIR[] PROJDIRSSpecial(string criteria = "", string orderBy = "", int skip = 0, int take = 0, bool emptyItem = false)
    {
      PROJDIR[] result = null;
      try
      {
        result = Business.ProjectDir.PROJDIRSSpecial(m_entity, criteria, orderBy, skip, take, emptyItem);
        CurrentState = new ObjectState(true, result.Length);
      }
      catch (Exception exc)
      {
        CurrentState = new ObjectState(exc);
      }
      DetectError("PROJDIRSSpecial()", criteria, orderBy, skip, take, emptyItem);
      return result;
    }

    #endregion
    #region PROJDIRBYUSER
    /// <summary>
    /// Unlike PROJDIRS, this takes no skip or take, so the whole filtered result is returned.
    /// </summary>
    public PROJDIR[] PROJDIRSByUser(User user, string criteria = "", string orderBy = "")
    {
      PROJDIR[] result = null;
      try
      {
        result = Business.ProjectDir.PROJDIRSByUser(m_entity, user, criteria, orderBy);
        CurrentState = new ObjectState(true, result.Length);
      }
      catch (Exception exc)
      {
        CurrentState = new ObjectState(exc);
      }
      DetectError("PROJDIRSByUser()", user, criteria, orderBy);
      return result;
    }

    #endregion
    #region BASIC_METHOD_APPENDIX
    /// <summary>
    /// Finds ProjectDir business object by it's unique primary key, PK (Guid).
    /// </summary>
    /// <param name="pk">Primary key Guid.</param>
    /// <returns>Returns the ProjectDirObjects, if found .</returns>
    public Business.ProjectDir FindProjectDirByPK(Guid pk)
    {
      Business.ProjectDir result = null;
      try
      {
        result = new Business.ProjectDir(Business.ProjectDir.FindByPK(m_entity, pk));
        CurrentState = result.ObjectState;
        InstallCallBacks(result);
      }
      catch (Exception exc) { CurrentState = new ObjectState(exc); }
      DetectError("FindProjectDirByPK()", pk);
      return result;
    }
    #endregion
    #region APPENDIX
    /// <summary>
    /// Finds ProjectDir business object by it's unique key (string).
    /// </summary>
    /// <param name="key">KEY of type string.</param>
    /// <returns>Returns the ProjectDirObjects, if found .</returns>
    public Business.ProjectDir FindProjectDirByKey(string key)
    {
      Business.ProjectDir result = null;
      try
      {
        result = new Business.ProjectDir(Business.ProjectDir.FindByKey(m_entity, key));
        CurrentState = result.ObjectState;
        InstallCallBacks(result);
      }
      catch (Exception exc) { CurrentState = new ObjectState(exc); }
      DetectError("FindProjectDirByKey()", key);
      return result;
    }
    #endregion
    #region PROJECTDIR
    /// <summary>
    /// Requests PROJDIRS with parameters (KEY & TYPE).
    /// </summary>
    /// <param name="key">of type string.</param>
    /// <param name="type">of type string.</param>
    /// <returns>Returns a ProjectDir, if it exists.</returns>
    public Business.ProjectDir FindProjectDirByKeyAndType(string key, string type)
    {
      Business.ProjectDir result = null;
      try
      {
        result = new Business.ProjectDir(Business.ProjectDir.FindByKeyAndType(m_entity, key, type));
        CurrentState = result.ObjectState;
        InstallCallBacks(result);
      }
      catch (Exception exc) { CurrentState = new ObjectState(exc); }
      // Only the key is logged with the error, not the type.
      DetectError("FindProjectDirByKeyAndType()", key);
      return result;
    }

    #endregion
    #region PROJDIRSERVERSERVICEDATABASE
    /// <summary>
    /// Requests PROJDIRS with parameters (PDDD_Server & PDDD_Service & PDDD_Database).
    /// </summary>
    /// <param name="serverOrPath">of type string.</param>
    /// <param name="service">of type string.</param>
    /// <param name="database">of type string.</param>
    /// <returns>Returns a ProjectDir, if it exists.</returns>
    public Business.ProjectDir FindProjectDirByServerAndServiceAndDatabase(string serverOrPath, string service, string database)
    {
      Business.ProjectDir result = null;
      try
      {
        result = new Business.ProjectDir(Business.ProjectDir.FindByServerAndServiceAndDatabase(m_entity, serverOrPath, service, database));
        CurrentState = result.ObjectState;
        InstallCallBacks(result);
      }
      catch (Exception exc) { CurrentState = new ObjectState(exc); }
      DetectError("FindProjectDirByServerAndServiceAndDatabase()", serverOrPath, service, database);
      return result;
    }

    #endregion
    #region BASIC_METHOD
    /// <summary>
    /// Creates a new business object ProjectDir with a given parameters.
    /// </summary>
    /// <param name="key">The KEY of type string.</param>
    /// <param name="type">The TYPE of type string.</param>
    /// <param name="seekFirst">The  seek first, otherwise if already exists an object is returned instead of a new one.</param>
    /// <returns>Returns a new ProjectDirObjects.</returns>
    public Business.ProjectDir NewProjectDir(string key = "New Project Entry", string type = "UKN", bool seekFirst = false)
    {
      Business.ProjectDir result = null;
      try
      {
        // Only the key is used for the lookup, so a row found with another type is still returned.
        if (seekFirst) { result = new Business.ProjectDir(Business.ProjectDir.FindByKey(m_entity, key)); }
        if (!DetectDeleted("NewProjectDir()", result))
        {
          result = new Business.ProjectDir(key, type);
        }
        CurrentState = result.ObjectState;
        InstallCallBacks(result);
      }
      catch (Exception exc) { CurrentState = new ObjectState(exc); }
      DetectError("NewProjectDir()", key, type, seekFirst);
      return result;
    }

    /// <summary>
    /// Wraps an existing entity object into a business object 'ProjectDir'.
    /// </summary>
    /// <param name="obj">a entity object.</param>
    /// <returns>The corresponding business object 'ProjectDir'.</returns>
    public Business.ProjectDir NewProjectDir(PROJDIR obj)
    {
      Business.ProjectDir result = null;
      try
      {
        result = new Business.ProjectDir(obj);
        CurrentState = result.ObjectState;
        InstallCallBacks(result);
      }
      catch (Exception exc) { CurrentState = new ObjectState(exc); }
      DetectError("NewProjectDir()", obj);
      return result;
    }

    /// <summary>
    /// Constructor taking entity object.
    /// </summary>
    /// <param name="obj">Entity object.</param>
    /// <returns>TORLATIX.ValvaRia.Business.ProjectDir</returns>
    public Business.ProjectDir Cast(PROJDIR obj)
    {
      return NewProjectDir(obj);
    }
    #endregion
    #endregion
    #region PROJECTUX
    public PROJUX[] PROJUXS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      PROJUX[] result = null;
      try
      {
        result = Business.ProjectUX.PROJUXS(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, result.Length);
      }
      catch (Exception exc)
      {
        CurrentState = new ObjectState(exc);
      }
      DetectError("PROJUX()", criteria, orderBy, skip, take);
      return result;
    }
    #region BASIC_METHOD_APPENDIX
    /// <summary>
    /// Finds ProjectUX business object by it's unique primary key, PK (Guid).
    /// </summary>
    /// <param name="pk">Primary key Guid.</param>
    /// <returns>Returns the ProjectUXObjects, if found .</returns>
    public Business.ProjectUX FindProjectUXByPK(Guid pk)
    {
      Business.ProjectUX result = null;
      try
      {
        result = new Business.ProjectUX(Business.ProjectUX.FindByPK(m_entity, pk));
        CurrentState = result.ObjectState;
        InstallCallBacks(result);
      }
      catch (Exception exc) { CurrentState = new ObjectState(exc); }
      DetectError("FindProjectUXByPK()", pk);
      return result;
    }
    #endregion
    #region PROJDIRUSER
    /// <summary>
    /// Finds ProjectUX business object by it's unique key values 1/2 (Guid).
    /// </summary>
    /// <param name="projectDir">Key Guid 1.</param>
    /// <param name="user">Key Guid 2.</param>
    /// <returns>Returns the ProjectUXObjects, if found .</returns>
    public Business.ProjectUX FindProjectUXByProjectDirAndUser(Guid projectDir, Guid user)
    {
      Business.ProjectUX result = null;
      try
      {
        result = new Business.ProjectUX(Business.ProjectUX.FindByProjectDirAndUser(m_entity, projectDir, user));
        CurrentState = result.ObjectState;
        InstallCallBacks(result);
      }
      catch (Exception exc) { CurrentState = new ObjectState(exc); }
      DetectError("FindProjectUXByProjectDirAndUser()", projectDir, user);
      return result;
    }

    #endregion
    #region BASIC_METHOD
    /// <summary>
    /// Creates a new business object ProjectUX with a given parameters.
    /// </summary>
    /// <param name="projectDir">The PROJECTDIR of type Guid.</param>
    /// <param name="user">The USER of type Guid.</param>
    /// <param name="seekFirst">The  seek first, otherwise if already exists an object is returned instead of a new one.</param>
    /// <returns>Returns a new ProjectUXObjects.</returns>
    public Business.ProjectUX NewProjectUX(Guid projectDir, Guid user, bool seekFirst = false)
    {
      Business.ProjectUX result = null;
      try
      {
        // The lookup uses the same pair of Guids as the new object, so seekFirst finds the
        // existing link for that project directory and user.
        if (seekFirst) { result = new Business.ProjectUX(Business.ProjectUX.FindByProjectDirAndUser(m_entity, projectDir, user)); }
        if (!DetectDeleted("NewProjectUX()", result))
        {
          result = new Business.ProjectUX(projectDir, user);
        }
        CurrentState = result.ObjectState;
        InstallCallBacks(result);
      }
      catch (Exception exc) { CurrentState = new ObjectState(exc); }
      DetectError("NewProjectUX()", projectDir, user, seekFirst);
      return result;
    }

    /// <summary>
    /// Wraps an existing entity object into a business object 'ProjectUX'.
    /// </summary>
    /// <param name="obj">a entity object.</param>
    /// <returns>The corresponding business object 'ProjectUX'.</returns>
    public Business.ProjectUX NewProjectUX(PROJUX obj)
    {
      Business.ProjectUX result = null;
      try
      {
        result = new Business.ProjectUX(obj);
        CurrentState = result.ObjectState;
        InstallCallBacks(result);
      }
      catch (Exception exc) { CurrentState = new ObjectState(exc); }
      DetectError("NewProjectUX()", obj);
      return result;
    }

    /// <summary>
    /// Constructor taking entity object.
    /// </summary>
    /// <param name="obj">Entity object.</param>
    /// <returns>TORLATIX.ValvaRia.Business.ProjectUX</returns>
    public Business.ProjectUX Cast(PROJUX obj)
    {
      return NewProjectUX(obj);
    }
    #endregion
    #endregion
    #region HOSTDIR
    public HOSTDIR[] HOSTDIRS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      HOSTDIR[] result = null;
      try
      {
        result = Business.HostDir.HOSTDIRS(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, result.Length);
      }
      catch (Exception exc)
      {
        CurrentState = new ObjectState(exc);
      }
      DetectError("HOSTDIRS()", criteria, orderBy, skip, take);
      return result;
    }
    #region HOSTDIR
    public HOSTDIR[] HOSTDIRSSpecial(string criteria = "", string orderBy = "", int skip = 0, int take = 0, bool emptyItem = false)
    {
      HOSTDIR[] result = null;
      try
      {
        result = Business.HostDir.HOSTDIRSSpecial(m_entity, criteria, orderBy, skip, take, emptyItem);
        CurrentState = new ObjectState(true, result.Length);
      }
      catch (Exception exc)
      {
        CurrentState = new ObjectState(exc);
      }
      DetectError("HOSTDIRSSpecial()", criteria, orderBy, skip, take, emptyItem);
      return result;
    }

    #endregion
    #region HOSTDIRBYUSER
    public HOSTDIR[] HOSTDIRSByUser(User user, string criteria = "", string orderBy = "")
    {
      HOSTDIR[] result = null;
      try
      {
        result = Business.HostDir.HOSTDIRSByUser(m_entity, user, criteria, orderBy);
        CurrentState = new ObjectState(true, result.Length);
      }
      catch (Exception exc)
      {
        CurrentState = new ObjectState(exc);
      }
      DetectError("HOSTDIRSByUser()", user, criteria, orderBy);
      return result;
    }

    #endregion
    #region BASIC_METHOD_APPENDIX
    /// <summary>
    /// Finds HostDir business object by it's unique primary key, PK (Guid).
    /// </summary>
    /// <param name="pk">Primary key Guid.</param>
    /// <returns>Returns the HostDirObjects, if found .</returns>
    public Business.HostDir FindHostDirByPK(Guid pk)
    {
      Business.HostDir result = null;
      try
      {
        result = new Business.HostDir(Business.HostDir.FindByPK(m_entity, pk));
        CurrentState = result.ObjectState;
        InstallCallBacks(result);
      }
      catch (Exception exc) { CurrentState = new ObjectState(exc); }
      DetectError("FindHostDirByPK()", pk);
      return result;
    }
    #endregion
    #region APPENDIX
    /// <summary>
    /// Finds HostDir business object by it's unique key (string).
    /// </summary>
    /// <param name="key">KEY of type string.</param>
    /// <returns>Returns the HostDirObjects, if found .</returns>
    public Business.HostDir FindHostDirByKey(string key)
    {
      Business.HostDir result = null;
      try
      {
        result = new Business.HostDir(Business.HostDir.FindByKey(m_entity, key));
        CurrentState = result.ObjectState;
        InstallCallBacks(result);
      }
      catch (Exception exc) { CurrentState = new ObjectState(exc); }
      DetectError("FindHostDirByKey()", key);
      return result;
    }
    #endregion
    #region HOSTDIRSERVERSERVICEPROCESS
    /// <summary>
    /// Requests HOSTDIRS with parameters (HODI_Server & HODI_Service & HODI_Process).
    /// </summary>
    /// <param name="serverOrPath">of type string.</param>
    /// <param name="service">of type string.</param>
    /// <param name="process">of type string.</param>
    /// <returns>Returns a HostDir, if it exists.</returns>
    public Business.HostDir FindHostDirByServerAndServiceAndProcess(string serverOrPath, string service, string process)
    {
      Business.HostDir result = null;
      try
      {
        result = new Business.HostDir(Business.HostDir.FindByServerAndServiceAndProcess(m_entity, serverOrPath, service, process));
        CurrentState = result.ObjectState;
        InstallCallBacks(result);
      }
      catch (Exception exc) { CurrentState = new ObjectState(exc); }
      DetectError("FindHostDirByServerAndServiceAndProcess()", serverOrPath, service, process);
      return result;
    }

    #endregion
    #endregion
    #endregion
  }
}
