/*
 * Runs a per-session WCF data service over an Entity Framework metamodel context: each session
 * holds a context, either its own or one shared through DataSources.EntityRepository, and its data
 * calls run against it. Most calls follow one pattern: Trace the arguments, do the work in a try,
 * turn any exception into fields of the returned ObjectState or business object, and call Close
 * with the same resource key in finally. Lock, Commit and Rollback share m_lockGuid, so once a
 * session is locked its saves and rollbacks must pass the same Guid. The console, trace,
 * keep-alive, message and version settings are static and so are shared by every session in the
 * process.
 */
using System;
using System.ServiceModel;
using E = TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using System.Linq;
using System.ServiceModel.Channels;

namespace TORLATIX.ValvaRia.DataService
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Single, AddressFilterMode = AddressFilterMode.Any)]
	public sealed partial class MetaService : IMetaService
	{
		/// <summary>
		/// Static event field used as a plain delegate: the OnMessage setter assigns it, so setting
		/// it replaces every existing handler instead of adding one.
		/// </summary>
		static event Core.DataService_OnMessage m_onMessage;
		static bool m_consoleEnabled;
		static bool m_traceEnabled;
		/// <summary>
		/// Gates Rollback: when false, Rollback neither checks the lock nor touches any context and
		/// returns a fresh ObjectState.
		/// </summary>
		static bool m_keepAlive;

		#region MetaService

		public static Core.DataService_OnMessage OnMessage
        {
		    get { return m_onMessage; }
			set { m_onMessage=value; }
		}

		public static bool ConsoleEnabled
		{
		    get { return m_consoleEnabled; }
			set { m_consoleEnabled=value; }
		}
		public static bool TraceEnabled
		{
		    get { return m_traceEnabled; }
			set { m_traceEnabled=value; }
		}
		public static bool KeepAlive
		{
		    get { return m_keepAlive; }
			set { m_keepAlive=value; }
		}

		/// <summary>
		/// Not assigned in this class; ServiceVersion returns it as it stands, so it is null until
		/// something sets it.
		/// </summary>
		public static string m_serviceVersion;

		public string ServiceVersion()
		{
			Trace(Properties.Resources.MS_110);
			return m_serviceVersion;
		}

        /// <summary>
        /// Static, so it is shared by all sessions: GetMessage in one session returns the last text
        /// passed to Message by any session.
        /// </summary>
        static string m_message;
		public void Message(string message)
		{
			// The text is stored even when console output is off; output needs both ConsoleEnabled
			// and a handler. For example, Message("ready") sends " - ready\r\n" in dark gray on
			// black.
			m_message = message;
			if (m_consoleEnabled)
				if (m_onMessage != null) m_onMessage(this, " - " + message + "\r\n", ConsoleColor.DarkGray, ConsoleColor.Black);
		}

		public string GetMessage()
		{
			Trace(Properties.Resources.MS_210);
			return m_message;
		}

		#endregion MetaService

		/// <summary>
		/// Zero-based index into DataSources.EntityRepository, or negative when the session owns
		/// its context.
		/// </summary>
		int m_repositoryNumber;
		WCMETAEntities m_entity;
		public WCMETAEntities Entity
		{
		    get { return m_entity; }
			set { m_entity=value; }
		}

		/// <summary>
		/// Null while unlocked; Lock sets it and a Commit or Rollback that passes the same Guid
		/// clears it.
		/// </summary>
		Guid? m_lockGuid;

		/// <summary>
		/// With a negative index this session owns its context and replaces it on every call.
		/// Otherwise the repository's context is shared and is only rebuilt when it is missing or
		/// create is true. Every exception is reported through Error and not rethrown, so m_entity
		/// may stay null or keep its previous context.
		/// </summary>
		void InitEntityDataSource(bool create)
		{
            try
            {
                if (m_repositoryNumber < 0)
                {
                    if (m_entity != null) m_entity.Dispose();
                    m_entity = new WCMETAEntities();
                    m_entity.ContextOptions.LazyLoadingEnabled = false;
                    m_entity.ContextOptions.ProxyCreationEnabled = true;
                }
                else
                {
                    // The repository entry is shared, so a context built here by one session is
                    // reused by every session with the same index.
                    VXDataRepository m_VXDataRepository = DataSources.EntityRepository[m_repositoryNumber];
                    if (m_VXDataRepository.RepositoryContext == null || create)
                    {
                        m_VXDataRepository.RepositoryContext = new WCMETAEntities(
                            (System.Data.Entity.Core.EntityClient.EntityConnection)DataSources.EntityConnector(m_VXDataRepository, "MetamodelEntities").Connection
                        );
                        m_VXDataRepository.RepositoryContext.ContextOptions.LazyLoadingEnabled = false;
                        m_VXDataRepository.RepositoryContext.ContextOptions.ProxyCreationEnabled = true;
                    }
                    // The stored context is cast back to WCMETAEntities; if something other than a
                    // WCMETAEntities sits there, the cast throws and the catch below reports it.
                    m_entity = (WCMETAEntities)m_VXDataRepository.RepositoryContext;
                }
            }
            catch (Exception e)
            {
                Error("InitEntityDataSource", e);
            }
		}

		public MetaService()
		{
            m_lockGuid = null;
            // -1 selects the session-owned context branch of InitEntityDataSource.
            this.m_repositoryNumber = -1;
			InitEntityDataSource(false);
		}

		public MetaService(int repositoryNumber)
		{
			m_lockGuid = null;
			// The argument is one-based: 1 maps to index 0, 3 to index 2, and 0 or less gives a
			// negative index, which behaves like the parameterless constructor.
			this.m_repositoryNumber = repositoryNumber - 1;
            InitEntityDataSource(false);
        }

        /// <summary>
        /// Takes the session lock only when none is held, saving pending changes first; Records is
        /// 1 when the lock was taken and -1 when another lock is already held.
        /// </summary>
        public E.ObjectState Lock(Guid lockGuid)
        {
            Trace(Properties.Resources.MS_80, lockGuid);
            E.ObjectState lockState = new E.ObjectState();
            if (!m_lockGuid.HasValue)
            {
                // Commit with a null Guid while unlocked skips the lock check and saves pending
                // changes; its Executed and Exception fields are kept, but the lock is set
                // whatever the save outcome and Records is then overwritten with 1.
                lockState = Commit(0, "", null);
                m_lockGuid = lockGuid;
                lockState.Records = 1;
            }
            else
                lockState.Records = -1;
            return lockState;
		}

        public E.ObjectState Commit(int options, string tracePoint, Guid? lockGuid)
        {
            Trace(Properties.Resources.MS_90, options, tracePoint, lockGuid);
            E.ObjectState executeState = new E.ObjectState();
            try
            {
                if (m_lockGuid.HasValue)
                {
                    // Nullable comparison: while locked, passing null or any other Guid counts as
                    // a mismatch and returns BusyException without saving; the finally Close still
                    // runs on this early return.
                    if (lockGuid != m_lockGuid)
                    {
                        executeState.BusyException = true;
                        return executeState;
                    }
                    // The lock is released before SaveChanges, so a save that throws leaves the
                    // session unlocked.
                    m_lockGuid = null;
                }

				// SaveChanges returns the number of state entries written, which becomes Records;
				// AcceptAllChanges then marks tracked objects as unchanged.
				executeState.Records = m_entity.SaveChanges(); m_entity.AcceptAllChanges();
				executeState.Executed = true;
            }
            catch (System.Data.Entity.Core.UpdateException e)
            {
                Error(Properties.Resources.MS_90, e);
                executeState.Executed = false;
                executeState.Exception = e.Message;
                if (e.InnerException != null)
                {
                    executeState.InnerException = e.InnerException.Message;
                    // SQL Server errors 2601 and 2627 are duplicate-key violations of a unique
                    // index and of a primary key or unique constraint, reported through
                    // DuplicateException.
                    if (
                        e.InnerException is System.Data.SqlClient.SqlException && (
                        ((System.Data.SqlClient.SqlException)e.InnerException).Number == 2601
                        || ((System.Data.SqlClient.SqlException)e.InnerException).Number == 2627)
                    )
                        executeState.DuplicateException = true;
                }
                // The catch calls Close with true and the finally then calls Close again with
                // false, so a failed commit reaches Close twice.
                Close(Properties.Resources.MS_90, true);
            }
            catch (Exception e)
            {
                Error(Properties.Resources.MS_90, e);
                executeState.Executed = false;
                executeState.Exception = e.Message;
                if (e.InnerException != null) executeState.InnerException = e.InnerException.Message;
                Close(Properties.Resources.MS_90, true);
            }
            finally
            {
                Close(Properties.Resources.MS_90, false);
            }
            return executeState;
        }

        /// <summary>
        /// Discards pending work by rebuilding the context, only when KeepAlive is on; the lock
        /// rules match Commit, so a locked session must pass its own Guid.
        /// </summary>
        public E.ObjectState Rollback(int options, string tracePoint, Guid? lockGuid)
		{
			Trace(Properties.Resources.MS_180, options, tracePoint, lockGuid);
			E.ObjectState rollbackState = new E.ObjectState();
			if (m_keepAlive)
			{
				try
				{
                    if (m_lockGuid.HasValue)
                    {
                        if (lockGuid != m_lockGuid)
                        {
                            rollbackState.BusyException = true;
                            return rollbackState;
                        }
                        m_lockGuid = null;
                    }
					// For a shared repository the context is disposed and cleared for every
					// session on this index; InitEntityDataSource(true) below builds the new one
					// and points this session at it.
					if (m_repositoryNumber >= 0)
					{
						DataSources.EntityRepository[m_repositoryNumber].RepositoryContext.Dispose();
						DataSources.EntityRepository[m_repositoryNumber].RepositoryContext = null;
					}
					rollbackState.Executed = true;
				}
				catch (Exception e)
				{
					Error(Properties.Resources.MS_180, e);
					rollbackState.Executed = false;
					rollbackState.Exception = e.Message;
					if (e.InnerException != null) rollbackState.InnerException = e.InnerException.Message;
				}
                // Runs after success and after a caught exception but not after the BusyException
                // return; for a session-owned context it disposes the old context, so its unsaved
                // changes are not carried into the new one.
                InitEntityDataSource(true);
			}
			return rollbackState;
		}

        /// <summary>
        /// Returns a row count for the business type whose simple class name equals typeName, using
        /// criteria as passed by the caller.
        /// </summary>
        public E.ObjectState Count(string typeName, string criteria)
		{
			Trace(Properties.Resources.MS_140, typeName, criteria);
			E.ObjectState countState = new E.ObjectState();
			try
			{
				// Matching is by exact, case-sensitive type name; an unknown name matches no
				// branch, so the call still reports Executed with Records left at its default.
				if (typeName == typeof(E.TermsOfPayment).Name) countState.Records = E.TermsOfPayment.Count(m_entity, criteria); else
				if (typeName == typeof(E.Participant).Name) countState.Records = E.Participant.Count(m_entity, criteria); else
				if (typeName == typeof(E.PartFunc).Name) countState.Records = E.PartFunc.Count(m_entity, criteria); else
				if (typeName == typeof(E.PartHistory).Name) countState.Records = E.PartHistory.Count(m_entity, criteria); else
				if (typeName == typeof(E.Contact).Name) countState.Records = E.Contact.Count(m_entity, criteria); else
				if (typeName == typeof(E._Operator).Name) countState.Records = E._Operator.Count(m_entity, criteria); else
				if (typeName == typeof(E.OpFunc).Name) countState.Records = E.OpFunc.Count(m_entity, criteria); else
				if (typeName == typeof(E.Equipment).Name) countState.Records = E.Equipment.Count(m_entity, criteria); else
				if (typeName == typeof(E.EqFunc).Name) countState.Records = E.EqFunc.Count(m_entity, criteria); else
				if (typeName == typeof(E.EqOpX).Name) countState.Records = E.EqOpX.Count(m_entity, criteria); else
				if (typeName == typeof(E.EqSensor).Name) countState.Records = E.EqSensor.Count(m_entity, criteria); else
				if (typeName == typeof(E.PitStandard).Name) countState.Records = E.PitStandard.Count(m_entity, criteria); else
				if (typeName == typeof(E._Interface).Name) countState.Records = E._Interface.Count(m_entity, criteria); else
				if (typeName == typeof(E.EqIntX).Name) countState.Records = E.EqIntX.Count(m_entity, criteria); else
				if (typeName == typeof(E.EqSPsX).Name) countState.Records = E.EqSPsX.Count(m_entity, criteria); else
				if (typeName == typeof(E.Packer).Name) countState.Records = E.Packer.Count(m_entity, criteria); else
				if (typeName == typeof(E._Directory).Name) countState.Records = E._Directory.Count(m_entity, criteria); else
				if (typeName == typeof(E.ObjFunc).Name) countState.Records = E.ObjFunc.Count(m_entity, criteria); else
				if (typeName == typeof(E.MetaColumn).Name) countState.Records = E.MetaColumn.Count(m_entity, criteria); else
				if (typeName == typeof(E.MetaIndex).Name) countState.Records = E.MetaIndex.Count(m_entity, criteria); else
				if (typeName == typeof(E.MetaObject).Name) countState.Records = E.MetaObject.Count(m_entity, criteria); else
				if (typeName == typeof(E.MLsUdc).Name) countState.Records = E.MLsUdc.Count(m_entity, criteria); else
				if (typeName == typeof(E.MLsUdf).Name) countState.Records = E.MLsUdf.Count(m_entity, criteria); else
				if (typeName == typeof(E.MNodUdc).Name) countState.Records = E.MNodUdc.Count(m_entity, criteria); else
				if (typeName == typeof(E.MNodUdf).Name) countState.Records = E.MNodUdf.Count(m_entity, criteria); else
				if (typeName == typeof(E.MSecUdc).Name) countState.Records = E.MSecUdc.Count(m_entity, criteria); else
				if (typeName == typeof(E.MSecUdf).Name) countState.Records = E.MSecUdf.Count(m_entity, criteria); else
				if (typeName == typeof(E.MetaClass).Name) countState.Records = E.MetaClass.Count(m_entity, criteria); else
				if (typeName == typeof(E.MetaTrash).Name) countState.Records = E.MetaTrash.Count(m_entity, criteria); else
				if (typeName == typeof(E.MetaVers).Name) countState.Records = E.MetaVers.Count(m_entity, criteria);
			 countState.Executed = true;
			}
			catch (Exception e)
			{
				Error(Properties.Resources.MS_140, e);
				countState.Executed = false;
				countState.Exception = e.Message;
				if (e.InnerException != null) countState.InnerException = e.InnerException.Message;
			}
			finally
			{
				Close(Properties.Resources.MS_140, false);
			}
			return countState;
		}

		/// <summary>
		/// Returns, in Records, the result of the matched type's MaxSortOrder over the session
		/// context.
		/// </summary>
		public E.ObjectState MaxSortOrder(string typeName)
		{
			Trace(Properties.Resources.MS_160, typeName);
			E.ObjectState maxSortOrderState = new E.ObjectState();
			try
			{
				// Uses the same type-name dispatch as Count, so a type added to one chain needs
				// adding to the other; an unknown name again reports Executed with Records at its
				// default.
				if (typeName == typeof(E.TermsOfPayment).Name) maxSortOrderState.Records = E.TermsOfPayment.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.Participant).Name) maxSortOrderState.Records = E.Participant.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.PartFunc).Name) maxSortOrderState.Records = E.PartFunc.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.PartHistory).Name) maxSortOrderState.Records = E.PartHistory.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.Contact).Name) maxSortOrderState.Records = E.Contact.MaxSortOrder(m_entity); else
				if (typeName == typeof(E._Operator).Name) maxSortOrderState.Records = E._Operator.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.OpFunc).Name) maxSortOrderState.Records = E.OpFunc.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.Equipment).Name) maxSortOrderState.Records = E.Equipment.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.EqFunc).Name) maxSortOrderState.Records = E.EqFunc.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.EqOpX).Name) maxSortOrderState.Records = E.EqOpX.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.EqSensor).Name) maxSortOrderState.Records = E.EqSensor.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.PitStandard).Name) maxSortOrderState.Records = E.PitStandard.MaxSortOrder(m_entity); else
				if (typeName == typeof(E._Interface).Name) maxSortOrderState.Records = E._Interface.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.EqIntX).Name) maxSortOrderState.Records = E.EqIntX.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.EqSPsX).Name) maxSortOrderState.Records = E.EqSPsX.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.Packer).Name) maxSortOrderState.Records = E.Packer.MaxSortOrder(m_entity); else
				if (typeName == typeof(E._Directory).Name) maxSortOrderState.Records = E._Directory.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.ObjFunc).Name) maxSortOrderState.Records = E.ObjFunc.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.MetaColumn).Name) maxSortOrderState.Records = E.MetaColumn.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.MetaIndex).Name) maxSortOrderState.Records = E.MetaIndex.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.MetaObject).Name) maxSortOrderState.Records = E.MetaObject.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.MLsUdc).Name) maxSortOrderState.Records = E.MLsUdc.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.MLsUdf).Name) maxSortOrderState.Records = E.MLsUdf.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.MNodUdc).Name) maxSortOrderState.Records = E.MNodUdc.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.MNodUdf).Name) maxSortOrderState.Records = E.MNodUdf.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.MSecUdc).Name) maxSortOrderState.Records = E.MSecUdc.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.MSecUdf).Name) maxSortOrderState.Records = E.MSecUdf.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.MetaClass).Name) maxSortOrderState.Records = E.MetaClass.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.MetaTrash).Name) maxSortOrderState.Records = E.MetaTrash.MaxSortOrder(m_entity); else
				if (typeName == typeof(E.MetaVers).Name) maxSortOrderState.Records = E.MetaVers.MaxSortOrder(m_entity); 
			 maxSortOrderState.Executed = true;
			}
			catch (Exception e)
			{
				Error(Properties.Resources.MS_160, e);
				maxSortOrderState.Executed = false;
				maxSortOrderState.Exception = e.Message;
				if (e.InnerException != null) maxSortOrderState.InnerException = e.InnerException.Message;
			}
			finally
			{
				Close(Properties.Resources.MS_160, false);
			}
			return maxSortOrderState;
		}

		/// <summary>
		/// Forwards the filter, ordering and paging arguments unchanged to TermsOfPayment.TOFPS and
		/// wraps the result in a business object.
		/// </summary>
		public E.TermsOfPayment TOFPS(string criteria, string orderBy, int skip, int take)
		{
			Trace(Properties.Resources.MS_530, criteria, orderBy, skip, take);
			E.TermsOfPayment _object = null;
			try
			{
				_object = new E.TermsOfPayment(E.TermsOfPayment.TOFPS(m_entity, criteria, orderBy, skip, take));
			}
			catch (Exception e)
			{
				Error(Properties.Resources.MS_530, e);
				// Failures are not thrown to the client: they come back inside a TermsOfPayment
				// built from the exception, so callers must inspect the returned object.
				_object = new E.TermsOfPayment(e);
			}
			finally
			{
				Close(Properties.Resources.MS_530, false);
			}
			return _object;
		}

		/// <summary>
		/// Looks up one TermsOfPayment by primary key in the session context and wraps the result;
		/// errors come back as an exception-built object.
		/// </summary>
		public E.TermsOfPayment FindTermsOfPaymentByPK(Guid pk)
		{
			Trace(Properties.Resources.MS_550, pk);
			E.TermsOfPayment _object = null;
			try
			{
				_object = new E.TermsOfPayment(E.TermsOfPayment.FindByPK(m_entity, pk));
			}
			catch (Exception e)
			{
				Error(Properties.Resources.MS_550, e);
				_object = new E.TermsOfPayment(e);
			}
			finally
			{
				Close(Properties.Resources.MS_550, false);
			}
			return _object;
		}

        /// <summary>
        /// Looks up a TermsOfPayment by its term and discount pair; errors come back wrapped in the
        /// returned object.
        /// </summary>
        public E.TermsOfPayment FindTermsOfPaymentByTermAndDiscount(int term, decimal discount)
        {
            Trace(Properties.Resources.MS_610, term, discount);
	        E.TermsOfPayment _object = null;
	        try
	        {
                _object = new E.TermsOfPayment(E.TermsOfPayment.FindByTermAndDiscount(m_entity, term, discount));
	        }
	        catch (Exception e)
	        {
		        Error(Properties.Resources.MS_610, e);
		        _object = new E.TermsOfPayment(e);
	        }
	        finally
	        {
		        Close(Properties.Resources.MS_610, false);
	        }
	        return _object;
        }

        public E.TermsOfPayment NewTermsOfPayment1(int term, decimal discount, string text, bool seekFirst)
        {
            Trace(Properties.Resources.MS_690, term, discount, text, seekFirst);
	        E.TermsOfPayment _object = null;
	        try
	        {
		        // With seekFirst an existing record for the same term and discount is reused
		        // instead of creating a new one.
		        if (seekFirst) // use record
                    _object = new E.TermsOfPayment(E.TermsOfPayment.FindByTermAndDiscount(m_entity, term, discount));
        		
		        // When seekFirst is false, _object is still null at this check, so the choice
		        // rests on how IsValid treats null.
		        if (!E.BaseObjects.IsValid(_object)) // record was not found
                    _object = new E.TermsOfPayment(term, discount, text);
	        }
	        catch (Exception e)
	        {
		        Error(Properties.Resources.MS_690, e);
		        _object = new E.TermsOfPayment(e);
	        }
	        finally
	        {
		        Close(Properties.Resources.MS_690, false);
	        }
	        return _object;
        }

        /// <summary>
        /// Wraps a caller-supplied TOFP entity in a TermsOfPayment business object; any constructor
        /// exception is returned as an exception-built TermsOfPayment.
        /// </summary>
        public E.TermsOfPayment NewTermsOfPayment2(TOFP _object)
        {
            Trace(Properties.Resources.MS_735, _object);
	        E.TermsOfPayment _objrec = null;
	        try
            {
		        _objrec = new E.TermsOfPayment(_object);
	        }
	        catch (Exception e)
	        {
		        Error(Properties.Resources.MS_735, e);
		        _objrec = new E.TermsOfPayment(e);
	        }
	        finally
	        {
		        Close(Properties.Resources.MS_735, false);
	        }
	        return _objrec;
        }


    }
}
