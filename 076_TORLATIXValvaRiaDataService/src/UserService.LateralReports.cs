/*
 * Exposes create, find, query, insert, update and delete operations for the LsPX, LsStatistics,
 * LsReport and LsInspection objects, all run against the shared m_entity context. Every method
 * follows one pattern: Trace logs the method name and arguments, the work runs inside try, and any
 * exception goes to Error. On failure most methods return an object built from the exception
 * instead of throwing, and the short-list methods return null. Close runs in finally, so it
 * happens on both success and failure. Insert, update and delete also call Save in finally, before
 * Close, and pass the result by reference, so Save may replace it.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using TORLATIX.Data.Net;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;
using BusinessEF;
namespace TORLATIX.ValvaRia.DataService {
	public sealed partial class UserService : IUserService
	{
		/// <summary>
		/// NoInlining stops the JIT from inlining this method, so it stays its own stack frame, as
		/// every method here does.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LsPX NewLsPX2(LSPX _object) {
			Trace("NewLsPX2", _object);
			LsPX _result = null;
			try{
				// Wraps the raw LSPX entity in its LsPX business object; no database lookup or
				// write happens here.
				_result = new LsPX(_object);	
			} catch(Exception ex){
				Error("NewLsPX2", ex);
				// The failure comes back as an LsPX built from the exception, so the caller must
				// inspect the result rather than catch an exception.
				_result = new LsPX(ex);
			} finally {
				// Every method in this file passes false as the second Close argument.
				Close("NewLsPX2", false);
			}	
			return _result;
		}	
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState InsertLsPX(LsPX lsPX) {
			Trace("InsertLsPX", lsPX);
			ObjectState _result = null;
			try{
				// Insert goes through the generic BaseObjects helper with the shared context, and
				// its ObjectState becomes the reply.
				_result = BaseObjects.Insert(m_entity, lsPX);
			} catch(Exception ex){
				Error("InsertLsPX", ex);
				_result = new ObjectState(ex);
			} finally {
				// Save runs in finally after the catch block, so it sees either the Insert state
				// or the exception-built state, and it always runs before Close.
				Save(ref _result);
				Close("InsertLsPX", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState UpdateLsPX(LsPX lsPX) {
			Trace("UpdateLsPX", lsPX);
			ObjectState _result = null;
			try{
				_result = BaseObjects.Update(m_entity, lsPX);
			} catch(Exception ex){
				Error("UpdateLsPX", ex);
				_result = new ObjectState(ex);
			} finally {
				Save(ref _result);
				Close("UpdateLsPX", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState DeleteLsPX(LsPX lsPX, DateTime undoPoint, String user, String workstation, Int32 options) {
			Trace("DeleteLsPX", lsPX, undoPoint, user, workstation, options);
			ObjectState _result = null;
			try{
				// Delete uses the type's own static Delete rather than BaseObjects, and passes
				// undoPoint, user, workstation and options through unchanged.
				_result = LsPX.Delete(m_entity, lsPX, undoPoint, user, workstation, options);
			} catch(Exception ex){
				Error("DeleteLsPX", ex);
				_result = new ObjectState(ex);
			} finally {
				// As with insert and update, the delete is followed by Save in finally, ahead of
				// Close.
				Save(ref _result);
				Close("DeleteLsPX", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LsStatistics LSSTATS(String criteria, String orderBy, Int32 skip, Int32 take) {
			Trace("LSSTATS", criteria, orderBy, skip, take);
			LsStatistics _result = null;
			try{
				// Runs the LSSTATS query with the caller's criteria, ordering and skip/take
				// paging, then wraps what it returns in a single LsStatistics.
				_result = new LsStatistics(LsStatistics.LSSTATS(this.m_entity, criteria, orderBy, skip, take));
			} catch(Exception ex){
				Error("LSSTATS", ex);
				_result = new LsStatistics(ex);
			} finally {
				Close("LSSTATS", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LsStatistics FindLsStatisticsByPK(Guid pk) {
			Trace("FindLsStatisticsByPK", pk);
			LsStatistics _result = null;
			try{
				// Looks the row up by its Guid key and wraps the result; on failure the reply is
				// built from the exception instead.
				_result = new LsStatistics(LsStatistics.FindByPK(m_entity, pk));
			} catch(Exception ex){
				Error("FindLsStatisticsByPK", ex);
				_result = new LsStatistics(ex);
			} finally {
				Close("FindLsStatisticsByPK", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LsStatistics FindLsStatisticsByType(String type) {
			Trace("FindLsStatisticsByType", type);
			LsStatistics _result = null;
			try{
				// Same lookup and wrap pattern as the key search, keyed on the type string.
				_result = new LsStatistics(LsStatistics.FindByType(m_entity, type));
			} catch(Exception ex){
				Error("FindLsStatisticsByType", ex);
				_result = new LsStatistics(ex);
			} finally {
				Close("FindLsStatisticsByType", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LsStatistics NewLsStatistics1(String type) {
			Trace("NewLsStatistics1", type);
			LsStatistics _result = null;
			try{
				// Builds a new object from the type alone, without reading from the context.
				_result = new LsStatistics(type);
			} catch(Exception ex){
				Error("NewLsStatistics1", ex);
				_result = new LsStatistics(ex);
			} finally {
				Close("NewLsStatistics1", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LsStatistics NewLsStatistics2(LSSTAT _object) {
			Trace("NewLsStatistics2", _object);
			LsStatistics _result = null;
			try{
				_result = new LsStatistics(_object);	
			} catch(Exception ex){
				Error("NewLsStatistics2", ex);
				_result = new LsStatistics(ex);
			} finally {
				Close("NewLsStatistics2", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LsStatistics NewLsStatistics3(Guid inspection, String type, Boolean seekFirst) {
			Trace("NewLsStatistics3", inspection, type, seekFirst);
			LsStatistics _result = null;
			try{
				// With seekFirst true, an existing record for this inspection and type is looked
				// up first; with it false, _result is still null when the next check runs.
				if(seekFirst)
					_result = new LsStatistics(LsStatistics.FindByInspectionAndType(m_entity, inspection, type));
				// If the lookup result fails BaseObjects.IsValid, a fresh LsStatistics is made
				// from type only, so the inspection Guid is used for the search and is not carried
				// into the new object.
				if(BaseObjects.IsValid(_result)==false)
					_result = new LsStatistics(type);
			} catch(Exception ex){
				Error("NewLsStatistics3", ex);
				_result = new LsStatistics(ex);
			} finally {
				Close("NewLsStatistics3", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState InsertLsStatistics(LsStatistics lsStatistics) {
			Trace("InsertLsStatistics", lsStatistics);
			ObjectState _result = null;
			try{
				_result = BaseObjects.Insert(m_entity, lsStatistics);
			} catch(Exception ex){
				Error("InsertLsStatistics", ex);
				_result = new ObjectState(ex);
			} finally {
				// Update and delete of statistics follow the same order as LsPX: the operation in
				// try, then Save, then Close.
				Save(ref _result);
				Close("InsertLsStatistics", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState UpdateLsStatistics(LsStatistics lsStatistics) {
			Trace("UpdateLsStatistics", lsStatistics);
			ObjectState _result = null;
			try{
				_result = BaseObjects.Update(m_entity, lsStatistics);
			} catch(Exception ex){
				Error("UpdateLsStatistics", ex);
				_result = new ObjectState(ex);
			} finally {
				Save(ref _result);
				Close("UpdateLsStatistics", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState DeleteLsStatistics(LsStatistics lsStatistics, DateTime undoPoint, String user, String workstation, Int32 options) {
			Trace("DeleteLsStatistics", lsStatistics, undoPoint, user, workstation, options);
			ObjectState _result = null;
			try{
				_result = LsStatistics.Delete(m_entity, lsStatistics, undoPoint, user, workstation, options);
			} catch(Exception ex){
				Error("DeleteLsStatistics", ex);
				_result = new ObjectState(ex);
			} finally {
				Save(ref _result);
				Close("DeleteLsStatistics", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LsReport LSREPS(String criteria, String orderBy, Int32 skip, Int32 take) {
			Trace("LSREPS", criteria, orderBy, skip, take);
			LsReport _result = null;
			try{
				// Same paged query pattern as LSSTATS, using LsReport's own LSREPS query.
				_result = new LsReport(LsReport.LSREPS(this.m_entity, criteria, orderBy, skip, take));
			} catch(Exception ex){
				Error("LSREPS", ex);
				_result = new LsReport(ex);
			} finally {
				Close("LSREPS", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LsReport FindLsReportByPK(Guid pk) {
			Trace("FindLsReportByPK", pk);
			LsReport _result = null;
			try{
				_result = new LsReport(LsReport.FindByPK(m_entity, pk));
			} catch(Exception ex){
				Error("FindLsReportByPK", ex);
				_result = new LsReport(ex);
			} finally {
				Close("FindLsReportByPK", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LsReport FindLsReportByMethodAndTypeAndDate(String method, String type, Nullable<DateTime> date) {
			Trace("FindLsReportByMethodAndTypeAndDate", method, type, date);
			LsReport _result = null;
			try{
				// The date is nullable and is passed to the lookup as given, so a null date
				// becomes part of the search key.
				_result = new LsReport(LsReport.FindByMethodAndTypeAndDate(m_entity, method, type, date));
			} catch(Exception ex){
				Error("FindLsReportByMethodAndTypeAndDate", ex);
				_result = new LsReport(ex);
			} finally {
				Close("FindLsReportByMethodAndTypeAndDate", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LsReport NewLsReport1(String method, String type, Nullable<DateTime> date) {
			Trace("NewLsReport1", method, type, date);
			LsReport _result = null;
			try{
				// A new report is built from method, type and date without touching the context.
				_result = new LsReport(method, type, date);
			} catch(Exception ex){
				Error("NewLsReport1", ex);
				_result = new LsReport(ex);
			} finally {
				Close("NewLsReport1", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LsReport NewLsReport2(LSREP _object) {
			Trace("NewLsReport2", _object);
			LsReport _result = null;
			try{
				_result = new LsReport(_object);	
			} catch(Exception ex){
				Error("NewLsReport2", ex);
				_result = new LsReport(ex);
			} finally {
				Close("NewLsReport2", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LsReport NewLsReport3(Guid section, String method, String type, Nullable<DateTime> date, Boolean seekFirst) {
			Trace("NewLsReport3", section, method, type, date, seekFirst);
			LsReport _result = null;
			try{
				if(seekFirst)
					_result = new LsReport(LsReport.FindByLateralAndMethodAndTypeAndDate(m_entity, section, method, type, date));
				// The fallback is identical to NewLsReport1, so the section Guid drives only the
				// search and is not set on the new report.
				if(BaseObjects.IsValid(_result)==false)
					_result = new LsReport(method, type, date);
			} catch(Exception ex){
				Error("NewLsReport3", ex);
				_result = new LsReport(ex);
			} finally {
				Close("NewLsReport3", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LsReport NewLsReport4(Guid techAsset, String method, String type, Nullable<DateTime> date, Boolean seekFirst) {
			Trace("NewLsReport4", techAsset, method, type, date, seekFirst);
			LsReport _result = null;
			try{
				if(seekFirst)
					_result = new LsReport(LsReport.FindByTechAssetAndMethodAndTypeAndDate(m_entity, techAsset, method, type, date));
				if(BaseObjects.IsValid(_result)==false)
					_result = new LsReport(method, type, date);
			} catch(Exception ex){
				Error("NewLsReport4", ex);
				_result = new LsReport(ex);
			} finally {
				Close("NewLsReport4", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LsReport NewLsReport5(Guid job, String method, String type, Nullable<DateTime> date, Boolean seekFirst) {
			Trace("NewLsReport5", job, method, type, date, seekFirst);
			LsReport _result = null;
			try{
				if(seekFirst)
					_result = new LsReport(LsReport.FindByJobAndMethodAndTypeAndDate(m_entity, job, method, type, date));
				if(BaseObjects.IsValid(_result)==false)
					_result = new LsReport(method, type, date);
			} catch(Exception ex){
				Error("NewLsReport5", ex);
				_result = new LsReport(ex);
			} finally {
				Close("NewLsReport5", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState InsertLsReport(LsReport lsReport) {
			Trace("InsertLsReport", lsReport);
			ObjectState _result = null;
			try{
				_result = BaseObjects.Insert(m_entity, lsReport);
			} catch(Exception ex){
				Error("InsertLsReport", ex);
				_result = new ObjectState(ex);
			} finally {
				// Saving and closing after a report insert follow the same finally order as the
				// other write methods.
				Save(ref _result);
				Close("InsertLsReport", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState UpdateLsReport(LsReport lsReport) {
			Trace("UpdateLsReport", lsReport);
			ObjectState _result = null;
			try{
				_result = BaseObjects.Update(m_entity, lsReport);
			} catch(Exception ex){
				Error("UpdateLsReport", ex);
				_result = new ObjectState(ex);
			} finally {
				Save(ref _result);
				Close("UpdateLsReport", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectState DeleteLsReport(LsReport lsReport, DateTime undoPoint, String user, String workstation, Int32 options) {
			Trace("DeleteLsReport", lsReport, undoPoint, user, workstation, options);
			ObjectState _result = null;
			try{
				// Report deletion passes the undo point, user, workstation and options on to
				// LsReport.Delete unchanged.
				_result = LsReport.Delete(m_entity, lsReport, undoPoint, user, workstation, options);
			} catch(Exception ex){
				Error("DeleteLsReport", ex);
				_result = new ObjectState(ex);
			} finally {
				Save(ref _result);
				Close("DeleteLsReport", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LsInspection LSINSPS(String criteria, String orderBy, Int32 skip, Int32 take) {
			Trace("LSINSPS", criteria, orderBy, skip, take);
			LsInspection _result = null;
			try{
				// Same paged query pattern as LSSTATS and LSREPS, wrapped in one LsInspection.
				_result = new LsInspection(LsInspection.LSINSPS(this.m_entity, criteria, orderBy, skip, take));
			} catch(Exception ex){
				Error("LSINSPS", ex);
				_result = new LsInspection(ex);
			} finally {
				Close("LSINSPS", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NavigatorObjects[] LSINSPNavigatorShortList(String criteria, String orderBy, Int32 skip, Int32 take) {
			Trace("LSINSPNavigatorShortList", criteria, orderBy, skip, take);
			NavigatorObjects[] _result = null;
			try{
				// Returns the helper's NavigatorObjects array directly, with no wrapper object.
				_result = LsInspection.NavigatorShortList(this.m_entity, criteria, orderBy, skip, take);
			} catch(Exception ex){
				Error("LSINSPNavigatorShortList", ex);
				// With no wrapper type, failure is reported as null, so callers must check for
				// null rather than an error state.
				_result = null;
			} finally {
				Close("LSINSPNavigatorShortList", false);
			}	
			return _result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TreeViewObjects[] LSINSPTreeViewShortList(String criteria, String orderBy, Int32 skip, Int32 take) {
			Trace("LSINSPTreeViewShortList", criteria, orderBy, skip, take);
			TreeViewObjects[] _result = null;
			try{
				// Same shape as the navigator list, returning TreeViewObjects built by
				// LsInspection from the same criteria, ordering and paging.
				_result = LsInspection.TreeViewShortList(this.m_entity, criteria, orderBy, skip, take);
			} catch(Exception ex){
				Error("LSINSPTreeViewShortList", ex);
				// As with the navigator list, an exception yields null after Error has logged it.
				_result = null;
			} finally {
				Close("LSINSPTreeViewShortList", false);
			}	
			return _result;
		}		
	}
}
