using System;
using System.Collections.Generic;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Odbc;

using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
  /// <summary>
  /// Catalog-database related functions.
  /// </summary>
  [System.ComponentModel.DefaultProperty("Display")]
  public class CatalogDatabase : Database, IDisposable
  {
		#region GLOBAL DECLARATIONS

		/// <summary>
		/// Scope for the translation keys in the Msg and Txt calls. Logging uses a name built from
		/// the assembly info instead.
		/// </summary>
		private const string CLASS_NAME = "TORLATIX.ValvaRia.Database.CatalogDatabase";
		/// <summary>
		/// Names this database type in the schema list lookup, in the AutoUpdate option match and
		/// in CopyTo and CopyFrom.
		/// </summary>
		public const string META_RESOURCE_NAME = "WCCAT";

    /// <summary>
    /// Replaced on every Init, including each Rollback. A reference taken earlier through Entity
    /// then points at a disposed context.
    /// </summary>
    protected WCCATEntities m_entity;

		#endregion

    /// <summary>
    /// Property with which an entity care is exposed.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public WCCATEntities Entity
    {
      get { return m_entity; }
      // Assigning here neither disposes the previous context nor changes m_connector. A later
      // Rollback still rebuilds from the stored connector.
      set { m_entity = value; }
    }

    #region Generation of Errors

    /// <summary>
    /// Creates and returns a new TORLATIXGeneralException object using input parameters;
    /// </summary>
    /// <param name="FunctionName"></param>
    /// <param name="Number"></param>
    /// <param name="TextPara"></param>
    /// <param name="inner"></param>
    /// <returns>Returns an TORLATIXGeneralException object.</returns>
    private TORLATIXGeneralException GenerateError(string functionName, int number, Exception inner = null, 
      params object[] textParams)
    {
			// The logging class name is built from the assembly info. CLASS_NAME stays fixed as
			// the scope of the translation keys, so renaming it changes which translations are
			// found.
			string assignedClassname = ValvaRiaDatabase.AssemblyInfo[0] + ".CatalogDatabase";
			Logging.FunctionEntry(assignedClassname, "GenerateError");

      // A number not handled in the switch keeps this text and severity None.
      string text = "#UNSPECIFIED";
      ExceptionSeverity severity = ExceptionSeverity.None;

      switch (number)
      {
        // Codes 1, 2, 3 and 9 mean the database or its service cannot be used and are marked
        // ReadOnly; code 4 is Critical. DetectError and DetectDeleted also pass code 4 for every
        // failure they report, with the state dumps as text parameters.
        case 1: text = Translation.Msg(CLASS_NAME, "ErrNoDbEngineOfType", 
          "Database engine for this type of connection is not available!"); 
          severity = ExceptionSeverity.ReadOnly; 
          break;
        case 2: text = Translation.Msg(CLASS_NAME, "ErrDbOrServiceNotAvailable", 
          "Data Service or database of type 'WCCAT' is not available!"); 
          severity = ExceptionSeverity.ReadOnly; 
          break;
        case 3: text = Translation.Msg(CLASS_NAME, "ErrNoDbServiceOfType", 
          "Data Service of type 'WCCAT' is not available!"); 
          severity = ExceptionSeverity.ReadOnly; 
          break;
				case 4: text = Translation.Msg(CLASS_NAME, "ErrCannotDisposeDatabase",
					"Cannot dispose the open database!");
					severity = ExceptionSeverity.CriticalError;
					break;

        case 9: text = Translation.Msg(CLASS_NAME, "ErrCannotCreateEntityObject", 
          "Cannot create entity object contexct!"); 
          severity = ExceptionSeverity.ReadOnly; 
          break;
      }

      // inner may be null. textParams are attached unchanged for the message.
      TORLATIXGeneralException torlatixException = ExceptionHandling.CreateException(
        assignedClassname, functionName, number, text, inner);
      torlatixException.TextParams = textParams;
      // Severity is stored as the integer value of the enum.
      torlatixException.Severity = (int)severity;

      Logging.FunctionExit(assignedClassname, "GenerateError");
      return torlatixException;
    }

    #endregion

    #region Init()

    /// <summary>
    /// Initializes the 'WCC' database: Either on an environment with the Entity Framework or an environment
    /// without the Entity Framework.
    /// An Exception is raised if the database or a corresponding service is not available!
    /// </summary>
    private void Init(DataConnector connector, bool commit)
    {
			// Shared by both constructors and by Rollback. It releases any current context first,
			// then builds a new one on the connector, or on the context's own connection when
			// connector is null.
			string assignedClassname = ValvaRiaDatabase.AssemblyInfo[0] + ".CatalogDatabase";
			Logging.FunctionEntry(assignedClassname, "Init(DataConnector)");

      // release class member objects
      try
      {
        // Saving before Dispose keeps pending changes when a context is replaced with commit true.
        // Rollback passes commit false, so the disposed context takes its unsaved changes with it.
        if (m_entity != null)
        {
          if (commit == true) Commit(true, false);
          m_entity.Dispose();
        }
      }
      catch (Exception)
      {
        // A failure in either the save or the dispose is raised as error 4 with no inner
        // exception, and m_entity keeps pointing at the old context.
        throw GenerateError("Init(DataConnector)", 4);
      }
      // Reached only after a successful release. From here on, a throw while building the new
      // context leaves m_entity null rather than pointing at a disposed one.
      m_entity = null;

      // initialize
      if (connector != null)
      {
        // Only entity-capable connectors can back this class. Any other connector throws error 1
        // and leaves m_entity null.
        if (connector.EntityCapable == true)
        {
          try
          {
            // connector.Connection must be an EntityConnection. Any other type fails the cast and
            // surfaces as error 9, with the cast exception as inner.
            m_entity = new WCCATEntities((EntityConnection)connector.Connection);

            // Lazy loading is off for connector-backed contexts, so related records are not
            // fetched implicitly when a navigation property is read.
            m_entity.ContextOptions.LazyLoadingEnabled = false;
            if (connector.GetDatabaseType() == DatabaseType.CompactDBase)
            {
              // CommandTimeout is in seconds. CompactDBase gets 0, which removes the limit, and
              // every other engine gets 999 seconds, about 16.6 minutes per command.
              m_entity.CommandTimeout = 0;
            }
            else
            {
              m_entity.CommandTimeout = 999;
            }
          }
          catch (Exception e)
          {
            throw GenerateError("Init(DataConnector)", 9, e);
          }
        }
        else
        {
          throw GenerateError("Init(DataConnector)", 1);
        }
        // m_connector and m_readOnly are assigned only after the context exists. An Init that
        // throws above keeps the previous connector, which a later Rollback then reuses.
        m_connector = connector;
        // Commit tests m_readOnly to skip saving. Its value is taken from the connector here,
        // whatever was passed to the base constructor.
        m_readOnly = connector.ReadOnly;
      }
      else
      {
        // Without a connector, the parameterless WCCATEntities constructor picks the connection
        // and lazy loading stays on. A DataConnector is wrapped around that connection, so
        // m_connector is set in this mode too.
        m_entity = new WCCATEntities();
        m_entity.ContextOptions.LazyLoadingEnabled = true;
        m_connector = new DataConnector(m_entity.Connection);
      }

      // These maintenance steps run on every Init. They run again whenever Rollback rebuilds the
      // context, not only at construction.
      if (TORLATIX.Core.Core.CommandLine.MaintInit == true) Init();
      // AutoUpdate applies to this database when its option is empty, "*" or META_RESOURCE_NAME.
      // The parameterless UpdateSchema runs here, not the FastUpdateSchema overload.
      if ((TORLATIX.Core.Core.CommandLine.AutoUpdate == true) &&
        (new string[] { "", "*", CatalogDatabase.META_RESOURCE_NAME }
          .Contains(TORLATIX.Core.Core.CommandLine.AutoUpdateOption) == true))
        UpdateSchema();

			Logging.FunctionExit(assignedClassname, "Init(DataConnector)");
    }

    /// <summary>
    /// Initializes the 'WCC' database: E.g. Oracle has no Entity framework.
    /// An Exception is raised if the database or a corresponding service is not available!
    /// </summary>
    public CatalogDatabase() : base()
    {
      // The connector is null, so the context comes from the parameterless WCCATEntities
      // constructor. There is no prior context yet, so the commit flag has nothing to save.
      Init(null, true);
    }

    /// <summary>
    /// Initializes the 'WCC' database: Either on an environment with the Entity Framework or an environment
    /// without the Entity Framework.
    /// An Exception is raised if the database or a corresponding service is not available!
    /// </summary>
    public CatalogDatabase(DataConnector connector, bool readOnly = false) : base(connector, readOnly)
    {
      // Init runs after the base constructor and sets m_readOnly from connector.ReadOnly. The
      // readOnly argument is used on the next line to switch change tracking off.
      Init(connector, true);
      // A true second argument disables tracking, the same meaning as the disable flag of
      // ChangeTracking.
      if (readOnly == true) Database.ChangeTracking(m_entity, true);
    }

    #endregion

    /// <summary>
    /// Commits all pending changes into the underlying database.
    /// Note: Explicitly call this Dispose method, to commit all changes!
    /// </summary>
    public void Dispose()
    {
			string assignedClassname = ValvaRiaDatabase.AssemblyInfo[0] + ".CatalogDatabase";
			Logging.FunctionEntry(assignedClassname, "Dispose");

      // Only the commit runs here; the context is not disposed and stays in use until Init
      // replaces it. A failure lands in CurrentState and goes through DetectError as in any other
      // Commit.
      Commit(true, false);
			
				Logging.FunctionExit(assignedClassname, "Dispose");
		}

		/// <summary>
		/// Changes tracking of entity objects.
		/// </summary>
		public void ChangeTracking(bool disable)
		{
			// Applies to the current context only. When Init builds a new context, for example on
			// Rollback, this setting is not reapplied.
			Database.ChangeTracking(m_entity, disable);
		}

    #region Database-related functions

		/// <summary>
		/// Handles the entity object's changes into underlying database.
		/// </summary>
		/// <param name="ignoreFailure">TRUE:  in case of any write failing, the method will not generate an error; FALSE:  will generate an Exception.</param>
		/// <param name="ignoreTimeStamp">TRUE:  if the write does not match the timestamp, the method will ignore this and write anyway; FALSE:  if the write does not match, the method will generate an error.</param>
		/// <returns>NOP (number of objects being processed).</returns>
		public override int Commit(bool ignoreFailure = true, bool ignoreTimeStamp = false)
		{
			string assignedClassname = ValvaRiaDatabase.AssemblyInfo[0] + ".CatalogDatabase";
			Logging.FunctionEntry(assignedClassname, "Commit");

			// The base class commits first. Its count is what this method returns only when the
			// context save below throws, because a successful save overwrites it.
			int metaDataChanges = base.Commit(ignoreFailure, ignoreTimeStamp);

			try
			{
				// A read-only instance returns 0 without saving. It leaves CurrentState unchanged
				// and skips DetectError, but the finally block still logs the exit.
				if (m_readOnly == false)
				{
					// ignoreTimeStamp is the only argument handed to SaveChanges. AcceptAllChanges
					// then marks every tracked entry Unchanged, so DirtyEntries reports 0 after a
					// successful commit.
					metaDataChanges = m_entity.SaveChanges(ignoreTimeStamp);
					m_entity.AcceptAllChanges();
					// The state carries the number SaveChanges reported; for example, 3 added plus
					// 2 modified entities give 5.
					CurrentState = new ObjectState(true, metaDataChanges);
				}
				else
				{
					return 0;
				}
			}
			catch (Exception e)
			{
				// A save that throws leaves the pending entries Added or Modified. A later Commit
				// tries them again, or Rollback discards them with the context.
				CurrentState = new ObjectState(e);
			}
			finally
			{
				Logging.FunctionExit(assignedClassname, "Commit");
			}

			// Runs after the finally block, so the exit log entry is written before any OnError
			// handler is called.
			DetectError("Commit", ignoreFailure, ignoreTimeStamp);
			return metaDataChanges;
		}

    /// <summary>
    /// Rolls back all changes until last commit.
    /// </summary>
    public override bool Rollback(string tracePoint = null)
    {
			string assignedClassname = ValvaRiaDatabase.AssemblyInfo[0] + ".CatalogDatabase";
			Logging.FunctionEntry(assignedClassname, "Rollback");

      // The base rollback runs first. Init with commit false then disposes the context without
      // saving and builds a new one on the same connector.
      base.Rollback(tracePoint);

      try
      {
        // Entities loaded before this point belong to the disposed context and are not tracked by
        // the new one. Business objects wrapping them no longer reach the fresh context's state.
        Init(m_connector, false);
        // Records 0 changes. Success here only means the context was rebuilt.
        CurrentState = new ObjectState(true, 0);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }
      finally
      {
				Logging.FunctionExit(assignedClassname, "Rollback");
      }

      DetectError("Rollback");
      // True when the new context was built. Error 4 or 9 thrown by Init is caught above and
      // returned as false after DetectError.
      return CurrentState.Executed;
    }

    /// <summary>
    /// Gets the current amount of remaning records in current database.
    /// </summary>
    public override int Count()
    {
      return m_entity.Count();
    }

		/// <summary>
		/// Clears the entire database's tables.
		/// </summary>
		public override int Clear()
		{
			return m_entity.Clear();
		}

		/// <summary>
		/// Copies the underlying database data to a target database using a SystemDatabase for language correct retrival of dedicated strings.
		/// </summary>
		/// <param name="dstConnector">Connector of the destination target.</param>
		/// <param name="systemDatabase">A SystemDatabase instance that correct language strings for destination.</param>
		/// <returns>A number of affected records at destination.</returns>
		public override int CopyTo(DataConnector dstConnector, SystemDatabase systemDatabase)
		{
			// Passes this class's resource name on to the shared copy overload.
			return this.CopyTo(dstConnector, systemDatabase, CatalogDatabase.META_RESOURCE_NAME);
		}

		/// <summary>
		/// Copies data of the source database to this database using a SystemDatabase for language correct retrival of dedicated strings.
		/// </summary>
		/// <param name="srcConnector">Connector of the destination target.</param>
		/// <param name="systemDatabase">A SystemDatabase instance that correct language strings for destination.</param>
		/// <returns>A number of affected records at destination.</returns>
		public override int CopyFrom(DataConnector srcConnector, SystemDatabase systemDatabase)
		{
			// Passes this class's resource name on to the shared copy overload, with this database
			// as the target.
			return this.CopyFrom(srcConnector, systemDatabase, CatalogDatabase.META_RESOURCE_NAME);
		}


    [System.ComponentModel.ReadOnly(true)]
    public override string Display
    {
      // base.Display fills {0}. The wording comes from the key TxtCatalogDatabaseOn under
      // CLASS_NAME, with the English text given here as the default.
      get { return Translation.Txt(CLASS_NAME, "TxtCatalogDatabaseOn", "CatalogDatabase on {0}", base.Display); }
    }

    public new System.Type GetType()
    {
      // Returns CatalogDatabase even for an instance of a derived class.
      return typeof(CatalogDatabase);
    }

    /// <summary>
    /// Gets the underlying database's technology type in use.
    /// </summary>
    public DatabaseType GetDatabaseType()
    {
      if (m_connector != null) return m_connector.GetDatabaseType();
      // With no connector, the enum's zero value is returned instead of throwing.
      return 0;
    }

    /// <summary>
    /// Gets the WCCAT database's version information.
    /// </summary>
    /// <returns>WCCAT database's version object.</returns>
    public CatVers Version()
    {
      try
      {
        // The first CATVERS row is taken as the database version. An empty result, or a null one
        // after a failed query, throws inside the try and comes back as error 2 with the original
        // as inner. Unlike the lookups, this method throws rather than returning null.
        return new CatVers(CATVERS()[0]);
      }
      catch (Exception e)
      {
        // The function name passed to the error is the translated text for "Version", not a method
        // name.
        throw GenerateError(Translation.Txt(CLASS_NAME, "TxtDatabaseVersion", "Version"), 2, e);
      }
    }

    /// <summary>
    /// Gets the WCCAT database's version current version in comparison to expected data version. A return
    /// value less then zero indicate that the current version is before the expected target data version,
    /// a a return value greater then zero indicate that the current version is behind the expected target data version.
    /// </summary>
    public override int VersionComparison()
    {
      System.Version currentVersion = new System.Version(Version().Version);
      // If the schema list has no WCCAT entry, FirstOrDefault yields null and the Version
      // constructor throws an exception that is not wrapped. A missing version row throws error 2
      // from Version() before this point.
      System.Version dbVersion = new System.Version(TORLATIX.ValvaRia.Data.ValvaRiaData.SCHEMAS.SCHEMAList.
        Where(r => r.VER_Type == META_RESOURCE_NAME).Select(r => r.VER_Version).FirstOrDefault());

      if (currentVersion > dbVersion) return 1;
      else if (currentVersion < dbVersion) return -1;
      return 0;
    }

		/// <summary>
		/// Gets the database's origin GUID.
		/// </summary>
		/// <returns>GUID of database's origin.</returns>
		public Guid? OriginGUID()
		{
			// Goes through Version(), so a database without a version row throws error 2. Null
			// comes back only when the row exists with an empty VER_GUID.
			return Version().Data.VER_GUID;
		}

    /// <summary>
    /// Gets the maximum possible lenght of an input value.
    /// </summary>
    public override int GetMaxLength(string entityName, string propertyName)
    {
      return Database.EntityFieldLength(m_entity, entityName, propertyName);
    }

    /// <summary>
    /// Performs a ReOrder of all entities whithin database and/or a list of entities whithin the given list.
    /// Note: Entities' type must be subtype of transportType in order to perform order.
    /// </summary>
    public void ReOrder<T>(IEnumerable<T> rowList, string orderProperty, Type transportType)
    {
			this.ReOrder<T>(rowList, orderProperty, transportType, this);
    }

    /// <summary>
    /// Counts all corresponding records in underlying database
    /// </summary>
    public int Entries()
    {
      // Counts entries tracked by the context, not rows in the database. Unchanged, Added and
      // Modified entries are included; Deleted ones are not.
      return m_entity.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Unchanged |
        System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified).Count();
    }

		/// <summary>
		/// Counts all dirty records in underlying database
		/// </summary>
		public int DirtyEntries()
		{
			// Added and Modified only. After a successful Commit this is 0, because
			// AcceptAllChanges resets every entry to Unchanged.
			return m_entity.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | 
				System.Data.Entity.EntityState.Modified).Count();
		}

    #endregion

    #region Entity functions (CATALOGS)

		/// <summary>
		/// Gets an array of catalog records using a parametrizable UI representation format. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Criteria for WHERE clause evaluation.</param>
		/// <param name="orderBy">Expression a record should be ordered by.</param>
		/// <param name="skip">Number of entities to skip.</param>
		/// <param name="take">Number of entities to take.</param>
		/// <returns>An array of catalog records.</returns>
		public CATALOG[] CATALOGS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      // Stays null when the query throws. The caller then receives null rather than an array, and
      // CurrentState holds the exception.
      CATALOG[] arr = null;
      try
      {
        arr = Catalog.CATALOGS(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      // DetectError runs after success too. It acts only when CurrentState.Executed is false, and
      // the arguments go along for the report.
      DetectError("CATALOGS()", criteria, orderBy, skip, take);
      return arr;
    }

		/// <summary>
		/// Gets a unique catalog's record using primary key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="pk">Primary key value of the catalog.</param>
		/// <returns>Single catalog record.</returns>
		public Catalog FindCatalogByPK(Guid pk)
    {
      Catalog obj = null;
      try
      {
        // The business object is built around whatever FindByPK returns, so a missing record does
        // not throw here. The object's own ObjectState tells whether a record was found, and it
        // becomes CurrentState.
        obj = new Catalog(Catalog.FindByPK(m_entity, pk));
        CurrentState = obj.ObjectState;
        // The callbacks let the returned object select, find, create and delete related objects
        // through this database.
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindCatalogByPK()", pk);
      return obj;
    }

		/// <summary>
		/// Gets a unique catalog's record using ordinal. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="ordinal">Ordinal value of the catalog.</param>
		/// <returns>Single catalog record.</returns>
		public Catalog FindCatalogByOrdinal(int ordinal)
    {
      Catalog obj = null;
      try
      {
        obj = new Catalog(Catalog.FindByOrdinal(m_entity, ordinal));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindCatVersByOrdinal()", ordinal);
      return obj;
    }

		/// <summary>
		/// Gets a unique catalog's record using baseType, custType, country, language and objType combination. 
		/// Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="baseType">Base type of the catalog.</param>
		/// <param name="custType">Custom type of the catalog.</param>
		/// <param name="country">Country the catalog has been defined for.</param>
		/// <param name="language">Language the catalog has been defined for.</param>
		/// <param name="objType">Object type of the catalog.</param>
		/// <returns>Single catalog record.</returns>
		public Catalog FindCatalogByCatalog(string baseType, string custType, string country, string language, 
			string objType)
    {
      Catalog obj = null;
      try
      {
        obj = new Catalog(Catalog.FindByCatalog(m_entity, baseType, custType, country, language, objType));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindCatalogByCatalog()", baseType, custType, country, language, objType);
      return obj;
    }

		/// <summary>
		/// Gets a unique catalog's record using key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="key">Catalog's primary key.</param>
		/// <returns>Single catalog record.</returns>
		public Catalog FindCatalogByKey(string key)
    {
      Catalog obj = null;
      try
      {
        obj = new Catalog(Catalog.FindByKey(m_entity, key));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindCatalogByKey()", key);
      return obj;
    }

		/// <summary>
		/// Creates a new instance of a concrete catalog.
		/// </summary>
		/// <param name="baseType"></param>
		/// <param name="custType"></param>
		/// <param name="country"></param>
		/// <param name="language"></param>
		/// <param name="objType"></param>
		/// <param name="description"></param>
		/// <param name="seekFirst"></param>
		/// <returns></returns>
		public Catalog NewCatalog(string baseType = "Unknown", string custType = "Unknown", 
			string country = "UKN", string language = "UKN", string objType = "UKN", string description = "New Catalog", 
			bool seekFirst = false)
    {
      Catalog obj = null;
      try
      {
        // With seekFirst, the five-part key is looked up first and a found record is returned in
        // place of a new one. description is not part of the key and is used only when a new
        // catalog is built.
        if (seekFirst == true) obj = new Catalog(Catalog.FindByCatalog(m_entity, baseType, custType, country, 
          language, objType));
        // DetectDeleted answers true for a valid record, or for a deleted one that an OnDeleted
        // handler restored. Any other outcome builds a new catalog, and so does a null obj when
        // seekFirst is false.
        if (DetectDeleted("NewCatalog()", obj) == false) obj = new Catalog(baseType, custType, country, language,
          objType, description);

				CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewCatalog()", baseType, custType, country, language, objType, description, seekFirst);
      return obj;
    }

		/// <summary>
		/// Casts a simple entity catalog object as concrete rich model catalog business object.
		/// </summary>
		/// <param name="obj">Input object of type CATALOG.</param>
		/// <returns></returns>
		public Catalog NewCatalog(CATALOG obj)
    {
      Catalog rich = null;
      try
      {
        // Wraps an entity that already exists. Cast and the NewCB callback both come through here,
        // so every wrapped catalog receives the callbacks.
        rich = new Catalog(obj);
        CurrentState = rich.ObjectState;
        InstallCallBacks(rich);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewCatalog()", obj);
      return rich;
    }

		/// <summary>
		/// Casts a simple entity catalog object as concrete rich model catalog business object.
		/// </summary>
		/// <param name="obj">Input object of type CATALOG.</param>
		/// <returns></returns>
		public Catalog Cast(CATALOG obj)
    {
      return NewCatalog(obj);
    }

    #endregion

    #region Entity functions (CLASSES)

		/// <summary>
		/// Gets an array of class records using a parametrizable UI representation format. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Criteria for WHERE clause evaluation.</param>
		/// <param name="orderBy">Expression a record should be ordered by.</param>
		/// <param name="skip">Number of entities to skip.</param>
		/// <param name="take">Number of entities to take.</param>
		/// <returns>An array of class records.</returns>
		public CLASS[] CLASSES(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      CLASS[] arr = null;
      try
      {
        arr = Class.CLASSES(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("CLASSES()", criteria, orderBy, skip, take);
      return arr;
    }

		/// <summary>
		/// Gets a unique class's record using primary key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="pk">Primary key value of the class.</param>
		/// <returns>Single class record.</returns>
		public Class FindClassByPK(Guid pk)
    {
      Class obj = null;
      try
      {
        obj = new Class(Class.FindByPK(m_entity, pk));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindClassByPK()", pk);
      return obj;
    }
    
		/// <summary>
		/// Gets a unique class's record using item through a catalog. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="catalog">Catalog of the class.</param>
		/// <param name="item">Primary key of the class.</param>
		/// <returns>Single class record.</returns>
	  public Class FindClassByCatalogAndItem(Catalog catalog, string item)
    {
      Class obj = null;
      try
      {
        // A null catalog throws on PrimaryKey inside the try. The result is then a failed
        // CurrentState and a null return instead of an exception.
        obj = new Class(Class.FindByCatalogAndItem(m_entity, catalog.PrimaryKey, item));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindClassByCatalogAndItem()", catalog, item);
      return obj;
    }

		/// <summary>
		/// Creates a new instance of a concrete class.
		/// </summary>
		/// <param name="item">Primary key of class.</param>
		/// <returns></returns>
		public Class NewClass(string item = "New Class")
    {
      Class obj = null;
      try
      {
        // No catalog is assigned here; the new class carries only its item.
        obj = new Class(item);

				CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewClass()", item);
      return obj;
    }
    
		/// <summary>
		/// Casts a simple entity class object as concrete rich model class business object.
		/// </summary>
		/// <param name="obj">Input object of type CLASS.</param>
		/// <returns></returns>
	  public Class NewClass(CLASS obj)
    {
      Class rich = null;
      try
      {
        rich = new Class(obj);
        CurrentState = rich.ObjectState;
        InstallCallBacks(rich);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewClass()", obj);
      return rich;
    }
    
		/// <summary>
		/// Creates a new instance of a concrete class.
		/// </summary>
		/// <param name="item">Primary key of class.</param>
		/// <param name="catalog">Catalog of class.</param>
		/// <param name="seekFirst">True to seek a unique record first, false to not perform seek.</param>
		/// <returns></returns>
		private Class NewClass(string item, Guid catalog, bool seekFirst)
    {
      Class obj = null;
      try
      {
        // catalog only narrows the seek. A class built on a miss receives just the item. This
        // overload is reached through the NewCB callback.
        if (seekFirst == true) obj = new Class(Class.FindByCatalogAndItem(m_entity, catalog, item));
        if (DetectDeleted("NewClass()", obj) == false) obj = new Class(item);

				CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewClass()", item, catalog, seekFirst);
      return obj;
    }

		/// <summary>
		/// Casts a simple entity class object as concrete rich model class business object.
		/// </summary>
		/// <param name="obj">Input object of type CLASS.</param>
		/// <returns></returns>
		public Class Cast(CLASS obj)
    {
      return NewClass(obj);
    }

    #endregion

    #region Entity functions (BASECODES)

		/// <summary>
		/// Gets an array of basecode records using a parametrizable UI representation format. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Criteria for WHERE clause evaluation.</param>
		/// <param name="orderBy">Expression a record should be ordered by.</param>
		/// <param name="skip">Number of entities to skip.</param>
		/// <param name="take">Number of entities to take.</param>
		/// <returns>An array of basecode records.</returns>
		public BASECODE[] BASECODES(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      BASECODE[] arr = null;
      try
      {
        arr = BaseCode.BASECODES(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("BASECODES()", criteria, orderBy, skip, take);
      return arr;
    }

		/// <summary>
		/// Gets a unique basecode's record using primary key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="pk">Primary key value of the basecode.</param>
		/// <returns>Single basecode record.</returns>
		public BaseCode FindBaseCodeByPK(Guid pk)
    {
      BaseCode obj = null;
      try
      {
        obj = new BaseCode(BaseCode.FindByPK(m_entity, pk));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindBaseCodeByPK()", pk);
      return obj;
    }

		/// <summary>
		/// Gets a unique basecode's record using item through a class. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="_class">Class of the basecode.</param>
		/// <param name="item">Primary key of the basecode.</param>
		/// <returns>Single basecode record.</returns>
		public BaseCode FindBaseCodeByClassAndItem(Class _class, string item)
    {
      BaseCode obj = null;
      try
      {
        // A null _class throws on PrimaryKey inside the try and ends as a failed CurrentState with
        // a null return.
        obj = new BaseCode(BaseCode.FindByClassAndItem(m_entity, _class.PrimaryKey, item));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindBaseCodeByClassAndItem()", _class, item);
      return obj;
    }

		/// <summary>
		/// Creates a new instance of a concrete basecode.
		/// </summary>
		/// <param name="item">Primary key of basecode.</param>
		/// <returns></returns>
		public BaseCode NewBaseCode(string item = "New Base Code")
    {
      BaseCode obj = null;
      try
      {
        // The new base code carries only its item; no class is assigned here.
        obj = new BaseCode(item);

				CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewBaseCode()", item);
      return obj;
    }

		/// <summary>
		/// Casts a simple entity basecode object as concrete rich model basecode business object.
		/// </summary>
		/// <param name="obj">Input object of type BASECODE.</param>
		/// <returns></returns>
	  public BaseCode NewBaseCode(BASECODE obj)
    {
      BaseCode rich = null;
      try
      {
        rich = new BaseCode(obj);
        CurrentState = rich.ObjectState;
        InstallCallBacks(rich);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewBaseCode()", obj);
      return rich;
    }

		/// <summary>
		/// Creates a new instance of a concrete basecode.
		/// </summary>
		/// <param name="item">Primary key of basecode.</param>
		/// <param name="_class">Class of the basecode.</param>
		/// <param name="seekFirst">True to seek a unique record first, false to not perform seek.</param>
		/// <returns></returns>
		private BaseCode NewBaseCode(string item, Guid _class, bool seekFirst)
    {
      BaseCode obj = null;
      try
      {
        // _class only narrows the seek. A base code built on a miss receives just the item.
        if (seekFirst == true) obj = new BaseCode(BaseCode.FindByClassAndItem(m_entity, _class, item));
        if (DetectDeleted("NewBaseCode()", obj) == false) obj = new BaseCode(item);

				CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewBaseCode()", item, _class, seekFirst);
      return obj;
    }

		/// <summary>
		/// Casts a simple entity basecode object as concrete rich model basecode business object.
		/// </summary>
		/// <param name="obj">Input object of type BASECODE.</param>
		/// <returns></returns>
		public BaseCode Cast(BASECODE obj)
    {
      return NewBaseCode(obj);
    }

    #endregion

    #region Entity functions (CHAREXTS)

		/// <summary>
		/// Gets an array of charExt records using a parametrizable UI representation format. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Criteria for WHERE clause evaluation.</param>
		/// <param name="orderBy">Expression a record should be ordered by.</param>
		/// <param name="skip">Number of entities to skip.</param>
		/// <param name="take">Number of entities to take.</param>
		/// <returns>An array of charExt records.</returns>
		public CHAREXT[] CHAREXTS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      CHAREXT[] arr = null;
      try
      {
        arr = CharExt.CHAREXTS(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("CHAREXTS()", criteria, orderBy, skip, take);
      return arr;
    }

		/// <summary>
		/// Gets a unique charExt's record using primary key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="pk">Primary key value of the charExt.</param>
		/// <returns>Single charExt record.</returns>
		public CharExt FindCharExtByPK(Guid pk)
    {
      CharExt obj = null;
      try
      {
        obj = new CharExt(CharExt.FindByPK(m_entity, pk));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindCharExtByPK()", pk);
      return obj;
    }
    
		/// <summary>
		/// Gets a unique charExt's record using item through a basecode. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="baseCode">BaseCode of the charExt.</param>
		/// <param name="item">Primary key of the charExt.</param>
		/// <returns>Single charExt record.</returns>
	  public CharExt FindCharExtByBaseCodeAndItem(BaseCode baseCode, string item)
    {
      CharExt obj = null;
      try
      {
        // A null baseCode throws on PrimaryKey inside the try and ends as a failed CurrentState
        // with a null return.
        obj = new CharExt(CharExt.FindByBaseCodeAndItem(m_entity, baseCode.PrimaryKey, item));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindCharExtByBaseCodeAndItem()", baseCode, item);
      return obj;
    }

		/// <summary>
		/// Gets a unique charExt's record using item through a charExt. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="charExt">CharExt of the basecode.</param>
		/// <param name="item">Primary key of the extended basecode.</param>
		/// <returns>Single charExt record.</returns>
	  public CharExt FindCharExtByCharExtAndItem(CharExt charExt, string item)
    {
      CharExt obj = null;
      try
      {
        // A null charExt throws on PrimaryKey inside the try and ends as a failed CurrentState
        // with a null return.
        obj = new CharExt(CharExt.FindByCharExtAndItem(m_entity, charExt.PrimaryKey, item));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindCharExtByCharExtAndItem()", charExt, item);
      return obj;
    }

		/// <summary>
		/// Finds a record using code and catalog with reverse search. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="code">Code to search for.</param>
		/// <param name="catalog">Catalog to search for.</param>
		/// <returns>TRUE if all records could be find, otherwise FALSE.</returns>
		public bool FindCharExtReverseByCodeAndCatalog(string code, Guid catalog, out Class _class, 
			out BaseCode baseCode, out CharExt extension1, out CharExt extension2)
    {
      // Looks a code up in reverse. It first tries the code as a characteristic extension within
      // the catalog, and only if that fails as a base code. It then follows the foreign keys up to
      // the class. Each out value is filled as far as the chain could be followed.
      Class clss = null;
      BaseCode bc = null;
      CharExt ce = null;

      bool fullFound = false;
      // All outs start null. Every path, including an exception part way up the chain, therefore
      // leaves the levels it did not reach as null, and the caller can test each one on its own.
      _class = null;
      baseCode = null;
      extension1 = null;
      extension2 = null;

      try
      {
        // The char ext search always runs first. The base code search below is reached only when
        // this one yields no valid record.
        ce = new CharExt(CharExt.FindReverseByCodeAndCatalog(m_entity, code, catalog));
        CurrentState = ce.ObjectState;

        if (CharExt.IsValid(ce) == true)
        {
          // A null CE_CharExt_REF marks a first-level extension that hangs directly off its base
          // code. The match itself becomes extension1 and extension2 stays null.
          if (ce.Data.CE_CharExt_REF == null)
          {
            extension1 = ce;
            InstallCallBacks(ce);
          }
          else
          {
            // A set reference marks a second-level extension, so its parent must be loaded to
            // reach the base code. This call replaces CurrentState with the outcome of the parent
            // lookup and runs DetectError on its own.
            CharExt ce_comp = FindCharExtByPK((Guid)ce.Data.CE_CharExt_REF);
            if (CharExt.IsValid(ce_comp) == true)
            {
              // The matched record goes to extension2 and its parent to extension1. Whenever two
              // levels are found, extension1 is the level that carries the base code link.
              extension2 = ce;
              InstallCallBacks(ce);

              extension1 = ce_comp;
              InstallCallBacks(ce_comp);
              // ce is switched to the parent so that the base code below is read from the
              // first-level record's CE_BaseCode_FK, not from the second-level match.
              ce = ce_comp;
            }
            else
            {
              // If the referenced parent cannot be loaded, the match is reported as extension1 and
              // its own CE_BaseCode_FK is used to climb further.
              extension1 = ce;
              InstallCallBacks(ce);
            }
          }

          // Every nested Find call sets CurrentState and runs DetectError itself. The state left
          // after this method is that of the last lookup made, not of the first search.
          bc = FindBaseCodeByPK(ce.Data.CE_BaseCode_FK);
          if (BaseCode.IsValid(bc) == true)
          {
            baseCode = bc;
            InstallCallBacks(bc);

            clss = FindClassByPK(bc.Data.BC_Class_FK);
            if (Class.IsValid(clss) == true)
            {
              _class = clss;
              InstallCallBacks(clss);
            }
          }
        }
        else
        {
          // No char ext matched, so both extension outs stay null on this path and fullFound can
          // only come out false.
          bc = new BaseCode(BaseCode.FindReverseByCodeAndCatalog(m_entity, code, catalog));
          CurrentState = bc.ObjectState;

          if (BaseCode.IsValid(bc) == true)
          {
            baseCode = bc;
            InstallCallBacks(bc);

            clss = FindClassByPK(bc.Data.BC_Class_FK);
            if (Class.IsValid(clss) == true)
            {
              _class = clss;
              InstallCallBacks(clss);
            }
          }
        }

        // fullFound is true only when all four levels resolved. That happens only when the code
        // matched a second-level extension whose parent exists. A first-level or base-code match
        // still fills the outs it reached but returns false.
        fullFound = Class.IsValid(_class) && BaseCode.IsValid(baseCode) && CharExt.IsValid(extension1) &&
          CharExt.IsValid(extension2);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindCharExtReverseByCodeAndCatalog()", code, catalog);
      return fullFound;
    }

		/// <summary>
		/// Creates a new instance of a concrete class.
		/// </summary>
		/// <param name="item">Primary key of class.</param>
		/// <returns></returns>
		public CharExt NewCharExt(string item = "New Char Ext")
    {
      CharExt obj = null;
      try
      {
        // The new char ext carries only its item; neither a base code nor a parent extension is
        // assigned here.
        obj = new CharExt(item);

				CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewCharExt()", item);
      return obj;
    }
    
		/// <summary>
		/// Casts a simple entity charExt object as concrete rich model charExt business object.
		/// </summary>
		/// <param name="obj">Input object of type CHAREXT.</param>
		/// <returns></returns>
	  public CharExt NewCharExt(CHAREXT obj)
    {
      CharExt rich = null;
      try
      {
        rich = new CharExt(obj);
        CurrentState = rich.ObjectState;
        InstallCallBacks(rich);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewCharExt()", obj);
      return rich;
    }
    
		/// <summary>
		/// Creates a new instance of a concrete charExt.
		/// </summary>
		/// <param name="level">1 for basecode level, 2 for charExt level.</param>
		/// <param name="item">Primary key of basecode.</param>
		/// <param name="baseCode">Base code of the basecode.</param>
		/// <param name="baseCODE">Base charExt of the basecode.</param>
		/// <param name="seekFirst">True to seek a unique record first, false to not perform seek.</param>
		/// <returns></returns>
		private CharExt NewCharExt(int level, string item, Guid bcOrCe, bool seekFirst)
    {
      CharExt obj = null;
      try
      {
        if (seekFirst == true)
        {
          // Level 1 seeks under a base code and level 2 under a parent char ext, both keyed by
          // bcOrCe. Any other level skips the seek, and a new object is built.
          if (level == 1) obj = new CharExt(CharExt.FindByBaseCodeAndItem(m_entity, bcOrCe, item));
          else if (level == 2) obj = new CharExt(CharExt.FindByCharExtAndItem(m_entity, bcOrCe, item));
        }
        if (DetectDeleted("NewCharExt()", obj) == false) obj = new CharExt(item);

				CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewCharExt()", level, item, bcOrCe, seekFirst);
      return obj;
    }

		/// <summary>
		/// Casts a simple entity charExt object as concrete rich model charExt business object.
		/// </summary>
		/// <param name="obj">Input object of type CHAREXT.</param>
		/// <returns></returns>
		public CharExt Cast(CHAREXT obj)
    {
      return NewCharExt(obj);
    }

    #endregion

    #region Entity functions (PARAMS)

		/// <summary>
		/// Gets an array of param records using a parametrizable UI representation format. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Criteria for WHERE clause evaluation.</param>
		/// <param name="orderBy">Expression a record should be ordered by.</param>
		/// <param name="skip">Number of entities to skip.</param>
		/// <param name="take">Number of entities to take.</param>
		/// <returns>An array of param records.</returns>
		public PARAM[] PARAMS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      PARAM[] arr = null;
      try
      {
        arr = Param.PARAMS(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("PARAMS()", criteria, orderBy, skip, take);
      return arr;
    }

		/// <summary>
		/// Gets a unique param's record using primary key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="pk">Primary key value of the param.</param>
		/// <returns>Single param record.</returns>
		public Param FindParamByPK(Guid pk)
    {
      Param obj = null;
      try
      {
        obj = new Param(Param.FindByPK(m_entity, pk));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindParamByPK()", pk);
      return obj;
    }
    
		/// <summary>
		/// Gets a unique param's record using item through a catalog. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="catalog">Catalog of the param.</param>
		/// <param name="item">Primary key of the param.</param>
		/// <returns>Single param record.</returns>
	  public Param FindParamByCatalogAndParam(Catalog catalog, string dataType, string placeholder, string caption)
    {
      Param obj = null;
      try
      {
        // Data type, placeholder and caption together with the catalog key identify the param. A
        // null catalog ends as a failed CurrentState.
        obj = new Param(Param.FindByCatalogAndParam(m_entity, catalog.PrimaryKey, dataType, placeholder, caption));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindParamByCatalogAndParam()", catalog, dataType, placeholder, caption);
      return obj;
    }

		/// <summary>
		/// Creates a new instance of a concrete param.
		/// </summary>
		/// <param name="dataType">Primary key of param.</param>
		/// <param name="placeHolder">Primary key of param.</param>
		/// <param name="caption">Primary key of param.</param>
		/// <returns></returns>
		public Param NewParam(string dataType = "UKN", string placeholder = "@UKN", string caption = "New Param")
    {
      Param obj = null;
      try
      {
        obj = new Param(dataType, placeholder, caption);

				CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewParam()", dataType, placeholder, caption);
      return obj;
    }
    
		/// <summary>
		/// Casts a simple entity param object as concrete rich model param business object.
		/// </summary>
		/// <param name="obj">Input object of type Param.</param>
		/// <returns></returns>
	  public Param NewParam(PARAM obj)
    {
      Param rich = null;
      try
      {
        rich = new Param(obj);
        CurrentState = rich.ObjectState;
        InstallCallBacks(rich);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewParam()", obj);
      return rich;
    }
    
		/// <summary>
		/// Creates a new instance of a concrete param.
		/// </summary>
		/// <param name="dataType">Primary key of param.</param>
		/// <param name="placeHolder">Primary key of param.</param>
		/// <param name="caption">Primary key of param.</param>
		/// <param name="catalog">Catalog of param.</param>
		/// <param name="seekFirst">True to seek a unique record first, false to not perform seek.</param>
		/// <returns></returns>
		private Param NewParam(string dataType, string placeholder, string caption, Guid catalog, bool seekFirst)
    {
      Param obj = null;
      try
      {
        // catalog only narrows the seek. A param built on a miss receives data type, placeholder
        // and caption.
        if (seekFirst == true) obj = new Param(Param.FindByCatalogAndParam(m_entity, catalog, dataType, 
          placeholder, caption));
        if (DetectDeleted("NewParam()", obj) == false) obj = new Param(dataType, placeholder, caption);

				CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewParam()", dataType, placeholder, caption, catalog, seekFirst);
      return obj;
    }

		/// <summary>
		/// Casts a simple entity param object as concrete rich model param business object.
		/// </summary>
		/// <param name="obj">Input object of type PARAM.</param>
		/// <returns></returns>
		public Param Cast(PARAM obj)
    {
      return NewParam(obj);
    }

    #endregion

    #region Entity functions (PARAMSXS)

		/// <summary>
		/// Gets an array of paramx records using a parametrizable UI representation format. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Criteria for WHERE clause evaluation.</param>
		/// <param name="orderBy">Expression a record should be ordered by.</param>
		/// <param name="skip">Number of entities to skip.</param>
		/// <param name="take">Number of entities to take.</param>
		/// <returns>An array of paramx records.</returns>
		public PARAMX[] PARAMXS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      PARAMX[] arr = null;
      try
      {
        arr = ParamX.PARAMXS(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("PARAMXS()", criteria, orderBy, skip, take);
      return arr;
    }

		/// <summary>
		/// Gets an array of basCode param records using a its base code reference as key. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Base code GUID to select for.</param>
		/// <returns>An array of param records.</returns>
		private PARAM[] ParametersByBaseCode(Guid baseCode)
    {
      PARAM[] arr = null;
      try
      {
        // Reached through SelectCB when a Param select passes typeof(BaseCode) first and the base
        // code key second.
        arr = BaseCode.Parameters(m_entity, baseCode);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("ParametersByBaseCode()", baseCode);
      return arr;
    }

		/// <summary>
		/// Gets an array of charext param records using a its char ext code reference as key. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">CharExt GUID to select for.</param>
		/// <returns>An array of param records.</returns>
		private PARAM[] ParametersByCharExt(Guid charExt)
    {
      PARAM[] arr = null;
      try
      {
        // Reached through SelectCB when a Param select passes typeof(CharExt) first and the char
        // ext key second.
        arr = CharExt.Parameters(m_entity, charExt);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("ParametersByCharExt()", charExt);
      return arr;
    }
    
		/// <summary>
		/// Gets a unique paramx's record using primary key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="pk">Primary key value of the paramx.</param>
		/// <returns>Single paramx record.</returns>
	  public ParamX FindParamXByPK(Guid pk)
    {
      ParamX obj = null;
      try
      {
        obj = new ParamX(ParamX.FindByPK(m_entity, pk));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindParamXByPK()", pk);
      return obj;
    }
    
		/// <summary>
		/// Gets a unique paramx's record using item through a base code. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="columnID">BaseCode of the paramx.</param>
		/// <param name="item">Primary key of the paramx.</param>
		/// <returns>Single paramx record.</returns>
		public ParamX FindParamXByBaseCodeAndParam(BaseCode baseCode, Param param)
    {
      ParamX obj = null;
      try
      {
        // Both baseCode and param are dereferenced for their keys. Either one null ends as a
        // failed CurrentState with a null return.
        obj = new ParamX(ParamX.FindByBaseCodeAndParam(m_entity, baseCode.PrimaryKey, param.PrimaryKey));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindParamXByBaseCodeAndParam()", baseCode, param);
      return obj;
    }

		/// <summary>
		/// Gets a unique paramx's record using item through a charExt. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="charExt">CharExt of the paramx.</param>
		/// <param name="item">Primary key of the paramx.</param>
		/// <returns>Single paramx record.</returns>
		public ParamX FindParamXByCharExtAndParam(CharExt charExt, Param param)
    {
      ParamX obj = null;
      try
      {
        obj = new ParamX(ParamX.FindByCharExtAndParam(m_entity, charExt.PrimaryKey, param.PrimaryKey));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindParamXByCharExtAndParam()", charExt, param);
      return obj;
    }
    
		/// <summary>
		/// Creates a new instance of a concrete paramx.
		/// </summary>
		/// <param name="columnID">Primary key of paramx.</param>
		/// <param name="caption">Primary key of paramx.</param>
		/// <returns></returns>
		public ParamX NewParamX(Guid param, string columnID = "New Column ID")
    {
      ParamX obj = null;
      try
      {
        // A new ParamX takes the param key and column ID. Its owning base code or char ext is not
        // set here.
        obj = new ParamX(param, columnID);
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewParamX()", param, columnID);
      return obj;
    }
    
		/// <summary>
		/// Casts a simple entity paramx object as concrete rich model paramx business object.
		/// </summary>
		/// <param name="obj">Input object of type PARAMX.</param>
		/// <returns></returns>
	  public ParamX NewParamX(PARAMX obj)
    {
      ParamX rich = null;
      try
      {
        rich = new ParamX(obj);
        CurrentState = rich.ObjectState;
        InstallCallBacks(rich);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewParamX()", obj);
      return rich;
    }
    
		/// <summary>
		/// Creates a new instance of a concrete paramx.
		/// </summary>
		/// <param name="columnID">ColumnID of param.</param>
		/// <param name="caption">Caption of param.</param>
		/// <param name="baseCode">Base code of the param.</param>
		/// <param name="param">Base param of the param.</param>
		/// <param name="seekFirst">True to seek a unique record first, false to not perform seek.</param>
		/// <returns></returns>
		private ParamX NewParamX1(Guid baseCode, Guid param, string columnID, bool seekFirst)
    {
      ParamX obj = null;
      try
      {
        // baseCode only narrows the seek. A ParamX built on a miss receives param and columnID.
        if (seekFirst == true) obj = new ParamX(ParamX.FindByBaseCodeAndParam(m_entity, baseCode, param));
        if (DetectDeleted("NewParamX()", obj) == false) obj = new ParamX(param, columnID);

        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewParamX()", baseCode, param, columnID, seekFirst);
      return obj;
    }

		/// <summary>
		/// Creates a new instance of a concrete paramx.
		/// </summary>
		/// <param name="columnID">ColumnID of param.</param>
		/// <param name="caption">Caption of param.</param>
		/// <param name="charExt">Char Ext of the param.</param>
		/// <param name="param">Base param of the param.</param>
		/// <param name="seekFirst">True to seek a unique record first, false to not perform seek.</param>
		/// <returns></returns>
		private ParamX NewParamX2(Guid charExt, Guid param, string columnID, bool seekFirst)
    {
      ParamX obj = null;
      try
      {
        if (seekFirst == true) obj = new ParamX(ParamX.FindByCharExtAndParam(m_entity, charExt, param));
        if (DetectDeleted("NewParamX()", obj) == false) obj = new ParamX(param, columnID);

        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewParamX()", charExt, param, columnID, seekFirst);
      return obj;
    }

		/// <summary>
		/// Casts a simple entity paramx object as concrete rich model paramx business object.
		/// </summary>
		/// <param name="obj">Input object of type PARAMX.</param>
		/// <returns></returns>
		public ParamX Cast(PARAMX obj)
    {
      return NewParamX(obj);
    }

    #endregion

    #region Entity functions (PROFILES)

		/// <summary>
		/// Gets an array of profile records using a parametrizable UI representation format. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Criteria for WHERE clause evaluation.</param>
		/// <param name="orderBy">Expression a record should be ordered by.</param>
		/// <param name="skip">Number of entities to skip.</param>
		/// <param name="take">Number of entities to take.</param>
		/// <returns>An array of profile records.</returns>
		public CATPRO[] PROFILES(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      CATPRO[] arr = null;
      try
      {
        arr = CatPro.PROFILES(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("PROFILES()", criteria, orderBy, skip, take);
      return arr;
    }

		/// <summary>
		/// Gets an array of profile records using a parametrizable UI representation format based on the first catalog found. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Criteria for WHERE clause evaluation.</param>
		/// <param name="orderBy">Expression a record should be ordered by.</param>
		/// <param name="skip">Number of entities to skip.</param>
		/// <param name="take">Number of entities to take.</param>
		/// <returns>An array of profile records.</returns>
		public CATPRO[] PROFILESCPXS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      CATPRO[] arr = null;
      CATALOG[] arrCatalog = null;
      try
      {
        // criteria filters catalogs, not profiles. Only the first matching catalog's profiles are
        // returned, with orderBy, skip and take applied to those profiles.
        arrCatalog = Catalog.CATALOGS(m_entity, criteria, "", 0, 0);
        // No matching catalog counts as success with 0 records, but the returned array is null,
        // not empty.
        if ((arrCatalog != null) && (arrCatalog.Length > 0))
        {
          // NewCatalog sets CurrentState as a side effect. The next line overwrites it with the
          // profile count.
          arr = NewCatalog(arrCatalog[0]).PROFILES("", orderBy, skip, take);
          CurrentState = new ObjectState(true, arr.Length);
        }
        else CurrentState = new ObjectState(true, 0);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("PROFILESCPXS()", criteria, orderBy, skip, take);
      return arr;
    }
    
		/// <summary>
		/// Gets a unique catpro's record using primary key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="pk">Primary key value of the catpro.</param>
		/// <returns>Single catpro record.</returns>
		public CatPro FindCatProByPK(Guid pk)
    {
      CatPro obj = null;
      try
      {
        obj = new CatPro(CatPro.FindByPK(m_entity, pk));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindCatProByPK()", pk);
      return obj;
    }
    
		/// <summary>
		/// Gets a unique catpro's record using format as primary key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="format">Primary key of the catpro.</param>
		/// <returns>Single catpro record.</returns>
		public CatPro FindCatProByFormat(string format)
    {
      CatPro obj = null;
      try
      {
        // Searches by format over all catalogs. FindCatProByCatalogAndFormat narrows the search to
        // one catalog.
        obj = new CatPro(CatPro.FindByFormat(m_entity, format));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindCatProByFormat()", format);
      return obj;
    }

		/// <summary>
		/// Gets a unique catpro's record using format and catalog. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="catalog">Catalog of the catpro.</param>
		/// <param name="format">Primary key of the catpro.</param>
		/// <returns>Single catpro record.</returns>
		public CatPro FindCatProByCatalogAndFormat(Catalog catalog, string format)
    {
      CatPro obj = null;
      try
      {
        // A null catalog throws on PrimaryKey inside the try and ends as a failed CurrentState
        // with a null return.
        obj = new CatPro(CatPro.FindByCatalogAndFormat(m_entity, catalog.PrimaryKey, format));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindCatProByCatalogAndFormat()", catalog, format);
      return obj;
    }

		/// <summary>
		/// Creates a new instance of a concrete catpro.
		/// </summary>
		/// <param name="format">Primary key of catpro.</param>
		/// <param name="seekFirst">True to seek for catpro before creating a new instance.</param>
		/// <returns></returns>
		public CatPro NewCatPro(string format = "New CatPro", bool seekFirst = false)
    {
      CatPro obj = null;
      try
      {
        // This public overload seeks by format alone, over every catalog. The private overload
        // below seeks within one catalog.
        if (seekFirst == true) obj = new CatPro(CatPro.FindByFormat(m_entity, format));
        if (DetectDeleted("NewCatPro()", obj) == false) obj = new CatPro(format);

        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewCatPro()", format, seekFirst);
      return obj;
    }
    
		/// <summary>
		/// Casts a simple entity profile object as concrete rich model profile business object.
		/// </summary>
		/// <param name="obj">Input object of type CATPRO.</param>
		/// <returns></returns>
	  public CatPro NewCatPro(CATPRO obj)
    {
      CatPro rich = null;
      try
      {
        rich = new CatPro(obj);
        CurrentState = rich.ObjectState;
        InstallCallBacks(rich);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewCatPro()", obj);
      return rich;
    }
    
		/// <summary>
		/// Creates a new instance of a concrete catpro.
		/// </summary>
		/// <param name="format">Primary key of catpro.</param>
		/// <param name="catalog">Catalog of catpro.</param>
		/// <param name="seekFirst">True to seek a unique record first, false to not perform seek.</param>
		/// <returns></returns>
		private CatPro NewCatPro(string format, Guid catalog, bool seekFirst)
    {
      CatPro obj = null;
      try
      {
        // catalog only narrows the seek. A profile built on a miss receives just the format.
        if (seekFirst == true) obj = new CatPro(CatPro.FindByCatalogAndFormat(m_entity, catalog, format));
        if (DetectDeleted("NetCatPro()", obj) == false) obj = new CatPro(format);

        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewCatPro()", format, catalog, seekFirst);
      return obj;
    }

		/// <summary>
		/// Casts a simple entity profile object as concrete rich model profile business object.
		/// </summary>
		/// <param name="obj">Input object of type CATPRO.</param>
		/// <returns></returns>
		public CatPro Cast(CATPRO obj)
    {
      return NewCatPro(obj);
    }

    #endregion

    #region Entity functions (CPXS)

		/// <summary>
		/// Gets an array of cpx records using a parametrizable UI representation format. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Criteria for WHERE clause evaluation.</param>
		/// <param name="orderBy">Expression a record should be ordered by.</param>
		/// <param name="skip">Number of entities to skip.</param>
		/// <param name="take">Number of entities to take.</param>
		/// <returns>An array of cpx records.</returns>
		public CPX[] CPXS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      CPX[] arr = null;
      try
      {
        arr = CpX.CPXS(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("CPXS()", criteria, orderBy, skip, take);
      return arr;
    }

		/// <summary>
		/// Gets a unique cpx's record using primary key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="pk">Primary key value of the cpx.</param>
		/// <returns>Single cpx record.</returns>
		public CpX FindCpXByPK(Guid pk)
    {
      CpX obj = null;
      try
      {
        obj = new CpX(CpX.FindByPK(m_entity, pk));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindCpXByPK()", pk);
      return obj;
    }
    
		/// <summary>
		/// Gets a unique cpx's record using cap id through a catalog. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="catalog">Catalog of the cpx.</param>
		/// <param name="catPro">Catpro of the cpx.</param>
		/// <returns>Single cpx record.</returns>
	  public CpX FindCpXByCatalogAndCatPro(Catalog catalog, CatPro catPro)
    {
      CpX obj = null;
      try
      {
        // Both catalog and catPro are dereferenced for their keys. Either one null ends as a
        // failed CurrentState with a null return.
        obj = new CpX(CpX.FindByCatalogAndCatPro(m_entity, catalog.PrimaryKey, catPro.PrimaryKey));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindCpXByCatalogAndCatPro()", catalog, catPro);
      return obj;
    }

		/// <summary>
		/// Creates a new instance of a concrete cp x.
		/// </summary>
		/// <param name="catalog">Primary key of cpx.</param>
		/// <param name="catPro">Primary key of cpx.</param>
		/// <param name="isStart">True to start fpor CA ID numbering for the given profile.</param>
		/// <param name="seekFirst">True to seek a unique record first, false to not perform seek.</param>
		/// <returns></returns>
		public CpX NewCpX(Guid catalog, Guid catPro, bool isStart = false, bool seekFirst = false)
    {
      CpX obj = null;
      try
      {
        // The catalog and profile keys form the seek key. isStart is applied only when a new CpX
        // is built, never to a found one.
        if (seekFirst == true) obj = new CpX(CpX.FindByCatalogAndCatPro(m_entity, catalog, catPro));
        if (DetectDeleted("NewCpX()", obj) == false) obj = new CpX(catalog, catPro, isStart);

        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewCpX()", catalog, catPro, isStart, seekFirst);
      return obj;
    }
    
		/// <summary>
		/// Casts a simple entity catalog object profile object as concrete rich model catalog profile object.
		/// </summary>
		/// <param name="obj">Input object of type CPX.</param>
		/// <returns></returns>
	  public CpX NewCpX(CPX obj)
    {
      CpX rich = null;
      try
      {
        rich = new CpX(obj);
        CurrentState = rich.ObjectState;
        InstallCallBacks(rich);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewCpX()", obj);
      return rich;
    }

		/// <summary>
		/// Casts a simple entity catalog object profile object as concrete rich model catalog profile object.
		/// </summary>
		/// <param name="obj">Input object of type CPX.</param>
		/// <returns></returns>
		public CpX Cast(CPX obj)
    {
      return NewCpX(obj);
    }

    #endregion

    #region Entity functions (COLUMNS)

		/// <summary>
		/// Gets an array of column records using a parametrizable UI representation format. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Criteria for WHERE clause evaluation.</param>
		/// <param name="orderBy">Expression a record should be ordered by.</param>
		/// <param name="skip">Number of entities to skip.</param>
		/// <param name="take">Number of entities to take.</param>
		/// <returns>An array of column records.</returns>
		public COL[] COLUMNS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      COL[] arr = null;
      try
      {
        arr = Column.COLUMNS(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("COLUMNS()", criteria, orderBy, skip, take);
      return arr;
    }

		/// <summary>
		/// Gets a unique column's record using primary key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="pk">Primary key value of the column.</param>
		/// <returns>Single column record.</returns>
		public Column FindColumnByPK(Guid pk)
    {
      Column obj = null;
      try
      {
        obj = new Column(Column.FindByPK(m_entity, pk));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindColumnByPK()", pk);
      return obj;
    }
    
		/// <summary>
		/// Gets a unique column's record using item through a catalog. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="catPro">CatPro of the column.</param>
		/// <param name="dAT">DAT of the column.</param>
		/// <param name="columnID">Primary key of the column.</param>
		/// <returns>Single column record.</returns>
	  public Column FindColumnByCatProAndDATAndColumnID(CatPro catPro, int dat, string columnID)
    {
      Column obj = null;
      try
      {
        // The profile key, dat and columnID together identify the column. A null catPro ends as a
        // failed CurrentState.
        obj = new Column(Column.FindByCatProAndDATAndColumnID(m_entity, catPro.PrimaryKey, dat, columnID));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindColumnByCatProAndDATAndColumnID()", catPro, dat, columnID);
      return obj;
    }

		/// <summary>
		/// Creates a new instance of a concrete column.
		/// </summary>
		/// <param name="dat">Primary key of column.</param>
		/// <param name="columnID">Primary key of column.</param>
		/// <param name="caption">Primary key of column.</param>
		/// <returns></returns>
		public Column NewColumn(int dat = 0, string columnID = "COL_ID_UNKNOWN", string caption = "New Column")
    {
      Column obj = null;
      try
      {
        obj = new Column(dat, columnID, caption);
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewColumn()", dat, columnID, caption);
      return obj;
    }
    
		/// <summary>
		/// Casts a simple entity column object as concrete rich model column business object.
		/// </summary>
		/// <param name="obj">Input object of type COL.</param>
		/// <returns></returns>
	  public Column NewColumn(COL obj)
    {
      Column rich = null;
      try
      {
        rich = new Column(obj);
        CurrentState = rich.ObjectState;
        InstallCallBacks(rich);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewColumn()", obj);
      return rich;
    }
    
		/// <summary>
		/// Creates a new instance of a concrete column.
		/// </summary>
		/// <param name="dat">Primary key of column.</param>
		/// <param name="columnID">Primary key of column.</param>
		/// <param name="caption">Primary key of column.</param>
		/// <param name="catpro">Catpro of column.</param>
		/// <param name="seekFirst">True to seek a unique record first, false to not perform seek.</param>
		/// <returns></returns>
		private Column NewColumn(int dat, string columnID, string caption, Guid catpro, bool seekFirst)
    {
      Column obj = null;
      try
      {
        // catpro only narrows the seek. A column built on a miss receives dat, columnID and
        // caption.
        if (seekFirst == true) obj = new Column(Column.FindByCatProAndDATAndColumnID(m_entity, catpro, 
          dat, columnID));
        if (DetectDeleted("NewColumn()", obj) == false) obj = new Column(dat, columnID, caption);

        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewColumn()", dat, columnID, caption, catpro, seekFirst);
      return obj;
    }

		/// <summary>
		/// Casts a simple entity column object as concrete rich model column business object.
		/// </summary>
		/// <param name="obj">Input object of type COL.</param>
		/// <returns></returns>
		public Column Cast(COL obj)
    {
      return NewColumn(obj);
    }

    #endregion

    #region Entity functions (LISTCLASSES)

		/// <summary>
		/// Gets an array of listclass records using a parametrizable UI representation format. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Criteria for WHERE clause evaluation.</param>
		/// <param name="orderBy">Expression a record should be ordered by.</param>
		/// <param name="skip">Number of entities to skip.</param>
		/// <param name="take">Number of entities to take.</param>
		/// <returns>An array of listclass records.</returns>
		public LC[] LISTCLASSES(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      LC[] arr = null;
      try
      {
        arr = ListClass.LISTCLASSES(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("LISTCLASSES()", criteria, orderBy, skip, take);
      return arr;
    }

		/// <summary>
		/// Gets a unique listclass's record using primary key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="pk">Primary key value of the listclass.</param>
		/// <returns>Single listclass record.</returns>
		public ListClass FindListClassByPK(Guid pk)
    {
      ListClass obj = null;
      try
      {
        obj = new ListClass(ListClass.FindByPK(m_entity, pk));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindListClassByPK()", pk);
      return obj;
    }
    
		/// <summary>
		/// Gets a unique listclass's record using class id through a catpro. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="catPro">CatPro of the listclass.</param>
		/// <param name="classID">Primary key of the listclass.</param>
		/// <returns>Single listclass record.</returns>
	  public ListClass FindListClassByCatProAndClassID(CatPro catPro, string classID)
    {
      ListClass obj = null;
      try
      {
        // The profile key and classID identify the list class. A null catPro ends as a failed
        // CurrentState.
        obj = new ListClass(ListClass.FindByCatProAndClassID(m_entity, catPro.PrimaryKey, classID));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindListClassByCatProAndClassID()", catPro, classID);
      return obj;
    }

		/// <summary>
		/// Creates a new instance of a concrete list class.
		/// </summary>
		/// <param name="classID">Primary key of listclass.</param>
		/// <param name="caption">Primary key of listclass.</param>
		/// <returns></returns>
		public ListClass NewListClass(string classID = "LC_ID_UNKNOWN", string caption = "New List Class")
    {
      ListClass obj = null;
      try
      {
        obj = new ListClass(classID, caption);
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewListClass()", classID, caption);
      return obj;
    }
    
		/// <summary>
		/// Casts a simple entity listclass object as concrete rich model listclass business object.
		/// </summary>
		/// <param name="obj">Input object of type LC.</param>
		/// <returns></returns>
	  public ListClass NewListClass(LC obj)
    {
      ListClass rich = null;
      try
      {
        rich = new ListClass(obj);
        CurrentState = rich.ObjectState;
        InstallCallBacks(rich);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewListClass()", obj);
      return rich;
    }
    
		/// <summary>
		/// Creates a new instance of a concrete listclass.
		/// </summary>
		/// <param name="classID">Primary key of listclass.</param>
		/// <param name="caption">Primary key of listclass.</param>
		/// <param name="catpro">CatPro of listclass.</param>
		/// <param name="seekFirst">True to seek a unique record first, false to not perform seek.</param>
		/// <returns></returns>
		private ListClass NewListClass(string classID, string caption, Guid catpro, bool seekFirst)
    {
      ListClass obj = null;
      try
      {
        // catpro only narrows the seek. A list class built on a miss receives classID and caption.
        if (seekFirst == true) obj = new ListClass(ListClass.FindByCatProAndClassID(m_entity, catpro, 
          classID));
        if (DetectDeleted("NewListClass()", obj) == false) obj = new ListClass(classID, caption);

        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewListClass()", classID, caption, catpro, seekFirst);
      return obj;
    }
    
		/// <summary>
		/// Casts a simple entity listclass object as concrete rich model listclass business object.
		/// </summary>
		/// <param name="obj">Input object of type LC.</param>
		/// <returns></returns>
		public ListClass Cast(LC obj)
    {
      return NewListClass(obj);
    }

    #endregion

    #region Entity functions (LISTITEMS)

		/// <summary>
		/// Gets an array of listitem records using a parametrizable UI representation format. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Criteria for WHERE clause evaluation.</param>
		/// <param name="orderBy">Expression a record should be ordered by.</param>
		/// <param name="skip">Number of entities to skip.</param>
		/// <param name="take">Number of entities to take.</param>
		/// <returns>An array of listitem records.</returns>
		public LIST[] LISTITEMS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      LIST[] arr = null;
      try
      {
        arr = ListItem.LISTITEMS(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("LISTITEMS()", criteria, orderBy, skip, take);
      return arr;
    }

		/// <summary>
		/// Gets a unique listitem's record using primary key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="pk">Primary key value of the listitem.</param>
		/// <returns>Single listitem record.</returns>
		public ListItem FindListItemByPK(Guid pk)
    {
      ListItem obj = null;
      try
      {
        obj = new ListItem(ListItem.FindByPK(m_entity, pk));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindListItemByPK()", pk);
      return obj;
    }
    
		/// <summary>
		/// Gets a unique listitem's record using item id through a class. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="listClass">listClass of the listitem.</param>
		/// <param name="itemID">itemID of the listitem.</param>
		/// <returns>Single listitem record.</returns>
	  public ListItem FindListItemByListClassAndItemID(ListClass listClass, string itemID)
    {
      ListItem obj = null;
      try
      {
        // The list class key and itemID identify the item. A null listClass ends as a failed
        // CurrentState.
        obj = new ListItem(ListItem.FindByListClassAndItemID(m_entity, listClass.PrimaryKey, itemID));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindListItemByClassAndItemID()", listClass, itemID);
      return obj;
    }

		/// <summary>
		/// Gets a unique listitem's record using item or caption through a class. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="listClass">listClass of the listitem.</param>
		/// <param name="item">Item of the listitem.</param>
		/// <param name="caption">Caption of the listitem.</param>
		/// <returns>Single listitem record.</returns>
		public ListItem FindListItemByClassAndItemAndOrCaption(ListClass listClass, string item, string caption)
    {
      ListItem obj = null;
      try
      {
        // Item and caption are both handed to the lookup. A null listClass ends as a failed
        // CurrentState.
        obj = new ListItem(ListItem.FindByListClassAndItemAndOrCaption(m_entity, listClass.PrimaryKey, 
          item, caption));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindListItemByClassAndItemAndOrCaption()", listClass, item, caption);
      return obj;
    }

		/// <summary>
		/// Creates a new instance of a concrete list item.
		/// </summary>
		/// <param name="item">Primary key of listitem.</param>
		/// <param name="caption">Primary key of listitem.</param>
		/// <returns></returns>
		public ListItem NewListItem(string item = null, string caption = "New List Item")
    {
      ListItem obj = null;
      try
      {
        // item defaults to null, so a list item built with the defaults carries only a caption.
        obj = new ListItem(item, caption);
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewListItem()", item, caption);
      return obj;
    }
    
		/// <summary>
		/// Casts a simple entity listitem object as concrete rich model listitem business object.
		/// </summary>
		/// <param name="obj">Input object of type LIST.</param>
		/// <returns></returns>
	  public ListItem NewListItem(LIST obj)
    {
      ListItem rich = null;
      try
      {
        rich = new ListItem(obj);
        CurrentState = rich.ObjectState;
        InstallCallBacks(rich);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewListItem()", obj);
      return rich;
    }
    
		/// <summary>
		/// Creates a new instance of a concrete listitem.
		/// </summary>
		/// <param name="itemID">Primary key of listitem.</param>
		/// <param name="caption">Primary key of listitem.</param>
		/// <param name="listClass">ListClass of listitem.</param>
		/// <param name="seekFirst">True to seek a unique record first, false to not perform seek.</param>
		/// <returns></returns>
		private ListItem NewListItem(string item, string caption, Guid listclass, bool seekFirst)
    {
      ListItem obj = null;
      try
      {
        // listclass only narrows the seek, which uses item and caption. An item built on a miss
        // keeps both as given.
        if (seekFirst == true) obj = new ListItem(ListItem.FindByListClassAndItemAndOrCaption(m_entity, 
          listclass, item, caption));
        if (DetectDeleted("NewListItem()", obj) == false) obj = new ListItem(item, caption);

        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewListItem()", item, caption, listclass, seekFirst);
      return obj;
    }

		/// <summary>
		/// Casts a simple entity listitem object as concrete rich model listitem business object.
		/// </summary>
		/// <param name="obj">Input object of type LIST.</param>
		/// <returns></returns>
		public ListItem Cast(LIST obj)
    {
      return NewListItem(obj);
    }

    #endregion

    #region Entity functions (CODETYPES)

		/// <summary>
		/// Gets an array of codetype records using a parametrizable UI representation format. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Criteria for WHERE clause evaluation.</param>
		/// <param name="orderBy">Expression a record should be ordered by.</param>
		/// <param name="skip">Number of entities to skip.</param>
		/// <param name="take">Number of entities to take.</param>
		/// <returns>An array of codetype records.</returns>
		public CT[] CODETYPES(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      CT[] arr = null;
      try
      {
        arr = CodeType.CODETYPES(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("CODETYPES()", criteria, orderBy, skip, take);
      return arr;
    }

		/// <summary>
		/// Gets a unique codetype's record using primary key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="pk">Primary key value of the codetype.</param>
		/// <returns>Single codetype record.</returns>
		public CodeType FindCodeTypeByPK(Guid pk)
    {
      CodeType obj = null;
      try
      {
        obj = new CodeType(CodeType.FindByPK(m_entity, pk));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindCodeTypeByPK()", pk);
      return obj;
    }
    
		/// <summary>
		/// Gets a unique codetype's record using typeflag through a catpro. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="catalog">Catalog of the codetype.</param>
		/// <param name="typeFlag">Primary key of the codetype.</param>
		/// <returns>Single codetype record.</returns>
	  public CodeType FindCodeTypeByCatalogAndTypeFlag(Guid catalog, long typeFlag)
    {
      CodeType obj = null;
      try
      {
        // Takes the catalog key as a Guid, so unlike the lookups taking a Catalog object nothing
        // is dereferenced before the query.
        obj = new CodeType(CodeType.FindByCatalogAndTypeFlag(m_entity, catalog, typeFlag));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindCodeTypeByCatalogAndTypeFlag()", catalog, typeFlag);
      return obj;
    }

		/// <summary>
		/// Creates a new instance of a concrete codetype.
		/// </summary>
		/// <param name="typeFlag">Primary key of codetype.</param>
		/// <param name="description">Primary key of codetype.</param>
		/// <returns></returns>
		public CodeType NewCodeType(long typeFlag = 0, string description = "New Code Type")
    {
      CodeType obj = null;
      try
      {
        // typeFlag is a long for code types, while param types use int.
        obj = new CodeType(typeFlag, description);
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewCodeType()", typeFlag, description);
      return obj;
    }
    
		/// <summary>
		/// Casts a simple entity codetype object as concrete rich model codetype business object.
		/// </summary>
		/// <param name="obj">Input object of type CT.</param>
		/// <returns></returns>
	  public CodeType NewCodeType(CT obj)
    {
      CodeType rich = null;
      try
      {
        rich = new CodeType(obj);
        CurrentState = rich.ObjectState;
        InstallCallBacks(rich);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewCodeType()", obj);
      return rich;
    }
    
		/// <summary>
		/// Creates a new instance of a concrete codetype.
		/// </summary>
		/// <param name="typeFlag">Primary key of codetype.</param>
		/// <param name="description">Primary key of codetype.</param>
		/// <param name="catpro">CatPro of codetype.</param>
		/// <param name="seekFirst">True to seek a unique record first, false to not perform seek.</param>
		/// <returns></returns>
		private CodeType NewCodeType(long typeFlag, string description, Guid catalog, bool seekFirst)
    {
      CodeType obj = null;
      try
      {
        // catalog only narrows the seek. A code type built on a miss receives typeFlag and
        // description.
        if (seekFirst == true) obj = new CodeType(CodeType.FindByCatalogAndTypeFlag(m_entity, catalog, typeFlag));
        if (DetectDeleted("NewCodeType()", obj) == false) obj = new CodeType(typeFlag, description);

        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewCodeType()", typeFlag, description, catalog, seekFirst);
      return obj;
    }

		/// <summary>
		/// Casts a simple entity codetype object as concrete rich model codetype business object.
		/// </summary>
		/// <param name="obj">Input object of type CT.</param>
		/// <returns></returns>
		public CodeType Cast(CT obj)
    {
      return NewCodeType(obj);
    }

    #endregion

    #region Entity functions (PARAMTYPES)

		/// <summary>
		/// Gets an array of paramType records using a parametrizable UI representation format. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Criteria for WHERE clause evaluation.</param>
		/// <param name="orderBy">Expression a record should be ordered by.</param>
		/// <param name="skip">Number of entities to skip.</param>
		/// <param name="take">Number of entities to take.</param>
		/// <returns>An array of paramType records.</returns>
		public PT[] PARAMTYPES(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      PT[] arr = null;
      try
      {
        arr = ParamType.PARAMTYPES(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("PARAMTYPES()", criteria, orderBy, skip, take);
      return arr;
    }

		/// <summary>
		/// Gets a unique paramType's record using primary key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="pk">Primary key value of the paramType.</param>
		/// <returns>Single paramType record.</returns>
		public ParamType FindParamTypeByPK(Guid pk)
    {
      ParamType obj = null;
      try
      {
        obj = new ParamType(ParamType.FindByPK(m_entity, pk));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindParamTypeByPK()", pk);
      return obj;
    }
    
		/// <summary>
		/// Gets a unique paramtype's record using typeflag through a catpro. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="catalog">Catalog of the paramtype.</param>
		/// <param name="typeFlag">Primary key of the paramtype.</param>
		/// <returns>Single paramtype record.</returns>
	  public ParamType FindParamTypeByCatalogAndTypeFlag(Guid catalog, int typeFlag)
    {
      ParamType obj = null;
      try
      {
        // typeFlag is an int here, unlike the long used for code types.
        obj = new ParamType(ParamType.FindByCatalogAndTypeFlag(m_entity, catalog, typeFlag));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindParamTypeByCatalogAndTypeFlag()", catalog, typeFlag);
      return obj;
    }

		/// <summary>
		/// Creates a new instance of a concrete paramtype.
		/// </summary>
		/// <param name="typeFlag">Primary key of paramtype.</param>
		/// <param name="description">Primary key of paramtype.</param>
		/// <returns></returns>
		public ParamType NewParamType(int typeFlag = 0, string description = "New Param Type")
    {
      ParamType obj = null;
      try
      {
        obj = new ParamType(typeFlag, description);
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewParamType()", typeFlag, description);
      return obj;
    }
    
		/// <summary>
		/// Casts a simple entity paramType object as concrete rich model paramType business object.
		/// </summary>
		/// <param name="obj">Input object of type PT.</param>
		/// <returns></returns>
	  public ParamType NewParamType(PT obj)
    {
      ParamType rich = null;
      try
      {
        rich = new ParamType(obj);
        CurrentState = rich.ObjectState;
        InstallCallBacks(rich);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewParamType()", obj);
      return rich;
    }
    
		/// <summary>
		/// Creates a new instance of a concrete paramtype.
		/// </summary>
		/// <param name="typeFlag">Primary key of paramtype.</param>
		/// <param name="description">Primary key of paramtype.</param>
		/// <param name="catpro">CatPro of paramtype.</param>
		/// <param name="seekFirst">True to seek a unique record first, false to not perform seek.</param>
		/// <returns></returns>
		private ParamType NewParamType(int typeFlag, string description, Guid catalog, bool seekFirst)
    {
      ParamType obj = null;
      try
      {
        // catalog only narrows the seek. A param type built on a miss receives typeFlag and
        // description.
        if (seekFirst == true) obj = new ParamType(ParamType.FindByCatalogAndTypeFlag(m_entity, catalog, typeFlag));
        if (DetectDeleted("NewParamType()", obj) == false) obj = new ParamType(typeFlag, description);

        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewParamType()", typeFlag, description, catalog, seekFirst);
      return obj;
    }

		/// <summary>
		/// Casts a simple entity paramType object as concrete rich model paramType business object.
		/// </summary>
		/// <param name="obj">Input object of type PT.</param>
		/// <returns></returns>
		public ParamType Cast(PT obj)
    {
      return NewParamType(obj);
    }

    #endregion

    #region Entity functions (DATAARRAYTYPES)

		/// <summary>
		/// Gets an array of dataArrayType records using a parametrizable UI representation format. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Criteria for WHERE clause evaluation.</param>
		/// <param name="orderBy">Expression a record should be ordered by.</param>
		/// <param name="skip">Number of entities to skip.</param>
		/// <param name="take">Number of entities to take.</param>
		/// <returns>An array of dataArrayType records.</returns>
		public DAT[] DATAARRAYTYPES(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      DAT[] arr = null;
      try
      {
        arr = DataArrayType.DATAARRAYTYPES(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("DATAARRAYTYPES()", criteria, orderBy, skip, take);
      return arr;
    }

		/// <summary>
		/// Gets a unique dataArrayType's record using primary key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="pk">Primary key value of the dataArrayType.</param>
		/// <returns>Single dataArrayType record.</returns>
		public DataArrayType FindDataArrayTypeByPK(Guid pk)
    {
      DataArrayType obj = null;
      try
      {
        obj = new DataArrayType(DataArrayType.FindByPK(m_entity, pk));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindDataArrayTypeByPK()", pk);
      return obj;
    }
    
		/// <summary>
		/// Gets a unique dataarraytype's record using type through a catpro. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="profile">CatPro of the dataarraytype.</param>
		/// <param name="type">Primary key of the dataarraytype.</param>
		/// <returns>Single dataarraytype record.</returns>
	  public DataArrayType FindDataArrayTypeByProfileAndType(Guid profile, int type)
    {
      DataArrayType obj = null;
      try
      {
        // The profile is passed as its key, so nothing is dereferenced before the query.
        obj = new DataArrayType(DataArrayType.FindByProfileAndType(m_entity, profile, type));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindDataArrayTypeByProfileAndType()", profile, type);
      return obj;
    }

		/// <summary>
		/// Creates a new instance of a concrete dataarraytype.
		/// </summary>
		/// <param name="type">Primary key of dataarraytype.</param>
		/// <param name="description">Primary key of dataarraytype.</param>
		/// <returns></returns>
		public DataArrayType NewDataArrayType(int type = 0, string description = "New Data Array Type")
    {
      DataArrayType obj = null;
      try
      {
        obj = new DataArrayType(type, description);
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewDataArrayType()", type, description);
      return obj;
    }
    
		/// <summary>
		/// Casts a simple entity dataArrayType object as concrete rich model dataArrayType business object.
		/// </summary>
		/// <param name="obj">Input object of type DAT.</param>
		/// <returns></returns>
	  public DataArrayType NewDataArrayType(DAT obj)
    {
      DataArrayType rich = null;
      try
      {
        rich = new DataArrayType(obj);
        CurrentState = rich.ObjectState;
        InstallCallBacks(rich);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewDataArrayType()", obj);
      return rich;
    }
    
		/// <summary>
		/// Creates a new instance of a concrete dataarraytype.
		/// </summary>
		/// <param name="type">Primary key of dataarraytype.</param>
		/// <param name="description">Primary key of dataarraytype.</param>
		/// <param name="profile">CatPro of dataarraytype.</param>
		/// <param name="seekFirst">True to seek a unique record first, false to not perform seek.</param>
		/// <returns></returns>
		private DataArrayType NewDataArrayType(int type, string description, Guid profile, bool seekFirst)
    {
      DataArrayType obj = null;
      try
      {
        // profile only narrows the seek. A data array type built on a miss receives type and
        // description.
        if (seekFirst == true) obj = new DataArrayType(DataArrayType.FindByProfileAndType(m_entity, profile, type));
        if (DetectDeleted("NewDataArrayType()", obj) == false) obj = new DataArrayType(type, description);

        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewDataArrayType()", type, description, profile, seekFirst);
      return obj;
    }

		/// <summary>
		/// Casts a simple entity dataArrayType object as concrete rich model dataArrayType business object.
		/// </summary>
		/// <param name="obj">Input object of type DAT.</param>
		/// <returns></returns>
		public DataArrayType Cast(DAT obj)
    {
      return NewDataArrayType(obj);
    }

    #endregion

    #region Entity functions (COLUMNTYPES)

		/// <summary>
		/// Gets an array of columnType records using a parametrizable UI representation format. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Criteria for WHERE clause evaluation.</param>
		/// <param name="orderBy">Expression a record should be ordered by.</param>
		/// <param name="skip">Number of entities to skip.</param>
		/// <param name="take">Number of entities to take.</param>
		/// <returns>An array of columnType records.</returns>
		public COLT[] COLUMNTYPES(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      COLT[] arr = null;
      try
      {
        arr = ColumnType.COLUMNTYPES(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("COLUMNTYPES()", criteria, orderBy, skip, take);
      return arr;
    }

		/// <summary>
		/// Gets a unique columnType's record using primary key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="pk">Primary key value of the columnType.</param>
		/// <returns>Single columnType record.</returns>
		public ColumnType FindColumnTypeByPK(Guid pk)
    {
      ColumnType obj = null;
      try
      {
        obj = new ColumnType(ColumnType.FindByPK(m_entity, pk));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindColumnTypeByPK()", pk);
      return obj;
    }
    
		/// <summary>
		/// Gets a unique columntype's record using type through a catpro. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="profile">Catpro of the columntype.</param>
		/// <param name="type">Primary key of the columntype.</param>
		/// <returns>Single columntype record.</returns>
	  public ColumnType FindColumnTypeByProfileAndType(Guid profile, int type)
    {
      ColumnType obj = null;
      try
      {
        // The profile is passed as its key, so nothing is dereferenced before the query.
        obj = new ColumnType(ColumnType.FindByProfileAndType(m_entity, profile, type));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindColumnTypeByProfileAndType()", profile, type);
      return obj;
    }

		/// <summary>
		/// Creates a new instance of a concrete columntype.
		/// </summary>
		/// <param name="type">Primary key of columntype.</param>
		/// <param name="description">Primary key of columntype.</param>
		/// <returns></returns>
		public ColumnType NewColumnType(int type = 0, string description = "New Column Type")
    {
      ColumnType obj = null;
      try
      {
        obj = new ColumnType(type, description);
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewColumnType()", type, description);
      return obj;
    }
    
		/// <summary>
		/// Casts a simple entity columnType object as concrete rich model columnType business object.
		/// </summary>
		/// <param name="obj">Input object of type COLT.</param>
		/// <returns></returns>
	  public ColumnType NewColumnType(COLT obj)
    {
      ColumnType rich = null;
      try
      {
        rich = new ColumnType(obj);
        CurrentState = rich.ObjectState;
        InstallCallBacks(rich);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewColumnType()", obj);
      return rich;
    }
    
		/// <summary>
		/// Creates a new instance of a concrete columntype.
		/// </summary>
		/// <param name="type">Primary key of columntype.</param>
		/// <param name="description">Primary key of columntype.</param>
		/// <param name="catpro">CatPro of columntype.</param>
		/// <param name="seekFirst">True to seek a unique record first, false to not perform seek.</param>
		/// <returns></returns>
		private ColumnType NewColumnType(int type, string description, Guid profile, bool seekFirst)
    {
      ColumnType obj = null;
      try
      {
        // profile only narrows the seek. A column type built on a miss receives type and
        // description.
        if (seekFirst == true) obj = new ColumnType(ColumnType.FindByProfileAndType(m_entity, profile, type));
        if (DetectDeleted("NewColumnType()", obj) == false) obj = new ColumnType(type, description);

        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewColumnType()", type, description, profile, seekFirst);
      return obj;
    }

		/// <summary>
		/// Casts a simple entity columnType object as concrete rich model columnType business object.
		/// </summary>
		/// <param name="obj">Input object of type COLT.</param>
		/// <returns></returns>
		public ColumnType Cast(COLT obj)
    {
      return NewColumnType(obj);
    }

    #endregion

    #region Entity functions (CLXS)

		/// <summary>
		/// Gets an array of clx records using a parametrizable UI representation format. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Criteria for WHERE clause evaluation.</param>
		/// <param name="orderBy">Expression a record should be ordered by.</param>
		/// <param name="skip">Number of entities to skip.</param>
		/// <param name="take">Number of entities to take.</param>
		/// <returns>An array of clx records.</returns>
		public CLX[] CLXS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      CLX[] arr = null;
      try
      {
        arr = ClX.CLXS(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("CLXS()", criteria, orderBy, skip, take);
      return arr;
    }

		/// <summary>
		/// Gets a unique clx's record using primary key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="pk">Primary key value of the clx.</param>
		/// <returns>Single clx record.</returns>
		public ClX FindClXByPK(Guid pk)
    {
      ClX obj = null;
      try
      {
        obj = new ClX(ClX.FindByPK(m_entity, pk));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindClXByPK()", pk);
      return obj;
    }
    
		/// <summary>
		/// Gets a unique clx's record using column through a list. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="column">Column of the clx.</param>
		/// <param name="list">List of the clx.</param>
		/// <returns>Single clx record.</returns>
	  public ClX FindClXByColumnAndList(Guid column, Guid list)
    {
      ClX obj = null;
      try
      {
        // The column and list keys together identify the link.
        obj = new ClX(ClX.FindByColumnAndList(m_entity, column, list));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindClXByColumnAndList()", column, list);
      return obj;
    }

		/// <summary>
		/// Creates a new instance of a concrete class x.
		/// </summary>
		/// <param name="column">Primary key of classx.</param>
		/// <param name="list">Primary key of classx.</param>
		/// <param name="include">Column or list to be included.</param>
		/// <param name="seekFirst">True to seek a unique record first, false to not perform seek.</param>
		/// <returns></returns>
		public ClX NewClX(Guid column, Guid list, bool include = false, bool seekFirst = false)
    {
      ClX obj = null;
      try
      {
        // include is applied only to a newly built link, never to one found by the seek.
        if (seekFirst == true) obj = new ClX(ClX.FindByColumnAndList(m_entity, column, list));
        if (DetectDeleted("NewClX()", obj) == false) obj = new ClX(column, list, include);

        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewClX()", column, list, include, seekFirst);
      return obj;
    }
    
		/// <summary>
		/// Casts a simple entity catalog object clx as concrete rich model catalog clx object.
		/// </summary>
		/// <param name="obj">Input object of type CLX.</param>
		/// <returns></returns>
	  public ClX NewClX(CLX obj)
    {
      ClX rich = null;
      try
      {
        rich = new ClX(obj);
        CurrentState = rich.ObjectState;
        InstallCallBacks(rich);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewClX()", obj);
      return rich;
    }

		/// <summary>
		/// Casts a simple entity catalog object clx as concrete rich model catalog clx object.
		/// </summary>
		/// <param name="obj">Input object of type CLX.</param>
		/// <returns></returns>
		public ClX Cast(CLX obj)
    {
      return NewClX(obj);
    }

    #endregion

    #region Entity functions (RATOVRS)

		/// <summary>
		/// Gets an array of ratovr records using a parametrizable UI representation format. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Criteria for WHERE clause evaluation.</param>
		/// <param name="orderBy">Expression a record should be ordered by.</param>
		/// <param name="skip">Number of entities to skip.</param>
		/// <param name="take">Number of entities to take.</param>
		/// <returns>An array of ratovr records.</returns>
		public RATOVR[] RATOVRS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      RATOVR[] arr = null;
      try
      {
        arr = RatingOverall.RATOVRS(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("RATOVRS()", criteria, orderBy, skip, take);
      return arr;
    }

		/// <summary>
		/// Gets a unique ratovr's record using primary key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="pk">Primary key value of the ratovr.</param>
		/// <returns>Single ratovr record.</returns>
		public RatingOverall FindRatingOverallByPK(Guid pk)
    {
      RatingOverall obj = null;
      try
      {
        obj = new RatingOverall(RatingOverall.FindByPK(m_entity, pk));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindRatingOverallByPK()", pk);
      return obj;
    }

		/// <summary>
		/// Gets a unique ratovr's record using item through a class. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="targetID">Target ID of the ratovr.</param>
		/// <param name="formula">Primary key of the ratovr.</param>
		/// <returns>Single ratovr record.</returns>
	  public RatingOverall FindRatingOverallByTargetIDAndFormula(string targetID, string formula)
    {
      RatingOverall obj = null;
      try
      {
        // No catalog or profile key takes part; targetID and formula alone identify the record.
        obj = new RatingOverall(RatingOverall.FindByTargetIDAndFormula(m_entity, targetID, formula));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindRatingOverallByTargetIDAndFormula()", targetID, formula);
      return obj;
    }

		/// <summary>
		/// Creates a new instance of a concrete list class.
		/// </summary>
		/// <param name="targetID">Primary key of ratovr.</param>
		/// <param name="formula">Primary key of ratovr.</param>
		/// <param name="seekFirst">True to seek a unique record first, false to not perform seek.</param>
		/// <returns></returns>
		public RatingOverall NewRatingOverall(string targetID = "New Target ID", string formula = "New Formula", 
			bool seekFirst = false)
    {
      RatingOverall obj = null;
      try
      {
        // The seek and the new object use the same two values, so a miss builds a record with
        // exactly that key.
        if (seekFirst == true) obj = new RatingOverall(RatingOverall.FindByTargetIDAndFormula(m_entity, 
          targetID, formula));
        if (DetectDeleted("NewRatingOverall()", obj) == false) obj = new RatingOverall(targetID, formula);

        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewRatingOverall()", targetID, formula, seekFirst);
      return obj;
    }

		/// <summary>
		/// Casts a simple entity ratovr object as concrete rich model ratovr business object.
		/// </summary>
		/// <param name="obj">Input object of type RATOVR.</param>
		/// <returns></returns>
		public RatingOverall NewRatingOverall(RATOVR obj)
    {
      RatingOverall rich = null;
      try
      {
        rich = new RatingOverall(obj);
        CurrentState = rich.ObjectState;
        InstallCallBacks(rich);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewRatingOverall()", obj);
      return rich;
    }

		/// <summary>
		/// Casts a simple entity ratovr object as concrete rich model ratovr business object.
		/// </summary>
		/// <param name="obj">Input object of type RATOVR.</param>
		/// <returns></returns>
		public RatingOverall Cast(RATOVR obj)
    {
      return NewRatingOverall(obj);
    }

    #endregion

    #region Entity functions (RATOBJS)

		/// <summary>
		/// Gets an array of ratobj records using a parametrizable UI representation format. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Criteria for WHERE clause evaluation.</param>
		/// <param name="orderBy">Expression a record should be ordered by.</param>
		/// <param name="skip">Number of entities to skip.</param>
		/// <param name="take">Number of entities to take.</param>
		/// <returns>An array of ratobj records.</returns>
		public RATOBJ[] RATOBJS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      RATOBJ[] arr = null;
      try
      {
        arr = RatingObject.RATOBJS(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("RATOBJS()", criteria, orderBy, skip, take);
      return arr;
    }

		/// <summary>
		/// Gets a unique ratobj's record using primary key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="pk">Primary key value of the ratobj.</param>
		/// <returns>Single ratobj record.</returns>
		public RatingObject FindRatingObjectByPK(Guid pk)
    {
      RatingObject obj = null;
      try
      {
        obj = new RatingObject(RatingObject.FindByPK(m_entity, pk));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindRatingObjectByPK()", pk);
      return obj;
    }

		/// <summary>
		/// Gets a unique ratobj's record using item through a class. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="targetID">Target ID of the ratobj.</param>
		/// <param name="formula">Primary key of the ratobj.</param>
		/// <returns>Single ratobj record.</returns>
	  public RatingObject FindRatingObjectByTargetIDAndFormula(string targetID, string formula)
    {
      RatingObject obj = null;
      try
      {
        // No catalog or profile key takes part; targetID and formula alone identify the record.
        obj = new RatingObject(RatingObject.FindByTargetIDAndFormula(m_entity, targetID, formula));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindRatingObjectByTargetIDAndFormula()", targetID, formula);
      return obj;
    }

		/// <summary>
		/// Creates a new instance of a concrete list class.
		/// </summary>
		/// <param name="targetID">Primary key of ratobj.</param>
		/// <param name="formula">Primary key of ratobj.</param>
		/// <param name="seekFirst">True to seek a unique record first, false to not perform seek.</param>
		/// <returns></returns>
		public RatingObject NewRatingObject(string targetID = "New Target ID", string formula = "New Formula", 
			bool seekFirst = false)
    {
      RatingObject obj = null;
      try
      {
        // The seek and the new object use the same two values, so a miss builds a record with
        // exactly that key.
        if (seekFirst == true) obj = new RatingObject(RatingObject.FindByTargetIDAndFormula(m_entity, 
          targetID, formula));
        if (DetectDeleted("NewRatingObject()", obj) == false) obj = new RatingObject(targetID, formula);

        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewRatingObject()", targetID, formula, seekFirst);
      return obj;
    }

		/// <summary>
		/// Casts a simple entity ratobj object as concrete rich model ratobj business object.
		/// </summary>
		/// <param name="obj">Input object of type RATOBJ.</param>
		/// <returns></returns>
		public RatingObject NewRatingObject(RATOBJ obj)
    {
      RatingObject rich = null;
      try
      {
        rich = new RatingObject(obj);
        CurrentState = rich.ObjectState;
        InstallCallBacks(rich);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewRatingObject()", obj);
      return rich;
    }

		/// <summary>
		/// Casts a simple entity ratobj object as concrete rich model ratobj business object.
		/// </summary>
		/// <param name="obj">Input object of type RATOBJ.</param>
		/// <returns></returns>
		public RatingObject Cast(RATOBJ obj)
    {
      return NewRatingObject(obj);
    }

    #endregion

    #region Entity functions (RATINGS)

		/// <summary>
		/// Gets an array of rating records using a parametrizable UI representation format. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Criteria for WHERE clause evaluation.</param>
		/// <param name="orderBy">Expression a record should be ordered by.</param>
		/// <param name="skip">Number of entities to skip.</param>
		/// <param name="take">Number of entities to take.</param>
		/// <returns>An array of rating records.</returns>
		public RATING[] RATINGS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      RATING[] arr = null;
      try
      {
        arr = Rating.RATINGS(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("RATINGS()", criteria, orderBy, skip, take);
      return arr;
    }

		/// <summary>
		/// Gets a unique rating's record using primary key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="pk">Primary key value of the rating.</param>
		/// <returns>Single rating record.</returns>
		public Rating FindRatingByPK(Guid pk)
    {
      Rating obj = null;
      try
      {
        obj = new Rating(Rating.FindByPK(m_entity, pk));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindRatingByPK()", pk);
      return obj;
    }

		/// <summary>
		/// Gets a unique rating's record using item through a class. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="codeClass">Code class of the rating.</param>
		/// <param name="codeMask">Primary key of the rating.</param>
		/// <returns>Single rating record.</returns>
	  public Rating FindRatingByCodeClassAndCodeMask(string codeClass, string codeMask)
    {
      Rating obj = null;
      try
      {
        // codeClass and codeMask alone identify the rating.
        obj = new Rating(Rating.FindByCodeClassAndCodeMask(m_entity, codeClass, codeMask));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindRatingByCodeClassAndCodeMask()", codeClass, codeMask);
      return obj;
    }

		/// <summary>
		/// Creates a new instance of a concrete list class.
		/// </summary>
		/// <param name="codeClass">Primary key of rating.</param>
		/// <param name="codeMask">Primary key of rating.</param>
		/// <param name="seekFirst">True to seek a unique record first, false to not perform seek.</param>
		/// <returns></returns>
		public Rating NewRating(string codeClass, string codeMask, bool seekFirst = false)
    {
      Rating obj = null;
      try
      {
        // codeClass and codeMask have no defaults, so every caller must name both.
        if (seekFirst == true) obj = new Rating(Rating.FindByCodeClassAndCodeMask(m_entity, 
          codeClass, codeMask));
        if (DetectDeleted("NewRating()", obj) == false) obj = new Rating(codeClass, codeMask);

        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewRating()", codeClass, codeMask, seekFirst);
      return obj;
    }

		/// <summary>
		/// Casts a simple entity rating object as concrete rich model rating business object.
		/// </summary>
		/// <param name="obj">Input object of type RATING.</param>
		/// <returns></returns>
		public Rating NewRating(RATING obj)
    {
      Rating rich = null;
      try
      {
        rich = new Rating(obj);
        CurrentState = rich.ObjectState;
        InstallCallBacks(rich);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewRating()", obj);
      return rich;
    }

		/// <summary>
		/// Casts a simple entity rating object as concrete rich model rating business object.
		/// </summary>
		/// <param name="obj">Input object of type RATING.</param>
		/// <returns></returns>
		public Rating Cast(RATING obj)
    {
      return NewRating(obj);
    }

    #endregion

    #region Entity functions (RATPARAMS)

		/// <summary>
		/// Gets an array of ratparam records using a parametrizable UI representation format. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Criteria for WHERE clause evaluation.</param>
		/// <param name="orderBy">Expression a record should be ordered by.</param>
		/// <param name="skip">Number of entities to skip.</param>
		/// <param name="take">Number of entities to take.</param>
		/// <returns>An array of ratparam records.</returns>
		public RATPARAM[] RATPARAMS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      RATPARAM[] arr = null;
      try
      {
        arr = RatingParam.RATPARAMS(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("RATPARAMS()", criteria, orderBy, skip, take);
      return arr;
    }

		/// <summary>
		/// Gets a unique ratparam's record using primary key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="pk">Primary key value of the ratparam.</param>
		/// <returns>Single ratparam record.</returns>
		public RatingParam FindRatingParamByPK(Guid pk)
    {
      RatingParam obj = null;
      try
      {
        obj = new RatingParam(RatingParam.FindByPK(m_entity, pk));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindRatingParamByPK()", pk);
      return obj;
    }

		/// <summary>
		/// Gets a unique ratovr's record using item. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="key">Key of the ratparam.</param>
		/// <param name="formula">Primary key of the ratparam.</param>
		/// <returns>Single ratovr record.</returns>
	  public RatingParam FindRatingParamByKeyAndOrFormula(string key, string formula)
    {
      RatingParam obj = null;
      try
      {
        // key and formula are both handed to the lookup; no catalog key takes part.
        obj = new RatingParam(RatingParam.FindByKeyAndOrFormula(m_entity, key, formula));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindRatingParamByKeyAndOrFormula()", key, formula);
      return obj;
    }

		/// <summary>
		/// Creates a new instance of a concrete list class.
		/// </summary>
		/// <param name="key">Primary key of ratparam.</param>
		/// <param name="formula">Primary key of ratparam.</param>
		/// <param name="seekFirst">True to seek a unique record first, false to not perform seek.</param>
		/// <returns></returns>
		public RatingParam NewRatingParam(string key = "New Param Key", string formula = "New Formula", 
			bool seekFirst = false)
    {
      RatingParam obj = null;
      try
      {
        // The seek and the new object use the same key and formula.
        if (seekFirst == true) obj = new RatingParam(RatingParam.FindByKeyAndOrFormula(m_entity, key, formula));
        if (DetectDeleted("NewRatingParam()", obj) == false) obj = new RatingParam(key, formula);

        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewRatingParam()", key, formula, seekFirst);
      return obj;
    }

		/// <summary>
		/// Casts a simple entity ratovr object as concrete rich model ratovr business object.
		/// </summary>
		/// <param name="obj">Input object of type RATOVR.</param>
		/// <returns></returns>
		public RatingParam NewRatingParam(RATPARAM obj)
    {
      RatingParam rich = null;
      try
      {
        rich = new RatingParam(obj);
        CurrentState = rich.ObjectState;
        InstallCallBacks(rich);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewRatingParam()", obj);
      return rich;
    }

		/// <summary>
		/// Casts a simple entity ratovr object as concrete rich model ratovr business object.
		/// </summary>
		/// <param name="obj">Input object of type RATOVR.</param>
		/// <returns></returns>
		public RatingParam Cast(RATPARAM obj)
    {
      return NewRatingParam(obj);
    }

    #endregion

    #region Entity functions (CatalogLogs)

		/// <summary>
		/// Gets an array of catalogLog records using a parametrizable UI representation format. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Criteria for WHERE clause evaluation.</param>
		/// <param name="orderBy">Expression a record should be ordered by.</param>
		/// <param name="skip">Number of entities to skip.</param>
		/// <param name="take">Number of entities to take.</param>
		/// <returns>An array of catalogLog records.</returns>
		public CATLOG[] CATLOGS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      CATLOG[] arr = null;
      try
      {
        arr = CatLog.CATLOGS(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("CATLOGS()", criteria, orderBy, skip, take);
      return arr;
    }
    
		/// <summary>
		/// Gets a unique catalogLog's record using primary key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="pk">Primary key value of the catalogLog.</param>
		/// <returns>Single catalogLog record.</returns>
		public CatLog FindCatalogLogByPK(Guid pk)
    {
      CatLog obj = null;
      try
      {
        obj = new CatLog(CatLog.FindByPK(m_entity, pk));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindCatalogLogByPK()", pk);
      return obj;
    }

		/// <summary>
		/// Casts a simple entity catalog undo log object as concrete rich model catalog undo log business object.
		/// </summary>
		/// <param name="obj">Input object of type CatalogLog.</param>
		/// <returns></returns>
		public CatLog NewCatalogLog(CATLOG obj)
    {
      CatLog rich = null;
      try
      {
        rich = new CatLog(obj);
        CurrentState = rich.ObjectState;
        InstallCallBacks(rich);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewCatalogLog()", obj);
      return rich;
    }

		/// <summary>
		/// Casts a simple entity catalog undo log object as concrete rich model catalog undo log business object.
		/// </summary>
		/// <param name="obj">Input object of type CatalogLog.</param>
		/// <returns></returns>
		public CatLog Cast(CATLOG obj)
    {
      return NewCatalogLog(obj);
    }
    #endregion

    #region Entity functions (CatalogTrash)

		/// <summary>
		/// Gets an array of catalogtrash records using a parametrizable UI representation format. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Criteria for WHERE clause evaluation.</param>
		/// <param name="orderBy">Expression a record should be ordered by.</param>
		/// <param name="skip">Number of entities to skip.</param>
		/// <param name="take">Number of entities to take.</param>
		/// <returns>An array of catalogTrash records.</returns>
		public CATTRASH[] CATTRASHS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      CATTRASH[] arr = null;
      try
      {
        arr = CatTrash.CATTRASHS(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("CATTRASHS()", criteria, orderBy, skip, take);
      return arr;
    }

		/// <summary>
		/// Gets a unique catalogtrash's record using primary key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="pk">Primary key value of the catalogtrash.</param>
		/// <returns>Single catalogtrash record.</returns>
		public CatTrash FindCatalogTrashByPK(Guid pk)
    {
      CatTrash obj = null;
      try
      {
        obj = new CatTrash(CatTrash.FindByPK(m_entity, pk));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindCatalogTrashByPK()", pk);
      return obj;
    }

		/// <summary>
		/// Gets a unique catalog's record using original catalog data identification combination. 
		/// Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="tableDir">Table identification of the TORLATIX framework.</param>
		/// <param name="record">Record identification GUID from original catalog.</param>
		/// <returns>Single undoTrash record.</returns>
		public CatTrash FindCatalogTrashByTableDirAndRecord(Guid tableDir, Guid record)
    {
      CatTrash obj = null;
      try
      {
        // tableDir and record identify a trashed record by its table and its key in the catalog
        // data.
        obj = new CatTrash(CatTrash.FindCatTrashByTableDirAndRecord(m_entity, tableDir, record));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindCatalogTrashByTableDirAndRecord()", tableDir, record);
      return obj;
    }

		/// <summary>
		/// Casts a simple entity catalog undo trash object as concrete rich model catalog undo trash business object.
		/// </summary>
		/// <param name="obj">Input object of type CatalogTrash.</param>
		/// <returns></returns>
		public CatTrash NewCatalogTrash(CATTRASH obj)
    {
      CatTrash rich = null;
      try
      {
        rich = new CatTrash(obj);
        CurrentState = rich.ObjectState;
        InstallCallBacks(rich);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewCatalogTrash()", obj);
      return rich;
    }

		/// <summary>
		/// Casts a simple entity catalog undo trash object as concrete rich model catalog undo trash business object.
		/// </summary>
		/// <param name="obj">Input object of type CatalogTrash.</param>
		/// <returns></returns>
		public CatTrash Cast(CATTRASH obj)
    {
      return NewCatalogTrash(obj);
    }

    #endregion

    #region Entity functions (CATVERS)

		/// <summary>
		/// Gets an array of versions records using a parametrizable UI representation format. Returns an empty array if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="criteria">Criteria for WHERE clause evaluation.</param>
		/// <param name="orderBy">Expression a record should be ordered by.</param>
		/// <param name="skip">Number of entities to skip.</param>
		/// <param name="take">Number of entities to take.</param>
		/// <returns>An array of versions records.</returns>
		public CATVER[] CATVERS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
    {
      CATVER[] arr = null;
      try
      {
        arr = CatVers.CATVERS(m_entity, criteria, orderBy, skip, take);
        CurrentState = new ObjectState(true, arr.Length);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("CATVERS()", criteria, orderBy, skip, take);
      return arr;
    }

		/// <summary>
		/// Gets a unique version's record using primary key. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="pk">Primary key value of the version.</param>
		/// <returns>Single version record.</returns>
		public CatVers FindCatVersByPK(Guid pk)
    {
      CatVers obj = null;
      try
      {
        obj = new CatVers(CatVers.FindByPK(m_entity, pk));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindCatVersByPK()", pk);
      return obj;
    }

		/// <summary>
		/// Gets a unique version's record using version. Returns a NULL reference if there are no records or an error occurred!
		/// In case of an error, the CurrentState property can be checked about the message.
		/// </summary>
		/// <param name="version">Version of version record.</param>
		/// <returns>Single version record.</returns>
		public CatVers FindCatVersByVersion(string version)
    {
      CatVers obj = null;
      try
      {
        obj = new CatVers(CatVers.FindByVersion(m_entity, version));
        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("FindCatVersByVersion()", version);
      return obj;
    }

		/// <summary>
		/// Creates a new instance of a concrete version.
		/// </summary>
		/// <param name="version">Primary key of version.</param>
		/// <param name="seekFirst">True to seek a unique record first, false to not perform seek.</param>
		/// <returns></returns>
		public CatVers NewCatVers(string version = "1.0.0.0", bool seekFirst = false)
    {
      CatVers obj = null;
      try
      {
        // Versions are sought by the version string alone. With seekFirst, an existing row for the
        // same string is returned instead of a new one.
        if (seekFirst == true) obj = new CatVers(CatVers.FindByVersion(m_entity, version));
        if (DetectDeleted("NewCatVers()", obj) == false) obj = new CatVers(version);

        CurrentState = obj.ObjectState;
        InstallCallBacks(obj);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewCatVers()", version, seekFirst);
      return obj;
    }
    
		/// <summary>
		/// Casts a simple entity version object as concrete rich model version business object.
		/// </summary>
		/// <param name="obj">Input object of type CATVER.</param>
		/// <returns></returns>
	  public CatVers NewCatVers(CATVER obj)
    {
      CatVers rich = null;
      try
      {
        rich = new CatVers(obj);
        CurrentState = rich.ObjectState;
        InstallCallBacks(rich);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("NewCatVers()", obj);
      return rich;
    }

		/// <summary>
		/// Casts a simple entity version object as concrete rich model version business object.
		/// </summary>
		/// <param name="obj">Input object of type CATVER.</param>
		/// <returns></returns>
		public CatVers Cast(CATVER obj)
    {
      return NewCatVers(obj);
    }

    #endregion

    #region Overriden methods handling objects (Insert, Update, Delete...)

		/// <summary>
		/// Inserts a business object into underlying database.
		/// </summary>
		/// <param name="obj">Business object to insert.</param>
		/// <param name="options">Additional options.</param>
		/// <returns></returns>
		public override BaseObjects Insert(BaseObjects obj, int options = 1)
    {
      if (obj != null)
      {
        System.Type T = obj.GetType();
        try
        {
          // Cleared first so a state left over from an earlier operation is never taken as the
          // result of this insert.
          obj.ObjectState = null;

          // CatVers has its own insert routine, and every other type uses the shared
          // BaseObjects.Insert. The match is exact, so a subclass of CatVers takes the shared
          // path.
          if (T.Equals(typeof(CatVers))) CurrentState = CatVers.Insert(m_entity, obj);
          else CurrentState = BaseObjects.Insert(m_entity, obj);

          if (CurrentState.Executed == true)
          {
            // On success, the sort order and system data assigned during the insert are copied
            // back onto the business object.
            obj.SortOrder = CurrentState.SortOrder;
            obj.SysData = CurrentState.SysData;
          }
        }
        catch (Exception e)
        {
          CurrentState = new ObjectState(e);
        }

        DetectError("Insert()", obj, options);
        // Assigned after DetectError. An OnError handler therefore sees the new state in
        // CurrentState while obj.ObjectState is still null.
        obj.ObjectState = CurrentState;
      }
      // A null obj is returned as it is, and CurrentState is left untouched.
      return obj;
    }

		/// <summary>
		/// Updates a business object within underlying database.
		/// </summary>
		/// <param name="obj">Business object to update.</param>
		/// <param name="options">Update options.</param>
		/// <returns></returns>
		public override bool Update(BaseObjects obj, int options = 1)
    {
      if (obj != null)
      {
        System.Type T = obj.GetType();

        try
        {
          obj.ObjectState = null;

          // All types share one update routine. There is no per-type dispatch as in Insert and
          // Delete.
          CurrentState = BaseObjects.Update(m_entity, obj);
        }
        catch (Exception e)
        {
          CurrentState = new ObjectState(e);
        }

        DetectError("Update()", obj, options);
        // A null obj skips this and returns false without touching CurrentState.
        return CurrentState.Executed;
      }
      return false;
    }

		/// <summary>
		/// Deletes a business object within underlying database.
		/// </summary>
		/// <param name="obj">Object to delete.</param>
		/// <param name="options">Delete options.</param>
		/// <param name="reference">Reference ID that caused the delete to perform.</param>
		/// <returns></returns>
		public override bool Delete(BaseObjects obj, int options = 1, Guid? reference = null)
    {
      if (obj != null)
      {
        try
        {
          obj.ObjectState = null;

          Type T = obj.GetType();
          // The undo point, user and workstation are read once. Every record removed in this call
          // is stamped with the same values.
          DateTime delPoint = UndoPoint;
          string username = TORLATIX.Core.Core.Application.UserName;
          string workstation = TORLATIX.Core.Core.Application.WorkstationName;

          // Types are matched exactly. A type not listed, including a subclass of a listed type,
          // matches no branch, and the call fails.
          if (T.Equals(typeof(Catalog))) CurrentState = Catalog.Delete(m_entity, (Catalog)obj, delPoint, 
            username, workstation, options, reference);
          else if (T.Equals(typeof(Class))) CurrentState = Class.Delete(m_entity, (Class)obj, delPoint, 
            username, workstation, options, reference);
          else if (T.Equals(typeof(BaseCode))) CurrentState = BaseCode.Delete(m_entity, (BaseCode)obj, delPoint, 
            username, workstation, options, reference);
          else if (T.Equals(typeof(CharExt))) CurrentState = CharExt.Delete(m_entity, (CharExt)obj, delPoint, 
            username, workstation, options, reference);
          else if (T.Equals(typeof(Param))) CurrentState = Param.Delete(m_entity, (Param)obj, delPoint, 
            username, workstation, options, reference);
          else if (T.Equals(typeof(ParamX))) CurrentState = ParamX.Delete(m_entity, (ParamX)obj, delPoint, 
            username, workstation, options, reference);
          else if (T.Equals(typeof(CodeType))) CurrentState = CodeType.Delete(m_entity, (CodeType)obj, delPoint, 
            username, workstation, options, reference);
          else if (T.Equals(typeof(ParamType))) CurrentState = ParamType.Delete(m_entity, (ParamType)obj, delPoint, 
            username, workstation, options, reference);
          else if (T.Equals(typeof(CatPro))) CurrentState = CatPro.Delete(m_entity, (CatPro)obj, delPoint, 
            username, workstation, options, reference);
          else if (T.Equals(typeof(CpX))) CurrentState = CpX.Delete(m_entity, (CpX)obj, delPoint, 
            username, workstation, options, reference);
          else if (T.Equals(typeof(Column))) CurrentState = Column.Delete(m_entity, (Column)obj, delPoint, 
            username, workstation, options, reference);
          else if (T.Equals(typeof(ListClass))) CurrentState = ListClass.Delete(m_entity, (ListClass)obj, delPoint, 
            username, workstation, options, reference);
          else if (T.Equals(typeof(ListItem))) CurrentState = ListItem.Delete(m_entity, (ListItem)obj, delPoint, 
            username, workstation, options, reference);
          else if (T.Equals(typeof(DataArrayType))) CurrentState = DataArrayType.Delete(m_entity, (DataArrayType)obj, 
            delPoint, username, workstation, options, reference);
          else if (T.Equals(typeof(ClX))) CurrentState = ClX.Delete(m_entity, (ClX)obj, delPoint, 
            username, workstation, options, reference);
          else if (T.Equals(typeof(RatingOverall))) CurrentState = RatingOverall.Delete(m_entity, 
            (RatingOverall)obj, delPoint, username, workstation, options, reference);
          else if (T.Equals(typeof(RatingObject))) CurrentState = RatingObject.Delete(m_entity, 
            (RatingObject)obj, delPoint, username, workstation, options, reference);
          else if (T.Equals(typeof(Rating))) CurrentState = Rating.Delete(m_entity, 
            (Rating)obj, delPoint, username, workstation, options, reference);
          else if (T.Equals(typeof(RatingParam))) CurrentState = RatingParam.Delete(m_entity, 
            (RatingParam)obj, delPoint, username, workstation, options, reference);
          else if (T.Equals(typeof(CatVers))) CurrentState = CatVers.Delete(m_entity, 
            (CatVers)obj, delPoint, username, workstation, options, reference);
          else if (T.Equals(typeof(CatLog))) CurrentState = CatLog.Delete(m_entity, 
            (CatLog)obj, delPoint, username, workstation, options, reference);
          else if (T.Equals(typeof(CatTrash))) CurrentState = CatTrash.Delete(m_entity, 
            (CatTrash)obj, delPoint, username, workstation, options, reference);
          else CurrentState = new ObjectState(false, 0);
        }
        catch (Exception e)
        {
          CurrentState = new ObjectState(e);
        }

        // reference is the record that caused this delete. DeleteCB passes its cause here, so
        // deletes that cascade through callbacks stay linked to their trigger.
        DetectError("Delete()", obj, options, reference);
        return CurrentState.Executed;
      }
      return false;
    }
    
		/// <summary>
		/// Run the undelete of an object being trashed.
		/// </summary>
		public override BaseObjects UndoDelete(BaseObjects obj)
    {
      if (obj != null)
      {
        ObjectState os = null;
        // The current undo point, user and workstation go to CatTrash.UndoDelete with the object.
        // Every type is undeleted through the trash routine.
        System.DateTime delPoint = UndoPoint;
        string username = TORLATIX.Core.Core.Application.UserName;
        string workstation = TORLATIX.Core.Core.Application.WorkstationName;
        int options = 1; // nothing special..

        // Unlike the other operations, this runs outside a try block and without DetectError.
        // Exceptions reach the caller, and a failed result is visible only in CurrentState.
        os = CatTrash.UndoDelete(m_entity, obj, delPoint, username, workstation, options);

        CurrentState = os;
        // Callbacks are installed on the object that was passed in, which is also the object
        // returned.
        InstallCallBacks(obj);
      }
      return obj;
    }
    
		/// <summary>
		/// Count table records that match a given criteria.
		/// </summary>
		/// <param name="T">Type of object to be counted.</param>
		/// <param name="criteria">Criteria for search selection.</param>
		/// <returns></returns>
		public override int Count(System.Type T, string criteria = "")
    {
      try
      {
        // Starting from success with 0 means an unlisted type returns 0 without raising an error.
        CurrentState = new ObjectState(true, 0);
        // Types are matched exactly, as in Delete. CatVers and CatTrash are counted through their
        // own base helpers and every other type through BaseObjects<,>. criteria goes to the
        // helper unchanged.
        if (T.Equals(typeof(Catalog))) CurrentState.Records = BaseObjects<Catalog, CATALOG>.Count(m_entity, criteria);
        else if (T.Equals(typeof(Class))) CurrentState.Records = BaseObjects<Class, CLASS>.Count(m_entity, criteria);
        else if (T.Equals(typeof(BaseCode))) CurrentState.Records = BaseObjects<BaseCode, BASECODE>.Count(m_entity, criteria);
        else if (T.Equals(typeof(CharExt))) CurrentState.Records = BaseObjects<CharExt, CHAREXT>.Count(m_entity, criteria);
        else if (T.Equals(typeof(Param))) CurrentState.Records = BaseObjects<Param, PARAM>.Count(m_entity, criteria);
        else if (T.Equals(typeof(ParamX))) CurrentState.Records = BaseObjects<ParamX, PARAMX>.Count(m_entity, criteria);
        else if (T.Equals(typeof(CodeType))) CurrentState.Records = BaseObjects<CodeType, CT>.Count(m_entity, criteria);
        else if (T.Equals(typeof(ParamType))) CurrentState.Records = BaseObjects<ParamType, PT>.Count(m_entity, criteria);
        else if (T.Equals(typeof(CatPro))) CurrentState.Records = BaseObjects<CatPro, CATPRO>.Count(m_entity, criteria);
        else if (T.Equals(typeof(CpX))) CurrentState.Records = BaseObjects<CpX, CPX>.Count(m_entity, criteria);
        else if (T.Equals(typeof(Column))) CurrentState.Records = BaseObjects<Column, COL>.Count(m_entity, criteria);
        else if (T.Equals(typeof(ListClass))) CurrentState.Records = BaseObjects<ListClass, LC>.Count(m_entity, criteria);
        else if (T.Equals(typeof(ListItem))) CurrentState.Records = BaseObjects<ListItem, LIST>.Count(m_entity, criteria);
        else if (T.Equals(typeof(ClX))) CurrentState.Records = BaseObjects<ClX, CLX>.Count(m_entity, criteria);
        else if (T.Equals(typeof(DataArrayType))) CurrentState.Records = BaseObjects<DataArrayType, DAT>.Count(m_entity, criteria);
        else if (T.Equals(typeof(RatingOverall))) CurrentState.Records = BaseObjects<RatingOverall, RATOVR>.Count(m_entity, criteria);
        else if (T.Equals(typeof(RatingObject))) CurrentState.Records = BaseObjects<RatingObject, RATOBJ>.Count(m_entity, criteria);
        else if (T.Equals(typeof(Rating))) CurrentState.Records = BaseObjects<Rating, RATING>.Count(m_entity, criteria);
        else if (T.Equals(typeof(RatingParam))) CurrentState.Records = BaseObjects<RatingParam, RATPARAM>.Count(m_entity, criteria);

        else if (T.Equals(typeof(CatVers))) CurrentState.Records = BaseVersionObjects<CatVers, CATVER>.Count(m_entity, criteria);
        else if (T.Equals(typeof(CatLog))) CurrentState.Records = BaseObjects<CatLog, CATLOG>.Count(m_entity, criteria);
        else if (T.Equals(typeof(CatTrash))) CurrentState.Records = BaseTrashObjects<CatTrash, CATTRASH>.Count(m_entity, criteria);
      }
      catch (Exception e)
      {
        CurrentState = new ObjectState(e);
      }

      DetectError("Count()", T, criteria);
      // When the count throws, the value returned is Records of the failed state.
      return CurrentState.Records;
    }

		/// <summary>
		/// Attaches a (modified) object to underlying context.
		/// </summary>
		/// <param name="obj">The object to attach.</param>
		/// <param name="referenceNames">Array of references that shall not be refreshed.</param>
		public override void Attach(ref BaseObjects obj, string[] referenceNames)
    {
      // obj is replaced by the returned object, so the caller's reference points to the attached
      // instance afterwards.
      obj = BaseObjects.Attach(m_entity, obj, referenceNames);
    }

		/// <summary>
		/// Attaches a (modified) object to underlying context.
		/// </summary>
		/// <param name="obj">The object to attach.</param>
		/// <param name="loadingLevel">NULL for default behaviour, 0 for object only, 1 for first level, 2 for second level and so on..</param>
		public override void Attach(ref BaseObjects obj, int loadingLevel)
    {
      // obj is replaced by the returned object, as in the overload taking reference names.
      obj = BaseObjects.Attach(m_entity, obj, loadingLevel);
    }

		/// <summary>
		/// Detaches the supplied object from underlying context tracking.
		/// </summary>
		/// <param name="obj">Business object to be detached.</param>
		public override void Detach(BaseObjects obj)
    {
      BaseObjects.Detach(m_entity, obj);
    }


    #endregion

    #region CALLBACK Handling of Business objects

    /// <summary>
    /// Create a typed rich model type in tune with its corresponding entity type.
    /// </summary>
    /// <param name="T">Type identification.</param>
    /// <param name="items">Parameters used to allocate new business object.</param>
    /// <returns></returns>
    private BaseObjects NewCB(System.Type T, params Object[] items)
    {
      // items[0] decides the mode. An entity of the matching type is wrapped as it is. Otherwise
      // items[1] onward carry the arguments of that type's private seek-first overload, in its
      // parameter order. A null items[0] throws on GetType.
      if (T.Equals(typeof(Catalog)))
      {
        // Catalog, CatPro and CatVers can only be wrapped from an entity. Any other items[0] for
        // these types falls through and returns null.
        if (items[0].GetType().Equals(typeof(CATALOG))) return NewCatalog((CATALOG)items[0]);
      }
      else if (T.Equals(typeof(Class)))
      {
        // Class expects item, catalog key and seekFirst in items[1] to items[3], matching the
        // private NewClass overload.
        if (items[0].GetType().Equals(typeof(CLASS))) return NewClass((CLASS)items[0]);
        else return NewClass((string)items[1], (Guid)items[2], (bool)items[3]);
      }
      else if (T.Equals(typeof(BaseCode)))
      {
        if (items[0].GetType().Equals(typeof(BASECODE))) return NewBaseCode((BASECODE)items[0]);
        else return NewBaseCode((string)items[1], (Guid)items[2], (bool)items[3]);
      }
      else if (T.Equals(typeof(CharExt)))
      {
        // CharExt expects level, item, parent key and seekFirst in items[1] to items[4]. level
        // picks whether the parent key is a base code or a char ext.
        if (items[0].GetType().Equals(typeof(CHAREXT))) return NewCharExt((CHAREXT)items[0]);
        else return NewCharExt((int)items[1], (string)items[2], (Guid)items[3], (bool)items[4]);
      }
      else if (T.Equals(typeof(Param)))
      {
        if (items[0].GetType().Equals(typeof(PARAM))) return NewParam((PARAM)items[0]);
        else return NewParam((string)items[1], (string)items[2], (string)items[3], (Guid)items[4], (bool)items[5]);
      }
      else if (T.Equals(typeof(ParamX)))
      {
        if (items[0].GetType().Equals(typeof(PARAMX))) return NewParamX((PARAMX)items[0]);
        else if (items[1].GetType().Equals(typeof(BaseCode))) 
          return NewParamX1(((BaseCode)items[1]).PrimaryKey, ((Param)items[2]).PrimaryKey, (string)items[3], (bool)items[4]);
        else if (items[1].GetType().Equals(typeof(CharExt)))
          return NewParamX2(((CharExt)items[1]).PrimaryKey, ((Param)items[2]).PrimaryKey, (string)items[3], (bool)items[4]);
      }
      else if (T.Equals(typeof(CodeType)))
      {
        // The type flag arrives boxed as int. It has to be unboxed as int before widening to long,
        // since unboxing a boxed int straight to long throws InvalidCastException.
        if (items[0].GetType().Equals(typeof(CT))) return NewCodeType((CT)items[0]);
        else return NewCodeType((long)(int)items[1], (string)items[2], (Guid)items[3], (bool)items[4]);
      }
      else if (T.Equals(typeof(CatPro)))
      {
        if (items[0].GetType().Equals(typeof(CATPRO))) return NewCatPro((CATPRO)items[0]);
      }
      else if (T.Equals(typeof(Column)))
      {
        // Column expects dat, columnID, caption, profile key and seekFirst in items[1] to
        // items[5].
        if (items[0].GetType().Equals(typeof(COL))) return NewColumn((COL)items[0]);
        else return NewColumn((int)items[1], (string)items[2], (string)items[3], (Guid)items[4], (bool)items[5]);
      }
      else if (T.Equals(typeof(ListClass)))
      {
        if (items[0].GetType().Equals(typeof(LC))) return NewListClass((LC)items[0]);
        else return NewListClass((string)items[1], (string)items[2], (Guid)items[3], (bool)items[4]);
      }
      else if (T.Equals(typeof(ListItem)))
      {
        if (items[0].GetType().Equals(typeof(LIST))) return NewListItem((LIST)items[0]);
        else return NewListItem((string)items[1], (string)items[2], (Guid)items[3], (bool)items[4]);
      }
      else if (T.Equals(typeof(CatVers)))
      {
        if (items[0].GetType().Equals(typeof(CATVER))) return NewCatVers((CATVER)items[0]);
      }
      // Types not listed here return null.
      return null;
    }

		/// <summary>
		/// Select a set of objects from underlying database.
		/// </summary>
		/// <param name="T">Object type to select for.</param>
		/// <param name="items">Conditions for object selection.</param>
		/// <returns></returns>
		private System.Data.Entity.Core.Objects.DataClasses.EntityObject[] SelectCB(System.Type T, 
      params Object[] items)
    {
      // For every type, items holds criteria, orderBy, skip and take in that order, as the list
      // methods take them. Items of any other shape fail the casts with InvalidCastException. Each
      // typed array is returned as EntityObject[] through array covariance.
      System.Data.Entity.Core.Objects.DataClasses.EntityObject[] arr = null;

      if (T.Equals(typeof(Catalog)))
      {
        arr = CATALOGS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
        return arr;
      }
      if (T.Equals(typeof(Class)))
      {
        arr = CLASSES((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
        return arr;
      }
      if (T.Equals(typeof(BaseCode)))
      {
        arr = BASECODES((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
        return arr;
      }
      if (T.Equals(typeof(CharExt)))
      {
        arr = CHAREXTS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
        return arr;
      }
      if (T.Equals(typeof(Param)))
      {
        // For Param, items[0] may be the Type typeof(BaseCode) or typeof(CharExt) with the parent
        // key in items[1]. A criteria string never equals a Type, so ordinary selects fall through
        // to PARAMS.
        if (items[0].Equals(typeof(BaseCode)))
        {
          arr = ParametersByBaseCode((Guid)items[1]);
          return arr;
        }
        else if (items[0].Equals(typeof(CharExt)))
        {
          arr = ParametersByCharExt((Guid)items[1]);
          return arr;
        }

        arr = PARAMS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
        return arr;
      }
      if (T.Equals(typeof(ParamX)))
      {
        arr = PARAMXS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
        return arr;
      }
      if (T.Equals(typeof(CatPro)))
      {
        arr = PROFILES((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
        return arr;
      }
      if (T.Equals(typeof(CpX)))
      {
        arr = CPXS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
        return arr;
      }
      if (T.Equals(typeof(Column)))
      {
        arr = COLUMNS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
        return arr;
      }
      if (T.Equals(typeof(ListClass)))
      {
        arr = LISTCLASSES((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
        return arr;
      }
      if (T.Equals(typeof(ListItem)))
      {
        arr = LISTITEMS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
        return arr;
      }
      if (T.Equals(typeof(ClX)))
      {
        arr = CLXS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
        return arr;
      }
      if (T.Equals(typeof(DataArrayType)))
      {
        arr = DATAARRAYTYPES((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
        return arr;
      }
      if (T.Equals(typeof(RatingOverall)))
      {
        arr = RATOVRS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
        return arr;
      }
      if (T.Equals(typeof(RatingObject)))
      {
        arr = RATOBJS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
        return arr;
      }
      if (T.Equals(typeof(Rating)))
      {
        arr = RATINGS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
        return arr;
      }
      if (T.Equals(typeof(RatingParam)))
      {
        arr = RATPARAMS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
        return arr;
      }

      if (T.Equals(typeof(CatTrash)))
      {
        arr = CATTRASHS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
        return arr;
      }
      if (T.Equals(typeof(CatVers)))
      {
        arr = CATVERS((string)items[0], (string)items[1], (int)items[2], (int)items[3]);
        return arr;
      }

      // Types not listed here return null.
      return null;
    }

		/// <summary>
		/// Finds a business object in the underlying database based on the primary key.
		/// </summary>
		/// <param name="T">Type of business object.</param>
		/// <param name="pk">Primary key of business object value.</param>
		/// <returns></returns>
		private BaseObjects FindCB(System.Type T, Guid pk)
    {
      // Looks up by primary key only. Types not listed return null.
      if (T.Equals(typeof(Catalog))) return FindCatalogByPK(pk);
      if (T.Equals(typeof(Class))) return FindClassByPK(pk);
      if (T.Equals(typeof(BaseCode))) return FindBaseCodeByPK(pk);
      if (T.Equals(typeof(CharExt))) return FindCharExtByPK(pk);
      if (T.Equals(typeof(Param))) return FindParamByPK(pk);
      if (T.Equals(typeof(CatPro))) return FindCatProByPK(pk);
      if (T.Equals(typeof(Column))) return FindColumnByPK(pk);
      if (T.Equals(typeof(ListClass))) return FindListClassByPK(pk);
      if (T.Equals(typeof(ListItem))) return FindListItemByPK(pk);
      if (T.Equals(typeof(RatingOverall))) return FindRatingOverallByPK(pk);
      if (T.Equals(typeof(RatingObject))) return FindRatingObjectByPK(pk);
      if (T.Equals(typeof(Rating))) return FindRatingByPK(pk);
      if (T.Equals(typeof(RatingParam))) return FindRatingParamByPK(pk);

      if (T.Equals(typeof(CatTrash))) return FindCatalogTrashByPK(pk);
      if (T.Equals(typeof(CatVers))) return FindCatVersByPK(pk);
      return null;
    }

		/// <summary>
		/// Deep-fetch of a business object from the underlying database based on the primary key.
		/// </summary>
		/// <param name="T">Type of business object.</param>
		/// <param name="obj">Parent business object to which tree to fetch.</param>
		/// <param name="reference">List of references.</param>
		/// <returns></returns>
		private BaseObjects AttachCB(System.Type T, BaseObjects obj, string reference)
    {
      // The single reference name is wrapped in an array for Attach. Attach replaces obj with the
      // attached instance, and that instance is returned.
      this.Attach(ref obj, new string[] { reference });
      return obj;
    }

		/// <summary>
		/// Deletes an object from the underlying database, and optionally collects more information 
		/// about objects directly or indirectly affected by the delete operation (e.g. cascading deletes).
		/// A concrete deletion of an object is only done in case 'options' has bit '1' disabled.
		/// </summary>
		/// <returns></returns>
		private bool DeleteCB(BaseObjects obj, int options = 1, Guid? cause = null)
    {
      this.InstallCallBacks(obj);// install new callbacks in case of deep fetch.
      // cause becomes the reference of the delete, which links a cascaded delete to the record
      // that triggered it.
      return this.Delete(obj, options, cause);
    }

		/// <summary>
		/// Install the collection of call back functions in charge of creating rich business objects.
		/// </summary>
		private void InstallCallBacks(BaseObjects obj)
    {
      if (obj != null)
      {
        // Each handler is removed before it is added, so repeated calls on the same object keep a
        // single subscription.
        obj.OnSelectCallBack -= new BaseObjects_OnSelect(SelectCB);
        obj.OnFindCallBack -= new BaseObjects_OnFind(FindCB);
        obj.OnNewCallBack -= new BaseObjects_OnNew(NewCB);
        obj.OnDeleteCallBack -= new BaseObjects_OnDelete(DeleteCB);
        obj.OnSelectCallBack += new BaseObjects_OnSelect(SelectCB);
        obj.OnFindCallBack += new BaseObjects_OnFind(FindCB);
        obj.OnNewCallBack += new BaseObjects_OnNew(NewCB);
        obj.OnDeleteCallBack += new BaseObjects_OnDelete(DeleteCB);
      }
    }

		#endregion

		#region Behaviour of Database Error Handling

		/// <summary>
		/// Detect runtime database related errors during entity function execution, if yes cause a BaseDatabase error being generated,
		/// based on config item value OnErrorPolicy.
		/// </summary>
		/// <param name="method"></param>
		/// <param name="paramArray"></param>
		/// <returns></returns>
		private bool DetectError(string method, params Object[] paramArray)
    {
      // Acts only on a failed CurrentState. An installed OnError handler receives the method name,
      // CurrentState and PriorState; the paramArray values are not handed to it.
      if (CurrentState.Executed == false)
      {
        // generate or trigger OnError
        if (base.OnError != null)
        {
          base.OnError(this, (string)method, CurrentState, PriorState);
        }
        else
        {
          // have hardcoded error handling when there a no callbacks being installed
          GenerateError(method, 4, null, CurrentState.Dump("\r\n"));
        }
      }
      // The result is always true.
      return true;
    }

		/// <summary>
		/// Detect runtime database related errors related to database objects unreguarlades of beeing deleted.
		/// </summary>
		/// <param name="method"></param>
		/// <param name="obj"></param>
		/// <returns></returns>
		private bool DetectDeleted(string method, BaseObjects obj)
    {
      // A valid object means the seek found a live record, which the caller keeps instead of
      // building a new one.
      if (BaseObjects.IsValid(obj) == true) return true;

      // A record found but marked deleted goes to the OnDeleted handler, together with its own
      // state and CurrentState. If the handler clears obj.Deleted, the record counts as restored
      // and the caller keeps it. Every other outcome returns false.
      if (BaseObjects.IsDeleted(obj) == true)
      {
        // generate or trigger OnDeleted
        if (base.OnDeleted != null)
        {
          // With a handler installed, the deleted object is kept only when the handler has cleared
          // obj.Deleted. Otherwise the caller builds a fresh object.
          base.OnDeleted(this, (string)method, obj.ObjectState, CurrentState, obj);
          // presume beeing resolved by the base error handler
          if (obj.Deleted == null) return true;
        }
        else
        {
          // have hardcoded error handling when there a no callbacks being installed
          GenerateError(method, 4, null, obj.ObjectState.Dump("\r\n"), CurrentState.Dump("\r\n"), obj.Dump("\r\n"));
        }
      }
      // no error to report, but no valid business object!
      return false;
    }

    #endregion

    /********************************************************************************************************
     * Wrapper functions specified to CatalogDatabase to allow call entity framework objects
     *******************************************************************************************************/

    #region Wrapper functions to run at assembly level

    public static object Create(int mode, ConnectionInfo creationInfo, string catalogRoot)
    {
      // Static, so a database can be created before any instance exists. The schema type fixes the
      // target to WCCAT.
      return Database.Create(mode, WCSchemaType.WCCAT, creationInfo, catalogRoot);
    }
    public static object CleanDatabase(int mode, ConnectionInfo deletionInfo)
    {
      // Static like Create, and fixed to the WCCAT schema type.
      return Database.CleanDatabase(mode, WCSchemaType.WCCAT, deletionInfo);
    }
    /// <summary>
    /// The public parameterless Init, separate from the private Init that builds the context. That
    /// private Init calls this one when the MaintInit command-line flag is set.
    /// </summary>
    public object Init()
    {
      return Database.Init(16, WCSchemaType.WCCAT, Connector.Connector.InformationEx);
    }
    public object UpdateSchema()
    {
      // The private Init calls this when AutoUpdate applies to WCCAT.
      return Database.UpdateSchema(4, WCSchemaType.WCCAT, Connector.Connector.InformationEx);
    }
    public object UpdateData()
    {
      return Database.UpdateData(32, WCSchemaType.WCCAT, Connector.Connector.InformationEx);
    }
    public object UpdateSchema(string currentVersion)
    {
      // Passing the version now in the database runs FastUpdateSchema instead of the full
      // UpdateSchema.
      return Database.FastUpdateSchema(4, WCSchemaType.WCCAT, Connector.Connector.InformationEx, currentVersion);
    }
    #endregion
  }
}
