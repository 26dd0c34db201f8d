/*
 * Exposes service operations over node observations, their MM and stat records, and the deletion
 * of node inspections, all sharing the class's m_entity. Each method follows the same path: it
 * traces its arguments, hands the work to a static on the business type or to BaseObjects, and
 * turns any exception into an error-carrying result of the same return type instead of throwing.
 * Every method calls Close in its finally block. Insert, Update and Delete also call Save(ref
 * _result) first, so a write is saved and its reported state can change even after an exception.
 * The New...3 methods can look up an existing record before they build a new one.
 */
using System.ServiceModel;
using System;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;
using System.Runtime.CompilerServices;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class UserService : IUserService
    {
        #region DATABASE CALLS

        #region NodeInspection CRUD

        /// <summary>
        /// NoInlining keeps this method as its own frame in the call stack. The undo point, user,
        /// workstation and options go to NodeInspection.Delete unchanged, and the ObjectState it
        /// returns is what Save then receives.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteNodeInspection(NodeInspection nodeInspection, DateTime undoPoint, string user, string workstation, int options)
        {
            // Arguments are traced before any work starts, so the inputs of a call that later
            // fails are recorded ahead of the Error entry.
            Trace(ME, nodeInspection, undoPoint, user, workstation, options);
            ObjectState _result = null;
            try
            {
                // Save still runs in the finally block when this delete throws. The caller then
                // gets the ObjectState built from the exception, or Save's failure if it fails.
                _result = NodeInspection.Delete(m_entity, nodeInspection, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                // The exception is logged and then wrapped in an ObjectState rather than rethrown,
                // so service callers read failures from the returned state instead of catching a
                // fault.
                Error(ME, ex);
                _result = new ObjectState(ex);
            }
            finally { Save(ref _result); Close(ME); }
            // The return comes after the finally block, and Save takes _result by ref, so the
            // caller sees whatever Save left in it.
            return _result;
        }

        #endregion

        #region NodeObservation DAO

        /// <summary>
        /// Paged query: criteria, orderBy, skip and take are forwarded unchanged to
        /// NodeObservation.NODOBSS, so skip 20 with take 10 reaches it as exactly those numbers.
        /// This read path calls only Close, with no Save.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeObservation NODOBSS(string criteria, string orderBy, int skip, int take)
        {
            Trace(ME, criteria, orderBy, skip, take);
            NodeObservation _result = null;
            try
            {
                // The static query result is wrapped through the NodeObservation constructor, so
                // success and failure both come back as a NodeObservation.
                _result = new NodeObservation(NodeObservation.NODOBSS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                // On failure the caller still gets a NodeObservation, built from the exception, so
                // callers must inspect the returned object rather than expect an exception.
                _result = new NodeObservation(ex);
            }
            finally { Close(ME); }
            return _result;
        }

        /// <summary>
        /// Looks a record up by primary key with NodeObservation.FindByPK against m_entity and
        /// wraps the result the same way as the paged query.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeObservation FindNodeObservationByPK(System.Guid pk)
        {
            Trace(ME, pk);
            NodeObservation _result = null;
            try
            {
                _result = new NodeObservation(NodeObservation.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new NodeObservation(ex);
            }
            finally { Close(ME); }
            return _result;
        }

        /// <summary>
        /// depth may be null; depth and opCode are both forwarded as given, and the matching rules
        /// are left to NodeObservation.FindByDepthAndOrOpCode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeObservation FindNodeObservationByDepthAndOrOpCode(Nullable<decimal> depth, string opCode)
        {
            Trace(ME, depth, opCode);
            NodeObservation _result = null;
            try
            {
                _result = new NodeObservation(NodeObservation.FindByDepthAndOrOpCode(m_entity, depth, opCode));
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new NodeObservation(ex);
            }
            finally { Close(ME); }
            return _result;
        }

        /// <summary>
        /// Same lookup as the depth/opCode search, but with the inspection Guid also passed to
        /// NodeObservation.FindByInspectionAndDepthAndOrOpCode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeObservation FindNodeObservationByInspectionAndDepthAndOrOpCode(System.Guid inspection, Nullable<decimal> depth, string opCode)
        {
            Trace(ME, inspection, depth, opCode);
            NodeObservation _result = null;
            try
            {
                _result = new NodeObservation(NodeObservation.FindByInspectionAndDepthAndOrOpCode(m_entity, inspection, depth, opCode));
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new NodeObservation(ex);
            }
            finally { Close(ME); }
            return _result;
        }

        /// <summary>
        /// Builds a NodeObservation from depth and opCode without passing m_entity and without
        /// calling Save. Storing it takes a separate call to InsertNodeObservation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeObservation NewNodeObservation1(Nullable<decimal> depth, string opCode)
        {
            Trace(ME, depth, opCode);
            NodeObservation _result = null;
            try
            {
                _result = new NodeObservation(depth, opCode);
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new NodeObservation(ex);
            }
            finally { Close(ME); }
            return _result;
        }

        /// <summary>
        /// Wraps an existing NODOBS instance in a NodeObservation. As with the other factory
        /// methods, nothing is saved here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeObservation NewNodeObservation2(NODOBS _object)
        {
            Trace(ME, _object);
            NodeObservation _result = null;
            try
            {
                _result = new NodeObservation(_object);
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new NodeObservation(ex);
            }
            finally { Close(ME); }
            return _result;
        }

        /// <summary>
        /// Find-or-create: with seekFirst true, the inspection/depth/opCode lookup runs first. A
        /// fresh object from depth and opCode is built only when BaseObjects.IsValid rejects what
        /// the lookup produced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeObservation NewNodeObservation3(System.Guid inspection, Nullable<decimal> depth, string opCode, bool seekFirst)
        {
            Trace(ME, inspection, depth, opCode, seekFirst);
            NodeObservation _result = null;
            try
            {
                // When seekFirst is false, the lookup is skipped and _result is still null when
                // the IsValid check below runs.
                if (seekFirst)
                    _result = new NodeObservation(NodeObservation.FindByInspectionAndDepthAndOrOpCode(m_entity, inspection, depth, opCode));
                // The fallback constructor gets only depth and opCode. The inspection Guid is used
                // solely by the lookup above.
                if (!BaseObjects.IsValid(_result))
                    _result = new NodeObservation(depth, opCode);
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new NodeObservation(ex);
            }
            finally { Close(ME); }
            return _result;
        }

        /// <summary>
        /// Insertion goes through the generic BaseObjects.Insert on m_entity, and Save then runs on
        /// the returned state in the finally block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertNodeObservation(NodeObservation nodeObservation)
        {
            Trace(ME, nodeObservation);
            ObjectState _result = null;
            try
            {
                _result = BaseObjects.Insert(m_entity, nodeObservation);
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new ObjectState(ex);
            }
            finally { Save(ref _result); Close(ME); }
            return _result;
        }

        /// <summary>
        /// Mirrors InsertNodeObservation: BaseObjects.Update, then Save on the returned state, then
        /// Close.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateNodeObservation(NodeObservation nodeObservation)
        {
            Trace(ME, nodeObservation);
            ObjectState _result = null;
            try
            {
                _result = BaseObjects.Update(m_entity, nodeObservation);
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new ObjectState(ex);
            }
            finally { Save(ref _result); Close(ME); }
            return _result;
        }

        /// <summary>
        /// Same shape as DeleteNodeInspection: NodeObservation.Delete gets the undo point, user,
        /// workstation and options unchanged, and Save runs even if Delete threw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteNodeObservation(NodeObservation nodeObservation, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(ME, nodeObservation, undoPoint, user, workstation, options);
            ObjectState _result = null;
            try
            {
                _result = NodeObservation.Delete(m_entity, nodeObservation, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new ObjectState(ex);
            }
            finally { Save(ref _result); Close(ME); }
            return _result;
        }

        #endregion

        #region NodeObsMM DAO

        /// <summary>
        /// Paged query for NodeObsMM records. The arguments go straight to NodeObsMM.NODOBSMMS, and
        /// the result or the exception is wrapped in a NodeObsMM.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeObsMM NODOBSMMS(string criteria, string orderBy, int skip, int take)
        {
            Trace(ME, criteria, orderBy, skip, take);
            NodeObsMM _result = null;
            try
            {
                _result = new NodeObsMM(NodeObsMM.NODOBSMMS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new NodeObsMM(ex);
            }
            finally { Close(ME); }
            return _result;
        }

        /// <summary>
        /// Primary-key lookup for NodeObsMM. It does not write, so only Close runs in the finally
        /// block.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeObsMM FindNodeObsMMByPK(System.Guid pk)
        {
            Trace(ME, pk);
            NodeObsMM _result = null;
            try
            {
                _result = new NodeObsMM(NodeObsMM.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new NodeObsMM(ex);
            }
            finally { Close(ME); }
            return _result;
        }

        /// <summary>
        /// Looks a record up by file name alone through NodeObsMM.FindByFileName, with no
        /// observation scope.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeObsMM FindNodeObsMMByFileName(string fileName)
        {
            Trace(ME, fileName);
            NodeObsMM _result = null;
            try
            {
                _result = new NodeObsMM(NodeObsMM.FindByFileName(m_entity, fileName));
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new NodeObsMM(ex);
            }
            finally { Close(ME); }
            return _result;
        }

        /// <summary>
        /// Narrows the file-name lookup to one observation Guid. NewNodeObsMM3 uses this same
        /// lookup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeObsMM FindNodeObsMMByObservationAndFileName(System.Guid observation, string fileName)
        {
            Trace(ME, observation, fileName);
            NodeObsMM _result = null;
            try
            {
                _result = new NodeObsMM(NodeObsMM.FindByObservationAndFileName(m_entity, observation, fileName));
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new NodeObsMM(ex);
            }
            finally { Close(ME); }
            return _result;
        }

        /// <summary>
        /// Builds an in-memory NodeObsMM from fileName and type. Persisting it takes a call to
        /// InsertNodeObsMM.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeObsMM NewNodeObsMM1(string fileName, string type)
        {
            Trace(ME, fileName, type);
            NodeObsMM _result = null;
            try
            {
                _result = new NodeObsMM(fileName, type);
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new NodeObsMM(ex);
            }
            finally { Close(ME); }
            return _result;
        }

        /// <summary>
        /// Wraps an existing NODOBSMM instance in a NodeObsMM, without Save.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeObsMM NewNodeObsMM2(NODOBSMM _object)
        {
            Trace(ME, _object);
            NodeObsMM _result = null;
            try
            {
                _result = new NodeObsMM(_object);
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new NodeObsMM(ex);
            }
            finally { Close(ME); }
            return _result;
        }

        /// <summary>
        /// Find-or-create for NodeObsMM: with seekFirst true, it first looks the record up by
        /// observation and fileName. A new object is built only when BaseObjects.IsValid rejects
        /// the lookup result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeObsMM NewNodeObsMM3(System.Guid observation, string fileName, string type, bool seekFirst)
        {
            Trace(ME, observation, fileName, type, seekFirst);
            NodeObsMM _result = null;
            try
            {
                // When seekFirst is false, no lookup runs and _result is still null at the IsValid
                // check.
                if (seekFirst)
                    _result = new NodeObsMM(NodeObsMM.FindByObservationAndFileName(m_entity, observation, fileName));
                // type is used only here, in the fallback constructor, and observation is not
                // passed to it. A record found by the lookup keeps its own type even if the
                // argument differs.
                if (!BaseObjects.IsValid(_result))
                    _result = new NodeObsMM(fileName, type);
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new NodeObsMM(ex);
            }
            finally { Close(ME); }
            return _result;
        }

        /// <summary>
        /// Generic insert through BaseObjects.Insert. Save in the finally block sees either the
        /// returned state or the exception's state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState InsertNodeObsMM(NodeObsMM nodeObsMM)
        {
            Trace(ME, nodeObsMM);
            ObjectState _result = null;
            try
            {
                _result = BaseObjects.Insert(m_entity, nodeObsMM);
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new ObjectState(ex);
            }
            finally { Save(ref _result); Close(ME); }
            return _result;
        }

        /// <summary>
        /// Generic update through BaseObjects.Update, followed by the same Save and Close sequence
        /// as the insert.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState UpdateNodeObsMM(NodeObsMM nodeObsMM)
        {
            Trace(ME, nodeObsMM);
            ObjectState _result = null;
            try
            {
                _result = BaseObjects.Update(m_entity, nodeObsMM);
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new ObjectState(ex);
            }
            finally { Save(ref _result); Close(ME); }
            return _result;
        }

        /// <summary>
        /// Delegates to NodeObsMM.Delete with the undo point, user, workstation and options. Save
        /// still runs if the delete throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObjectState DeleteNodeObsMM(NodeObsMM nodeObsMM, DateTime undoPoint, string user, string workstation, int options)
        {
            Trace(ME, nodeObsMM, undoPoint, user, workstation, options);
            ObjectState _result = null;
            try
            {
                _result = NodeObsMM.Delete(m_entity, nodeObsMM, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new ObjectState(ex);
            }
            finally { Save(ref _result); Close(ME); }
            return _result;
        }

        #endregion

        #region NodeObsStat DAO

        /// <summary>
        /// Paged query for NodeObsStat. Every method in this section is a read or an in-memory
        /// factory, so none of them calls Save.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeObsStat NODOBSSTATS(string criteria, string orderBy, int skip, int take)
        {
            Trace(ME, criteria, orderBy, skip, take);
            NodeObsStat _result = null;
            try
            {
                _result = new NodeObsStat(NodeObsStat.NODOBSSTATS(m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new NodeObsStat(ex);
            }
            finally { Close(ME); }
            return _result;
        }

        /// <summary>
        /// Primary-key lookup through NodeObsStat.FindByPK, wrapped in a NodeObsStat on success or
        /// on error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeObsStat FindNodeObsStatByPK(System.Guid pk)
        {
            Trace(ME, pk);
            NodeObsStat _result = null;
            try
            {
                _result = new NodeObsStat(NodeObsStat.FindByPK(m_entity, pk));
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new NodeObsStat(ex);
            }
            finally { Close(ME); }
            return _result;
        }

        /// <summary>
        /// Looks records up by type alone, with no observation scope.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeObsStat FindNodeObsStatByType(string type)
        {
            Trace(ME, type);
            NodeObsStat _result = null;
            try
            {
                _result = new NodeObsStat(NodeObsStat.FindByType(m_entity, type));
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new NodeObsStat(ex);
            }
            finally { Close(ME); }
            return _result;
        }

        /// <summary>
        /// Looks records up by observation Guid and type through
        /// NodeObsStat.FindByObservationAndType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeObsStat FindNodeObsStatByObservationAndType(System.Guid observation, string type)
        {
            Trace(ME, observation, type);
            NodeObsStat _result = null;
            try
            {
                _result = new NodeObsStat(NodeObsStat.FindByObservationAndType(m_entity, observation, type));
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new NodeObsStat(ex);
            }
            finally { Close(ME); }
            return _result;
        }

        /// <summary>
        /// Builds a NodeObsStat from a type string alone, without m_entity or Save.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeObsStat NewNodeObsStat1(string type)
        {
            Trace(ME, type);
            NodeObsStat _result = null;
            try
            {
                _result = new NodeObsStat(type);
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new NodeObsStat(ex);
            }
            finally { Close(ME); }
            return _result;
        }

        /// <summary>
        /// Wraps an existing NODOBSSTAT instance in a NodeObsStat. Any exception comes back as a
        /// NodeObsStat built from it, like every other method here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NodeObsStat NewNodeObsStat2(NODOBSSTAT _object)
        {
            Trace(ME, _object);
            NodeObsStat _result = null;
            try
            {
                _result = new NodeObsStat(_object);
            }
            catch (Exception ex)
            {
                Error(ME, ex);
                _result = new NodeObsStat(ex);
            }
            finally { Close(ME); }
            return _result;
        }

        #endregion

        #endregion


    }
}
