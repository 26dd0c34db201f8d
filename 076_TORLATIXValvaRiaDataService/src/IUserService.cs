/*
 * Declares the session-bound WCF contract through which a client reads and writes the entities of
 * the data model, as request-reply operations over one channel. A few operations act on the
 * session as a whole: version, message, lock, commit, rollback, count and sort order. The rest
 * come in groups, one per entity, of a repeated shape: a paged query taking criteria, order, skip
 * and take, a primary-key lookup and, in most groups, lookups by other values, numbered creating
 * variants, insert and update returning an ObjectState (except in the user trash group), and a
 * delete carrying an undo point, user, workstation and options. Some groups add navigator and
 * tree-view short lists that come back as arrays, and the user trash group pairs its delete with
 * an undo operation.
 */
using System;
using System.ServiceModel;
using System.Data.SqlClient;
using System.Data.Odbc;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Business;
using System.Data.SqlTypes;
using System.Data.OleDb;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.Extensions;
using TORLATIX.ValvaRia.Data.Enumerator;




namespace TORLATIX.ValvaRia.DataService
{
/// <summary>
/// SessionMode.Required makes WCF refuse, when the host opens, any endpoint whose binding cannot
/// carry a session, such as BasicHttpBinding, so all calls a client makes on one channel share a
/// session. If that channel faults, the session ends with it and the client needs a new channel
/// before calling again.
/// </summary>
[ServiceContract(SessionMode = SessionMode.Required)]
public interface IUserService
{
/// <summary>
/// Any call made first on a channel, this one included, runs inside the session that the channel
/// opens.
/// </summary>
[OperationContract]
string ServiceVersion();
/// <summary>
/// Returns void but is not marked IsOneWay, so it is still request-reply: the client waits for the
/// service to finish and receives any fault the operation raises.
/// </summary>
[OperationContract]
void Message(string message);
/// <summary>
/// Takes a non-nullable Guid that the caller supplies, and answers with an ObjectState, the same
/// type that the insert, update and delete operations return.
/// </summary>
[OperationContract]
ObjectState Lock(Guid lockGuid);
/// <summary>
/// Here the lock Guid is Guid?, so a caller can commit while sending null for it; options is a
/// plain int and tracePoint a free string, and the contract constrains neither.
/// </summary>
[OperationContract]
ObjectState Commit(int options, string tracePoint, Guid? lockGuid);
/// <summary>
/// Has exactly the same parameter list as Commit, so code that builds the options, tracePoint and
/// lock Guid can route those values to either operation.
/// </summary>
[OperationContract]
ObjectState Rollback(int options, string tracePoint, Guid? lockGuid);
/// <summary>
/// Names the entity type by a string rather than by a typed argument, so a misspelled type name
/// compiles on the client and only shows up when the service handles the call.
/// </summary>
[OperationContract]
ObjectState Count(string typeName, string criteria);
/// <summary>
/// Takes only the type name, with no criteria, so its parameters give no way to narrow the value to
/// a subset of rows.
/// </summary>
[OperationContract]
ObjectState MaxSortOrder(string typeName);
/// <summary>
/// The paged-query shape that opens every group starts here: criteria and orderBy travel as free
/// strings and skip and take as ints with no range in the contract, so zero or negative values
/// reach the service unchanged. The return type is a single Project instance, not an array.
/// </summary>
[OperationContract]
Project PROJECTS(string criteria, string orderBy, int skip, int take);
/// <summary>
/// Takes no arguments at all, so the result can depend only on what the service holds, including
/// anything kept for this session.
/// </summary>
[OperationContract]
Project FirstProject();
/// <summary>
/// The key is a non-nullable Guid, so the caller always sends a value; the type has no way to
/// express an absent key.
/// </summary>
[OperationContract]
Project FindProjectByPK(Guid pk);
/// <summary>
/// Looks up by a string key rather than a Guid; unlike the pk above, the string may be sent as null
/// through the contract.
/// </summary>
[OperationContract]
Project FindProjectByKey(string key);
/// <summary>
/// Numbered suffixes stand in for overloads: WCF rejects two operations with one name in a contract
/// unless each OperationContract sets a distinct Name, so the creating variants must differ by
/// name. This one takes key, type and the seekFirst flag.
/// </summary>
[OperationContract]
Project NewProject1(string key, string type, bool seekFirst);
/// <summary>
/// Takes an EF entity instead of separate values, so the PROJECT type itself crosses the wire and
/// must be serializable by the DataContractSerializer, along with every member the serializer
/// reaches on it.
/// </summary>
[OperationContract]
Project NewProject2(PROJECT _object);
/// <summary>
/// Insert answers with an ObjectState rather than the entity; the Project parameter is an
/// in-parameter, so values the service sets on its copy during the call do not flow back into the
/// caller's object.
/// </summary>
[OperationContract]
ObjectState InsertProject(Project project);
/// <summary>
/// As with insert, only the returned ObjectState travels back; the caller keeps working on its own
/// copy of the Project.
/// </summary>
[OperationContract]
ObjectState UpdateProject(Project project);
/// <summary>
/// The delete shape repeated in every group: the entity, a DateTime undo point, user and
/// workstation strings, and an int options value. The undo point crosses the wire with its
/// DateTimeKind; a Local value is written with the sender's offset and read back as the receiver's
/// local time, so the instant holds while the wall-clock value may change.
/// </summary>
[OperationContract]
ObjectState DeleteProject(Project project, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Opens the project history group, which has no key lookup; its lookups go by type and entering
/// date instead.
/// </summary>
[OperationContract]
ProjectHistory PROJHISTS(string criteria, string orderBy, int skip, int take);
[OperationContract]
ProjectHistory FindProjectHistoryByPK(Guid pk);
/// <summary>
/// enteringDate is DateTime?, so the lookup can be sent with a type and no date.
/// </summary>
[OperationContract]
ProjectHistory FindProjectHistoryByTypeAndDate(string type, DateTime? enteringDate);
/// <summary>
/// Takes the owning project's Guid in addition to the type and date that
/// FindProjectHistoryByTypeAndDate takes.
/// </summary>
[OperationContract]
ProjectHistory FindProjectHistoryByProjectAndTypeAndDate(Guid project, string type, DateTime? enteringDate);
/// <summary>
/// This creating variant takes no seekFirst flag and no project Guid, so a caller wanting either
/// must use NewProjectHistory3.
/// </summary>
[OperationContract]
ProjectHistory NewProjectHistory1(string shortText, string type, string status, DateTime? enteringDate);
[OperationContract]
ProjectHistory NewProjectHistory2(PROJHIST _object);
/// <summary>
/// The only project-history creating variant that takes both the project Guid and seekFirst.
/// </summary>
[OperationContract]
ProjectHistory NewProjectHistory3(Guid project, string shortText, string type, string status, DateTime? enteringDate, bool seekFirst);
[OperationContract]
ObjectState InsertProjectHistory(ProjectHistory projectHistory);
[OperationContract]
ObjectState UpdateProjectHistory(ProjectHistory projectHistory);
[OperationContract]
ObjectState DeleteProjectHistory(ProjectHistory projectHistory, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Project PX group; its lookup and creating variant pair a project Guid with a participant Guid
/// and an asType string.
/// </summary>
[OperationContract]
ProjectPX PROJECTPXS(string criteria, string orderBy, int skip, int take);
[OperationContract]
ProjectPX FindProjectPXByPK(Guid pk);
/// <summary>
/// Three values together: project, participant and asType; the two Guids are non-nullable, while
/// the string may be null.
/// </summary>
[OperationContract]
ProjectPX FindProjectPXByProjectAndParticipant(Guid project, Guid participant, string asType);
[OperationContract]
ProjectPX NewProjectPX1(Guid project, Guid participant, string asType, bool seekFirst);
[OperationContract]
ProjectPX NewProjectPX2(PROJECTPX _object);
[OperationContract]
ObjectState InsertProjectPX(ProjectPX projectPX);
[OperationContract]
ObjectState UpdateProjectPX(ProjectPX projectPX);
[OperationContract]
ObjectState DeleteProjectPX(ProjectPX projectPX, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// The tech asset group adds two short-list operations to the repeated shape.
/// </summary>
[OperationContract]
TechAsset TECHASSTS(string criteria, string orderBy, int skip, int take);
/// <summary>
/// Returns an array of NavigatorObjects rather than a single entity, with the same four paging
/// parameters as TECHASSTS. The whole array is serialized into one reply, so a large take can
/// exceed the binding's MaxReceivedMessageSize, 65,536 bytes by default, and fail on the receiving
/// side.
/// </summary>
[OperationContract]
NavigatorObjects[] TECHASSTNavigatorShortList(string criteria, string orderBy, int skip, int take);
/// <summary>
/// Same paging parameters, but the items come back as TreeViewObjects; navigator and tree-view
/// lists are separate operations, so a client needing both makes two round trips.
/// </summary>
[OperationContract]
TreeViewObjects[] TECHASSTTreeViewShortList(string criteria, string orderBy, int skip, int take);
[OperationContract]
TechAsset FindTechAssetByPK(Guid pk);
[OperationContract]
TechAsset FindTechAssetByKey(string key);
[OperationContract]
TechAsset NewTechAsset1(string key, string type, bool seekFirst);
[OperationContract]
TechAsset NewTechAsset2(TECHASST _object);
[OperationContract]
ObjectState InsertTechAsset(TechAsset techAsset);
[OperationContract]
ObjectState UpdateTechAsset(TechAsset techAsset);
[OperationContract]
ObjectState DeleteTechAsset(TechAsset techAsset, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// TAPX group: a tech asset Guid, a participant Guid and asType, the same three-part shape as the
/// project PX group.
/// </summary>
[OperationContract]
TechAssetPX TAPXS(string criteria, string orderBy, int skip, int take);
[OperationContract]
TechAssetPX FindTechAssetPXByPK(Guid pk);
[OperationContract]
TechAssetPX FindTechAssetPXByTechAssetAndParticipant(Guid techAsset, Guid participant, string asType);
[OperationContract]
TechAssetPX NewTechAssetPX1(Guid techAsset, Guid participant, string asType, bool seekFirst);
[OperationContract]
TechAssetPX NewTechAssetPX2(TAPX _object);
[OperationContract]
ObjectState InsertTechAssetPX(TechAssetPX techAssetPX);
[OperationContract]
ObjectState UpdateTechAssetPX(TechAssetPX techAssetPX);
[OperationContract]
ObjectState DeleteTechAssetPX(TechAssetPX techAssetPX, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Geo object group; its longer lookup and third creating variant place the object against a
/// tableDir and record pair of Guids.
/// </summary>
[OperationContract]
GeoObject GEOOBJS(string criteria, string orderBy, int skip, int take);
[OperationContract]
GeoObject FindGeoObjectByPK(Guid pk);
/// <summary>
/// Both key and type are strings, and either may be sent as null through the contract.
/// </summary>
[OperationContract]
GeoObject FindGeoObjectByKeyAndOrType(string key, string type);
/// <summary>
/// Adds the tableDir and record Guids in front of key and type; both Guids are required, while the
/// strings are not.
/// </summary>
[OperationContract]
GeoObject FindGeoObjectByTableDirAndRecordAndKeyAndOrType(Guid tableDir, Guid record, string key, string type);
[OperationContract]
GeoObject NewGeoObject1(string key, string type, bool seekFirst);
[OperationContract]
GeoObject NewGeoObject2(GEOOBJ _object);
/// <summary>
/// Takes the same tableDir and record pair as the lookup above, then key, type and seekFirst.
/// </summary>
[OperationContract]
GeoObject NewGeoObject3(Guid tableDir, Guid record, string key, string type, bool seekFirst);
[OperationContract]
ObjectState InsertGeoObject(GeoObject geoObject);
[OperationContract]
ObjectState UpdateGeoObject(GeoObject geoObject);
[OperationContract]
ObjectState DeleteGeoObject(GeoObject geoObject, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// GEOOBJX group: each entry links a tableDir and record pair to a geo object, all three given as
/// Guids.
/// </summary>
[OperationContract]
GeoObjX GEOOBJXS(string criteria, string orderBy, int skip, int take);
[OperationContract]
GeoObjX FindGeoObjXByPK(Guid pk);
/// <summary>
/// All three identifying values are non-nullable Guids, unlike the geo object lookups, which mix
/// Guids with nullable strings.
/// </summary>
[OperationContract]
GeoObjX FindGeoObjXByObjectAndGeoObject(Guid tableDir, Guid record, Guid geoObject);
[OperationContract]
GeoObjX NewGeoObjX1(Guid tableDir, Guid record, Guid geoObject, bool seekFirst);
[OperationContract]
GeoObjX NewGeoObjX2(TORLATIX.ValvaRia.Data.EF.GEOOBJX _object);
[OperationContract]
ObjectState InsertGeoObjX(GeoObjX geoObjX);
[OperationContract]
ObjectState UpdateGeoObjX(GeoObjX geoObjX);
[OperationContract]
ObjectState DeleteGeoObjX(GeoObjX geoObjX, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Leg group, with navigator and tree-view short lists.
/// </summary>
[OperationContract]
Leg LEGS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NavigatorObjects[] LEGNavigatorShortList(string criteria, string orderBy, int skip, int take);
[OperationContract]
TreeViewObjects[] LEGTreeViewShortList(string criteria, string orderBy, int skip, int take);
[OperationContract]
Leg FindLegByPK(Guid pk);
[OperationContract]
Leg FindLegByKey(string key);
/// <summary>
/// Takes only a key and seekFirst, with no type string, unlike the project, tech asset and job
/// variants.
/// </summary>
[OperationContract]
Leg NewLeg1(string key, bool seekFirst);
[OperationContract]
Leg NewLeg2(LEG _object);
[OperationContract]
ObjectState InsertLeg(Leg leg);
[OperationContract]
ObjectState UpdateLeg(Leg leg);
[OperationContract]
ObjectState DeleteLeg(Leg leg, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Document group; its lookup and creating variant go by file name and file path rather than by a
/// key.
/// </summary>
[OperationContract]
Docu DOCUS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NavigatorObjects[] DOCUNavigatorShortList(string criteria, string orderBy, int skip, int take);
[OperationContract]
TreeViewObjects[] DOCUTreeViewShortList(string criteria, string orderBy, int skip, int take);
[OperationContract]
Docu FindDocuByPK(Guid pk);
/// <summary>
/// Two strings, fileName and filePath; the contract passes them as given, so differences in case or
/// separators between callers reach the service unchanged.
/// </summary>
[OperationContract]
Docu FindDocuByNameAndPath(string fileName, string filePath);
[OperationContract]
Docu NewDocu1(string fileName, string filePath, string type, bool seekFirst);
[OperationContract]
Docu NewDocu2(DOCU _object);
[OperationContract]
ObjectState InsertDocu(Docu docu);
[OperationContract]
ObjectState UpdateDocu(Docu docu);
[OperationContract]
ObjectState DeleteDocu(Docu docu, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// DOCUX group: a document Guid together with a tableDir and record pair.
/// </summary>
[OperationContract]
DocuX DOCUXS(string criteria, string orderBy, int skip, int take);
[OperationContract]
DocuX FindDocuXByPK(Guid pk);
[OperationContract]
DocuX FindDocuXByObjectAndDocument(Guid tableDir, Guid record, Guid document);
[OperationContract]
DocuX NewDocuX1(Guid tableDir, Guid record, Guid document, bool seekFirst);
[OperationContract]
DocuX NewDocuX2(DOCUX _object);
[OperationContract]
ObjectState InsertDocuX(DocuX docuX);
[OperationContract]
ObjectState UpdateDocuX(DocuX docuX);
[OperationContract]
ObjectState DeleteDocuX(DocuX docuX, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Location group; its result type is _Location, with a leading underscore.
/// </summary>
[OperationContract]
_Location LOCATIONS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NavigatorObjects[] LOCATIONNavigatorShortList(string criteria, string orderBy, int skip, int take);
[OperationContract]
TreeViewObjects[] LOCATIONTreeViewShortList(string criteria, string orderBy, int skip, int take);
[OperationContract]
_Location FindLocationByPK(Guid pk);
/// <summary>
/// Five address strings, each of which may be null, in the order country, city, street, community,
/// district; NewLocation1 takes them in the same order followed by type and seekFirst.
/// </summary>
[OperationContract]
_Location FindLocationByLocation(string countryName, string cityName, string streetName, string community, string district);
/// <summary>
/// A second lookup by a single key string, separate from the five-part address lookup above.
/// </summary>
[OperationContract]
_Location FindLocationByKey(string key);
[OperationContract]
_Location NewLocation1(string countryName, string cityName, string streetName, string community, string district, string type, bool seekFirst);
[OperationContract]
_Location NewLocation2(LOCATION _object);
[OperationContract]
ObjectState InsertLocation(_Location location);
[OperationContract]
ObjectState UpdateLocation(_Location location);
[OperationContract]
ObjectState DeleteLocation(_Location location, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Polyline group; a lookup and the third creating variant also take a leg Guid.
/// </summary>
[OperationContract]
Polyline POLYLINES(string criteria, string orderBy, int skip, int take);
[OperationContract]
Polyline FindPolylineByPK(Guid pk);
[OperationContract]
Polyline FindPolylineByKeyAndOrType(string key, string type);
/// <summary>
/// Here leg is a non-nullable Guid, while NewPolyline3 takes Guid? leg, so a polyline can be
/// created without a leg although this lookup always names one.
/// </summary>
[OperationContract]
Polyline FindPolylineByLegAndKeyAndOrType(Guid leg, string key, string type);
[OperationContract]
Polyline NewPolyline1(string key, string type, bool seekFirst);
[OperationContract]
Polyline NewPolyline2(POLYLINE _object);
/// <summary>
/// Unlike NewGeoObject3 and NewLateralSection3, the extra Guid comes after key and type, and it is
/// nullable.
/// </summary>
[OperationContract]
Polyline NewPolyline3(string key, string type, Guid? leg, bool seekFirst);
[OperationContract]
ObjectState InsertPolyline(Polyline polyline);
[OperationContract]
ObjectState UpdatePolyline(Polyline polyline);
[OperationContract]
ObjectState DeletePolyline(Polyline polyline, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Point group; the result type is _Point.
/// </summary>
[OperationContract]
_Point POINTS(string criteria, string orderBy, int skip, int take);
[OperationContract]
_Point FindPointByPK(Guid pk);
/// <summary>
/// Coordinates are decimal?, so any of x, y or z can be sent as null; decimal holds values exactly,
/// so 0.1m plus 0.2m is exactly 0.3m, where a double would not be.
/// </summary>
[OperationContract]
_Point FindPointByPoint(decimal? x, decimal? y, decimal? z);
/// <summary>
/// Adds a polyline Guid and a geo object Guid in front of the three coordinates; both Guids are
/// required, the coordinates are not.
/// </summary>
[OperationContract]
_Point FindPointByPolylineAndGeoObjectAndPoint(Guid polyline, Guid geoObject, decimal? x, decimal? y, decimal? z);
/// <summary>
/// Takes the coordinates plus type and seekFirst, but no polyline or geo object Guid, so no
/// creating variant matches the Guid-scoped lookup above.
/// </summary>
[OperationContract]
_Point NewPoint1(decimal? x, decimal? y, decimal? z, string type, bool seekFirst);
[OperationContract]
_Point NewPoint2(POINT _object);
[OperationContract]
ObjectState InsertPoint(_Point _point);
[OperationContract]
ObjectState UpdatePoint(_Point _point);
[OperationContract]
ObjectState DeletePoint(_Point _point, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Job group, with both short lists.
/// </summary>
[OperationContract]
Job JOBS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NavigatorObjects[] JOBNavigatorShortList(string criteria, string orderBy, int skip, int take);
[OperationContract]
TreeViewObjects[] JOBTreeViewShortList(string criteria, string orderBy, int skip, int take);
[OperationContract]
Job FindJobByPK(Guid pk);
[OperationContract]
Job FindJobByKey(string key);
[OperationContract]
Job NewJob1(string key, string type, bool seekFirst);
[OperationContract]
Job NewJob2(JOB _object);
[OperationContract]
ObjectState InsertJob(Job job);
[OperationContract]
ObjectState UpdateJob(Job job);
[OperationContract]
ObjectState DeleteJob(Job job, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Job position group: besides insert, update and delete it offers only the paged query, the
/// primary-key lookup and the entity-based creating variant.
/// </summary>
[OperationContract]
JobPos JOBPOSS(string criteria, string orderBy, int skip, int take);
[OperationContract]
JobPos FindJobPosByPK(Guid pk);
/// <summary>
/// The only creating operation for JobPos, so a new position has to be built as a JOBPOS entity on
/// the client and sent whole.
/// </summary>
[OperationContract]
JobPos NewJobPos2(JOBPOS _object);
[OperationContract]
ObjectState InsertJobPos(JobPos jobPos);
[OperationContract]
ObjectState UpdateJobPos(JobPos jobPos);
[OperationContract]
ObjectState DeleteJobPos(JobPos jobPos, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// JOBPX group: a job Guid, a participant Guid and asType, like the project and tech asset PX
/// groups.
/// </summary>
[OperationContract]
JobPX JOBPXS(string criteria, string orderBy, int skip, int take);
[OperationContract]
JobPX FindJobPXByPK(Guid pk);
[OperationContract]
JobPX FindJobPXByJobAndParticipant(Guid job, Guid participant, string asType);
[OperationContract]
JobPX NewJobPX1(Guid job, Guid participant, string asType, bool seekFirst);
[OperationContract]
JobPX NewJobPX2(JOBPX _object);
[OperationContract]
ObjectState InsertJobPX(JobPX jobPX);
[OperationContract]
ObjectState UpdateJobPX(JobPX jobPX);
[OperationContract]
ObjectState DeleteJobPX(JobPX jobPX, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Lateral section group, with short lists and a project-scoped lookup and creating variant.
/// </summary>
[OperationContract]
LateralSection LSS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NavigatorObjects[] LSNavigatorShortList(string criteria, string orderBy, int skip, int take);
[OperationContract]
TreeViewObjects[] LSTreeViewShortList(string criteria, string orderBy, int skip, int take);
[OperationContract]
LateralSection FindLateralSectionByPK(Guid pk);
[OperationContract]
LateralSection FindLateralSectionByKey(string key);
/// <summary>
/// Takes the project Guid with the key; FindLateralSectionByKey takes the key alone, so the same
/// key string can be looked up with or without a project.
/// </summary>
[OperationContract]
LateralSection FindLateralSectionByProjectAndKey(Guid project, string key);
[OperationContract]
LateralSection NewLateralSection1(string key, string type, bool seekFirst);
[OperationContract]
LateralSection NewLateralSection2(LS _object);
/// <summary>
/// Project Guid first, then key, type and seekFirst.
/// </summary>
[OperationContract]
LateralSection NewLateralSection3(Guid project, string key, string type, bool seekFirst);
[OperationContract]
ObjectState InsertLateralSection(LateralSection lateralSection);
[OperationContract]
ObjectState UpdateLateralSection(LateralSection lateralSection);
[OperationContract]
ObjectState DeleteLateralSection(LateralSection lateralSection, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// LSC group; its value lookup takes type and key together.
/// </summary>
[OperationContract]
LsConnection LSCS(string criteria, string orderBy, int skip, int take);
[OperationContract]
LsConnection FindLsConnectionByPK(Guid pk);
/// <summary>
/// Type comes before key here, while NewLsConnection1 takes key before type, so a caller passing
/// arguments by position must swap them between the two.
/// </summary>
[OperationContract]
LsConnection FindLsConnectionByTypeAndKey(string type, string key);
[OperationContract]
LsConnection NewLsConnection1(string key, string type, bool seekFirst);
[OperationContract]
LsConnection NewLsConnection2(TORLATIX.ValvaRia.Data.EF.LSC _object);
[OperationContract]
ObjectState InsertLsConnection(LsConnection lsConnection);
[OperationContract]
ObjectState UpdateLsConnection(LsConnection lsConnection);
[OperationContract]
ObjectState DeleteLsConnection(LsConnection lsConnection, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// History group for lateral sections, shaped like the project history group with a lateral Guid in
/// place of the project Guid.
/// </summary>
[OperationContract]
LsHistory LSHISTS(string criteria, string orderBy, int skip, int take);
[OperationContract]
LsHistory FindLsHistoryByPK(Guid pk);
[OperationContract]
LsHistory FindLsHistoryByTypeAndDate(string type, DateTime? enteringDate);
[OperationContract]
LsHistory FindLsHistoryByLateralAndTypeAndDate(Guid lateral, string type, DateTime? enteringDate);
[OperationContract]
LsHistory NewLsHistory1(string shortText, string type, string status, DateTime? enteringDate);
[OperationContract]
LsHistory NewLsHistory2(LSHIST _object);
[OperationContract]
LsHistory NewLsHistory3(Guid lateral, string shortText, string type, string status, DateTime? enteringDate, bool seekFirst);
[OperationContract]
ObjectState InsertLsHistory(LsHistory lsHistory);
[OperationContract]
ObjectState UpdateLsHistory(LsHistory lsHistory);
[OperationContract]
ObjectState DeleteLsHistory(LsHistory lsHistory, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// LSPX group: entries are placed by a tableDir and record pair, unlike the project, tech asset and
/// job PX groups, which take a single owner Guid.
/// </summary>
[OperationContract]
LsPX LSPXS(string criteria, string orderBy, int skip, int take);
[OperationContract]
LsPX FindLsPXByPK(Guid pk);
/// <summary>
/// Four values: tableDir, record and participant Guids, then asType; all three Guids are required.
/// </summary>
[OperationContract]
LsPX FindLsPXByObjectAndParticipant(Guid tableDir, Guid record, Guid participant, string asType);
[OperationContract]
LsPX NewLsPX1(Guid tableDir, Guid record, Guid participant, string asType, bool seekFirst);
[OperationContract]
LsPX NewLsPX2(LSPX _object);
[OperationContract]
ObjectState InsertLsPX(LsPX lsPX);
[OperationContract]
ObjectState UpdateLsPX(LsPX lsPX);
[OperationContract]
ObjectState DeleteLsPX(LsPX lsPX, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Statistics group for lateral sections; its value lookup goes by type alone.
/// </summary>
[OperationContract]
LsStatistics LSSTATS(string criteria, string orderBy, int skip, int take);
[OperationContract]
LsStatistics FindLsStatisticsByPK(Guid pk);
[OperationContract]
LsStatistics FindLsStatisticsByType(string type);
/// <summary>
/// Takes only a type string, with no seekFirst and no inspection Guid.
/// </summary>
[OperationContract]
LsStatistics NewLsStatistics1(string type);
[OperationContract]
LsStatistics NewLsStatistics2(LSSTAT _object);
/// <summary>
/// Adds an inspection Guid and seekFirst, yet this group has no lookup by inspection and type,
/// unlike the section statistics group with FindSecStatisticsByInspectionAndType.
/// </summary>
[OperationContract]
LsStatistics NewLsStatistics3(Guid inspection, string type, bool seekFirst);
[OperationContract]
ObjectState InsertLsStatistics(LsStatistics lsStatistics);
[OperationContract]
ObjectState UpdateLsStatistics(LsStatistics lsStatistics);
[OperationContract]
ObjectState DeleteLsStatistics(LsStatistics lsStatistics, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Report group; reports are looked up by method, type and date.
/// </summary>
[OperationContract]
LsReport LSREPS(string criteria, string orderBy, int skip, int take);
[OperationContract]
LsReport FindLsReportByPK(Guid pk);
/// <summary>
/// method and type are strings and date is DateTime?, so every part of this lookup can be sent as
/// null through the contract.
/// </summary>
[OperationContract]
LsReport FindLsReportByMethodAndTypeAndDate(string method, string type, DateTime? date);
[OperationContract]
LsReport NewLsReport1(string method, string type, DateTime? date);
[OperationContract]
LsReport NewLsReport2(LSREP _object);
/// <summary>
/// Variants three to five share the method, type, date and seekFirst tail and differ only in the
/// leading Guid: section here, then techAsset, then job. All three lead with a plain Guid, so the
/// type system cannot catch a job Guid sent to the section variant; only the operation name tells
/// them apart.
/// </summary>
[OperationContract]
LsReport NewLsReport3(Guid section, string method, string type, DateTime? date, bool seekFirst);
/// <summary>
/// The tech asset Guid leads; the rest matches NewLsReport3.
/// </summary>
[OperationContract]
LsReport NewLsReport4(Guid techAsset, string method, string type, DateTime? date, bool seekFirst);
/// <summary>
/// The job Guid leads; the rest matches NewLsReport3.
/// </summary>
[OperationContract]
LsReport NewLsReport5(Guid job, string method, string type, DateTime? date, bool seekFirst);
[OperationContract]
ObjectState InsertLsReport(LsReport lsReport);
[OperationContract]
ObjectState UpdateLsReport(LsReport lsReport);
[OperationContract]
ObjectState DeleteLsReport(LsReport lsReport, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Inspection group for lateral sections, with both short lists.
/// </summary>
[OperationContract]
LsInspection LSINSPS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NavigatorObjects[] LSINSPNavigatorShortList(string criteria, string orderBy, int skip, int take);
[OperationContract]
TreeViewObjects[] LSINSPTreeViewShortList(string criteria, string orderBy, int skip, int take);
[OperationContract]
LsInspection FindLsInspectionByPK(Guid pk);
/// <summary>
/// Lateral Guid, key, type and date; only the Guid is required.
/// </summary>
[OperationContract]
LsInspection FindLsInspectionByLateralAndKeyAndTypeAndDate(Guid lateral, string key, string type, DateTime? date);
[OperationContract]
LsInspection FindLsInspectionByKeyAndTypeAndDate(string key, string type, DateTime? date);
/// <summary>
/// Key, type and date, with no lateral Guid and no seekFirst flag.
/// </summary>
[OperationContract]
LsInspection NewLsInspection1(string key, string type, DateTime? date);
[OperationContract]
LsInspection NewLsInspection2(LSINSP _object);
[OperationContract]
LsInspection NewLsInspection3(Guid lateralSection, string key, string type, DateTime? date, bool seekFirst);
[OperationContract]
ObjectState InsertLsInspection(LsInspection lsInspection);
[OperationContract]
ObjectState UpdateLsInspection(LsInspection lsInspection);
[OperationContract]
ObjectState DeleteLsInspection(LsInspection lsInspection, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Observation group for lateral sections; observations are looked up by distance and op code.
/// </summary>
[OperationContract]
LsObservation LSOBSS(string criteria, string orderBy, int skip, int take);
[OperationContract]
LsObservation FindLsObservationByPK(Guid pk);
/// <summary>
/// distance is decimal? and opCode a string, so either may be null; this group has no
/// inspection-scoped lookup, unlike the node and section observation groups.
/// </summary>
[OperationContract]
LsObservation FindLsObservationByDistanceAndOrOpCode(decimal? distance, string opCode);
[OperationContract]
LsObservation NewLsObservation1(decimal? distance, string opCode);
[OperationContract]
LsObservation NewLsObservation2(LSOBS _object);
[OperationContract]
LsObservation NewLsObservation3(Guid inspection, decimal? distance, string opCode, bool seekFirst);
[OperationContract]
ObjectState InsertLsObservation(LsObservation lsObservation);
[OperationContract]
ObjectState UpdateLsObservation(LsObservation lsObservation);
[OperationContract]
ObjectState DeleteLsObservation(LsObservation lsObservation, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// LSOBSMM group, looked up by file name.
/// </summary>
[OperationContract]
LsObsMM LSOBSMMS(string criteria, string orderBy, int skip, int take);
[OperationContract]
LsObsMM FindLsObsMMByPK(Guid pk);
/// <summary>
/// A file name alone; FindLsObsMMByObservationAndFileName takes the same name together with an
/// observation Guid.
/// </summary>
[OperationContract]
LsObsMM FindLsObsMMByFileName(string fileName);
[OperationContract]
LsObsMM FindLsObsMMByObservationAndFileName(Guid observation, string fileName);
[OperationContract]
LsObsMM NewLsObsMM1(string fileName, string type);
[OperationContract]
LsObsMM NewLsObsMM2(TORLATIX.ValvaRia.Data.EF.LSOBSMM _object);
[OperationContract]
LsObsMM NewLsObsMM3(Guid observation, string fileName, string type, bool seekFirst);
[OperationContract]
ObjectState InsertLsObsMM(LsObsMM lsObsMM);
[OperationContract]
ObjectState UpdateLsObsMM(LsObsMM lsObsMM);
[OperationContract]
ObjectState DeleteLsObsMM(LsObsMM lsObsMM, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// LSOBSSTAT group, looked up by type, alone or with an observation Guid.
/// </summary>
[OperationContract]
LsObsStat LSOBSSTATS(string criteria, string orderBy, int skip, int take);
[OperationContract]
LsObsStat FindLsObsStatByPK(Guid pk);
[OperationContract]
LsObsStat FindLsObsStatByType(string type);
[OperationContract]
LsObsStat FindLsObsStatByObservationAndType(Guid observation, string type);
[OperationContract]
LsObsStat NewLsObsStat1(string type);
[OperationContract]
LsObsStat NewLsObsStat2(LSOBSSTAT _object);
[OperationContract]
LsObsStat NewLsObsStat3(Guid observation, string type, bool seekFirst);
[OperationContract]
ObjectState InsertLsObsStat(LsObsStat lsObsStat);
[OperationContract]
ObjectState UpdateLsObsStat(LsObsStat lsObsStat);
[OperationContract]
ObjectState DeleteLsObsStat(LsObsStat lsObsStat, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// LSMES group; entries are looked up by name, type and date in combination.
/// </summary>
[OperationContract]
LsMes LSMESS(string criteria, string orderBy, int skip, int take);
[OperationContract]
LsMes FindLsMesByPK(Guid pk);
/// <summary>
/// All three values may be null on the wire: name and type as strings, date as DateTime?.
/// </summary>
[OperationContract]
LsMes FindLsMesByNameAndOrTypeAndOrDate(string name, string type, DateTime? date);
[OperationContract]
LsMes FindLsMesByInspectionAndNameAndOrTypeAndOrDate(Guid inspection, string name, string type, DateTime? date);
[OperationContract]
LsMes NewLsMes1(string name, string type, DateTime? date);
[OperationContract]
LsMes NewLsMes2(LSMES _object);
[OperationContract]
LsMes NewLsMes3(Guid inspection, string name, string type, DateTime? date, bool seekFirst);
[OperationContract]
ObjectState InsertLsMes(LsMes lsMes);
[OperationContract]
ObjectState UpdateLsMes(LsMes lsMes);
[OperationContract]
ObjectState DeleteLsMes(LsMes lsMes, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// LSMP group: entries of a measurement, looked up either by number and state or by coordinates.
/// </summary>
[OperationContract]
LsMesPoint LSMPS(string criteria, string orderBy, int skip, int take);
[OperationContract]
LsMesPoint FindLsMesPointByPK(Guid pk);
/// <summary>
/// number is a plain int while state is int?, so a number is always sent and the state may be null.
/// </summary>
[OperationContract]
LsMesPoint FindLsMesPointByMeasurementAndNumberAndOrState(Guid measurement, int number, int? state);
/// <summary>
/// Takes the measurement Guid and three decimal? coordinates; it shares only the measurement
/// parameter with the number-based lookup.
/// </summary>
[OperationContract]
LsMesPoint FindLsMesPointByMeasurementAndPoint(Guid measurement, decimal? x, decimal? y, decimal? z);
/// <summary>
/// Number and state only, without the measurement Guid that NewLsMesPoint4 takes.
/// </summary>
[OperationContract]
LsMesPoint NewLsMesPoint1(int number, int? state);
[OperationContract]
LsMesPoint NewLsMesPoint2(TORLATIX.ValvaRia.Data.EF.LSMP _object);
/// <summary>
/// The only operation in this contract with default parameter values. The defaults belong to C#
/// call sites compiled against this interface, such as a ChannelFactory client; they are not part
/// of the service metadata, so a proxy generated from it sees four required parameters. Called as
/// NewLsMesPoint3(x: 1.5m), the other three go out as null. NewNodeMesPoint3 and NewSecMesPoint3
/// have no defaults.
/// </summary>
[OperationContract]
LsMesPoint NewLsMesPoint3(decimal? x = default(decimal?), decimal? y = default(decimal?), decimal? z = default(decimal?), int? state = default(int?));
/// <summary>
/// Number, state, measurement Guid and seekFirst, in that order; the measurement comes after the
/// number here, while the lookups take it first.
/// </summary>
[OperationContract]
LsMesPoint NewLsMesPoint4(int number, int? state, Guid measurement, bool seekFirst);
[OperationContract]
ObjectState InsertLsMesPoint(LsMesPoint lsMesPoint);
[OperationContract]
ObjectState UpdateLsMesPoint(LsMesPoint lsMesPoint);
[OperationContract]
ObjectState DeleteLsMesPoint(LsMesPoint lsMesPoint, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// LSUDC group, looked up by a description string.
/// </summary>
[OperationContract]
LsUdc LSUDCS(string criteria, string orderBy, int skip, int take);
[OperationContract]
LsUdc FindLsUdcByPK(Guid pk);
[OperationContract]
LsUdc FindLsUdcByDescription(string description);
[OperationContract]
LsUdc NewLsUdc1(string description, bool seekFirst);
[OperationContract]
LsUdc NewLsUdc2(LSUDC _object);
[OperationContract]
ObjectState InsertLsUdc(LsUdc lsUdc);
[OperationContract]
ObjectState UpdateLsUdc(LsUdc lsUdc);
[OperationContract]
ObjectState DeleteLsUdc(LsUdc lsUdc, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// LSUDF group; fields are looked up by caption, alone, with a udc, or with a tdir and udc.
/// </summary>
[OperationContract]
LsUdf LSUDFS(string criteria, string orderBy, int skip, int take);
[OperationContract]
LsUdf FindLsUdfByPK(Guid pk);
[OperationContract]
LsUdf FindLsUdfByCaption(string caption);
/// <summary>
/// udc is Guid?, so the caption lookup can be sent with or without a udc.
/// </summary>
[OperationContract]
LsUdf FindLsUdfByUserDefinedClassAndCaption(Guid? udc, string caption);
/// <summary>
/// tdir is a required Guid here while udc stays nullable; NewLsUdf4 makes both nullable, so a field
/// can be created with no tdir but not looked up through this operation without one.
/// </summary>
[OperationContract]
LsUdf FindLsUdfByTableDirAndUserDefinedClassAndCaption(Guid tdir, Guid? udc, string caption);
[OperationContract]
LsUdf NewLsUdf1(string caption, string dataType);
[OperationContract]
LsUdf NewLsUdf2(LSUDF _object);
/// <summary>
/// udc, caption, dataType and seekFirst; dataType is a free string in the contract.
/// </summary>
[OperationContract]
LsUdf NewLsUdf3(Guid? udc, string caption, string dataType, bool seekFirst);
[OperationContract]
LsUdf NewLsUdf4(Guid? tdir, Guid? udc, string caption, string dataType, bool seekFirst);
[OperationContract]
ObjectState InsertLsUdf(LsUdf lsUdf);
[OperationContract]
ObjectState UpdateLsUdf(LsUdf lsUdf);
[OperationContract]
ObjectState DeleteLsUdf(LsUdf lsUdf, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// LSUDV group: value entries tied to a record and a udf.
/// </summary>
[OperationContract]
LsUdv LSUDVS(string criteria, string orderBy, int skip, int take);
[OperationContract]
LsUdv FindLsUdvByPK(Guid pk);
/// <summary>
/// Record and udf Guids, both required; this lookup takes that pair and nothing else.
/// </summary>
[OperationContract]
LsUdv FindLsUdvByRecordAndUserDefinedField(Guid record, Guid udf);
/// <summary>
/// Takes only the value string, with neither the record nor the udf Guid; NewLsUdv3 takes all three
/// plus seekFirst.
/// </summary>
[OperationContract]
LsUdv NewLsUdv1(string value);
[OperationContract]
LsUdv NewLsUdv2(LSUDV _object);
[OperationContract]
LsUdv NewLsUdv3(Guid record, Guid udf, string value, bool seekFirst);
[OperationContract]
ObjectState InsertLsUdv(LsUdv lsUdv);
[OperationContract]
ObjectState UpdateLsUdv(LsUdv lsUdv);
[OperationContract]
ObjectState DeleteLsUdv(LsUdv lsUdv, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Node group, with three key lookups: the key alone, with a project, and with a project and leg.
/// </summary>
[OperationContract]
Node NODES(string criteria, string orderBy, int skip, int take);
[OperationContract]
NavigatorObjects[] NODENavigatorShortList(string criteria, string orderBy, int skip, int take);
/// <summary>
/// Its parameter list is the same as NODENavigatorShortList; nothing in the signature names a
/// participant, so the two calls differ by operation name alone.
/// </summary>
[OperationContract]
NavigatorObjects[] NODENavigatorShortListByParticipant(string criteria, string orderBy, int skip, int take);
[OperationContract]
TreeViewObjects[] NODETreeViewShortList(string criteria, string orderBy, int skip, int take);
[OperationContract]
Node FindNodeByPK(Guid pk);
[OperationContract]
Node FindNodeByKey(string key);
[OperationContract]
Node FindNodeByProjectAndKey(Guid project, string key);
/// <summary>
/// leg is Guid? while project is a plain Guid, so the lookup can be sent with a project and no leg.
/// </summary>
[OperationContract]
Node FindNodeByProjectAndLegAndKey(Guid project, Guid? leg, string key);
[OperationContract]
Node NewNode1(string key, string type, bool seekFirst);
[OperationContract]
Node NewNode2(NODE _object);
[OperationContract]
Node NewNode3(Guid project, string key, string type, bool seekFirst);
[OperationContract]
ObjectState InsertNode(Node node);
[OperationContract]
ObjectState UpdateNode(Node node);
[OperationContract]
ObjectState DeleteNode(Node node, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Node history group, shaped like the project history group with a node Guid.
/// </summary>
[OperationContract]
NodeHistory NODHISTS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NodeHistory FindNodeHistoryByPK(Guid pk);
[OperationContract]
NodeHistory FindNodeHistoryByTypeAndDate(string type, DateTime? enteringDate);
[OperationContract]
NodeHistory FindNodeHistoryByNodeAndTypeAndDate(Guid node, string type, DateTime? enteringDate);
[OperationContract]
NodeHistory NewNodeHistory1(string shortText, string type, string status, DateTime? enteringDate);
[OperationContract]
NodeHistory NewNodeHistory2(NODHIST _object);
[OperationContract]
NodeHistory NewNodeHistory3(Guid node, string shortText, string type, string status, DateTime? enteringDate, bool seekFirst);
[OperationContract]
ObjectState InsertNodeHistory(NodeHistory nodeHistory);
[OperationContract]
ObjectState UpdateNodeHistory(NodeHistory nodeHistory);
[OperationContract]
ObjectState DeleteNodeHistory(NodeHistory nodeHistory, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// NODPX group, placed by a tableDir and record pair like the LSPX group.
/// </summary>
[OperationContract]
NodePX NODPXS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NodePX FindNodePXByPK(Guid pk);
[OperationContract]
NodePX FindNodePXByObjectAndParticipant(Guid tableDir, Guid record, Guid participant, string asType);
[OperationContract]
NodePX NewNodePX1(Guid tableDir, Guid record, Guid participant, string asType, bool seekFirst);
[OperationContract]
NodePX NewNodePX2(NODPX _object);
[OperationContract]
ObjectState InsertNodePX(NodePX nodePX);
[OperationContract]
ObjectState UpdateNodePX(NodePX nodePX);
[OperationContract]
ObjectState DeleteNodePX(NodePX nodePX, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Node part group; the part, entry, cover and building groups share one shape: a lookup by node,
/// type and key, and creating variants with and without the node.
/// </summary>
[OperationContract]
NodePart NODPARTS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NodePart FindNodePartByPK(Guid pk);
[OperationContract]
NodePart FindNodePartByNodeAndTypeAndKey(Guid node, string type, string key);
/// <summary>
/// key and type only, with no node Guid and no seekFirst.
/// </summary>
[OperationContract]
NodePart NewNodePart1(string key, string type);
[OperationContract]
NodePart NewNodePart2(NODPART _object);
/// <summary>
/// The lookup takes node, type, key, while this variant takes key, type, then node and seekFirst,
/// so positional callers must reorder between them.
/// </summary>
[OperationContract]
NodePart NewNodePart3(string key, string type, Guid node, bool seekFirst);
[OperationContract]
ObjectState InsertNodePart(NodePart nodePart);
[OperationContract]
ObjectState UpdateNodePart(NodePart nodePart);
[OperationContract]
ObjectState DeleteNodePart(NodePart nodePart, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Node entry group, same shape as node parts.
/// </summary>
[OperationContract]
NodeEntry NODENTRYS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NodeEntry FindNodeEntryByPK(Guid pk);
[OperationContract]
NodeEntry FindNodeEntryByNodeAndTypeAndKey(Guid node, string type, string key);
[OperationContract]
NodeEntry NewNodeEntry1(string key, string type);
[OperationContract]
NodeEntry NewNodeEntry2(NODENTRY _object);
[OperationContract]
NodeEntry NewNodeEntry3(string key, string type, Guid node, bool seekFirst);
[OperationContract]
ObjectState InsertNodeEntry(NodeEntry nodeEntry);
[OperationContract]
ObjectState UpdateNodeEntry(NodeEntry nodeEntry);
[OperationContract]
ObjectState DeleteNodeEntry(NodeEntry nodeEntry, DateTime undoPoint, string user, string workstation, int options);
[OperationContract]
NodeCover NODCOVERS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NodeCover FindNodeCoverByPK(Guid pk);
[OperationContract]
NodeCover FindNodeCoverByNodeAndTypeAndKey(Guid node, string type, string key);
[OperationContract]
NodeCover NewNodeCover1(string key, string type);
[OperationContract]
NodeCover NewNodeCover2(NODCOVER _object);
[OperationContract]
NodeCover NewNodeCover3(string key, string type, Guid node, bool seekFirst);
[OperationContract]
ObjectState InsertNodeCover(NodeCover nodeCover);
[OperationContract]
ObjectState UpdateNodeCover(NodeCover nodeCover);
[OperationContract]
ObjectState DeleteNodeCover(NodeCover nodeCover, DateTime undoPoint, string user, string workstation, int options);
[OperationContract]
NodeBuilding NODBLDGS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NodeBuilding FindNodeBuildingByPK(Guid pk);
[OperationContract]
NodeBuilding FindNodeBuildingByNodeAndTypeAndKey(Guid node, string type, string key);
[OperationContract]
NodeBuilding NewNodeBuilding1(string key, string type);
[OperationContract]
NodeBuilding NewNodeBuilding2(NODBLDG _object);
[OperationContract]
NodeBuilding NewNodeBuilding3(string key, string type, Guid node, bool seekFirst);
[OperationContract]
ObjectState InsertNodeBuilding(NodeBuilding nodeBuilding);
[OperationContract]
ObjectState UpdateNodeBuilding(NodeBuilding nodeBuilding);
[OperationContract]
ObjectState DeleteNodeBuilding(NodeBuilding nodeBuilding, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Node statistics group; like the lateral-section statistics it has no lookup by inspection and
/// type, though NewNodeStatistics3 takes an inspection Guid.
/// </summary>
[OperationContract]
NodeStatistics NODSTATS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NodeStatistics FindNodeStatisticsByPK(Guid pk);
[OperationContract]
NodeStatistics FindNodeStatisticsByType(string type);
[OperationContract]
NodeStatistics NewNodeStatistics1(string type);
[OperationContract]
NodeStatistics NewNodeStatistics2(NODSTAT _object);
[OperationContract]
NodeStatistics NewNodeStatistics3(Guid inspection, string type, bool seekFirst);
[OperationContract]
ObjectState InsertNodeStatistics(NodeStatistics nodeStatistics);
[OperationContract]
ObjectState UpdateNodeStatistics(NodeStatistics nodeStatistics);
[OperationContract]
ObjectState DeleteNodeStatistics(NodeStatistics nodeStatistics, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Node report group; it adds a lookup by node, method, type and date, which the lateral-section
/// report group lacks.
/// </summary>
[OperationContract]
NodeReport NODREPS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NodeReport FindNodeReportByPK(Guid pk);
[OperationContract]
NodeReport FindNodeReportByMethodAndTypeAndDate(string method, string type, DateTime? date);
[OperationContract]
NodeReport FindNodeReportByNodeAndMethodAndTypeAndDate(Guid node, string method, string type, DateTime? date);
[OperationContract]
NodeReport NewNodeReport1(string method, string type, DateTime? date);
[OperationContract]
NodeReport NewNodeReport2(NODREP _object);
[OperationContract]
NodeReport NewNodeReport3(Guid node, string method, string type, DateTime? date, bool seekFirst);
[OperationContract]
NodeReport NewNodeReport4(Guid techAsset, string method, string type, DateTime? date, bool seekFirst);
[OperationContract]
NodeReport NewNodeReport5(Guid job, string method, string type, DateTime? date, bool seekFirst);
[OperationContract]
ObjectState InsertNodeReport(NodeReport nodeReport);
[OperationContract]
ObjectState UpdateNodeReport(NodeReport nodeReport);
[OperationContract]
ObjectState DeleteNodeReport(NodeReport nodeReport, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Node inspection group, with both short lists.
/// </summary>
[OperationContract]
NodeInspection NODINSPS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NavigatorObjects[] NODINSPNavigatorShortList(string criteria, string orderBy, int skip, int take);
[OperationContract]
TreeViewObjects[] NODINSPTreeViewShortList(string criteria, string orderBy, int skip, int take);
[OperationContract]
NodeInspection FindNodeInspectionByPK(Guid pk);
[OperationContract]
NodeInspection FindNodeInspectionByKeyAndTypeAndDate(string key, string type, DateTime? date);
[OperationContract]
NodeInspection FindNodeInspectionByNodeAndKeyAndTypeAndDate(Guid node, string key, string type, DateTime? date);
[OperationContract]
NodeInspection NewNodeInspection1(string key, string type, DateTime? date);
[OperationContract]
NodeInspection NewNodeInspection2(NODINSP _object);
[OperationContract]
NodeInspection NewNodeInspection3(Guid node, string key, string type, DateTime? date, bool seekFirst);
[OperationContract]
ObjectState InsertNodeInspection(NodeInspection nodeInspection);
[OperationContract]
ObjectState UpdateNodeInspection(NodeInspection nodeInspection);
[OperationContract]
ObjectState DeleteNodeInspection(NodeInspection nodeInspection, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Node observation group; node observations take a depth where lateral and section observations
/// take a distance.
/// </summary>
[OperationContract]
NodeObservation NODOBSS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NodeObservation FindNodeObservationByPK(Guid pk);
/// <summary>
/// depth is decimal? and opCode a string; either may be sent as null.
/// </summary>
[OperationContract]
NodeObservation FindNodeObservationByDepthAndOrOpCode(decimal? depth, string opCode);
[OperationContract]
NodeObservation FindNodeObservationByInspectionAndDepthAndOrOpCode(Guid inspection, decimal? depth, string opCode);
[OperationContract]
NodeObservation NewNodeObservation1(decimal? depth, string opCode);
[OperationContract]
NodeObservation NewNodeObservation2(NODOBS _object);
[OperationContract]
NodeObservation NewNodeObservation3(Guid inspection, decimal? depth, string opCode, bool seekFirst);
[OperationContract]
ObjectState InsertNodeObservation(NodeObservation nodeObservation);
[OperationContract]
ObjectState UpdateNodeObservation(NodeObservation nodeObservation);
[OperationContract]
ObjectState DeleteNodeObservation(NodeObservation nodeObservation, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// NODOBSMM group, the node counterpart of LSOBSMM.
/// </summary>
[OperationContract]
NodeObsMM NODOBSMMS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NodeObsMM FindNodeObsMMByPK(Guid pk);
[OperationContract]
NodeObsMM FindNodeObsMMByFileName(string fileName);
[OperationContract]
NodeObsMM FindNodeObsMMByObservationAndFileName(Guid observation, string fileName);
[OperationContract]
NodeObsMM NewNodeObsMM1(string fileName, string type);
[OperationContract]
NodeObsMM NewNodeObsMM2(TORLATIX.ValvaRia.Data.EF.NODOBSMM _object);
[OperationContract]
NodeObsMM NewNodeObsMM3(Guid observation, string fileName, string type, bool seekFirst);
[OperationContract]
ObjectState InsertNodeObsMM(NodeObsMM nodeObsMM);
[OperationContract]
ObjectState UpdateNodeObsMM(NodeObsMM nodeObsMM);
[OperationContract]
ObjectState DeleteNodeObsMM(NodeObsMM nodeObsMM, DateTime undoPoint, string user, string workstation, int options);
[OperationContract]
NodeObsStat NODOBSSTATS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NodeObsStat FindNodeObsStatByPK(Guid pk);
[OperationContract]
NodeObsStat FindNodeObsStatByType(string type);
[OperationContract]
NodeObsStat FindNodeObsStatByObservationAndType(Guid observation, string type);
[OperationContract]
NodeObsStat NewNodeObsStat1(string type);
[OperationContract]
NodeObsStat NewNodeObsStat2(NODOBSSTAT _object);
[OperationContract]
NodeObsStat NewNodeObsStat3(Guid observation, string type, bool seekFirst);
[OperationContract]
ObjectState InsertNodeObsStat(NodeObsStat nodeObsStat);
[OperationContract]
ObjectState UpdateNodeObsStat(NodeObsStat nodeObsStat);
[OperationContract]
ObjectState DeleteNodeObsStat(NodeObsStat nodeObsStat, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// NODUDC group, looked up by description.
/// </summary>
[OperationContract]
NodeUdc NODUDCS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NodeUdc FindNodeUdcByPK(Guid pk);
[OperationContract]
NodeUdc FindNodeUdcByDescription(string description);
[OperationContract]
NodeUdc NewNodeUdc1(string description, bool seekFirst);
[OperationContract]
NodeUdc NewNodeUdc2(NODUDC _object);
[OperationContract]
ObjectState InsertNodeUdc(NodeUdc nodeUdc);
[OperationContract]
ObjectState UpdateNodeUdc(NodeUdc nodeUdc);
[OperationContract]
ObjectState DeleteNodeUdc(NodeUdc nodeUdc, DateTime undoPoint, string user, string workstation, int options);
[OperationContract]
NodeUdf NODUDFS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NodeUdf FindNodeUdfByPK(Guid pk);
[OperationContract]
NodeUdf FindNodeUdfByCaption(string caption);
[OperationContract]
NodeUdf FindNodeUdfByUserDefinedClassAndCaption(Guid? udc, string caption);
[OperationContract]
NodeUdf FindNodeUdfByTableDirAndUserDefinedClassAndCaption(Guid tdir, Guid? udc, string caption);
[OperationContract]
NodeUdf NewNodeUdf1(string caption, string dataType);
[OperationContract]
NodeUdf NewNodeUdf2(NODUDF _object);
[OperationContract]
NodeUdf NewNodeUdf3(Guid? udc, string caption, string dataType, bool seekFirst);
[OperationContract]
NodeUdf NewNodeUdf4(Guid? tdir, Guid? udc, string caption, string dataType, bool seekFirst);
[OperationContract]
ObjectState InsertNodeUdf(NodeUdf nodeUdf);
[OperationContract]
ObjectState UpdateNodeUdf(NodeUdf nodeUdf);
[OperationContract]
ObjectState DeleteNodeUdf(NodeUdf nodeUdf, DateTime undoPoint, string user, string workstation, int options);
[OperationContract]
NodeUdv NODUDVS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NodeUdv FindNodeUdvByPK(Guid pk);
[OperationContract]
NodeUdv FindNodeUdvByRecordAndUserDefinedField(Guid record, Guid udf);
[OperationContract]
NodeUdv NewNodeUdv1(string value);
[OperationContract]
NodeUdv NewNodeUdv2(NODUDV _object);
[OperationContract]
NodeUdv NewNodeUdv3(Guid record, Guid udf, string value, bool seekFirst);
[OperationContract]
ObjectState InsertNodeUdv(NodeUdv nodeUdv);
[OperationContract]
ObjectState UpdateNodeUdv(NodeUdv nodeUdv);
[OperationContract]
ObjectState DeleteNodeUdv(NodeUdv nodeUdv, DateTime undoPoint, string user, string workstation, int options);
[OperationContract]
NodeMes NODMESS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NodeMes FindNodeMesByPK(Guid pk);
[OperationContract]
NodeMes FindNodeMesByNameAndOrTypeAndOrDate(string name, string type, DateTime? date);
[OperationContract]
NodeMes FindNodeMesByInspectionAndNameAndOrTypeAndOrDate(Guid inspection, string name, string type, DateTime? date);
[OperationContract]
NodeMes NewNodeMes1(string name, string type, DateTime? date);
[OperationContract]
NodeMes NewNodeMes2(NODMES _object);
[OperationContract]
NodeMes NewNodeMes3(Guid inspection, string name, string type, DateTime? date, bool seekFirst);
[OperationContract]
ObjectState InsertNodeMes(NodeMes nodeMes);
[OperationContract]
ObjectState UpdateNodeMes(NodeMes nodeMes);
[OperationContract]
ObjectState DeleteNodeMes(NodeMes nodeMes, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// NODMP group, the node counterpart of LSMP.
/// </summary>
[OperationContract]
NodeMesPoint NODMPS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NodeMesPoint FindNodeMesPointByPK(Guid pk);
[OperationContract]
NodeMesPoint FindNodeMesPointByMeasurementAndNumberAndOrState(Guid measurement, int number, int? state);
[OperationContract]
NodeMesPoint FindNodeMesPointByMeasurementAndPoint(Guid measurement, decimal? x, decimal? y, decimal? z);
[OperationContract]
NodeMesPoint NewNodeMesPoint1(int number, int? state);
[OperationContract]
NodeMesPoint NewNodeMesPoint2(TORLATIX.ValvaRia.Data.EF.NODMP _object);
/// <summary>
/// Unlike NewLsMesPoint3, these four parameters have no defaults, so every caller passes all of
/// them, even when passing null.
/// </summary>
[OperationContract]
NodeMesPoint NewNodeMesPoint3(decimal? x, decimal? y, decimal? z, int? state);
[OperationContract]
NodeMesPoint NewNodeMesPoint4(int number, int? state, Guid measurement, bool seekFirst);
[OperationContract]
ObjectState InsertNodeMesPoint(NodeMesPoint nodeMesPoint);
[OperationContract]
ObjectState UpdateNodeMesPoint(NodeMesPoint nodeMesPoint);
[OperationContract]
ObjectState DeleteNodeMesPoint(NodeMesPoint nodeMesPoint, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Section group, with the same three key lookups as the node group.
/// </summary>
[OperationContract]
Section SECTIONS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NavigatorObjects[] SECTIONNavigatorShortList(string criteria, string orderBy, int skip, int take);
[OperationContract]
TreeViewObjects[] SECTIONTreeViewShortList(string criteria, string orderBy, int skip, int take);
[OperationContract]
Section FindSectionByPK(Guid pk);
[OperationContract]
Section FindSectionByKey(string key);
[OperationContract]
Section FindSectionByProjectAndKey(Guid project, string key);
/// <summary>
/// As for nodes, project is required and leg nullable.
/// </summary>
[OperationContract]
Section FindSectionByProjectAndLegAndKey(Guid project, Guid? leg, string key);
[OperationContract]
Section NewSection1(string key, string type, bool seekFirst);
[OperationContract]
Section NewSection2(SECTION _object);
[OperationContract]
Section NewSection3(Guid project, string key, string type, bool seekFirst);
[OperationContract]
ObjectState InsertSection(Section section);
[OperationContract]
ObjectState UpdateSection(Section section);
[OperationContract]
ObjectState DeleteSection(Section section, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// SECSOC group; like JobPos, it offers only the paged query, the primary-key lookup and the
/// entity-based creating variant besides insert, update and delete.
/// </summary>
[OperationContract]
SecSocket SECSOCS(string criteria, string orderBy, int skip, int take);
[OperationContract]
SecSocket FindSecSocketByPK(Guid pk);
/// <summary>
/// The only creating operation for SecSocket: the client builds a SECSOC entity and sends it whole.
/// </summary>
[OperationContract]
SecSocket NewSecSocket2(SECSOC _object);
[OperationContract]
ObjectState InsertSecSocket(SecSocket secSocket);
[OperationContract]
ObjectState UpdateSecSocket(SecSocket secSocket);
[OperationContract]
ObjectState DeleteSecSocket(SecSocket secSocket, DateTime undoPoint, string user, string workstation, int options);
[OperationContract]
SecHistory SECHISTS(string criteria, string orderBy, int skip, int take);
[OperationContract]
SecHistory FindSecHistoryByPK(Guid pk);
[OperationContract]
SecHistory FindSecHistoryByTypeAndDate(string type, DateTime? enteringDate);
[OperationContract]
SecHistory FindSecHistoryBySectionAndTypeAndDate(Guid node, string type, DateTime? enteringDate);
[OperationContract]
SecHistory NewSecHistory1(string shortText, string type, string status, DateTime? enteringDate);
[OperationContract]
SecHistory NewSecHistory2(SECHIST _object);
[OperationContract]
SecHistory NewSecHistory3(Guid section, string shortText, string type, string status, DateTime? enteringDate, bool seekFirst);
[OperationContract]
ObjectState InsertSecHistory(SecHistory secHistory);
[OperationContract]
ObjectState UpdateSecHistory(SecHistory secHistory);
[OperationContract]
ObjectState DeleteSecHistory(SecHistory secHistory, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// SECPX group, placed by tableDir and record like the LSPX and NODPX groups.
/// </summary>
[OperationContract]
SecPX SECPXS(string criteria, string orderBy, int skip, int take);
[OperationContract]
SecPX FindSecPXByPK(Guid pk);
[OperationContract]
SecPX FindSecPXByObjectAndParticipant(Guid tableDir, Guid record, Guid participant, string asType);
[OperationContract]
SecPX NewSecPX1(Guid tableDir, Guid record, Guid participant, string asType, bool seekFirst);
[OperationContract]
SecPX NewSecPX2(TORLATIX.ValvaRia.Data.EF.SECPX _object);
[OperationContract]
ObjectState InsertSecPX(SecPX secPX);
[OperationContract]
ObjectState UpdateSecPX(SecPX secPX);
[OperationContract]
ObjectState DeleteSecPX(SecPX secPX, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Section statistics group; unlike the lateral-section and node groups it also has a lookup by
/// inspection and type.
/// </summary>
[OperationContract]
SecStatistics SECSTATS(string criteria, string orderBy, int skip, int take);
[OperationContract]
SecStatistics FindSecStatisticsByPK(Guid pk);
[OperationContract]
SecStatistics FindSecStatisticsByType(string type);
[OperationContract]
SecStatistics FindSecStatisticsByInspectionAndType(Guid inspection, string type);
[OperationContract]
SecStatistics NewSecStatistics1(string type);
[OperationContract]
SecStatistics NewSecStatistics2(SECSTAT _object);
[OperationContract]
SecStatistics NewSecStatistics3(Guid inspection, string type, bool seekFirst);
[OperationContract]
ObjectState InsertSecStatistics(SecStatistics secStatistics);
[OperationContract]
ObjectState UpdateSecStatistics(SecStatistics secStatistics);
[OperationContract]
ObjectState DeleteSecStatistics(SecStatistics secStatistics, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Section report group, with creating variants led by a section, a tech asset or a job Guid.
/// </summary>
[OperationContract]
SecReport SECREPS(string criteria, string orderBy, int skip, int take);
[OperationContract]
SecReport FindSecReportByPK(Guid pk);
[OperationContract]
SecReport FindSecReportByMethodAndTypeAndDate(string method, string type, DateTime? date);
[OperationContract]
SecReport FindSecReportBySectionAndMethodAndTypeAndDate(Guid section, string method, string type, DateTime? date);
[OperationContract]
SecReport NewSecReport1(string method, string type, DateTime? date);
[OperationContract]
SecReport NewSecReport2(TORLATIX.ValvaRia.Data.EF.SECREP _object);
[OperationContract]
SecReport NewSecReport3(Guid section, string method, string type, DateTime? date, bool seekFirst);
[OperationContract]
SecReport NewSecReport4(Guid techAsset, string method, string type, DateTime? date, bool seekFirst);
[OperationContract]
SecReport NewSecReport5(Guid job, string method, string type, DateTime? date, bool seekFirst);
[OperationContract]
ObjectState InsertSecReport(SecReport secReport);
[OperationContract]
ObjectState UpdateSecReport(SecReport secReport);
[OperationContract]
ObjectState DeleteSecReport(SecReport secReport, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Section inspection group, with both short lists.
/// </summary>
[OperationContract]
SecInspection SECINSPS(string criteria, string orderBy, int skip, int take);
[OperationContract]
NavigatorObjects[] SECINSPNavigatorShortList(string criteria, string orderBy, int skip, int take);
[OperationContract]
TreeViewObjects[] SECINSPTreeViewShortList(string criteria, string orderBy, int skip, int take);
[OperationContract]
SecInspection FindSecInspectionByPK(Guid pk);
[OperationContract]
SecInspection FindSecInspectionBySectionAndKeyAndTypeAndDate(Guid section, string key, string type, DateTime? date);
[OperationContract]
SecInspection FindSecInspectionByKeyAndTypeAndDate(string key, string type, DateTime? date);
[OperationContract]
SecInspection NewSecInspection1(string key, string type, DateTime? date);
[OperationContract]
SecInspection NewSecInspection2(TORLATIX.ValvaRia.Data.EF.SECINSP _object);
[OperationContract]
SecInspection NewSecInspection3(Guid section, string key, string type, DateTime? date, bool seekFirst);
[OperationContract]
ObjectState InsertSecInspection(SecInspection secInspection);
[OperationContract]
ObjectState UpdateSecInspection(SecInspection secInspection);
[OperationContract]
ObjectState DeleteSecInspection(SecInspection secInspection, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Section observation group, looked up by distance and op code, alone or with an inspection Guid.
/// </summary>
[OperationContract]
SecObservation SECOBSS(string criteria, string orderBy, int skip, int take);
[OperationContract]
SecObservation FindSecObservationByPK(Guid pk);
[OperationContract]
SecObservation FindSecObservationByDistanceAndOrOpCode(decimal? distance, string opCode);
[OperationContract]
SecObservation FindSecObservationByInspectionAndDistanceAndOrOpCode(Guid inspection, decimal? distance, string opCode);
[OperationContract]
SecObservation NewSecObservation1(decimal? distance, string opCode);
[OperationContract]
SecObservation NewSecObservation2(TORLATIX.ValvaRia.Data.EF.SECOBS _object);
[OperationContract]
SecObservation NewSecObservation3(Guid inspection, decimal? distance, string opCode, bool seekFirst);
[OperationContract]
ObjectState InsertSecObservation(SecObservation secObservation);
[OperationContract]
ObjectState UpdateSecObservation(SecObservation secObservation);
[OperationContract]
ObjectState DeleteSecObservation(SecObservation secObservation, DateTime undoPoint, string user, string workstation, int options);
[OperationContract]
SecObsMM SECOBSMMS(string criteria, string orderBy, int skip, int take);
[OperationContract]
SecObsMM FindSecObsMMByPK(Guid pk);
[OperationContract]
SecObsMM FindSecObsMMByFileName(string fileName);
[OperationContract]
SecObsMM FindSecObsMMByObservationAndFileName(Guid observation, string fileName);
[OperationContract]
SecObsMM NewSecObsMM1(string fileName, string type);
[OperationContract]
SecObsMM NewSecObsMM2(TORLATIX.ValvaRia.Data.EF.SECOBSMM _object);
[OperationContract]
SecObsMM NewSecObsMM3(Guid observation, string fileName, string type, bool seekFirst);
[OperationContract]
ObjectState InsertSecObsMM(SecObsMM secObsMM);
[OperationContract]
ObjectState UpdateSecObsMM(SecObsMM secObsMM);
[OperationContract]
ObjectState DeleteSecObsMM(SecObsMM secObsMM, DateTime undoPoint, string user, string workstation, int options);
[OperationContract]
SecObsStat SECOBSSTATS(string criteria, string orderBy, int skip, int take);
[OperationContract]
SecObsStat FindSecObsStatByPK(Guid pk);
[OperationContract]
SecObsStat FindSecObsStatByType(string type);
[OperationContract]
SecObsStat FindSecObsStatByObservationAndType(Guid observation, string type);
[OperationContract]
SecObsStat NewSecObsStat1(string type);
[OperationContract]
SecObsStat NewSecObsStat2(TORLATIX.ValvaRia.Data.EF.SECOBSSTAT _object);
[OperationContract]
SecObsStat NewSecObsStat3(Guid observation, string type, bool seekFirst);
[OperationContract]
ObjectState InsertSecObsStat(SecObsStat secObsStat);
[OperationContract]
ObjectState UpdateSecObsStat(SecObsStat secObsStat);
[OperationContract]
ObjectState DeleteSecObsStat(SecObsStat secObsStat, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// SECMES group, the section counterpart of LSMES and NODMES.
/// </summary>
[OperationContract]
SecMes SECMESS(string criteria, string orderBy, int skip, int take);
[OperationContract]
SecMes FindSecMesByPK(Guid pk);
[OperationContract]
SecMes FindSecMesByNameAndOrTypeAndOrDate(string name, string type, DateTime? date);
[OperationContract]
SecMes FindSecMesByInspectionAndNameAndOrTypeAndOrDate(Guid inspection, string name, string type, DateTime? date);
[OperationContract]
SecMes NewSecMes1(string name, string type, DateTime? date);
[OperationContract]
SecMes NewSecMes2(TORLATIX.ValvaRia.Data.EF.SECMES _object);
[OperationContract]
SecMes NewSecMes3(Guid inspection, string name, string type, DateTime? date, bool seekFirst);
[OperationContract]
ObjectState InsertSecMes(SecMes secMes);
[OperationContract]
ObjectState UpdateSecMes(SecMes secMes);
[OperationContract]
ObjectState DeleteSecMes(SecMes secMes, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// SECMP group; NewSecMesPoint3 below, like NewNodeMesPoint3, declares no defaults.
/// </summary>
[OperationContract]
SecMesPoint SECMPS(string criteria, string orderBy, int skip, int take);
[OperationContract]
SecMesPoint FindSecMesPointByPK(Guid pk);
[OperationContract]
SecMesPoint FindSecMesPointByMeasurementAndNumberAndOrState(Guid measurement, int number, int? state);
[OperationContract]
SecMesPoint FindSecMesPointByMeasurementAndPoint(Guid measurement, decimal? x, decimal? y, decimal? z);
[OperationContract]
SecMesPoint NewSecMesPoint1(int number, int? state);
[OperationContract]
SecMesPoint NewSecMesPoint2(TORLATIX.ValvaRia.Data.EF.SECMP _object);
[OperationContract]
SecMesPoint NewSecMesPoint3(decimal? x, decimal? y, decimal? z, int? state);
[OperationContract]
SecMesPoint NewSecMesPoint4(int number, int? state, Guid measurement, bool seekFirst);
[OperationContract]
ObjectState InsertSecMesPoint(SecMesPoint secMesPoint);
[OperationContract]
ObjectState UpdateSecMesPoint(SecMesPoint secMesPoint);
[OperationContract]
ObjectState DeleteSecMesPoint(SecMesPoint secMesPoint, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// SECUDC group, looked up by description.
/// </summary>
[OperationContract]
SecUdc SECUDCS(string criteria, string orderBy, int skip, int take);
[OperationContract]
SecUdc FindSecUdcByPK(Guid pk);
[OperationContract]
SecUdc FindSecUdcByDescription(string description);
[OperationContract]
SecUdc NewSecUdc1(string description, bool seekFirst);
[OperationContract]
SecUdc NewSecUdc2(TORLATIX.ValvaRia.Data.EF.SECUDC _object);
[OperationContract]
ObjectState InsertSecUdc(SecUdc secUdc);
[OperationContract]
ObjectState UpdateSecUdc(SecUdc secUdc);
[OperationContract]
ObjectState DeleteSecUdc(SecUdc secUdc, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// SECUDF group, with caption lookups alone, with a udc, and with a tdir and udc.
/// </summary>
[OperationContract]
SecUdf SECUDFS(string criteria, string orderBy, int skip, int take);
[OperationContract]
SecUdf FindSecUdfByPK(Guid pk);
[OperationContract]
SecUdf FindSecUdfByCaption(string caption);
[OperationContract]
SecUdf FindSecUdfByUserDefinedClassAndCaption(Guid? udc, string caption);
[OperationContract]
SecUdf FindSecUdfByTableDirAndUserDefinedClassAndCaption(Guid tdir, Guid? udc, string caption);
[OperationContract]
SecUdf NewSecUdf1(string caption, string dataType);
[OperationContract]
SecUdf NewSecUdf2(TORLATIX.ValvaRia.Data.EF.SECUDF _object);
[OperationContract]
SecUdf NewSecUdf3(Guid? udc, string caption, string dataType, bool seekFirst);
[OperationContract]
SecUdf NewSecUdf4(Guid? tdir, Guid? udc, string caption, string dataType, bool seekFirst);
[OperationContract]
ObjectState InsertSecUdf(SecUdf secUdf);
[OperationContract]
ObjectState UpdateSecUdf(SecUdf secUdf);
[OperationContract]
ObjectState DeleteSecUdf(SecUdf secUdf, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// SECUDV group, looked up by record and udf.
/// </summary>
[OperationContract]
SecUdv SECUDVS(string criteria, string orderBy, int skip, int take);
[OperationContract]
SecUdv FindSecUdvByPK(Guid pk);
[OperationContract]
SecUdv FindSecUdvByRecordAndUserDefinedField(Guid record, Guid udf);
[OperationContract]
SecUdv NewSecUdv1(string value);
[OperationContract]
SecUdv NewSecUdv2(SECUDV _object);
[OperationContract]
SecUdv NewSecUdv3(Guid record, Guid udf, string value, bool seekFirst);
[OperationContract]
ObjectState InsertSecUdv(SecUdv secUdv);
[OperationContract]
ObjectState UpdateSecUdv(SecUdv secUdv);
[OperationContract]
ObjectState DeleteSecUdv(SecUdv secUdv, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// User template group; templates carry a version string besides key and type.
/// </summary>
[OperationContract]
UserTemplate USRTPLS(string criteria, string orderBy, int skip, int take);
[OperationContract]
UserTemplate FindUserTemplateByPK(Guid pk);
/// <summary>
/// version is a string here, not a number, so the contract puts no order on versions: "10" and "9"
/// are simply different strings.
/// </summary>
[OperationContract]
UserTemplate FindUserTemplateByKeyAndVersion(string key, string version);
[OperationContract]
UserTemplate FindUserTemplateByCatalogAndKeyAndVersion(Guid catalog, string key, string version);
[OperationContract]
UserTemplate NewUserTemplate1(string key, string type, string version, bool seekFirst);
[OperationContract]
UserTemplate NewUserTemplate2(TORLATIX.ValvaRia.Data.EF.USRTPL _object);
/// <summary>
/// Catalog Guid, then key, type, version and seekFirst.
/// </summary>
[OperationContract]
UserTemplate NewUserTemplate3(Guid catalog, string key, string type, string version, bool seekFirst);
/// <summary>
/// Takes a SYSTPL entity where NewUserTemplate2 takes a USRTPL; both return a UserTemplate.
/// </summary>
[OperationContract]
UserTemplate NewUserTemplate4(TORLATIX.ValvaRia.Data.EF.SYSTPL _object);
[OperationContract]
ObjectState InsertUserTemplate(UserTemplate userTemplate);
[OperationContract]
ObjectState UpdateUserTemplate(UserTemplate userTemplate);
[OperationContract]
ObjectState DeleteUserTemplate(UserTemplate userTemplate, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Takes country and language strings and returns a UserTemplate, with no paging or criteria.
/// </summary>
[OperationContract]
UserTemplate DefaultTemplate(string country, string language);
/// <summary>
/// User variant group; variants are looked up by description and key, alone or with a template
/// Guid.
/// </summary>
[OperationContract]
UserVariant USRVARS(string criteria, string orderBy, int skip, int take);
[OperationContract]
UserVariant FindUserVariantByPK(Guid pk);
/// <summary>
/// Both strings may be sent as null through the contract.
/// </summary>
[OperationContract]
UserVariant FindUserVariantByDescriptionAndOrKey(string description, string key);
[OperationContract]
UserVariant FindUserVariantByTemplateAndDescriptionAndOrKey(Guid template, string description, string key);
[OperationContract]
UserVariant NewUserVariant1(string description, string key, bool seekFirst);
[OperationContract]
UserVariant NewUserVariant2(TORLATIX.ValvaRia.Data.EF.USRVAR _object);
[OperationContract]
UserVariant NewUserVariant3(Guid template, string description, string key, bool seekFirst);
[OperationContract]
ObjectState InsertUserVariant(UserVariant sysVariant);
[OperationContract]
ObjectState UpdateUserVariant(UserVariant sysVariant);
[OperationContract]
ObjectState DeleteUserVariant(UserVariant sysVariant, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// User class group; classes carry a decimal number alongside key and type.
/// </summary>
[OperationContract]
UserClass USRCLASSS(string criteria, string orderBy, int skip, int take);
[OperationContract]
UserClass FindUserClassByPK(Guid pk);
/// <summary>
/// number is decimal? in both lookups, but NewUserClass1 and NewUserClass3 take a plain decimal, so
/// a class can be looked up without a number but not created without one.
/// </summary>
[OperationContract]
UserClass FindUserClassByKeyAndOrTypeAndOrNumber(string key, string type, decimal? number);
[OperationContract]
UserClass FindUserClassByTemplateAndKeyAndOrTypeAndOrNumber(Guid template, string key, string type, decimal? number);
[OperationContract]
UserClass NewUserClass1(string key, string type, decimal number);
[OperationContract]
UserClass NewUserClass2(TORLATIX.ValvaRia.Data.EF.USRCLASS _object);
[OperationContract]
UserClass NewUserClass3(Guid template, string key, string type, decimal number, bool seekFirst);
[OperationContract]
ObjectState InsertUserClass(UserClass usrClass);
[OperationContract]
ObjectState UpdateUserClass(UserClass usrClass);
[OperationContract]
ObjectState DeleteUserClass(UserClass usrClass, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// User symbol group, looked up by icon ID and type.
/// </summary>
[OperationContract]
UserSymbol USRSYMBOLS(string criteria, string orderBy, int skip, int take);
[OperationContract]
UserSymbol FindUserSymbolByPK(Guid pk);
[OperationContract]
UserSymbol FindUserSymbolByIconIDAndOrType(string iconID, string type);
[OperationContract]
UserSymbol FindUserSymbolByTemplateAndIconIDAndOrType(Guid template, string iconID, string type);
/// <summary>
/// Takes iconID, type and key, although neither lookup takes a key.
/// </summary>
[OperationContract]
UserSymbol NewUserSymbol1(string iconID, string type, string key);
[OperationContract]
UserSymbol NewUserSymbol2(TORLATIX.ValvaRia.Data.EF.USRSYMBOL _object);
[OperationContract]
UserSymbol NewUserSymbol3(Guid template, string iconID, string type, string key, bool seekFirst);
[OperationContract]
ObjectState InsertUserSymbol(UserSymbol usrSymbol);
[OperationContract]
ObjectState UpdateUserSymbol(UserSymbol usrSymbol);
[OperationContract]
ObjectState DeleteUserSymbol(UserSymbol usrSymbol, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// User column group; a column is bound through a tableDir Guid and a column name.
/// </summary>
[OperationContract]
UserColumn USRCOLS(string criteria, string orderBy, int skip, int take);
[OperationContract]
UserColumn FindUserColumnByPK(Guid pk);
/// <summary>
/// boundTableDir is Guid?, so the binding can be sent with no tableDir and only a column name.
/// </summary>
[OperationContract]
UserColumn FindUserColumnByBinding(Guid? boundTableDir, string boundColumn);
/// <summary>
/// Template and programView Guids are required and come before the binding pair.
/// </summary>
[OperationContract]
UserColumn FindUserColumnByTemplateAndProgViewAndBinding(Guid template, Guid programView, Guid? boundTableDir, string boundColumn);
/// <summary>
/// Binding pair plus caption, with no template, programView or seekFirst.
/// </summary>
[OperationContract]
UserColumn NewUserColumn1(Guid? boundTableDir, string boundColumn, string caption);
[OperationContract]
UserColumn NewUserColumn2(TORLATIX.ValvaRia.Data.EF.USRCOL _object);
[OperationContract]
UserColumn NewUserColumn3(Guid template, Guid programView, Guid? boundTableDir, string boundColumn, string caption, bool seekFirst);
[OperationContract]
ObjectState InsertUserColumn(UserColumn userColumn);
[OperationContract]
ObjectState UpdateUserColumn(UserColumn userColumn);
[OperationContract]
ObjectState DeleteUserColumn(UserColumn userColumn, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// User list item group; items are looked up by list name, with an optional variant.
/// </summary>
[OperationContract]
UserListItem USRLISTS(string criteria, string orderBy, int skip, int take);
/// <summary>
/// Takes the four paging parameters plus the bool emptyItem; like USRLISTS it returns one
/// UserListItem, not an array.
/// </summary>
[OperationContract]
UserListItem UserListTypes(string criteria, string orderBy, int skip, int take, bool emptyItem);
[OperationContract]
UserListItem FindUserListItemByPK(Guid pk);
/// <summary>
/// listName, a nullable variant Guid, item and caption; only the variant is typed, the rest are
/// strings.
/// </summary>
[OperationContract]
UserListItem FindUserListItemByNameAndVariantAndItemAndOrCaption(string listName, Guid? variant, string item, string caption);
/// <summary>
/// The same four values as the lookup, in the same order, plus seekFirst.
/// </summary>
[OperationContract]
UserListItem NewUserListItem1(string listName, Guid? variant, string item, string caption, bool seekFirst);
[OperationContract]
UserListItem NewUserListItem2(TORLATIX.ValvaRia.Data.EF.USRLIST _object);
[OperationContract]
ObjectState InsertUserListItem(UserListItem userListItem);
[OperationContract]
ObjectState UpdateUserListItem(UserListItem userListItem);
[OperationContract]
ObjectState DeleteUserListItem(UserListItem userListItem, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// User trash group; it has no insert or update operation, only a query, lookups, an entity-based
/// creating variant, a delete and an undo.
/// </summary>
[OperationContract]
UserTrash USRTRASHS(string criteria, string orderBy, int skip, int take);
[OperationContract]
UserTrash FindUserTrashByPK(Guid pk);
/// <summary>
/// tableDir and record Guids, both required; the same pair places entries in the LSPX, NODPX,
/// SECPX, GEOOBJX and DOCUX groups.
/// </summary>
[OperationContract]
UserTrash FindUserTrashByTableDirAndRecord(Guid tableDir, Guid record);
[OperationContract]
UserTrash NewUserTrash2(TORLATIX.ValvaRia.Data.EF.USRTRASH _object);
/// <summary>
/// Same delete shape as the other groups, applied to a trash entry.
/// </summary>
[OperationContract]
ObjectState DeleteUserTrash(UserTrash userTrash, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// Takes a BaseObjects value rather than a concrete type. DataContractSerializer sends whatever
/// derived type the caller passes, but only if that type is registered as a known type, for example
/// through KnownType on the data contract or ServiceKnownType on the service contract; otherwise
/// serialization fails.
/// </summary>
[OperationContract]
ObjectState UndoUserTrash(BaseObjects _object, DateTime undoPoint, string user, string workstation, int options);
/// <summary>
/// User version group.
/// </summary>
[OperationContract]
UserVers USRVERS(string criteria, string orderBy, int skip, int take);
[OperationContract]
UserVers FindUserVersByPK(Guid pk);
/// <summary>
/// Looks up by a version string alone.
/// </summary>
[OperationContract]
UserVers FindUserVersByVersion(string version);
/// <summary>
/// Version and seekFirst only, with no key or type.
/// </summary>
[OperationContract]
UserVers NewUserVers1(string version, bool seekFirst);
/// <summary>
/// The parameter type is written with its full namespace, which binds it to the entity in
/// TORLATIX.ValvaRia.Data.EF. Several imported namespaces hold data types, and a short name would leave
/// the choice to the using directives.
/// </summary>
[OperationContract]
UserVers NewUserVers2(TORLATIX.ValvaRia.Data.EF.USRVER _object);
/// <summary>
/// Insert, update and delete close the contract in the same shape as the other groups.
/// </summary>
[OperationContract]
ObjectState InsertUserVers(UserVers userVers);
[OperationContract]
ObjectState UpdateUserVers(UserVers userVers);
/// <summary>
/// The options int and the user and workstation strings reach the service exactly as given; the
/// contract adds no checks on them.
/// </summary>
[OperationContract]
ObjectState DeleteUserVers(UserVers userVers, DateTime undoPoint, string user, string workstation, int options);
}
}
