/*
 * Serves one user's requests for TechAssetPX, GeoObject, GeoObjX and Leg records by forwarding
 * each call to static methods of the business types, all of which work on the shared m_entity
 * field. Every operation has the same shape: Trace logs the method and its arguments, the business
 * call runs inside try, and a caught exception goes to Error and becomes the return value. Close
 * always runs in finally. Insert, Update and Delete operations also pass their ObjectState by
 * reference to Save in finally, while queries and the New factories skip Save. The New methods
 * that take seekFirst can try a lookup first and build a fresh object only when the lookup result
 * is not valid.
 */
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Reflection;
using System.ServiceModel;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Data;

namespace TORLATIX.ValvaRia.DataService
{
    /// <summary>
    /// Dienstanbieter für einen einzelnen Anwender.
    /// </summary>
    public sealed partial class UserService : IUserService
    {
        #region TechAssetPX Methods

        /// <summary>
        /// NoInlining keeps this method in its own stack frame, so MethodInfo.GetCurrentMethod()
        /// inside it reports UpdateTechAssetPX and not a caller the JIT could have inlined it into;
        /// every method below carries the attribute for the same reason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateTechAssetPX(TechAssetPX techAssetPX)
        {
            // The arguments are boxed into an object array in parameter order, so the trace
            // records exactly what the service was called with; each method below builds its array
            // the same way.
            Trace(MethodInfo.GetCurrentMethod(), new object[] { techAssetPX });
            ObjectState state = null;
            try
            {
                // Update goes through the shared BaseObjects.Update with the entity context,
                // whereas deletion below uses the type's own static Delete.
                state = BaseObjects.Update(m_entity, techAssetPX);
            }
            catch (Exception ex)
            {
                // Exceptions are not rethrown to the service caller: after Error logs them, the
                // failure travels back inside an ObjectState built from the exception.
                Error(MethodInfo.GetCurrentMethod(), ex);
                state = new ObjectState(ex);
            }
            finally
            {
                // Save sits in finally and receives state by ref, so it runs after success and
                // after failure alike, and it can replace the ObjectState that ends up being
                // returned; Close runs only after it.
                Save(ref state);
                // Close gets the current method and false, and it runs last in every method of
                // this class, even when the try block threw.
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return state;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteTechAssetPX(TechAssetPX techAssetPX, DateTime undoPoint, String user, String workstation, Int32 options)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { techAssetPX, undoPoint, user, workstation, options });
            ObjectState state = null;
            try
            {
                // The undo point, user, workstation and options are passed to TechAssetPX.Delete
                // unchanged; this method does not check or default any of them.
                state = TechAssetPX.Delete(m_entity, techAssetPX, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                state = new ObjectState(ex);
            }
            finally
            {
                // As with Update, the delete result goes through Save before it is returned, so a
                // caller sees whatever state Save leaves behind.
                Save(ref state);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return state;
        }

        #endregion

        #region GeoObject Methods

        /// <summary>
        /// Returns a single GeoObject wrapping the whole query result rather than an array;
        /// criteria, orderBy, skip and take reach GeoObject.GEOOBJS unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeoObject GEOOBJS(String criteria, String orderBy, Int32 skip, Int32 take)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { criteria, orderBy, skip, take });
            GeoObject geoObjectList = null;
            try
            {
                // The raw query result is wrapped by a GeoObject constructor, so the caller gets
                // the same return type whether the query succeeds or fails.
                geoObjectList = new GeoObject(GeoObject.GEOOBJS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                // On failure, the returned GeoObject carries the exception instead of data, and
                // the caller must tell the two cases apart from that object.
                geoObjectList = new GeoObject(ex);
            }
            finally
            {
                // Read operations never call Save; only Close runs here.
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return geoObjectList;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeoObject FindGeoObjectByPK(Guid pk)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { pk });
            GeoObject geoObject = null;
            try
            {
                // FindByPK's result is wrapped in a new GeoObject whatever it returns, so a
                // missing key shows up only in the wrapper's contents and not as null.
                geoObject = new GeoObject(GeoObject.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                geoObject = new GeoObject(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return geoObject;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeoObject FindGeoObjectByKeyAndOrType(String key, String type)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { key, type });
            GeoObject geoObject = null;
            try
            {
                // The key and type are passed exactly as given; how an empty or null value narrows
                // the search is decided inside GeoObject.FindByKeyAndOrType.
                geoObject = new GeoObject(GeoObject.FindByKeyAndOrType(m_entity, key, type));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                geoObject = new GeoObject(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return geoObject;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeoObject FindGeoObjectByTableDirAndRecordAndKeyAndOrType(Guid tableDir, Guid record, String key, String type)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { tableDir, record, key, type });
            GeoObject geoObject = null;
            try
            {
                // The table directory, record, key and type go to the business lookup in this
                // order, and the result is wrapped in the same way as in the other finders.
                geoObject = new GeoObject(GeoObject.FindByTableDirAndRecordAndKeyAndOrType(m_entity, tableDir, record, key, type));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                geoObject = new GeoObject(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return geoObject;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeoObject NewGeoObject1(String key, String type, Boolean seekFirst)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { key, type, seekFirst });
            GeoObject geoObject = null;
            try
            {
                // With seekFirst false, the lookup is skipped and geoObject is still null when
                // IsValid checks it below.
                if (seekFirst)
                    geoObject = new GeoObject(GeoObject.FindByKeyAndOrType(m_entity, key, type));
                // The lookup result is always a fresh wrapper, so IsValid judges that wrapper;
                // whenever it is rejected, it is replaced by a new object built from key and type.
                if (!BaseObjects.IsValid(geoObject))
                    geoObject = new GeoObject(key, type);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                geoObject = new GeoObject(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            // Nothing is written by this method: no Save is called, so the returned object is not
            // stored by this call.
            return geoObject;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeoObject NewGeoObject2(GEOOBJ _object)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { _object });
            GeoObject geoObject = null;
            try
            {
                // No lookup happens here; the GEOOBJ record passed in is wrapped as it is.
                geoObject = new GeoObject(_object);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                geoObject = new GeoObject(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return geoObject;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeoObject NewGeoObject3(Guid tableDir, Guid record, String key, String type, Boolean seekFirst)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { tableDir, record, key, type, seekFirst });
            GeoObject geoObject = null;
            try
            {
                // This follows the same seek-then-build pattern as NewGeoObject1, but the lookup
                // also uses the table directory and record.
                if (seekFirst)
                    geoObject = new GeoObject(GeoObject.FindByTableDirAndRecordAndKeyAndOrType(m_entity, tableDir, record, key, type));
                // When the lookup is skipped or its wrapper is rejected by IsValid, a new object
                // is built from all four arguments in the same order as the lookup.
                if (!BaseObjects.IsValid(geoObject))
                    geoObject = new GeoObject(tableDir, record, key, type);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                geoObject = new GeoObject(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return geoObject;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertGeoObject(GeoObject geoObject)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { geoObject });
            ObjectState state = null;
            try
            {
                // Insertion uses the shared BaseObjects.Insert, and its ObjectState then passes
                // through Save in finally like the update and delete results.
                state = BaseObjects.Insert(m_entity, geoObject);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                state = new ObjectState(ex);
            }
            finally
            {
                Save(ref state);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return state;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateGeoObject(GeoObject geoObject)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { geoObject });
            ObjectState state = null;
            try
            {
                state = BaseObjects.Update(m_entity, geoObject);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                state = new ObjectState(ex);
            }
            finally
            {
                Save(ref state);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return state;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteGeoObject(GeoObject geoObject, DateTime undoPoint, String user, String workstation, Int32 options)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { geoObject, undoPoint, user, workstation, options });
            ObjectState state = null;
            try
            {
                // GeoObject.Delete receives the undo point, user, workstation and options
                // unchanged, and its ObjectState is returned after Save.
                state = GeoObject.Delete(m_entity, geoObject, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                state = new ObjectState(ex);
            }
            finally
            {
                Save(ref state);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return state;
        }

        #endregion

        #region GeoObjX Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeoObjX GEOOBJXS(String criteria, String orderBy, Int32 skip, Int32 take)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { criteria, orderBy, skip, take });
            GeoObjX geoObjXList = null;
            try
            {
                // The GeoObjX query result is wrapped in one GeoObjX, just as GEOOBJS does for
                // GeoObject.
                geoObjXList = new GeoObjX(GeoObjX.GEOOBJXS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                geoObjXList = new GeoObjX(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return geoObjXList;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeoObjX FindGeoObjXByPK(Guid pk)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { pk });
            GeoObjX geoObjX = null;
            try
            {
                // Lookup by primary key; the result is wrapped, so the caller gets a GeoObjX even
                // when nothing matches.
                geoObjX = new GeoObjX(GeoObjX.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                geoObjX = new GeoObjX(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return geoObjX;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeoObjX FindGeoObjXByObjectAndGeoObject(Guid tableDir, Guid record, Guid geoObject)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { tableDir, record, geoObject });
            GeoObjX geoObjX = null;
            try
            {
                // The three Guids go to GeoObjX.FindByObjectAndGeoObject in the order received; a
                // mix-up of tableDir and record would not be caught here.
                geoObjX = new GeoObjX(GeoObjX.FindByObjectAndGeoObject(m_entity, tableDir, record, geoObject));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                geoObjX = new GeoObjX(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return geoObjX;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeoObjX NewGeoObjX1(Guid tableDir, Guid record, Guid geoObject, Boolean seekFirst)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { tableDir, record, geoObject, seekFirst });
            GeoObjX geoObjX = null;
            try
            {
                // With seekFirst false, geoObjX is still null when IsValid runs; otherwise the
                // lookup uses the same three Guids that a new object would get.
                if (seekFirst)
                    geoObjX = new GeoObjX(GeoObjX.FindByObjectAndGeoObject(m_entity, tableDir, record, geoObject));
                // An invalid lookup wrapper is discarded and replaced by a new GeoObjX built from
                // tableDir, record and geoObject; it is not saved here.
                if (!BaseObjects.IsValid(geoObjX))
                    geoObjX = new GeoObjX(tableDir, record, geoObject);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                geoObjX = new GeoObjX(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return geoObjX;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GeoObjX NewGeoObjX2(GEOOBJX _object)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { _object });
            GeoObjX geoObjX = null;
            try
            {
                // The GEOOBJX record is wrapped directly, without any lookup or validity check.
                geoObjX = new GeoObjX(_object);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                geoObjX = new GeoObjX(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return geoObjX;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertGeoObjX(GeoObjX geoObjX)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { geoObjX });
            ObjectState state = null;
            try
            {
                // Inserts through BaseObjects.Insert; the ObjectState, or the one built from an
                // exception, is then handed to Save in finally.
                state = BaseObjects.Insert(m_entity, geoObjX);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                state = new ObjectState(ex);
            }
            finally
            {
                Save(ref state);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return state;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateGeoObjX(GeoObjX geoObjX)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { geoObjX });
            ObjectState state = null;
            try
            {
                // Updates through BaseObjects.Update, with Save run on the resulting state in
                // finally.
                state = BaseObjects.Update(m_entity, geoObjX);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                state = new ObjectState(ex);
            }
            finally
            {
                Save(ref state);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return state;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteGeoObjX(GeoObjX geoObjX, DateTime undoPoint, String user, String workstation, Int32 options)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { geoObjX, undoPoint, user, workstation, options });
            ObjectState state = null;
            try
            {
                // GeoObjX.Delete gets the same undo point, user, workstation and options
                // parameters as the other Delete operations, passed through unchanged.
                state = GeoObjX.Delete(m_entity, geoObjX, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                state = new ObjectState(ex);
            }
            finally
            {
                Save(ref state);
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return state;
        }

        #endregion

        #region Leg Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Leg LEGS(String criteria, String orderBy, Int32 skip, Int32 take)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { criteria, orderBy, skip, take });
            Leg legList = null;
            try
            {
                // Leg.LEGS's result is wrapped in one Leg, matching the GeoObject and GeoObjX list
                // queries.
                legList = new Leg(Leg.LEGS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                legList = new Leg(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return legList;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NavigatorObjects[] LEGNavigatorShortList(String criteria, String orderBy, Int32 skip, Int32 take)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { criteria, orderBy, skip, take });
            NavigatorObjects[] legNavigatorShortList = null;
            try
            {
                // Returns the business layer's NavigatorObjects array directly, without wrapping
                // it in a result object.
                legNavigatorShortList = Leg.NavigatorShortList(m_entity, criteria, orderBy, skip, take);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                // Unlike the wrapped queries, a failure here returns null rather than an object
                // carrying the exception, so callers must check for null, and the cause is only in
                // what Error logged.
                legNavigatorShortList = null;
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return legNavigatorShortList;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TreeViewObjects[] LEGTreeViewShortList(String criteria, String orderBy, Int32 skip, Int32 take)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { criteria, orderBy, skip, take });
            TreeViewObjects[] legTreeViewShortList = null;
            try
            {
                // Like the navigator list, the TreeViewObjects array is returned as is.
                legTreeViewShortList = Leg.TreeViewShortList(m_entity, criteria, orderBy, skip, take);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                // A failure again yields null; a null return and an error can only be told apart
                // through the Error log.
                legTreeViewShortList = null;
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return legTreeViewShortList;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Leg FindLegByPK(Guid pk)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { pk });
            Leg leg = null;
            try
            {
                // The Leg found by primary key is wrapped, so a missing key still returns a Leg
                // object.
                leg = new Leg(Leg.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                leg = new Leg(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return leg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Leg FindLegByKey(String key)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { key });
            Leg leg = null;
            try
            {
                // Leg lookup takes only a key, with no type argument, unlike
                // FindGeoObjectByKeyAndOrType.
                leg = new Leg(Leg.FindByKey(m_entity, key));
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                leg = new Leg(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return leg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Leg NewLeg1(String key, Boolean seekFirst)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { key, seekFirst });
            Leg leg = null;
            try
            {
                // When seekFirst is false, leg stays null, and IsValid below decides from that
                // null whether a new Leg is built from the key.
                if (seekFirst)
                    leg = new Leg(Leg.FindByKey(m_entity, key));
                // A leg built here always gets the default type, whatever key is given.
                if (!BaseObjects.IsValid(leg))
                    leg = new Leg(key);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                leg = new Leg(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            // As with the other New methods, the Leg returned here is not saved.
            return leg;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Leg NewLeg2(LEG _object)
        {
            Trace(MethodInfo.GetCurrentMethod(), new object[] { _object });
            Leg leg = null;
            try
            {
                // The LEG record is wrapped as it is, without a lookup or a validity check.
                leg = new Leg(_object);
            }
            catch (Exception ex)
            {
                Error(MethodInfo.GetCurrentMethod(), ex);
                leg = new Leg(ex);
            }
            finally
            {
                Close(MethodInfo.GetCurrentMethod(), false);
            }
            return leg;
        }

        #endregion
    }
}
