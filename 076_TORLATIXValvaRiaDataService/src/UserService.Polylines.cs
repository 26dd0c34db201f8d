/*
 * Serves polyline records to the session through a paged query and lookups by primary key, by key
 * and/or type, or by leg plus key and/or type. It also offers three ways to obtain a new Polyline,
 * plus insert, update and delete. Every lookup wraps the business result in a Polyline, and any
 * exception becomes a Polyline built from that exception. NewPolyline1 and NewPolyline3 can first
 * search with the matching finder and fall back to constructing one from their arguments.
 * NewPolyline2 wraps an EF POLYLINE row. Writes return an ObjectState and pass it to Save before
 * Close.
 */
using System;

namespace TORLATIX.ValvaRia.DataService {
	partial class UserService {

        public TORLATIX.ValvaRia.Business.Polyline POLYLINES(string criteria, string orderBy, int skip, int take)
        {
            Trace(nameof(POLYLINES),criteria,orderBy,skip,take);
            TORLATIX.ValvaRia.Business.Polyline __result = null;
            try {
                // criteria, orderBy, skip and take go unchanged to Polyline.POLYLINES together
                // with the session's m_entity.
                __result = new TORLATIX.ValvaRia.Business.Polyline(TORLATIX.ValvaRia.Business.Polyline.POLYLINES(m_entity, criteria, orderBy, skip, take));
            } catch(Exception ex) {
                Error(nameof(POLYLINES), ex);
            	__result = new TORLATIX.ValvaRia.Business.Polyline(ex);
            } finally {
                Close(nameof(POLYLINES),false);
            }
            return __result;
        }

        public TORLATIX.ValvaRia.Business.Polyline FindPolylineByPK(Guid pk)
        {
            Trace(nameof(FindPolylineByPK), pk);
            TORLATIX.ValvaRia.Business.Polyline __result = null;
            try {
                // The found data is wrapped by the Polyline constructor. On an exception, the
                // catch below builds a Polyline from the exception instead, so a lookup failure
                // does not reach the caller as a fault.
                __result = new TORLATIX.ValvaRia.Business.Polyline(TORLATIX.ValvaRia.Business.Polyline.FindByPK(m_entity, pk));
            } catch(Exception ex) {
                Error(nameof(FindPolylineByPK), ex);
            	__result = new TORLATIX.ValvaRia.Business.Polyline(ex);
            } finally {
                Close(nameof(FindPolylineByPK),false);
            }
            return __result;
        }

        public TORLATIX.ValvaRia.Business.Polyline FindPolylineByKeyAndOrType(string key, string type)
        {
            Trace(nameof(FindPolylineByKeyAndOrType), key, type);
            TORLATIX.ValvaRia.Business.Polyline __result = null;
            try {
                // Key and type are forwarded exactly as given, including null.
                __result = new TORLATIX.ValvaRia.Business.Polyline(TORLATIX.ValvaRia.Business.Polyline.FindByKeyAndOrType(m_entity, key, type));
            } catch(Exception ex) {
                Error(nameof(FindPolylineByKeyAndOrType), ex);
            	__result = new TORLATIX.ValvaRia.Business.Polyline(ex);
            } finally {
                Close(nameof(FindPolylineByKeyAndOrType),false);
            }
            return __result;
        }

        public TORLATIX.ValvaRia.Business.Polyline FindPolylineByLegAndKeyAndOrType(Guid leg, string key, string type)
        {
            Trace(nameof(FindPolylineByLegAndKeyAndOrType), leg, key, type);
            TORLATIX.ValvaRia.Business.Polyline __result = null;
            try {
                // leg is a non-nullable Guid here. NewPolyline3 reaches the same finder with a
                // Guid? that may be null.
                __result = new TORLATIX.ValvaRia.Business.Polyline(TORLATIX.ValvaRia.Business.Polyline.FindByLegAndKeyAndOrType(m_entity, leg, key, type));
            } catch(Exception ex) {
                Error(nameof(FindPolylineByLegAndKeyAndOrType), ex);
            	__result = new TORLATIX.ValvaRia.Business.Polyline(ex);
            } finally {
                Close(nameof(FindPolylineByLegAndKeyAndOrType),false);
            }
            return __result;
        }

        public TORLATIX.ValvaRia.Business.Polyline NewPolyline1(string key, string type, bool seekFirst)
        {
            Trace(nameof(NewPolyline1), key, type, seekFirst);
            TORLATIX.ValvaRia.Business.Polyline __result = null;
            try {
                // Searches with the same finder as FindPolylineByKeyAndOrType, so reuse is matched
                // on key and type only.
                if(seekFirst) __result = new TORLATIX.ValvaRia.Business.Polyline(TORLATIX.ValvaRia.Business.Polyline.FindByKeyAndOrType(m_entity, key, type));
                // When seekFirst is false, the result is still null here. Whenever IsValid rejects
                // it, a Polyline is built from key and type without a leg.
                if(!TORLATIX.ValvaRia.Business.BaseObjects.IsValid(__result)) __result = new TORLATIX.ValvaRia.Business.Polyline(key,type);
            } catch(Exception ex) {
                Error(nameof(NewPolyline1), ex);
            	__result = new TORLATIX.ValvaRia.Business.Polyline(ex);
            } finally {
                Close(nameof(NewPolyline1),false);
            }
            return __result;
        }
        public TORLATIX.ValvaRia.Business.Polyline NewPolyline2(TORLATIX.ValvaRia.Data.EF.POLYLINE _object)
        {
            Trace(nameof(NewPolyline2), _object);
            TORLATIX.ValvaRia.Business.Polyline __result = null;
            try {
                // Only wraps the given EF row; m_entity is not used.
                __result = new TORLATIX.ValvaRia.Business.Polyline(_object);
            } catch(Exception ex) {
                Error(nameof(NewPolyline2), ex);
            	__result = new TORLATIX.ValvaRia.Business.Polyline(ex);
            } finally {
                Close(nameof(NewPolyline2),false);
            }
            return __result;
        }
        public TORLATIX.ValvaRia.Business.Polyline NewPolyline3(string key, string type, Guid? leg, bool seekFirst)
        {
            Trace(nameof(NewPolyline3), key, type, leg, seekFirst);
            TORLATIX.ValvaRia.Business.Polyline __result = null;
            try {
                // The finder's argument order is leg, key, type, while this method takes key,
                // type, leg.
                if(seekFirst) __result = new TORLATIX.ValvaRia.Business.Polyline(TORLATIX.ValvaRia.Business.Polyline.FindByLegAndKeyAndOrType(m_entity, leg, key, type));
                // The fallback carries the leg, which may be null, into the new Polyline.
                if(!TORLATIX.ValvaRia.Business.BaseObjects.IsValid(__result)) __result = new TORLATIX.ValvaRia.Business.Polyline(key, type, leg);
            } catch(Exception ex) {
                Error(nameof(NewPolyline3), ex);
            	__result = new TORLATIX.ValvaRia.Business.Polyline(ex);
            } finally {
                Close(nameof(NewPolyline3),false);
            }
            return __result;
        }

        public TORLATIX.ValvaRia.Business.ObjectState InsertPolyline(TORLATIX.ValvaRia.Business.Polyline polyline)
        {
            Trace(nameof(InsertPolyline), polyline);
            TORLATIX.ValvaRia.Business.ObjectState __result = null;
            try {
                __result = TORLATIX.ValvaRia.Business.BaseObjects.Insert(m_entity, polyline);
            } catch(Exception ex) {
                Error(nameof(InsertPolyline), ex);
            	__result = new TORLATIX.ValvaRia.Business.ObjectState(ex);
            } finally {
            	// Save takes the ObjectState by ref after either the insert result or the error
            	// result is set, so it may change what is returned. Close follows it.
            	Save(ref __result);
                Close(nameof(InsertPolyline),false);
            }
            return __result;
        }

        public TORLATIX.ValvaRia.Business.ObjectState UpdatePolyline(TORLATIX.ValvaRia.Business.Polyline polyline)
        {
            Trace(nameof(UpdatePolyline), polyline);
            TORLATIX.ValvaRia.Business.ObjectState __result = null;
            try {
                // Update shares the generic BaseObjects path with Insert.
                __result = TORLATIX.ValvaRia.Business.BaseObjects.Update(m_entity, polyline);
            } catch(Exception ex) {
                Error(nameof(UpdatePolyline), ex);
            	__result = new TORLATIX.ValvaRia.Business.ObjectState(ex);
            } finally {
            	Save(ref __result);
                Close(nameof(UpdatePolyline),false);
            }
            return __result;
        }

        public TORLATIX.ValvaRia.Business.ObjectState DeletePolyline(TORLATIX.ValvaRia.Business.Polyline polyline, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(nameof(DeletePolyline), polyline, undoPoint, user, workstation, options);
            TORLATIX.ValvaRia.Business.ObjectState __result = null;
            try {
                // Deletion is type-specific and forwards the undo point, user, workstation and
                // options. The catch turns a thrown exception into an ObjectState, so Save still
                // gets a value.
                __result = TORLATIX.ValvaRia.Business.Polyline.Delete(m_entity, polyline, undoPoint, user, workstation, options);
            } catch(Exception ex) {
                Error(nameof(DeletePolyline), ex);
            	__result = new TORLATIX.ValvaRia.Business.ObjectState(ex);
            } finally {
            	Save(ref __result);
                Close(nameof(DeletePolyline),false);
            }
            return __result;
        }

	}
}
