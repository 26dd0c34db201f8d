/*
 * Forwards calls for observation statuses, measurements, measurement points, user-defined classes,
 * fields and values, sections and section sockets to the remote IUserService contract, through the
 * WCF channel that ClientBase holds. Every method passes its arguments in the same order to the
 * operation of the same name on base.Channel and returns that operation's result unchanged, with
 * no validation, caching, retry or conversion in between. Most entity families here follow one
 * shape: a paged listing by criteria, orderBy, skip and take, lookups by primary key or by other
 * fields, numbered New overloads, and Insert, Update and Delete that each return an ObjectState.
 * The wrappers keep no state of their own beyond what ClientBase holds, so no order of calls is
 * enforced here.
 */
using System;

namespace TORLATIX.ValvaRia.Database.UserService {
    public partial class UserServiceClient : System.ServiceModel.ClientBase<IUserService>, IUserService {
        /// <summary>
        /// NoInlining stops the JIT from folding this wrapper into its caller, so each call keeps
        /// its own stack frame and shows up by name in stack traces. Every wrapper below carries
        /// the same attribute for the same effect. This SecObsStat lookup takes an observation Guid
        /// and a type string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecObsStat FindSecObsStatByObservationAndType(System.Guid observation, string type) {
            // Both arguments go to the channel exactly as given, and neither is checked here. The
            // result also comes back without a null check, so a caller must handle whatever the
            // service returns, including no match.
            return base.Channel.FindSecObsStatByObservationAndType(observation, type);
        }
        /// <summary>
        /// The three SecObsStat New overloads differ only in what they send: a type alone, an EF
        /// entity, or an observation, a type and a seekFirst flag. The wrappers keep no reference
        /// to the object they return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecObsStat NewSecObsStat1(string type) {
            // Access to base.Channel opens the client implicitly if Open was not called first. If
            // the transport fails, the client enters the Faulted state, and later calls on the
            // same instance throw until a new client is created.
            return base.Channel.NewSecObsStat1(type);
        }
        /// <summary>
        /// The EF SECOBSSTAT entity travels as a call argument, so WCF must be able to serialize it
        /// under the contract. If serialization fails, the exception is raised on this side before
        /// the service is reached, and nothing is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecObsStat NewSecObsStat2(TORLATIX.ValvaRia.Data.EF.SECOBSSTAT _object) {
            return base.Channel.NewSecObsStat2(_object);
        }
        /// <summary>
        /// seekFirst is passed on as a plain bool. This wrapper never reads it, so whatever it
        /// changes happens in the service operation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecObsStat NewSecObsStat3(System.Guid observation, string type, bool seekFirst) {
            return base.Channel.NewSecObsStat3(observation, type, seekFirst);
        }
        /// <summary>
        /// Insert, Update and Delete each return the ObjectState that the service sends back. Apart
        /// from an exception thrown by the channel, that value is the only outcome these wrappers
        /// report, so a caller that discards it cannot tell how the write ended.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertSecObsStat(TORLATIX.ValvaRia.Business.SecObsStat secObsStat) {
            return base.Channel.InsertSecObsStat(secObsStat);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateSecObsStat(TORLATIX.ValvaRia.Business.SecObsStat secObsStat) {
            return base.Channel.UpdateSecObsStat(secObsStat);
        }
        /// <summary>
        /// Delete sends four values besides the object: undoPoint, user, workstation and options.
        /// None of them is checked or adjusted here. For example, options 0 arrives as 0, and the
        /// DateTime is sent as the caller built it, so its Kind is the caller's choice.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteSecObsStat(TORLATIX.ValvaRia.Business.SecObsStat secObsStat, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteSecObsStat(secObsStat, undoPoint, user, workstation, options);
        }
        /// <summary>
        /// SECMESS is the paged listing for SecMes. The criteria and orderBy strings and the skip
        /// and take ints are forwarded unchanged: skip 40 and take 20 arrive as 40 and 20. No value
        /// is clamped here, so a negative or zero count also reaches the service as given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecMes SECMESS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.SECMESS(criteria, orderBy, skip, take);
        }
        /// <summary>
        /// This looks up a SecMes by its primary key Guid. The key is sent as is, and the result is
        /// returned without a null check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecMes FindSecMesByPK(System.Guid pk) {
            return base.Channel.FindSecMesByPK(pk);
        }
        /// <summary>
        /// The date parameter is nullable. A null date is sent as "no value", which at this layer
        /// stays distinct from DateTime.MinValue, so the two are not interchangeable when calling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecMes FindSecMesByNameAndOrTypeAndOrDate(string name, string type, Nullable<System.DateTime> date) {
            return base.Channel.FindSecMesByNameAndOrTypeAndOrDate(name, type, date);
        }
        /// <summary>
        /// This variant puts an inspection Guid ahead of the same name, type and date arguments.
        /// Because the parameters are positional and name and type are both strings, swapping them
        /// compiles and is sent unnoticed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecMes FindSecMesByInspectionAndNameAndOrTypeAndOrDate(System.Guid inspection, string name, string type, Nullable<System.DateTime> date) {
            return base.Channel.FindSecMesByInspectionAndNameAndOrTypeAndOrDate(inspection, name, type, date);
        }
        /// <summary>
        /// NewSecMes1 takes the same name, type and nullable date as the first Find overload.
        /// NewSecMes3 adds the inspection Guid in front and seekFirst at the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecMes NewSecMes1(string name, string type, Nullable<System.DateTime> date) {
            return base.Channel.NewSecMes1(name, type, date);
        }
        /// <summary>
        /// As with the other New2 overloads, this one takes an EF entity, here SECMES. The entity
        /// has to be serializable by WCF for the call to leave the client at all.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecMes NewSecMes2(TORLATIX.ValvaRia.Data.EF.SECMES _object) {
            return base.Channel.NewSecMes2(_object);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecMes NewSecMes3(System.Guid inspection, string name, string type, Nullable<System.DateTime> date, bool seekFirst) {
            return base.Channel.NewSecMes3(inspection, name, type, date, seekFirst);
        }
        /// <summary>
        /// The SecMes write operations match the SecObsStat ones. Insert and Update take only the
        /// business object, and Delete adds undoPoint, user, workstation and options. All of them
        /// return the service's ObjectState as received.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertSecMes(TORLATIX.ValvaRia.Business.SecMes secMes) {
            return base.Channel.InsertSecMes(secMes);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateSecMes(TORLATIX.ValvaRia.Business.SecMes secMes) {
            return base.Channel.UpdateSecMes(secMes);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteSecMes(TORLATIX.ValvaRia.Business.SecMes secMes, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteSecMes(secMes, undoPoint, user, workstation, options);
        }
        /// <summary>
        /// SECMPS pages SecMesPoint objects with the same four arguments as the other listings, all
        /// forwarded unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecMesPoint SECMPS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.SECMPS(criteria, orderBy, skip, take);
        }
        /// <summary>
        /// This fetches one SecMesPoint by primary key. Any error or empty result from the service
        /// comes back here untouched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecMesPoint FindSecMesPointByPK(System.Guid pk) {
            return base.Channel.FindSecMesPointByPK(pk);
        }
        /// <summary>
        /// The NodeObsStat calls mirror the SecObsStat calls method for method. They use the same
        /// argument lists, apart from the NODOBSSTAT entity type in NewNodeObsStat2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeObsStat FindNodeObsStatByObservationAndType(System.Guid observation, string type) {
            return base.Channel.FindNodeObsStatByObservationAndType(observation, type);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeObsStat NewNodeObsStat1(string type) {
            return base.Channel.NewNodeObsStat1(type);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeObsStat NewNodeObsStat2(TORLATIX.ValvaRia.Data.EF.NODOBSSTAT _object) {
            return base.Channel.NewNodeObsStat2(_object);
        }
        /// <summary>
        /// NewNodeObsStat3 needs an observation Guid, which cannot be null, together with a type
        /// and seekFirst. NewNodeObsStat1 needs the type alone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeObsStat NewNodeObsStat3(System.Guid observation, string type, bool seekFirst) {
            return base.Channel.NewNodeObsStat3(observation, type, seekFirst);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertNodeObsStat(TORLATIX.ValvaRia.Business.NodeObsStat nodeObsStat) {
            return base.Channel.InsertNodeObsStat(nodeObsStat);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateNodeObsStat(TORLATIX.ValvaRia.Business.NodeObsStat nodeObsStat) {
            return base.Channel.UpdateNodeObsStat(nodeObsStat);
        }
        /// <summary>
        /// This wrapper forwards the undoPoint, user, workstation and options values together with
        /// the object, and it does not check any of them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteNodeObsStat(TORLATIX.ValvaRia.Business.NodeObsStat nodeObsStat, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteNodeObsStat(nodeObsStat, undoPoint, user, workstation, options);
        }
        /// <summary>
        /// NODUDCS is the paged listing for NodeUdc. criteria, orderBy, skip and take reach the
        /// service exactly as passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeUdc NODUDCS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.NODUDCS(criteria, orderBy, skip, take);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeUdc FindNodeUdcByPK(System.Guid pk) {
            return base.Channel.FindNodeUdcByPK(pk);
        }
        /// <summary>
        /// NodeUdc can be found by primary key or by description. The description string is sent
        /// without trimming or case changes, so "abc" and "ABC " reach the service as two different
        /// values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeUdc FindNodeUdcByDescription(string description) {
            return base.Channel.FindNodeUdcByDescription(description);
        }
        /// <summary>
        /// NewNodeUdc1 pairs the description with seekFirst. NewNodeUdc2 takes a NODUDC entity
        /// instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeUdc NewNodeUdc1(string description, bool seekFirst) {
            return base.Channel.NewNodeUdc1(description, seekFirst);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeUdc NewNodeUdc2(TORLATIX.ValvaRia.Data.EF.NODUDC _object) {
            return base.Channel.NewNodeUdc2(_object);
        }
        /// <summary>
        /// These writes return an ObjectState from the service and add nothing of their own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertNodeUdc(TORLATIX.ValvaRia.Business.NodeUdc nodeUdc) {
            return base.Channel.InsertNodeUdc(nodeUdc);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateNodeUdc(TORLATIX.ValvaRia.Business.NodeUdc nodeUdc) {
            return base.Channel.UpdateNodeUdc(nodeUdc);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteNodeUdc(TORLATIX.ValvaRia.Business.NodeUdc nodeUdc, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteNodeUdc(nodeUdc, undoPoint, user, workstation, options);
        }
        /// <summary>
        /// NODUDFS pages NodeUdf objects. The four lookup methods that follow narrow step by step:
        /// primary key, caption, class and caption, then table dir, class and caption.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeUdf NODUDFS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.NODUDFS(criteria, orderBy, skip, take);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeUdf FindNodeUdfByPK(System.Guid pk) {
            return base.Channel.FindNodeUdfByPK(pk);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeUdf FindNodeUdfByCaption(string caption) {
            return base.Channel.FindNodeUdfByCaption(caption);
        }
        /// <summary>
        /// udc is a Nullable Guid here. A null udc is sent as "no value" rather than as a zero
        /// Guid, so the service receives the two cases separately.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeUdf FindNodeUdfByUserDefinedClassAndCaption(Nullable<System.Guid> udc, string caption) {
            return base.Channel.FindNodeUdfByUserDefinedClassAndCaption(udc, caption);
        }
        /// <summary>
        /// tdir is a non-nullable Guid in this lookup but a Nullable Guid in NewNodeUdf4. The
        /// factory can therefore be called without a table dir, while this lookup always sends one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeUdf FindNodeUdfByTableDirAndUserDefinedClassAndCaption(System.Guid tdir, Nullable<System.Guid> udc, string caption) {
            return base.Channel.FindNodeUdfByTableDirAndUserDefinedClassAndCaption(tdir, udc, caption);
        }
        /// <summary>
        /// NewNodeUdf1 takes caption and dataType. NewNodeUdf3 adds a nullable udc in front and
        /// seekFirst at the end, and NewNodeUdf4 adds a nullable tdir before udc. All of them are
        /// forwarded in that order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeUdf NewNodeUdf1(string caption, string dataType) {
            return base.Channel.NewNodeUdf1(caption, dataType);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeUdf NewNodeUdf2(TORLATIX.ValvaRia.Data.EF.NODUDF _object) {
            return base.Channel.NewNodeUdf2(_object);
        }
        /// <summary>
        /// caption and dataType are adjacent strings, so passing them in the wrong order compiles
        /// and goes to the service unnoticed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeUdf NewNodeUdf3(Nullable<System.Guid> udc, string caption, string dataType, bool seekFirst) {
            return base.Channel.NewNodeUdf3(udc, caption, dataType, seekFirst);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeUdf NewNodeUdf4(Nullable<System.Guid> tdir, Nullable<System.Guid> udc, string caption, string dataType, bool seekFirst) {
            return base.Channel.NewNodeUdf4(tdir, udc, caption, dataType, seekFirst);
        }
        /// <summary>
        /// NodeUdf writes follow the shared pattern: the business object goes in, and the service's
        /// ObjectState comes back unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertNodeUdf(TORLATIX.ValvaRia.Business.NodeUdf nodeUdf) {
            return base.Channel.InsertNodeUdf(nodeUdf);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateNodeUdf(TORLATIX.ValvaRia.Business.NodeUdf nodeUdf) {
            return base.Channel.UpdateNodeUdf(nodeUdf);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteNodeUdf(TORLATIX.ValvaRia.Business.NodeUdf nodeUdf, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteNodeUdf(nodeUdf, undoPoint, user, workstation, options);
        }
        /// <summary>
        /// NODUDVS pages NodeUdv objects with the usual four arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeUdv NODUDVS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.NODUDVS(criteria, orderBy, skip, take);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeUdv FindNodeUdvByPK(System.Guid pk) {
            return base.Channel.FindNodeUdvByPK(pk);
        }
        /// <summary>
        /// A NodeUdv lookup by record and udf needs both Guids, and neither is nullable. The value
        /// itself is not part of the lookup.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeUdv FindNodeUdvByRecordAndUserDefinedField(System.Guid record, System.Guid udf) {
            return base.Channel.FindNodeUdvByRecordAndUserDefinedField(record, udf);
        }
        /// <summary>
        /// NewNodeUdv1 carries only the string value. NewNodeUdv3 adds the record and udf Guids and
        /// seekFirst, in the same order as the lookup above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeUdv NewNodeUdv1(string value) {
            return base.Channel.NewNodeUdv1(value);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeUdv NewNodeUdv2(TORLATIX.ValvaRia.Data.EF.NODUDV _object) {
            return base.Channel.NewNodeUdv2(_object);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeUdv NewNodeUdv3(System.Guid record, System.Guid udf, string value, bool seekFirst) {
            return base.Channel.NewNodeUdv3(record, udf, value, seekFirst);
        }
        /// <summary>
        /// Insert, Update and Delete for NodeUdv forward the object and return the service's
        /// ObjectState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertNodeUdv(TORLATIX.ValvaRia.Business.NodeUdv nodeUdv) {
            return base.Channel.InsertNodeUdv(nodeUdv);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateNodeUdv(TORLATIX.ValvaRia.Business.NodeUdv nodeUdv) {
            return base.Channel.UpdateNodeUdv(nodeUdv);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteNodeUdv(TORLATIX.ValvaRia.Business.NodeUdv nodeUdv, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteNodeUdv(nodeUdv, undoPoint, user, workstation, options);
        }
        /// <summary>
        /// The NodeMes calls mirror the SecMes calls. NODMESS pages, then come lookups by primary
        /// key, by name, type and nullable date, and by inspection plus those three.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeMes NODMESS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.NODMESS(criteria, orderBy, skip, take);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeMes FindNodeMesByPK(System.Guid pk) {
            return base.Channel.FindNodeMesByPK(pk);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeMes FindNodeMesByNameAndOrTypeAndOrDate(string name, string type, Nullable<System.DateTime> date) {
            return base.Channel.FindNodeMesByNameAndOrTypeAndOrDate(name, type, date);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeMes FindNodeMesByInspectionAndNameAndOrTypeAndOrDate(System.Guid inspection, string name, string type, Nullable<System.DateTime> date) {
            return base.Channel.FindNodeMesByInspectionAndNameAndOrTypeAndOrDate(inspection, name, type, date);
        }
        /// <summary>
        /// NewNodeMes1 and NewNodeMes3 take the same arguments as the matching Find overloads.
        /// NewNodeMes3 adds seekFirst at the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeMes NewNodeMes1(string name, string type, Nullable<System.DateTime> date) {
            return base.Channel.NewNodeMes1(name, type, date);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeMes NewNodeMes2(TORLATIX.ValvaRia.Data.EF.NODMES _object) {
            return base.Channel.NewNodeMes2(_object);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeMes NewNodeMes3(System.Guid inspection, string name, string type, Nullable<System.DateTime> date, bool seekFirst) {
            return base.Channel.NewNodeMes3(inspection, name, type, date, seekFirst);
        }
        /// <summary>
        /// The NodeMes writes return the ObjectState produced by the service without looking at it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertNodeMes(TORLATIX.ValvaRia.Business.NodeMes nodeMes) {
            return base.Channel.InsertNodeMes(nodeMes);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateNodeMes(TORLATIX.ValvaRia.Business.NodeMes nodeMes) {
            return base.Channel.UpdateNodeMes(nodeMes);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteNodeMes(TORLATIX.ValvaRia.Business.NodeMes nodeMes, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteNodeMes(nodeMes, undoPoint, user, workstation, options);
        }
        /// <summary>
        /// NODMPS pages NodeMesPoint objects. criteria, orderBy, skip and take are forwarded
        /// without change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeMesPoint NODMPS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.NODMPS(criteria, orderBy, skip, take);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeMesPoint FindNodeMesPointByPK(System.Guid pk) {
            return base.Channel.FindNodeMesPointByPK(pk);
        }
        /// <summary>
        /// A point can be found by measurement and number, with a nullable state. A null state and
        /// a state of 0 reach the service as two different inputs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeMesPoint FindNodeMesPointByMeasurementAndNumberAndOrState(System.Guid measurement, int number, Nullable<int> state) {
            return base.Channel.FindNodeMesPointByMeasurementAndNumberAndOrState(measurement, number, state);
        }
        /// <summary>
        /// Coordinates are nullable decimals, sent one by one. For example, x 1.5, y null and z 0
        /// arrive as 1.5, no value and 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeMesPoint FindNodeMesPointByMeasurementAndPoint(System.Guid measurement, Nullable<decimal> x, Nullable<decimal> y, Nullable<decimal> z) {
            return base.Channel.FindNodeMesPointByMeasurementAndPoint(measurement, x, y, z);
        }
        /// <summary>
        /// NewNodeMesPoint1 uses number and state, and NewNodeMesPoint3 uses the x, y and z
        /// coordinates with state. NewNodeMesPoint4 puts measurement after number and state, unlike
        /// the Find methods, which put it first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeMesPoint NewNodeMesPoint1(int number, Nullable<int> state) {
            return base.Channel.NewNodeMesPoint1(number, state);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeMesPoint NewNodeMesPoint2(TORLATIX.ValvaRia.Data.EF.NODMP _object) {
            return base.Channel.NewNodeMesPoint2(_object);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeMesPoint NewNodeMesPoint3(Nullable<decimal> x, Nullable<decimal> y, Nullable<decimal> z, Nullable<int> state) {
            return base.Channel.NewNodeMesPoint3(x, y, z, state);
        }
        /// <summary>
        /// In NewNodeMesPoint4 the int and the Guid cannot be swapped by mistake, because the
        /// compiler rejects that. seekFirst is passed through and not read here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NodeMesPoint NewNodeMesPoint4(int number, Nullable<int> state, System.Guid measurement, bool seekFirst) {
            return base.Channel.NewNodeMesPoint4(number, state, measurement, seekFirst);
        }
        /// <summary>
        /// The NodeMesPoint writes behave like the other families: the object goes out, and the
        /// ObjectState is returned as received.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertNodeMesPoint(TORLATIX.ValvaRia.Business.NodeMesPoint nodeMesPoint) {
            return base.Channel.InsertNodeMesPoint(nodeMesPoint);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateNodeMesPoint(TORLATIX.ValvaRia.Business.NodeMesPoint nodeMesPoint) {
            return base.Channel.UpdateNodeMesPoint(nodeMesPoint);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteNodeMesPoint(TORLATIX.ValvaRia.Business.NodeMesPoint nodeMesPoint, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteNodeMesPoint(nodeMesPoint, undoPoint, user, workstation, options);
        }
        /// <summary>
        /// SECTIONS pages Section objects. The two short-list calls below take the same four paging
        /// arguments but return arrays of NavigatorObjects and TreeViewObjects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Section SECTIONS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.SECTIONS(criteria, orderBy, skip, take);
        }
        /// <summary>
        /// The array comes back exactly as the service sends it. A caller should check it for null
        /// as well as for zero length before indexing into it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NavigatorObjects[] SECTIONNavigatorShortList(string criteria, string orderBy, int skip, int take) {
            return base.Channel.SECTIONNavigatorShortList(criteria, orderBy, skip, take);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TreeViewObjects[] SECTIONTreeViewShortList(string criteria, string orderBy, int skip, int take) {
            return base.Channel.SECTIONTreeViewShortList(criteria, orderBy, skip, take);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Section FindSectionByPK(System.Guid pk) {
            return base.Channel.FindSectionByPK(pk);
        }
        /// <summary>
        /// Section lookups range from key alone, through project and key, to project, leg and key.
        /// A plain string key is compared by the service, not here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Section FindSectionByKey(string key) {
            return base.Channel.FindSectionByKey(key);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Section FindSectionByProjectAndKey(System.Guid project, string key) {
            return base.Channel.FindSectionByProjectAndKey(project, key);
        }
        /// <summary>
        /// leg is a Nullable Guid, so a call with no leg sends "no value" rather than a Guid. The
        /// project Guid is always sent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Section FindSectionByProjectAndLegAndKey(System.Guid project, Nullable<System.Guid> leg, string key) {
            return base.Channel.FindSectionByProjectAndLegAndKey(project, leg, key);
        }
        /// <summary>
        /// NewSection1 takes key, type and seekFirst, and NewSection3 puts a project Guid in front
        /// of them. Because key and type are both strings, their order has to be kept by hand.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Section NewSection1(string key, string type, bool seekFirst) {
            return base.Channel.NewSection1(key, type, seekFirst);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Section NewSection2(TORLATIX.ValvaRia.Data.EF.SECTION _object) {
            return base.Channel.NewSection2(_object);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Section NewSection3(System.Guid project, string key, string type, bool seekFirst) {
            return base.Channel.NewSection3(project, key, type, seekFirst);
        }
        /// <summary>
        /// Section writes return the service's ObjectState. Delete also forwards undoPoint, user,
        /// workstation and options unchecked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertSection(TORLATIX.ValvaRia.Business.Section section) {
            return base.Channel.InsertSection(section);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateSection(TORLATIX.ValvaRia.Business.Section section) {
            return base.Channel.UpdateSection(section);
        }
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteSection(TORLATIX.ValvaRia.Business.Section section, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteSection(section, undoPoint, user, workstation, options);
        }
        /// <summary>
        /// SECSOCS pages SecSocket objects with the shared four arguments, forwarded unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecSocket SECSOCS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.SECSOCS(criteria, orderBy, skip, take);
        }
        /// <summary>
        /// This looks up one SecSocket by primary key and returns the service's answer without a
        /// null check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecSocket FindSecSocketByPK(System.Guid pk) {
            return base.Channel.FindSecSocketByPK(pk);
        }
        /// <summary>
        /// NewSecSocket2 takes an EF SECSOC entity, which WCF must be able to serialize for the
        /// call to reach the service.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecSocket NewSecSocket2(TORLATIX.ValvaRia.Data.EF.SECSOC _object) {
            return base.Channel.NewSecSocket2(_object);
        }
    }
}
