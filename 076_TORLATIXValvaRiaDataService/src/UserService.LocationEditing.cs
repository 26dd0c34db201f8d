/*
 * Creates, inserts, updates and deletes location records for the session. NewLocation1 can reuse a
 * stored location that matches the address parts before it builds a new one. NewLocation2 wraps an
 * existing EF LOCATION row. The three write calls hand the location to the business layer with
 * m_entity, then call Save and Close in finally. Save therefore sees either the business result or
 * the ObjectState built from the exception.
 */
using System;

namespace TORLATIX.ValvaRia.DataService {
	partial class UserService {

		public TORLATIX.ValvaRia.Business._Location NewLocation1(string countryName, string cityName, string streetName, string community, string district, string type, bool seekFirst)
		{
			Trace(nameof(NewLocation1),countryName, cityName, streetName, community, district, type, seekFirst);
			TORLATIX.ValvaRia.Business._Location __result = null;
			try {
				// FindByLocation matches on country, city, street, community and district. Type
				// plays no part in the lookup and is used only when a new location is built.
				if(seekFirst) __result = new TORLATIX.ValvaRia.Business._Location(TORLATIX.ValvaRia.Business._Location.FindByLocation(m_entity, countryName, cityName, streetName, community, district));
				// When seekFirst is false, __result is still null when it reaches this check.
				// Whenever IsValid rejects the current result, a new location is built from the
				// arguments.
				if(!TORLATIX.ValvaRia.Business.BaseObjects.IsValid(__result)) __result = new TORLATIX.ValvaRia.Business._Location(countryName, cityName, streetName, community, district, type);
			} catch(Exception ex) {
				Error(nameof(NewLocation1), ex);
				__result = new TORLATIX.ValvaRia.Business._Location(ex);
			} finally {
				Close(nameof(NewLocation1),false);
			}
			return __result;
		}
		public TORLATIX.ValvaRia.Business._Location NewLocation2(TORLATIX.ValvaRia.Data.EF.LOCATION _object)
		{
			Trace(nameof(NewLocation2), _object);
			TORLATIX.ValvaRia.Business._Location __result = null;
			try {
				__result = new TORLATIX.ValvaRia.Business._Location(_object);
			} catch(Exception ex) {
				Error(nameof(NewLocation2), ex);
				__result = new TORLATIX.ValvaRia.Business._Location(ex);
			} finally {
				Close(nameof(NewLocation2),false);
			}
			return __result;
		}

		
		public TORLATIX.ValvaRia.Business.ObjectState InsertLocation(TORLATIX.ValvaRia.Business._Location location)
		{
			Trace(nameof(InsertLocation), location);
			TORLATIX.ValvaRia.Business.ObjectState __result = null;
			try {
				__result = TORLATIX.ValvaRia.Business.BaseObjects.Insert(m_entity, location);
			} catch(Exception ex) {
				Error(nameof(InsertLocation), ex);
				__result = new TORLATIX.ValvaRia.Business.ObjectState(ex);
			} finally {
				// Save takes the result by ref, so the ObjectState returned may be the one Save
				// leaves there rather than the one from Insert.
				Save(ref __result);
				Close(nameof(InsertLocation),false);
			}
			return __result;
		}

		public TORLATIX.ValvaRia.Business.ObjectState UpdateLocation(TORLATIX.ValvaRia.Business._Location location)
		{
			Trace(nameof(UpdateLocation), location);
			TORLATIX.ValvaRia.Business.ObjectState __result = null;
			try {
				__result = TORLATIX.ValvaRia.Business.BaseObjects.Update(m_entity, location);
			} catch(Exception ex) {
				Error(nameof(UpdateLocation), ex);
				__result = new TORLATIX.ValvaRia.Business.ObjectState(ex);
			} finally {
				Save(ref __result);
				Close(nameof(UpdateLocation),false);
			}
			return __result;
		}

		public TORLATIX.ValvaRia.Business.ObjectState DeleteLocation(TORLATIX.ValvaRia.Business._Location location, DateTime undoPoint, string user, string workstation, int options)
		{
			Trace(nameof(DeleteLocation), location, undoPoint, user, workstation, options);
			TORLATIX.ValvaRia.Business.ObjectState __result = null;
			try {
				// Delete goes through _Location's own method, not BaseObjects, and also forwards
				// the undo point, user, workstation and options.
				__result = TORLATIX.ValvaRia.Business._Location.Delete(m_entity, location, undoPoint, user, workstation, options);
			} catch(Exception ex) {
				Error(nameof(DeleteLocation), ex);
				__result = new TORLATIX.ValvaRia.Business.ObjectState(ex);
			} finally {
				Save(ref __result);
				Close(nameof(DeleteLocation),false);
			}
			return __result;
		}
	}
}
