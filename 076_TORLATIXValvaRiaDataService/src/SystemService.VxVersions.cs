/*
 * Exposes create, read, insert, update and delete operations for VxConstraint and VxVersion
 * objects over the shared entity context m_entity. Each public method traces its arguments and
 * makes one business-layer call inside try. Any exception becomes an error-carrying result object
 * instead of being thrown, and Close runs in finally. Write operations call Save before Close, so
 * changes are committed within the same call only when m_keepAlive is false. Close then disposes
 * the repository context and rebuilds the data source, so with keep-alive off every call works on
 * a fresh context.
 */
#region " INCLUDES "

using System;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Transactions;

using TORLATIX.Core;
using TORLATIX.Data.EntityFramework;

using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data;
using System.Diagnostics;

#endregion

namespace TORLATIX.ValvaRia.DataService
{
	#region " CLASS SystemService "
	public sealed partial class SystemService : ISystemService
	{
		#region " VxConstraint "

		/// <summary>
		/// Wraps the given VXCONSTRAINT in a VxConstraint; on failure the returned object is built
		/// from the exception, so callers inspect the result rather than catch. Nothing is written,
		/// so there is no Save step.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VxConstraint NewVxConstraint2(VXCONSTRAINT _object)
		{
			Trace(MethodBase.GetCurrentMethod().Name, _object);
			VxConstraint obj = null;
			try
			{
				obj = new VxConstraint(_object);

			}
			catch (Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				obj = new VxConstraint(ex);
			}
			finally
			{
				Close(MethodBase.GetCurrentMethod().Name, false);
			}

			return obj;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState InsertVxConstraint(VxConstraint vxConstraint)
		{
			Trace(MethodBase.GetCurrentMethod().Name, vxConstraint);
			ObjectState ret = null;
			try
			{
				// If Insert throws, ret holds that exception, but Save still runs in finally and
				// can replace it with its own exception.
				ret =BaseObjects.Insert(m_entity, vxConstraint);
			}
			catch (Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new ObjectState(ex);
			}
			finally
			{
				// Save must precede Close, because Close may dispose the context and any pending
				// change not yet saved would be lost with it.
				Save(ref ret);
				Close(MethodBase.GetCurrentMethod().Name, false);
			}

			return ret;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState UpdateVxConstraint(VxConstraint vxConstraint)
		{
			Trace(MethodBase.GetCurrentMethod().Name, vxConstraint);
			ObjectState ret = null;
			try
			{
				ret = BaseObjects.Update(m_entity, vxConstraint);
			}
			catch (Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new ObjectState(ex);
			}
			finally
			{
				Save(ref ret);
				Close(MethodBase.GetCurrentMethod().Name, false);
			}
			return ret;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState DeleteVxConstraint(VxConstraint vxConstraint, DateTime undoPoint, String user, String workstation, int options)
		{
			Trace(MethodBase.GetCurrentMethod().Name, vxConstraint, undoPoint, user, workstation, options);
			ObjectState ret = null;
			try
			{
				// undoPoint, user, workstation and options are passed through unchanged, with null
				// as the last argument; the deletion is committed by Save below like inserts and
				// updates.
				ret = VxConstraint.Delete(m_entity, vxConstraint, undoPoint, user, workstation, options, null);
			}
			catch (Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new ObjectState(ex);
			}
			finally
			{
				Save(ref ret);
				Close(MethodBase.GetCurrentMethod().Name, false);
			}

			return ret;
		}
		#endregion

		#region " VxVersion "
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VxVersion VXVERSIONS(String criteria, String orderBy, int skip, int take)
		{
			Trace(MethodBase.GetCurrentMethod().Name, criteria, orderBy, skip, take);
			VxVersion myVxVersions = null;
			try
			{
				// The query result is wrapped in a single VxVersion; as a read, this method skips
				// Save and only closes.
				myVxVersions = new VxVersion(VxVersion.VXVERSIONS(m_entity, criteria, orderBy, skip, take));
			}
			catch (Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				myVxVersions = new VxVersion(ex);
			}
			finally
			{
				Close(MethodBase.GetCurrentMethod().Name, false);
			}

			return myVxVersions;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public VxVersion FindVxVersionByPK(Guid pk)
		{
			Trace(MethodBase.GetCurrentMethod().Name, pk);
			VxVersion obj = null;
			try
			{
				obj = new VxVersion(VxVersion.FindByPK(m_entity, pk));
			}
			catch (Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				obj = new VxVersion(ex);
			}
			finally
			{
				Close(MethodBase.GetCurrentMethod().Name, false);
			}
			return obj;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public VxVersion NewVxVersion1()
		{
			Trace(MethodBase.GetCurrentMethod().Name);
			VxVersion obj = null;
			try
			{
				// Gives an empty VxVersion, whereas NewVxVersion2 wraps an existing VXVERSION row.
				obj = new VxVersion();
			}
			catch (Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				obj = new VxVersion(ex);
			}
			finally
			{
				Close(MethodBase.GetCurrentMethod().Name, false);
			}

			return obj;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public VxVersion NewVxVersion2(VXVERSION _object)
		{
			Trace(MethodBase.GetCurrentMethod().Name, _object);
			VxVersion obj = null;
			try
			{
				obj = new VxVersion(_object);

			}
			catch (Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				obj = new VxVersion(ex);
			}
			finally
			{
				Close(MethodBase.GetCurrentMethod().Name, false);
			}

			return obj;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState InsertVxVersion(VxVersion vxVersion)
		{
			Trace(MethodBase.GetCurrentMethod().Name, vxVersion);
			ObjectState ret = null;
			try
			{
				ret =BaseObjects.Insert(m_entity, vxVersion);
			}
			catch (Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new ObjectState(ex);
			}
			finally
			{
				Save(ref ret);
				Close(MethodBase.GetCurrentMethod().Name, false);
			}

			return ret;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState UpdateVxVersion(VxVersion vxVersion)
		{
			Trace(MethodBase.GetCurrentMethod().Name, vxVersion);
			ObjectState ret = null;
			try
			{
				ret = BaseObjects.Update(m_entity, vxVersion);
			}
			catch (Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new ObjectState(ex);
			}
			finally
			{
				Save(ref ret);
				Close(MethodBase.GetCurrentMethod().Name, false);
			}
			return ret;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState DeleteVxVersion(VxVersion vxVersion, DateTime undoPoint, String user, String workstation, int options)
		{
			Trace(MethodBase.GetCurrentMethod().Name, vxVersion, undoPoint, user, workstation, options);
			ObjectState ret = null;
			try
			{
				ret = VxVersion.Delete(m_entity, vxVersion, undoPoint, user, workstation, options, null);
			}
			catch (Exception ex)
			{
				Error(MethodBase.GetCurrentMethod().Name, ex);
				ret = new ObjectState(ex);
			}
			finally
			{
				Save(ref ret);
				Close(MethodBase.GetCurrentMethod().Name, false);
			}

			return ret;
		}
		#endregion

		#region " Private Methods "
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Trace(String method, params object[] paramArray)
		{
			// Output needs tracing, console and a listener all enabled; the listener check inside
			// repeats the outer one.
			if (m_traceEnabled && m_consoleEnabled && m_onMessage != null)
			{
				String text = "SystemService::" + method + "(";
				foreach (Object param in paramArray)
				{
					// Each argument is followed by ", " and the final pair is cut by Substring, so
					// two arguments a and b give "SystemService::Name(a, b". A null argument adds
					// an empty string.
					text += param + ", ";
				}
				if (m_onMessage != null) m_onMessage.Invoke(this, text.Substring(0, text.Length - 2), ConsoleColor.Red, ConsoleColor.Black);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Error(String method, Exception err)
		{
			// Unlike Trace and Close, errors need only the console flag, so they are reported even
			// with tracing off.
			if (m_consoleEnabled)
			{
				var text = "SystemService::" + method + ": " + err.Message + ".";
				if (m_onMessage != null) m_onMessage.Invoke(this, text, ConsoleColor.Red, ConsoleColor.Red);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Close(String method, bool force)
		{
			if (m_traceEnabled && m_consoleEnabled)
			{
				String paramsArray = "(";

				String text = "SystemService::" + method + paramsArray + force;
				if (m_onMessage != null) 
				{
					m_onMessage.Invoke(this, text, ConsoleColor.Red, ConsoleColor.Black);

					// Logs how many entries the context still tracks as unchanged, added or
					// modified, which shows whether entities accumulate while keep-alive holds the
					// context open.
					var items = m_entity.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Unchanged | System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified);
					m_onMessage.Invoke(this, "ChangeTracker : " + items.Count(), ConsoleColor.Red, ConsoleColor.Black);
				}
			}

			// With m_keepAlive true and force false the context survives between calls; every call
			// shown here passes false, so only m_keepAlive decides.
			if (!m_keepAlive || force)
			{
				try
				{
					// A negative repository number skips disposal, yet InitEntityDataSource(true)
					// still runs, since it sits outside the try.
					if (m_repositoryNumber >= 0)
					{
						DataSources.EntityRepository[m_repositoryNumber].RepositoryContext.Dispose();
						DataSources.EntityRepository[m_repositoryNumber].RepositoryContext = null;
					}
				}
				catch (Exception ex) 
				{
					// A disposal failure is only reported, so reinitialisation below always
					// happens.
					Error(MethodBase.GetCurrentMethod().Name, ex);
				}
				InitEntityDataSource(true);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Save(ref ObjectState state)
		{
			// With keep-alive on, nothing is saved here and changes stay pending in the long-lived
			// context.
			if (!m_keepAlive)
			{
				try
				{
					m_entity.SaveChanges();
					// AcceptAllChanges runs only after SaveChanges succeeds; if SaveChanges
					// throws, the tracked entries keep their pending state.
					m_entity.AcceptAllChanges();
				}
				catch (Exception ex)
				{
					// A failed save is written to the console and returned in the caller's
					// ObjectState.
					Error(MethodBase.GetCurrentMethod().Name, ex);
					state = new ObjectState(ex);
				}
			}
		}

		#endregion
	}
	#endregion
}
