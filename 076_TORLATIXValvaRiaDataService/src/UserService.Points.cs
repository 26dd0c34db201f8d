/*
 * Gives the session read and write access to point records. The readers wrap a paged query, or a
 * lookup by primary key, by coordinates, or by polyline, geo object and coordinates, into a
 * _Point. A failed lookup yields a _Point built from the exception. NewPoint1 can reuse a point at
 * the same coordinates before creating one, and NewPoint2 wraps an EF POINT row. Insert, update
 * and delete return an ObjectState and call Save before Close in finally.
 */
using System;

namespace TORLATIX.ValvaRia.DataService {
	partial class UserService {

        public TORLATIX.ValvaRia.Business._Point POINTS(string criteria, string orderBy, int skip, int take)
        {
            Trace(nameof(POINTS),criteria,orderBy,skip,take);
            TORLATIX.ValvaRia.Business._Point __result = null;
            try {
                // Trace runs before this try, so only failures of the query or of the wrapping are
                // caught and turned into an error _Point.
                __result = new TORLATIX.ValvaRia.Business._Point(TORLATIX.ValvaRia.Business._Point.POINTS(m_entity, criteria, orderBy, skip, take));
            } catch(Exception ex) {
                Error(nameof(POINTS), ex);
            	__result = new TORLATIX.ValvaRia.Business._Point(ex);
            } finally {
                Close(nameof(POINTS),false);
            }
            return __result;
        }

        public TORLATIX.ValvaRia.Business._Point FindPointByPK(Guid pk)
        {
            Trace(nameof(FindPointByPK), pk);
            TORLATIX.ValvaRia.Business._Point __result = null;
            try {
                // The lookup result is passed straight to the _Point constructor. NewPoint1 shows
                // the check used on such wrapped results, BaseObjects.IsValid.
                __result = new TORLATIX.ValvaRia.Business._Point(TORLATIX.ValvaRia.Business._Point.FindByPK(m_entity, pk));
            } catch(Exception ex) {
                Error(nameof(FindPointByPK), ex);
            	__result = new TORLATIX.ValvaRia.Business._Point(ex);
            } finally {
                Close(nameof(FindPointByPK),false);
            }
            return __result;
        }

        public TORLATIX.ValvaRia.Business._Point FindPointByPoint(decimal? x, decimal? y, decimal? z)
        {
            Trace(nameof(FindPointByPoint), x, y, z);
            TORLATIX.ValvaRia.Business._Point __result = null;
            try {
                // x, y and z are nullable and are forwarded unchanged, so a null coordinate
                // reaches FindByPoint as null rather than as zero.
                __result = new TORLATIX.ValvaRia.Business._Point(TORLATIX.ValvaRia.Business._Point.FindByPoint(m_entity, x, y, z));
            } catch(Exception ex) {
                Error(nameof(FindPointByPoint), ex);
            	__result = new TORLATIX.ValvaRia.Business._Point(ex);
            } finally {
                Close(nameof(FindPointByPoint),false);
            }
            return __result;
        }

        public TORLATIX.ValvaRia.Business._Point FindPointByPolylineAndGeoObjectAndPoint(Guid polyline, Guid geoObject, decimal? x, decimal? y, decimal? z)
        {
            Trace(nameof(FindPointByPolylineAndGeoObjectAndPoint), polyline, geoObject, x, y, z);
            TORLATIX.ValvaRia.Business._Point __result = null;
            try {
                // Narrows the coordinate match to one polyline and one geo object, both passed as
                // Guid.
                __result = new TORLATIX.ValvaRia.Business._Point(TORLATIX.ValvaRia.Business._Point.FindByPolylineAndGeoObjectAndPoint(m_entity, polyline, geoObject, x, y, z));
            } catch(Exception ex) {
                Error(nameof(FindPointByPolylineAndGeoObjectAndPoint), ex);
            	__result = new TORLATIX.ValvaRia.Business._Point(ex);
            } finally {
                Close(nameof(FindPointByPolylineAndGeoObjectAndPoint),false);
            }
            return __result;
        }

        public TORLATIX.ValvaRia.Business._Point NewPoint1(decimal? x, decimal? y, decimal? z, string type, bool seekFirst)
        {
            Trace(nameof(NewPoint1), x, y, z, type, seekFirst);
            TORLATIX.ValvaRia.Business._Point __result = null;
            try {
                // Looks up by the same coordinates that FindPointByPoint uses. Type is not part of
                // the lookup.
                if(seekFirst) __result = new TORLATIX.ValvaRia.Business._Point(TORLATIX.ValvaRia.Business._Point.FindByPoint(m_entity, x, y, z));
                // When seekFirst is false, __result is still null here. Whenever IsValid rejects
                // it, a new _Point is built from x, y, z and type.
                if(!TORLATIX.ValvaRia.Business.BaseObjects.IsValid(__result)) __result = new TORLATIX.ValvaRia.Business._Point(x,y,z,type);
            } catch(Exception ex) {
                Error(nameof(NewPoint1), ex);
            	__result = new TORLATIX.ValvaRia.Business._Point(ex);
            } finally {
                Close(nameof(NewPoint1),false);
            }
            return __result;
        }
        public TORLATIX.ValvaRia.Business._Point NewPoint2(TORLATIX.ValvaRia.Data.EF.POINT _object)
        {
            Trace(nameof(NewPoint2), _object);
            TORLATIX.ValvaRia.Business._Point __result = null;
            try {
                // Only wraps the given EF row; nothing is read or written through m_entity.
                __result = new TORLATIX.ValvaRia.Business._Point(_object);
            } catch(Exception ex) {
                Error(nameof(NewPoint2), ex);
            	__result = new TORLATIX.ValvaRia.Business._Point(ex);
            } finally {
                Close(nameof(NewPoint2),false);
            }
            return __result;
        }
        

        public TORLATIX.ValvaRia.Business.ObjectState InsertPoint(TORLATIX.ValvaRia.Business._Point _point)
        {
            Trace(nameof(InsertPoint), _point);
            TORLATIX.ValvaRia.Business.ObjectState __result = null;
            try {
                __result = TORLATIX.ValvaRia.Business.BaseObjects.Insert(m_entity, _point);
            } catch(Exception ex) {
                Error(nameof(InsertPoint), ex);
            	__result = new TORLATIX.ValvaRia.Business.ObjectState(ex);
            } finally {
            	// Save receives the result by ref after either the insert or the error path has
            	// set it, so it can replace the ObjectState that is returned.
            	Save(ref __result);
                Close(nameof(InsertPoint),false);
            }
            return __result;
        }

        public TORLATIX.ValvaRia.Business.ObjectState UpdatePoint(TORLATIX.ValvaRia.Business._Point _point)
        {
            Trace(nameof(UpdatePoint), _point);
            TORLATIX.ValvaRia.Business.ObjectState __result = null;
            try {
                // Update goes through BaseObjects like Insert does. Only delete has a
                // type-specific entry point.
                __result = TORLATIX.ValvaRia.Business.BaseObjects.Update(m_entity, _point);
            } catch(Exception ex) {
                Error(nameof(UpdatePoint), ex);
            	__result = new TORLATIX.ValvaRia.Business.ObjectState(ex);
            } finally {
            	Save(ref __result);
                Close(nameof(UpdatePoint),false);
            }
            return __result;
        }

        public TORLATIX.ValvaRia.Business.ObjectState DeletePoint(TORLATIX.ValvaRia.Business._Point _point, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(nameof(DeletePoint), _point, undoPoint, user, workstation, options);
            TORLATIX.ValvaRia.Business.ObjectState __result = null;
            try {
                // Deletion uses _Point.Delete rather than BaseObjects and forwards the undo point,
                // user, workstation and options. Save still runs afterwards in finally, even when
                // Delete threw.
                __result = TORLATIX.ValvaRia.Business._Point.Delete(m_entity, _point, undoPoint, user, workstation, options);
            } catch(Exception ex) {
                Error(nameof(DeletePoint), ex);
            	__result = new TORLATIX.ValvaRia.Business.ObjectState(ex);
            } finally {
            	Save(ref __result);
                Close(nameof(DeletePoint),false);
            }
            return __result;
        }

	}
}
