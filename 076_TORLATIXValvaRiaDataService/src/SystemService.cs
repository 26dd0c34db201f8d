/*
 * Exposes a session-scoped WCF service that reads and saves records of many entity types through
 * an Entity Framework context, WCSYSEntities. Each instance either owns a private context or
 * borrows a shared one from DataSources.EntityRepository; the constructor makes that choice and
 * InitEntityDataSource builds the context. Lock, Commit and Rollback share m_lockGuid: once a
 * session locks with a Guid, saving or discarding needs that same Guid, and doing so clears the
 * lock. Count, MaxSortOrder and the Mandator lookups dispatch to static members of the entity
 * classes. They return errors inside their result instead of throwing, and they end with Close.
 * Static settings and the last message are shared by every session in the process.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using TORLATIX.ValvaRia.Data.EF;
using System.Data.OleDb;
using System.Data.SqlClient;
using TORLATIX.ValvaRia.Business;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Threading;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.Core;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.Entity.Core.EntityClient;

namespace TORLATIX.ValvaRia.DataService
{
  [ServiceBehavior(AddressFilterMode = AddressFilterMode.Any,
                   ConcurrencyMode = ConcurrencyMode.Single,
                   InstanceContextMode = InstanceContextMode.PerSession)]
  public sealed partial class SystemService : ISystemService
  {
    #region Public

    /// <summary>
    /// Backing delegate for OnMessage; being static, one handler chain serves every session in the
    /// process.
    /// </summary>
    private static event TORLATIX.Core.DataService_OnMessage m_onMessage;

    /// <summary>
    /// Assigning this property replaces the whole handler chain rather than adding to it; assigning
    /// null stops console output.
    /// </summary>
    public static TORLATIX.Core.DataService_OnMessage OnMessage
    {
      get { return m_onMessage; }
      set { m_onMessage = value; }
    }

    /// <summary>
    /// When false, Message still stores the text but raises no OnMessage callback.
    /// </summary>
    private static bool m_consoleEnabled;

    public static bool ConsoleEnabled
    {
      get { return m_consoleEnabled; }
      set { m_consoleEnabled = value; }
    }

    private static bool m_traceEnabled;

    public static bool TraceEnabled
    {
      get { return m_traceEnabled; }
      set { m_traceEnabled = value; }
    }

    /// <summary>
    /// Static, so changing it switches Rollback on or off for every session at once.
    /// </summary>
    private static bool m_keepAlive;

    public static bool KeepAlive
    {
      get { return m_keepAlive; }
      set { m_keepAlive = value; }
    }

    /// <summary>
    /// Public static field read by ServiceVersion; it stays null until something assigns it.
    /// </summary>
    public static string m_serviceVersion;

    public string ServiceVersion()
    {
      Trace(ServiceStrings.Get(0));
      return m_serviceVersion;
    }

    /// <summary>
    /// Holds only the latest text passed to Message by any session, since the field is static, so
    /// two sessions can overwrite each other's value.
    /// </summary>
    private static string m_message;

    public void Message(string message)
    {
      m_message = message;
      if (m_consoleEnabled)
      {
        // The text is framed by two fixed strings and shown red on black; the null check avoids a
        // NullReferenceException when no handler is attached.
        if (m_onMessage != null) m_onMessage(this, ServiceStrings.Get(19390) + message + ServiceStrings.Get(62), ConsoleColor.Red, ConsoleColor.Black);
      }
    }

    /// <summary>
    /// Returns the shared last message, which may come from another session, or null if Message was
    /// never called.
    /// </summary>
    public string GetMessage()
    {
      Trace(ServiceStrings.Get(8510));
      return m_message;
    }

    /// <summary>
    /// Zero-based index into DataSources.EntityRepository, or -1 when this instance owns a private
    /// context instead of a shared one.
    /// </summary>
    private int m_repositoryNumber;

    /// <summary>
    /// Assigning this swaps the context that every later query, Commit and Rollback on this
    /// instance uses.
    /// </summary>
    public WCSYSEntities Entity
    {
      get { return m_entity; }
      set { m_entity = value; }
    }

    private WCSYSEntities m_entity;

    /// <summary>
    /// With m_repositoryNumber below zero it disposes any previous private context and creates a
    /// new one. Otherwise it reuses the repository entry's stored context unless none exists yet or
    /// create is true, so all instances using the same index share one context and its pending
    /// changes. Both branches turn lazy loading off and proxy creation on. Exceptions go to Error
    /// and are not rethrown, so the constructor still completes and m_entity may remain null.
    /// </summary>
    private void InitEntityDataSource(bool create)
    {
      try
      {
        if (m_repositoryNumber < 0)
        {
          if (m_entity != null) m_entity.Dispose();
          m_entity = new WCSYSEntities();
          m_entity.ContextOptions.LazyLoadingEnabled = false;
          m_entity.ContextOptions.ProxyCreationEnabled = true;
        }
        else
        {
          VXDataRepository repo = DataSources.EntityRepository[m_repositoryNumber];
          if (repo.RepositoryContext == null || create)
          {
            // The connector's connection is cast to EntityConnection because the WCSYSEntities
            // constructor takes that type; any other connection type throws InvalidCastException,
            // which lands in the catch below.
            repo.RepositoryContext = new WCSYSEntities((EntityConnection)DataSources.EntityConnector(repo, ServiceStrings.Get(19416)).Connection);
            repo.RepositoryContext.ContextOptions.LazyLoadingEnabled = false;
            repo.RepositoryContext.ContextOptions.ProxyCreationEnabled = true;
          }
          // Assigned from the repository entry, so m_entity refers to the same object stored
          // there.
          m_entity = (WCSYSEntities)repo.RepositoryContext;
        }
      }
      catch (Exception ex)
      {
        Error("InitEntityDataSource", ex);
      }
    }

    /// <summary>
    /// Lock token held by this instance; null means unlocked. It is an instance field, so it only
    /// guards calls made through this session's service object.
    /// </summary>
    private Guid? m_lockGuid;

    /// <summary>
    /// Selects a private context: -1 sends InitEntityDataSource down its non-repository branch.
    /// </summary>
    public SystemService()
    {
      m_lockGuid = null;
      m_repositoryNumber = -1;
      InitEntityDataSource(false);
    }

    /// <summary>
    /// Takes a one-based repository number and stores it zero-based, so 1 selects
    /// DataSources.EntityRepository[0], while 0 becomes -1 and gives a private context.
    /// </summary>
    public SystemService(int repositoryNumber)
    {
      m_lockGuid = null;
      m_repositoryNumber = repositoryNumber = repositoryNumber - 1;
      InitEntityDataSource(false);
    }

    /// <summary>
    /// Flushes pending changes first, then records lockGuid as the holder; m_lockGuid is still null
    /// during that Commit, so the save passes the token check. Records is then overwritten with 1,
    /// replacing the saved row count, to signal that the lock was taken. If a Guid already holds
    /// the lock, Records is -1 and nothing is saved.
    /// </summary>
    public ObjectState Lock(Guid lockGuid)
    {
      Trace(ServiceStrings.Get(82), lockGuid);
      ObjectState result = new ObjectState();
      if (!m_lockGuid.HasValue)
      {
        result = Commit(0, "");
        m_lockGuid = lockGuid;
        result.Records = 1;
      }
      else result.Records = -1;
      return result;
    }

    /// <summary>
    /// Saves pending changes and returns the row count in Records. While a lock is held, only a
    /// call passing the same Guid may save, and it releases the lock before saving. A null or
    /// different Guid yields BusyException and saves nothing.
    /// </summary>
    public ObjectState Commit(int options, string tracePoint, Guid? lockGuid = null)
    {
      Trace(ServiceStrings.Get(98), options, tracePoint, lockGuid);
      ObjectState result = new ObjectState();
      try
      {
        try
        {
          if (m_lockGuid != null)
          {
            if (lockGuid != m_lockGuid)
            {
              result.BusyException = true;
              // This return still passes through the outer finally, so Close runs for a refused
              // call too.
              return result;
            }
            else m_lockGuid = null;
          }

          result.Records = m_entity.SaveChanges();
          m_entity.AcceptAllChanges();
          result.Executed = true;
        }
        catch (UpdateException ex)
        {
          // UpdateException is caught separately so its inner SqlException can be examined; the
          // general catch below records other failures the same way but without duplicate
          // detection.
          Error(ServiceStrings.Get(98), ex);
          result.Executed = false;
          result.Exception = ex.Message;
          if (ex.InnerException != null)
          {
            result.InnerException = ex.InnerException.Message;
            SqlException sqlException = ex.InnerException as SqlException;
            // Only an inner SqlException is examined, so a duplicate reported through any other
            // exception type leaves DuplicateException false.
            if (sqlException != null &&
                (sqlException.Number == 2601 ||
                 sqlException.Number == 2627)) // Violation of PRIMARY KEY constraint/Cannot insert duplicate key row in object
              result.DuplicateException = true;
          }
          // On failure Close runs here with true and then again from the finally block with false,
          // in that order.
          Close(ServiceStrings.Get(98), true);
        }
        catch (Exception ex)
        {
          Error(ServiceStrings.Get(98), ex);
          result.Executed = false;
          result.Exception = ex.Message;
          if (ex.InnerException != null) result.InnerException = ex.InnerException.Message;
          Close(ServiceStrings.Get(98), true);
        }
      }
      finally
      {
        // Runs on every path: success, failure and the busy return.
        Close(ServiceStrings.Get(98), false);
      }
      return result;
    }

    /// <summary>
    /// Discards pending work by replacing the context, with the same lock-token rule as Commit. A
    /// shared repository context is disposed and cleared so that InitEntityDataSource(true) builds
    /// a new one. A private context is disposed and recreated inside InitEntityDataSource itself.
    /// </summary>
    public ObjectState Rollback(int options, string tracePoint, Guid? lockGuid = null)
    {
      Trace(ServiceStrings.Get(118), options, tracePoint, lockGuid);
      ObjectState result = new ObjectState();
      // With KeepAlive false the method only traces and returns a fresh ObjectState, leaving the
      // context and the lock untouched.
      if (m_keepAlive)
      {
        try
        {
          if (m_lockGuid != null)
          {
            if (lockGuid != m_lockGuid)
            {
              result.BusyException = true;
              // Returning here skips the InitEntityDataSource call below, so a refused rollback
              // keeps the current context.
              return result;
            }
            else m_lockGuid = null;
          }
          if (m_repositoryNumber >= 0)
          {
            // If the stored context is already null this throws, which lands in the catch; the
            // context is rebuilt below either way.
            DataSources.EntityRepository[m_repositoryNumber].RepositoryContext.Dispose();
            DataSources.EntityRepository[m_repositoryNumber].RepositoryContext = null;
          }

          result.Executed = true;
        }
        catch (Exception ex)
        {
          Error(ServiceStrings.Get(118), ex);
          result.Executed = false;
          result.Exception = ex.Message;
          if (ex.InnerException != null) result.InnerException = ex.InnerException.Message;
        }
        // Runs after both success and exception, so a new context is in place whenever the lock
        // check passed.
        InitEntityDataSource(true);
      }
      return result;
    }

    /// <summary>
    /// Counts records of the entity whose simple class name equals typeName, passing criteria as
    /// the filter to that class's Count. Matching is exact and case-sensitive, so for example
    /// "mandator" matches nothing. An unknown name runs no query yet still reports Executed true,
    /// with Records left as a new ObjectState has it.
    /// </summary>
    public ObjectState Count(string typeName, string criteria)
    {
      Trace(ServiceStrings.Get(142), typeName, criteria);
      ObjectState result = new ObjectState();
      try
      {
        try
        {
          if (typeName == typeof(Mandator).Name) result.Records = Mandator.Count(m_entity, criteria);
          else if (typeName == typeof(ProjectDir).Name) result.Records = ProjectDir.Count(m_entity, criteria);
          else if (typeName == typeof(ProjectUX).Name) result.Records = ProjectUX.Count(m_entity, criteria);
          else if (typeName == typeof(HostDir).Name) result.Records = HostDir.Count(m_entity, criteria);
          else if (typeName == typeof(HostUX).Name) result.Records = HostUX.Count(m_entity, criteria);
          else if (typeName == typeof(MetaDir).Name) result.Records = MetaDir.Count(m_entity, criteria);
          else if (typeName == typeof(MetaUX).Name) result.Records = MetaUX.Count(m_entity, criteria);
          else if (typeName == typeof(CatalogDir).Name) result.Records = CatalogDir.Count(m_entity, criteria);
          else if (typeName == typeof(CatalogUX).Name) result.Records = CatalogUX.Count(m_entity, criteria);
          else if (typeName == typeof(TableDir).Name) result.Records = TableDir.Count(m_entity, criteria);
          else if (typeName == typeof(UserGroup).Name) result.Records = UserGroup.Count(m_entity, criteria);
          else if (typeName == typeof(User).Name) result.Records = User.Count(m_entity, criteria);
          else if (typeName == typeof(UGRights).Name) result.Records = UGRights.Count(m_entity, criteria);
          else if (typeName == typeof(_Program).Name) result.Records = _Program.Count(m_entity, criteria);
          else if (typeName == typeof(ProgView).Name) result.Records = ProgView.Count(m_entity, criteria);
          else if (typeName == typeof(_Type).Name) result.Records = _Type.Count(m_entity, criteria);
          else if (typeName == typeof(CryptoRule).Name) result.Records = CryptoRule.Count(m_entity, criteria);
          else if (typeName == typeof(Initialize).Name) result.Records = Initialize.Count(m_entity, criteria);
          else if (typeName == typeof(Language).Name) result.Records = Language.Count(m_entity, criteria);
          else if (typeName == typeof(SysDAT).Name) result.Records = SysDAT.Count(m_entity, criteria);
          else if (typeName == typeof(SysTemplate).Name) result.Records = SysTemplate.Count(m_entity, criteria);
          else if (typeName == typeof(SysVariant).Name) result.Records = SysVariant.Count(m_entity, criteria);
          else if (typeName == typeof(SysClass).Name) result.Records = SysClass.Count(m_entity, criteria);
          else if (typeName == typeof(SysSymbol).Name) result.Records = SysSymbol.Count(m_entity, criteria);
          else if (typeName == typeof(SysColumn).Name) result.Records = SysColumn.Count(m_entity, criteria);
          else if (typeName == typeof(SysListItem).Name) result.Records = SysListItem.Count(m_entity, criteria);
          else if (typeName == typeof(SysTrash).Name) result.Records = SysTrash.Count(m_entity, criteria);
          else if (typeName == typeof(SysVers).Name) result.Records = SysVers.Count(m_entity, criteria);
          else if (typeName == typeof(VxBuild).Name) result.Records = VxBuild.Count(m_entity, criteria);
          else if (typeName == typeof(VxConfig).Name) result.Records = VxConfig.Count(m_entity, criteria);
          else if (typeName == typeof(VxDataType).Name) result.Records = VxDataType.Count(m_entity, criteria);
          else if (typeName == typeof(VxTable).Name) result.Records = VxTable.Count(m_entity, criteria);
          else if (typeName == typeof(VxColumn).Name) result.Records = VxColumn.Count(m_entity, criteria);
          else if (typeName == typeof(VxConstraint).Name) result.Records = VxConstraint.Count(m_entity, criteria);
          else if (typeName == typeof(VxVersion).Name) result.Records = VxVersion.Count(m_entity, criteria);
          result.Executed = true;
        }
        catch (Exception ex)
        {
          // Failures travel back in Exception and InnerException instead of as a fault, so clients
          // must check Executed.
          Error(ServiceStrings.Get(142), ex);
          result.Executed = false;
          result.Exception = ex.Message;
          if (ex.InnerException != null) result.InnerException = ex.InnerException.Message;
        }
      }
      finally
      {
        Close(ServiceStrings.Get(142), false);
      }
      return result;
    }

    /// <summary>
    /// Uses the same name dispatch as Count, but puts each class's highest sort order in Records;
    /// adding an entity type means adding a branch to both chains.
    /// </summary>
    public ObjectState MaxSortOrder(string typeName)
    {
      Trace(ServiceStrings.Get(160), typeName);
      ObjectState result = new ObjectState();
      try
      {
        try
        {
          if (typeName == typeof(Mandator).Name) result.Records = Mandator.MaxSortOrder(m_entity);
          else if (typeName == typeof(ProjectDir).Name) result.Records = ProjectDir.MaxSortOrder(m_entity);
          else if (typeName == typeof(ProjectUX).Name) result.Records = ProjectUX.MaxSortOrder(m_entity);
          else if (typeName == typeof(HostDir).Name) result.Records = HostDir.MaxSortOrder(m_entity);
          else if (typeName == typeof(HostUX).Name) result.Records = HostUX.MaxSortOrder(m_entity);
          else if (typeName == typeof(MetaDir).Name) result.Records = MetaDir.MaxSortOrder(m_entity);
          else if (typeName == typeof(MetaUX).Name) result.Records = MetaUX.MaxSortOrder(m_entity);
          else if (typeName == typeof(CatalogDir).Name) result.Records = CatalogDir.MaxSortOrder(m_entity);
          else if (typeName == typeof(CatalogUX).Name) result.Records = CatalogUX.MaxSortOrder(m_entity);
          else if (typeName == typeof(TableDir).Name) result.Records = TableDir.MaxSortOrder(m_entity);
          else if (typeName == typeof(UserGroup).Name) result.Records = UserGroup.MaxSortOrder(m_entity);
          else if (typeName == typeof(User).Name) result.Records = User.MaxSortOrder(m_entity);
          else if (typeName == typeof(UGRights).Name) result.Records = UGRights.MaxSortOrder(m_entity);
          else if (typeName == typeof(_Program).Name) result.Records = _Program.MaxSortOrder(m_entity);
          else if (typeName == typeof(ProgView).Name) result.Records = ProgView.MaxSortOrder(m_entity);
          else if (typeName == typeof(_Type).Name) result.Records = _Type.MaxSortOrder(m_entity);
          else if (typeName == typeof(CryptoRule).Name) result.Records = CryptoRule.MaxSortOrder(m_entity);
          else if (typeName == typeof(Initialize).Name) result.Records = Initialize.MaxSortOrder(m_entity);
          else if (typeName == typeof(Language).Name) result.Records = Language.MaxSortOrder(m_entity);
          else if (typeName == typeof(SysDAT).Name) result.Records = SysDAT.MaxSortOrder(m_entity);
          else if (typeName == typeof(SysTemplate).Name) result.Records = SysTemplate.MaxSortOrder(m_entity);
          else if (typeName == typeof(SysVariant).Name) result.Records = SysVariant.MaxSortOrder(m_entity);
          else if (typeName == typeof(SysClass).Name) result.Records = SysClass.MaxSortOrder(m_entity);
          else if (typeName == typeof(SysSymbol).Name) result.Records = SysSymbol.MaxSortOrder(m_entity);
          else if (typeName == typeof(SysColumn).Name) result.Records = SysColumn.MaxSortOrder(m_entity);
          else if (typeName == typeof(SysListItem).Name) result.Records = SysListItem.MaxSortOrder(m_entity);
          else if (typeName == typeof(SysTrash).Name) result.Records = SysTrash.MaxSortOrder(m_entity);
          else if (typeName == typeof(SysVers).Name) result.Records = SysVers.MaxSortOrder(m_entity);
          else if (typeName == typeof(VxBuild).Name) result.Records = VxBuild.MaxSortOrder(m_entity);
          else if (typeName == typeof(VxConfig).Name) result.Records = VxConfig.MaxSortOrder(m_entity);
          else if (typeName == typeof(VxDataType).Name) result.Records = VxDataType.MaxSortOrder(m_entity);
          else if (typeName == typeof(VxTable).Name) result.Records = VxTable.MaxSortOrder(m_entity);
          else if (typeName == typeof(VxColumn).Name) result.Records = VxColumn.MaxSortOrder(m_entity);
          else if (typeName == typeof(VxConstraint).Name) result.Records = VxConstraint.MaxSortOrder(m_entity);
          else if (typeName == typeof(VxVersion).Name) result.Records = VxVersion.MaxSortOrder(m_entity);

          result.Executed = true;
        }
        catch (Exception ex)
        {
          Error(ServiceStrings.Get(160), ex);
          result.Executed = false;
          result.Exception = ex.Message;
          if (ex.InnerException != null) result.InnerException = ex.InnerException.Message;
        }
      }
      finally
      {
        Close(ServiceStrings.Get(160), false);
      }
      return result;
    }

    /// <summary>
    /// Wraps the page chosen by criteria, orderBy, skip and take in a new Mandator. On failure the
    /// Mandator is built from the exception instead, so errors reach the client inside the returned
    /// object rather than as a thrown exception.
    /// </summary>
    public Mandator MANDATORS(string criteria, string orderBy, int skip, int take)
    {
      Trace(ServiceStrings.Get(19430), criteria, orderBy, skip, take);
      Mandator result = null;
      try
      {
        try
        {
          result = new Mandator(Mandator.MANDATORS(m_entity, criteria, orderBy, skip, take));
        }
        catch (Exception ex)
        {
          Error(ServiceStrings.Get(19430), ex);
          result = new Mandator(ex);
        }
      }
      finally
      {
        Close(ServiceStrings.Get(19430), false);
      }
      return result;
    }

    /// <summary>
    /// Same pattern as MANDATORS, passing emptyItem unchanged to Mandator.MANDATORSSpecial.
    /// </summary>
    public Mandator MANDATORSSpecial(string criteria, string orderBy, int skip, int take, bool emptyItem)
    {
      Trace(ServiceStrings.Get(19456), criteria, orderBy, skip, take, emptyItem);
      Mandator result = null;
      try
      {
        try
        {
          result = new Mandator(Mandator.MANDATORSSpecial(m_entity, criteria, orderBy, skip, take, emptyItem));
        }
        catch (Exception ex)
        {
          Error(ServiceStrings.Get(19456), ex);
          result = new Mandator(ex);
        }
      }
      finally
      {
        Close(ServiceStrings.Get(19456), false);
      }
      return result;
    }

    /// <summary>
    /// Looks up a Mandator by its primary key Guid, with the same exception wrapping and final
    /// Close.
    /// </summary>
    public Mandator FindMandatorByPK(Guid pk)
    {
      Trace(ServiceStrings.Get(19496), pk);
      Mandator result = null;
      try
      {
        try
        {
          result = new Mandator(Mandator.FindByPK(m_entity, pk));
        }
        catch (Exception ex)
        {
          Error(ServiceStrings.Get(19496), ex);
          result = new Mandator(ex);
        }
      }
      finally
      {
        Close(ServiceStrings.Get(19496), false);
      }
      return result;
    }

    /// <summary>
    /// Looks up by the name passed to Mandator.FindByKey, with the same wrapping and Close call as
    /// the other Mandator queries.
    /// </summary>
    public Mandator FindMandatorByKey(string name)
    {
      Trace(ServiceStrings.Get(19536), name);
      Mandator result = null;
      try
      {
        try
        {
          result = new Mandator(Mandator.FindByKey(m_entity, name));
        }
        catch (Exception ex)
        {
          Error(ServiceStrings.Get(19536), ex);
          result = new Mandator(ex);
        }
      }
      finally
      {
        Close(ServiceStrings.Get(19536), false);
      }
      return result;
    }

    #endregion
  }
}
