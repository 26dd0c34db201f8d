/*
 * Forwards user-class, user-symbol, user-column, section-report, inspection, observation and
 * related operations to a remote service through the WCF channel held by the ClientBase base
 * class. Each method passes its arguments unchanged to the same-named operation on base.Channel
 * and returns its result, so all validation, lookup and persistence happen remotely. Most entity
 * families follow one shape: a paged query over criteria, orderBy, skip and take; lookups by
 * primary key or by other fields; numbered New factories; and Insert, Update and Delete returning
 * an ObjectState. All calls share one channel, which WCF opens on first use.
 */
#pragma warning disable 1591

namespace TORLATIX.ValvaRia.Database.UserService {
    
    
    public partial class UserServiceClient : System.ServiceModel.ClientBase<TORLATIX.ValvaRia.Database.UserService.IUserService>, TORLATIX.ValvaRia.Database.UserService.IUserService {
        
        /// <summary>
        /// Deletes the given UserVariant remotely and returns the ObjectState the service reports.
        /// NoInlining, here and on every method below, stops the JIT from folding the wrapper into
        /// its caller, so each call keeps its own stack frame. undoPoint is a non-nullable
        /// DateTime, so a caller that never sets it sends DateTime.MinValue. options is a plain int
        /// sent without checks, and its values mean only what the service makes of them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteUserVariant(TORLATIX.ValvaRia.Business.UserVariant sysVariant, System.DateTime undoPoint, string user, string workstation, int options) {
            // If the channel has faulted, this call throws before reaching the service, and calls
            // keep failing until the client is replaced. A service-side failure arrives as a
            // FaultException or CommunicationException, which no wrapper in this class catches.
            return base.Channel.DeleteUserVariant(sysVariant, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Runs the paged UserClass query. criteria and orderBy go over as raw strings and skip and
        /// take as given: skip 20 and take 10 arrive as 20 and 10. Nothing here rejects negative
        /// counts or null strings, so the service decides what they mean. The return type is a
        /// single UserClass, not an array like SECINSPNavigatorShortList's.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.UserClass USRCLASSS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.USRCLASSS(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Fetches one UserClass by its Guid primary key. Whether an unknown key yields null or a
        /// fault is decided by the service.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.UserClass FindUserClassByPK(System.Guid pk) {
            return base.Channel.FindUserClassByPK(pk);
        }
        
        /// <summary>
        /// number is nullable here, unlike in NewUserClass1, so a lookup can be sent with null for
        /// it. key and type are both strings and are matched by position only, so swapping them
        /// still compiles but sends a different query.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.UserClass FindUserClassByKeyAndOrTypeAndOrNumber(string key, string type, System.Nullable<decimal> number) {
            return base.Channel.FindUserClassByKeyAndOrTypeAndOrNumber(key, type, number);
        }
        
        /// <summary>
        /// Takes the same three values as FindUserClassByKeyAndOrTypeAndOrNumber, preceded by a
        /// template Guid. The order is template, key, type, number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.UserClass FindUserClassByTemplateAndKeyAndOrTypeAndOrNumber(System.Guid template, string key, string type, System.Nullable<decimal> number) {
            return base.Channel.FindUserClassByTemplateAndKeyAndOrTypeAndOrNumber(template, key, type, number);
        }
        
        /// <summary>
        /// Asks the service to build a UserClass from key, type and number. number is a
        /// non-nullable decimal, so every call sends a value, and a defaulted argument sends 0. The
        /// object comes back to the caller; InsertUserClass is the separate call that sends a
        /// UserClass and returns an ObjectState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.UserClass NewUserClass1(string key, string type, decimal number) {
            return base.Channel.NewUserClass1(key, type, number);
        }
        
        /// <summary>
        /// Sends an existing USRCLASS Entity Framework row. The row is serialized into the request,
        /// so changes the service makes to its copy do not appear on the caller's instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.UserClass NewUserClass2(TORLATIX.ValvaRia.Data.EF.USRCLASS _object) {
            return base.Channel.NewUserClass2(_object);
        }
        
        /// <summary>
        /// Same values as NewUserClass1, with a template Guid first and a seekFirst flag last. The
        /// flag is sent as is, and its effect is decided by the service.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.UserClass NewUserClass3(System.Guid template, string key, string type, decimal number, bool seekFirst) {
            return base.Channel.NewUserClass3(template, key, type, number, seekFirst);
        }
        
        /// <summary>
        /// Inserts the UserClass remotely. Because usrClass is serialized, any value the service
        /// assigns reaches the caller only through the returned ObjectState or a later lookup such
        /// as FindUserClassByPK, not through usrClass itself.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertUserClass(TORLATIX.ValvaRia.Business.UserClass usrClass) {
            return base.Channel.InsertUserClass(usrClass);
        }
        
        /// <summary>
        /// Works like InsertUserClass: one serialized UserClass goes out and one ObjectState comes
        /// back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateUserClass(TORLATIX.ValvaRia.Business.UserClass usrClass) {
            return base.Channel.UpdateUserClass(usrClass);
        }
        
        /// <summary>
        /// Every Delete method in this file takes undoPoint, user, workstation and options in this
        /// same order after the entity. A caller can therefore build these four values once and
        /// pass them to any of them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteUserClass(TORLATIX.ValvaRia.Business.UserClass usrClass, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteUserClass(usrClass, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Paged UserSymbol query, with the same argument shape and single-object return as
        /// USRCLASSS.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.UserSymbol USRSYMBOLS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.USRSYMBOLS(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Fetches one UserSymbol by its Guid primary key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.UserSymbol FindUserSymbolByPK(System.Guid pk) {
            return base.Channel.FindUserSymbolByPK(pk);
        }
        
        /// <summary>
        /// iconID and type are both strings matched by position. Passing them swapped compiles but
        /// queries the wrong fields.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.UserSymbol FindUserSymbolByIconIDAndOrType(string iconID, string type) {
            return base.Channel.FindUserSymbolByIconIDAndOrType(iconID, type);
        }
        
        /// <summary>
        /// Adds a template Guid in front of the same iconID and type pair as
        /// FindUserSymbolByIconIDAndOrType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.UserSymbol FindUserSymbolByTemplateAndIconIDAndOrType(System.Guid template, string iconID, string type) {
            return base.Channel.FindUserSymbolByTemplateAndIconIDAndOrType(template, iconID, type);
        }
        
        /// <summary>
        /// Takes three strings in the order iconID, type, key. The compiler cannot catch a mix-up
        /// among them, and key appears here though neither lookup above takes it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.UserSymbol NewUserSymbol1(string iconID, string type, string key) {
            return base.Channel.NewUserSymbol1(iconID, type, key);
        }
        
        /// <summary>
        /// Sends a USRSYMBOL row. Like NewUserClass2, it serializes the row, so the caller's
        /// instance is not changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.UserSymbol NewUserSymbol2(TORLATIX.ValvaRia.Data.EF.USRSYMBOL _object) {
            return base.Channel.NewUserSymbol2(_object);
        }
        
        /// <summary>
        /// Takes a template Guid first and seekFirst last, with the three strings between them in
        /// NewUserSymbol1's order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.UserSymbol NewUserSymbol3(System.Guid template, string iconID, string type, string key, bool seekFirst) {
            return base.Channel.NewUserSymbol3(template, iconID, type, key, seekFirst);
        }
        
        /// <summary>
        /// Inserts the UserSymbol remotely. The returned ObjectState is the only result on this
        /// side; usrSymbol itself is not updated.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertUserSymbol(TORLATIX.ValvaRia.Business.UserSymbol usrSymbol) {
            return base.Channel.InsertUserSymbol(usrSymbol);
        }
        
        /// <summary>
        /// Updates the UserSymbol remotely and returns the service's ObjectState for the update.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateUserSymbol(TORLATIX.ValvaRia.Business.UserSymbol usrSymbol) {
            return base.Channel.UpdateUserSymbol(usrSymbol);
        }
        
        /// <summary>
        /// Deletes the UserSymbol remotely, using the shared undoPoint, user, workstation and
        /// options arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteUserSymbol(TORLATIX.ValvaRia.Business.UserSymbol usrSymbol, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteUserSymbol(usrSymbol, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Paged UserColumn query. criteria, orderBy, skip and take are passed through unchecked,
        /// as in the other paged queries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.UserColumn USRCOLS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.USRCOLS(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Fetches one UserColumn by its Guid primary key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.UserColumn FindUserColumnByPK(System.Guid pk) {
            return base.Channel.FindUserColumnByPK(pk);
        }
        
        /// <summary>
        /// boundTableDir is a nullable Guid, so null can be sent. What a null binding table matches
        /// is decided by the service.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.UserColumn FindUserColumnByBinding(System.Nullable<System.Guid> boundTableDir, string boundColumn) {
            return base.Channel.FindUserColumnByBinding(boundTableDir, boundColumn);
        }
        
        /// <summary>
        /// template and programView are both non-nullable Guids matched by position, so swapping
        /// them compiles. They are followed by the nullable boundTableDir and the boundColumn
        /// string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.UserColumn FindUserColumnByTemplateAndProgViewAndBinding(System.Guid template, System.Guid programView, System.Nullable<System.Guid> boundTableDir, string boundColumn) {
            return base.Channel.FindUserColumnByTemplateAndProgViewAndBinding(template, programView, boundTableDir, boundColumn);
        }
        
        /// <summary>
        /// Builds a UserColumn from its binding and a caption. boundColumn and caption are both
        /// strings, so their order is the only thing separating them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.UserColumn NewUserColumn1(System.Nullable<System.Guid> boundTableDir, string boundColumn, string caption) {
            return base.Channel.NewUserColumn1(boundTableDir, boundColumn, caption);
        }
        
        /// <summary>
        /// Deletes a SecHistory entry remotely with the shared undo, user, workstation and options
        /// arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteSecHistory(TORLATIX.ValvaRia.Business.SecHistory secHistory, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteSecHistory(secHistory, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Paged SecPX query, returning a single SecPX.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecPX SECPXS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.SECPXS(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Fetches one SecPX by its Guid primary key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecPX FindSecPXByPK(System.Guid pk) {
            return base.Channel.FindSecPXByPK(pk);
        }
        
        /// <summary>
        /// tableDir, record and participant are all Guids, so argument order is the only thing
        /// tying each value to its field. asType is a string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecPX FindSecPXByObjectAndParticipant(System.Guid tableDir, System.Guid record, System.Guid participant, string asType) {
            return base.Channel.FindSecPXByObjectAndParticipant(tableDir, record, participant, asType);
        }
        
        /// <summary>
        /// Takes the same four values as FindSecPXByObjectAndParticipant, in the same order, plus
        /// seekFirst, so one argument list serves both calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecPX NewSecPX1(System.Guid tableDir, System.Guid record, System.Guid participant, string asType, bool seekFirst) {
            return base.Channel.NewSecPX1(tableDir, record, participant, asType, seekFirst);
        }
        
        /// <summary>
        /// Sends a SECPX row, which is serialized like the other row-based New methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecPX NewSecPX2(TORLATIX.ValvaRia.Data.EF.SECPX _object) {
            return base.Channel.NewSecPX2(_object);
        }
        
        /// <summary>
        /// Inserts the SecPX remotely and returns the reported ObjectState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertSecPX(TORLATIX.ValvaRia.Business.SecPX secPX) {
            return base.Channel.InsertSecPX(secPX);
        }
        
        /// <summary>
        /// Updates the SecPX remotely and returns the reported ObjectState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateSecPX(TORLATIX.ValvaRia.Business.SecPX secPX) {
            return base.Channel.UpdateSecPX(secPX);
        }
        
        /// <summary>
        /// Deletes the SecPX remotely with the shared four trailing arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteSecPX(TORLATIX.ValvaRia.Business.SecPX secPX, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteSecPX(secPX, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Paged SecStatistics query, returning a single SecStatistics.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecStatistics SECSTATS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.SECSTATS(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Fetches one SecStatistics by its Guid primary key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecStatistics FindSecStatisticsByPK(System.Guid pk) {
            return base.Channel.FindSecStatisticsByPK(pk);
        }
        
        /// <summary>
        /// Looks up SecStatistics by the type string alone. A null or empty type is passed through
        /// to the service unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecStatistics FindSecStatisticsByType(string type) {
            return base.Channel.FindSecStatisticsByType(type);
        }
        
        /// <summary>
        /// Narrows the type lookup with an inspection Guid, which comes first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecStatistics FindSecStatisticsByInspectionAndType(System.Guid inspection, string type) {
            return base.Channel.FindSecStatisticsByInspectionAndType(inspection, type);
        }
        
        /// <summary>
        /// Builds a SecStatistics from a type string only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecStatistics NewSecStatistics1(string type) {
            return base.Channel.NewSecStatistics1(type);
        }
        
        /// <summary>
        /// Sends a SECSTAT row for conversion on the service.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecStatistics NewSecStatistics2(TORLATIX.ValvaRia.Data.EF.SECSTAT _object) {
            return base.Channel.NewSecStatistics2(_object);
        }
        
        /// <summary>
        /// Uses the inspection and type order of FindSecStatisticsByInspectionAndType, plus
        /// seekFirst.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecStatistics NewSecStatistics3(System.Guid inspection, string type, bool seekFirst) {
            return base.Channel.NewSecStatistics3(inspection, type, seekFirst);
        }
        
        /// <summary>
        /// Inserts the SecStatistics remotely and returns the reported ObjectState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertSecStatistics(TORLATIX.ValvaRia.Business.SecStatistics secStatistics) {
            return base.Channel.InsertSecStatistics(secStatistics);
        }
        
        /// <summary>
        /// Updates the SecStatistics remotely and returns the reported ObjectState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateSecStatistics(TORLATIX.ValvaRia.Business.SecStatistics secStatistics) {
            return base.Channel.UpdateSecStatistics(secStatistics);
        }
        
        /// <summary>
        /// Deletes the SecStatistics remotely with the shared four trailing arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteSecStatistics(TORLATIX.ValvaRia.Business.SecStatistics secStatistics, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteSecStatistics(secStatistics, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Paged SecReport query, returning a single SecReport.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecReport SECREPS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.SECREPS(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Fetches one SecReport by its Guid primary key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecReport FindSecReportByPK(System.Guid pk) {
            return base.Channel.FindSecReportByPK(pk);
        }
        
        /// <summary>
        /// method and type are both strings matched by position. date is nullable, so null can be
        /// sent for it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecReport FindSecReportByMethodAndTypeAndDate(string method, string type, System.Nullable<System.DateTime> date) {
            return base.Channel.FindSecReportByMethodAndTypeAndDate(method, type, date);
        }
        
        /// <summary>
        /// Adds a section Guid in front of the method, type and date values of
        /// FindSecReportByMethodAndTypeAndDate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecReport FindSecReportBySectionAndMethodAndTypeAndDate(System.Guid section, string method, string type, System.Nullable<System.DateTime> date) {
            return base.Channel.FindSecReportBySectionAndMethodAndTypeAndDate(section, method, type, date);
        }
        
        /// <summary>
        /// Builds a SecReport from method, type and an optional date, with no owning Guid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecReport NewSecReport1(string method, string type, System.Nullable<System.DateTime> date) {
            return base.Channel.NewSecReport1(method, type, date);
        }
        
        /// <summary>
        /// Sends a SECREP row for conversion on the service.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecReport NewSecReport2(TORLATIX.ValvaRia.Data.EF.SECREP _object) {
            return base.Channel.NewSecReport2(_object);
        }
        
        /// <summary>
        /// NewSecReport3, NewSecReport4 and NewSecReport5 have identical parameter types. They
        /// differ only in how the first Guid is named: section, techAsset or job.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecReport NewSecReport3(System.Guid section, string method, string type, System.Nullable<System.DateTime> date, bool seekFirst) {
            return base.Channel.NewSecReport3(section, method, type, date, seekFirst);
        }
        
        /// <summary>
        /// The Guid is read as a techAsset only because this method was chosen. Calling
        /// NewSecReport3 or NewSecReport5 with the same Guid also compiles and sends it as a
        /// section or job.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecReport NewSecReport4(System.Guid techAsset, string method, string type, System.Nullable<System.DateTime> date, bool seekFirst) {
            return base.Channel.NewSecReport4(techAsset, method, type, date, seekFirst);
        }
        
        /// <summary>
        /// job variant of the shared NewSecReport3 shape. Here the leading Guid travels as the job.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecReport NewSecReport5(System.Guid job, string method, string type, System.Nullable<System.DateTime> date, bool seekFirst) {
            return base.Channel.NewSecReport5(job, method, type, date, seekFirst);
        }
        
        /// <summary>
        /// Inserts the SecReport remotely and returns the reported ObjectState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertSecReport(TORLATIX.ValvaRia.Business.SecReport secReport) {
            return base.Channel.InsertSecReport(secReport);
        }
        
        /// <summary>
        /// Updates the SecReport remotely and returns the reported ObjectState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateSecReport(TORLATIX.ValvaRia.Business.SecReport secReport) {
            return base.Channel.UpdateSecReport(secReport);
        }
        
        /// <summary>
        /// Deletes the SecReport remotely with the shared four trailing arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteSecReport(TORLATIX.ValvaRia.Business.SecReport secReport, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteSecReport(secReport, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Paged SecInspection query, returning a single SecInspection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecInspection SECINSPS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.SECINSPS(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Takes the same four arguments as SECINSPS but returns an array of NavigatorObjects. The
        /// wrapper does not replace a null array with an empty one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NavigatorObjects[] SECINSPNavigatorShortList(string criteria, string orderBy, int skip, int take) {
            return base.Channel.SECINSPNavigatorShortList(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Same arguments again, returning TreeViewObjects as an array, with the same pass-through
        /// of whatever the service sends.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TreeViewObjects[] SECINSPTreeViewShortList(string criteria, string orderBy, int skip, int take) {
            return base.Channel.SECINSPTreeViewShortList(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Fetches one SecInspection by its Guid primary key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecInspection FindSecInspectionByPK(System.Guid pk) {
            return base.Channel.FindSecInspectionByPK(pk);
        }
        
        /// <summary>
        /// Takes the order section, key, type, date. NewSecInspection3 uses the same order followed
        /// by seekFirst, so one argument list serves both.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecInspection FindSecInspectionBySectionAndKeyAndTypeAndDate(System.Guid section, string key, string type, System.Nullable<System.DateTime> date) {
            return base.Channel.FindSecInspectionBySectionAndKeyAndTypeAndDate(section, key, type, date);
        }
        
        /// <summary>
        /// Same lookup without the section Guid. key and type are both strings and must not be
        /// swapped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecInspection FindSecInspectionByKeyAndTypeAndDate(string key, string type, System.Nullable<System.DateTime> date) {
            return base.Channel.FindSecInspectionByKeyAndTypeAndDate(key, type, date);
        }
        
        /// <summary>
        /// Builds a SecInspection from key, type and an optional date. A null date is sent as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecInspection NewSecInspection1(string key, string type, System.Nullable<System.DateTime> date) {
            return base.Channel.NewSecInspection1(key, type, date);
        }
        
        /// <summary>
        /// Sends a SECINSP row for conversion on the service.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecInspection NewSecInspection2(TORLATIX.ValvaRia.Data.EF.SECINSP _object) {
            return base.Channel.NewSecInspection2(_object);
        }
        
        /// <summary>
        /// Takes the argument order of FindSecInspectionBySectionAndKeyAndTypeAndDate, plus
        /// seekFirst.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecInspection NewSecInspection3(System.Guid section, string key, string type, System.Nullable<System.DateTime> date, bool seekFirst) {
            return base.Channel.NewSecInspection3(section, key, type, date, seekFirst);
        }
        
        /// <summary>
        /// Inserts the SecInspection remotely and returns the reported ObjectState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertSecInspection(TORLATIX.ValvaRia.Business.SecInspection secInspection) {
            return base.Channel.InsertSecInspection(secInspection);
        }
        
        /// <summary>
        /// Updates the SecInspection remotely and returns the reported ObjectState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateSecInspection(TORLATIX.ValvaRia.Business.SecInspection secInspection) {
            return base.Channel.UpdateSecInspection(secInspection);
        }
        
        /// <summary>
        /// Deletes the SecInspection remotely with the shared four trailing arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteSecInspection(TORLATIX.ValvaRia.Business.SecInspection secInspection, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteSecInspection(secInspection, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Paged SecObservation query, returning a single SecObservation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecObservation SECOBSS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.SECOBSS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Fetches one SecObservation by its Guid primary key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecObservation FindSecObservationByPK(System.Guid pk) {
            return base.Channel.FindSecObservationByPK(pk);
        }

        /// <summary>
        /// distance is a nullable decimal and opCode a string. Either can be sent as null, and the
        /// service decides how that filters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecObservation FindSecObservationByDistanceAndOrOpCode(System.Nullable<decimal> distance, string opCode) {
            return base.Channel.FindSecObservationByDistanceAndOrOpCode(distance, opCode);
        }
        
        /// <summary>
        /// Adds an inspection Guid in front of the same distance and opCode pair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecObservation FindSecObservationByInspectionAndDistanceAndOrOpCode(System.Guid inspection, System.Nullable<decimal> distance, string opCode) {
            return base.Channel.FindSecObservationByInspectionAndDistanceAndOrOpCode(inspection, distance, opCode);
        }
        
        /// <summary>
        /// Builds a SecObservation from an optional distance and an opCode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecObservation NewSecObservation1(System.Nullable<decimal> distance, string opCode) {
            return base.Channel.NewSecObservation1(distance, opCode);
        }
        
        /// <summary>
        /// Sends a SECOBS row for conversion on the service.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecObservation NewSecObservation2(TORLATIX.ValvaRia.Data.EF.SECOBS _object) {
            return base.Channel.NewSecObservation2(_object);
        }
        
        /// <summary>
        /// Uses the inspection, distance and opCode order of
        /// FindSecObservationByInspectionAndDistanceAndOrOpCode, plus seekFirst.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecObservation NewSecObservation3(System.Guid inspection, System.Nullable<decimal> distance, string opCode, bool seekFirst) {
            return base.Channel.NewSecObservation3(inspection, distance, opCode, seekFirst);
        }
        
        /// <summary>
        /// Inserts the SecObservation remotely and returns the reported ObjectState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertSecObservation(TORLATIX.ValvaRia.Business.SecObservation secObservation) {
            return base.Channel.InsertSecObservation(secObservation);
        }
        
        /// <summary>
        /// Updates the SecObservation remotely and returns the reported ObjectState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateSecObservation(TORLATIX.ValvaRia.Business.SecObservation secObservation) {
            return base.Channel.UpdateSecObservation(secObservation);
        }
        
        /// <summary>
        /// Deletes the SecObservation remotely with the shared four trailing arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteSecObservation(TORLATIX.ValvaRia.Business.SecObservation secObservation, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteSecObservation(secObservation, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Paged SecObsMM query, returning a single SecObsMM.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecObsMM SECOBSMMS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.SECOBSMMS(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Fetches one SecObsMM by its Guid primary key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecObsMM FindSecObsMMByPK(System.Guid pk) {
            return base.Channel.FindSecObsMMByPK(pk);
        }

        /// <summary>
        /// Looks up a SecObsMM by its fileName string, which is sent exactly as given with no
        /// trimming or case change here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecObsMM FindSecObsMMByFileName(string fileName) {
            return base.Channel.FindSecObsMMByFileName(fileName);
        }
        
        /// <summary>
        /// Narrows the fileName lookup with an observation Guid, which comes first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecObsMM FindSecObsMMByObservationAndFileName(System.Guid observation, string fileName) {
            return base.Channel.FindSecObsMMByObservationAndFileName(observation, fileName);
        }
        
        /// <summary>
        /// fileName and type are both strings matched by position, so swapping them compiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecObsMM NewSecObsMM1(string fileName, string type) {
            return base.Channel.NewSecObsMM1(fileName, type);
        }
        
        /// <summary>
        /// Sends a SECOBSMM row for conversion on the service.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecObsMM NewSecObsMM2(TORLATIX.ValvaRia.Data.EF.SECOBSMM _object) {
            return base.Channel.NewSecObsMM2(_object);
        }
        
        /// <summary>
        /// Takes the order observation, fileName, type, seekFirst, which matches
        /// FindSecObsMMByObservationAndFileName with type and the flag added.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecObsMM NewSecObsMM3(System.Guid observation, string fileName, string type, bool seekFirst) {
            return base.Channel.NewSecObsMM3(observation, fileName, type, seekFirst);
        }
        
        /// <summary>
        /// Inserts the SecObsMM remotely and returns the reported ObjectState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertSecObsMM(TORLATIX.ValvaRia.Business.SecObsMM secObsMM) {
            return base.Channel.InsertSecObsMM(secObsMM);
        }
        
        /// <summary>
        /// Updates the SecObsMM remotely and returns the reported ObjectState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateSecObsMM(TORLATIX.ValvaRia.Business.SecObsMM secObsMM) {
            return base.Channel.UpdateSecObsMM(secObsMM);
        }
        
        /// <summary>
        /// Deletes the SecObsMM remotely with the shared four trailing arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteSecObsMM(TORLATIX.ValvaRia.Business.SecObsMM secObsMM, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteSecObsMM(secObsMM, undoPoint, user, workstation, options);
        }
        
        /// <summary>
        /// Paged SecObsStat query, with the same pass-through of criteria, orderBy, skip and take.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecObsStat SECOBSSTATS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.SECOBSSTATS(criteria, orderBy, skip, take);
        }
        
        /// <summary>
        /// Fetches one SecObsStat by its Guid primary key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecObsStat FindSecObsStatByPK(System.Guid pk) {
            return base.Channel.FindSecObsStatByPK(pk);
        }
        
        /// <summary>
        /// Looks up a SecObsStat by its type string alone, forwarded unchanged like every other
        /// argument in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.SecObsStat FindSecObsStatByType(string type) {
            return base.Channel.FindSecObsStatByType(type);
        }
    }
}
