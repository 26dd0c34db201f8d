/*
 * Gives callers typed access to the remote user service for node observations and statistics,
 * measurement series and points, user-defined classes, fields and values, nodes, node history,
 * node participant links, node parts and connections. Every method hands its arguments unchanged
 * to the operation of the same name on the WCF channel kept by ClientBase<IUserService>, and
 * returns that operation's result as it comes back. The class keeps no state of its own beyond
 * that channel. Most entities follow one pattern: a list query taking criteria, ordering and
 * paging; Find lookups by primary key or by natural keys; New overloads; and Insert, Update and
 * Delete calls that return an ObjectState. Because each New overload returns the same type that
 * Insert and Update accept, its result can be passed straight to them.
 */
namespace TORLATIX.ValvaRia.Database.UserService
{
    using TORLATIX.ValvaRia.Business;
    using TORLATIX.ValvaRia.Data.EF;
    using System;
    
    
    public partial class UserServiceClient : System.ServiceModel.ClientBase<IUserService>, TORLATIX.ValvaRia.Database.UserService.IUserService
    {
        
        /// <summary>
        /// Each call blocks until the service replies or the binding's timeout expires. Arguments
        /// are serialized for the call, so the service never changes the caller's NodeObsMM in
        /// place. The result comes back only through the returned ObjectState. NoInlining keeps
        /// each of these methods as its own stack frame, so a fault raised by the channel still
        /// names the client method in the stack trace.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertNodeObsMM(NodeObsMM nodeObsMM)
        {
            return base.Channel.InsertNodeObsMM(nodeObsMM);
        }
        
        /// <summary>
        /// No null or state check is made on nodeObsMM before sending. Any rule about which objects
        /// may be updated is left to the service, and its verdict comes back in the ObjectState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateNodeObsMM(NodeObsMM nodeObsMM)
        {
            return base.Channel.UpdateNodeObsMM(nodeObsMM);
        }
        
        /// <summary>
        /// The undo point, user, workstation and options travel with the object being deleted, and
        /// the same five-argument shape is used by every Delete in this class. options is a plain
        /// int that is not inspected here, so 0 or any other value reaches the service exactly as
        /// given.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteNodeObsMM(NodeObsMM nodeObsMM, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return base.Channel.DeleteNodeObsMM(nodeObsMM, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// The paging values are passed through without defaults, bounds or page arithmetic:
        /// NODOBSSTATS(criteria, orderBy, 40, 20) sends skip 40 and take 20, and a negative skip is
        /// sent just the same. The return type is a single NodeObsStat rather than an array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodeObsStat NODOBSSTATS(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.NODOBSSTATS(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// The Guid key is sent as is. If no row matches, what comes back is whatever the service
        /// returns, because this method does not turn an empty result into an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodeObsStat FindNodeObsStatByPK(System.Guid pk)
        {
            return base.Channel.FindNodeObsStatByPK(pk);
        }
        
        /// <summary>
        /// type is matched by the service. The client does not trim it or change its case, so "A "
        /// and "a" go over the wire as two different strings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodeObsStat FindNodeObsStatByType(string type)
        {
            return base.Channel.FindNodeObsStatByType(type);
        }
        
        /// <summary>
        /// A null date is forwarded as null; the client does not put the current time in its place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsMes NewLsMes1(string name, string type, System.Nullable<System.DateTime> date)
        {
            return base.Channel.NewLsMes1(name, type, date);
        }
        
        /// <summary>
        /// Takes the LSMES shape and returns the LsMes shape. Any mapping between the two happens
        /// behind the channel, not in this method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsMes NewLsMes2(LSMES _object)
        {
            return base.Channel.NewLsMes2(_object);
        }
        
        /// <summary>
        /// seekFirst is forwarded untouched, and its effect is decided by the service. This
        /// overload differs from NewLsMes1 only by the inspection Guid and that flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsMes NewLsMes3(System.Guid inspection, string name, string type, System.Nullable<System.DateTime> date, bool seekFirst)
        {
            return base.Channel.NewLsMes3(inspection, name, type, date, seekFirst);
        }
        
        /// <summary>
        /// Insert, Update and Delete for LsMes follow the same pass-through rules as the NodeObsMM
        /// calls: nothing is validated locally, and only the returned ObjectState reports the
        /// outcome.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertLsMes(LsMes lsMes)
        {
            return base.Channel.InsertLsMes(lsMes);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateLsMes(LsMes lsMes)
        {
            return base.Channel.UpdateLsMes(lsMes);
        }
        
        /// <summary>
        /// Same delete shape as the other entities; the undo point is sent as the caller's
        /// DateTime, with no change to its Kind or time zone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteLsMes(LsMes lsMes, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return base.Channel.DeleteLsMes(lsMes, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Paged list query for measurement points. criteria and orderBy are plain text read by the
        /// service, so a misspelled column shows up as a service fault on this call, not as a
        /// compile error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsMesPoint LSMPS(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.LSMPS(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsMesPoint FindLsMesPointByPK(System.Guid pk)
        {
            return base.Channel.FindLsMesPointByPK(pk);
        }
        
        /// <summary>
        /// state is optional. Passing null sends a null state, so the same measurement and number
        /// can be looked up either with or without a state filter, depending on how the service
        /// reads null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsMesPoint FindLsMesPointByMeasurementAndNumberAndOrState(System.Guid measurement, int number, System.Nullable<int> state)
        {
            return base.Channel.FindLsMesPointByMeasurementAndNumberAndOrState(measurement, number, state);
        }
        
        /// <summary>
        /// Each coordinate is nullable and forwarded on its own. For example, (m, 1.5, 2.0, null)
        /// sends x 1.5, y 2.0 and a null z. No rounding or tolerance is applied on the client side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsMesPoint FindLsMesPointByMeasurementAndPoint(System.Guid measurement, System.Nullable<decimal> x, System.Nullable<decimal> y, System.Nullable<decimal> z)
        {
            return base.Channel.FindLsMesPointByMeasurementAndPoint(measurement, x, y, z);
        }
        
        /// <summary>
        /// The four NewLsMesPoint overloads differ only in the arguments sent: a number and state;
        /// an LSMP object; coordinates and state; or a number, state and measurement together with
        /// seekFirst.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsMesPoint NewLsMesPoint1(int number, System.Nullable<int> state)
        {
            return base.Channel.NewLsMesPoint1(number, state);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsMesPoint NewLsMesPoint2(LSMP _object)
        {
            return base.Channel.NewLsMesPoint2(_object);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsMesPoint NewLsMesPoint3(System.Nullable<decimal> x, System.Nullable<decimal> y, System.Nullable<decimal> z, System.Nullable<int> state)
        {
            return base.Channel.NewLsMesPoint3(x, y, z, state);
        }
        
        /// <summary>
        /// The argument order here is number, state, measurement. The Find lookup above takes
        /// measurement first, so switching between the two calls means reordering the arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsMesPoint NewLsMesPoint4(int number, System.Nullable<int> state, System.Guid measurement, bool seekFirst)
        {
            return base.Channel.NewLsMesPoint4(number, state, measurement, seekFirst);
        }
        
        /// <summary>
        /// Insert, Update and Delete for measurement points. Each reports its outcome only through
        /// the ObjectState from the service.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertLsMesPoint(LsMesPoint lsMesPoint)
        {
            return base.Channel.InsertLsMesPoint(lsMesPoint);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateLsMesPoint(LsMesPoint lsMesPoint)
        {
            return base.Channel.UpdateLsMesPoint(lsMesPoint);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteLsMesPoint(LsMesPoint lsMesPoint, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return base.Channel.DeleteLsMesPoint(lsMesPoint, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Paged list query for LsUdc. The skip and take values reach the service unchanged, the
        /// same as in the other list queries in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsUdc LSUDCS(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.LSUDCS(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsUdc FindLsUdcByPK(System.Guid pk)
        {
            return base.Channel.FindLsUdcByPK(pk);
        }
        
        /// <summary>
        /// description is sent exactly as given, so leading or trailing spaces are part of the
        /// lookup.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsUdc FindLsUdcByDescription(string description)
        {
            return base.Channel.FindLsUdcByDescription(description);
        }
        
        /// <summary>
        /// seekFirst is forwarded as is. This overload and NewLsUdc2 both go straight to the
        /// channel and return the service's LsUdc.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsUdc NewLsUdc1(string description, bool seekFirst)
        {
            return base.Channel.NewLsUdc1(description, seekFirst);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsUdc NewLsUdc2(LSUDC _object)
        {
            return base.Channel.NewLsUdc2(_object);
        }
        
        /// <summary>
        /// Write calls for LsUdc. None of them checks the argument before the remote call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertLsUdc(LsUdc lsUdc)
        {
            return base.Channel.InsertLsUdc(lsUdc);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateLsUdc(LsUdc lsUdc)
        {
            return base.Channel.UpdateLsUdc(lsUdc);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteLsUdc(LsUdc lsUdc, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return base.Channel.DeleteLsUdc(lsUdc, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Paged list query for LsUdf, following the same criteria, orderBy, skip and take pattern.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsUdf LSUDFS(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.LSUDFS(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsUdf FindLsUdfByPK(System.Guid pk)
        {
            return base.Channel.FindLsUdfByPK(pk);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsUdf FindLsUdfByCaption(string caption)
        {
            return base.Channel.FindLsUdfByCaption(caption);
        }
        
        /// <summary>
        /// udc is nullable, and a null value is sent as null rather than being left out. This lets
        /// a caption be looked up with or without a class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsUdf FindLsUdfByUserDefinedClassAndCaption(System.Nullable<System.Guid> udc, string caption)
        {
            return base.Channel.FindLsUdfByUserDefinedClassAndCaption(udc, caption);
        }
        
        /// <summary>
        /// Here tdir is a required Guid, but in NewLsUdf4 it is nullable. A null table value
        /// therefore cannot be used with this lookup, only with that New overload.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsUdf FindLsUdfByTableDirAndUserDefinedClassAndCaption(System.Guid tdir, System.Nullable<System.Guid> udc, string caption)
        {
            return base.Channel.FindLsUdfByTableDirAndUserDefinedClassAndCaption(tdir, udc, caption);
        }
        
        /// <summary>
        /// NewLsUdf1 sends only a caption and data type. NewLsUdf3 adds the class and seekFirst,
        /// and NewLsUdf4 adds the table as well. Every argument is forwarded unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsUdf NewLsUdf1(string caption, string dataType)
        {
            return base.Channel.NewLsUdf1(caption, dataType);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsUdf NewLsUdf2(LSUDF _object)
        {
            return base.Channel.NewLsUdf2(_object);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsUdf NewLsUdf3(System.Nullable<System.Guid> udc, string caption, string dataType, bool seekFirst)
        {
            return base.Channel.NewLsUdf3(udc, caption, dataType, seekFirst);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsUdf NewLsUdf4(System.Nullable<System.Guid> tdir, System.Nullable<System.Guid> udc, string caption, string dataType, bool seekFirst)
        {
            return base.Channel.NewLsUdf4(tdir, udc, caption, dataType, seekFirst);
        }
        
        /// <summary>
        /// Insert, Update and Delete for LsUdf, with outcomes reported by ObjectState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertLsUdf(LsUdf lsUdf)
        {
            return base.Channel.InsertLsUdf(lsUdf);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateLsUdf(LsUdf lsUdf)
        {
            return base.Channel.UpdateLsUdf(lsUdf);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteLsUdf(LsUdf lsUdf, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return base.Channel.DeleteLsUdf(lsUdf, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Paged list query for LsUdv, with the same pass-through paging as the other list queries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsUdv LSUDVS(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.LSUDVS(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsUdv FindLsUdvByPK(System.Guid pk)
        {
            return base.Channel.FindLsUdvByPK(pk);
        }
        
        /// <summary>
        /// The @ prefix makes record an ordinary parameter name even where record is a contextual
        /// keyword. The value is still the record's Guid, sent with the udf Guid as a pair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsUdv FindLsUdvByRecordAndUserDefinedField(System.Guid @record, System.Guid udf)
        {
            return base.Channel.FindLsUdvByRecordAndUserDefinedField(@record, udf);
        }
        
        /// <summary>
        /// NewLsUdv1 sends only the value. NewLsUdv3 also sends the record and field Guids along
        /// with seekFirst, in that order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsUdv NewLsUdv1(string value)
        {
            return base.Channel.NewLsUdv1(value);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsUdv NewLsUdv2(LSUDV _object)
        {
            return base.Channel.NewLsUdv2(_object);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsUdv NewLsUdv3(System.Guid @record, System.Guid udf, string value, bool seekFirst)
        {
            return base.Channel.NewLsUdv3(@record, udf, value, seekFirst);
        }
        
        /// <summary>
        /// Write calls for LsUdv. If a call fails on the service side it surfaces as an exception
        /// from the channel, and after that the channel may be faulted for later calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertLsUdv(LsUdv lsUdv)
        {
            return base.Channel.InsertLsUdv(lsUdv);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateLsUdv(LsUdv lsUdv)
        {
            return base.Channel.UpdateLsUdv(lsUdv);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteLsUdv(LsUdv lsUdv, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return base.Channel.DeleteLsUdv(lsUdv, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Paged node query that returns a single Node. The short-list methods below use the same
        /// four arguments but return arrays.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Node NODES(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.NODES(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// The returned array is passed back as it is. A null reply is not replaced with an empty
        /// array, so callers must handle both.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NavigatorObjects[] NODENavigatorShortList(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.NODENavigatorShortList(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Same argument shape as NODENavigatorShortList. The participant filtering is done by the
        /// service, not here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NavigatorObjects[] NODENavigatorShortListByParticipant(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.NODENavigatorShortListByParticipant(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Returns TreeViewObjects rather than NavigatorObjects for the same criteria, ordering and
        /// paging.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TreeViewObjects[] NODETreeViewShortList(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.NODETreeViewShortList(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Node lookups by primary key, by key alone, by project and key, and by project, leg and
        /// key. Each sends its arguments unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Node FindNodeByPK(System.Guid pk)
        {
            return base.Channel.FindNodeByPK(pk);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Node FindNodeByKey(string key)
        {
            return base.Channel.FindNodeByKey(key);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Node FindNodeByProjectAndKey(System.Guid project, string key)
        {
            return base.Channel.FindNodeByProjectAndKey(project, key);
        }
        
        /// <summary>
        /// leg is nullable, so a null leg is sent as null. The project Guid is always required.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Node FindNodeByProjectAndLegAndKey(System.Guid project, System.Nullable<System.Guid> leg, string key)
        {
            return base.Channel.FindNodeByProjectAndLegAndKey(project, leg, key);
        }
        
        /// <summary>
        /// The New overloads send a key and type, an NODE object, or a project with key and type.
        /// seekFirst is forwarded wherever it appears.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Node NewNode1(string key, string type, bool seekFirst)
        {
            return base.Channel.NewNode1(key, type, seekFirst);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Node NewNode2(NODE _object)
        {
            return base.Channel.NewNode2(_object);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Node NewNode3(System.Guid project, string key, string type, bool seekFirst)
        {
            return base.Channel.NewNode3(project, key, type, seekFirst);
        }
        
        /// <summary>
        /// Insert, Update and Delete for Node, each returning the service's ObjectState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertNode(Node node)
        {
            return base.Channel.InsertNode(node);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateNode(Node node)
        {
            return base.Channel.UpdateNode(node);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteNode(Node node, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return base.Channel.DeleteNode(node, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Paged list query for node history, using the same paging pass-through as the other list
        /// queries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodeHistory NODHISTS(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.NODHISTS(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodeHistory FindNodeHistoryByPK(System.Guid pk)
        {
            return base.Channel.FindNodeHistoryByPK(pk);
        }
        
        /// <summary>
        /// enteringDate is nullable and is sent as given. The node-scoped lookup below adds the
        /// node Guid in front of the same two values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodeHistory FindNodeHistoryByTypeAndDate(string type, System.Nullable<System.DateTime> enteringDate)
        {
            return base.Channel.FindNodeHistoryByTypeAndDate(type, enteringDate);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodeHistory FindNodeHistoryByNodeAndTypeAndDate(System.Guid node, string type, System.Nullable<System.DateTime> enteringDate)
        {
            return base.Channel.FindNodeHistoryByNodeAndTypeAndDate(node, type, enteringDate);
        }
        
        /// <summary>
        /// NewNodeHistory1 sends text, type, status and date. NewNodeHistory3 puts the node Guid
        /// first and seekFirst last.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodeHistory NewNodeHistory1(string shortText, string type, string status, System.Nullable<System.DateTime> enteringDate)
        {
            return base.Channel.NewNodeHistory1(shortText, type, status, enteringDate);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodeHistory NewNodeHistory2(NODHIST _object)
        {
            return base.Channel.NewNodeHistory2(_object);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodeHistory NewNodeHistory3(System.Guid node, string shortText, string type, string status, System.Nullable<System.DateTime> enteringDate, bool seekFirst)
        {
            return base.Channel.NewNodeHistory3(node, shortText, type, status, enteringDate, seekFirst);
        }
        
        /// <summary>
        /// Write calls for node history, which report back through ObjectState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertNodeHistory(NodeHistory nodeHistory)
        {
            return base.Channel.InsertNodeHistory(nodeHistory);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateNodeHistory(NodeHistory nodeHistory)
        {
            return base.Channel.UpdateNodeHistory(nodeHistory);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteNodeHistory(NodeHistory nodeHistory, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return base.Channel.DeleteNodeHistory(nodeHistory, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Paged list query for NodePX, with the same pass-through paging.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodePX NODPXS(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.NODPXS(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodePX FindNodePXByPK(System.Guid pk)
        {
            return base.Channel.FindNodePXByPK(pk);
        }
        
        /// <summary>
        /// The four values sent are the table, the record, the participant and asType. NewNodePX1
        /// takes them in the same order, followed by seekFirst.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodePX FindNodePXByObjectAndParticipant(System.Guid tableDir, System.Guid @record, System.Guid participant, string asType)
        {
            return base.Channel.FindNodePXByObjectAndParticipant(tableDir, @record, participant, asType);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodePX NewNodePX1(System.Guid tableDir, System.Guid @record, System.Guid participant, string asType, bool seekFirst)
        {
            return base.Channel.NewNodePX1(tableDir, @record, participant, asType, seekFirst);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodePX NewNodePX2(NODPX _object)
        {
            return base.Channel.NewNodePX2(_object);
        }
        
        /// <summary>
        /// Insert, Update and Delete for NodePX, each forwarded as is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertNodePX(NodePX nodePX)
        {
            return base.Channel.InsertNodePX(nodePX);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateNodePX(NodePX nodePX)
        {
            return base.Channel.UpdateNodePX(nodePX);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteNodePX(NodePX nodePX, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return base.Channel.DeleteNodePX(nodePX, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Paged list query for node parts, with the same pass-through paging.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodePart NODPARTS(string criteria, string orderBy, int skip, int take)
        {
            return base.Channel.NODPARTS(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodePart FindNodePartByPK(System.Guid pk)
        {
            return base.Channel.FindNodePartByPK(pk);
        }
        
        /// <summary>
        /// The lookup takes node, type, key, but NewNodePart3 takes key, type, node. Since key and
        /// type are both strings, swapping them compiles without error and sends the wrong values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodePart FindNodePartByNodeAndTypeAndKey(System.Guid node, string type, string key)
        {
            return base.Channel.FindNodePartByNodeAndTypeAndKey(node, type, key);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodePart NewNodePart1(string key, string type)
        {
            return base.Channel.NewNodePart1(key, type);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodePart NewNodePart2(NODPART _object)
        {
            return base.Channel.NewNodePart2(_object);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NodePart NewNodePart3(string key, string type, System.Guid node, bool seekFirst)
        {
            return base.Channel.NewNodePart3(key, type, node, seekFirst);
        }
        
        /// <summary>
        /// Insert for node parts; the ObjectState reports the result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertNodePart(NodePart nodePart)
        {
            return base.Channel.InsertNodePart(nodePart);
        }
        
        /// <summary>
        /// Update for LsConnection follows the same pass-through rules as the other Update calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateLsConnection(LsConnection lsConnection)
        {
            return base.Channel.UpdateLsConnection(lsConnection);
        }
        
        /// <summary>
        /// Delete for LsConnection uses the same undo point, user, workstation and options shape as
        /// every other Delete in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteLsConnection(LsConnection lsConnection, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return base.Channel.DeleteLsConnection(lsConnection, undoPoint, user, workstation, options);
        }
    }
}
