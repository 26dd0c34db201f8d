namespace TORLATIX.ValvaRia.Database
{
   using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Data;
   using System.Data.Entity;
   using EntityState = System.Data.Entity.EntityState;
   using System.Data.Entity.Core.EntityClient;
   using System.Data.Entity.Core.Metadata.Edm;
   using System.Data.Entity.Core.Objects;
   using System.IO;
   using System.Linq;
   using System.Windows.Forms;
   using TORLATIX.Core;
   using TORLATIX.Data;
   using TORLATIX.ValvaRia.Business;
   using TORLATIX.ValvaRia.Data;
   using TORLATIX.ValvaRia.Data.EF;
   using TORLATIX.ValvaRia.Database;
   using System.Collections.Concurrent;
   using TORLATIX.Core.Logs;
   using System.Threading.Tasks;


   /// <summary>
   /// Implementation of the user database. Contains the WCUSER.
   /// </summary>
   [DefaultProperty("Display")]
   public partial class UserDatabase : Database, System.IDisposable
   {
      /// <summary>
      /// required class name.
      /// </summary>
      private const string CLASS_NAME = "TORLATIX.ValvaRia.Database.UserDatabase";
      /// <summary>
      /// name of the resource that has manipulated this database.
      /// </summary>   
      public const string META_RESOURCE_NAME = "WCUSER";
      /// <summary>
      /// UserDatabase maintains its database entities. 
      /// </summary>
      protected WCUSEREntities m_entity = null;
      /// <summary>
      /// The UserDatabase maintains the meta database.
      /// </summary>
      protected MetaDatabase m_metaDatabase = null;

      private Dictionary<Guid, DC_NodeInsp> m_DocCenterPrintedNodes;
      private Dictionary<Guid, DC_LateralInsp> m_DocCenterPrintedLaterals;

      private ConcurrentQueue<WCUSEREntities> _contextPool = new ConcurrentQueue<WCUSEREntities>();
      /// <summary>
      /// Number of contexts created up front by CreatePool. Callers beyond this many at once get
      /// short-lived contexts instead of waiting.
      /// </summary>
      private readonly int POOL_SIZE = 2;
      private readonly ILogger _logger = TORLATIX.Core.Logs.Logger.Get<UserDatabase>(VXComponent.ValvaRia);

      /// <summary>
      /// Gets or sets the Entity.
      /// </summary>
      [Browsable(false)]
      public WCUSEREntities Entity
         {
         get
            {
            return m_entity;
            }
         set
            {
            m_entity = value;
            }
         }


      /// <summary>
      /// Returns the internal EF entity context object.
      /// </summary>
      /// <returns></returns>
      [Obsolete("Please use ExecuteAction to get context because of Nas synchronization.")]
      public WCUSEREntities GetContext()
      {
         // The caller owns the returned context and must dispose it. It is outside the pool and
         // the NAS lock, and its connection string gets no Postgres rewrite.
         return new WCUSEREntities(Connector.ToString());
      }

      /// <summary>
      /// Runs the action on a borrowed context. Contexts come from a queue of POOL_SIZE; when the
      /// queue is empty a throw-away context is built and disposed afterwards, so concurrent
      /// callers never share one context.
      /// </summary>
      public void ExecuteAction(System.Action<WCUSEREntities> action)
      {
         // A failed dequeue leaves entity null and pollSuccessful false. That flag later decides
         // between returning the context to the pool and disposing it.
         bool pollSuccessful = _contextPool.TryDequeue(out WCUSEREntities entity);
         bool lockTaken = false;
         try
         {
            CreateContextIfPoolUnsuccessfull(pollSuccessful, ref entity);

            if (NasSync?.IsActive == true)
            {
               // The NAS lock is taken only after the context exists. lockTaken is set by Lock, so
               // the finally block releases only a lock that was really acquired.
               NasSync.Lock(ref lockTaken);
            }

            action(entity);
         }
         finally
         {
            // The context goes back to the pool before the NAS lock is released. If context
            // creation threw, entity is null and nothing is enqueued or disposed.
            ReturnDbContextToPoolOrDisposeIfCreated(pollSuccessful, entity);

            if (lockTaken)
            {
               NasSync.Unlock();
            }
         }
      }

      public TResult ExecuteFunc<TResult>(Func<WCUSEREntities, TResult> action)
      {
         bool pollSuccessful = _contextPool.TryDequeue(out WCUSEREntities entity);
         bool lockTaken = false;
         try
         {
             CreateContextIfPoolUnsuccessfull(pollSuccessful, ref entity);
   
            if (NasSync?.IsActive == true)
            {
               NasSync.Lock(ref lockTaken);
            }
            
            return action(entity);
         }
         finally
         {
            ReturnDbContextToPoolOrDisposeIfCreated(pollSuccessful, entity);

            if (lockTaken)
            {
               NasSync.Unlock();
            }
         }
      }

      /// <summary>
      /// The NAS lock and the context stay held across the await. They are released only after the
      /// returned task completes, not when the first await yields.
      /// </summary>
      public async Task<TResult> ExecuteTask<TResult>(Func<WCUSEREntities, Task<TResult>> action)
      {
         bool pollSuccessful = _contextPool.TryDequeue(out WCUSEREntities entity);
         bool lockTaken = false;
         try
         {
            CreateContextIfPoolUnsuccessfull(pollSuccessful, ref entity);
   
            if (NasSync?.IsActive == true)
            {
               NasSync.Lock(ref lockTaken);
            }
            
            return await action(entity);
         }
         finally
         {
            ReturnDbContextToPoolOrDisposeIfCreated(pollSuccessful, entity);

            if (lockTaken)
            {
               NasSync.Unlock();
            }
         }
      }

      /// <summary>
      /// Same borrow, lock and release order as ExecuteTask&lt;TResult&gt;, for tasks without a
      /// result.
      /// </summary>
      public async Task ExecuteTask(Func<WCUSEREntities, Task> action)
      {
         bool pollSuccessful = _contextPool.TryDequeue(out WCUSEREntities entity);
         bool lockTaken = false;
         try
         {
            CreateContextIfPoolUnsuccessfull(pollSuccessful, ref entity);
   
            if (NasSync?.IsActive == true)
            {
               NasSync.Lock(ref lockTaken);
            }
            
            await action(entity);
         }
         finally
         {
            ReturnDbContextToPoolOrDisposeIfCreated(pollSuccessful, entity);

            if (lockTaken)
            {
               NasSync.Unlock();
            }
         }
      }

      /// <summary>
      /// Called only with the outcome of TryDequeue. A new context is built only when the pool was
      /// empty; a pooled context passed in is left as is.
      /// </summary>
      private void CreateContextIfPoolUnsuccessfull(bool pollSuccessful, ref WCUSEREntities context)
      {
         if (!pollSuccessful)
         {
            _logger.Info("Exceeded the amount of contexts in pool, new context created");
            string connectionString = Connector.ToString();
            if (Connector.Information.DatabaseType == DatabaseType.Postgres)
            {
                // For Postgres the two leading backslashes of a UNC data source are doubled, e.g.
                // "Data Source=\\srv\share" becomes "Data Source=\\\\srv\share". CreatePool
                // applies the same rewrite, and both must stay in step.
                connectionString = connectionString.Replace("Data Source=\\\\", "Data Source=\\\\\\\\");
            }
            context = new WCUSEREntities(connectionString);
         }
      }

      /// <summary>
      /// Pooled contexts are recycled and contexts created on demand are disposed. The pool
      /// therefore never grows beyond the contexts created by CreatePool.
      /// </summary>
      private void ReturnDbContextToPoolOrDisposeIfCreated(bool pollSuccessful, WCUSEREntities context)
      {
         if (pollSuccessful && context != null)
         {
            // Pending changes are discarded before re-queueing, so the next borrower does not see
            // entities left by the previous action.
            context.Clear();
            _contextPool.Enqueue(context);
         }
         else if (!pollSuccessful && context != null)
         {
            context.Dispose();
         }
      }

      private bool m_metaAllowed = true;

      /// <summary>
      /// Gets or sets the Error CallBack Callback procedure.
      /// </summary>
      public override Database_OnError OnError
         {
         get
            {
            return base.OnError;
            }
         set
            {
            // Attaching the meta's OnError event handler to the value.
            if (MetaDatabase != null)
               {
               // Reading MetaDatabase here can trigger the lazy attach and its error 5. The
               // handler is added to the meta database with +=, so setting the property twice
               // subscribes both handlers there, while the base value is replaced.
               MetaDatabase.OnError += value;
               }
            base.OnError = value;
            }
         }

      /// <summary>
      /// Gets the current project.
      /// </summary>
      /// <seealso cref="Project"/>
      /// <seealso cref="ProjectHistory"/>
      /// <returns></returns>
      public Project CurrentProject()
         {
         // The current project is whatever Project.First returns. It may be null when the query
         // fails, because FirstProject catches the error.
         return FirstProject();
         }

      /// <summary>
      /// The <see cref="MetaDatabase"/> contains administrative resources.
      /// </summary>
      /// <seealso cref="MetaVers"/>
      /// <value>The meta.</value>
      [Browsable(false)]
      public MetaDatabase MetaDatabase
         {
         get
            {
            // Lazy attach. When meta is not allowed or the project holds no meta path, the field
            // stays null, so every read repeats the attempt, including the first-project query.
            if (m_metaDatabase == null)
               {
               // 2012-06-06: [20391] si proceda a attaccare la banca dati meta solamente quando viene richiesta 
               AttachMetaDb();
               }
            return m_metaDatabase;
            }
         set
            {
            m_metaDatabase = value;
            }
         }

      /// <summary>
      /// generates a TORLATIX exception.
      /// </summary>
      /// <param name="functionName">Name of the function where error has occured.</param> 
      /// <param name="number">generated TORLATIX exception number.</param>
      /// <returns>created exception to be thrown starting.</returns>
      /// <param name="inner">The inner.</param>
      /// <param name="textParams">The text params.</param>
      private TORLATIX.Core.TORLATIXGeneralException GenerateError(string functionName, int number, Exception inner = null, params object[] textParams)
         {
         string location = ValvaRiaDatabase.AssemblyInfo[0] + ".UserDatabase";
         TORLATIX.Core.Logging.FunctionEntry(location, "GenerateError");
         string text = "#UNSPECIFIED";
         ExceptionSeverity severity = ExceptionSeverity.Error;

        // Numbers without a case (6 to 8, or anything above 9) keep the "#UNSPECIFIED" text and
        // Exception severity.
        switch (number)
            {
            case 1:
               text = Translation.Msg(CLASS_NAME, "ErrNoDbEngineOfType", "Database engine for this type of connection is not available!");
               severity = ExceptionSeverity.Warning;
               break;

            case 2:
               text = Translation.Msg(CLASS_NAME, "ErrDbOrServiceNotAvailable", "Data Service or database of type 'WCUSERT' is not available!");
               severity = ExceptionSeverity.Warning;
               break;

            case 3:
               text = Translation.Msg(CLASS_NAME, "ErrNoDbServiceOfType", "Data Service of type 'WCUSER' is not available!");
               severity = ExceptionSeverity.Warning;
               break;

            case 4:
               text = Translation.Msg(CLASS_NAME, "ErrCannotDisposeDatabase", "Cannot dispose the open database!");
               severity = ExceptionSeverity.CriticalError;
               break;

            case 5:
               text = Translation.Msg(CLASS_NAME, "ErrCannotAttachDatabase", "Cannot attach the meta database!");
               severity = ExceptionSeverity.Warning;
               break;

            case 9:
               text = Translation.Msg(CLASS_NAME, "ErrCannotCreateEntityObject", "Cannot create entity object contexct!");
               severity = ExceptionSeverity.Warning;
               break;
            }
         TORLATIX.Core.TORLATIXGeneralException exception = TORLATIX.Core.ExceptionHandling.CreateException(location, functionName, number, text, inner);
         exception.TextParams = textParams;
         exception.Severity = (int)severity;
         TORLATIX.Core.Logging.FunctionExit(location, "GenerateError");
         return exception;
         }

      /// <summary>
      /// Initializes this database with the specified connector. <see cref="DataConnector"/>
      /// </summary>
      /// <param name="connector">The connector.</param>
      /// <param name="commit">if set to <c>true</c> [commit].</param>
      private void Init(DataConnector connector, bool commit)
         {
         string location = ValvaRiaDatabase.AssemblyInfo[0] + ".UserDatabase";
         TORLATIX.Core.Logging.FunctionEntry(location, "Init(DataConnector)");
         try
            {
               // Pending work is saved meta first, then user data, and only when commit is true.
               // Rollback passes false so changes are dropped with the disposed context.
               if (m_metaDatabase != null)
                  {
                  if (commit)
                     {
                     m_metaDatabase.Commit();
                     }
                  m_metaDatabase.Dispose();
                  m_metaDatabase.NasSync?.Finish();
                  m_metaDatabase = null;
                  }
                  // 20081104: it is not allowed to touch the original ObjectContext
                  // please see: http://support.microsoft.com/default.aspx/kb/951840
                  // so the solution is to dispose it, but we save data before
                  if (m_entity != null)
                  {
                     if (commit)
                     {
                        Commit();
                     }

                     m_entity.Dispose();
                  }
            }
        catch (Exception ex)
            {
            // Any failure while committing or disposing surfaces as error 4, Critical.
            throw GenerateError("Init(DataConnector)", 4, null);
            }
         // Cleared even after a successful dispose, so a failure below cannot leave a disposed
         // context in the field.
         m_entity = null;

         if (connector != null)
            {
            if (connector.EntityCapable)
               {
               try
                  {
                  m_entity = new WCUSEREntities((EntityConnection)connector.Connection);
                  // Every save through m_entity triggers a NAS sync first; see
                  // Entity_SavingChanges.
                  m_entity.SavingChanges += Entity_SavingChanges;
                  m_entity.ContextOptions.LazyLoadingEnabled = true;
                  if (connector.GetDatabaseType() == DatabaseType.SqlServer) {
                      // CommandTimeout is in seconds; 0 lets SQL Server commands run without
                      // limit, while other engines get 999 seconds.
                      m_entity.CommandTimeout = 0; // No timeout
                  }
                  else {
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
            // Connector and read-only flag are taken over only after the context was created
            // successfully.
            m_connector = connector;
            m_readOnly = connector.ReadOnly;
            }
         else
            {
            // 20090227: default database is MS SQL Server
            m_entity = new WCUSEREntities();
            m_entity.ContextOptions.LazyLoadingEnabled = true;
            // This context gets no SavingChanges handler, timeout or pool. The connector is
            // derived from the context's own connection.
            m_connector = new DataConnector(m_entity.Connection);
            }

         // 20110419: si faci introitu in sistema maintinimentu 
         if (TORLATIX.Core.Core.CommandLine.MaintInit)
         {
              // Runs on every Init, including the one issued by Rollback, as long as the
              // command-line flag is set.
              Init();
         }

         // 20110419: schema WCUSER agiurnau a spisa di linia di cumanda
         if (TORLATIX.Core.Core.CommandLine.AutoUpdate && (new [] { "", "*", META_RESOURCE_NAME }.Contains(TORLATIX.Core.Core.CommandLine.AutoUpdateOption)))
         {
              // An empty option, "*" or "WCUSER" selects this schema for the automatic update.
              UpdateSchema();
         }

         TORLATIX.Core.Logging.FunctionExit(location, "Init(DataConnector)");
         }

      private void Entity_SavingChanges(object sender, EventArgs e)
      {
          // Only m_entity carries this handler. Contexts from the Execute methods do not; they run
          // under NasSync.Lock.
          if (NasSync != null && NasSync.IsActive)
          {
              NasSync.Sync();
          }
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="UserDatabase"/> class.
      /// </summary>
      public UserDatabase()
         {
         // No pool is created on this path either, and the context comes from the parameterless
         // WCUSEREntities constructor.
         Init(null, true);
         }

      /// <summary>
      /// Initializes a new instance of the <see cref="UserDatabase"/> class.
      /// </summary>
      /// <param name="entites">The entites.</param>
      public UserDatabase(WCUSEREntities entites)
         {
         // Neither Init nor CreatePool runs here. The pool stays empty, so every Execute call
         // builds and disposes its own context.
         m_entity = entites;
         }

      /// <summary>
      /// Initializes a new instance of the <see cref="UserDatabase"/> class.
      /// </summary>
      /// <param name="connector">The connector.</param>
      /// <param name="readOnly">if set to <c>true</c> [read only].</param>
      /// <see cref="DataConnector"/>
      public UserDatabase(DataConnector connector, bool readOnly = false) : base(connector, readOnly)
         {
         Init(connector, true);

         // Init must come first: it assigns m_connector, which CreatePool reads for the connection
         // string and database type.
         CreatePool();

         if (readOnly)
            {
            // Only m_entity has change tracking disabled; pooled contexts used by the Execute
            // methods are not affected.
            ChangeTracking(m_entity, true);
            }
         }

        private void CreatePool()
        {
            for (int i = 0; i < POOL_SIZE; i++)
            {
                // Reads Connector, so it must run after Init has set the connector. Postgres
                // connection strings get the same backslash doubling as in
                // CreateContextIfPoolUnsuccessfull.
                if (Connector.Information.DatabaseType != DatabaseType.Postgres) {
                    _contextPool.Enqueue(new WCUSEREntities(Connector.ToString()));
                }
                else {
                    _contextPool.Enqueue(new WCUSEREntities(Connector.ToString().Replace("Data Source=\\\\", "Data Source=\\\\\\\\")));
                }
            }
        }

        /// <summary>
        /// Performs the tasks associated with freeing, releasing, or resetting resources.
        /// </summary>
        public void Dispose()
         {
         string location = ValvaRiaDatabase.AssemblyInfo[0] + ".UserDatabase";
         TORLATIX.Core.Logging.FunctionEntry(location, "Dispose");
         // 20140502: Performance: before exiting the Program all Change of any entities no more has an effect, only  the Disposing must be cleared
         Commit(true, false);
         try
         {
            // Only contexts idle in the queue are disposed; one currently borrowed by an Execute
            // call is returned to the queue later. Any exception in this block is swallowed.
            foreach (WCUSEREntities entity in _contextPool)
            {
                entity.Dispose();
            }
            
            if (m_metaDatabase != null)
               {
               m_metaDatabase.Dispose();
               m_metaDatabase = null;
               }

            // 20130517: RS-51: reviewed filter not working: disconnecting from database if no more used: due to many refs
            if (Connector != null)
               {
               // Meta is disposed before the user connection is closed and disposed.
               Connector.Close();
               Connector.Dispose();
               }
            }
         catch
            {
            }
         TORLATIX.Core.Logging.FunctionExit(location, "Dispose");
         }

      /// <summary>
      /// Changes the tracking.
      /// </summary>
      /// <param name="disable">if set to <c>true</c> [disable].</param>
      public void ChangeTracking(bool disable)
      {
          ChangeTracking(m_entity, disable);
      }

      /// <summary>
      /// Gets or sets a value indicating whether [meta allowed].
      /// </summary>
      /// <value><c>true</c> if [meta allowed]; otherwise, <c>false</c>.</value>
      public bool MetaAllowed
      {
         get
            {
            return m_metaAllowed;
            }
         set 
            {
            m_metaAllowed = value;
            }
      }
      /// <summary>
      /// Attaches the meta db.
      /// </summary>
      /// <returns></returns>
      public MetaVers AttachMetaDb()
         {
         // Returns null and leaves m_metaDatabase null when meta is not allowed, no valid first
         // project exists, or PRJ_MetaServerOrPath is empty.
         if (m_metaAllowed)
         {
         
             string location = ValvaRiaDatabase.AssemblyInfo[0] + ".UserDatabase";
             TORLATIX.Core.Logging.FunctionEntry(location, "AttachMetaDb");

             try
             {
                 // 20130419: release MetaDatabase: now may be null
                 Project project = CurrentProject();
                 if (BaseObjects.IsValid(project) && !String.IsNullOrEmpty(project.Data.PRJ_MetaServerOrPath))
                 {
                     DataConnector metaConnection = null;
                     NasSynchronizer metaNasSynchronizer = NasSynchronizer.Create(project.GetMetaConnection(), false);
                     var conInfo = metaNasSynchronizer.GetConnectionToUse();

                     // The "READONLY" option is used only when both the meta and the user
                     // connection are SQL Server and the user connector is read-only.
                     if (conInfo.DatabaseType == DatabaseType.SqlServer && Connector.Connector.InformationEx.DatabaseType == DatabaseType.SqlServer && Connector.Connector.ReadOnly == true)
                     {
                         // readonly connections
                         metaConnection = new DataConnector(new DataConnector(conInfo.DatabaseType, conInfo.DataSource, conInfo.DatabaseName, conInfo.UserName, conInfo.Password, conInfo.IntegratedSecurity, conInfo.Encrypted, "READONLY"), "WCMETA", true);
                     }
                     else
                     {
                         metaConnection = new DataConnector(new DataConnector(conInfo), "WCMETA", true);
                     }
                     m_metaDatabase = new MetaDatabase(metaConnection, false);
                     // NasSync must be assigned and configured before Run starts it.
                     m_metaDatabase.NasSync = metaNasSynchronizer;
                     // 20170823: diacritical characters in paht allowed - sometimes a nonsense messagebox
                     m_metaDatabase.NasSync.SuppressDriveConnectionLostMessage = true;
                     metaNasSynchronizer.Run();
                     // The meta version is returned only on a successful attach. Any failure in
                     // this block is raised as error 5 with the cause as inner exception.
                     return m_metaDatabase.Version();
                 }
             }
             catch (Exception ex)
             {
                 throw GenerateError("AttachMetaDb", 5, ex);
             }
             finally
             {
                 TORLATIX.Core.Logging.FunctionExit(location, "AttachMetaDb");
             }
         }
         m_metaDatabase = null;
         return null;
         }
      /// <summary>
      /// Sets the meta db info.
      /// </summary>
      /// <param name="dbType">Type of the db.</param>
      /// <param name="serverOrPath">The server or path.</param>
      /// <param name="service">The service.</param>
      /// <param name="database">The database.</param>
      /// <param name="userName">Name of the user.</param>
      /// <param name="password">The password.</param>
      /// <param name="authentication">The authentication.</param>
      /// <param name="isEncrypted">if set to <c>true</c> [is encrypted].</param>
      /// <param name="options">The options.</param>
      /// <param name="workstationId">The workstation id.</param>
      public void SetMetaDbInfo(DatabaseType dbType, string serverOrPath, string service, string database, string userName, string password, AuthenticationType authentication, bool isEncrypted, string options, Guid? workstationId = null)
         {
         // 2012-06-06: si salvi banca dati meta informazioni in proietto e non in impostazioni connessione 
         Project project = this.CurrentProject();
         // Nothing is stored or committed when there is no current project. The password is
         // encrypted before it is written into the project.
         if (project != null)
         {
            // 20140926: Ticket 8: CR: ValvaRia Client: All project: storing connection data in project: 'WCUSERT' and 'SYSDB'
            project.SetMetaConnection(dbType.ToString(), serverOrPath, service, database, userName, ValvaRiaDatabase.CryptoLib.EncryptString(password), (int)authentication, isEncrypted, options, workstationId);
            Update(project, 1);
            this.Commit();
         }
         }

      /// <summary>
      /// Sets the meta db info.
      /// </summary>
      /// <param name="metaConnector">The meta connector.</param>
      /// <param name="workstationId">The workstation id.</param>
      public void SetMetaDbInfo(DataConnector metaConnector, Guid? workstationId = null) {
         Project project = this.CurrentProject();
         // Both conditions must hold, or the call does nothing. A null metaConnector throws here.
         if (project != null && metaConnector.InformationEx != null) {
            // 20140926: Ticket 8: CR: ValvaRia Client: All project: storing connection data in project: 'WCUSERT' and 'SYSDB'
             project.SetMetaConnection(metaConnector.InformationEx, workstationId);
            Update(project, 1);
            this.Commit();
         }
      }

      /// <summary>
      /// Writes all collected changes to the database.
      /// </summary>
      /// <param name="ignoreFailure">if set to <c>true</c> [ignore failure].</param>
      /// <param name="ignoreTimeStamp">if set to <c>true</c> [ignore time stamp].</param>
      /// <returns>Number of entites changed.</returns>
      public override int Commit(bool ignoreFailure = true, bool ignoreTimeStamp = false)
      {
         string location = ValvaRiaDatabase.AssemblyInfo[0] + ".UserDatabase";
         TORLATIX.Core.Logging.FunctionEntry(location, "Commit");
         // The base commit runs first. The count is then overwritten by the meta result and again
         // by the user SaveChanges result, so only the last step's count is returned.
         int count = base.Commit(ignoreFailure, ignoreTimeStamp);
         try
            {
            try
               {
               // Uses the field, not the property, so a commit never attaches the meta database.
               // Meta commit failures are ignored.
               if (m_metaDatabase != null)
                  {
                  count = m_metaDatabase.Commit(ignoreFailure, ignoreTimeStamp);
                  CurrentState = new ObjectState(true, count);
                  }
               }
            catch
               {
               }
            if (m_readOnly == false)
               {
               count = m_entity.SaveChanges(ignoreTimeStamp);
               m_entity.AcceptAllChanges();
               CurrentState = new ObjectState(true, count);
               }
            else
               {
               // Read-only instances return 0 even if meta rows were saved above. The finally
               // still logs the exit, but DetectError is skipped.
               return 0;
               }
            }
         catch (Exception ex)
            {
            CurrentState = new ObjectState(ex);
            TORLATIX.Core.Logs.Logger.Get<UserDatabase>(VXComponent.ValvaRia).Exception(ex);
            }
         finally
            {
            TORLATIX.Core.Logging.FunctionExit(location, "Commit");
            }

         // Exceptions from SaveChanges are only recorded in CurrentState and logged above;
         // DetectError receives ignoreFailure to decide what happens next.
         DetectError("Commit", ignoreFailure, ignoreTimeStamp);
         return count;
         }

      /// <summary>
      /// Rollbacks all collected changes. Close ans reconnects the database.
      /// </summary>
      /// <param name="tracePoint">The trace point.</param>
      /// <returns>
      ///   <c>true</c> if this instance rollback; otherwise, <c>false</c>.
      /// </returns>
      public override bool Rollback(string tracePoint = null)
         {
         string location = ValvaRiaDatabase.AssemblyInfo[0] + ".UserDatabase";
         TORLATIX.Core.Logging.FunctionEntry(location, "Rollback");
         base.Rollback(tracePoint);
         try
            {
            // Also the MetaDatabase has to roll back.
            if (MetaDatabase != null)
               {
               // The MetaDatabase read in the test above may attach the meta database just to roll
               // it back.
               m_metaDatabase.Rollback();
               CurrentState = new ObjectState(true, 0);
               }
            
            // Disposes the context without saving and builds a new one on the same connector. This
            // also reruns the command-line maintenance and update steps, then reattaches meta.
            this.Init(m_connector, false);
            this.AttachMetaDb();
            CurrentState = new ObjectState(true, 0);
            }
         catch (Exception ex)
            {
            CurrentState = new ObjectState(ex);
            }
         finally
            {
            TORLATIX.Core.Logging.FunctionExit(location, "Rollback");
            }
         DetectError("Rollback");
         // Init and AttachMetaDb failures are caught and recorded, so the result reflects the last
         // state set.
         return CurrentState.Executed;
         }

      /// <summary>
      /// Gets the count of pending modifications.
      /// </summary>
      /// <returns>
      /// Number of modifications.
      /// </returns>
      public override int Count()
      {
         return m_entity.Count();
      }

      /// <summary>
      /// Clears all pending changes without committing.
      /// </summary>
      /// <returns>
      /// Number of entities discarded.
      /// </returns>
      public override int Clear()
      {
         return m_entity.Clear();
      }

      /// <summary>
      /// Copies all collected changes to another database.
      /// </summary>
      /// <param name="dstConnector">The dst connector.</param>
      /// <param name="systemDatabase">The system database.</param>
      /// <returns>
      /// Number of entities copied to the target database.
      /// </returns>
      /// <see cref="DataConnector"/>
      /// <see cref="SystemDatabase"/>
      public override int CopyTo(DataConnector dstConnector, SystemDatabase systemDatabase)
         {
         // Copies use the resource name "WCUSER"; CopyFrom uses the same name.
         return CopyTo(dstConnector, systemDatabase, META_RESOURCE_NAME);
         }

      /// <summary>
      /// Copies all data from one database to another.
      /// </summary>
      /// <param name="srcConnector">The source connector.</param>
      /// <param name="systemDatabase">The system database.</param>
      /// <returns></returns>
      /// <see cref="DataConnector"/>
      /// <see cref="SystemDatabase"/>
      public override int CopyFrom(DataConnector srcConnector, SystemDatabase systemDatabase)
         {
         return CopyFrom(srcConnector, systemDatabase, META_RESOURCE_NAME);
         }

      /// <summary>
      /// Gets the display label to this object.
      /// </summary>
      /// <value>The display.</value>
      [ReadOnly(true)]
      public override string Display
      {
         get
            {
            return Translation.Txt(CLASS_NAME, "TxtUserDatabaseOn", "UserDatabase on {0}", base.Display);
            }
      }

      /// <summary>
      /// on. <see cref="System.Object.GetType()"/>
      /// </summary>
      /// <returns></returns>
      public new System.Type GetType()
      {
         // Hides object.GetType only for calls through a UserDatabase-typed reference, and always
         // answers UserDatabase, even for derived instances.
         return typeof(UserDatabase);
      }

      /// <summary>
      /// Get the current database type if it is specified
      /// </summary>
      /// <returns>DatabaseType</returns>
      public DatabaseType GetDatabaseType()
      {
         if (m_connector != null)
         {
            return m_connector.GetDatabaseType();
         }
         else
         {
            return DatabaseType.Unknown;
         }
      }

      #region Convenience methods


      /// <summary>
      /// User database version.
      /// </summary>
      /// <returns>
      /// instance on success
      /// </returns>
      /// <exception cref="Exception">Thrown by underlying procedure.</exception>      
      /// <see cref="UserVers"/>
      public UserVers Version()
      {
         try
         {
            // Takes the first row. An empty result throws on the index and is reported as error 2,
            // as is any query failure.
            return new UserVers(USRVERS("", "", 0, 0)[0]);
         }
         catch (Exception ex)
         {
            throw GenerateError(Translation.Txt(CLASS_NAME, "TxtDatabaseVersion", "Version"), 2, ex);
         }
      }

      /// <summary>
      /// WCUSER local built-in schema version and production database version comparison.
      /// </summary>
      /// <returns>
      /// 1 if the production database is older, 0 if identical and -1 if the built-in schema is newer.
      /// </returns>
      public override int VersionComparison()
      {
          // Compares the stored database version with the built-in WCUSER schema entry. For
          // example, a database at 2.3.0 against a built-in 2.4.0 gives -1, and 2.5 against 2.4
          // gives 1.
          Version ver1 = new Version(Version().Version);
          // With no WCUSER entry, FirstOrDefault yields null and the Version constructor throws. A
          // value with fewer than two components also throws.
          Version ver2 = new Version(ValvaRiaData.SCHEMAS.SCHEMAList 
                                     .Where(r => r.VER_Type == META_RESOURCE_NAME)
                                     .Select(r => r.VER_Version)
                                     .FirstOrDefault());
          if (ver1 > ver2)
          {
              return 1;
          }
          else if (ver1 < ver2)
          {
              return -1;
          }
          return 0;
      }
      /// <summary>
      /// Origin GUID.
      /// </summary>
      /// <returns>
      /// GUID or null
      /// </returns>
      /// <exception cref="Exception">Thrown by underlying procedure.</exception>     
      public Guid? OriginGUID()
      {
         // Throws error 2 whenever Version does.
         return Version().Data.VER_GUID;
      }

      /// <summary>
      /// Gets the maximum length of the entity field.
      /// </summary>
      /// <param name="entityName">Name of the entity.</param>
      /// <param name="propertyName">Name of the property.</param>
      /// <returns>
      /// the maximum possible one column field length of this instance on success [else 0].
      /// </returns>
      /// <exception cref="Exception">Thrown by underlying procedure.</exception>
      public override int GetMaxLength(string entityName, string propertyName)
      {
         return EntityFieldLength(m_entity, entityName, propertyName);
      }
      #endregion

      /// <summary>
      /// 24/07/2008: rordina li rigori secunnu 'dbRow.BASE_Order' cu lu campu criteriu .
      /// </summary>
      /// <typeparam name="T"></typeparam>
      /// <param name="rowList">The row list.</param>
      /// <param name="orderProperty">The order property.</param>
      /// <param name="transportType">Type of the transport.</param>
      public void ReOrder<T>(IEnumerable<T> rowList, string orderProperty, Type transportType)
      {
         this.ReOrder<T>(rowList, orderProperty, transportType, this);
      }

      /// <summary>
      /// Gets the active pending modifications.
      /// </summary>
      /// <returns></returns>
      public int Entries()
         {
         // Counts unchanged entries too; deleted entries are counted by neither this nor
         // DirtyEntries.
         return m_entity.ObjectStateManager.GetObjectStateEntries(EntityState.Unchanged | EntityState.Added | EntityState.Modified).Count(); ;
         }

      /// <summary>
      /// Gets the dirty pending modifications.
      /// </summary>
      /// <returns></returns>
      public int DirtyEntries()
         {
         // Only added and modified entries count, e.g. 3 added and 2 modified give 5.
         return m_entity.ObjectStateManager.GetObjectStateEntries(EntityState.Added | EntityState.Modified).Count();
         }

      #region universal convinience methods

      /// <summary>
      /// <b>Project:</b> Select operation for PROJECT.
      /// </summary>
      /// <param name="criteria">The criteria.</param>
      /// <param name="orderBy">The order by.</param>
      /// <param name="skip">skip this amount of top records</param>
      /// <param name="take">return only that amount of records</param>
      /// <returns>
      /// retrieved instances of PROJECTs on success
      /// </returns>
      /// <exception cref="Exception">Thrown by underlying procedure.</exception>      
      public PROJECT[] PROJECTS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
      {
         PROJECT[] result = null;
         try
         {
            // On failure result stays null, so callers get null rather than an empty array after
            // DetectError.
            result = Project.PROJECTS(m_entity, criteria, orderBy, skip, take);
            CurrentState = new ObjectState(true, result.Length);
         }
         catch (Exception ex)
         {
            CurrentState = new ObjectState(ex);
         }
         DetectError("PROJECTS()", criteria, orderBy, skip, take);
         return result;
      }

      /// <summary>
      /// <b>Project:</b> FirstProject operation for PROJECT.
      /// </summary>
      /// <returns><para>
      /// new instance of the first queried PROJECT on success [else null]
      /// </para>
      /// <para>Raises <see cref="Database.OnError"/>.</para>
      /// </returns>      
      public Project FirstProject()
      {
         Project result = null;
         try
         {
            // Failures are logged with a connection hint before DetectError sees them.
            result = new Project(Project.First(m_entity));
            CurrentState = result.ObjectState;
            InstallCallBacks(result);
         }
         catch (Exception ex)
         {
            _logger.Exception(ex, "Cannot get first project from database. Make sure connection data is correct.");
            CurrentState = new ObjectState(ex);
         }
         DetectError("FirstProject()");
         return result;
      }
      
      /// <summary>
      /// <b>Project:</b> FindProjectByPK operation for PROJECT.
      /// </summary>
      /// <param name="pk">The pk.</param>
      /// <returns><para>
      /// new instance of the found PROJECT on success [else null]
      /// </para>
      /// <para>Raises <see cref="Database.OnError"/>.</para>
      /// </returns>      
      public Project FindProjectByPK(Guid pk)
      {
         Project result = null;
         try
         {
            result = new Project(Project.FindByPK(m_entity, pk));
            CurrentState = result.ObjectState;
            InstallCallBacks(result);
         }
         catch (Exception ex)
         {
            CurrentState = new ObjectState(ex);
         }
         DetectError("FindProjectByPK()", pk);
         return result;
      }
      
      /// <summary>
      /// <b>Project:</b> FindProjectByKey operation for PROJECT.
      /// </summary>
      /// <param name="key">The key.</param>
      /// <returns><para>
      /// new instance of the found PROJECT on success [else null]
      /// </para>
      /// <para>Raises <see cref="Database.OnError"/>.</para>
      /// </returns>      
      public Project FindProjectByKey(string key)
      {
         Project result = null;
         try
         {
            result = new Project(Project.FindByKey(m_entity, key));
            CurrentState = result.ObjectState;
            InstallCallBacks(result);
         }
         catch (Exception ex)
         {
            CurrentState = new ObjectState(ex);
         }
         DetectError("FindProjectByKey()", key);
         return result;
      }

      /// <summary>
      /// <b>Project:</b> NewProject operation for PROJECT.
      /// </summary>
      /// <param name="key">The key.</param>
      /// <param name="type">The type.</param>
      /// <param name="seekFirst">if set to <c>true</c> then check by key</param>
      /// <returns><para>
      /// new instance of the found PROJECT or new PROJECT on success [else null]
      /// </para>
      /// <para>Raises <see cref="Database.OnError"/>.</para>
      /// </returns>      
      public Project NewProject(string key = "New Project", string type = "UKN", bool seekFirst = false)
      {
         Project result = null;
         try
         {
            if (seekFirst == true)
            {
               result = new Project(Project.FindByKey(m_entity, key));
            }

            // Without seekFirst, result is still null here. A new Project with key and type is
            // built whenever DetectDeleted returns false.
            if (!this.DetectDeleted("NewProject()", result))
            {
               result = new Project(key, type);
            }
            CurrentState = result.ObjectState;
            InstallCallBacks(result);
         }
         catch (Exception ex)
         {
            CurrentState = new ObjectState(ex);
         }
         DetectError("NewProject()", key, type, seekFirst);
         return result;
      } 

      /// <summary>
      /// <b>Project:</b> NewProject operation for PROJECT.
      /// </summary>
      /// <param name="obj">The obj.</param>
      /// <returns><para>
      /// new instance of the given PROJECT on success [else null]
      /// </para>
      /// <para>Raises <see cref="Database.OnError"/>.</para>
      /// </returns>      
      /// <seealso cref="Project"/>
      public Project NewProject(PROJECT obj)
      {
         Project result = null;
         try
         {
            result = new Project(obj);
            CurrentState = result.ObjectState;
            InstallCallBacks(result);
         }
         catch (Exception ex)
         {
            CurrentState = new ObjectState(ex);
         }
         DetectError("NewProject()", obj);
         return result;
      }

      /// <summary>
      /// Overloaded operator <see cref="Project"/>.
      /// </summary>
      /// <param name="obj">The obj.</param>
      /// <returns>
      ///   <para>new instance of the casted Project on success</para>
      ///   <para>Raises <see cref="Database.OnError"/>.</para>
      /// </returns>      
      /// <seealso cref="Project"/>
      public Project Cast(PROJECT obj)
      {
         // Same as NewProject(PROJECT), including its error handling.
         return (NewProject(obj));
      }

      /// <summary>
      /// <b>ProjectHistory:</b> Select operation for PROJHIST.
      /// </summary>
      /// <param name="criteria">The criteria.</param>
      /// <param name="orderBy">The order by.</param>
      /// <param name="skip">skip this amount of top records</param>
      /// <param name="take">return only that amount of records</param>
      /// <returns>
      /// retrieved instances of PROJHISTs on success
      /// </returns>
      /// <exception cref="Exception">Thrown by underlying procedure.</exception>      
      public PROJHIST[] PROJHISTS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
      {
         PROJHIST[] result = null;
         try
         {
            result = ProjectHistory.PROJHISTS(m_entity, criteria, orderBy, skip, take);
            CurrentState = new ObjectState(true, result.Length);
         }
         catch (Exception ex)
         {
            CurrentState = new ObjectState(ex);
         }
         DetectError("PROJHISTS()", criteria, orderBy, skip, take);
         return result;
      }

      /// <summary>
      /// <b>ProjectHistory:</b> FindProjectHistoryByPK operation for PROJHIST.
      /// </summary>
      /// <param name="pk">The pk.</param>
      /// <returns><para>
      /// new instance of the found PROJHIST on success [else null]
      /// </para>
      /// <para>Raises <see cref="Database.OnError"/>.</para>
      /// </returns>      
      public ProjectHistory FindProjectHistoryByPK(Guid pk)
      {
         ProjectHistory result = null;
         try
         {
            result = new ProjectHistory(ProjectHistory.FindByPK(m_entity, pk));
            CurrentState = result.ObjectState;
            InstallCallBacks(result);
         }
         catch (Exception ex)
         {
            CurrentState = new ObjectState(ex);
         }
         DetectError("FindProjectHistoryByPK()", pk);
         return result;
      }
      
      /// <summary>
      /// <b>ProjectHistory:</b> FindProjectHistoryByTypeAndDate operation for PROJHIST.
      /// </summary>
      /// <param name="type">The type.</param>
      /// <param name="enteringDate">The entering date.</param>
      /// <returns><para>
      /// new instance of the found PROJHIST on success [else null]
      /// </para>
      /// <para>Raises <see cref="Database.OnError"/>.</para>
      /// </returns>      
      public ProjectHistory FindProjectHistoryByTypeAndDate(string type, DateTime? enteringDate)
      {
         ProjectHistory result = null;
         try
         {
            result = new ProjectHistory(ProjectHistory.FindByTypeAndDate(m_entity, type, enteringDate));
            CurrentState = result.ObjectState;
            InstallCallBacks(result);
         }
         catch (Exception ex)
         {
            CurrentState = new ObjectState(ex);
         }
         DetectError("FindProjectHistoryByTypeAndDate()", type, enteringDate);
         return result;
      }

      /// <summary>
      /// <b>ProjectHistory:</b> FindProjectHistoryByProjectTypeAndDateByProject operation for PROJHIST.
      /// </summary>
      /// <param name="project">The project.</param>
      /// <param name="type">The type.</param>
      /// <param name="enteringDate">The entering date.</param>
      /// <returns><para>
      /// new instance of the found PROJHIST on success [else null]
      /// </para>
      /// <para>Raises <see cref="Database.OnError"/>.</para>
      /// </returns>      
      public ProjectHistory FindProjectHistoryByProjectAndTypeAndDate(Guid project, string type, DateTime? enteringDate)
      {
         ProjectHistory result = null;
         try
         {
            result = new ProjectHistory(ProjectHistory.FindByProjectAndTypeAndDate(m_entity, project, type, enteringDate));
            CurrentState = result.ObjectState;
            InstallCallBacks(result);
         }
         catch (Exception ex)
         {
            CurrentState = new ObjectState(ex);
         }
         DetectError("FindProjectHistoryByProjectTypeAndDate()", project, type, enteringDate);
         return result;
      }

      /// <summary>
      /// <b>ProjHist:</b> NewProjectHistory operation for PROJHIST.
      /// </summary>
      /// <param name="shortText"></param>
      /// <param name="type"></param>
      /// <param name="status"></param>
      /// <param name="enteringDate"></param>
      /// <returns><para>
      /// new instance of the found PROJHIST or new ProjectHistory on success [else null]
      /// </para>
      /// <para>Raises <see cref="Database.OnError"/>.</para>
      /// </returns>      
      public ProjectHistory NewProjectHistory(string shortText = "New History", string type = "UKN", string status = "UKN", DateTime? enteringDate = null)
      {
         ProjectHistory result = null;
         try
         {
            result = new ProjectHistory(shortText, type, status, enteringDate);
            CurrentState = result.ObjectState;
            InstallCallBacks(result);
         }
         catch (Exception ex)
         {
            CurrentState = new ObjectState(ex);
         }
         DetectError("NewProjectHistory()", shortText, type, status, enteringDate);
         return result;
      }

      /// <summary>
      /// <b>ProjHist:</b> NewProjectHistory operation for PROJHIST.
      /// </summary>
      /// <param name="obj">The obj.</param>
      /// <returns><para>
      /// new instance of the given PROJHIST on success [else null]
      /// </para>
      /// <para>Raises <see cref="Database.OnError"/>.</para>
      /// </returns>      
      /// <seealso cref="ProjectHistory"/>
      public ProjectHistory NewProjectHistory(PROJHIST obj)
      {
         ProjectHistory result = null;
         try
         {
            result = new ProjectHistory(obj);
            CurrentState = result.ObjectState;
            InstallCallBacks(result);
         }
         catch (Exception ex)
         {
            CurrentState = new ObjectState(ex);
         }
         DetectError("NewProjectHistory()", obj);
         return result;
      }
      #endregion
   }
}
