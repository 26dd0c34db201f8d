/*
 * Exposes lookup, construction and write operations for three record kinds (NodeUdv, NodeMes and
 * NodeMesPoint) as methods of the partial UserService class, each of which hands its arguments to
 * the business type and returns what comes back. Every method follows the same order: Trace with
 * its arguments, do the work inside try, route any exception to Error and wrap it in a result of
 * the declared return type, then Close in finally. Lookups and writes share the m_entity field as
 * their data context. Insert, update and delete methods also call Save in finally, before Close,
 * so a write is saved whether the work succeeded or failed. Callers therefore receive failures as
 * returned objects rather than as thrown exceptions.
 */
using System;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Runtime.CompilerServices;
using TORLATIX.Core_VX;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class UserService : IUserService
    {
        #region NODUDV

        /// <summary>
        /// NoInlining keeps this method from being inlined by the JIT, so it stays a separate
        /// frame; every public method in this class carries the same attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeUdv FindNodeUdvByRecordAndUserDefinedField(Guid record, Guid udf)
        {
            // One ProtectedStrings key serves Trace, Error and Close within a method, so a new
            // method needs a single key of its own used in all three places.
            Trace(ProtectedStrings.Get(50572), record, udf);

            // Starts as null so the catch and the seekFirst branches below can assign it; it is
            // never returned as null on the paths shown, because the try or the catch always
            // assigns it.
            NodeUdv returnValue = null;

            try
            {
                // The static lookup runs against the shared m_entity and its result is wrapped in
                // a new NodeUdv, so the caller gets a NodeUdv whether or not a match was found.
                returnValue = new NodeUdv(NodeUdv.FindByRecordAndUserDefinedField(m_entity, record, udf));
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(50572), ex);
                // Any exception from the lookup or the wrapping constructor becomes a NodeUdv
                // built from that exception, so a WCF caller sees the failure inside the returned
                // object instead of as a thrown exception.
                returnValue = new NodeUdv(ex);
            }
            finally
            {
                // The false argument is passed to Close in every method of this file, both reads
                // and writes.
                Close(ProtectedStrings.Get(50572), false);
            }

            return returnValue;
        }

        /// <summary>
        /// Builds an unsaved NodeUdv from a value alone, without m_entity; nothing is stored until
        /// InsertNodeUdv is called with the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeUdv NewNodeUdv1(string value)
        {
            Trace(ProtectedStrings.Get(50656), value);

            NodeUdv returnValue = null;

            try
            {
                // Only the constructor can fail here, and a failure is returned as a NodeUdv
                // carrying the exception.
                returnValue = new NodeUdv(value);
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(50656), ex);
                returnValue = new NodeUdv(ex);
            }
            finally
            {
                Close(ProtectedStrings.Get(50656), false);
            }

            return returnValue;
        }

        /// <summary>
        /// Wraps an existing NODUDV object in a NodeUdv without touching m_entity or saving
        /// anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeUdv NewNodeUdv2(NODUDV _object)
        {
            Trace(ProtectedStrings.Get(50686), _object);

            NodeUdv returnValue = null;

            try
            {
                // The same constructor overload pattern as NewNodeUdv1, here taking the NODUDV
                // object.
                returnValue = new NodeUdv(_object);
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(50686), ex);
                returnValue = new NodeUdv(ex);
            }
            finally
            {
                Close(ProtectedStrings.Get(50686), false);
            }

            return returnValue;
        }

        /// <summary>
        /// Find-or-create: either returns the stored NodeUdv for record and udf or a new unsaved
        /// one, and the caller must still call InsertNodeUdv for a new one to be stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeUdv NewNodeUdv3(Guid record, Guid udf, string value, bool seekFirst)
        {
            Trace(ProtectedStrings.Get(50716), record, udf, value, seekFirst);

            NodeUdv returnValue = null;

            try
            {
                // With seekFirst true, the lookup for record and udf runs first; with false it is
                // skipped and returnValue is still null at the check below.
                if (seekFirst)
                    returnValue = new NodeUdv(NodeUdv.FindByRecordAndUserDefinedField(m_entity, record, udf));

                // If the lookup gave a valid NodeUdv, it is returned as is; otherwise a fresh one
                // is built from udf and value only, so record is used just for the lookup.
                // Example: seekFirst true and no match gives new NodeUdv(udf, value).
                if (!NodeUdv.IsValid(returnValue))
                    returnValue = new NodeUdv(udf, value);
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(50716), ex);
                returnValue = new NodeUdv(ex);
            }
            finally
            {
                Close(ProtectedStrings.Get(50716), false);
            }

            return returnValue;
        }

        /// <summary>
        /// Inserts a NodeUdv through the shared BaseObjects path and returns the ObjectState that
        /// describes the outcome.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertNodeUdv(NodeUdv nodeUdv)
        {
            Trace(ProtectedStrings.Get(50746), nodeUdv);

            ObjectState returnValue = null;

            try
            {
                // BaseObjects.Insert is the generic insert used for all three record kinds in this
                // file, each time with m_entity.
                returnValue = BaseObjects.Insert(m_entity, nodeUdv);
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(50746), ex);
                returnValue = new ObjectState(ex);
            }
            finally
            {
                // Save takes returnValue by reference, so whatever it assigns is what the caller
                // receives; it runs even when the catch has already replaced the state with an
                // exception.
                Save(ref returnValue);

                // Save comes before Close in every write method, so Close is the last call whether
                // or not Save changed the state.
                Close(ProtectedStrings.Get(50746), false);
            }

            return returnValue;
        }

        /// <summary>
        /// Updates an existing NodeUdv; the error and save handling matches InsertNodeUdv.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateNodeUdv(NodeUdv nodeUdv)
        {
            Trace(ProtectedStrings.Get(50780), nodeUdv);

            ObjectState returnValue = null;

            try
            {
                // The generic BaseObjects.Update handles the change, again against m_entity.
                returnValue = BaseObjects.Update(m_entity, nodeUdv);
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(50780), ex);
                returnValue = new ObjectState(ex);
            }
            finally
            {
                Save(ref returnValue);

                Close(ProtectedStrings.Get(50780), false);
            }

            return returnValue;
        }

        /// <summary>
        /// Deletes through NodeUdv.Delete rather than BaseObjects, passing undoPoint, user,
        /// workstation and options along unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteNodeUdv(NodeUdv nodeUdv, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(ProtectedStrings.Get(50814), nodeUdv, undoPoint, user, workstation, options);

            ObjectState returnValue = null;

            try
            {
                // The extra arguments go straight to NodeUdv.Delete; this method does not check or
                // transform any of them.
                returnValue = NodeUdv.Delete(m_entity, nodeUdv, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(50814), ex);
                returnValue = new ObjectState(ex);
            }
            finally
            {
                // As with insert and update, the delete outcome passes through Save by reference
                // before it is returned.
                Save(ref returnValue);

                Close(ProtectedStrings.Get(50814), false);
            }

            return returnValue;
        }

        #endregion

        #region NODMES

        /// <summary>
        /// Runs a paged query for NodeMes: criteria, orderBy, skip and take are forwarded unchanged
        /// to the static NodeMes.NODMESS.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeMes NODMESS(string criteria, string orderBy, int skip, int take)
        {
            Trace(ProtectedStrings.Get(50848), criteria, orderBy, skip, take);

            NodeMes returnValue = null;

            try
            {
                // The query result is wrapped in a new NodeMes, so an empty result still comes
                // back as a NodeMes and not as null.
                returnValue = new NodeMes(NodeMes.NODMESS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(50848), ex);
                returnValue = new NodeMes(ex);
            }
            finally
            {
                Close(ProtectedStrings.Get(50848), false);
            }

            return returnValue;
        }

        /// <summary>
        /// Looks up one NodeMes by its primary key through m_entity and wraps whatever comes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeMes FindNodeMesByPK(Guid pk)
        {
            Trace(ProtectedStrings.Get(50870), pk);

            NodeMes returnValue = null;

            try
            {
                returnValue = new NodeMes(NodeMes.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(50870), ex);
                returnValue = new NodeMes(ex);
            }
            finally
            {
                Close(ProtectedStrings.Get(50870), false);
            }

            return returnValue;
        }

        /// <summary>
        /// Forwards name, type and the nullable date to the static finder; how null arguments
        /// narrow the search is decided there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeMes FindNodeMesByNameAndOrTypeAndOrDate(string name, string type, DateTime? date)
        {
            Trace(ProtectedStrings.Get(50908), name, type, date);

            NodeMes returnValue = null;

            try
            {
                returnValue = new NodeMes(NodeMes.FindByNameAndOrTypeAndOrDate(m_entity, name, type, date));
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(50908), ex);
                returnValue = new NodeMes(ex);
            }
            finally
            {
                Close(ProtectedStrings.Get(50908), false);
            }

            return returnValue;
        }

        /// <summary>
        /// Same lookup as the method above, with the inspection Guid added as the first search
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeMes FindNodeMesByInspectionAndNameAndOrTypeAndOrDate(Guid inspection, string name, string type, DateTime? date)
        {
            Trace(ProtectedStrings.Get(50986), inspection, name, type, date);

            NodeMes returnValue = null;

            try
            {
                // NewNodeMes3 calls this same static finder when seekFirst is true, so a change to
                // its arguments affects both methods.
                returnValue = new NodeMes(NodeMes.FindByInspectionAndNameAndOrTypeAndOrDate(m_entity, inspection, name, type, date));
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(50986), ex);
                returnValue = new NodeMes(ex);
            }
            finally
            {
                Close(ProtectedStrings.Get(50986), false);
            }

            return returnValue;
        }

        /// <summary>
        /// Creates an unsaved NodeMes from name, type and date; no inspection is set here and
        /// nothing is stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeMes NewNodeMes1(string name, string type, DateTime? date)
        {
            Trace(ProtectedStrings.Get(51090), name, type, date);

            NodeMes returnValue = null;

            try
            {
                returnValue = new NodeMes(name, type, date);
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(51090), ex);
                returnValue = new NodeMes(ex);
            }
            finally
            {
                Close(ProtectedStrings.Get(51090), false);
            }

            return returnValue;
        }

        /// <summary>
        /// Wraps an existing NODMES object in a NodeMes, again without saving.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeMes NewNodeMes2(NODMES _object)
        {
            Trace(ProtectedStrings.Get(51120), _object);

            NodeMes returnValue = null;

            try
            {
                returnValue = new NodeMes(_object);
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(51120), ex);
                returnValue = new NodeMes(ex);
            }
            finally
            {
                Close(ProtectedStrings.Get(51120), false);
            }

            return returnValue;
        }

        /// <summary>
        /// Find-or-create for NodeMes: the stored match for inspection, name, type and date, or a
        /// new unsaved one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeMes NewNodeMes3(Guid inspection, string name, string type, DateTime? date, bool seekFirst)
        {
            Trace(ProtectedStrings.Get(51150), inspection, name, type, date, seekFirst);

            NodeMes returnValue = null;

            try
            {
                // seekFirst controls whether the lookup runs at all; with false, returnValue is
                // still null when IsValid checks it.
                if (seekFirst)
                    returnValue = new NodeMes(NodeMes.FindByInspectionAndNameAndOrTypeAndOrDate(m_entity, inspection, name, type, date));

                // When the found NodeMes is not valid, a new one is built from name, type and date
                // only, so inspection is not passed to it. Example: seekFirst false gives new
                // NodeMes(name, type, date) if IsValid rejects the null.
                if (!NodeMes.IsValid(returnValue))
                    returnValue = new NodeMes(name, type, date);
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(51150), ex);
                returnValue = new NodeMes(ex);
            }
            finally
            {
                Close(ProtectedStrings.Get(51150), false);
            }

            return returnValue;
        }

        /// <summary>
        /// Inserts a NodeMes through the generic BaseObjects path and returns the resulting
        /// ObjectState.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertNodeMes(NodeMes nodeMes)
        {
            Trace(ProtectedStrings.Get(51180), nodeMes);

            ObjectState returnValue = null;

            try
            {
                returnValue = BaseObjects.Insert(m_entity, nodeMes);
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(51180), ex);
                returnValue = new ObjectState(ex);
            }
            finally
            {
                // Save receives the ObjectState by reference, including one built from a caught
                // exception.
                Save(ref returnValue);

                Close(ProtectedStrings.Get(51180), false);
            }

            return returnValue;
        }

        /// <summary>
        /// Updates a NodeMes; the structure matches UpdateNodeUdv.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateNodeMes(NodeMes nodeMes)
        {
            Trace(ProtectedStrings.Get(51214), nodeMes);

            ObjectState returnValue = null;

            try
            {
                returnValue = BaseObjects.Update(m_entity, nodeMes);
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(51214), ex);
                returnValue = new ObjectState(ex);
            }
            finally
            {
                Save(ref returnValue);

                Close(ProtectedStrings.Get(51214), false);
            }

            return returnValue;
        }

        /// <summary>
        /// Deletes a NodeMes through its own Delete, which takes the undo point, user, workstation
        /// and options.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteNodeMes(NodeMes nodeMes, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(ProtectedStrings.Get(51248), nodeMes, undoPoint, user, workstation, options);

            ObjectState returnValue = null;

            try
            {
                // Unlike insert and update, delete goes through the type's static Delete and not
                // through BaseObjects.
                returnValue = NodeMes.Delete(m_entity, nodeMes, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(51248), ex);
                returnValue = new ObjectState(ex);
            }
            finally
            {
                Save(ref returnValue);

                Close(ProtectedStrings.Get(51248), false);
            }

            return returnValue;
        }

        #endregion

        #region NODMPS

        /// <summary>
        /// Paged query for NodeMesPoint, forwarding criteria, orderBy, skip and take unchanged to
        /// NodeMesPoint.NODMPS.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeMesPoint NODMPS(string criteria, string orderBy, int skip, int take)
        {
            Trace(ProtectedStrings.Get(51282), criteria, orderBy, skip, take);

            NodeMesPoint returnValue = null;

            try
            {
                // The query result is wrapped in a NodeMesPoint, so callers always get that type
                // back, including on failure through the catch.
                returnValue = new NodeMesPoint(NodeMesPoint.NODMPS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(51282), ex);
                returnValue = new NodeMesPoint(ex);
            }
            finally
            {
                Close(ProtectedStrings.Get(51282), false);
            }

            return returnValue;
        }

        /// <summary>
        /// Looks up a single NodeMesPoint by primary key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeMesPoint FindNodeMesPointByPK(Guid pk)
        {
            Trace(ProtectedStrings.Get(51302), pk);

            NodeMesPoint returnValue = null;

            try
            {
                returnValue = new NodeMesPoint(NodeMesPoint.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(51302), ex);
                returnValue = new NodeMesPoint(ex);
            }
            finally
            {
                Close(ProtectedStrings.Get(51302), false);
            }

            return returnValue;
        }

        /// <summary>
        /// Finds a NodeMesPoint by measurement and number, with a nullable state passed along for
        /// the finder to apply.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeMesPoint FindNodeMesPointByMeasurementAndNumberAndOrState(Guid measurement, int number, int? state)
        {
            Trace(ProtectedStrings.Get(51350), measurement, number, state);

            NodeMesPoint returnValue = null;

            try
            {
                returnValue = new NodeMesPoint(NodeMesPoint.FindByMeasurementAndNumberAndOrState(m_entity, measurement, number, state));
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(51350), ex);
                returnValue = new NodeMesPoint(ex);
            }
            finally
            {
                Close(ProtectedStrings.Get(51350), false);
            }

            return returnValue;
        }

        /// <summary>
        /// Finds a NodeMesPoint by measurement and nullable x, y and z values, all passed unchanged
        /// to the static finder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeMesPoint FindNodeMesPointByMeasurementAndPoint(Guid measurement, decimal? x, decimal? y, decimal? z)
        {
            Trace(ProtectedStrings.Get(51454), measurement, x, y, z);

            NodeMesPoint returnValue = null;

            try
            {
                // Each coordinate stays a nullable decimal all the way to
                // FindByMeasurementAndPoint; no rounding or defaulting happens here.
                returnValue = new NodeMesPoint(NodeMesPoint.FindByMeasurementAndPoint(m_entity, measurement, x, y, z));
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(51454), ex);
                returnValue = new NodeMesPoint(ex);
            }
            finally
            {
                Close(ProtectedStrings.Get(51454), false);
            }

            return returnValue;
        }

        /// <summary>
        /// Creates an unsaved NodeMesPoint from a number and optional state, without a measurement.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeMesPoint NewNodeMesPoint1(int number, int? state)
        {
            Trace(ProtectedStrings.Get(51536), number, state);

            NodeMesPoint returnValue = null;

            try
            {
                returnValue = new NodeMesPoint(number, state);
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(51536), ex);
                returnValue = new NodeMesPoint(ex);
            }
            finally
            {
                Close(ProtectedStrings.Get(51536), false);
            }

            return returnValue;
        }

        /// <summary>
        /// Wraps an existing NODMP object in a NodeMesPoint without saving it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeMesPoint NewNodeMesPoint2(NODMP _object)
        {
            Trace(ProtectedStrings.Get(51576), _object);

            NodeMesPoint returnValue = null;

            try
            {
                returnValue = new NodeMesPoint(_object);
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(51576), ex);
                returnValue = new NodeMesPoint(ex);
            }
            finally
            {
                Close(ProtectedStrings.Get(51576), false);
            }

            return returnValue;
        }

        /// <summary>
        /// Creates an unsaved NodeMesPoint from nullable coordinates and state instead of a number.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeMesPoint NewNodeMesPoint3(decimal? x, decimal? y, decimal? z, int? state)
        {
            Trace(ProtectedStrings.Get(51616), x, y, z, state);

            NodeMesPoint returnValue = null;

            try
            {
                // Any coordinate may be null here; the constructor receives the values exactly as
                // given.
                returnValue = new NodeMesPoint(x, y, z, state);
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(51616), ex);
                returnValue = new NodeMesPoint(ex);
            }
            finally
            {
                Close(ProtectedStrings.Get(51616), false);
            }

            return returnValue;
        }

        /// <summary>
        /// Find-or-create for NodeMesPoint keyed on measurement, number and state; a newly built
        /// point still has to be inserted to be stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeMesPoint NewNodeMesPoint4(int number, int? state, Guid measurement, bool seekFirst)
        {
            Trace(ProtectedStrings.Get(51656), number, state, measurement, seekFirst);

            NodeMesPoint returnValue = null;

            try
            {
                // The lookup uses FindByMeasurementAndNumberAndOrState, the same finder as
                // FindNodeMesPointByMeasurementAndNumberAndOrState.
                if (seekFirst)
                    returnValue = new NodeMesPoint(NodeMesPoint.FindByMeasurementAndNumberAndOrState(m_entity, measurement, number, state));

                // If no valid point was found, the fresh one gets number and state only, so
                // measurement is used just for the lookup. Example: seekFirst true and a non-valid
                // result gives new NodeMesPoint(number, state).
                if (!NodeMesPoint.IsValid(returnValue))
                    returnValue = new NodeMesPoint(number, state);
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(51656), ex);
                returnValue = new NodeMesPoint(ex);
            }
            finally
            {
                Close(ProtectedStrings.Get(51656), false);
            }

            return returnValue;
        }

        /// <summary>
        /// Inserts a NodeMesPoint through BaseObjects and returns the saved ObjectState.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertNodeMesPoint(NodeMesPoint nodeMesPoint)
        {
            Trace(ProtectedStrings.Get(51696), nodeMesPoint);

            ObjectState returnValue = null;

            try
            {
                returnValue = BaseObjects.Insert(m_entity, nodeMesPoint);
            }
            catch (Exception ex)
            {
                Error(ProtectedStrings.Get(51696), ex);
                returnValue = new ObjectState(ex);
            }
            finally
            {
                // As in every write method here, Save runs in finally with returnValue by
                // reference before Close.
                Save(ref returnValue);

                Close(ProtectedStrings.Get(51696), false);
            }

            return returnValue;
        }

        #endregion
    }
}
