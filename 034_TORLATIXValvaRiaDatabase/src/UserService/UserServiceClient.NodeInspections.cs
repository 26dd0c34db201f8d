/*
 * Forwards service operations on SecSocket, SecHistory, NodePart and the Node* record kinds to a
 * WCF channel, one method per operation. Each method hands its arguments unchanged to
 * base.Channel, which the ClientBase<IUserService> base class supplies, and returns whatever the
 * channel returns. The proxy adds no checks, defaults, caching or retries. For most kinds the
 * operations repeat one pattern: a list query taking criteria, orderBy, skip and take; lookups by
 * Guid or by other fields; numbered New overloads; and Insert, Update and Delete calls that return
 * an ObjectState. The methods share no fields of their own; the only common state is the channel
 * held by the base class.
 */
namespace TORLATIX.ValvaRia.Database.UserService {
    public partial class UserServiceClient : System.ServiceModel.ClientBase<IUserService>, IUserService {
        
        /// <summary>
        /// NoInlining keeps the JIT from merging this method into its caller, so each proxy method
        /// keeps its own stack frame. The same attribute sits on every method below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertSecSocket(TORLATIX.ValvaRia.Business.SecSocket secSocket) {
            // The SecSocket object goes to the channel as is. The ObjectState that comes back is
            // returned without being inspected, so the caller must check it. No method here
            // catches exceptions, so faults and communication errors from the channel reach the
            // caller directly.
            return base.Channel.InsertSecSocket(secSocket);
        }
        
        /// <summary>
        /// Update takes the same single argument as Insert. The proxy never looks at the object, so
        /// choosing Insert or Update is left entirely to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateSecSocket(TORLATIX.ValvaRia.Business.SecSocket secSocket) {
            return base.Channel.UpdateSecSocket(secSocket);
        }
        
        /// <summary>
        /// A delete carries more than the object: an undo point, user and workstation strings and
        /// an int options value are sent with it. All four are forwarded in their declared order,
        /// so the parameter order must stay in step with IUserService.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteSecSocket(TORLATIX.ValvaRia.Business.SecSocket secSocket, System.DateTime undoPoint, string user, string workstation, int options) {
            // Nothing is validated or defaulted here. A null secSocket, a default DateTime or an
            // empty user string reaches the channel unchanged.
            return base.Channel.DeleteSecSocket(secSocket, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// List query for SecHistory. criteria and orderBy are plain strings passed straight
        /// through. skip and take are not range-checked, so a negative or zero value is not
        /// rejected at this point. The declared return is a single SecHistory, not an array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecHistory SECHISTS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.SECHISTS(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Lookup by primary key. The Guid is a value type, so this argument cannot be null and is
        /// always sent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecHistory FindSecHistoryByPK(System.Guid pk) {
            return base.Channel.FindSecHistoryByPK(pk);
        }
        
        /// <summary>
        /// enteringDate is a nullable DateTime, so a caller may pass null. The proxy forwards the
        /// null as is and does not substitute a default date.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecHistory FindSecHistoryByTypeAndDate(string type, System.Nullable<System.DateTime> enteringDate) {
            return base.Channel.FindSecHistoryByTypeAndDate(type, enteringDate);
        }
        
        /// <summary>
        /// Same lookup as FindSecHistoryByTypeAndDate, with a node Guid added in front. The
        /// arguments are forwarded positionally as (node, type, enteringDate), so reordering the
        /// parameters here without changing the contract would silently swap the values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecHistory FindSecHistoryBySectionAndTypeAndDate(System.Guid node, string type, System.Nullable<System.DateTime> enteringDate) {
            return base.Channel.FindSecHistoryBySectionAndTypeAndDate(node, type, enteringDate);
        }
        
        /// <summary>
        /// NewSecHistory1 builds from plain values: a short text, type, status and an optional
        /// date. All of them are sent unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecHistory NewSecHistory1(string shortText, string type, string status, System.Nullable<System.DateTime> enteringDate) {
            return base.Channel.NewSecHistory1(shortText, type, status, enteringDate);
        }
        
        /// <summary>
        /// NewSecHistory2 takes an EF SECHIST entity instead of separate values. The parameter is
        /// named _object because object is a C# keyword. The entity travels through the channel, so
        /// it must be serializable by the WCF contract.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecHistory NewSecHistory2(TORLATIX.ValvaRia.Data.EF.SECHIST _object) {
            return base.Channel.NewSecHistory2(_object);
        }
        
        /// <summary>
        /// NewSecHistory3 adds a section Guid and a seekFirst flag to the values taken by
        /// NewSecHistory1. The proxy only forwards the flag and gives it no meaning of its own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecHistory NewSecHistory3(System.Guid section, string shortText, string type, string status, System.Nullable<System.DateTime> enteringDate, bool seekFirst) {
            return base.Channel.NewSecHistory3(section, shortText, type, status, enteringDate, seekFirst);
        }
        
        /// <summary>
        /// Insert and Update for SecHistory mirror the SecSocket pair: one object in, one
        /// ObjectState back, with no local handling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertSecHistory(TORLATIX.ValvaRia.Business.SecHistory secHistory) {
            return base.Channel.InsertSecHistory(secHistory);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateSecHistory(TORLATIX.ValvaRia.Business.SecHistory secHistory) {
            return base.Channel.UpdateSecHistory(secHistory);
        }
        
        /// <summary>
        /// NodePart has only an Update and a Delete method here. Both follow the same shape as the
        /// other kinds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateNodePart(TORLATIX.ValvaRia.Business.NodePart nodePart) {
            return base.Channel.UpdateNodePart(nodePart);
        }
        
        /// <summary>
        /// The undo point, user, workstation and options arguments follow the same order as every
        /// other Delete method, so a caller can treat all the deletes alike.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteNodePart(TORLATIX.ValvaRia.Business.NodePart nodePart, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteNodePart(nodePart, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// List query for NodeEntry. Its criteria, orderBy, skip and take arguments have the same
        /// shape as SECHISTS, and it also returns a single object rather than an array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeEntry NODENTRYS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.NODENTRYS(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Lookup by primary key. A Guid that matches no row is still sent, and whatever the
        /// channel returns for it, null included, is passed back unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeEntry FindNodeEntryByPK(System.Guid pk) {
            return base.Channel.FindNodeEntryByPK(pk);
        }
        
        /// <summary>
        /// Lookup by a node Guid plus type and key strings. Both strings may be null, since nothing
        /// in the proxy checks them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeEntry FindNodeEntryByNodeAndTypeAndKey(System.Guid node, string type, string key) {
            return base.Channel.FindNodeEntryByNodeAndTypeAndKey(node, type, key);
        }
        
        /// <summary>
        /// NewNodeEntry1 takes only key and type. NewNodeEntry3 below adds a node Guid and
        /// seekFirst to the same two values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeEntry NewNodeEntry1(string key, string type) {
            return base.Channel.NewNodeEntry1(key, type);
        }
        
        /// <summary>
        /// Builds from an EF NODENTRY entity, passed through the channel without being copied or
        /// changed by the proxy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeEntry NewNodeEntry2(TORLATIX.ValvaRia.Data.EF.NODENTRY _object) {
            return base.Channel.NewNodeEntry2(_object);
        }
        
        /// <summary>
        /// Argument order is key, type, node, seekFirst. This differs from NewSecHistory3, where
        /// the Guid comes first, so the two families cannot be called with the same argument
        /// layout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeEntry NewNodeEntry3(string key, string type, System.Guid node, bool seekFirst) {
            return base.Channel.NewNodeEntry3(key, type, node, seekFirst);
        }
        
        /// <summary>
        /// Insert returns the channel's ObjectState directly. A failed call surfaces either as that
        /// state or as an exception from the channel, never as a value made up here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertNodeEntry(TORLATIX.ValvaRia.Business.NodeEntry nodeEntry) {
            return base.Channel.InsertNodeEntry(nodeEntry);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateNodeEntry(TORLATIX.ValvaRia.Business.NodeEntry nodeEntry) {
            return base.Channel.UpdateNodeEntry(nodeEntry);
        }
        
        /// <summary>
        /// Delete for NodeEntry carries the same undo point, user, workstation and options
        /// arguments as the other Delete methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteNodeEntry(TORLATIX.ValvaRia.Business.NodeEntry nodeEntry, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteNodeEntry(nodeEntry, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// List query for NodeCover. It has the same four arguments and the same single-object
        /// return as NODENTRYS.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeCover NODCOVERS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.NODCOVERS(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeCover FindNodeCoverByPK(System.Guid pk) {
            return base.Channel.FindNodeCoverByPK(pk);
        }
        
        /// <summary>
        /// Lookup by node, type and key, matching the signature of
        /// FindNodeEntryByNodeAndTypeAndKey. The only difference is the returned type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeCover FindNodeCoverByNodeAndTypeAndKey(System.Guid node, string type, string key) {
            return base.Channel.FindNodeCoverByNodeAndTypeAndKey(node, type, key);
        }
        
        /// <summary>
        /// NewNodeCover1 and NewNodeCover3 take the same values as the NodeEntry overloads. Only
        /// the record kind differs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeCover NewNodeCover1(string key, string type) {
            return base.Channel.NewNodeCover1(key, type);
        }
        
        /// <summary>
        /// Takes an EF NODCOVER entity as its source.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeCover NewNodeCover2(TORLATIX.ValvaRia.Data.EF.NODCOVER _object) {
            return base.Channel.NewNodeCover2(_object);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeCover NewNodeCover3(string key, string type, System.Guid node, bool seekFirst) {
            return base.Channel.NewNodeCover3(key, type, node, seekFirst);
        }
        
        /// <summary>
        /// Insert, Update and Delete for NodeCover each forward a single call and return the
        /// channel's ObjectState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertNodeCover(TORLATIX.ValvaRia.Business.NodeCover nodeCover) {
            return base.Channel.InsertNodeCover(nodeCover);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateNodeCover(TORLATIX.ValvaRia.Business.NodeCover nodeCover) {
            return base.Channel.UpdateNodeCover(nodeCover);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteNodeCover(TORLATIX.ValvaRia.Business.NodeCover nodeCover, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteNodeCover(nodeCover, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// List query for NodeBuilding. It uses the same paging arguments and single-object return
        /// as the other list queries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeBuilding NODBLDGS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.NODBLDGS(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeBuilding FindNodeBuildingByPK(System.Guid pk) {
            return base.Channel.FindNodeBuildingByPK(pk);
        }
        
        /// <summary>
        /// Lookup by node Guid, type and key. The strings are forwarded without trimming or case
        /// changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeBuilding FindNodeBuildingByNodeAndTypeAndKey(System.Guid node, string type, string key) {
            return base.Channel.FindNodeBuildingByNodeAndTypeAndKey(node, type, key);
        }
        
        /// <summary>
        /// NewNodeBuilding1 builds from key and type only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeBuilding NewNodeBuilding1(string key, string type) {
            return base.Channel.NewNodeBuilding1(key, type);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeBuilding NewNodeBuilding2(TORLATIX.ValvaRia.Data.EF.NODBLDG _object) {
            return base.Channel.NewNodeBuilding2(_object);
        }
        
        /// <summary>
        /// The seekFirst flag is forwarded unchanged with key, type and node.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeBuilding NewNodeBuilding3(string key, string type, System.Guid node, bool seekFirst) {
            return base.Channel.NewNodeBuilding3(key, type, node, seekFirst);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertNodeBuilding(TORLATIX.ValvaRia.Business.NodeBuilding nodeBuilding) {
            return base.Channel.InsertNodeBuilding(nodeBuilding);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateNodeBuilding(TORLATIX.ValvaRia.Business.NodeBuilding nodeBuilding) {
            return base.Channel.UpdateNodeBuilding(nodeBuilding);
        }
        
        /// <summary>
        /// Delete for NodeBuilding takes the usual undo point, user, workstation and options
        /// arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteNodeBuilding(TORLATIX.ValvaRia.Business.NodeBuilding nodeBuilding, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteNodeBuilding(nodeBuilding, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// List query for NodeStatistics. Its arguments follow the same pattern as the other list
        /// queries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeStatistics NODSTATS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.NODSTATS(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeStatistics FindNodeStatisticsByPK(System.Guid pk) {
            return base.Channel.FindNodeStatisticsByPK(pk);
        }
        
        /// <summary>
        /// Unlike most kinds, NodeStatistics is looked up by a type string alone, with no Guid or
        /// key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeStatistics FindNodeStatisticsByType(string type) {
            return base.Channel.FindNodeStatisticsByType(type);
        }
        
        /// <summary>
        /// NewNodeStatistics1 needs only a type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeStatistics NewNodeStatistics1(string type) {
            return base.Channel.NewNodeStatistics1(type);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeStatistics NewNodeStatistics2(TORLATIX.ValvaRia.Data.EF.NODSTAT _object) {
            return base.Channel.NewNodeStatistics2(_object);
        }
        
        /// <summary>
        /// NewNodeStatistics3 takes an inspection Guid, not a node Guid, together with type and
        /// seekFirst.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeStatistics NewNodeStatistics3(System.Guid inspection, string type, bool seekFirst) {
            return base.Channel.NewNodeStatistics3(inspection, type, seekFirst);
        }
        
        /// <summary>
        /// Insert, Update and Delete for NodeStatistics each return the channel's ObjectState as
        /// is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertNodeStatistics(TORLATIX.ValvaRia.Business.NodeStatistics nodeStatistics) {
            return base.Channel.InsertNodeStatistics(nodeStatistics);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateNodeStatistics(TORLATIX.ValvaRia.Business.NodeStatistics nodeStatistics) {
            return base.Channel.UpdateNodeStatistics(nodeStatistics);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteNodeStatistics(TORLATIX.ValvaRia.Business.NodeStatistics nodeStatistics, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteNodeStatistics(nodeStatistics, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// List query for NodeReport.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeReport NODREPS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.NODREPS(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeReport FindNodeReportByPK(System.Guid pk) {
            return base.Channel.FindNodeReportByPK(pk);
        }
        
        /// <summary>
        /// Lookup by method, type and an optional date. A null date is sent as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeReport FindNodeReportByMethodAndTypeAndDate(string method, string type, System.Nullable<System.DateTime> date) {
            return base.Channel.FindNodeReportByMethodAndTypeAndDate(method, type, date);
        }
        
        /// <summary>
        /// Same lookup with a node Guid in front. The order (node, method, type, date) must match
        /// the contract.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeReport FindNodeReportByNodeAndMethodAndTypeAndDate(System.Guid node, string method, string type, System.Nullable<System.DateTime> date) {
            return base.Channel.FindNodeReportByNodeAndMethodAndTypeAndDate(node, method, type, date);
        }
        
        /// <summary>
        /// NewNodeReport1 builds from method, type and an optional date, with no owning Guid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeReport NewNodeReport1(string method, string type, System.Nullable<System.DateTime> date) {
            return base.Channel.NewNodeReport1(method, type, date);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeReport NewNodeReport2(TORLATIX.ValvaRia.Data.EF.NODREP _object) {
            return base.Channel.NewNodeReport2(_object);
        }
        
        /// <summary>
        /// NewNodeReport3, 4 and 5 share the same method, type, date and seekFirst arguments and
        /// differ only in the leading Guid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeReport NewNodeReport3(System.Guid node, string method, string type, System.Nullable<System.DateTime> date, bool seekFirst) {
            // The leading Guid here is named node. In NewNodeReport4 it is named techAsset and in
            // NewNodeReport5 job. The proxy forwards each one the same way, so choosing the right
            // overload is the only thing that tells the channel which Guid it is getting.
            return base.Channel.NewNodeReport3(node, method, type, date, seekFirst);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeReport NewNodeReport4(System.Guid techAsset, string method, string type, System.Nullable<System.DateTime> date, bool seekFirst) {
            return base.Channel.NewNodeReport4(techAsset, method, type, date, seekFirst);
        }
        
        /// <summary>
        /// NewNodeReport5 takes a job Guid as its leading argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeReport NewNodeReport5(System.Guid job, string method, string type, System.Nullable<System.DateTime> date, bool seekFirst) {
            return base.Channel.NewNodeReport5(job, method, type, date, seekFirst);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertNodeReport(TORLATIX.ValvaRia.Business.NodeReport nodeReport) {
            return base.Channel.InsertNodeReport(nodeReport);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateNodeReport(TORLATIX.ValvaRia.Business.NodeReport nodeReport) {
            return base.Channel.UpdateNodeReport(nodeReport);
        }
        
        /// <summary>
        /// Delete for NodeReport uses the same extra arguments as the other Delete methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteNodeReport(TORLATIX.ValvaRia.Business.NodeReport nodeReport, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteNodeReport(nodeReport, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// List query for NodeInspection. It returns a single NodeInspection, like the other list
        /// queries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeInspection NODINSPS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.NODINSPS(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Unlike the plain list query, NODINSPNavigatorShortList returns an array of
        /// NavigatorObjects, even though it takes the same four query arguments. The array is
        /// returned as the channel gives it, so callers should allow for a null or empty result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NavigatorObjects[] NODINSPNavigatorShortList(string criteria, string orderBy, int skip, int take) {
            return base.Channel.NODINSPNavigatorShortList(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Same query arguments as NODINSPNavigatorShortList, but the result is an array of
        /// TreeViewObjects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TreeViewObjects[] NODINSPTreeViewShortList(string criteria, string orderBy, int skip, int take) {
            return base.Channel.NODINSPTreeViewShortList(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeInspection FindNodeInspectionByPK(System.Guid pk) {
            return base.Channel.FindNodeInspectionByPK(pk);
        }
        
        /// <summary>
        /// Lookup by key, type and an optional date. The node-scoped overload below adds a node
        /// Guid in front.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeInspection FindNodeInspectionByKeyAndTypeAndDate(string key, string type, System.Nullable<System.DateTime> date) {
            return base.Channel.FindNodeInspectionByKeyAndTypeAndDate(key, type, date);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeInspection FindNodeInspectionByNodeAndKeyAndTypeAndDate(System.Guid node, string key, string type, System.Nullable<System.DateTime> date) {
            return base.Channel.FindNodeInspectionByNodeAndKeyAndTypeAndDate(node, key, type, date);
        }
        
        /// <summary>
        /// NewNodeInspection1 builds from key, type and an optional date.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeInspection NewNodeInspection1(string key, string type, System.Nullable<System.DateTime> date) {
            return base.Channel.NewNodeInspection1(key, type, date);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeInspection NewNodeInspection2(TORLATIX.ValvaRia.Data.EF.NODINSP _object) {
            return base.Channel.NewNodeInspection2(_object);
        }
        
        /// <summary>
        /// NewNodeInspection3 adds a node Guid in front and a seekFirst flag at the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeInspection NewNodeInspection3(System.Guid node, string key, string type, System.Nullable<System.DateTime> date, bool seekFirst) {
            return base.Channel.NewNodeInspection3(node, key, type, date, seekFirst);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertNodeInspection(TORLATIX.ValvaRia.Business.NodeInspection nodeInspection) {
            return base.Channel.InsertNodeInspection(nodeInspection);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateNodeInspection(TORLATIX.ValvaRia.Business.NodeInspection nodeInspection) {
            return base.Channel.UpdateNodeInspection(nodeInspection);
        }
        
        /// <summary>
        /// Delete for NodeInspection takes the usual undo point, user, workstation and options
        /// arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteNodeInspection(TORLATIX.ValvaRia.Business.NodeInspection nodeInspection, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteNodeInspection(nodeInspection, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// List query for NodeObservation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeObservation NODOBSS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.NODOBSS(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeObservation FindNodeObservationByPK(System.Guid pk) {
            return base.Channel.FindNodeObservationByPK(pk);
        }
        
        /// <summary>
        /// depth is a nullable decimal and opCode a string. Either may be null, and both are
        /// forwarded unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeObservation FindNodeObservationByDepthAndOrOpCode(System.Nullable<decimal> depth, string opCode) {
            return base.Channel.FindNodeObservationByDepthAndOrOpCode(depth, opCode);
        }
        
        /// <summary>
        /// Same lookup as FindNodeObservationByDepthAndOrOpCode, scoped by an inspection Guid given
        /// first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeObservation FindNodeObservationByInspectionAndDepthAndOrOpCode(System.Guid inspection, System.Nullable<decimal> depth, string opCode) {
            return base.Channel.FindNodeObservationByInspectionAndDepthAndOrOpCode(inspection, depth, opCode);
        }
        
        /// <summary>
        /// NewNodeObservation1 builds from depth and opCode. The proxy does no rounding or scaling
        /// on the decimal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeObservation NewNodeObservation1(System.Nullable<decimal> depth, string opCode) {
            return base.Channel.NewNodeObservation1(depth, opCode);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeObservation NewNodeObservation2(TORLATIX.ValvaRia.Data.EF.NODOBS _object) {
            return base.Channel.NewNodeObservation2(_object);
        }
        
        /// <summary>
        /// NewNodeObservation3 adds an inspection Guid in front and seekFirst at the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeObservation NewNodeObservation3(System.Guid inspection, System.Nullable<decimal> depth, string opCode, bool seekFirst) {
            return base.Channel.NewNodeObservation3(inspection, depth, opCode, seekFirst);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertNodeObservation(TORLATIX.ValvaRia.Business.NodeObservation nodeObservation) {
            return base.Channel.InsertNodeObservation(nodeObservation);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateNodeObservation(TORLATIX.ValvaRia.Business.NodeObservation nodeObservation) {
            return base.Channel.UpdateNodeObservation(nodeObservation);
        }
        
        /// <summary>
        /// Delete for NodeObservation takes the usual undo point, user, workstation and options
        /// arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteNodeObservation(TORLATIX.ValvaRia.Business.NodeObservation nodeObservation, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteNodeObservation(nodeObservation, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// List query for NodeObsMM.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeObsMM NODOBSMMS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.NODOBSMMS(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeObsMM FindNodeObsMMByPK(System.Guid pk) {
            return base.Channel.FindNodeObsMMByPK(pk);
        }
        
        /// <summary>
        /// Lookup by file name alone. The string is passed as given, with no path or case
        /// normalization.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeObsMM FindNodeObsMMByFileName(string fileName) {
            return base.Channel.FindNodeObsMMByFileName(fileName);
        }
        
        /// <summary>
        /// Same file-name lookup, scoped by an observation Guid given first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeObsMM FindNodeObsMMByObservationAndFileName(System.Guid observation, string fileName) {
            return base.Channel.FindNodeObsMMByObservationAndFileName(observation, fileName);
        }
        
        /// <summary>
        /// NewNodeObsMM1 builds from a file name and a type string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeObsMM NewNodeObsMM1(string fileName, string type) {
            return base.Channel.NewNodeObsMM1(fileName, type);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeObsMM NewNodeObsMM2(TORLATIX.ValvaRia.Data.EF.NODOBSMM _object) {
            return base.Channel.NewNodeObsMM2(_object);
        }
        
        /// <summary>
        /// NewNodeObsMM3 takes an observation Guid, file name, type and seekFirst. No Insert,
        /// Update or Delete method for NodeObsMM appears among these methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeObsMM NewNodeObsMM3(System.Guid observation, string fileName, string type, bool seekFirst) {
            // As with every method above, the result is the channel's return value, passed back
            // unchanged.
            return base.Channel.NewNodeObsMM3(observation, fileName, type, seekFirst);
        }
    }
}
