using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity.Core.EntityClient;
using System.Linq;
using System.Threading.Tasks;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
    /// <summary>
    /// The database-connector for the Meta datasource.
    /// </summary>
    [DefaultProperty("Display")]
    public partial class MetaDatabase : Database, IDisposable
    {
        #region BEHAVIOR
        //   ################################################
        //   #                   BEHAVIOR                   #
        //   ################################################

        /// <summary>
        /// The private class name.
        /// </summary>
        private const string CLASS_NAME = "TORLATIX.ValvaRia.Database.MetaDatabase";

        /// <summary>
        /// The resource name of the meta datasource.
        /// </summary>
        public const string META_RESOURCE_NAME = "WCMETA";

        /// <summary>
        /// The entity context of the database.
        /// </summary>
        protected WCMETAEntities m_entity;

        /// <summary>
        /// Gets or sets the entity context of the database.
        /// </summary>
        [Browsable(false)]
        public WCMETAEntities Entity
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
        /// Pool of preinstantiated data contexts used by the Execute methods.
        /// It holds just a small number of contexts; when it is empty,
        /// a new context is created as a fallback.
        /// </summary>
        private ConcurrentQueue<WCMETAEntities> _contextPool = new ConcurrentQueue<WCMETAEntities>();


        /// <summary>
        /// Number of contexts CreatePool enqueues. Only the connector constructor fills the pool.
        /// After the default constructor the pool stays empty, so every Execute call builds, logs,
        /// and afterwards disposes its own context. With a filled pool, a third concurrent caller
        /// also gets a fallback context.
        /// </summary>
        private readonly int POOL_SIZE = 2;
        /// <summary>
        /// Default constructor for the <see cref="MetaDatabase"/> class.
        /// </summary>
        public MetaDatabase()
        {
            Init(null, true);
        }

        /// <summary>
        /// Constructor for the <see cref="MetaDatabase"/>  class with a <see cref="DataConnector"/> object and a flag for readOnly mode.
        /// </summary>
        public MetaDatabase(DataConnector connector, bool readOnly = false) : base(connector, readOnly)
        {
            Init(connector, true);
            // CreatePool runs after Init, but the pooled contexts get none of Init's settings.
            // They have no SavingChanges handler, no lazy-loading change and no command timeout.
            CreatePool();

            // Change tracking is switched off on m_entity only, and it follows the readOnly
            // argument. Commit instead checks m_readOnly, which Init takes from
            // connector.ReadOnly.
            if (readOnly)
            {
                Database.ChangeTracking(m_entity, true);
            }
        }

        private void CreatePool()
        {
            for (int i = 0; i < POOL_SIZE; i++)
            {                
                if (Connector.Information.DatabaseType != DatabaseType.SQLITE)
                {
                    _contextPool.Enqueue(new WCMETAEntities(Connector.ToString()));
                }
                else
                {
                    // The SQLite branch doubles the two backslashes that open the data source. For
                    // example, "Data Source=\\host\share\file" becomes "Data
                    // Source=\\\\host\share\file". CreateContextIfPoolUnsuccessfull applies the
                    // same rewrite, so pooled and fallback contexts receive the same connection
                    // string.
                    _contextPool.Enqueue(new WCMETAEntities(Connector.ToString().Replace(@"Data Source=\\", @"Data Source=\\\\")));                    
                }
            }
        }

        /// <summary>
        /// Disposer of the <see cref="MetaDatabase"/> class.
        /// </summary>
        public void Dispose()
        {
            string FUNCTION_NAME = ValvaRiaDatabase.AssemblyInfo[0] + ".CatalogDatabase";
            Logging.FunctionEntry(FUNCTION_NAME, "Dispose");

            // Pending changes on m_entity are committed, ignoring failures, before the pooled
            // contexts and the connector are closed. Errors while disposing the pool or closing
            // the connector are swallowed.
            Commit(true);
            try
            {
                if (m_entity != null)
                {
                    m_entity.Dispose();
                }

                foreach (var context in _contextPool)
                {
                    context.Dispose();
                }

                if (this.Connector != null)
                {
                    DataConnector conn = this.Connector.Connector;
                }

                if (this.Connector != null)
                {
                    Connector.Close();
                    Connector.Dispose();
                }
            }
            catch
            {
            }
            Logging.FunctionExit(FUNCTION_NAME, "Dispose");
        }

        /// <summary>
        /// Disables the change tracking of the database.
        /// </summary>
        public void ChangeTracking(bool disable)
        {
            Database.ChangeTracking(m_entity, disable);
        }

        /// <summary>
        /// Communicates and commits all open versionable objects to the database and transacts this process. the given default values 
        /// ignore when no changes are detected in the database and the time-validity for updating is ignored. Throws an exception on error.
        /// </summary>
        /// <param name="ignoreFailure"><b>True</b> to ignore any failure.</param>
        /// <param name="ignoreTimeStamp"><b>True</b> to ignore any timestamp.</param>
        /// <returns>The rows updated, 0 in read-only mode.</returns>
        public override int Commit(bool ignoreFailure = true, bool ignoreTimeStamp = false)
        {
            string FUNCTION_NAME = ValvaRiaDatabase.AssemblyInfo[0] + ".CatalogDatabase";
            Logging.FunctionEntry(FUNCTION_NAME, "Commit");
            // rows holds the base result until SaveChanges replaces it. If SaveChanges throws,
            // this base value is what gets returned, unless DetectError throws.
            int rows = base.Commit(ignoreFailure, ignoreTimeStamp);
            try
            {
                if (!m_readOnly)
                {
                    rows = m_entity.SaveChanges(ignoreTimeStamp);
                    // Marks the saved entries as unchanged, so a later Commit does not write them
                    // again.
                    m_entity.AcceptAllChanges();
                    CurrentState = new ObjectState(true, rows);
                }
                else
                {
                    // Read-only mode returns 0 straight away. The finally still logs the exit, but
                    // DetectError is skipped and CurrentState is left as it was.
                    return 0;
                }
            }
            catch (Exception ex)
            {
                // The failure is only recorded here. It is reported once, after the exit is
                // logged, through DetectError with the caller's ignoreFailure.
                CurrentState = new ObjectState(ex);
            }
            finally
            {
                Logging.FunctionExit(FUNCTION_NAME, "Commit");
            }
            DetectError("Commit", ignoreFailure, ignoreTimeStamp);
            return rows;
        }

        /// <summary>
        /// Rollback all changes made since the last commit.
        /// </summary>
        /// <param name="tracePoint">Optional tracepoint if specific changes to objects should be reverted.</param>
        /// <returns><b>True</b> on success.</returns>
        public override bool Rollback(string tracePoint = null)
        {
            string FUNCTION_NAME = ValvaRiaDatabase.AssemblyInfo[0] + ".CatalogDatabase";
            Logging.FunctionEntry(FUNCTION_NAME, "Rollback");

            base.Rollback(tracePoint);

            try
            {
                // Rebuilds m_entity on the current connector without committing, which discards
                // pending changes along with the old context. tracePoint reaches only the base
                // call.
                Init(m_connector, false);
                CurrentState = new ObjectState(true, 0);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            finally
            {
                Logging.FunctionExit(FUNCTION_NAME, "Rollback");
            }

            DetectError("Rollback");
            // True when the rebuild succeeded. A failure has already been recorded in CurrentState
            // and handed to DetectError.
            return CurrentState.Executed;
        }


        /// <summary>
        /// Counts the number of rows inside the database. Range of values is [0; x].
        /// </summary>
        /// <returns>The number of rows in total, -1 on error.</returns>
        public override int Count()
        {
            return m_entity.Count();
        }

        /// <summary>
        /// Clears all rows from the database.
        /// </summary>
        /// <returns>The number of rows removed, -1 on error.</returns>
        public override int Clear()
        {
            return m_entity.Clear();
        }

        /// <summary>
        /// Copies all datarows, starting with the root-node for the given destination <see cref="DataConnector"/> object. Returns the number of rows copied, 0 if nothing was copied.
        /// </summary>
        public override int CopyTo(DataConnector dstConnector, SystemDatabase systemDatabase)
        {
            return CopyTo(dstConnector, systemDatabase, META_RESOURCE_NAME);
        }

        /// <summary>
        /// Copies all datarows, starting with the root-node for the given source <see cref="DataConnector"/> object. Returns the number of rows copied, 0 if nothing was copied.
        /// </summary>
        public override int CopyFrom(DataConnector srcConnector, SystemDatabase systemDatabase)
        {
            return CopyFrom(srcConnector, systemDatabase, META_RESOURCE_NAME);
        }
        #endregion


        #region CUSTOM BEHAVIOR
        //   ################################################
        //   #                CUSTOM BEHAVIOR               #
        //   ################################################

        #endregion


        #region SYSTEM OVERRIDE
        //   ################################################
        //   #                 SYSTEM OVERRIDE              #
        //   ################################################
        /// <summary>
        /// Returns the full display text.
        /// </summary>
        [ReadOnly(true)]
        public override string Display
        {
            get
            {
                return Translation.Txt(
                    CLASS_NAME,
                    "TxtMetaDatabaseOn",
                    "MetaDatabase on {0}",
                    base.Display
                );
            }
        }

        /// <summary>
        /// Returns the type for this class.
        /// </summary>
        public new Type GetType()
        {
            return typeof(MetaDatabase);
        }

        #endregion


        #region PRIVATE
        //   ################################################
        //   #                   PRIVATE                    #
        //   ################################################

        #endregion


        #region DATABASE METHODS
        //   ################################################
        //   #                 DATABASE METHODS             #
        //   ################################################

        #endregion

        #region INDEPENDENT METHODS
        //   ################################################
        //   #               INDEPENDENT METHODS            #
        //   ################################################
        /// <summary>
        /// Returns the <see cref="DatabaseType"/> for this database.
        /// </summary>
        public DatabaseType GetDatabaseType()
        {
            if (m_connector != null)
            {
                return m_connector.GetDatabaseType();
            }
            return DatabaseType.None;
        }

        /// <summary>
        /// Returns the <see cref="MetaVers"/> version container for this database.
        /// </summary>
        public new MetaVers Version()
        {
            try
            {
                // On an empty METAVERS result, the [0] index throws. That is rethrown as error 2,
                // "not available", with the original as inner exception.
                return new MetaVers(METAVERS()[0]);
            }
            catch (Exception ex)
            {
                throw GenerateError(Translation.Txt(CLASS_NAME, "TxtDatabaseVersion", "Version"), 2, ex);
            }
        }


        /// <summary>
        /// Performs a version comparison with the metadatabase
        /// </summary>
        /// <returns>1 if the database is newer than the schema, -1 if older, 0 if equal.</returns>
        public override int VersionComparison()
        {
            Version dbv = new Version(Version().Version);
            // FirstOrDefault yields null when no schema of type "WCMETA" is listed, and new
            // Version(null) then throws ArgumentNullException. Version parts compare numerically:
            // a database at "2.10" against a schema of "2.9" returns 1.
            Version mdbv = new Version(ValvaRiaData.SCHEMAS.SCHEMAList.Where(r => r.VER_Type == META_RESOURCE_NAME).Select(r => r.VER_Version).FirstOrDefault());

            if (dbv > mdbv)
            {
                return 1;
            }
            if (dbv < mdbv)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Returns the original database-guid
        /// </summary>
        public Guid? OriginGUID()
        {
            // Throws through Version() when the version table has no row.
            return Version().Data.VER_GUID;
        }

        /// <summary>
        /// Returns the <see cref="int"/> max-length of given field.
        /// </summary>
        public override int GetMaxLength(string entityName, string propertyName)
        {
            return Database.EntityFieldLength(m_entity, entityName, propertyName);
        }


        /// <summary>
        /// Generic methods with constraint type T. For given array, binds a new, current order
        /// to the property orderProperty.
        /// </summary>
        /// <typeparam name="T">Generic type</typeparam>
        public void ReOrder<T>(IEnumerable<T> rowList, string orderProperty, Type transportType)
        { 
            ReOrder<T>(rowList, orderProperty, transportType, this);
        }
        #endregion

        #region DIRECT PROCESSING
        //   ################################################
        //   #               DIRECT PROCESSING              #
        //   ################################################

        /// <summary>
        /// Returns the number of unchanged, added and modified entries tracked by the database context.
        /// </summary>
        public int Entries()
        {
            // Unlike DirtyEntries, this count includes unchanged entries. Deleted and detached
            // entries are left out of both.
            return m_entity.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified).Count();
        }

        /// <summary>
        /// Returns the number of added and modified entries in the database context.
        /// </summary>
        public int DirtyEntries()
        {
            System.Collections.Generic.IEnumerable<System.Data.Entity.Core.Objects.ObjectStateEntry> entries = m_entity.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified);
            // Reuses the result when it is already a collection, so the entries are enumerated
            // only once.
            System.Collections.Generic.ICollection<System.Data.Entity.Core.Objects.ObjectStateEntry> changes = entries as System.Collections.Generic.ICollection<System.Data.Entity.Core.Objects.ObjectStateEntry> ?? entries.ToList();
            return changes.Count;
        }
        #endregion


        #region TABLE METHODS
        //   ################################################
        //   #                 TABLE METHODS                #
        //   ################################################

        #region TOFP
        /// <summary>
        /// Get an Array of TermsOfPayments.
        /// </summary>
        /// <param name="criteria">The desired identification within the parentheses: <![CDATA[ linq.where(...).select(...) ]]> usages are permitted.</param>
        /// <param name="orderBy">The desired orderBy within the parentheses: see lambda-expression with .ThenBy(...) operation.</param>
        /// <param name="skip">The number of items to skip (0 for no skipping).</param>
        /// <param name="take">The number of items to take (0 for all).</param>
        public TOFP[] TOFPS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            TOFP[] ret = null;
            try
            {
                ret = TermsOfPayment.TOFPS(this.m_entity, criteria, orderBy, skip, take);
                // CurrentState records the row count. On failure ret stays null, and null is
                // returned after DetectError.
                CurrentState = new ObjectState(true, ret.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("TOFPS()", criteria, orderBy, skip, take);
            return ret;
        }

        /// <summary>
        /// Search for a valvaria termsOfPayment object by the given pk.
        /// </summary>
        public TermsOfPayment FindTermsOfPaymentByPK(
            Guid pk)
        {
            TermsOfPayment ret = null;
            try
            {
                // The wrapper's own ObjectState becomes CurrentState. On an exception ret stays
                // null and callbacks are not installed. DetectError runs on both paths.
                ret = new TermsOfPayment(TermsOfPayment.FindByPK(m_entity, pk));
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindTermsOfPaymentByPK()", pk);
            return ret;
        }

        /// <summary>
        /// Seek for a valvaria terms of payment instance by key values.
        /// </summary>
        public TermsOfPayment FindTermsOfPaymentByTermAndDiscount(
            int term,
            decimal discount)
        {
            TermsOfPayment ret = null;
            try
            {
                ret = new TermsOfPayment(TermsOfPayment.FindByTermAndDiscount(m_entity, term, discount));
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindTermsOfPaymentByTermAndDiscount()", term, discount);
            return ret;
        }

        /// <summary>
        /// Return a new or existing terms of payment object.
        /// </summary>
        public TermsOfPayment NewTermsOfPayment(
            int term = 0,
            decimal discount = 0,
            string text = "New Term of Payment",
            bool seekFirst = false)
        {
            TermsOfPayment ret = null;
            try
            {
                if (seekFirst)
                {
                    // A found row is kept only when DetectDeleted returns true for it. Otherwise a
                    // new object is built from the arguments. This always happens when seekFirst
                    // is false, because ret is then still null.
                    ret = new TermsOfPayment(TermsOfPayment.FindByTermAndDiscount(m_entity, term, discount));
                }
                if (!DetectDeleted("NewTermsOfPayment()", ret))
                {
                    ret = new TermsOfPayment(term, discount, text);
                }
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewTermsOfPayment()", term, discount, text, seekFirst);
            return ret;
        }

        public TermsOfPayment NewTermsOfPayment(TOFP obj)
        {
            TermsOfPayment ret = null;
            try
            {
                ret = new TermsOfPayment(obj);
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewTermsOfPayment()", obj);
            return ret;
        }

        /// <summary>
        /// Cast a TOFP -> TermOfPayment
        /// </summary>
        public TermsOfPayment Cast(TOFP obj)
        {
            // Delegates to NewTermsOfPayment(obj), so CurrentState, callbacks and error reporting
            // are set there.
            return NewTermsOfPayment(obj);
        }
        #endregion

        #region PARTICIPANTS
        /// <summary>
        /// Get an Array of Participants.
        /// </summary>
        /// <param name="criteria">The desired identification within the parentheses: <![CDATA[ linq.where(...).select(...) ]]> usages are permitted.</param>
        /// <param name="orderBy">The desired orderBy within the parentheses: see lambda-expression with .ThenBy(...) operation.</param>
        /// <param name="skip">The number of items to skip (0 for no skipping).</param>
        /// <param name="take">The number of items to take (0 for all).</param>
        public PARTICIPANT[] PARTICIPANTS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            PARTICIPANT[] ret = null;
            try
            {
                ret = Participant.PARTICIPANTS(this.m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, ret.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("PARTICIPANTS()", criteria, orderBy, skip, take);
            return ret;
        }

        /// <summary>
        /// Gets a participant navigator shortlist by (optional) criteria.
        /// </summary>
        public NavigatorObjects[] PARTICIPANTNavigatorShortList(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            NavigatorObjects[] ret = null;
            try
            {
                ret = Participant.NavigatorShortList(this.m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, ret.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("PARTICIPANTNavigatorShortList()", criteria, orderBy, skip, take);
            return ret;
        }

        /// <summary>
        /// Gets a participanttreeview shortlist by (optional) criteria.
        /// </summary>
        public TreeViewObjects[] PARTICIPANTTreeViewShortList(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            TreeViewObjects[] ret = null;
            try
            {
                ret = Participant.TreeViewShortList(this.m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, ret.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("PARTICIPANTTreeViewShortList()", criteria, orderBy, skip, take);
            return ret;
        }

        /// <summary>
        /// Search for a valvaria participant object by the given pk.
        /// </summary>
        public Participant FindParticipantByPK(
            Guid pk)
        {
            Participant ret = null;
            try
            {
                ret = new Participant(Participant.FindByPK(m_entity, pk));
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindParticipantByPK()", pk);
            return ret;
        }

        /// <summary>
        /// Seek for a valvaria participant instance by key values.
        /// </summary>
        public Participant FindParticipantByKey(
            string key)
        {
            Participant ret = null;
            try
            {
                ret = new Participant(Participant.FindByKey(m_entity, key));
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindParticipantByKey()", key);
            return ret;
        }

        /// <summary>
        /// Seek for a valvaria participant instance by key values.
        /// </summary>
        public Participant FindParticipantByParticipant(
            string name,
            string address,
            string city,
            string type)
        {
            Participant ret = null;
            try
            {
                ret = new Participant(Participant.FindByParticipant(m_entity, name, address, city, type));
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindParticipantByParticipant()", name, address, city, type);
            return ret;
        }

        /// <summary>
        /// Return a new or existing participant object.
        /// </summary>
        public Participant NewParticipant(
            string key = null,
            string name = "New Participant",
            string address = null,
            string city = null,
            string type = "UKN",
            bool seekFirst = false)
        {
            Participant ret = null;
            try
            {
                if (seekFirst)
                {
                    // The seek matches on name, address, city and type. key is used only when a
                    // new participant is built.
                    ret = new Participant(Participant.FindByParticipant(m_entity, name, address, city, type));
                }
                // As in NewTermsOfPayment, a found participant survives only when DetectDeleted
                // returns true for it.
                if (!DetectDeleted("NewParticipant()", ret))
                {
                    ret = new Participant(key, name, address, city, type);
                }
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewParticipant()", key, name, address, city, type, seekFirst);
            return ret;
        }

        public Participant NewParticipant(PARTICIPANT obj)
        {
            Participant ret = null;
            try
            {
                ret = new Participant(obj);
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewParticipant()", obj);
            return ret;
        }

        /// <summary>
        /// Cast a PARTICIPANT -> Participant
        /// </summary>
        public Participant Cast(PARTICIPANT obj)
        {
            // Delegates to NewParticipant(obj), so CurrentState, callbacks and error reporting are
            // set there.
            return NewParticipant(obj);
        }
        #endregion

        #region PARTHIST
        /// <summary>
        /// Get an Array of PartHistorys.
        /// </summary>
        /// <param name="criteria">The desired identification within the parentheses: <![CDATA[ linq.where(...).select(...) ]]> usages are permitted.</param>
        /// <param name="orderBy">The desired orderBy within the parentheses: see lambda-expression with .ThenBy(...) operation.</param>
        /// <param name="skip">The number of items to skip (0 for no skipping).</param>
        /// <param name="take">The number of items to take (0 for all).</param>
        public PARTHIST[] PARTHISTS(string criteria = "", string orderBy = "", int skip = 0, int take = 0)
        {
            PARTHIST[] ret = null;
            try
            {
                ret = PartHistory.PARTHISTS(this.m_entity, criteria, orderBy, skip, take);
                CurrentState = new ObjectState(true, ret.Length);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("PARTHISTS()", criteria, orderBy, skip, take);
            return ret;
        }

        /// <summary>
        /// Search for a valvaria partHistory object by the given pk.
        /// </summary>
        public PartHistory FindPartHistoryByPK(
            Guid pk)
        {
            PartHistory ret = null;
            try
            {
                ret = new PartHistory(PartHistory.FindByPK(m_entity, pk));
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindPartHistoryByPK()", pk);
            return ret;
        }

        /// <summary>
        /// Seek for a valvaria PartHistory instance by key values.
        /// </summary>
        public PartHistory FindPartHistoryByTypeAndDate(
            string type,
            DateTime? enteringDate)
        {
            PartHistory ret = null;
            try
            {
                ret = new PartHistory(PartHistory.FindByTypeAndDate(m_entity, type, enteringDate));
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindPartHistoryByTypeAndDate()", type, enteringDate);
            return ret;
        }

        /// <summary>
        /// Seek for a valvaria PartHistory instance by key values.
        /// </summary>
        public PartHistory FindPartHistoryByParticipantAndTypeAndDate(
            Guid participant,
            string type,
            DateTime? enteringDate)
        {
            PartHistory ret = null;
            try
            {
                ret = new PartHistory(PartHistory.FindByParticipantAndTypeAndDate(m_entity, participant, type, enteringDate));
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("FindPartHistoryByParticipantTypeAndDate()", participant, type, enteringDate);
            return ret;
        }

        /// <summary>
        /// Return a new part history object.
        /// </summary>
        public PartHistory NewPartHistory(
            string shortText = "New History",
            string type = "UKN",
            string status = "UKN",
            DateTime? enteringDate = default(DateTime?))
        {
            PartHistory ret = null;
            try
            {
                // There is no seek here: every call builds a new history entry, and enteringDate
                // may stay null.
                ret = new PartHistory(shortText, type, status, enteringDate);
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewPartHistory()", shortText, type, status, enteringDate);
            return ret;
        }

        public PartHistory NewPartHistory(PARTHIST obj)
        {
            PartHistory ret = null;
            try
            {
                ret = new PartHistory(obj);
                CurrentState = ret.ObjectState;
                InstallCallBacks(ret);
            }
            catch (Exception ex)
            {
                CurrentState = new ObjectState(ex);
            }
            DetectError("NewPartHistory()", obj);
            return ret;
        }
        #endregion
        #endregion


        #region EVENT HANDLING
        //   ################################################
        //   #               EVENT HANDLING                 #
        //   ################################################

        /// <summary>
        /// Triggers the NAS synchronisation before changes are saved.
        /// </summary>
        private void Entity_SavingChanges(object sender, EventArgs e)
        {
            // Runs before m_entity writes its changes, so the NAS sync happens ahead of each save.
            // Nothing happens when NasSync is null or inactive.
            if (NasSync != null && NasSync.IsActive)
            {
                NasSync.Sync();                
            }            
        }

        /// <summary>
        /// Executes action and disposes context after that, needs an action as a parameter
        /// </summary>
        public void ExecuteAction(Action<WCMETAEntities> action)
        {
            // TryDequeue runs before the try, so pollSuccessful is fixed even if creating a
            // fallback context throws. In that case entity is still null and the finally leaves it
            // alone. A dequeued context belongs to this call alone until it is put back.
            var pollSuccessful = _contextPool.TryDequeue(out WCMETAEntities entity);
            var lockTaken = false;
            try
            {
                CreateContextIfPoolUnsuccessfull(pollSuccessful, ref entity);
                if (NasSync != null && NasSync.IsActive)
                {
                    // Lock gets lockTaken by ref, and the finally unlocks only when it is true. If
                    // Lock throws before setting it, no Unlock follows.
                    NasSync.Lock(ref lockTaken);
                }
                action(entity);
            }
            finally
            {
                // The context is returned to the pool, or disposed, before the NAS lock is
                // released. Both happen even when the action throws.
                ReturnDbContextToPoolOrDisposeIfCreated(pollSuccessful, entity);
                if (lockTaken)
                {
                    NasSync.Unlock();
                }
            }

        }

        /// <summary>
        /// Executes function and disposes context after that, needs a function as a parameter
        /// </summary>
        public TResult ExecuteFunc<TResult>(Func<WCMETAEntities, TResult> action)
        {
            // Same acquire and release order as ExecuteAction. The result is handed back only
            // after the finally has returned the context and released the lock.
            var pollSuccessful = _contextPool.TryDequeue(out WCMETAEntities entity);
            var lockTaken = false;
            try
            {
                CreateContextIfPoolUnsuccessfull(pollSuccessful, ref entity);
                if (NasSync != null && NasSync.IsActive)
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
        /// Executes task and disposes context after that, needs a function as a parameter
        /// </summary>
        public async Task<TResult> ExecuteTask<TResult>(Func<WCMETAEntities, Task<TResult>> action)
        {
            var pollSuccessful = _contextPool.TryDequeue(out WCMETAEntities entity);
            var lockTaken = false;
            try
            {
                CreateContextIfPoolUnsuccessfull(pollSuccessful, ref entity);
                if (NasSync != null && NasSync.IsActive)
                {
                    NasSync.Lock(ref lockTaken);
                }
                // The NAS lock and the context stay held across the await, until the task returned
                // by action completes.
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
        /// Executes task and disposes context after that, needs a function as a parameter
        /// </summary>
        public async Task ExecuteTask(Func<WCMETAEntities, Task> action)
        {
            var pollSuccessful = _contextPool.TryDequeue(out WCMETAEntities entity);
            var lockTaken = false;
            try
            {
                CreateContextIfPoolUnsuccessfull(pollSuccessful, ref entity);
                if (NasSync != null && NasSync.IsActive)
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

        private void CreateContextIfPoolUnsuccessfull(bool pollSuccessful, ref WCMETAEntities context)
        {
            if (!pollSuccessful)
            {
                // if all pooled data contexts are in use, create a new one as fallback and log this appearance (it should happen rarely)
                Logging.WriteForcedMsg(Logging.enmMsgTypes.Warn, Core.CoreLib.enmClassTypes.DatabaseCommon,
                    CLASS_NAME, "", "Exceeded the amount of contexts in pool, new context created");
                var connectionString = Connector.ToString();

                if (Connector.Information.DatabaseType == DatabaseType.SQLITE)
                {
                    // Same rewrite as in CreatePool. Keep both in step so a fallback context
                    // connects exactly like a pooled one.
                    connectionString = connectionString.Replace(@"Data Source=\\", @"Data Source=\\\\");
                }

                context = new WCMETAEntities(connectionString);
            }
        }

        /// <summary>
        /// Only contexts that came from the queue go back into it; fallback contexts are disposed.
        /// The queue therefore never holds more than the POOL_SIZE contexts CreatePool put in.
        /// </summary>
        private void ReturnDbContextToPoolOrDisposeIfCreated(bool pollSuccessful, WCMETAEntities context)
        {
            if (pollSuccessful && context != null)
            {
                context.Clear();
                _contextPool.Enqueue(context);
            }
            else if(!pollSuccessful && context != null)
            {
                context.Dispose();
            }
        }
        #endregion

        #region ERROR PROCESSING
        //   ################################################
        //   #               ERROR PROCESSING               #
        //   ################################################

        /// <summary>
        /// Generates a new <see cref="TORLATIXGeneralException"/> under given dynamic tokens (#nnn) to be substituted
        /// by the parameters specified in "textParams". Inner exception "inner" is optional.
        /// </summary>
        private TORLATIXGeneralException GenerateError(string functionName, int number, Exception inner = null, params object[] textParams)
        {
            string methodName = ValvaRiaDatabase.AssemblyInfo[0] + ".MetaDatabase";
            Logging.FunctionEntry(methodName, "GenerateError");

            // Numbers without a case keep this text and severity None.
            string text = "#UNSPECIFIED";
            var severity = ExceptionSeverity.None;

            switch (number)
            {
                case 1:
                    text = Translation.Msg(CLASS_NAME, "ErrNoDbEngineOfType",
                        "Database engine for this type of connection is not available!");
                    severity = ExceptionSeverity.Error;
                    break;
                case 2:
                    text = Translation.Msg(CLASS_NAME, "ErrDbOrServiceNotAvailable",
                        "Data Service or database of type 'WCMETA' is not available!");
                    severity = ExceptionSeverity.Error;
                    break;
                case 3:
                    text = Translation.Msg(CLASS_NAME, "ErrNoDbServiceOfType",
                        "Data Service of type 'WCMETA' is not available!");
                    severity = ExceptionSeverity.Error;
                    break;
                case 4:
                    text = Translation.Msg(CLASS_NAME, "ErrCannotDisposeDatabase",
                        "Cannot dispose the open database!");
                    severity = ExceptionSeverity.Fatal;
                    break;
                case 5:
                    text = Translation.Msg(CLASS_NAME, "ErrCannotCreateEntityObject",
                        "Cannot create entity object contexct!");
                    severity = ExceptionSeverity.Error;
                    break;
            }

            TORLATIXGeneralException exp = ExceptionHandling.CreateException(methodName, functionName, number, text, inner);
            exp.TextParams = textParams;
            exp.Severity = (int)severity;
            Logging.FunctionExit(methodName, "GenerateError");
            return exp;
        }
        #endregion

        #region COMMONS
        //   ################################################
        //   #                   COMMONS                    #
        //   ################################################

        /// <summary>
        /// Initializes the entire class with a new connector or <b>Null</b> for setting it up without any connector.
        /// </summary>
        private void Init(DataConnector connector, bool commit)
        {
            string FUNCTION_NAME = ValvaRiaDatabase.AssemblyInfo[0] + ".CatalogDatabase";
            Logging.FunctionEntry(FUNCTION_NAME, "Init(DataConnector)");

            // Dispose any existing entity, closing the running connection
            try
            {
                if (m_entity != null)
                {
                    // Rollback passes false here, so the old context is disposed with its pending
                    // changes unsaved.
                    if (commit)
                    {
                        Commit(true);
                    }
                    m_entity.Dispose();
                }
            }
            catch (Exception)
            {
                // A failure while committing or disposing the old context becomes error 4 with
                // Fatal severity. The original exception is not attached.
                throw GenerateError("Init(DataConnector)", 4);
            }
            // m_entity is cleared before a new context exists. If anything below throws, m_entity
            // stays null.
            m_entity = null;

            if (connector != null)
            {
                if (connector.EntityCapable)
                {
                    try
                    {
                        m_entity = new WCMETAEntities((EntityConnection)connector.Connection);
                        // Only a context created here raises Entity_SavingChanges. Pooled and
                        // fallback contexts lack this handler; the Execute methods take the NAS
                        // lock around them instead.
                        m_entity.SavingChanges += Entity_SavingChanges;
                        m_entity.ContextOptions.LazyLoadingEnabled = false;
                        
                        if (connector.GetDatabaseType() == DatabaseType.SQLCE)
                        {
                            // Values are in seconds. SQLCE gets 0, while other engines allow 999
                            // seconds, that is 16 min 39 s, per command.
                            m_entity.CommandTimeout = 0;
                        }
                        else
                        {
                            m_entity.CommandTimeout = 999;
                        }                        
                    }
                    catch (Exception ex)
                    {
                        // Number 5 reports that the entity context could not be created, with ex
                        // attached as inner exception.
                        throw GenerateError("Init(DataConnector)", 5, ex);
                    }
                }
                else
                {
                    throw GenerateError("Init(DataConnector)", 1);
                }
                m_connector = connector;
                m_readOnly = connector.ReadOnly;
            }
            else
            {
                // Without a connector, the context uses its parameterless constructor with lazy
                // loading on. The connector is then built from that context's own connection, and
                // m_readOnly is not set on this path.
                m_entity = new WCMETAEntities();
                m_entity.ContextOptions.LazyLoadingEnabled = true;
                m_connector = new DataConnector(m_entity.Connection);
            }
            // Init runs on every rebuild of the context, so this maintenance step also runs after
            // each Rollback.
            if (TORLATIX.Core.Core.CommandLine.MaintInit)
            {
                this.Init();
            }

            // An empty option, "*" or "WCMETA" selects this database. Like the maintenance step
            // above, UpdateSchema also runs after each Rollback.
            if (TORLATIX.Core.Core.CommandLine.AutoUpdate && new string[] { "", "*", META_RESOURCE_NAME }.Contains(TORLATIX.Core.Core.CommandLine.AutoUpdateOption))
            {
                UpdateSchema();
            }
            Logging.FunctionExit(FUNCTION_NAME, "Init(DataConnector)");
        }
        #endregion
    }
}
