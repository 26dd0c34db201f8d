/*
 * Forwards calls for project history, project participants, technical assets and their participant
 * links, geo objects and their object links, legs and documents to a WCF service, through the
 * typed channel that ClientBase<IUserService> supplies. Each method passes its arguments unchanged
 * to the operation of the same name on base.Channel and returns the reply, and none of these
 * methods keeps state of its own. Most entities share one pattern: a paged query taking criteria,
 * orderBy, skip and take, then lookups by primary key or by other key values, then New* calls,
 * then Insert, Update and Delete, which return an ObjectState. A New* result has the type that the
 * matching Insert* accepts, so it can be passed straight on. Faults and communication errors from
 * the channel are not caught here and reach the caller.
 */
namespace TORLATIX.ValvaRia.Database.UserService {
    using System;
    
    
    public partial class UserServiceClient : System.ServiceModel.ClientBase<TORLATIX.ValvaRia.Database.UserService.IUserService>, TORLATIX.ValvaRia.Database.UserService.IUserService {
        /// <summary>
        /// NoInlining stops the JIT from folding this wrapper into its caller, so each service call
        /// keeps its own stack frame; every method in this class carries the same attribute. All
        /// six arguments go to NewProjectHistory3 as they are. enteringDate may be null because it
        /// is a Nullable&lt;DateTime&gt;, and seekFirst is not read here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ProjectHistory NewProjectHistory3(System.Guid project, string shortText, string type, string status, System.Nullable<System.DateTime> enteringDate, bool seekFirst) {
            // base.Channel gives the IUserService proxy that ClientBase holds, and ClientBase
            // opens the connection on first use if it is not open yet. On a faulted or closed
            // client this line throws instead of returning.
            return base.Channel.NewProjectHistory3(project, shortText, type, status, enteringDate, seekFirst);
        }
        /// <summary>
        /// The whole ProjectHistory is serialized and sent. The ObjectState that comes back is the
        /// service's answer, and nothing on the local object is changed from it here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertProjectHistory(TORLATIX.ValvaRia.Business.ProjectHistory projectHistory) {
            return base.Channel.InsertProjectHistory(projectHistory);
        }
        /// <summary>
        /// Follows the same path as the insert. The object is serialized at the moment of the call,
        /// so changes made to it afterwards do not reach the service unless Update is called again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateProjectHistory(TORLATIX.ValvaRia.Business.ProjectHistory projectHistory) {
            return base.Channel.UpdateProjectHistory(projectHistory);
        }
        /// <summary>
        /// Delete sends the entity along with undoPoint, user, workstation and options. All five go
        /// out unchanged, and the int options value is not range-checked here. Every Delete method
        /// below takes this same five-argument shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteProjectHistory(TORLATIX.ValvaRia.Business.ProjectHistory projectHistory, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteProjectHistory(projectHistory, undoPoint, user, workstation, options);
        }
        /// <summary>
        /// Paged query: criteria and orderBy travel as plain strings, and skip and take as ints,
        /// with no checks for negatives or empty text on this side. The declared reply is a single
        /// ProjectPX, which is handed back exactly as received.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ProjectPX PROJECTPXS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.PROJECTPXS(criteria, orderBy, skip, take);
        }
        /// <summary>
        /// Primary-key lookup. Guid.Empty is sent like any other value, so what an unknown or empty
        /// key yields depends on the service.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ProjectPX FindProjectPXByPK(System.Guid pk) {
            return base.Channel.FindProjectPXByPK(pk);
        }
        /// <summary>
        /// The arguments are positional, and project and participant are both Guid. Swapping them
        /// would still compile but would ask for a different link, so the order must stay project,
        /// participant, asType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ProjectPX FindProjectPXByProjectAndParticipant(System.Guid project, System.Guid participant, string asType) {
            return base.Channel.FindProjectPXByProjectAndParticipant(project, participant, asType);
        }
        /// <summary>
        /// Takes the same three identifying values as FindProjectPXByProjectAndParticipant, plus
        /// seekFirst, which is forwarded without being read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ProjectPX NewProjectPX1(System.Guid project, System.Guid participant, string asType, bool seekFirst) {
            return base.Channel.NewProjectPX1(project, participant, asType, seekFirst);
        }
        /// <summary>
        /// Takes a PROJECTPX entity instead of separate keys. The row is serialized, so the service
        /// works on a copy, and any changes it makes are not seen on the caller's _object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ProjectPX NewProjectPX2(TORLATIX.ValvaRia.Data.EF.PROJECTPX _object) {
            return base.Channel.NewProjectPX2(_object);
        }
        /// <summary>
        /// Insert for ProjectPX; the reply ObjectState is returned untouched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertProjectPX(TORLATIX.ValvaRia.Business.ProjectPX projectPX) {
            return base.Channel.InsertProjectPX(projectPX);
        }
        /// <summary>
        /// Update for ProjectPX; the object is sent as it stands at call time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateProjectPX(TORLATIX.ValvaRia.Business.ProjectPX projectPX) {
            return base.Channel.UpdateProjectPX(projectPX);
        }
        /// <summary>
        /// Delete for ProjectPX with the shared undoPoint, user, workstation and options arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteProjectPX(TORLATIX.ValvaRia.Business.ProjectPX projectPX, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteProjectPX(projectPX, undoPoint, user, workstation, options);
        }
        /// <summary>
        /// Paged TechAsset query using the same four query arguments as the other list calls; the
        /// single TechAsset reply is returned as received.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TechAsset TECHASSTS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.TECHASSTS(criteria, orderBy, skip, take);
        }
        /// <summary>
        /// Uses the same four arguments as TECHASSTS but declares an array of NavigatorObjects as
        /// its reply.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NavigatorObjects[] TECHASSTNavigatorShortList(string criteria, string orderBy, int skip, int take) {
            return base.Channel.TECHASSTNavigatorShortList(criteria, orderBy, skip, take);
        }
        /// <summary>
        /// Same arguments again, this time returning an array of TreeViewObjects. The three list
        /// calls are independent requests and share no paging state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TreeViewObjects[] TECHASSTTreeViewShortList(string criteria, string orderBy, int skip, int take) {
            return base.Channel.TECHASSTTreeViewShortList(criteria, orderBy, skip, take);
        }
        /// <summary>
        /// TechAsset by primary key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TechAsset FindTechAssetByPK(System.Guid pk) {
            return base.Channel.FindTechAssetByPK(pk);
        }
        /// <summary>
        /// TechAsset lookup by a string key. Null or empty strings are not filtered here, so the
        /// service decides what they mean.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TechAsset FindTechAssetByKey(string key) {
            return base.Channel.FindTechAssetByKey(key);
        }
        /// <summary>
        /// The key and type strings and the seekFirst flag pass through unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TechAsset NewTechAsset1(string key, string type, bool seekFirst) {
            return base.Channel.NewTechAsset1(key, type, seekFirst);
        }
        /// <summary>
        /// Entity-based variant taking a TECHASST row. Like NewProjectPX2, it sends a serialized
        /// copy of that row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TechAsset NewTechAsset2(TORLATIX.ValvaRia.Data.EF.TECHASST _object) {
            return base.Channel.NewTechAsset2(_object);
        }
        /// <summary>
        /// Insert for TechAsset, returning the service's ObjectState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertTechAsset(TORLATIX.ValvaRia.Business.TechAsset techAsset) {
            return base.Channel.InsertTechAsset(techAsset);
        }
        /// <summary>
        /// Update for TechAsset, sending the object as it stands at call time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateTechAsset(TORLATIX.ValvaRia.Business.TechAsset techAsset) {
            return base.Channel.UpdateTechAsset(techAsset);
        }
        /// <summary>
        /// Delete for TechAsset with the shared five-argument shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteTechAsset(TORLATIX.ValvaRia.Business.TechAsset techAsset, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteTechAsset(techAsset, undoPoint, user, workstation, options);
        }
        /// <summary>
        /// Paged query for TechAssetPX, returning a single TechAssetPX.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TechAssetPX TAPXS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.TAPXS(criteria, orderBy, skip, take);
        }
        /// <summary>
        /// TechAssetPX by primary key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TechAssetPX FindTechAssetPXByPK(System.Guid pk) {
            return base.Channel.FindTechAssetPXByPK(pk);
        }
        /// <summary>
        /// techAsset and participant are both Guid, so their order matters in the same way as in
        /// FindProjectPXByProjectAndParticipant; asType completes the lookup.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TechAssetPX FindTechAssetPXByTechAssetAndParticipant(System.Guid techAsset, System.Guid participant, string asType) {
            return base.Channel.FindTechAssetPXByTechAssetAndParticipant(techAsset, participant, asType);
        }
        /// <summary>
        /// Takes the same three values as the lookup above, plus seekFirst.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TechAssetPX NewTechAssetPX1(System.Guid techAsset, System.Guid participant, string asType, bool seekFirst) {
            return base.Channel.NewTechAssetPX1(techAsset, participant, asType, seekFirst);
        }
        /// <summary>
        /// Variant taking a TAPX entity, sent as a serialized copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TechAssetPX NewTechAssetPX2(TORLATIX.ValvaRia.Data.EF.TAPX _object) {
            return base.Channel.NewTechAssetPX2(_object);
        }
        /// <summary>
        /// Insert for TechAssetPX.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertTechAssetPX(TORLATIX.ValvaRia.Business.TechAssetPX techAssetPX) {
            return base.Channel.InsertTechAssetPX(techAssetPX);
        }
        /// <summary>
        /// Update for TechAssetPX.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateTechAssetPX(TORLATIX.ValvaRia.Business.TechAssetPX techAssetPX) {
            return base.Channel.UpdateTechAssetPX(techAssetPX);
        }
        /// <summary>
        /// Delete for TechAssetPX with undoPoint, user, workstation and options.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteTechAssetPX(TORLATIX.ValvaRia.Business.TechAssetPX techAssetPX, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteTechAssetPX(techAssetPX, undoPoint, user, workstation, options);
        }
        /// <summary>
        /// Paged GeoObject query. Unlike TechAsset, Leg and Docu, GeoObject has no navigator or
        /// tree-view list call here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.GeoObject GEOOBJS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.GEOOBJS(criteria, orderBy, skip, take);
        }
        /// <summary>
        /// GeoObject by primary key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.GeoObject FindGeoObjectByPK(System.Guid pk) {
            return base.Channel.FindGeoObjectByPK(pk);
        }
        /// <summary>
        /// Forwards key and type together. Any handling of a null or empty type happens on the
        /// service side, not here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.GeoObject FindGeoObjectByKeyAndOrType(string key, string type) {
            return base.Channel.FindGeoObjectByKeyAndOrType(key, type);
        }
        /// <summary>
        /// Adds the tableDir and record Guids in front of key and type. tableDir and record are
        /// both Guid, so swapping them would compile silently.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.GeoObject FindGeoObjectByTableDirAndRecordAndKeyAndOrType(System.Guid tableDir, System.Guid record, string key, string type) {
            return base.Channel.FindGeoObjectByTableDirAndRecordAndKeyAndOrType(tableDir, record, key, type);
        }
        /// <summary>
        /// Uses the same key, type and seekFirst shape as NewTechAsset1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.GeoObject NewGeoObject1(string key, string type, bool seekFirst) {
            return base.Channel.NewGeoObject1(key, type, seekFirst);
        }
        /// <summary>
        /// Variant taking a GEOOBJ entity, sent as a serialized copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.GeoObject NewGeoObject2(TORLATIX.ValvaRia.Data.EF.GEOOBJ _object) {
            return base.Channel.NewGeoObject2(_object);
        }
        /// <summary>
        /// Five-argument variant that carries tableDir and record as well, matching the argument
        /// order of FindGeoObjectByTableDirAndRecordAndKeyAndOrType, with seekFirst added at the
        /// end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.GeoObject NewGeoObject3(System.Guid tableDir, System.Guid record, string key, string type, bool seekFirst) {
            return base.Channel.NewGeoObject3(tableDir, record, key, type, seekFirst);
        }
        /// <summary>
        /// Insert for GeoObject.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertGeoObject(TORLATIX.ValvaRia.Business.GeoObject geoObject) {
            return base.Channel.InsertGeoObject(geoObject);
        }
        /// <summary>
        /// Update for GeoObject.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateGeoObject(TORLATIX.ValvaRia.Business.GeoObject geoObject) {
            return base.Channel.UpdateGeoObject(geoObject);
        }
        /// <summary>
        /// Delete for GeoObject with the shared five-argument shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteGeoObject(TORLATIX.ValvaRia.Business.GeoObject geoObject, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteGeoObject(geoObject, undoPoint, user, workstation, options);
        }
        /// <summary>
        /// Paged GeoObjX query, returning a single GeoObjX.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.GeoObjX GEOOBJXS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.GEOOBJXS(criteria, orderBy, skip, take);
        }
        /// <summary>
        /// GeoObjX by primary key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.GeoObjX FindGeoObjXByPK(System.Guid pk) {
            return base.Channel.FindGeoObjXByPK(pk);
        }
        /// <summary>
        /// All three arguments are Guid, so the required order is tableDir, record, geoObject;
        /// mixing them up would compile but query a different link.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.GeoObjX FindGeoObjXByObjectAndGeoObject(System.Guid tableDir, System.Guid record, System.Guid geoObject) {
            return base.Channel.FindGeoObjXByObjectAndGeoObject(tableDir, record, geoObject);
        }
        /// <summary>
        /// Takes the same three Guids in the same order as the lookup above, plus seekFirst.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.GeoObjX NewGeoObjX1(System.Guid tableDir, System.Guid record, System.Guid geoObject, bool seekFirst) {
            return base.Channel.NewGeoObjX1(tableDir, record, geoObject, seekFirst);
        }
        /// <summary>
        /// Variant taking a GEOOBJX entity, sent as a serialized copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.GeoObjX NewGeoObjX2(TORLATIX.ValvaRia.Data.EF.GEOOBJX _object) {
            return base.Channel.NewGeoObjX2(_object);
        }
        /// <summary>
        /// Insert for GeoObjX.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertGeoObjX(TORLATIX.ValvaRia.Business.GeoObjX geoObjX) {
            return base.Channel.InsertGeoObjX(geoObjX);
        }
        /// <summary>
        /// Update for GeoObjX.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateGeoObjX(TORLATIX.ValvaRia.Business.GeoObjX geoObjX) {
            return base.Channel.UpdateGeoObjX(geoObjX);
        }
        /// <summary>
        /// Delete for GeoObjX with undoPoint, user, workstation and options.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteGeoObjX(TORLATIX.ValvaRia.Business.GeoObjX geoObjX, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteGeoObjX(geoObjX, undoPoint, user, workstation, options);
        }
        /// <summary>
        /// Paged Leg query, returning a single Leg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Leg LEGS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.LEGS(criteria, orderBy, skip, take);
        }
        /// <summary>
        /// Navigator list for Leg, taking the same four query arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NavigatorObjects[] LEGNavigatorShortList(string criteria, string orderBy, int skip, int take) {
            return base.Channel.LEGNavigatorShortList(criteria, orderBy, skip, take);
        }
        /// <summary>
        /// Tree-view list for Leg, taking the same four query arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TreeViewObjects[] LEGTreeViewShortList(string criteria, string orderBy, int skip, int take) {
            return base.Channel.LEGTreeViewShortList(criteria, orderBy, skip, take);
        }
        /// <summary>
        /// Leg by primary key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Leg FindLegByPK(System.Guid pk) {
            return base.Channel.FindLegByPK(pk);
        }
        /// <summary>
        /// Leg by string key, with no local check on the key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Leg FindLegByKey(string key) {
            return base.Channel.FindLegByKey(key);
        }
        /// <summary>
        /// Unlike NewTechAsset1 and NewGeoObject1, this takes only a key and seekFirst, with no
        /// type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Leg NewLeg1(string key, bool seekFirst) {
            return base.Channel.NewLeg1(key, seekFirst);
        }
        /// <summary>
        /// Variant taking a LEG entity, sent as a serialized copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Leg NewLeg2(TORLATIX.ValvaRia.Data.EF.LEG _object) {
            return base.Channel.NewLeg2(_object);
        }
        /// <summary>
        /// Insert for Leg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertLeg(TORLATIX.ValvaRia.Business.Leg leg) {
            return base.Channel.InsertLeg(leg);
        }
        /// <summary>
        /// Update for Leg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateLeg(TORLATIX.ValvaRia.Business.Leg leg) {
            return base.Channel.UpdateLeg(leg);
        }
        /// <summary>
        /// Delete for Leg with the shared five-argument shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteLeg(TORLATIX.ValvaRia.Business.Leg leg, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteLeg(leg, undoPoint, user, workstation, options);
        }
        /// <summary>
        /// Paged Docu query, returning a single Docu. Docu has only query and lookup calls here,
        /// with no New, Insert, Update or Delete.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Docu DOCUS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.DOCUS(criteria, orderBy, skip, take);
        }
        /// <summary>
        /// Navigator list for Docu.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NavigatorObjects[] DOCUNavigatorShortList(string criteria, string orderBy, int skip, int take) {
            return base.Channel.DOCUNavigatorShortList(criteria, orderBy, skip, take);
        }
        /// <summary>
        /// Tree-view list for Docu.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TreeViewObjects[] DOCUTreeViewShortList(string criteria, string orderBy, int skip, int take) {
            return base.Channel.DOCUTreeViewShortList(criteria, orderBy, skip, take);
        }
        /// <summary>
        /// Docu by primary key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Docu FindDocuByPK(System.Guid pk) {
            return base.Channel.FindDocuByPK(pk);
        }
        /// <summary>
        /// Both arguments are strings, so fileName must come before filePath. Reversing them would
        /// compile but look up a different document.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Docu FindDocuByNameAndPath(string fileName, string filePath) {
            return base.Channel.FindDocuByNameAndPath(fileName, filePath);
        }
    }
}
