/*
 * A WCF service with one instance per session that fronts the catalog data model. Each instance
 * binds to an entity context, which is either its own or a shared one kept in
 * DataSources.EntityRepository. Type-name dispatchers and per-type query, find, create, insert,
 * update and delete calls all forward to static methods on the business classes against that
 * context. Failures are returned inside ObjectState or business objects instead of being thrown.
 * Lock, Commit and Rollback share a per-session lock guid, and every operation calls Trace on
 * entry and Close in a finally block.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using TORLATIX.Core;
using TORLATIX.Core.ValvaRia;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataService
{
    [ServiceBehavior(AddressFilterMode = AddressFilterMode.Any, ConcurrencyMode = ConcurrencyMode.Single, InstanceContextMode = InstanceContextMode.PerSession)]
    public sealed partial class CatalogService : ICatalogService
    {
        /// <summary>
        /// Static, so one invocation list serves every session. Message raises it with the sender,
        /// the prefixed text and two ConsoleColor values.
        /// </summary>
        private static event DataService_OnMessage m_onMessage;
        /// <summary>
        /// The property hands out and replaces the whole delegate, so assigning it drops any
        /// handlers already attached instead of adding one.
        /// </summary>
        public static DataService_OnMessage OnMessage
        {
            get { return m_onMessage; }
            set { m_onMessage = value; }
        }
        /// <summary>
        /// Gates Message. When false, Message still stores the text but raises nothing.
        /// </summary>
        private static Boolean m_consoleEnabled;
        public static Boolean ConsoleEnabled
        {
            get { return m_consoleEnabled; }
            set { m_consoleEnabled = value; }
        }
        private static Boolean m_traceEnabled;
        public static Boolean TraceEnabled
        {
            get { return m_traceEnabled; }
            set { m_traceEnabled = value; }
        }
        /// <summary>
        /// When false, Rollback returns a fresh ObjectState without touching the lock guid or the
        /// context.
        /// </summary>
        private static Boolean m_keepAlive;
        public static Boolean KeepAlive
        {
            get { return m_keepAlive; }
            set { m_keepAlive = value; }
        }
        /// <summary>
        /// Public and static. It is returned unchanged by ServiceVersion and is not assigned in
        /// this code.
        /// </summary>
        public static String m_serviceVersion;
        /// <summary>
        /// Static, so each call to Message from any session overwrites the same value.
        /// </summary>
        private static String m_message;
        public String ServiceVersion()
        {
            Trace("ServiceVersion");
            return m_serviceVersion;
        }
        /// <summary>
        /// The text is stored first, so m_message updates even when console output is off or no
        /// handler is attached.
        /// </summary>
        public void Message(String message)
        {
            m_message = message;
            if (m_consoleEnabled)
            {
                if (m_onMessage != null) m_onMessage(this, "  >> " + message + Environment.NewLine, ConsoleColor.DarkGray, ConsoleColor.Black);
            }
        }
        /// <summary>
        /// Zero-based slot in DataSources.EntityRepository, or -1 when the instance owns a private
        /// context. The choice is fixed at construction.
        /// </summary>
        private Int32 m_repositoryNumber;
        /// <summary>
        /// The context used by every operation of this instance. In repository mode it is the same
        /// object held by the repository entry, so other instances bound to that slot work on it
        /// too.
        /// </summary>
        private WCCATEntities m_entity;
        public WCCATEntities Entity
        {
            get { return m_entity; }
            set { m_entity = value; }
        }
        /// <summary>
        /// create only matters in repository mode, where it forces a new shared context even if one
        /// exists. In private mode a new context is always built. Exceptions are passed to Error
        /// and swallowed, so construction never fails from here.
        /// </summary>
        private void InitEntityDataSource(Boolean create)
        {
            try
            {
                if (m_repositoryNumber < 0)
                {
                    // Disposes the previous private context before replacing it, so a rebuild on
                    // Rollback does not leave the old one open.
                    if (m_entity != null) m_entity.Dispose();
                    m_entity = new WCCATEntities();
                    // With lazy loading off, navigation properties are not filled on access, so
                    // the business layer must load related data explicitly.
                    m_entity.ContextOptions.LazyLoadingEnabled = false;
                    m_entity.ContextOptions.ProxyCreationEnabled = true;
                }
                else
                {
                    // The repository entry owns the shared context. Instances only borrow it, and
                    // it is created on first use by whichever instance gets there first.
                    VXDataRepository repository = DataSources.EntityRepository[m_repositoryNumber];
                    if (repository.RepositoryContext == null || create)
                    {
                        // Builds the context over the connection that DataSources.EntityConnector
                        // returns for the "WCCATEntities" name. The cast is needed because this
                        // constructor takes an EntityConnection.
                        repository.RepositoryContext = new WCCATEntities((System.Data.Entity.Core.EntityClient.EntityConnection)DataSources.EntityConnector(repository, "WCCATEntities").Connection);
                        repository.RepositoryContext.ContextOptions.LazyLoadingEnabled = false;
                        repository.RepositoryContext.ContextOptions.ProxyCreationEnabled = true;
                    }
                    m_entity = (WCCATEntities)repository.RepositoryContext;
                }
            }
            catch (Exception ex) { Error("InitEntityDataSource", ex); }
        }
        public CatalogService()
        {
            m_lockGuid = null;
            // -1 selects the private-context branch of InitEntityDataSource.
            m_repositoryNumber = -1;
            InitEntityDataSource(false);
        }
        public CatalogService(Int32 repositoryNumber)
        {
            m_lockGuid = null;
            // Callers pass a one-based number. For example, 3 selects slot 2, and 0 gives -1,
            // which falls back to a private context.
            m_repositoryNumber = repositoryNumber - 1;
            InitEntityDataSource(false);
        }
        /// <summary>
        /// Per-session lock token. Lock sets it, and a Commit or Rollback with the matching guid
        /// clears it. While set, both reject any other guid.
        /// </summary>
        private Guid? m_lockGuid;
        /// <summary>
        /// When unlocked, pending changes are first committed under a null guid, which passes
        /// Commit's check because no lock is held. Only then is the guid stored. Records is then
        /// overwritten with 1, replacing the commit count. If a lock is already held, Records is -1
        /// and nothing is committed.
        /// </summary>
        public ObjectState Lock(Guid lockGuid)
        {
            Trace("Lock", lockGuid);
            var retval = new ObjectState();
            if (!m_lockGuid.HasValue)
            {
                retval = Commit(0, "", null);
                m_lockGuid = lockGuid;
                retval.Records = 1;
            }
            else retval.Records = -1;
            return retval;
        }
        /// <summary>
        /// Saves all pending changes on m_entity and releases a held lock when the caller's guid
        /// matches. options and tracePoint are only traced here.
        /// </summary>
        public ObjectState Commit(Int32 options, String tracePoint, Guid? lockGuid)
        {
            Trace("Commit", options, tracePoint, lockGuid);
            var retval = new ObjectState();
            try
            {
                if (m_lockGuid != null)
                {
                    // Nullable comparison: passing null while a lock is held counts as a mismatch.
                    // The early return still runs the finally block, so Close is called.
                    if (lockGuid != m_lockGuid)
                    {
                        retval.BusyException = true;
                        return retval;
                    }
                    // The lock is released before saving, so a failed save leaves the session
                    // unlocked.
                    m_lockGuid = null;
                }
                // SaveChanges returns the number of objects written, which becomes Records.
                // AcceptAllChanges then marks the tracked entries as unchanged.
                retval.Records = m_entity.SaveChanges();
                m_entity.AcceptAllChanges();
                retval.Executed = true;
            }
            catch (UpdateException ex)
            {
                Error("Commit", ex);
                retval.Executed = false;
                retval.Exception = ex.Message;
                if (ex.InnerException != null)
                {
                    retval.InnerException = ex.InnerException.Message;
                    var sqlEx = ex.InnerException as System.Data.SqlClient.SqlException;
                    // SQL Server error numbers 2601 and 2627 are duplicate keys in a unique index
                    // and a unique or primary key constraint. Only these set DuplicateException,
                    // so callers can tell them apart from other update failures.
                    if (sqlEx != null && (sqlEx.Number == 2601 ||
                        sqlEx.Number == 2627)) retval.DuplicateException = true;
                }
                // Close runs here with true and again with false in the finally block, so a failed
                // commit calls Close twice.
                Close("Commit", true);
            }
            catch (Exception ex)
            {
                Error("Commit", ex);
                retval.Executed = false;
                retval.Exception = ex.Message;
                if (ex.InnerException != null) retval.InnerException = ex.InnerException.Message;
                Close("Commit", true);
            }
            finally
            {
                Close("Commit", false);
            }
            return retval;
        }
        /// <summary>
        /// Discards pending changes by throwing away the context rather than undoing entries. A
        /// shared context is disposed and cleared, then InitEntityDataSource(true) builds a new
        /// one. In private mode, InitEntityDataSource alone replaces it.
        /// </summary>
        public ObjectState Rollback(Int32 options, String tracePoint, Guid? lockGuid)
        {
            Trace("Rollback", options, tracePoint, lockGuid);
            var retval = new ObjectState();
            if (m_keepAlive)
            {
                try
                {
                    if (m_lockGuid != null)
                    {
                        if (lockGuid != m_lockGuid)
                        {
                            retval.BusyException = true;
                            // This return skips the InitEntityDataSource call below, so a
                            // mismatched guid keeps the current context and its pending changes.
                            return retval;
                        }
                        m_lockGuid = null;
                    }
                    if (m_repositoryNumber >= 0)
                    {
                        DataSources.EntityRepository[m_repositoryNumber].RepositoryContext.Dispose();
                        DataSources.EntityRepository[m_repositoryNumber].RepositoryContext = null;
                    }
                    retval.Executed = true;
                }
                catch (Exception ex)
                {
                    Error("Rollback", ex);
                    retval.Executed = false;
                    retval.Exception = ex.Message;
                    if (ex.InnerException != null) retval.InnerException = ex.InnerException.Message;
                }
                // Runs after the catch as well, so even a failed dispose still ends with a fresh
                // context.
                InitEntityDataSource(true);
            }
            return retval;
        }
        /// <summary>
        /// Picks the business class whose simple type name equals typeName, using an exact
        /// case-sensitive match. For example, "CatPro" calls CatPro.Count. An unknown name matches
        /// no branch, yet Executed is still set to true with Records left as constructed.
        /// </summary>
        public ObjectState Count(String typeName, String criteria)
        {
            Trace("Count", typeName, criteria);
            var retval = new ObjectState();
            try
            {
                if (typeName == typeof(TORLATIX.ValvaRia.Business.Catalog).Name) retval.Records = TORLATIX.ValvaRia.Business.Catalog.Count(m_entity, criteria);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.Class).Name) retval.Records = TORLATIX.ValvaRia.Business.Class.Count(m_entity, criteria);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.BaseCode).Name) retval.Records = TORLATIX.ValvaRia.Business.BaseCode.Count(m_entity, criteria);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.CharExt).Name) retval.Records = TORLATIX.ValvaRia.Business.CharExt.Count(m_entity, criteria);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.Param).Name) retval.Records = TORLATIX.ValvaRia.Business.Param.Count(m_entity, criteria);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.ParamX).Name) retval.Records = TORLATIX.ValvaRia.Business.ParamX.Count(m_entity, criteria);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.CodeType).Name) retval.Records = TORLATIX.ValvaRia.Business.CodeType.Count(m_entity, criteria);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.CatPro).Name) retval.Records = TORLATIX.ValvaRia.Business.CatPro.Count(m_entity, criteria);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.CpX).Name) retval.Records = TORLATIX.ValvaRia.Business.CpX.Count(m_entity, criteria);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.Column).Name) retval.Records = TORLATIX.ValvaRia.Business.Column.Count(m_entity, criteria);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.ListClass).Name) retval.Records = TORLATIX.ValvaRia.Business.ListClass.Count(m_entity, criteria);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.ListItem).Name) retval.Records = TORLATIX.ValvaRia.Business.ListItem.Count(m_entity, criteria);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.CatTrash).Name) retval.Records = TORLATIX.ValvaRia.Business.CatTrash.Count(m_entity, criteria);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.CatVers).Name) retval.Records = TORLATIX.ValvaRia.Business.CatVers.Count(m_entity, criteria);
                retval.Executed = true;
            }
            catch (Exception ex)
            {
                Error("Count", ex);
                retval.Executed = false;
                retval.Exception = ex.Message;
                if (ex.InnerException != null) retval.InnerException = ex.InnerException.Message;
            }
            finally
            {
                Close("Count", false);
            }
            return retval;
        }
        /// <summary>
        /// Same dispatch as Count, but the result is each class's MaxSortOrder over the whole set,
        /// returned in Records. An unknown typeName also ends with Executed true.
        /// </summary>
        public ObjectState MaxSortOrder(String typeName)
        {
            Trace("MaxSortOrder", typeName);
            var retval = new ObjectState();
            try
            {
                if (typeName == typeof(TORLATIX.ValvaRia.Business.Catalog).Name) retval.Records = TORLATIX.ValvaRia.Business.Catalog.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.Class).Name) retval.Records = TORLATIX.ValvaRia.Business.Class.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.BaseCode).Name) retval.Records = TORLATIX.ValvaRia.Business.BaseCode.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.CharExt).Name) retval.Records = TORLATIX.ValvaRia.Business.CharExt.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.Param).Name) retval.Records = TORLATIX.ValvaRia.Business.Param.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.ParamX).Name) retval.Records = TORLATIX.ValvaRia.Business.ParamX.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.CodeType).Name) retval.Records = TORLATIX.ValvaRia.Business.CodeType.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.CatPro).Name) retval.Records = TORLATIX.ValvaRia.Business.CatPro.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.CpX).Name) retval.Records = TORLATIX.ValvaRia.Business.CpX.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.Column).Name) retval.Records = TORLATIX.ValvaRia.Business.Column.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.ListClass).Name) retval.Records = TORLATIX.ValvaRia.Business.ListClass.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.ListItem).Name) retval.Records = TORLATIX.ValvaRia.Business.ListItem.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.CatTrash).Name) retval.Records = TORLATIX.ValvaRia.Business.CatTrash.MaxSortOrder(m_entity);
                else if (typeName == typeof(TORLATIX.ValvaRia.Business.CatVers).Name) retval.Records = TORLATIX.ValvaRia.Business.CatVers.MaxSortOrder(m_entity);
                retval.Executed = true;
            }
            catch (Exception ex)
            {
                Error("MaxSortOrder", ex);
                retval.Executed = false;
                retval.Exception = ex.Message;
                if (ex.InnerException != null) retval.InnerException = ex.InnerException.Message;
            }
            finally
            {
                Close("MaxSortOrder", false);
            }
            return retval;
        }
        /// <summary>
        /// criteria, orderBy, skip and take are handed unchanged to Catalog.CATALOGS, and the
        /// result is wrapped in a Catalog. On failure the Catalog is built from the exception, so
        /// callers receive an object rather than a null or a fault.
        /// </summary>
        public TORLATIX.ValvaRia.Business.Catalog CATALOGS(String criteria, String orderBy, Int32 skip, Int32 take)
        {
            Trace("CATALOGS", criteria, orderBy, skip, take);
            TORLATIX.ValvaRia.Business.Catalog retval = null;
            try
            {
                retval = new TORLATIX.ValvaRia.Business.Catalog(TORLATIX.ValvaRia.Business.Catalog.CATALOGS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error("CATALOGS", ex);
                retval = new TORLATIX.ValvaRia.Business.Catalog(ex);
            }
            finally
            {
                Close("CATALOGS", false);
            }
            return retval;
        }
        /// <summary>
        /// The return inside try still runs the finally block, so Close runs before the caller gets
        /// the result. The same holds for the other Find methods.
        /// </summary>
        public TORLATIX.ValvaRia.Business.Catalog FindCatalogByPK(Guid pk)
        {
            Trace("FindCatalogByPK", pk);
            TORLATIX.ValvaRia.Business.Catalog retval = null;
            try
            {
                retval = new TORLATIX.ValvaRia.Business.Catalog(TORLATIX.ValvaRia.Business.Catalog.FindByPK(m_entity, pk));
                return retval;
            }
            catch (Exception ex)
            {
                Error("FindCatalogByPK", ex);
                return new TORLATIX.ValvaRia.Business.Catalog(ex);
            }
            finally
            {
                Close("FindCatalogByPK", false);
            }
        }
        public TORLATIX.ValvaRia.Business.Catalog FindCatalogByOrdinal(Int32 ordinal)
        {
            Trace("FindCatalogByOrdinal", ordinal);
            TORLATIX.ValvaRia.Business.Catalog retval = null;
            try
            {
                retval = new TORLATIX.ValvaRia.Business.Catalog(TORLATIX.ValvaRia.Business.Catalog.FindByOrdinal(m_entity, ordinal));
                return retval;
            }
            catch (Exception ex)
            {
                Error("FindCatalogByOrdinal", ex);
                return new TORLATIX.ValvaRia.Business.Catalog(ex);
            }
            finally
            {
                Close("FindCatalogByOrdinal", false);
            }
        }
        /// <summary>
        /// Looks up one catalog by its five-part identity. The arguments are forwarded in the order
        /// country, language, objType.
        /// </summary>
        public TORLATIX.ValvaRia.Business.Catalog FindCatalogByCatalog(String baseType, String custType, String country, String language, String objType)
        {
            Trace("FindCatalogByCatalog", baseType, custType, country, language, objType);
            TORLATIX.ValvaRia.Business.Catalog retval = null;
            try
            {
                retval = new TORLATIX.ValvaRia.Business.Catalog(TORLATIX.ValvaRia.Business.Catalog.FindByCatalog(m_entity, baseType, custType, country, language, objType));
                return retval;
            }
            catch (Exception ex)
            {
                Error("FindCatalogByCatalog", ex);
                return new TORLATIX.ValvaRia.Business.Catalog(ex);
            }
            finally
            {
                Close("FindCatalogByCatalog", false);
            }
        }
        public TORLATIX.ValvaRia.Business.Catalog FindCatalogByKey(String key)
        {
            Trace("FindCatalogByKey", key);
            TORLATIX.ValvaRia.Business.Catalog retval = null;
            try
            {
                retval = new TORLATIX.ValvaRia.Business.Catalog(TORLATIX.ValvaRia.Business.Catalog.FindByKey(m_entity, key));
                return retval;
            }
            catch (Exception ex)
            {
                Error("FindCatalogByKey", ex);
                return new TORLATIX.ValvaRia.Business.Catalog(ex);
            }
            finally
            {
                Close("FindCatalogByKey", false);
            }
        }
        /// <summary>
        /// When seekFirst is true, an existing catalog matching the five values is reused.
        /// Otherwise, or when BaseObjects.IsValid rejects the result, a new unsaved Catalog is
        /// built with an empty final string. The signature lists objType before country, but both
        /// calls pass country and language first.
        /// </summary>
        public TORLATIX.ValvaRia.Business.Catalog NewCatalog1(String baseType, String custType, String objType, String country, String language, String description, Boolean seekFirst)
        {
            Trace("NewCatalog1", baseType, custType, objType, country, language, description, seekFirst);
            TORLATIX.ValvaRia.Business.Catalog retval = null;
            try
            {
                if (seekFirst) retval = new TORLATIX.ValvaRia.Business.Catalog(TORLATIX.ValvaRia.Business.Catalog.FindByCatalog(m_entity, baseType, custType, country, language, objType));
                if (!TORLATIX.ValvaRia.Business.BaseObjects.IsValid(retval)) retval = new TORLATIX.ValvaRia.Business.Catalog(baseType, custType, country, language, objType, "");
            }
            catch (Exception ex)
            {
                Error("NewCatalog1", ex);
                retval = new TORLATIX.ValvaRia.Business.Catalog(ex);
            }
            finally
            {
                Close("NewCatalog1", false);
            }
            return retval;
        }
        /// <summary>
        /// Only wraps the given entity in a Catalog. Nothing is read from or written to m_entity.
        /// </summary>
        public TORLATIX.ValvaRia.Business.Catalog NewCatalog2(CATALOG _object)
        {
            Trace("NewCatalog2", _object);
            TORLATIX.ValvaRia.Business.Catalog retval = null;
            try
            {
                retval = new TORLATIX.ValvaRia.Business.Catalog(_object);
                return retval;
            }
            catch (Exception ex)
            {
                Error("NewCatalog2", ex);
                return new TORLATIX.ValvaRia.Business.Catalog(ex);
            }
            finally
            {
                Close("NewCatalog2", false);
            }
        }
        /// <summary>
        /// Save receives retval by reference in the finally block, so it runs even after an
        /// exception and may replace the result. In that case it is given the ObjectState built
        /// from the exception.
        /// </summary>
        public ObjectState InsertCatalog(TORLATIX.ValvaRia.Business.Catalog catalog)
        {
            Trace("InsertCatalog", catalog);
            TORLATIX.ValvaRia.Business.ObjectState retval = null;
            try
            {
                retval = TORLATIX.ValvaRia.Business.BaseObjects.Insert(m_entity, catalog);
            }
            catch (Exception ex)
            {
                Error("InsertCatalog", ex);
                retval = new ObjectState(ex);
            }
            finally
            {
                Save(ref retval);
                Close("InsertCatalog", false);
            }
            return retval;
        }
        /// <summary>
        /// Same flow as InsertCatalog: update through BaseObjects, then Save by reference, then
        /// Close.
        /// </summary>
        public ObjectState UpdateCatalog(TORLATIX.ValvaRia.Business.Catalog catalog)
        {
            Trace("UpdateCatalog", catalog);
            TORLATIX.ValvaRia.Business.ObjectState retval = null;
            try
            {
                retval = TORLATIX.ValvaRia.Business.BaseObjects.Update(m_entity, catalog);
            }
            catch (Exception ex)
            {
                Error("UpdateCatalog", ex);
                retval = new ObjectState(ex);
            }
            finally
            {
                Save(ref retval);
                Close("UpdateCatalog", false);
            }
            return retval;
        }
        /// <summary>
        /// undoPoint, user, workstation and options go to Catalog.Delete along with the catalog.
        /// Save then runs on the returned state as in InsertCatalog.
        /// </summary>
        public ObjectState DeleteCatalog(TORLATIX.ValvaRia.Business.Catalog catalog, DateTime undoPoint, String user, String workstation, Int32 options)
        {
            Trace("DeleteCatalog", catalog, undoPoint, user, workstation, options);
            TORLATIX.ValvaRia.Business.ObjectState retval = null;
            try
            {
                retval = TORLATIX.ValvaRia.Business.Catalog.Delete(m_entity, catalog, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error("DeleteCatalog", ex);
                retval = new ObjectState(ex);
            }
            finally
            {
                Save(ref retval);
                Close("DeleteCatalog", false);
            }
            return retval;
        }
        /// <summary>
        /// Same pattern as CATALOGS for the Class type. Query failures come back as a Class built
        /// from the exception.
        /// </summary>
        public TORLATIX.ValvaRia.Business.Class CLASSES(String criteria, String orderBy, Int32 skip, Int32 take)
        {
            Trace("CLASSES", criteria, orderBy, skip, take);
            TORLATIX.ValvaRia.Business.Class retval = null;
            try
            {
                retval = new TORLATIX.ValvaRia.Business.Class(TORLATIX.ValvaRia.Business.Class.CLASSES(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error("CLASSES", ex);
                retval = new TORLATIX.ValvaRia.Business.Class(ex);
            }
            finally
            {
                Close("CLASSES", false);
            }
            return retval;
        }
    }
}
