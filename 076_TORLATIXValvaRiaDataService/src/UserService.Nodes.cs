/*
 * Exposes the LsUdv, Node and NodeHistory operations of the user service: each method traces its
 * arguments, calls a static lookup, query or persistence member of the business type with the
 * shared m_entity context, and hands the result back wrapped in a new instance. No exception
 * leaves these methods: on failure the exception goes to Error, and the caller receives an object
 * or ObjectState built from that exception, or null for the array-returning list methods. Every
 * method calls Close in its finally block, so each call is self-contained and must not assume the
 * context survives into the next call. Insert, Update and Delete methods also pass their
 * ObjectState by reference to Save before Close, on success and failure alike.
 */
using System;
using System.ServiceModel.Web;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Data.SqlClient;
using TORLATIX.Core_VX.JobLog;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.Data.BC;
using TORLATIX.ValvaRia.Data.Constants;

namespace TORLATIX.ValvaRia.DataService
{
    public sealed partial class UserService : IUserService
    {
        #region IUserService Members

        /// <summary>
        /// NoInlining stops the JIT from folding this method into its caller, so it stays a
        /// distinct frame in stack traces; every operation in this class carries the same
        /// attribute.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public LsUdv FindLsUdvByPK(Guid pk)
        {
            // Tracing comes first and sees the raw arguments, so a call is recorded even when the
            // lookup below throws.
            this.Trace(pk);

            LsUdv _object = null;
            try
            {
                // The finder's result is not returned directly but passed to an LsUdv constructor,
                // so the caller always gets a fresh wrapper instance on success.
                _object = new LsUdv(LsUdv.FindByPK(this.m_entity, pk));
            }
            catch (Exception ex)
            {
                this.Error(ex);

                // Instead of rethrowing, the exception is turned into an LsUdv, so the failure
                // travels back to the caller as data and the caller must inspect the returned
                // object to detect it.
                _object = new LsUdv(ex);
            }
            finally
            {
                // Close runs after either branch has assigned _object, whether the lookup
                // succeeded or threw.
                this.Close();
            }
            return _object;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public LsUdv FindLsUdvByRecordAndUserDefinedField(Guid record, Guid udf)
        {
            this.Trace(record, udf);

            LsUdv _object = null;
            try
            {
                // The lookup needs both ids together, the record and the user-defined field, to
                // select one value.
                _object = new LsUdv(LsUdv.FindByRecordAndUserDefinedField(this.m_entity, record, udf));
            }
            catch (Exception ex)
            {
                this.Error(ex);

                _object = new LsUdv(ex);
            }
            finally
            {
                this.Close();
            }
            return _object;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public LsUdv NewLsUdv1(string value)
        {
            this.Trace(value);

            LsUdv _object = null;
            try
            {
                // Built from the value alone with no database access; m_entity is not touched
                // here, yet Close still runs in the finally block.
                _object = new LsUdv(value);
            }
            catch (Exception ex)
            {
                this.Error(ex);

                _object = new LsUdv(ex);
            }
            finally
            {
                this.Close();
            }
            return _object;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public LsUdv NewLsUdv2(LSUDV _object)
        {
            this.Trace(_object);

            LsUdv object_ = null;
            try
            {
                // The parameter is the LSUDV type rather than the LsUdv wrapper, and the wrapper
                // is built around it; the local is named object_ because the parameter already
                // uses _object.
                object_ = new LsUdv(_object);
            }
            catch (Exception ex)
            {
                this.Error(ex);

                object_ = new LsUdv(ex);
            }
            finally
            {
                this.Close();
            }
            return object_;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public LsUdv NewLsUdv3(Guid @record, Guid udf, string value, bool seekFirst)
        {
            this.Trace(@record, udf, value, seekFirst);

            LsUdv _object = null;
            try
            {
                // With seekFirst true an existing value for this record and field is looked up
                // first; with seekFirst false _object is still null when the next line tests it.
                if (seekFirst == true) _object = new LsUdv(LsUdv.FindByRecordAndUserDefinedField(this.m_entity, @record, udf));
                // When the lookup gave nothing valid, a new LsUdv is built from udf and value
                // only, so record is used for the lookup and is not passed to the constructor.
                if (BaseObjects.IsValid(_object) == false) _object = new LsUdv(udf, value);
            }
            catch (Exception ex)
            {
                this.Error(ex);

                _object = new LsUdv(ex);
            }
            finally
            {
                this.Close();
            }
            return _object;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState InsertLsUdv(LsUdv lsUdv)
        {
            this.Trace(lsUdv);

            ObjectState state = null;
            try
            {
                // LsUdv goes through the generic BaseObjects.Insert helper, whereas Node uses its
                // own static Node.Insert.
                state = BaseObjects.Insert(this.m_entity, lsUdv);
            }
            catch (Exception ex)
            {
                this.Error(ex);

                state = new ObjectState(ex);
            }
            finally
            {
                // Save runs even after a failure and then sees the ObjectState built from the
                // exception; it takes state by ref so it can replace the value returned below, and
                // it runs before Close.
                this.Save(ref state);
                this.Close();
            }
            return state;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState UpdateLsUdv(LsUdv lsUdv)
        {
            this.Trace(lsUdv);

            ObjectState state = null;
            try
            {
                // Like the insert, the update goes through the generic BaseObjects helper with the
                // shared context.
                state = BaseObjects.Update(this.m_entity, lsUdv);
            }
            catch (Exception ex)
            {
                this.Error(ex);

                state = new ObjectState(ex);
            }
            finally
            {
                this.Save(ref state);
                this.Close();
            }
            return state;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState DeleteLsUdv(LsUdv lsUdv, DateTime undoPoint, string user, string workstation, int options)
        {
            this.Trace(lsUdv, undoPoint, user, workstation, options);

            ObjectState state = null;
            try
            {
                // The undo point, user, workstation and options are forwarded unchanged to
                // LsUdv.Delete; this method does not check them.
                state = LsUdv.Delete(this.m_entity, lsUdv, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                this.Error(ex);

                state = new ObjectState(ex);
            }
            finally
            {
                this.Save(ref state);
                this.Close();
            }
            return state;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public Node NODES(string criteria, string orderBy, int skip, int take)
        {
            this.Trace(criteria, orderBy, skip, take);

            Node _object = null;
            try
            {
                // Criteria, orderBy, skip and take are forwarded as given for a paged query, and
                // the whole page comes back wrapped in a single Node instance rather than an
                // array.
                _object = new Node(Node.NODES(this.m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                this.Error(ex);

                _object = new Node(ex);
            }
            finally
            {
                this.Close();
            }
            return _object;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public NavigatorObjects[] NODENavigatorShortList(string criteria, string orderBy, int skip, int take)
        {
            this.Trace(criteria, orderBy, skip, take);

            NavigatorObjects[] objects = null;
            try
            {
                // The navigator list comes back as a plain array with no error wrapper around it.
                objects = Node.NavigatorShortList(this.m_entity, criteria, orderBy, skip, take);
            }
            catch (Exception ex)
            {
                this.Error(ex);

                // Array results have no error form, so on failure the caller receives null and the
                // exception reaches only Error; callers should treat null as a possible failure.
                objects = null;
            }
            finally
            {
                this.Close();
            }
            return objects;
        }


        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public NavigatorObjects[] NODENavigatorShortListByParticipant(string criteria, string orderBy, int skip, int take)
        {
            this.Trace(criteria, orderBy, skip, take);

            NavigatorObjects[] objects = null;
            try
            {
                // Same paging arguments and null-on-failure rule as NODENavigatorShortList, but
                // the query is Node.NavigatorShortListByParticipant.
                objects = Node.NavigatorShortListByParticipant(this.m_entity, criteria, orderBy, skip, take);
            }
            catch (Exception ex)
            {
                this.Error(ex);

                objects = null;
            }
            finally
            {
                this.Close();
            }
            return objects;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public TreeViewObjects[] NODETreeViewShortList(string criteria, string orderBy, int skip, int take)
        {
            this.Trace(criteria, orderBy, skip, take);

            TreeViewObjects[] objects = null;
            try
            {
                // The tree-view list follows the same pattern: paging arguments pass straight
                // through, and on failure null is returned as in the navigator lists.
                objects = Node.TreeViewShortList(this.m_entity, criteria, orderBy, skip, take);
            }
            catch (Exception ex)
            {
                this.Error(ex);

                objects = null;
            }
            finally
            {
                this.Close();
            }
            return objects;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public Node FindNodeByPK(Guid pk)
        {
            this.Trace(pk);

            Node _object = null;
            try
            {
                // A primary-key lookup wrapped like the LsUdv finder; an exception becomes an
                // error Node rather than being thrown.
                _object = new Node(Node.FindByPK(this.m_entity, pk));
            }
            catch (Exception ex)
            {
                this.Error(ex);

                _object = new Node(ex);
            }
            finally
            {
                this.Close();
            }
            return _object;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public Node FindNodeByKey(string key)
        {
            this.Trace(key);

            Node _object = null;
            try
            {
                // Matches on key alone with no project scope, unlike FindNodeByProjectAndKey
                // below.
                _object = new Node(Node.FindByKey(this.m_entity, key));
            }
            catch (Exception ex)
            {
                this.Error(ex);

                _object = new Node(ex);
            }
            finally
            {
                this.Close();
            }
            return _object;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public Node FindNodeByProjectAndKey(Guid project, string key)
        {
            this.Trace(project, key);

            Node _object = null;
            try
            {
                // The key is matched within the given project, so the same key may resolve
                // differently in different projects.
                _object = new Node(Node.FindByProjectAndKey(this.m_entity, project, key));
            }
            catch (Exception ex)
            {
                this.Error(ex);

                _object = new Node(ex);
            }
            finally
            {
                this.Close();
            }
            return _object;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public Node FindNodeByProjectAndLegAndKey(Guid project, Guid? leg, string key)
        {
            this.Trace(project, leg, key);

            Node _object = null;
            try
            {
                // The nullable leg is turned into a string by ?.ToString(): a null leg passes
                // null, and a value passes the Guid's default hyphenated 8-4-4-4-12 hex form.
                _object = new Node(Node.FindByProjectAndLegAndKey(this.m_entity, project, leg?.ToString(), key));
            }
            catch (Exception ex)
            {
                this.Error(ex);

                _object = new Node(ex);
            }
            finally
            {
                this.Close();
            }
            return _object;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public Node NewNode1(string key, string type, bool seekFirst)
        {
            this.Trace(key, type, seekFirst);

            Node _object = null;
            try
            {
                // With seekFirst set, an existing node with the same key is looked up first,
                // across all projects, because FindByKey is used.
                if (seekFirst == true) _object = new Node(Node.FindByKey(this.m_entity,key));
                // When no valid node was found, or no lookup was made, a new Node is built from
                // key and type; a found node is returned as it is, and its type is not compared
                // with the type argument.
                if (BaseObjects.IsValid(_object) == false) _object = new Node(key, type);
            }
            catch (Exception ex)
            {
                this.Error(ex);

                _object = new Node(ex);
            }
            finally
            {
                this.Close();
            }
            return _object;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public Node NewNode2(NODE _object)
        {
            this.Trace(_object);

            Node node = null;
            try
            {
                // The NODE argument is wrapped into the Node business object; no lookup or
                // persistence happens, though Close still runs.
                node = new Node(_object);
            }
            catch (Exception ex)
            {
                this.Error(ex);

                node = new Node(ex);
            }
            finally
            {
                this.Close();
            }
            return node;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public Node NewNode3(Guid project, string key, string type, bool seekFirst)
        {
            this.Trace(project, key, type, seekFirst);

            Node _object = null;
            try
            {
                // Unlike NewNode1, the lookup is scoped to the project, so a node with the same
                // key in another project is not reused.
                if (seekFirst == true) _object = new Node(Node.FindByProjectAndKey(this.m_entity,project, key));
                // The fallback constructor gets only key and type, so project shapes the lookup
                // but is not passed to the new Node.
                if (BaseObjects.IsValid(_object) == false) _object = new Node(key, type);
            }
            catch (Exception ex)
            {
                this.Error(ex);

                _object = new Node(ex);
            }
            finally
            {
                this.Close();
            }
            return _object;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState InsertNode(Node node)
        {
            this.Trace(node);

            ObjectState state = null;
            try
            {
                // Insertion goes through Node's own static Insert rather than the generic
                // BaseObjects helper used for LsUdv.
                state = Node.Insert(this.m_entity, node);
            }
            catch (Exception ex)
            {
                this.Error(ex);

                state = new ObjectState(ex);
            }
            finally
            {
                // As with LsUdv, Save receives the state by ref, including an error state from the
                // catch block, and Close follows it.
                this.Save(ref state);
                this.Close();
            }
            return state;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState UpdateNode(Node node)
        {
            this.Trace(node);

            ObjectState state = null;
            try
            {
                // The update likewise goes through Node.Update with the shared context, and its
                // state then reaches Save below.
                state = Node.Update(this.m_entity, node);
            }
            catch (Exception ex)
            {
                this.Error(ex);

                state = new ObjectState(ex);
            }
            finally
            {
                this.Save(ref state);
                this.Close();
            }
            return state;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public ObjectState DeleteNode(Node node, DateTime undoPoint, string user, string workstation, int options)
        {
            this.Trace(node, undoPoint, user, workstation, options);

            ObjectState state = null;
            try
            {
                // Undo point, user, workstation and options pass straight to Node.Delete, which
                // produces the ObjectState that Save then receives.
                state = Node.Delete(this.m_entity, node, undoPoint, user, workstation, options);
            }
            catch (Exception ex)
            {
                this.Error(ex);

                state = new ObjectState(ex);
            }
            finally
            {
                this.Save(ref state);
                this.Close();
            }
            return state;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public NodeHistory NODHISTS(string criteria, string orderBy, int skip, int take)
        {
            this.Trace(criteria, orderBy, skip, take);

            NodeHistory _object = null;
            try
            {
                // A paged history query wrapped into one NodeHistory instance, mirroring NODES.
                _object = new NodeHistory(NodeHistory.NODHISTS(this.m_entity, criteria, orderBy, skip, take));
            }
            catch (Exception ex)
            {
                this.Error(ex);

                _object = new NodeHistory(ex);
            }
            finally
            {
                this.Close();
            }
            return _object;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public NodeHistory FindNodeHistoryByPK(Guid pk)
        {
            this.Trace(pk);

            NodeHistory _object = null;
            try
            {
                // A primary-key lookup for history entries that turns errors into an error
                // NodeHistory.
                _object = new NodeHistory(NodeHistory.FindByPK(this.m_entity, pk));
            }
            catch (Exception ex)
            {
                this.Error(ex);

                _object = new NodeHistory(ex);
            }
            finally
            {
                this.Close();
            }
            return _object;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public NodeHistory FindNodeHistoryByTypeAndDate(string type, DateTime? enteringDate)
        {
            this.Trace(type, enteringDate);

            NodeHistory _object = null;
            try
            {
                // Type and the optional entering date are passed through as given; a null date is
                // forwarded as null and not replaced by a default.
                _object = new NodeHistory(NodeHistory.FindByTypeAndDate(this.m_entity, type, enteringDate));
            }
            catch (Exception ex)
            {
                this.Error(ex);

                _object = new NodeHistory(ex);
            }
            finally
            {
                this.Close();
            }
            return _object;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public NodeHistory FindNodeHistoryByNodeAndTypeAndDate(Guid node, string type, DateTime? enteringDate)
        {
            this.Trace(node, type, enteringDate);

            NodeHistory _object = null;
            try
            {
                // Adds the node id to the type and date lookup, narrowing the search to one node's
                // history.
                _object = new NodeHistory(NodeHistory.FindByNodeAndTypeAndDate(this.m_entity, node, type, enteringDate));
            }
            catch (Exception ex)
            {
                this.Error(ex);

                _object = new NodeHistory(ex);
            }
            finally
            {
                this.Close();
            }
            return _object;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public NodeHistory NewNodeHistory1(string shortText, string type, string status, DateTime? enteringDate)
        {
            this.Trace(shortText, type, status, enteringDate);

            NodeHistory _object = null;
            try
            {
                // All four values go straight to the NodeHistory constructor; there is no
                // seekFirst step and no database lookup here, so m_entity is unused.
                _object = new NodeHistory(shortText, type, status, enteringDate);
            }
            catch (Exception ex)
            {
                this.Error(ex);

                _object = new NodeHistory(ex);
            }
            finally
            {
                this.Close();
            }
            return _object;
        }


        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public NodeHistory NewNodeHistory2(NODHIST _object)
        {
            this.Trace(_object);

            NodeHistory object_ = null;
            try
            {
                // Wraps a NODHIST instance in the NodeHistory business object, with the same error
                // handling and Close as the other constructors.
                object_ = new NodeHistory(_object);
            }
            catch (Exception ex)
            {
                this.Error(ex);

                object_ = new NodeHistory(ex);
            }
            finally
            {
                this.Close();
            }
            return object_;
        }

        #endregion
    }
}
