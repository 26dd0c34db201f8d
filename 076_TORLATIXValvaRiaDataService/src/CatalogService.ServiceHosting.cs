/*
 * Runs catalog-version updates and deletions against the shared entity context, turning any
 * exception into an ObjectState instead of letting it escape. It also defines the plain
 * configuration types for hosted services, base addresses and data repositories. Each public
 * operation traces its arguments and calls the business layer. Its finally block then calls Save
 * and then Close. Both act on persistence only when m_keepAlive is false: Save commits and accepts
 * changes, and Close disposes the repository context and calls InitEntityDataSource(true). Console
 * text from Trace, Error and Close goes only through the optional m_onMessage callback, gated by
 * the static trace and console flags.
 */
using System;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using CatVers = TORLATIX.ValvaRia.Business.CatVers;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class CatalogService : ICatalogService
    {
        #region members, initialize

        /// <summary>
        /// With these defaults the context is kept alive, so Save and Close neither commit nor
        /// dispose, and no trace or error text reaches m_onMessage until the flags are changed.
        /// </summary>
        static CatalogService()
        {
            m_consoleEnabled = false;
            m_traceEnabled = false;
            m_keepAlive = true;
            m_serviceVersion = null;
            m_message = null;
        }

        #endregion

        #region catVers Save, Delete

        /// <summary>
        /// Updates one catalog version through the business layer and returns its ObjectState; an
        /// exception from the update becomes an error state rather than propagating to the service
        /// caller.
        /// </summary>
        public ObjectState UpdateCatVers(TORLATIX.ValvaRia.Business.CatVers catVer)
        {
            Trace( MethodInfo.GetCurrentMethod().Name, catVer );

            ObjectState state = null;
            try
            {
                state = TORLATIX.ValvaRia.Business.BaseObjects.Update(m_entity, catVer);
            }
            catch ( Exception err )
            {
                Error(MethodInfo.GetCurrentMethod().Name, err);
                state = new ObjectState(err);
            }
            finally
            {
                // Save runs before Close because Close may dispose the repository context when
                // keep-alive is off; a failing save replaces the state returned here, even after a
                // successful update.
                Save(ref state);
                Close(MethodInfo.GetCurrentMethod().Name);
            }
            return state;
        }

        /// <summary>
        /// Deletes one catalog version, passing the undo point, user, workstation and options
        /// straight to CatVers.Delete, and follows the same error, save and close sequence as
        /// UpdateCatVers.
        /// </summary>
        public ObjectState DeleteCatVers(CatVers catVer, 
            DateTime undoPoint, string user, string workstation, 
            int options)
        {
            Trace( MethodInfo.GetCurrentMethod().Name, catVer, undoPoint, user, workstation, options );

            ObjectState state = null;
            try
            {
                state = CatVers.Delete(m_entity, catVer, undoPoint, user, workstation, options);
            }
            catch (Exception err)
            {
                Error(MethodInfo.GetCurrentMethod().Name, err);
                state = new ObjectState(err);
            }
            finally
            {
                Save(ref state);
                Close(MethodInfo.GetCurrentMethod().Name);
            }
            return state;
        }

        #endregion

        #region service functions/methods

        #region data functions

        /// <summary>
        /// Writes an entry line only when both the trace and console flags are on; the method name
        /// is passed in by the caller rather than looked up here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Trace(string method, params object[] paramArray)
        {
            if (m_traceEnabled && m_consoleEnabled)
            {
                string printMessage = "In " + method + "(";
                foreach (var o in paramArray) printMessage += o + ", ";
                // For Trace("Foo", 1, 2) the loop builds "In Foo(1, 2, " and the Substring drops
                // the trailing comma and space, giving "In Foo(1, 2)"; a null argument
                // concatenates as an empty string.
                printMessage = printMessage.Substring(0, printMessage.Length - 2) + ")";
                // m_onMessage is called only when set; otherwise nothing is written.
                if (m_onMessage != null) m_onMessage(this, printMessage, ConsoleColor.Yellow, ConsoleColor.Black);
            }
        }

        /// <summary>
        /// Reports the exception message whenever console output is on, regardless of the trace
        /// flag, and never rethrows, so each caller decides what state to return.
        /// </summary>
        private void Error(string method, Exception err)
        {
            if (m_consoleEnabled)
            {
                string printMessage = "Error in " + method + "... " + err.Message + Environment.NewLine;
                if (m_onMessage != null) m_onMessage(this, printMessage, ConsoleColor.Yellow, ConsoleColor.Red);
            }
        }

        /// <summary>
        /// Logs the exit when tracing. Then, when keep-alive is off or force is true, it disposes
        /// and clears the repository's context and calls InitEntityDataSource(true).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Close(string method, bool force = false)
        {
            if (m_traceEnabled && m_consoleEnabled)
            {
                string printMessage = "... leaving " + method + "(" + force + ")";
                if (m_onMessage != null)
                {
                    m_onMessage(this, printMessage, ConsoleColor.Yellow, ConsoleColor.Black);
                    // Counting unchanged, added and modified entries shows how many objects the
                    // context still holds after the operation.
                    var entrys = m_entity.ObjectStateManager.GetObjectStateEntries(
                    EntityState.Unchanged | EntityState.Added | EntityState.Modified);
                    m_onMessage(this, "... still open " + entrys.Count(), ConsoleColor.Yellow, ConsoleColor.Black);
                }
            }

            if (!m_keepAlive || force)
            {
                try
                {
                    // A negative m_repositoryNumber skips disposal; otherwise it indexes
                    // DataSources.EntityRepository, so that list must be assigned and contain that
                    // index.
                    if (m_repositoryNumber >= 0)
                    {
                        DataSources.EntityRepository[m_repositoryNumber].RepositoryContext.Dispose();
                        DataSources.EntityRepository[m_repositoryNumber].RepositoryContext = null;
                    }
                }
                catch (Exception err)
                {
                    // A failed dispose is only reported, so InitEntityDataSource below still runs.
                    Error(MethodInfo.GetCurrentMethod().Name, err);
                }
                InitEntityDataSource(true);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Save(ref ObjectState state)
        {
            // With keep-alive on, changes stay pending in the context and nothing is written here.
            if (!m_keepAlive)
            {
                try
                {
                    // AcceptAllChanges follows SaveChanges so tracked entries return to the
                    // unchanged state after a successful write.
                    m_entity.SaveChanges();
                    m_entity.AcceptAllChanges();
                }
                catch (Exception err)
                {
                    // Save failures are reported to the console and returned in the caller's
                    // ObjectState.
                    Error(MethodInfo.GetCurrentMethod().Name, err);
                    state = new ObjectState(err);
                }
            }
        }

        #endregion 

        #endregion
    }

    /// <summary>
    /// Static holder for assembly details and the shared library instances used by the data
    /// service.
    /// </summary>
    public static class DataService
    {
        #region assembly info

        static internal CoreLib CoreLib = new CoreLib();

        [System.ComponentModel.ReadOnly( true )]
        public static string[] AssemblyInfo
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The array always has three elements in this order: assembly name, file location
                // and version string.
                return new string[] { System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                    System.Reflection.Assembly.GetExecutingAssembly().Location,
                    System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() };
            }
        }

        /// <summary>
        /// Being static and parameterless, it returns the DataService type itself, since a static
        /// class has no instance on which to call object.GetType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Type GetType()
        {
            return typeof( DataService );
        }
        #endregion

        internal static DataServiceLib ServiceLib = new DataServiceLib();
    }

    public class DataServiceLib
    {
        public DataServiceLib() { }
    }

    #region classes

    /// <summary>
    /// Pairs a numbered base URL with the service host that listens on it; the listener stays null
    /// until assigned.
    /// </summary>
    [Serializable]
    public class VXBaseAddress
    {
        int m_baseAddressNumber;
        string m_baseAddressUrl;
        VXServiceHost m_baseAddressListener = null;

        public int BaseAddressNumber { get { return m_baseAddressNumber; } set { m_baseAddressNumber = value; } }
        public string BaseAddressUrl { get { return m_baseAddressUrl; } set { m_baseAddressUrl = value; } }

        public VXBaseAddress(int baseAddressNumber, string baseAddressUrl)
        {
            m_baseAddressNumber = baseAddressNumber;
            m_baseAddressUrl = baseAddressUrl;
        }

        public VXServiceHost BaseAddressListener { get { return m_baseAddressListener; } set { m_baseAddressListener = value; } }
    }

    /// <summary>
    /// Holds connection settings for one numbered repository together with its live ObjectContext.
    /// Status defaults to "Offline", and user and password default to null. The context stays null
    /// until set, and CatalogService.Close sets it back to null after disposing it.
    /// </summary>
    [Serializable]
    public class VXDataRepository
    {
        int m_repositoryNumber;
        string m_repositoryType;
        string m_repositorySource;
        string m_repositoryName;
        string m_repositoryUser;
        string m_repositoryPassword;

        string m_repositoryStatus;
        ObjectContext m_repositoryContext = null;

        public int RepositoryNumber { get { return m_repositoryNumber; } set { m_repositoryNumber = value; } }
        public string RepositoryType { get { return m_repositoryType; } set { m_repositoryType = value; } }
        public string RepositorySource { get { return m_repositorySource; } set { m_repositorySource = value; } }
        public string RepositoryName { get { return m_repositoryName; } set { m_repositoryName = value; } }
        public string RepositoryUser { get { return m_repositoryUser; } set { m_repositoryUser = value; } }
        public string RepositoryPassword { get { return m_repositoryPassword; } set { m_repositoryPassword = value; } }
        public string RepositoryStatus { get { return m_repositoryStatus; } set { m_repositoryStatus = value; } }

        public VXDataRepository(int repositoryNumber, string repositoryType, string repositorySource, string repositoryName,
            string repositoryUser = null, string repositoryPassword = null, string repositoryStatus = "Offline")
        {
            m_repositoryNumber = repositoryNumber;
            m_repositoryType = repositoryType;
            m_repositorySource = repositorySource;
            m_repositoryName = repositoryName;
            m_repositoryUser = repositoryUser;
            m_repositoryPassword = repositoryPassword;
            m_repositoryStatus = repositoryStatus;
        }

        public ObjectContext RepositoryContext { get { return m_repositoryContext; } set { m_repositoryContext = value; } }
    }

    /// <summary>
    /// Describes one hosted service, linking its base address with the repository it serves.
    /// </summary>
    [Serializable]
    public class VXHostService
    {
        int m_hostServiceNumber;
        string m_hostServiceType;
        VXBaseAddress m_hostBaseAddress;
        string m_hostServiceName;
        string m_hostServiceUser;
        string m_hostServicePassword;
        string m_hostServiceStatus;
        VXDataRepository m_hostRepository;

        public int HostServiceNumber { get { return m_hostServiceNumber; } set { m_hostServiceNumber = value; } }
        public string HostServiceType { get { return m_hostServiceType; } set { m_hostServiceType = value; } }
        public VXBaseAddress HostBaseAddress { get { return m_hostBaseAddress; } set { m_hostBaseAddress = value; } }
        public string HostServiceName { get { return m_hostServiceName; } set { m_hostServiceName = value; } }
        /// <summary>
        /// Joins the base URL and service name with a slash, so base "svc" and name "Catalog" give
        /// "svc/Catalog"; reading it throws when HostBaseAddress is null.
        /// </summary>
        public string HostServiceEndpointAddress { get { return m_hostBaseAddress.BaseAddressUrl + "/" + m_hostServiceName; } }
        public string HostServiceUser { get { return m_hostServiceUser; } set { m_hostServiceUser = value; } }
        public string HostServicePassword { get { return m_hostServicePassword; } set { m_hostServicePassword = value; } }
        public string HostServiceStatus { get { return m_hostServiceStatus; } set { m_hostServiceStatus = value; } }
        public VXDataRepository HostRepository { get { return m_hostRepository; } set { m_hostRepository = value; } }
        /// <summary>
        /// The HostDatabase properties read and write the linked VXDataRepository directly. Setting
        /// one changes that shared repository object for every service holding it, and all of them
        /// throw when HostRepository is null.
        /// </summary>
        public string HostDatabaseType { get { return m_hostRepository.RepositoryType; } set { m_hostRepository.RepositoryType = value; } }
        public string HostDatabaseSource { get { return m_hostRepository.RepositorySource; } set { m_hostRepository.RepositorySource = value; } }
        public string HostDatabaseName { get { return m_hostRepository.RepositoryName; } set { m_hostRepository.RepositoryName = value; } }
        public string HostDatabaseUser { get { return m_hostRepository.RepositoryUser; } set { m_hostRepository.RepositoryUser = value; } }
        public string HostDatabasePassword { get { return m_hostRepository.RepositoryPassword; } set { m_hostRepository.RepositoryPassword = value; } }
        public string HostDatabaseStatus { get { return m_hostRepository.RepositoryStatus; } set { m_hostRepository.RepositoryStatus = value; } }

        public VXHostService(int hostServiceNumber, string hostServiceType, 
            VXBaseAddress hostBaseAddress, string hostServiceName, 
            string hostServiceUser, string hostServicePassword, string hostServiceStatus, 
            VXDataRepository hostRepository)
        {
            m_hostServiceNumber = hostServiceNumber;
            m_hostServiceType = hostServiceType;
            m_hostBaseAddress = hostBaseAddress;
            m_hostServiceName = hostServiceName;
            m_hostServiceUser = hostServiceUser;
            m_hostServicePassword = hostServicePassword;
            m_hostServiceStatus = hostServiceStatus;
            m_hostRepository = hostRepository;
        }
    }

    #endregion
}
