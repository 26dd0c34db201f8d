/*
 * Serves one WCF session with an Entity Framework object context for the WCUSER model: either a
 * private context or a shared one held in a numbered slot of DataSources.EntityRepository. Lock,
 * Commit and Rollback coordinate through m_lockGuid; once a lock is set, only a Commit or Rollback
 * carrying the same Guid gets through, and either one clears it. Count maps a type name string to
 * that business class's static Count, run against the current context. Failures are passed to
 * Error and reported in the returned ObjectState instead of being thrown. The static switches,
 * version string, last message and OnMessage handler are shared by every instance in the process.
 */
using System;
using System.Data;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.ServiceModel;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

#pragma warning disable 1591

namespace TORLATIX.ValvaRia.DataService
{
    #region UserService

    /// <summary>
    /// UserService
    /// </summary>

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Single, AddressFilterMode = AddressFilterMode.Any)]
    public sealed partial class UserService : IUserService
    {
        #region UserService

        /// <summary>
        /// Static, so it turns console output on or off for all sessions at once; Message raises
        /// OnMessage only while it is true.
        /// </summary>
        private static bool m_consoleEnabled;
        private static bool m_traceEnabled;
        /// <summary>
        /// Rollback does nothing unless this is true. With the default of false it returns a fresh
        /// ObjectState without touching the context or the lock.
        /// </summary>
        private static bool m_keepAlive = false;

        /// <summary>
        /// Public static field returned unchanged by ServiceVersion, shared by all instances.
        /// </summary>
        public static string m_serviceVersion;

        /// <summary>
        /// Static, so each call to Message from any session overwrites the text another session
        /// stored.
        /// </summary>
        private static string m_message;

        /// <summary>
        /// Zero-based slot in DataSources.EntityRepository, or -1 to use a private context. The int
        /// constructor decrements its argument, so a caller's 1 becomes slot 0 and a caller's 0
        /// becomes -1, which selects a private context.
        /// </summary>
        private int m_repositoryNumber;
        /// <summary>
        /// Context used by Commit, Rollback and Count. It is null after InitEntityDataSource fails;
        /// Commit and Count then throw inside their try blocks and report that exception in the
        /// ObjectState.
        /// </summary>
        private WCUSEREntities m_entity;

        /// <summary>
        /// Null means unlocked. Otherwise it holds the Guid that Commit or Rollback must present
        /// before they may proceed.
        /// </summary>
        private Guid? m_lockGuid = null;

        /// <summary>
        /// Static event shared by all instances; the OnMessage setter replaces every subscribed
        /// handler.
        /// </summary>
        private static event DataService_OnMessage m_onMessage;

        public static DataService_OnMessage OnMessage
        {
            get { return m_onMessage; }
            set { m_onMessage = value; }
        }

        public static bool ConsoleEnabled
        {
            get { return m_consoleEnabled; }
            set { m_consoleEnabled = value; }
        }

        public static bool TraceEnabled
        {
            get { return m_traceEnabled; }
            set { m_traceEnabled = value; }
        }

        public static bool KeepAlive
        {
            get { return m_keepAlive; }
            set { m_keepAlive = value; }
        }

        public string ServiceVersion()
        {
            // Trace is called before the static version string is returned.
            Trace("ServiceVersion");
            return m_serviceVersion;
        }

        public void Message(string message)
        {
            // The text is stored even when console output is off; only the event call depends on
            // ConsoleEnabled.
            m_message = message;
            if (m_consoleEnabled == true)
            {
                if (m_onMessage != null) 
                    m_onMessage(this, "Message: " + message + "!", ConsoleColor.Green, ConsoleColor.Black);
            }
        }

        public WCUSEREntities Entity
        {
            get { return m_entity; }
            set { m_entity = value; }
        }

        /// <summary>
        /// Points m_entity at a usable context. With a negative slot it always disposes any
        /// previous private context and builds a new one, whatever create is. With a slot it reuses
        /// the shared context unless that context is null or create is true. Any exception is
        /// logged and leaves m_entity null.
        /// </summary>
        private void InitEntityDataSource(bool create)
        {
            try
            {
                if (m_repositoryNumber < 0)
                {
                    if (m_entity != null)
                        m_entity.Dispose();

                    m_entity = new WCUSEREntities();
                    // Lazy loading is off, so related entities are loaded only when a query or an
                    // explicit load asks for them.
                    m_entity.ContextOptions.LazyLoadingEnabled = false;
                    m_entity.ContextOptions.ProxyCreationEnabled = true;
                }
                else
                {
                    // An index outside the repository range throws here; the catch below then sets
                    // m_entity to null.
                    VXDataRepository d = DataSources.EntityRepository[m_repositoryNumber];

                    // Replacing the shared context does not update other instances that already
                    // copied the old one into their m_entity.
                    if (d.RepositoryContext == null || create == true)
                    {
                        // The connection from EntityConnector is cast to EntityConnection. Any
                        // other connection type throws InvalidCastException, which the catch below
                        // handles.
                        d.RepositoryContext = new WCUSEREntities((EntityConnection)DataSources.EntityConnector(d, "WCUSER").Connection);
                        d.RepositoryContext.ContextOptions.LazyLoadingEnabled = false;
                        d.RepositoryContext.ContextOptions.ProxyCreationEnabled = true;
                    }

                    m_entity = (WCUSEREntities)d.RepositoryContext;
                }
            }
            catch (Exception e)
            {
                // The exception is not rethrown. A constructor that hits this still completes,
                // with a null context.
                Error("InitEntityDataSource", e);
                m_entity = null;
            }
        }

        #endregion
        #region UserService

        /// <summary>
        /// The -1 slot makes InitEntityDataSource create a private context for this instance.
        /// </summary>
        public UserService()
        {
            m_lockGuid = null;
            m_repositoryNumber = -1;
            InitEntityDataSource(false);
        }

        public UserService(int repositoryNumber) : base()
        {
            m_lockGuid = null;
            // The pre-decrement converts the caller's number to the zero-based slot, for example 3
            // becomes index 2.
            m_repositoryNumber = --repositoryNumber;
            InitEntityDataSource(false);
        }

        /// <summary>
        /// Lock
        /// </summary>
        public ObjectState Lock(Guid lockGuid)
        {
            // Saves pending changes, then takes the lock. Records reports 1 when the lock was
            // taken and -1 when another Guid already holds it.
            Trace("Lock", lockGuid);

            ObjectState objectState = new ObjectState();
            if (m_lockGuid == null)
            {
                // The lock is still null at this point, so Commit with a null Guid passes its lock
                // check and saves. Its Executed and Exception results are kept in the returned
                // state.
                objectState = Commit(0, "", null);
                m_lockGuid = lockGuid;
                // Records is overwritten to 1 after the commit, even if that commit reported an
                // exception, so Executed shows whether the save worked.
                objectState.Records = 1;
            }
            else
                objectState.Records = -1;

            return (objectState);
        }

        /// <summary>
        /// Commit
        /// </summary>
        public ObjectState Commit(Int32 options, String tracePoint, Guid? lockGuid)
        {
            Trace("Commit", options, tracePoint, lockGuid);

            ObjectState objectState = new ObjectState();
            try
            {
                // With a lock held, a different or null Guid gets BusyException and nothing is
                // saved. A matching Guid clears the lock before saving, so the lock is released
                // even if SaveChanges fails.
                if (m_lockGuid != null)
                {
                    if (lockGuid != m_lockGuid)
                    {
                        objectState.BusyException = true;
                        return (objectState);
                    }

                    m_lockGuid = null;
                }

                // Records holds the number of objects SaveChanges wrote.
                objectState.Records = m_entity.SaveChanges();
                m_entity.AcceptAllChanges();
                objectState.Executed = true;
            }
            catch (UpdateException e)
            {
                Error("Commit", e);
                objectState.Executed = false;
                objectState.Exception = e.Message;
                if (e.InnerException != null)
                {
                    objectState.InnerException = e.InnerException.Message;
                    System.Data.SqlClient.SqlException sqlException = e.InnerException as System.Data.SqlClient.SqlException;
                    // SQL Server error numbers 2601 and 2627 are duplicate key and unique
                    // constraint violations, which are reported through DuplicateException.
                    if (sqlException != null && (sqlException.Number == 2601 || sqlException.Number == 2627))
                        objectState.DuplicateException = true;
                }
                // Close is called here with true, and the finally block calls it again with false,
                // so a failed commit reaches Close twice.
                Close("Commit", true);
            }
            catch (Exception e)
            {
                Error("Commit", e);
                objectState.Executed = false;
                objectState.Exception = e.Message;
                if (e.InnerException != null)
                    objectState.InnerException = e.InnerException.Message;
                Close("Commit", true);
            }
            finally
            {
                // Also runs on the early BusyException return, because a return inside try still
                // executes finally.
                Close("Commit", false);
            }

            return (objectState);
        }

        /// <summary>
        /// Rollback
        /// </summary>
        public ObjectState Rollback(Int32 options, String tracePoint, Guid? lockGuid)
        {
            Trace("Rollback", options, tracePoint, lockGuid);

            ObjectState objectState = new ObjectState();
            // Without KeepAlive the lock, context and Executed flag are all left as they were, and
            // the caller gets a default ObjectState.
            if (m_keepAlive == true)
            {
                try
                {
                    if (m_lockGuid != null)
                    {
                        // Same rule as in Commit: a mismatched Guid returns BusyException, and the
                        // return skips the InitEntityDataSource call below.
                        if (lockGuid != m_lockGuid)
                        {
                            objectState.BusyException = true;
                            return (objectState);
                        }

                        m_lockGuid = null;
                    }

                    // For a shared slot the shared context is disposed and cleared, which drops
                    // unsaved changes for every session using that slot. A private context is not
                    // disposed here; InitEntityDataSource disposes it below.
                    if (m_repositoryNumber >= 0)
                    {
                        // If the slot's context is already null this throws
                        // NullReferenceException, and the catch below reports it.
                        DataSources.EntityRepository[m_repositoryNumber].RepositoryContext.Dispose();
                        DataSources.EntityRepository[m_repositoryNumber].RepositoryContext = null;
                    }

                    objectState.Executed = true;
                }
                catch (Exception e)
                {
                    Error("Rollback", e);
                    objectState.Executed = false;
                    objectState.Exception = e.Message;
                    if (e.InnerException != null)
                        objectState.InnerException = e.InnerException.Message;
                }
                // Runs after both success and a caught exception. With create set to true it
                // builds a fresh context for the shared slot; for a private context it disposes
                // the old one and creates a new one.
                InitEntityDataSource(true);
            }
            return (objectState);
        }

        /// <summary>
        /// Count
        /// </summary>
        public ObjectState Count(string typeName, string criteria)
        {
            // Matches typeName against each business class's short Type.Name with case-sensitive
            // string equality. For example, "Node" calls Node.Count with the current context and
            // the caller's criteria string.
            Trace("Count", typeName, criteria);

            ObjectState objectState = new ObjectState();
            try
            {
                if (typeName == typeof(Project).Name) objectState.Records = Project.Count(m_entity, criteria);
                else
                if (typeName == typeof(ProjectHistory).Name) objectState.Records = ProjectHistory.Count(m_entity, criteria);
                else
                if (typeName == typeof(ProjectPX).Name) objectState.Records = ProjectPX.Count(m_entity, criteria);
                else
                if (typeName == typeof(TechAsset).Name) objectState.Records = TechAsset.Count(m_entity, criteria);
                else
                if (typeName == typeof(TechAssetPX).Name) objectState.Records = TechAssetPX.Count(m_entity, criteria);
                else
                if (typeName == typeof(Leg).Name) objectState.Records = Leg.Count(m_entity, criteria);
                else
                if (typeName == typeof(Docu).Name) objectState.Records = Docu.Count(m_entity, criteria);
                else
                if (typeName == typeof(_Location).Name) objectState.Records = _Location.Count(m_entity, criteria);
                else
                if (typeName == typeof(GeoObject).Name) objectState.Records = GeoObject.Count(m_entity, criteria);
                else
                if (typeName == typeof(Polyline).Name) objectState.Records = Polyline.Count(m_entity, criteria);
                else
                if (typeName == typeof(_Point).Name) objectState.Records = _Point.Count(m_entity, criteria);
                else
                if (typeName == typeof(Job).Name) objectState.Records = Job.Count(m_entity, criteria);
                else
                if (typeName == typeof(JobPos).Name) objectState.Records = JobPos.Count(m_entity, criteria);
                else
                if (typeName == typeof(JobPX).Name) objectState.Records = JobPX.Count(m_entity, criteria);
                else
                if (typeName == typeof(LateralSection).Name) objectState.Records = LateralSection.Count(m_entity, criteria);
                else
                if (typeName == typeof(LsConnection).Name) objectState.Records = LsConnection.Count(m_entity, criteria);
                else
                if (typeName == typeof(LsHistory).Name) objectState.Records = LsHistory.Count(m_entity, criteria);
                else
                if (typeName == typeof(LsPX).Name) objectState.Records = LsPX.Count(m_entity, criteria);
                else
                if (typeName == typeof(LsStatistics).Name) objectState.Records = LsStatistics.Count(m_entity, criteria);
                else
                if (typeName == typeof(LsReport).Name) objectState.Records = LsReport.Count(m_entity, criteria);
                else
                if (typeName == typeof(LsInspection).Name) objectState.Records = LsInspection.Count(m_entity, criteria);
                else
                if (typeName == typeof(LsObservation).Name) objectState.Records = LsObservation.Count(m_entity, criteria);
                else
                if (typeName == typeof(LsObsMM).Name) objectState.Records = LsObsMM.Count(m_entity, criteria);
                else
                if (typeName == typeof(LsMes).Name) objectState.Records = LsMes.Count(m_entity, criteria);
                else
                if (typeName == typeof(LsMesPoint).Name) objectState.Records = LsMesPoint.Count(m_entity, criteria);
                else
                if (typeName == typeof(LsUdc).Name) objectState.Records = LsUdc.Count(m_entity, criteria);
                else
                if (typeName == typeof(LsUdf).Name) objectState.Records = LsUdf.Count(m_entity, criteria);
                else
                if (typeName == typeof(LsUdv).Name) objectState.Records = LsUdv.Count(m_entity, criteria);
                else
                if (typeName == typeof(Node).Name) objectState.Records = Node.Count(m_entity, criteria);
                else
                if (typeName == typeof(NodeHistory).Name) objectState.Records = NodeHistory.Count(m_entity, criteria);
                else
                if (typeName == typeof(NodePX).Name) objectState.Records = NodePX.Count(m_entity, criteria);
                else
                if (typeName == typeof(NodePart).Name) objectState.Records = NodePart.Count(m_entity, criteria);
                else
                if (typeName == typeof(NodeEntry).Name) objectState.Records = NodeEntry.Count(m_entity, criteria);
                else
                if (typeName == typeof(NodeCover).Name) objectState.Records = NodeCover.Count(m_entity, criteria);
                else
                if (typeName == typeof(NodeBuilding).Name) objectState.Records = NodeBuilding.Count(m_entity, criteria);
                else
                if (typeName == typeof(NodeStatistics).Name) objectState.Records = NodeStatistics.Count(m_entity, criteria);
                else
                if (typeName == typeof(NodeReport).Name) objectState.Records = NodeReport.Count(m_entity, criteria);
                else
                if (typeName == typeof(NodeInspection).Name) objectState.Records = NodeInspection.Count(m_entity, criteria);
                else
                if (typeName == typeof(NodeObservation).Name) objectState.Records = NodeObservation.Count(m_entity, criteria);
                else
                if (typeName == typeof(NodeObsMM).Name) objectState.Records = NodeObsMM.Count(m_entity, criteria);
                else
                if (typeName == typeof(NodeUdc).Name) objectState.Records = NodeUdc.Count(m_entity, criteria);
                else
                if (typeName == typeof(NodeUdf).Name) objectState.Records = NodeUdf.Count(m_entity, criteria);
                else
                if (typeName == typeof(NodeUdv).Name) objectState.Records = NodeUdv.Count(m_entity, criteria);
                else
                if (typeName == typeof(NodeMes).Name) objectState.Records = NodeMes.Count(m_entity, criteria);
                else
                if (typeName == typeof(NodeMesPoint).Name) objectState.Records = NodeMesPoint.Count(m_entity, criteria);
                else
                if (typeName == typeof(Section).Name) objectState.Records = Section.Count(m_entity, criteria);
                else
                if (typeName == typeof(SecSocket).Name) objectState.Records = SecSocket.Count(m_entity, criteria);
                else
                if (typeName == typeof(SecHistory).Name) objectState.Records = SecHistory.Count(m_entity, criteria);
                else
                if (typeName == typeof(SecPX).Name) objectState.Records = SecPX.Count(m_entity, criteria);
                else
                if (typeName == typeof(SecStatistics).Name) objectState.Records = SecStatistics.Count(m_entity, criteria);
                else
                if (typeName == typeof(SecReport).Name) objectState.Records = SecReport.Count(m_entity, criteria);
                else
                if (typeName == typeof(SecInspection).Name) objectState.Records = SecInspection.Count(m_entity, criteria);
                else
                if (typeName == typeof(SecObservation).Name) objectState.Records = SecObservation.Count(m_entity, criteria);
                else
                if (typeName == typeof(SecObsMM).Name) objectState.Records = SecObsMM.Count(m_entity, criteria);
                else
                if (typeName == typeof(SecMes).Name) objectState.Records = SecMes.Count(m_entity, criteria);
                else
                if (typeName == typeof(SecMesPoint).Name) objectState.Records = SecMesPoint.Count(m_entity, criteria);
                else
                if (typeName == typeof(SecUdc).Name) objectState.Records = SecUdc.Count(m_entity, criteria);
                else
                if (typeName == typeof(SecUdf).Name) objectState.Records = SecUdf.Count(m_entity, criteria);
                else
                if (typeName == typeof(SecUdv).Name) objectState.Records = SecUdv.Count(m_entity, criteria);
                else
                if (typeName == typeof(UserTemplate).Name) objectState.Records = UserTemplate.Count(m_entity, criteria);
                else
                if (typeName == typeof(UserVariant).Name) objectState.Records = UserVariant.Count(m_entity, criteria);
                else
                if (typeName == typeof(UserClass).Name) objectState.Records = UserClass.Count(m_entity, criteria);
                else
                if (typeName == typeof(UserSymbol).Name) objectState.Records = UserSymbol.Count(m_entity, criteria);
                else
                if (typeName == typeof(UserColumn).Name) objectState.Records = UserColumn.Count(m_entity, criteria);
                else
                if (typeName == typeof(UserListItem).Name) objectState.Records = UserListItem.Count(m_entity, criteria);
                else
                if (typeName == typeof(UserTrash).Name) objectState.Records = UserTrash.Count(m_entity, criteria);
                else
                if (typeName == typeof(UserVers).Name) objectState.Records = UserVers.Count(m_entity, criteria);

                // Also reached when typeName matches no class, so an unknown name returns Executed
                // true with Records not assigned by this method.
                objectState.Executed = true;
            }
            catch (Exception e)
            {
                Error("Count", e);
                objectState.Executed = false;
                objectState.Exception = e.Message;
                if (e.InnerException != null)
                    objectState.InnerException = e.InnerException.Message;
            }
            finally
            {
                // Called on every path, success or failure, with false.
                Close("Count", false);
            }
            return (objectState);
        }

        #endregion
    }
    #endregion
}
