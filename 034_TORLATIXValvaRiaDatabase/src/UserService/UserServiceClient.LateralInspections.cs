/*
 * Forwards lateral-inspection record operations from the caller to a remote IUserService endpoint,
 * through the WCF channel that ClientBase<IUserService> supplies. Each method passes its arguments
 * unchanged to the contract operation of the same name on Channel and returns the reply as
 * received. Nothing in between validates, caches, retries or catches exceptions. The members
 * repeat one pattern per record kind: a paged query taking criteria, orderBy, skip and take;
 * lookups by primary key or other fields; NewXxx factories; and Insert, Update and Delete calls
 * that return an ObjectState. This part of the class holds no state of its own beyond the channel,
 * so any required order of calls between these groups is left to the service.
 */
using System;
using System.CodeDom.Compiler;
using System.ServiceModel;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.Database.UserService
{
    public partial class UserServiceClient : ClientBase<IUserService>, IUserService
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this forwarder into its caller, so it keeps its
        /// own frame in stack traces. Every method in this file carries the attribute, and a
        /// forwarder added here can copy the same pattern.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsHistory LSHISTS(string criteria, string orderBy, int skip, int take)
        {
            // Channel is the proxy that ClientBase creates for the configured endpoint. Because
            // the operation returns a value, the call waits for the reply. Communication faults
            // and timeouts surface to the caller as exceptions, since nothing here catches them.
            // criteria and orderBy are opaque strings to this method, and skip and take are not
            // range-checked: skip = 40 and take = 20 leave as 40 and 20, and a negative value goes
            // out just as unchanged.
            return Channel.LSHISTS(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsHistory FindLsHistoryByPK(System.Guid pk)
        {
            // pk is a Guid, which is a value type, so no null case exists here. Whatever the
            // service returns for a key it does not know comes back to the caller untouched.
            return Channel.FindLsHistoryByPK(pk);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsHistory FindLsHistoryByTypeAndDate(string type, System.Nullable<System.DateTime> enteringDate)
        {
            // enteringDate is Nullable<DateTime>, so a caller may pass null. It is forwarded as
            // null, and the service decides how a missing date affects the match.
            return Channel.FindLsHistoryByTypeAndDate(type, enteringDate);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsHistory FindLsHistoryByLateralAndTypeAndDate(System.Guid lateral, string type, System.Nullable<System.DateTime> enteringDate)
        {
            // Differs from FindLsHistoryByTypeAndDate only by the leading lateral Guid. The two
            // are independent contract operations, so neither one calls the other on this side.
            return Channel.FindLsHistoryByLateralAndTypeAndDate(lateral, type, enteringDate);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsHistory NewLsHistory1(string shortText, string type, string status, System.Nullable<System.DateTime> enteringDate)
        {
            // The new object is built by the service and returned, so each factory call costs a
            // full round trip. Sending a record for storage is a separate operation,
            // InsertLsHistory.
            return Channel.NewLsHistory1(shortText, type, status, enteringDate);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsHistory NewLsHistory2(TORLATIX.ValvaRia.Data.EF.LSHIST _object)
        {
            // Takes the entity type from the Data.EF namespace instead of the business LsHistory,
            // so that entity is what gets serialized into the request. It must be serializable
            // under the contract's serializer, or the call fails before the service sees it. The
            // name _object sidesteps the C# keyword object.
            return Channel.NewLsHistory2(_object);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsHistory NewLsHistory3(System.Guid lateral, string shortText, string type, string status, System.Nullable<System.DateTime> enteringDate, bool seekFirst)
        {
            // seekFirst is a plain bool forwarded unchanged, and how true or false alters the
            // result is decided by the service. This variant adds the lateral Guid in front of the
            // arguments of NewLsHistory1.
            return Channel.NewLsHistory3(lateral, shortText, type, status, enteringDate, seekFirst);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertLsHistory(LsHistory lsHistory)
        {
            // Insert, Update and Delete each return the service's ObjectState for the operation,
            // and this client hands that value back without inspecting it.
            return Channel.InsertLsHistory(lsHistory);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateLsHistory(LsHistory lsHistory)
        {
            return Channel.UpdateLsHistory(lsHistory);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteLsHistory(LsHistory lsHistory, System.DateTime undoPoint, string user, string workstation, int options)
        {
            // Besides the record, the delete sends undoPoint, user, workstation and options
            // exactly as given. undoPoint is a non-nullable DateTime, so a value is always sent.
            // options is an int that is not masked or checked here, so which combinations are
            // valid is the service's concern.
            return Channel.DeleteLsHistory(lsHistory, undoPoint, user, workstation, options);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsPX LSPXS(string criteria, string orderBy, int skip, int take)
        {
            // Paged query for LsPX with the same four-argument shape as LSHISTS. Any page
            // arithmetic happens on the service side, not here.
            return Channel.LSPXS(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsPX FindLsPXByPK(System.Guid pk)
        {
            return Channel.FindLsPXByPK(pk);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsPX FindLsPXByObjectAndParticipant(System.Guid tableDir, System.Guid @record, System.Guid participant, string asType)
        {
            // @record is a verbatim identifier, so the name record can be used whether or not the
            // compiler treats it as a contextual keyword; the value is an ordinary Guid. tableDir,
            // record and participant are all Guids, so passing two of them in swapped order still
            // compiles and sends the wrong keys.
            return Channel.FindLsPXByObjectAndParticipant(tableDir, @record, participant, asType);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsPX NewLsPX1(System.Guid tableDir, System.Guid @record, System.Guid participant, string asType, bool seekFirst)
        {
            // Repeats the argument list of FindLsPXByObjectAndParticipant and adds seekFirst at
            // the end. The same three-Guid ordering risk applies.
            return Channel.NewLsPX1(tableDir, @record, participant, asType, seekFirst);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsPX NewLsPX2(TORLATIX.ValvaRia.Data.EF.LSPX _object)
        {
            // As with the other NewXxx2 factories, this overload takes the Data.EF entity LSPX and
            // sends it to the service.
            return Channel.NewLsPX2(_object);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertLsPX(LsPX lsPX)
        {
            return Channel.InsertLsPX(lsPX);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateLsPX(LsPX lsPX)
        {
            return Channel.UpdateLsPX(lsPX);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteLsPX(LsPX lsPX, System.DateTime undoPoint, string user, string workstation, int options)
        {
            // Has the same delete signature as DeleteLsHistory. All Delete methods in this file
            // share the trailing undoPoint, user, workstation and options arguments in that order.
            return Channel.DeleteLsPX(lsPX, undoPoint, user, workstation, options);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsStatistics LSSTATS(string criteria, string orderBy, int skip, int take)
        {
            // Paged query for statistics records. Like the other paged queries, it returns one
            // LsStatistics value typed by the contract, not a collection type.
            return Channel.LSSTATS(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsStatistics FindLsStatisticsByPK(System.Guid pk)
        {
            return Channel.FindLsStatisticsByPK(pk);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsStatistics FindLsStatisticsByType(string type)
        {
            // The type string is the only key. A null type is forwarded as null because nothing
            // here checks it.
            return Channel.FindLsStatisticsByType(type);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsStatistics NewLsStatistics1(string type)
        {
            // Builds a statistics object from a type alone. The Guid-bound variant is
            // NewLsStatistics3.
            return Channel.NewLsStatistics1(type);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsStatistics NewLsStatistics2(TORLATIX.ValvaRia.Data.EF.LSSTAT _object)
        {
            return Channel.NewLsStatistics2(_object);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsStatistics NewLsStatistics3(System.Guid inspection, string type, bool seekFirst)
        {
            // Ties the new statistics object to an inspection Guid. It otherwise takes the same
            // type as NewLsStatistics1, with seekFirst added.
            return Channel.NewLsStatistics3(inspection, type, seekFirst);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertLsStatistics(LsStatistics lsStatistics)
        {
            return Channel.InsertLsStatistics(lsStatistics);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateLsStatistics(LsStatistics lsStatistics)
        {
            // Update forwards the whole LsStatistics instance. Which fields the service writes is
            // not visible from this client.
            return Channel.UpdateLsStatistics(lsStatistics);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteLsStatistics(LsStatistics lsStatistics, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteLsStatistics(lsStatistics, undoPoint, user, workstation, options);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsReport LSREPS(string criteria, string orderBy, int skip, int take)
        {
            // Paged query for LsReport with the shared criteria, orderBy, skip and take shape.
            return Channel.LSREPS(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsReport FindLsReportByPK(System.Guid pk)
        {
            return Channel.FindLsReportByPK(pk);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsReport FindLsReportByMethodAndTypeAndDate(string method, string type, System.Nullable<System.DateTime> date)
        {
            // All three keys are passed unchanged, and date may be null. method and type are both
            // strings, so swapping them compiles without error.
            return Channel.FindLsReportByMethodAndTypeAndDate(method, type, date);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsReport NewLsReport1(string method, string type, System.Nullable<System.DateTime> date)
        {
            // The factory counterpart of the lookup above, with the same three arguments in the
            // same order.
            return Channel.NewLsReport1(method, type, date);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsReport NewLsReport2(TORLATIX.ValvaRia.Data.EF.LSREP _object)
        {
            return Channel.NewLsReport2(_object);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsReport NewLsReport3(System.Guid section, string method, string type, System.Nullable<System.DateTime> date, bool seekFirst)
        {
            // NewLsReport3, NewLsReport4 and NewLsReport5 share one shape: a Guid followed by
            // method, type, date and seekFirst. Only the meaning of the first Guid differs
            // (section here), so calling the wrong variant compiles and sends the Guid to a
            // different operation.
            return Channel.NewLsReport3(section, method, type, date, seekFirst);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsReport NewLsReport4(System.Guid techAsset, string method, string type, System.Nullable<System.DateTime> date, bool seekFirst)
        {
            // Like NewLsReport3, but the leading Guid is passed as techAsset.
            return Channel.NewLsReport4(techAsset, method, type, date, seekFirst);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsReport NewLsReport5(System.Guid job, string method, string type, System.Nullable<System.DateTime> date, bool seekFirst)
        {
            // Like NewLsReport3, but the leading Guid is passed as job.
            return Channel.NewLsReport5(job, method, type, date, seekFirst);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertLsReport(LsReport lsReport)
        {
            return Channel.InsertLsReport(lsReport);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateLsReport(LsReport lsReport)
        {
            return Channel.UpdateLsReport(lsReport);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteLsReport(LsReport lsReport, System.DateTime undoPoint, string user, string workstation, int options)
        {
            // Deletes a report through the shared delete shape. The ObjectState reply is returned
            // as received.
            return Channel.DeleteLsReport(lsReport, undoPoint, user, workstation, options);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsInspection LSINSPS(string criteria, string orderBy, int skip, int take)
        {
            // Paged query for inspections. The two ShortList methods below take the same four
            // arguments but return arrays of lighter list types.
            return Channel.LSINSPS(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public NavigatorObjects[] LSINSPNavigatorShortList(string criteria, string orderBy, int skip, int take)
        {
            // Returns the NavigatorObjects array exactly as received, without a null check. A
            // caller iterating the result handles an empty or absent array itself.
            return Channel.LSINSPNavigatorShortList(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TreeViewObjects[] LSINSPTreeViewShortList(string criteria, string orderBy, int skip, int take)
        {
            // Same arguments as LSINSPNavigatorShortList, but the reply is typed as
            // TreeViewObjects[]. The two methods are separate operations, so identical criteria
            // can produce differently shaped results.
            return Channel.LSINSPTreeViewShortList(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsInspection FindLsInspectionByPK(System.Guid pk)
        {
            return Channel.FindLsInspectionByPK(pk);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsInspection FindLsInspectionByLateralAndKeyAndTypeAndDate(System.Guid lateral, string key, string type, System.Nullable<System.DateTime> date)
        {
            // Adds the lateral Guid in front of the key, type and date of
            // FindLsInspectionByKeyAndTypeAndDate. key and type are both strings, so their order
            // matters at each call site.
            return Channel.FindLsInspectionByLateralAndKeyAndTypeAndDate(lateral, key, type, date);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsInspection FindLsInspectionByKeyAndTypeAndDate(string key, string type, System.Nullable<System.DateTime> date)
        {
            // The lookup without the lateral Guid. date may be null and is forwarded as null.
            return Channel.FindLsInspectionByKeyAndTypeAndDate(key, type, date);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsInspection NewLsInspection1(string key, string type, System.Nullable<System.DateTime> date)
        {
            return Channel.NewLsInspection1(key, type, date);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsInspection NewLsInspection2(TORLATIX.ValvaRia.Data.EF.LSINSP _object)
        {
            return Channel.NewLsInspection2(_object);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsInspection NewLsInspection3(System.Guid lateralSection, string key, string type, System.Nullable<System.DateTime> date, bool seekFirst)
        {
            // This factory binds the inspection to a lateralSection Guid, while the find methods
            // above take a lateral Guid. The parameter names differ, and the service decides what
            // each Guid must refer to.
            return Channel.NewLsInspection3(lateralSection, key, type, date, seekFirst);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertLsInspection(LsInspection lsInspection)
        {
            return Channel.InsertLsInspection(lsInspection);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateLsInspection(LsInspection lsInspection)
        {
            // Update forwards the inspection object unchanged and returns the service's
            // ObjectState.
            return Channel.UpdateLsInspection(lsInspection);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteLsInspection(LsInspection lsInspection, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteLsInspection(lsInspection, undoPoint, user, workstation, options);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsObservation LSOBSS(string criteria, string orderBy, int skip, int take)
        {
            // Paged query for observations with the shared four-argument shape.
            return Channel.LSOBSS(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsObservation FindLsObservationByPK(System.Guid pk)
        {
            return Channel.FindLsObservationByPK(pk);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsObservation FindLsObservationByDistanceAndOrOpCode(System.Nullable<decimal> distance, string opCode)
        {
            // distance is Nullable<decimal>, so null and 0m are different inputs and both are sent
            // as given. Which of distance or opCode may be left empty is not decided here.
            return Channel.FindLsObservationByDistanceAndOrOpCode(distance, opCode);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsObservation NewLsObservation1(System.Nullable<decimal> distance, string opCode)
        {
            // Factory with the same two arguments as the lookup above.
            return Channel.NewLsObservation1(distance, opCode);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsObservation NewLsObservation2(TORLATIX.ValvaRia.Data.EF.LSOBS _object)
        {
            return Channel.NewLsObservation2(_object);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsObservation NewLsObservation3(System.Guid inspection, System.Nullable<decimal> distance, string opCode, bool seekFirst)
        {
            // Adds the owning inspection Guid and seekFirst around the distance and opCode of
            // NewLsObservation1.
            return Channel.NewLsObservation3(inspection, distance, opCode, seekFirst);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertLsObservation(LsObservation lsObservation)
        {
            return Channel.InsertLsObservation(lsObservation);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateLsObservation(LsObservation lsObservation)
        {
            return Channel.UpdateLsObservation(lsObservation);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteLsObservation(LsObservation lsObservation, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteLsObservation(lsObservation, undoPoint, user, workstation, options);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsObsMM LSOBSMMS(string criteria, string orderBy, int skip, int take)
        {
            // Paged query for observation multimedia records.
            return Channel.LSOBSMMS(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsObsMM FindLsObsMMByPK(System.Guid pk)
        {
            return Channel.FindLsObsMMByPK(pk);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsObsMM FindLsObsMMByFileName(string fileName)
        {
            // fileName is sent exactly as typed, with no path normalization or case folding here.
            // For example, "a.jpg" and "A.JPG" reach the service as different strings.
            return Channel.FindLsObsMMByFileName(fileName);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsObsMM FindLsObsMMByObservationAndFileName(System.Guid observation, string fileName)
        {
            // Narrows the file-name lookup to one observation Guid. The same as-typed handling of
            // fileName applies.
            return Channel.FindLsObsMMByObservationAndFileName(observation, fileName);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsObsMM NewLsObsMM1(string fileName, string type)
        {
            // Both fileName and type are strings, so an argument swap compiles and sends the type
            // as a file name.
            return Channel.NewLsObsMM1(fileName, type);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsObsMM NewLsObsMM2(TORLATIX.ValvaRia.Data.EF.LSOBSMM _object)
        {
            return Channel.NewLsObsMM2(_object);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsObsMM NewLsObsMM3(System.Guid observation, string fileName, string type, bool seekFirst)
        {
            // Adds the observation Guid and seekFirst to the arguments of NewLsObsMM1.
            return Channel.NewLsObsMM3(observation, fileName, type, seekFirst);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertLsObsMM(LsObsMM lsObsMM)
        {
            return Channel.InsertLsObsMM(lsObsMM);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateLsObsMM(LsObsMM lsObsMM)
        {
            return Channel.UpdateLsObsMM(lsObsMM);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteLsObsMM(LsObsMM lsObsMM, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteLsObsMM(lsObsMM, undoPoint, user, workstation, options);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsObsStat LSOBSSTATS(string criteria, string orderBy, int skip, int take)
        {
            // Paged query for observation statistics.
            return Channel.LSOBSSTATS(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsObsStat FindLsObsStatByPK(System.Guid pk)
        {
            return Channel.FindLsObsStatByPK(pk);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsObsStat FindLsObsStatByType(string type)
        {
            return Channel.FindLsObsStatByType(type);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsObsStat FindLsObsStatByObservationAndType(System.Guid observation, string type)
        {
            // The type lookup scoped to one observation Guid. The unscoped form is
            // FindLsObsStatByType.
            return Channel.FindLsObsStatByObservationAndType(observation, type);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsObsStat NewLsObsStat1(string type)
        {
            return Channel.NewLsObsStat1(type);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsObsStat NewLsObsStat2(TORLATIX.ValvaRia.Data.EF.LSOBSSTAT _object)
        {
            return Channel.NewLsObsStat2(_object);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsObsStat NewLsObsStat3(System.Guid observation, string type, bool seekFirst)
        {
            // Binds the new statistics object to an observation Guid and forwards seekFirst
            // unchanged.
            return Channel.NewLsObsStat3(observation, type, seekFirst);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertLsObsStat(LsObsStat lsObsStat)
        {
            return Channel.InsertLsObsStat(lsObsStat);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateLsObsStat(LsObsStat lsObsStat)
        {
            return Channel.UpdateLsObsStat(lsObsStat);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteLsObsStat(LsObsStat lsObsStat, System.DateTime undoPoint, string user, string workstation, int options)
        {
            // Deletes through the shared signature. The user and workstation strings are passed
            // without checks.
            return Channel.DeleteLsObsStat(lsObsStat, undoPoint, user, workstation, options);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsMes LSMESS(string criteria, string orderBy, int skip, int take)
        {
            // Paged query for LsMes records with the shared shape.
            return Channel.LSMESS(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsMes FindLsMesByPK(System.Guid pk)
        {
            return Channel.FindLsMesByPK(pk);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsMes FindLsMesByNameAndOrTypeAndOrDate(string name, string type, System.Nullable<System.DateTime> date)
        {
            // name, type and date are all forwarded as given, and date may be null. How omitted
            // values widen the match is decided by the service.
            return Channel.FindLsMesByNameAndOrTypeAndOrDate(name, type, date);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LsMes FindLsMesByInspectionAndNameAndOrTypeAndOrDate(System.Guid inspection, string name, string type, System.Nullable<System.DateTime> date)
        {
            // The same lookup, limited to one inspection Guid that is passed first.
            return Channel.FindLsMesByInspectionAndNameAndOrTypeAndOrDate(inspection, name, type, date);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Docu NewDocu1(string fileName, string filePath, string type, bool seekFirst)
        {
            // fileName and filePath travel as separate strings and are not combined or checked
            // here. A path that already includes the file name is sent as it stands.
            return Channel.NewDocu1(fileName, filePath, type, seekFirst);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Docu NewDocu2(TORLATIX.ValvaRia.Data.EF.DOCU _object)
        {
            // Sends the Data.EF DOCU entity to the service and receives a Docu built from it.
            return Channel.NewDocu2(_object);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertDocu(Docu docu)
        {
            return Channel.InsertDocu(docu);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateDocu(Docu docu)
        {
            return Channel.UpdateDocu(docu);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteDocu(Docu docu, System.DateTime undoPoint, string user, string workstation, int options)
        {
            // Deletes a document through the shared delete signature.
            return Channel.DeleteDocu(docu, undoPoint, user, workstation, options);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DocuX DOCUXS(string criteria, string orderBy, int skip, int take)
        {
            // Paged query for DocuX records with the shared four-argument shape.
            return Channel.DOCUXS(criteria, orderBy, skip, take);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DocuX FindDocuXByPK(System.Guid pk)
        {
            return Channel.FindDocuXByPK(pk);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DocuX FindDocuXByObjectAndDocument(System.Guid tableDir, System.Guid @record, System.Guid document)
        {
            // tableDir, record and document are three Guids, so an argument swap compiles
            // unnoticed. @record is the verbatim identifier, as in the LsPX methods.
            return Channel.FindDocuXByObjectAndDocument(tableDir, @record, document);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DocuX NewDocuX1(System.Guid tableDir, System.Guid @record, System.Guid document, bool seekFirst)
        {
            // Repeats the three Guids of FindDocuXByObjectAndDocument, with seekFirst appended and
            // forwarded unchanged.
            return Channel.NewDocuX1(tableDir, @record, document, seekFirst);
        }
    }
}
