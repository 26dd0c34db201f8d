// The client side of the data service's user database contract (076 TORLATIX.ValvaRia.DataService.IUserService), as a
// service reference declares it: the operations UserServiceClient calls, with the service's parameter names, which
// name the message parts.
namespace TORLATIX.ValvaRia.Database.UserService {
    using System;
    using TORLATIX.ValvaRia.Business;
    using TORLATIX.ValvaRia.Data.EF;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="UserService.IUserService", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IUserService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteUserVariant", ReplyAction="http://tempuri.org/IUserService/DeleteUserVariantResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteUserVariant(TORLATIX.ValvaRia.Business.UserVariant sysVariant, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/USRCLASSS", ReplyAction="http://tempuri.org/IUserService/USRCLASSSResponse")]
        TORLATIX.ValvaRia.Business.UserClass USRCLASSS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindUserClassByPK", ReplyAction="http://tempuri.org/IUserService/FindUserClassByPKResponse")]
        TORLATIX.ValvaRia.Business.UserClass FindUserClassByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindUserClassByKeyAndOrTypeAndOrNumber", ReplyAction="http://tempuri.org/IUserService/FindUserClassByKeyAndOrTypeAndOrNumberResponse")]
        TORLATIX.ValvaRia.Business.UserClass FindUserClassByKeyAndOrTypeAndOrNumber(string key, string type, System.Nullable<decimal> number);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindUserClassByTemplateAndKeyAndOrTypeAndOrNumber", ReplyAction="http://tempuri.org/IUserService/FindUserClassByTemplateAndKeyAndOrTypeAndOrNumberResponse")]
        TORLATIX.ValvaRia.Business.UserClass FindUserClassByTemplateAndKeyAndOrTypeAndOrNumber(System.Guid template, string key, string type, System.Nullable<decimal> number);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewUserClass1", ReplyAction="http://tempuri.org/IUserService/NewUserClass1Response")]
        TORLATIX.ValvaRia.Business.UserClass NewUserClass1(string key, string type, decimal number);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewUserClass2", ReplyAction="http://tempuri.org/IUserService/NewUserClass2Response")]
        TORLATIX.ValvaRia.Business.UserClass NewUserClass2(TORLATIX.ValvaRia.Data.EF.USRCLASS _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewUserClass3", ReplyAction="http://tempuri.org/IUserService/NewUserClass3Response")]
        TORLATIX.ValvaRia.Business.UserClass NewUserClass3(System.Guid template, string key, string type, decimal number, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertUserClass", ReplyAction="http://tempuri.org/IUserService/InsertUserClassResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertUserClass(TORLATIX.ValvaRia.Business.UserClass usrClass);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateUserClass", ReplyAction="http://tempuri.org/IUserService/UpdateUserClassResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateUserClass(TORLATIX.ValvaRia.Business.UserClass usrClass);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteUserClass", ReplyAction="http://tempuri.org/IUserService/DeleteUserClassResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteUserClass(TORLATIX.ValvaRia.Business.UserClass usrClass, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/USRSYMBOLS", ReplyAction="http://tempuri.org/IUserService/USRSYMBOLSResponse")]
        TORLATIX.ValvaRia.Business.UserSymbol USRSYMBOLS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindUserSymbolByPK", ReplyAction="http://tempuri.org/IUserService/FindUserSymbolByPKResponse")]
        TORLATIX.ValvaRia.Business.UserSymbol FindUserSymbolByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindUserSymbolByIconIDAndOrType", ReplyAction="http://tempuri.org/IUserService/FindUserSymbolByIconIDAndOrTypeResponse")]
        TORLATIX.ValvaRia.Business.UserSymbol FindUserSymbolByIconIDAndOrType(string iconID, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindUserSymbolByTemplateAndIconIDAndOrType", ReplyAction="http://tempuri.org/IUserService/FindUserSymbolByTemplateAndIconIDAndOrTypeResponse")]
        TORLATIX.ValvaRia.Business.UserSymbol FindUserSymbolByTemplateAndIconIDAndOrType(System.Guid template, string iconID, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewUserSymbol1", ReplyAction="http://tempuri.org/IUserService/NewUserSymbol1Response")]
        TORLATIX.ValvaRia.Business.UserSymbol NewUserSymbol1(string iconID, string type, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewUserSymbol2", ReplyAction="http://tempuri.org/IUserService/NewUserSymbol2Response")]
        TORLATIX.ValvaRia.Business.UserSymbol NewUserSymbol2(TORLATIX.ValvaRia.Data.EF.USRSYMBOL _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewUserSymbol3", ReplyAction="http://tempuri.org/IUserService/NewUserSymbol3Response")]
        TORLATIX.ValvaRia.Business.UserSymbol NewUserSymbol3(System.Guid template, string iconID, string type, string key, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertUserSymbol", ReplyAction="http://tempuri.org/IUserService/InsertUserSymbolResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertUserSymbol(TORLATIX.ValvaRia.Business.UserSymbol usrSymbol);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateUserSymbol", ReplyAction="http://tempuri.org/IUserService/UpdateUserSymbolResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateUserSymbol(TORLATIX.ValvaRia.Business.UserSymbol usrSymbol);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteUserSymbol", ReplyAction="http://tempuri.org/IUserService/DeleteUserSymbolResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteUserSymbol(TORLATIX.ValvaRia.Business.UserSymbol usrSymbol, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/USRCOLS", ReplyAction="http://tempuri.org/IUserService/USRCOLSResponse")]
        TORLATIX.ValvaRia.Business.UserColumn USRCOLS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindUserColumnByPK", ReplyAction="http://tempuri.org/IUserService/FindUserColumnByPKResponse")]
        TORLATIX.ValvaRia.Business.UserColumn FindUserColumnByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindUserColumnByBinding", ReplyAction="http://tempuri.org/IUserService/FindUserColumnByBindingResponse")]
        TORLATIX.ValvaRia.Business.UserColumn FindUserColumnByBinding(System.Nullable<System.Guid> boundTableDir, string boundColumn);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindUserColumnByTemplateAndProgViewAndBinding", ReplyAction="http://tempuri.org/IUserService/FindUserColumnByTemplateAndProgViewAndBindingResponse")]
        TORLATIX.ValvaRia.Business.UserColumn FindUserColumnByTemplateAndProgViewAndBinding(System.Guid template, System.Guid programView, System.Nullable<System.Guid> boundTableDir, string boundColumn);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewUserColumn1", ReplyAction="http://tempuri.org/IUserService/NewUserColumn1Response")]
        TORLATIX.ValvaRia.Business.UserColumn NewUserColumn1(System.Nullable<System.Guid> boundTableDir, string boundColumn, string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteSecHistory", ReplyAction="http://tempuri.org/IUserService/DeleteSecHistoryResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSecHistory(TORLATIX.ValvaRia.Business.SecHistory secHistory, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/SECPXS", ReplyAction="http://tempuri.org/IUserService/SECPXSResponse")]
        TORLATIX.ValvaRia.Business.SecPX SECPXS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecPXByPK", ReplyAction="http://tempuri.org/IUserService/FindSecPXByPKResponse")]
        TORLATIX.ValvaRia.Business.SecPX FindSecPXByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecPXByObjectAndParticipant", ReplyAction="http://tempuri.org/IUserService/FindSecPXByObjectAndParticipantResponse")]
        TORLATIX.ValvaRia.Business.SecPX FindSecPXByObjectAndParticipant(System.Guid tableDir, System.Guid record, System.Guid participant, string asType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecPX1", ReplyAction="http://tempuri.org/IUserService/NewSecPX1Response")]
        TORLATIX.ValvaRia.Business.SecPX NewSecPX1(System.Guid tableDir, System.Guid record, System.Guid participant, string asType, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecPX2", ReplyAction="http://tempuri.org/IUserService/NewSecPX2Response")]
        TORLATIX.ValvaRia.Business.SecPX NewSecPX2(TORLATIX.ValvaRia.Data.EF.SECPX _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertSecPX", ReplyAction="http://tempuri.org/IUserService/InsertSecPXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSecPX(TORLATIX.ValvaRia.Business.SecPX secPX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateSecPX", ReplyAction="http://tempuri.org/IUserService/UpdateSecPXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSecPX(TORLATIX.ValvaRia.Business.SecPX secPX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteSecPX", ReplyAction="http://tempuri.org/IUserService/DeleteSecPXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSecPX(TORLATIX.ValvaRia.Business.SecPX secPX, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/SECSTATS", ReplyAction="http://tempuri.org/IUserService/SECSTATSResponse")]
        TORLATIX.ValvaRia.Business.SecStatistics SECSTATS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecStatisticsByPK", ReplyAction="http://tempuri.org/IUserService/FindSecStatisticsByPKResponse")]
        TORLATIX.ValvaRia.Business.SecStatistics FindSecStatisticsByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecStatisticsByType", ReplyAction="http://tempuri.org/IUserService/FindSecStatisticsByTypeResponse")]
        TORLATIX.ValvaRia.Business.SecStatistics FindSecStatisticsByType(string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecStatisticsByInspectionAndType", ReplyAction="http://tempuri.org/IUserService/FindSecStatisticsByInspectionAndTypeResponse")]
        TORLATIX.ValvaRia.Business.SecStatistics FindSecStatisticsByInspectionAndType(System.Guid inspection, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecStatistics1", ReplyAction="http://tempuri.org/IUserService/NewSecStatistics1Response")]
        TORLATIX.ValvaRia.Business.SecStatistics NewSecStatistics1(string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecStatistics2", ReplyAction="http://tempuri.org/IUserService/NewSecStatistics2Response")]
        TORLATIX.ValvaRia.Business.SecStatistics NewSecStatistics2(TORLATIX.ValvaRia.Data.EF.SECSTAT _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecStatistics3", ReplyAction="http://tempuri.org/IUserService/NewSecStatistics3Response")]
        TORLATIX.ValvaRia.Business.SecStatistics NewSecStatistics3(System.Guid inspection, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertSecStatistics", ReplyAction="http://tempuri.org/IUserService/InsertSecStatisticsResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSecStatistics(TORLATIX.ValvaRia.Business.SecStatistics secStatistics);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateSecStatistics", ReplyAction="http://tempuri.org/IUserService/UpdateSecStatisticsResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSecStatistics(TORLATIX.ValvaRia.Business.SecStatistics secStatistics);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteSecStatistics", ReplyAction="http://tempuri.org/IUserService/DeleteSecStatisticsResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSecStatistics(TORLATIX.ValvaRia.Business.SecStatistics secStatistics, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/SECREPS", ReplyAction="http://tempuri.org/IUserService/SECREPSResponse")]
        TORLATIX.ValvaRia.Business.SecReport SECREPS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecReportByPK", ReplyAction="http://tempuri.org/IUserService/FindSecReportByPKResponse")]
        TORLATIX.ValvaRia.Business.SecReport FindSecReportByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecReportByMethodAndTypeAndDate", ReplyAction="http://tempuri.org/IUserService/FindSecReportByMethodAndTypeAndDateResponse")]
        TORLATIX.ValvaRia.Business.SecReport FindSecReportByMethodAndTypeAndDate(string method, string type, System.Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecReportBySectionAndMethodAndTypeAndDate", ReplyAction="http://tempuri.org/IUserService/FindSecReportBySectionAndMethodAndTypeAndDateResponse")]
        TORLATIX.ValvaRia.Business.SecReport FindSecReportBySectionAndMethodAndTypeAndDate(System.Guid section, string method, string type, System.Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecReport1", ReplyAction="http://tempuri.org/IUserService/NewSecReport1Response")]
        TORLATIX.ValvaRia.Business.SecReport NewSecReport1(string method, string type, System.Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecReport2", ReplyAction="http://tempuri.org/IUserService/NewSecReport2Response")]
        TORLATIX.ValvaRia.Business.SecReport NewSecReport2(TORLATIX.ValvaRia.Data.EF.SECREP _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecReport3", ReplyAction="http://tempuri.org/IUserService/NewSecReport3Response")]
        TORLATIX.ValvaRia.Business.SecReport NewSecReport3(System.Guid section, string method, string type, System.Nullable<System.DateTime> date, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecReport4", ReplyAction="http://tempuri.org/IUserService/NewSecReport4Response")]
        TORLATIX.ValvaRia.Business.SecReport NewSecReport4(System.Guid techAsset, string method, string type, System.Nullable<System.DateTime> date, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecReport5", ReplyAction="http://tempuri.org/IUserService/NewSecReport5Response")]
        TORLATIX.ValvaRia.Business.SecReport NewSecReport5(System.Guid job, string method, string type, System.Nullable<System.DateTime> date, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertSecReport", ReplyAction="http://tempuri.org/IUserService/InsertSecReportResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSecReport(TORLATIX.ValvaRia.Business.SecReport secReport);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateSecReport", ReplyAction="http://tempuri.org/IUserService/UpdateSecReportResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSecReport(TORLATIX.ValvaRia.Business.SecReport secReport);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteSecReport", ReplyAction="http://tempuri.org/IUserService/DeleteSecReportResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSecReport(TORLATIX.ValvaRia.Business.SecReport secReport, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/SECINSPS", ReplyAction="http://tempuri.org/IUserService/SECINSPSResponse")]
        TORLATIX.ValvaRia.Business.SecInspection SECINSPS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/SECINSPNavigatorShortList", ReplyAction="http://tempuri.org/IUserService/SECINSPNavigatorShortListResponse")]
        TORLATIX.ValvaRia.Business.NavigatorObjects[] SECINSPNavigatorShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/SECINSPTreeViewShortList", ReplyAction="http://tempuri.org/IUserService/SECINSPTreeViewShortListResponse")]
        TORLATIX.ValvaRia.Business.TreeViewObjects[] SECINSPTreeViewShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecInspectionByPK", ReplyAction="http://tempuri.org/IUserService/FindSecInspectionByPKResponse")]
        TORLATIX.ValvaRia.Business.SecInspection FindSecInspectionByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecInspectionBySectionAndKeyAndTypeAndDate", ReplyAction="http://tempuri.org/IUserService/FindSecInspectionBySectionAndKeyAndTypeAndDateResponse")]
        TORLATIX.ValvaRia.Business.SecInspection FindSecInspectionBySectionAndKeyAndTypeAndDate(System.Guid section, string key, string type, System.Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecInspectionByKeyAndTypeAndDate", ReplyAction="http://tempuri.org/IUserService/FindSecInspectionByKeyAndTypeAndDateResponse")]
        TORLATIX.ValvaRia.Business.SecInspection FindSecInspectionByKeyAndTypeAndDate(string key, string type, System.Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecInspection1", ReplyAction="http://tempuri.org/IUserService/NewSecInspection1Response")]
        TORLATIX.ValvaRia.Business.SecInspection NewSecInspection1(string key, string type, System.Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecInspection2", ReplyAction="http://tempuri.org/IUserService/NewSecInspection2Response")]
        TORLATIX.ValvaRia.Business.SecInspection NewSecInspection2(TORLATIX.ValvaRia.Data.EF.SECINSP _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecInspection3", ReplyAction="http://tempuri.org/IUserService/NewSecInspection3Response")]
        TORLATIX.ValvaRia.Business.SecInspection NewSecInspection3(System.Guid section, string key, string type, System.Nullable<System.DateTime> date, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertSecInspection", ReplyAction="http://tempuri.org/IUserService/InsertSecInspectionResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSecInspection(TORLATIX.ValvaRia.Business.SecInspection secInspection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateSecInspection", ReplyAction="http://tempuri.org/IUserService/UpdateSecInspectionResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSecInspection(TORLATIX.ValvaRia.Business.SecInspection secInspection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteSecInspection", ReplyAction="http://tempuri.org/IUserService/DeleteSecInspectionResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSecInspection(TORLATIX.ValvaRia.Business.SecInspection secInspection, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/SECOBSS", ReplyAction="http://tempuri.org/IUserService/SECOBSSResponse")]
        TORLATIX.ValvaRia.Business.SecObservation SECOBSS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecObservationByPK", ReplyAction="http://tempuri.org/IUserService/FindSecObservationByPKResponse")]
        TORLATIX.ValvaRia.Business.SecObservation FindSecObservationByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecObservationByDistanceAndOrOpCode", ReplyAction="http://tempuri.org/IUserService/FindSecObservationByDistanceAndOrOpCodeResponse")]
        TORLATIX.ValvaRia.Business.SecObservation FindSecObservationByDistanceAndOrOpCode(System.Nullable<decimal> distance, string opCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecObservationByInspectionAndDistanceAndOrOpCode", ReplyAction="http://tempuri.org/IUserService/FindSecObservationByInspectionAndDistanceAndOrOpCodeResponse")]
        TORLATIX.ValvaRia.Business.SecObservation FindSecObservationByInspectionAndDistanceAndOrOpCode(System.Guid inspection, System.Nullable<decimal> distance, string opCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecObservation1", ReplyAction="http://tempuri.org/IUserService/NewSecObservation1Response")]
        TORLATIX.ValvaRia.Business.SecObservation NewSecObservation1(System.Nullable<decimal> distance, string opCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecObservation2", ReplyAction="http://tempuri.org/IUserService/NewSecObservation2Response")]
        TORLATIX.ValvaRia.Business.SecObservation NewSecObservation2(TORLATIX.ValvaRia.Data.EF.SECOBS _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecObservation3", ReplyAction="http://tempuri.org/IUserService/NewSecObservation3Response")]
        TORLATIX.ValvaRia.Business.SecObservation NewSecObservation3(System.Guid inspection, System.Nullable<decimal> distance, string opCode, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertSecObservation", ReplyAction="http://tempuri.org/IUserService/InsertSecObservationResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSecObservation(TORLATIX.ValvaRia.Business.SecObservation secObservation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateSecObservation", ReplyAction="http://tempuri.org/IUserService/UpdateSecObservationResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSecObservation(TORLATIX.ValvaRia.Business.SecObservation secObservation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteSecObservation", ReplyAction="http://tempuri.org/IUserService/DeleteSecObservationResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSecObservation(TORLATIX.ValvaRia.Business.SecObservation secObservation, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/SECOBSMMS", ReplyAction="http://tempuri.org/IUserService/SECOBSMMSResponse")]
        TORLATIX.ValvaRia.Business.SecObsMM SECOBSMMS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecObsMMByPK", ReplyAction="http://tempuri.org/IUserService/FindSecObsMMByPKResponse")]
        TORLATIX.ValvaRia.Business.SecObsMM FindSecObsMMByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecObsMMByFileName", ReplyAction="http://tempuri.org/IUserService/FindSecObsMMByFileNameResponse")]
        TORLATIX.ValvaRia.Business.SecObsMM FindSecObsMMByFileName(string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecObsMMByObservationAndFileName", ReplyAction="http://tempuri.org/IUserService/FindSecObsMMByObservationAndFileNameResponse")]
        TORLATIX.ValvaRia.Business.SecObsMM FindSecObsMMByObservationAndFileName(System.Guid observation, string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecObsMM1", ReplyAction="http://tempuri.org/IUserService/NewSecObsMM1Response")]
        TORLATIX.ValvaRia.Business.SecObsMM NewSecObsMM1(string fileName, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecObsMM2", ReplyAction="http://tempuri.org/IUserService/NewSecObsMM2Response")]
        TORLATIX.ValvaRia.Business.SecObsMM NewSecObsMM2(TORLATIX.ValvaRia.Data.EF.SECOBSMM _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecObsMM3", ReplyAction="http://tempuri.org/IUserService/NewSecObsMM3Response")]
        TORLATIX.ValvaRia.Business.SecObsMM NewSecObsMM3(System.Guid observation, string fileName, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertSecObsMM", ReplyAction="http://tempuri.org/IUserService/InsertSecObsMMResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSecObsMM(TORLATIX.ValvaRia.Business.SecObsMM secObsMM);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateSecObsMM", ReplyAction="http://tempuri.org/IUserService/UpdateSecObsMMResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSecObsMM(TORLATIX.ValvaRia.Business.SecObsMM secObsMM);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteSecObsMM", ReplyAction="http://tempuri.org/IUserService/DeleteSecObsMMResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSecObsMM(TORLATIX.ValvaRia.Business.SecObsMM secObsMM, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/SECOBSSTATS", ReplyAction="http://tempuri.org/IUserService/SECOBSSTATSResponse")]
        TORLATIX.ValvaRia.Business.SecObsStat SECOBSSTATS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecObsStatByPK", ReplyAction="http://tempuri.org/IUserService/FindSecObsStatByPKResponse")]
        TORLATIX.ValvaRia.Business.SecObsStat FindSecObsStatByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecObsStatByType", ReplyAction="http://tempuri.org/IUserService/FindSecObsStatByTypeResponse")]
        TORLATIX.ValvaRia.Business.SecObsStat FindSecObsStatByType(string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecObsStatByObservationAndType", ReplyAction="http://tempuri.org/IUserService/FindSecObsStatByObservationAndTypeResponse")]
        TORLATIX.ValvaRia.Business.SecObsStat FindSecObsStatByObservationAndType(System.Guid observation, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecObsStat1", ReplyAction="http://tempuri.org/IUserService/NewSecObsStat1Response")]
        TORLATIX.ValvaRia.Business.SecObsStat NewSecObsStat1(string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecObsStat2", ReplyAction="http://tempuri.org/IUserService/NewSecObsStat2Response")]
        TORLATIX.ValvaRia.Business.SecObsStat NewSecObsStat2(TORLATIX.ValvaRia.Data.EF.SECOBSSTAT _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecObsStat3", ReplyAction="http://tempuri.org/IUserService/NewSecObsStat3Response")]
        TORLATIX.ValvaRia.Business.SecObsStat NewSecObsStat3(System.Guid observation, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertSecObsStat", ReplyAction="http://tempuri.org/IUserService/InsertSecObsStatResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSecObsStat(TORLATIX.ValvaRia.Business.SecObsStat secObsStat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateSecObsStat", ReplyAction="http://tempuri.org/IUserService/UpdateSecObsStatResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSecObsStat(TORLATIX.ValvaRia.Business.SecObsStat secObsStat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteSecObsStat", ReplyAction="http://tempuri.org/IUserService/DeleteSecObsStatResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSecObsStat(TORLATIX.ValvaRia.Business.SecObsStat secObsStat, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/SECMESS", ReplyAction="http://tempuri.org/IUserService/SECMESSResponse")]
        TORLATIX.ValvaRia.Business.SecMes SECMESS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecMesByPK", ReplyAction="http://tempuri.org/IUserService/FindSecMesByPKResponse")]
        TORLATIX.ValvaRia.Business.SecMes FindSecMesByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecMesByNameAndOrTypeAndOrDate", ReplyAction="http://tempuri.org/IUserService/FindSecMesByNameAndOrTypeAndOrDateResponse")]
        TORLATIX.ValvaRia.Business.SecMes FindSecMesByNameAndOrTypeAndOrDate(string name, string type, Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecMesByInspectionAndNameAndOrTypeAndOrDate", ReplyAction="http://tempuri.org/IUserService/FindSecMesByInspectionAndNameAndOrTypeAndOrDateResponse")]
        TORLATIX.ValvaRia.Business.SecMes FindSecMesByInspectionAndNameAndOrTypeAndOrDate(System.Guid inspection, string name, string type, Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecMes1", ReplyAction="http://tempuri.org/IUserService/NewSecMes1Response")]
        TORLATIX.ValvaRia.Business.SecMes NewSecMes1(string name, string type, Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecMes2", ReplyAction="http://tempuri.org/IUserService/NewSecMes2Response")]
        TORLATIX.ValvaRia.Business.SecMes NewSecMes2(TORLATIX.ValvaRia.Data.EF.SECMES _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecMes3", ReplyAction="http://tempuri.org/IUserService/NewSecMes3Response")]
        TORLATIX.ValvaRia.Business.SecMes NewSecMes3(System.Guid inspection, string name, string type, Nullable<System.DateTime> date, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertSecMes", ReplyAction="http://tempuri.org/IUserService/InsertSecMesResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSecMes(TORLATIX.ValvaRia.Business.SecMes secMes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateSecMes", ReplyAction="http://tempuri.org/IUserService/UpdateSecMesResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSecMes(TORLATIX.ValvaRia.Business.SecMes secMes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteSecMes", ReplyAction="http://tempuri.org/IUserService/DeleteSecMesResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSecMes(TORLATIX.ValvaRia.Business.SecMes secMes, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/SECMPS", ReplyAction="http://tempuri.org/IUserService/SECMPSResponse")]
        TORLATIX.ValvaRia.Business.SecMesPoint SECMPS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecMesPointByPK", ReplyAction="http://tempuri.org/IUserService/FindSecMesPointByPKResponse")]
        TORLATIX.ValvaRia.Business.SecMesPoint FindSecMesPointByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeObsStatByObservationAndType", ReplyAction="http://tempuri.org/IUserService/FindNodeObsStatByObservationAndTypeResponse")]
        TORLATIX.ValvaRia.Business.NodeObsStat FindNodeObsStatByObservationAndType(System.Guid observation, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeObsStat1", ReplyAction="http://tempuri.org/IUserService/NewNodeObsStat1Response")]
        TORLATIX.ValvaRia.Business.NodeObsStat NewNodeObsStat1(string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeObsStat2", ReplyAction="http://tempuri.org/IUserService/NewNodeObsStat2Response")]
        TORLATIX.ValvaRia.Business.NodeObsStat NewNodeObsStat2(TORLATIX.ValvaRia.Data.EF.NODOBSSTAT _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeObsStat3", ReplyAction="http://tempuri.org/IUserService/NewNodeObsStat3Response")]
        TORLATIX.ValvaRia.Business.NodeObsStat NewNodeObsStat3(System.Guid observation, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertNodeObsStat", ReplyAction="http://tempuri.org/IUserService/InsertNodeObsStatResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertNodeObsStat(TORLATIX.ValvaRia.Business.NodeObsStat nodeObsStat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateNodeObsStat", ReplyAction="http://tempuri.org/IUserService/UpdateNodeObsStatResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateNodeObsStat(TORLATIX.ValvaRia.Business.NodeObsStat nodeObsStat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteNodeObsStat", ReplyAction="http://tempuri.org/IUserService/DeleteNodeObsStatResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteNodeObsStat(TORLATIX.ValvaRia.Business.NodeObsStat nodeObsStat, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NODUDCS", ReplyAction="http://tempuri.org/IUserService/NODUDCSResponse")]
        TORLATIX.ValvaRia.Business.NodeUdc NODUDCS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeUdcByPK", ReplyAction="http://tempuri.org/IUserService/FindNodeUdcByPKResponse")]
        TORLATIX.ValvaRia.Business.NodeUdc FindNodeUdcByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeUdcByDescription", ReplyAction="http://tempuri.org/IUserService/FindNodeUdcByDescriptionResponse")]
        TORLATIX.ValvaRia.Business.NodeUdc FindNodeUdcByDescription(string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeUdc1", ReplyAction="http://tempuri.org/IUserService/NewNodeUdc1Response")]
        TORLATIX.ValvaRia.Business.NodeUdc NewNodeUdc1(string description, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeUdc2", ReplyAction="http://tempuri.org/IUserService/NewNodeUdc2Response")]
        TORLATIX.ValvaRia.Business.NodeUdc NewNodeUdc2(TORLATIX.ValvaRia.Data.EF.NODUDC _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertNodeUdc", ReplyAction="http://tempuri.org/IUserService/InsertNodeUdcResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertNodeUdc(TORLATIX.ValvaRia.Business.NodeUdc nodeUdc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateNodeUdc", ReplyAction="http://tempuri.org/IUserService/UpdateNodeUdcResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateNodeUdc(TORLATIX.ValvaRia.Business.NodeUdc nodeUdc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteNodeUdc", ReplyAction="http://tempuri.org/IUserService/DeleteNodeUdcResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteNodeUdc(TORLATIX.ValvaRia.Business.NodeUdc nodeUdc, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NODUDFS", ReplyAction="http://tempuri.org/IUserService/NODUDFSResponse")]
        TORLATIX.ValvaRia.Business.NodeUdf NODUDFS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeUdfByPK", ReplyAction="http://tempuri.org/IUserService/FindNodeUdfByPKResponse")]
        TORLATIX.ValvaRia.Business.NodeUdf FindNodeUdfByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeUdfByCaption", ReplyAction="http://tempuri.org/IUserService/FindNodeUdfByCaptionResponse")]
        TORLATIX.ValvaRia.Business.NodeUdf FindNodeUdfByCaption(string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeUdfByUserDefinedClassAndCaption", ReplyAction="http://tempuri.org/IUserService/FindNodeUdfByUserDefinedClassAndCaptionResponse")]
        TORLATIX.ValvaRia.Business.NodeUdf FindNodeUdfByUserDefinedClassAndCaption(Nullable<System.Guid> udc, string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeUdfByTableDirAndUserDefinedClassAndCaption", ReplyAction="http://tempuri.org/IUserService/FindNodeUdfByTableDirAndUserDefinedClassAndCaptionResponse")]
        TORLATIX.ValvaRia.Business.NodeUdf FindNodeUdfByTableDirAndUserDefinedClassAndCaption(System.Guid tdir, Nullable<System.Guid> udc, string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeUdf1", ReplyAction="http://tempuri.org/IUserService/NewNodeUdf1Response")]
        TORLATIX.ValvaRia.Business.NodeUdf NewNodeUdf1(string caption, string dataType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeUdf2", ReplyAction="http://tempuri.org/IUserService/NewNodeUdf2Response")]
        TORLATIX.ValvaRia.Business.NodeUdf NewNodeUdf2(TORLATIX.ValvaRia.Data.EF.NODUDF _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeUdf3", ReplyAction="http://tempuri.org/IUserService/NewNodeUdf3Response")]
        TORLATIX.ValvaRia.Business.NodeUdf NewNodeUdf3(Nullable<System.Guid> udc, string caption, string dataType, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeUdf4", ReplyAction="http://tempuri.org/IUserService/NewNodeUdf4Response")]
        TORLATIX.ValvaRia.Business.NodeUdf NewNodeUdf4(Nullable<System.Guid> tdir, Nullable<System.Guid> udc, string caption, string dataType, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertNodeUdf", ReplyAction="http://tempuri.org/IUserService/InsertNodeUdfResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertNodeUdf(TORLATIX.ValvaRia.Business.NodeUdf nodeUdf);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateNodeUdf", ReplyAction="http://tempuri.org/IUserService/UpdateNodeUdfResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateNodeUdf(TORLATIX.ValvaRia.Business.NodeUdf nodeUdf);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteNodeUdf", ReplyAction="http://tempuri.org/IUserService/DeleteNodeUdfResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteNodeUdf(TORLATIX.ValvaRia.Business.NodeUdf nodeUdf, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NODUDVS", ReplyAction="http://tempuri.org/IUserService/NODUDVSResponse")]
        TORLATIX.ValvaRia.Business.NodeUdv NODUDVS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeUdvByPK", ReplyAction="http://tempuri.org/IUserService/FindNodeUdvByPKResponse")]
        TORLATIX.ValvaRia.Business.NodeUdv FindNodeUdvByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeUdvByRecordAndUserDefinedField", ReplyAction="http://tempuri.org/IUserService/FindNodeUdvByRecordAndUserDefinedFieldResponse")]
        TORLATIX.ValvaRia.Business.NodeUdv FindNodeUdvByRecordAndUserDefinedField(System.Guid record, System.Guid udf);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeUdv1", ReplyAction="http://tempuri.org/IUserService/NewNodeUdv1Response")]
        TORLATIX.ValvaRia.Business.NodeUdv NewNodeUdv1(string value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeUdv2", ReplyAction="http://tempuri.org/IUserService/NewNodeUdv2Response")]
        TORLATIX.ValvaRia.Business.NodeUdv NewNodeUdv2(TORLATIX.ValvaRia.Data.EF.NODUDV _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeUdv3", ReplyAction="http://tempuri.org/IUserService/NewNodeUdv3Response")]
        TORLATIX.ValvaRia.Business.NodeUdv NewNodeUdv3(System.Guid record, System.Guid udf, string value, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertNodeUdv", ReplyAction="http://tempuri.org/IUserService/InsertNodeUdvResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertNodeUdv(TORLATIX.ValvaRia.Business.NodeUdv nodeUdv);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateNodeUdv", ReplyAction="http://tempuri.org/IUserService/UpdateNodeUdvResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateNodeUdv(TORLATIX.ValvaRia.Business.NodeUdv nodeUdv);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteNodeUdv", ReplyAction="http://tempuri.org/IUserService/DeleteNodeUdvResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteNodeUdv(TORLATIX.ValvaRia.Business.NodeUdv nodeUdv, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NODMESS", ReplyAction="http://tempuri.org/IUserService/NODMESSResponse")]
        TORLATIX.ValvaRia.Business.NodeMes NODMESS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeMesByPK", ReplyAction="http://tempuri.org/IUserService/FindNodeMesByPKResponse")]
        TORLATIX.ValvaRia.Business.NodeMes FindNodeMesByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeMesByNameAndOrTypeAndOrDate", ReplyAction="http://tempuri.org/IUserService/FindNodeMesByNameAndOrTypeAndOrDateResponse")]
        TORLATIX.ValvaRia.Business.NodeMes FindNodeMesByNameAndOrTypeAndOrDate(string name, string type, Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeMesByInspectionAndNameAndOrTypeAndOrDate", ReplyAction="http://tempuri.org/IUserService/FindNodeMesByInspectionAndNameAndOrTypeAndOrDateResponse")]
        TORLATIX.ValvaRia.Business.NodeMes FindNodeMesByInspectionAndNameAndOrTypeAndOrDate(System.Guid inspection, string name, string type, Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeMes1", ReplyAction="http://tempuri.org/IUserService/NewNodeMes1Response")]
        TORLATIX.ValvaRia.Business.NodeMes NewNodeMes1(string name, string type, Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeMes2", ReplyAction="http://tempuri.org/IUserService/NewNodeMes2Response")]
        TORLATIX.ValvaRia.Business.NodeMes NewNodeMes2(TORLATIX.ValvaRia.Data.EF.NODMES _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeMes3", ReplyAction="http://tempuri.org/IUserService/NewNodeMes3Response")]
        TORLATIX.ValvaRia.Business.NodeMes NewNodeMes3(System.Guid inspection, string name, string type, Nullable<System.DateTime> date, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertNodeMes", ReplyAction="http://tempuri.org/IUserService/InsertNodeMesResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertNodeMes(TORLATIX.ValvaRia.Business.NodeMes nodeMes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateNodeMes", ReplyAction="http://tempuri.org/IUserService/UpdateNodeMesResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateNodeMes(TORLATIX.ValvaRia.Business.NodeMes nodeMes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteNodeMes", ReplyAction="http://tempuri.org/IUserService/DeleteNodeMesResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteNodeMes(TORLATIX.ValvaRia.Business.NodeMes nodeMes, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NODMPS", ReplyAction="http://tempuri.org/IUserService/NODMPSResponse")]
        TORLATIX.ValvaRia.Business.NodeMesPoint NODMPS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeMesPointByPK", ReplyAction="http://tempuri.org/IUserService/FindNodeMesPointByPKResponse")]
        TORLATIX.ValvaRia.Business.NodeMesPoint FindNodeMesPointByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeMesPointByMeasurementAndNumberAndOrState", ReplyAction="http://tempuri.org/IUserService/FindNodeMesPointByMeasurementAndNumberAndOrStateResponse")]
        TORLATIX.ValvaRia.Business.NodeMesPoint FindNodeMesPointByMeasurementAndNumberAndOrState(System.Guid measurement, int number, Nullable<int> state);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeMesPointByMeasurementAndPoint", ReplyAction="http://tempuri.org/IUserService/FindNodeMesPointByMeasurementAndPointResponse")]
        TORLATIX.ValvaRia.Business.NodeMesPoint FindNodeMesPointByMeasurementAndPoint(System.Guid measurement, Nullable<decimal> x, Nullable<decimal> y, Nullable<decimal> z);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeMesPoint1", ReplyAction="http://tempuri.org/IUserService/NewNodeMesPoint1Response")]
        TORLATIX.ValvaRia.Business.NodeMesPoint NewNodeMesPoint1(int number, Nullable<int> state);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeMesPoint2", ReplyAction="http://tempuri.org/IUserService/NewNodeMesPoint2Response")]
        TORLATIX.ValvaRia.Business.NodeMesPoint NewNodeMesPoint2(TORLATIX.ValvaRia.Data.EF.NODMP _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeMesPoint3", ReplyAction="http://tempuri.org/IUserService/NewNodeMesPoint3Response")]
        TORLATIX.ValvaRia.Business.NodeMesPoint NewNodeMesPoint3(Nullable<decimal> x, Nullable<decimal> y, Nullable<decimal> z, Nullable<int> state);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeMesPoint4", ReplyAction="http://tempuri.org/IUserService/NewNodeMesPoint4Response")]
        TORLATIX.ValvaRia.Business.NodeMesPoint NewNodeMesPoint4(int number, Nullable<int> state, System.Guid measurement, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertNodeMesPoint", ReplyAction="http://tempuri.org/IUserService/InsertNodeMesPointResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertNodeMesPoint(TORLATIX.ValvaRia.Business.NodeMesPoint nodeMesPoint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateNodeMesPoint", ReplyAction="http://tempuri.org/IUserService/UpdateNodeMesPointResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateNodeMesPoint(TORLATIX.ValvaRia.Business.NodeMesPoint nodeMesPoint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteNodeMesPoint", ReplyAction="http://tempuri.org/IUserService/DeleteNodeMesPointResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteNodeMesPoint(TORLATIX.ValvaRia.Business.NodeMesPoint nodeMesPoint, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/SECTIONS", ReplyAction="http://tempuri.org/IUserService/SECTIONSResponse")]
        TORLATIX.ValvaRia.Business.Section SECTIONS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/SECTIONNavigatorShortList", ReplyAction="http://tempuri.org/IUserService/SECTIONNavigatorShortListResponse")]
        TORLATIX.ValvaRia.Business.NavigatorObjects[] SECTIONNavigatorShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/SECTIONTreeViewShortList", ReplyAction="http://tempuri.org/IUserService/SECTIONTreeViewShortListResponse")]
        TORLATIX.ValvaRia.Business.TreeViewObjects[] SECTIONTreeViewShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSectionByPK", ReplyAction="http://tempuri.org/IUserService/FindSectionByPKResponse")]
        TORLATIX.ValvaRia.Business.Section FindSectionByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSectionByKey", ReplyAction="http://tempuri.org/IUserService/FindSectionByKeyResponse")]
        TORLATIX.ValvaRia.Business.Section FindSectionByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSectionByProjectAndKey", ReplyAction="http://tempuri.org/IUserService/FindSectionByProjectAndKeyResponse")]
        TORLATIX.ValvaRia.Business.Section FindSectionByProjectAndKey(System.Guid project, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSectionByProjectAndLegAndKey", ReplyAction="http://tempuri.org/IUserService/FindSectionByProjectAndLegAndKeyResponse")]
        TORLATIX.ValvaRia.Business.Section FindSectionByProjectAndLegAndKey(System.Guid project, Nullable<System.Guid> leg, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSection1", ReplyAction="http://tempuri.org/IUserService/NewSection1Response")]
        TORLATIX.ValvaRia.Business.Section NewSection1(string key, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSection2", ReplyAction="http://tempuri.org/IUserService/NewSection2Response")]
        TORLATIX.ValvaRia.Business.Section NewSection2(TORLATIX.ValvaRia.Data.EF.SECTION _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSection3", ReplyAction="http://tempuri.org/IUserService/NewSection3Response")]
        TORLATIX.ValvaRia.Business.Section NewSection3(System.Guid project, string key, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertSection", ReplyAction="http://tempuri.org/IUserService/InsertSectionResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSection(TORLATIX.ValvaRia.Business.Section section);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateSection", ReplyAction="http://tempuri.org/IUserService/UpdateSectionResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSection(TORLATIX.ValvaRia.Business.Section section);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteSection", ReplyAction="http://tempuri.org/IUserService/DeleteSectionResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSection(TORLATIX.ValvaRia.Business.Section section, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/SECSOCS", ReplyAction="http://tempuri.org/IUserService/SECSOCSResponse")]
        TORLATIX.ValvaRia.Business.SecSocket SECSOCS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecSocketByPK", ReplyAction="http://tempuri.org/IUserService/FindSecSocketByPKResponse")]
        TORLATIX.ValvaRia.Business.SecSocket FindSecSocketByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecSocket2", ReplyAction="http://tempuri.org/IUserService/NewSecSocket2Response")]
        TORLATIX.ValvaRia.Business.SecSocket NewSecSocket2(TORLATIX.ValvaRia.Data.EF.SECSOC _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertSecSocket", ReplyAction="http://tempuri.org/IUserService/InsertSecSocketResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSecSocket(TORLATIX.ValvaRia.Business.SecSocket secSocket);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateSecSocket", ReplyAction="http://tempuri.org/IUserService/UpdateSecSocketResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSecSocket(TORLATIX.ValvaRia.Business.SecSocket secSocket);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteSecSocket", ReplyAction="http://tempuri.org/IUserService/DeleteSecSocketResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSecSocket(TORLATIX.ValvaRia.Business.SecSocket secSocket, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/SECHISTS", ReplyAction="http://tempuri.org/IUserService/SECHISTSResponse")]
        TORLATIX.ValvaRia.Business.SecHistory SECHISTS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecHistoryByPK", ReplyAction="http://tempuri.org/IUserService/FindSecHistoryByPKResponse")]
        TORLATIX.ValvaRia.Business.SecHistory FindSecHistoryByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecHistoryByTypeAndDate", ReplyAction="http://tempuri.org/IUserService/FindSecHistoryByTypeAndDateResponse")]
        TORLATIX.ValvaRia.Business.SecHistory FindSecHistoryByTypeAndDate(string type, System.Nullable<System.DateTime> enteringDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecHistoryBySectionAndTypeAndDate", ReplyAction="http://tempuri.org/IUserService/FindSecHistoryBySectionAndTypeAndDateResponse")]
        TORLATIX.ValvaRia.Business.SecHistory FindSecHistoryBySectionAndTypeAndDate(System.Guid node, string type, System.Nullable<System.DateTime> enteringDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecHistory1", ReplyAction="http://tempuri.org/IUserService/NewSecHistory1Response")]
        TORLATIX.ValvaRia.Business.SecHistory NewSecHistory1(string shortText, string type, string status, System.Nullable<System.DateTime> enteringDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecHistory2", ReplyAction="http://tempuri.org/IUserService/NewSecHistory2Response")]
        TORLATIX.ValvaRia.Business.SecHistory NewSecHistory2(TORLATIX.ValvaRia.Data.EF.SECHIST _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecHistory3", ReplyAction="http://tempuri.org/IUserService/NewSecHistory3Response")]
        TORLATIX.ValvaRia.Business.SecHistory NewSecHistory3(System.Guid section, string shortText, string type, string status, System.Nullable<System.DateTime> enteringDate, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertSecHistory", ReplyAction="http://tempuri.org/IUserService/InsertSecHistoryResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSecHistory(TORLATIX.ValvaRia.Business.SecHistory secHistory);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateSecHistory", ReplyAction="http://tempuri.org/IUserService/UpdateSecHistoryResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSecHistory(TORLATIX.ValvaRia.Business.SecHistory secHistory);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateNodePart", ReplyAction="http://tempuri.org/IUserService/UpdateNodePartResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateNodePart(TORLATIX.ValvaRia.Business.NodePart nodePart);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteNodePart", ReplyAction="http://tempuri.org/IUserService/DeleteNodePartResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteNodePart(TORLATIX.ValvaRia.Business.NodePart nodePart, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NODENTRYS", ReplyAction="http://tempuri.org/IUserService/NODENTRYSResponse")]
        TORLATIX.ValvaRia.Business.NodeEntry NODENTRYS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeEntryByPK", ReplyAction="http://tempuri.org/IUserService/FindNodeEntryByPKResponse")]
        TORLATIX.ValvaRia.Business.NodeEntry FindNodeEntryByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeEntryByNodeAndTypeAndKey", ReplyAction="http://tempuri.org/IUserService/FindNodeEntryByNodeAndTypeAndKeyResponse")]
        TORLATIX.ValvaRia.Business.NodeEntry FindNodeEntryByNodeAndTypeAndKey(System.Guid node, string type, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeEntry1", ReplyAction="http://tempuri.org/IUserService/NewNodeEntry1Response")]
        TORLATIX.ValvaRia.Business.NodeEntry NewNodeEntry1(string key, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeEntry2", ReplyAction="http://tempuri.org/IUserService/NewNodeEntry2Response")]
        TORLATIX.ValvaRia.Business.NodeEntry NewNodeEntry2(TORLATIX.ValvaRia.Data.EF.NODENTRY _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeEntry3", ReplyAction="http://tempuri.org/IUserService/NewNodeEntry3Response")]
        TORLATIX.ValvaRia.Business.NodeEntry NewNodeEntry3(string key, string type, System.Guid node, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertNodeEntry", ReplyAction="http://tempuri.org/IUserService/InsertNodeEntryResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertNodeEntry(TORLATIX.ValvaRia.Business.NodeEntry nodeEntry);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateNodeEntry", ReplyAction="http://tempuri.org/IUserService/UpdateNodeEntryResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateNodeEntry(TORLATIX.ValvaRia.Business.NodeEntry nodeEntry);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteNodeEntry", ReplyAction="http://tempuri.org/IUserService/DeleteNodeEntryResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteNodeEntry(TORLATIX.ValvaRia.Business.NodeEntry nodeEntry, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NODCOVERS", ReplyAction="http://tempuri.org/IUserService/NODCOVERSResponse")]
        TORLATIX.ValvaRia.Business.NodeCover NODCOVERS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeCoverByPK", ReplyAction="http://tempuri.org/IUserService/FindNodeCoverByPKResponse")]
        TORLATIX.ValvaRia.Business.NodeCover FindNodeCoverByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeCoverByNodeAndTypeAndKey", ReplyAction="http://tempuri.org/IUserService/FindNodeCoverByNodeAndTypeAndKeyResponse")]
        TORLATIX.ValvaRia.Business.NodeCover FindNodeCoverByNodeAndTypeAndKey(System.Guid node, string type, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeCover1", ReplyAction="http://tempuri.org/IUserService/NewNodeCover1Response")]
        TORLATIX.ValvaRia.Business.NodeCover NewNodeCover1(string key, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeCover2", ReplyAction="http://tempuri.org/IUserService/NewNodeCover2Response")]
        TORLATIX.ValvaRia.Business.NodeCover NewNodeCover2(TORLATIX.ValvaRia.Data.EF.NODCOVER _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeCover3", ReplyAction="http://tempuri.org/IUserService/NewNodeCover3Response")]
        TORLATIX.ValvaRia.Business.NodeCover NewNodeCover3(string key, string type, System.Guid node, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertNodeCover", ReplyAction="http://tempuri.org/IUserService/InsertNodeCoverResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertNodeCover(TORLATIX.ValvaRia.Business.NodeCover nodeCover);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateNodeCover", ReplyAction="http://tempuri.org/IUserService/UpdateNodeCoverResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateNodeCover(TORLATIX.ValvaRia.Business.NodeCover nodeCover);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteNodeCover", ReplyAction="http://tempuri.org/IUserService/DeleteNodeCoverResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteNodeCover(TORLATIX.ValvaRia.Business.NodeCover nodeCover, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NODBLDGS", ReplyAction="http://tempuri.org/IUserService/NODBLDGSResponse")]
        TORLATIX.ValvaRia.Business.NodeBuilding NODBLDGS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeBuildingByPK", ReplyAction="http://tempuri.org/IUserService/FindNodeBuildingByPKResponse")]
        TORLATIX.ValvaRia.Business.NodeBuilding FindNodeBuildingByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeBuildingByNodeAndTypeAndKey", ReplyAction="http://tempuri.org/IUserService/FindNodeBuildingByNodeAndTypeAndKeyResponse")]
        TORLATIX.ValvaRia.Business.NodeBuilding FindNodeBuildingByNodeAndTypeAndKey(System.Guid node, string type, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeBuilding1", ReplyAction="http://tempuri.org/IUserService/NewNodeBuilding1Response")]
        TORLATIX.ValvaRia.Business.NodeBuilding NewNodeBuilding1(string key, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeBuilding2", ReplyAction="http://tempuri.org/IUserService/NewNodeBuilding2Response")]
        TORLATIX.ValvaRia.Business.NodeBuilding NewNodeBuilding2(TORLATIX.ValvaRia.Data.EF.NODBLDG _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeBuilding3", ReplyAction="http://tempuri.org/IUserService/NewNodeBuilding3Response")]
        TORLATIX.ValvaRia.Business.NodeBuilding NewNodeBuilding3(string key, string type, System.Guid node, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertNodeBuilding", ReplyAction="http://tempuri.org/IUserService/InsertNodeBuildingResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertNodeBuilding(TORLATIX.ValvaRia.Business.NodeBuilding nodeBuilding);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateNodeBuilding", ReplyAction="http://tempuri.org/IUserService/UpdateNodeBuildingResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateNodeBuilding(TORLATIX.ValvaRia.Business.NodeBuilding nodeBuilding);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteNodeBuilding", ReplyAction="http://tempuri.org/IUserService/DeleteNodeBuildingResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteNodeBuilding(TORLATIX.ValvaRia.Business.NodeBuilding nodeBuilding, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NODSTATS", ReplyAction="http://tempuri.org/IUserService/NODSTATSResponse")]
        TORLATIX.ValvaRia.Business.NodeStatistics NODSTATS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeStatisticsByPK", ReplyAction="http://tempuri.org/IUserService/FindNodeStatisticsByPKResponse")]
        TORLATIX.ValvaRia.Business.NodeStatistics FindNodeStatisticsByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeStatisticsByType", ReplyAction="http://tempuri.org/IUserService/FindNodeStatisticsByTypeResponse")]
        TORLATIX.ValvaRia.Business.NodeStatistics FindNodeStatisticsByType(string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeStatistics1", ReplyAction="http://tempuri.org/IUserService/NewNodeStatistics1Response")]
        TORLATIX.ValvaRia.Business.NodeStatistics NewNodeStatistics1(string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeStatistics2", ReplyAction="http://tempuri.org/IUserService/NewNodeStatistics2Response")]
        TORLATIX.ValvaRia.Business.NodeStatistics NewNodeStatistics2(TORLATIX.ValvaRia.Data.EF.NODSTAT _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeStatistics3", ReplyAction="http://tempuri.org/IUserService/NewNodeStatistics3Response")]
        TORLATIX.ValvaRia.Business.NodeStatistics NewNodeStatistics3(System.Guid inspection, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertNodeStatistics", ReplyAction="http://tempuri.org/IUserService/InsertNodeStatisticsResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertNodeStatistics(TORLATIX.ValvaRia.Business.NodeStatistics nodeStatistics);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateNodeStatistics", ReplyAction="http://tempuri.org/IUserService/UpdateNodeStatisticsResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateNodeStatistics(TORLATIX.ValvaRia.Business.NodeStatistics nodeStatistics);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteNodeStatistics", ReplyAction="http://tempuri.org/IUserService/DeleteNodeStatisticsResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteNodeStatistics(TORLATIX.ValvaRia.Business.NodeStatistics nodeStatistics, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NODREPS", ReplyAction="http://tempuri.org/IUserService/NODREPSResponse")]
        TORLATIX.ValvaRia.Business.NodeReport NODREPS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeReportByPK", ReplyAction="http://tempuri.org/IUserService/FindNodeReportByPKResponse")]
        TORLATIX.ValvaRia.Business.NodeReport FindNodeReportByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeReportByMethodAndTypeAndDate", ReplyAction="http://tempuri.org/IUserService/FindNodeReportByMethodAndTypeAndDateResponse")]
        TORLATIX.ValvaRia.Business.NodeReport FindNodeReportByMethodAndTypeAndDate(string method, string type, System.Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeReportByNodeAndMethodAndTypeAndDate", ReplyAction="http://tempuri.org/IUserService/FindNodeReportByNodeAndMethodAndTypeAndDateResponse")]
        TORLATIX.ValvaRia.Business.NodeReport FindNodeReportByNodeAndMethodAndTypeAndDate(System.Guid node, string method, string type, System.Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeReport1", ReplyAction="http://tempuri.org/IUserService/NewNodeReport1Response")]
        TORLATIX.ValvaRia.Business.NodeReport NewNodeReport1(string method, string type, System.Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeReport2", ReplyAction="http://tempuri.org/IUserService/NewNodeReport2Response")]
        TORLATIX.ValvaRia.Business.NodeReport NewNodeReport2(TORLATIX.ValvaRia.Data.EF.NODREP _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeReport3", ReplyAction="http://tempuri.org/IUserService/NewNodeReport3Response")]
        TORLATIX.ValvaRia.Business.NodeReport NewNodeReport3(System.Guid node, string method, string type, System.Nullable<System.DateTime> date, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeReport4", ReplyAction="http://tempuri.org/IUserService/NewNodeReport4Response")]
        TORLATIX.ValvaRia.Business.NodeReport NewNodeReport4(System.Guid techAsset, string method, string type, System.Nullable<System.DateTime> date, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeReport5", ReplyAction="http://tempuri.org/IUserService/NewNodeReport5Response")]
        TORLATIX.ValvaRia.Business.NodeReport NewNodeReport5(System.Guid job, string method, string type, System.Nullable<System.DateTime> date, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertNodeReport", ReplyAction="http://tempuri.org/IUserService/InsertNodeReportResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertNodeReport(TORLATIX.ValvaRia.Business.NodeReport nodeReport);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateNodeReport", ReplyAction="http://tempuri.org/IUserService/UpdateNodeReportResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateNodeReport(TORLATIX.ValvaRia.Business.NodeReport nodeReport);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteNodeReport", ReplyAction="http://tempuri.org/IUserService/DeleteNodeReportResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteNodeReport(TORLATIX.ValvaRia.Business.NodeReport nodeReport, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NODINSPS", ReplyAction="http://tempuri.org/IUserService/NODINSPSResponse")]
        TORLATIX.ValvaRia.Business.NodeInspection NODINSPS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NODINSPNavigatorShortList", ReplyAction="http://tempuri.org/IUserService/NODINSPNavigatorShortListResponse")]
        TORLATIX.ValvaRia.Business.NavigatorObjects[] NODINSPNavigatorShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NODINSPTreeViewShortList", ReplyAction="http://tempuri.org/IUserService/NODINSPTreeViewShortListResponse")]
        TORLATIX.ValvaRia.Business.TreeViewObjects[] NODINSPTreeViewShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeInspectionByPK", ReplyAction="http://tempuri.org/IUserService/FindNodeInspectionByPKResponse")]
        TORLATIX.ValvaRia.Business.NodeInspection FindNodeInspectionByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeInspectionByKeyAndTypeAndDate", ReplyAction="http://tempuri.org/IUserService/FindNodeInspectionByKeyAndTypeAndDateResponse")]
        TORLATIX.ValvaRia.Business.NodeInspection FindNodeInspectionByKeyAndTypeAndDate(string key, string type, System.Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeInspectionByNodeAndKeyAndTypeAndDate", ReplyAction="http://tempuri.org/IUserService/FindNodeInspectionByNodeAndKeyAndTypeAndDateResponse")]
        TORLATIX.ValvaRia.Business.NodeInspection FindNodeInspectionByNodeAndKeyAndTypeAndDate(System.Guid node, string key, string type, System.Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeInspection1", ReplyAction="http://tempuri.org/IUserService/NewNodeInspection1Response")]
        TORLATIX.ValvaRia.Business.NodeInspection NewNodeInspection1(string key, string type, System.Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeInspection2", ReplyAction="http://tempuri.org/IUserService/NewNodeInspection2Response")]
        TORLATIX.ValvaRia.Business.NodeInspection NewNodeInspection2(TORLATIX.ValvaRia.Data.EF.NODINSP _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeInspection3", ReplyAction="http://tempuri.org/IUserService/NewNodeInspection3Response")]
        TORLATIX.ValvaRia.Business.NodeInspection NewNodeInspection3(System.Guid node, string key, string type, System.Nullable<System.DateTime> date, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertNodeInspection", ReplyAction="http://tempuri.org/IUserService/InsertNodeInspectionResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertNodeInspection(TORLATIX.ValvaRia.Business.NodeInspection nodeInspection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateNodeInspection", ReplyAction="http://tempuri.org/IUserService/UpdateNodeInspectionResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateNodeInspection(TORLATIX.ValvaRia.Business.NodeInspection nodeInspection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteNodeInspection", ReplyAction="http://tempuri.org/IUserService/DeleteNodeInspectionResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteNodeInspection(TORLATIX.ValvaRia.Business.NodeInspection nodeInspection, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NODOBSS", ReplyAction="http://tempuri.org/IUserService/NODOBSSResponse")]
        TORLATIX.ValvaRia.Business.NodeObservation NODOBSS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeObservationByPK", ReplyAction="http://tempuri.org/IUserService/FindNodeObservationByPKResponse")]
        TORLATIX.ValvaRia.Business.NodeObservation FindNodeObservationByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeObservationByDepthAndOrOpCode", ReplyAction="http://tempuri.org/IUserService/FindNodeObservationByDepthAndOrOpCodeResponse")]
        TORLATIX.ValvaRia.Business.NodeObservation FindNodeObservationByDepthAndOrOpCode(System.Nullable<decimal> depth, string opCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeObservationByInspectionAndDepthAndOrOpCode", ReplyAction="http://tempuri.org/IUserService/FindNodeObservationByInspectionAndDepthAndOrOpCodeResponse")]
        TORLATIX.ValvaRia.Business.NodeObservation FindNodeObservationByInspectionAndDepthAndOrOpCode(System.Guid inspection, System.Nullable<decimal> depth, string opCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeObservation1", ReplyAction="http://tempuri.org/IUserService/NewNodeObservation1Response")]
        TORLATIX.ValvaRia.Business.NodeObservation NewNodeObservation1(System.Nullable<decimal> depth, string opCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeObservation2", ReplyAction="http://tempuri.org/IUserService/NewNodeObservation2Response")]
        TORLATIX.ValvaRia.Business.NodeObservation NewNodeObservation2(TORLATIX.ValvaRia.Data.EF.NODOBS _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeObservation3", ReplyAction="http://tempuri.org/IUserService/NewNodeObservation3Response")]
        TORLATIX.ValvaRia.Business.NodeObservation NewNodeObservation3(System.Guid inspection, System.Nullable<decimal> depth, string opCode, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertNodeObservation", ReplyAction="http://tempuri.org/IUserService/InsertNodeObservationResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertNodeObservation(TORLATIX.ValvaRia.Business.NodeObservation nodeObservation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateNodeObservation", ReplyAction="http://tempuri.org/IUserService/UpdateNodeObservationResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateNodeObservation(TORLATIX.ValvaRia.Business.NodeObservation nodeObservation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteNodeObservation", ReplyAction="http://tempuri.org/IUserService/DeleteNodeObservationResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteNodeObservation(TORLATIX.ValvaRia.Business.NodeObservation nodeObservation, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NODOBSMMS", ReplyAction="http://tempuri.org/IUserService/NODOBSMMSResponse")]
        TORLATIX.ValvaRia.Business.NodeObsMM NODOBSMMS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeObsMMByPK", ReplyAction="http://tempuri.org/IUserService/FindNodeObsMMByPKResponse")]
        TORLATIX.ValvaRia.Business.NodeObsMM FindNodeObsMMByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeObsMMByFileName", ReplyAction="http://tempuri.org/IUserService/FindNodeObsMMByFileNameResponse")]
        TORLATIX.ValvaRia.Business.NodeObsMM FindNodeObsMMByFileName(string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeObsMMByObservationAndFileName", ReplyAction="http://tempuri.org/IUserService/FindNodeObsMMByObservationAndFileNameResponse")]
        TORLATIX.ValvaRia.Business.NodeObsMM FindNodeObsMMByObservationAndFileName(System.Guid observation, string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeObsMM1", ReplyAction="http://tempuri.org/IUserService/NewNodeObsMM1Response")]
        TORLATIX.ValvaRia.Business.NodeObsMM NewNodeObsMM1(string fileName, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeObsMM2", ReplyAction="http://tempuri.org/IUserService/NewNodeObsMM2Response")]
        TORLATIX.ValvaRia.Business.NodeObsMM NewNodeObsMM2(TORLATIX.ValvaRia.Data.EF.NODOBSMM _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeObsMM3", ReplyAction="http://tempuri.org/IUserService/NewNodeObsMM3Response")]
        TORLATIX.ValvaRia.Business.NodeObsMM NewNodeObsMM3(System.Guid observation, string fileName, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertNodeObsMM", ReplyAction="http://tempuri.org/IUserService/InsertNodeObsMMResponse")]
        ObjectState InsertNodeObsMM(NodeObsMM nodeObsMM);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateNodeObsMM", ReplyAction="http://tempuri.org/IUserService/UpdateNodeObsMMResponse")]
        ObjectState UpdateNodeObsMM(NodeObsMM nodeObsMM);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteNodeObsMM", ReplyAction="http://tempuri.org/IUserService/DeleteNodeObsMMResponse")]
        ObjectState DeleteNodeObsMM(NodeObsMM nodeObsMM, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NODOBSSTATS", ReplyAction="http://tempuri.org/IUserService/NODOBSSTATSResponse")]
        NodeObsStat NODOBSSTATS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeObsStatByPK", ReplyAction="http://tempuri.org/IUserService/FindNodeObsStatByPKResponse")]
        NodeObsStat FindNodeObsStatByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeObsStatByType", ReplyAction="http://tempuri.org/IUserService/FindNodeObsStatByTypeResponse")]
        NodeObsStat FindNodeObsStatByType(string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsMes1", ReplyAction="http://tempuri.org/IUserService/NewLsMes1Response")]
        LsMes NewLsMes1(string name, string type, System.Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsMes2", ReplyAction="http://tempuri.org/IUserService/NewLsMes2Response")]
        LsMes NewLsMes2(LSMES _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsMes3", ReplyAction="http://tempuri.org/IUserService/NewLsMes3Response")]
        LsMes NewLsMes3(System.Guid inspection, string name, string type, System.Nullable<System.DateTime> date, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertLsMes", ReplyAction="http://tempuri.org/IUserService/InsertLsMesResponse")]
        ObjectState InsertLsMes(LsMes lsMes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateLsMes", ReplyAction="http://tempuri.org/IUserService/UpdateLsMesResponse")]
        ObjectState UpdateLsMes(LsMes lsMes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteLsMes", ReplyAction="http://tempuri.org/IUserService/DeleteLsMesResponse")]
        ObjectState DeleteLsMes(LsMes lsMes, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LSMPS", ReplyAction="http://tempuri.org/IUserService/LSMPSResponse")]
        LsMesPoint LSMPS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsMesPointByPK", ReplyAction="http://tempuri.org/IUserService/FindLsMesPointByPKResponse")]
        LsMesPoint FindLsMesPointByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsMesPointByMeasurementAndNumberAndOrState", ReplyAction="http://tempuri.org/IUserService/FindLsMesPointByMeasurementAndNumberAndOrStateResponse")]
        LsMesPoint FindLsMesPointByMeasurementAndNumberAndOrState(System.Guid measurement, int number, System.Nullable<int> state);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsMesPointByMeasurementAndPoint", ReplyAction="http://tempuri.org/IUserService/FindLsMesPointByMeasurementAndPointResponse")]
        LsMesPoint FindLsMesPointByMeasurementAndPoint(System.Guid measurement, System.Nullable<decimal> x, System.Nullable<decimal> y, System.Nullable<decimal> z);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsMesPoint1", ReplyAction="http://tempuri.org/IUserService/NewLsMesPoint1Response")]
        LsMesPoint NewLsMesPoint1(int number, System.Nullable<int> state);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsMesPoint2", ReplyAction="http://tempuri.org/IUserService/NewLsMesPoint2Response")]
        LsMesPoint NewLsMesPoint2(LSMP _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsMesPoint3", ReplyAction="http://tempuri.org/IUserService/NewLsMesPoint3Response")]
        LsMesPoint NewLsMesPoint3(System.Nullable<decimal> x, System.Nullable<decimal> y, System.Nullable<decimal> z, System.Nullable<int> state);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsMesPoint4", ReplyAction="http://tempuri.org/IUserService/NewLsMesPoint4Response")]
        LsMesPoint NewLsMesPoint4(int number, System.Nullable<int> state, System.Guid measurement, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertLsMesPoint", ReplyAction="http://tempuri.org/IUserService/InsertLsMesPointResponse")]
        ObjectState InsertLsMesPoint(LsMesPoint lsMesPoint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateLsMesPoint", ReplyAction="http://tempuri.org/IUserService/UpdateLsMesPointResponse")]
        ObjectState UpdateLsMesPoint(LsMesPoint lsMesPoint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteLsMesPoint", ReplyAction="http://tempuri.org/IUserService/DeleteLsMesPointResponse")]
        ObjectState DeleteLsMesPoint(LsMesPoint lsMesPoint, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LSUDCS", ReplyAction="http://tempuri.org/IUserService/LSUDCSResponse")]
        LsUdc LSUDCS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsUdcByPK", ReplyAction="http://tempuri.org/IUserService/FindLsUdcByPKResponse")]
        LsUdc FindLsUdcByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsUdcByDescription", ReplyAction="http://tempuri.org/IUserService/FindLsUdcByDescriptionResponse")]
        LsUdc FindLsUdcByDescription(string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsUdc1", ReplyAction="http://tempuri.org/IUserService/NewLsUdc1Response")]
        LsUdc NewLsUdc1(string description, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsUdc2", ReplyAction="http://tempuri.org/IUserService/NewLsUdc2Response")]
        LsUdc NewLsUdc2(LSUDC _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertLsUdc", ReplyAction="http://tempuri.org/IUserService/InsertLsUdcResponse")]
        ObjectState InsertLsUdc(LsUdc lsUdc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateLsUdc", ReplyAction="http://tempuri.org/IUserService/UpdateLsUdcResponse")]
        ObjectState UpdateLsUdc(LsUdc lsUdc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteLsUdc", ReplyAction="http://tempuri.org/IUserService/DeleteLsUdcResponse")]
        ObjectState DeleteLsUdc(LsUdc lsUdc, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LSUDFS", ReplyAction="http://tempuri.org/IUserService/LSUDFSResponse")]
        LsUdf LSUDFS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsUdfByPK", ReplyAction="http://tempuri.org/IUserService/FindLsUdfByPKResponse")]
        LsUdf FindLsUdfByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsUdfByCaption", ReplyAction="http://tempuri.org/IUserService/FindLsUdfByCaptionResponse")]
        LsUdf FindLsUdfByCaption(string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsUdfByUserDefinedClassAndCaption", ReplyAction="http://tempuri.org/IUserService/FindLsUdfByUserDefinedClassAndCaptionResponse")]
        LsUdf FindLsUdfByUserDefinedClassAndCaption(System.Nullable<System.Guid> udc, string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsUdfByTableDirAndUserDefinedClassAndCaption", ReplyAction="http://tempuri.org/IUserService/FindLsUdfByTableDirAndUserDefinedClassAndCaptionResponse")]
        LsUdf FindLsUdfByTableDirAndUserDefinedClassAndCaption(System.Guid tdir, System.Nullable<System.Guid> udc, string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsUdf1", ReplyAction="http://tempuri.org/IUserService/NewLsUdf1Response")]
        LsUdf NewLsUdf1(string caption, string dataType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsUdf2", ReplyAction="http://tempuri.org/IUserService/NewLsUdf2Response")]
        LsUdf NewLsUdf2(LSUDF _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsUdf3", ReplyAction="http://tempuri.org/IUserService/NewLsUdf3Response")]
        LsUdf NewLsUdf3(System.Nullable<System.Guid> udc, string caption, string dataType, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsUdf4", ReplyAction="http://tempuri.org/IUserService/NewLsUdf4Response")]
        LsUdf NewLsUdf4(System.Nullable<System.Guid> tdir, System.Nullable<System.Guid> udc, string caption, string dataType, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertLsUdf", ReplyAction="http://tempuri.org/IUserService/InsertLsUdfResponse")]
        ObjectState InsertLsUdf(LsUdf lsUdf);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateLsUdf", ReplyAction="http://tempuri.org/IUserService/UpdateLsUdfResponse")]
        ObjectState UpdateLsUdf(LsUdf lsUdf);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteLsUdf", ReplyAction="http://tempuri.org/IUserService/DeleteLsUdfResponse")]
        ObjectState DeleteLsUdf(LsUdf lsUdf, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LSUDVS", ReplyAction="http://tempuri.org/IUserService/LSUDVSResponse")]
        LsUdv LSUDVS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsUdvByPK", ReplyAction="http://tempuri.org/IUserService/FindLsUdvByPKResponse")]
        LsUdv FindLsUdvByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsUdvByRecordAndUserDefinedField", ReplyAction="http://tempuri.org/IUserService/FindLsUdvByRecordAndUserDefinedFieldResponse")]
        LsUdv FindLsUdvByRecordAndUserDefinedField(System.Guid record, System.Guid udf);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsUdv1", ReplyAction="http://tempuri.org/IUserService/NewLsUdv1Response")]
        LsUdv NewLsUdv1(string value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsUdv2", ReplyAction="http://tempuri.org/IUserService/NewLsUdv2Response")]
        LsUdv NewLsUdv2(LSUDV _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsUdv3", ReplyAction="http://tempuri.org/IUserService/NewLsUdv3Response")]
        LsUdv NewLsUdv3(System.Guid record, System.Guid udf, string value, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertLsUdv", ReplyAction="http://tempuri.org/IUserService/InsertLsUdvResponse")]
        ObjectState InsertLsUdv(LsUdv lsUdv);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateLsUdv", ReplyAction="http://tempuri.org/IUserService/UpdateLsUdvResponse")]
        ObjectState UpdateLsUdv(LsUdv lsUdv);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteLsUdv", ReplyAction="http://tempuri.org/IUserService/DeleteLsUdvResponse")]
        ObjectState DeleteLsUdv(LsUdv lsUdv, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NODES", ReplyAction="http://tempuri.org/IUserService/NODESResponse")]
        Node NODES(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NODENavigatorShortList", ReplyAction="http://tempuri.org/IUserService/NODENavigatorShortListResponse")]
        NavigatorObjects[] NODENavigatorShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NODENavigatorShortListByParticipant", ReplyAction="http://tempuri.org/IUserService/NODENavigatorShortListByParticipantResponse")]
        NavigatorObjects[] NODENavigatorShortListByParticipant(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NODETreeViewShortList", ReplyAction="http://tempuri.org/IUserService/NODETreeViewShortListResponse")]
        TreeViewObjects[] NODETreeViewShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeByPK", ReplyAction="http://tempuri.org/IUserService/FindNodeByPKResponse")]
        Node FindNodeByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeByKey", ReplyAction="http://tempuri.org/IUserService/FindNodeByKeyResponse")]
        Node FindNodeByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeByProjectAndKey", ReplyAction="http://tempuri.org/IUserService/FindNodeByProjectAndKeyResponse")]
        Node FindNodeByProjectAndKey(System.Guid project, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeByProjectAndLegAndKey", ReplyAction="http://tempuri.org/IUserService/FindNodeByProjectAndLegAndKeyResponse")]
        Node FindNodeByProjectAndLegAndKey(System.Guid project, System.Nullable<System.Guid> leg, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNode1", ReplyAction="http://tempuri.org/IUserService/NewNode1Response")]
        Node NewNode1(string key, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNode2", ReplyAction="http://tempuri.org/IUserService/NewNode2Response")]
        Node NewNode2(NODE _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNode3", ReplyAction="http://tempuri.org/IUserService/NewNode3Response")]
        Node NewNode3(System.Guid project, string key, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertNode", ReplyAction="http://tempuri.org/IUserService/InsertNodeResponse")]
        ObjectState InsertNode(Node node);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateNode", ReplyAction="http://tempuri.org/IUserService/UpdateNodeResponse")]
        ObjectState UpdateNode(Node node);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteNode", ReplyAction="http://tempuri.org/IUserService/DeleteNodeResponse")]
        ObjectState DeleteNode(Node node, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NODHISTS", ReplyAction="http://tempuri.org/IUserService/NODHISTSResponse")]
        NodeHistory NODHISTS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeHistoryByPK", ReplyAction="http://tempuri.org/IUserService/FindNodeHistoryByPKResponse")]
        NodeHistory FindNodeHistoryByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeHistoryByTypeAndDate", ReplyAction="http://tempuri.org/IUserService/FindNodeHistoryByTypeAndDateResponse")]
        NodeHistory FindNodeHistoryByTypeAndDate(string type, System.Nullable<System.DateTime> enteringDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodeHistoryByNodeAndTypeAndDate", ReplyAction="http://tempuri.org/IUserService/FindNodeHistoryByNodeAndTypeAndDateResponse")]
        NodeHistory FindNodeHistoryByNodeAndTypeAndDate(System.Guid node, string type, System.Nullable<System.DateTime> enteringDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeHistory1", ReplyAction="http://tempuri.org/IUserService/NewNodeHistory1Response")]
        NodeHistory NewNodeHistory1(string shortText, string type, string status, System.Nullable<System.DateTime> enteringDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeHistory2", ReplyAction="http://tempuri.org/IUserService/NewNodeHistory2Response")]
        NodeHistory NewNodeHistory2(NODHIST _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodeHistory3", ReplyAction="http://tempuri.org/IUserService/NewNodeHistory3Response")]
        NodeHistory NewNodeHistory3(System.Guid node, string shortText, string type, string status, System.Nullable<System.DateTime> enteringDate, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertNodeHistory", ReplyAction="http://tempuri.org/IUserService/InsertNodeHistoryResponse")]
        ObjectState InsertNodeHistory(NodeHistory nodeHistory);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateNodeHistory", ReplyAction="http://tempuri.org/IUserService/UpdateNodeHistoryResponse")]
        ObjectState UpdateNodeHistory(NodeHistory nodeHistory);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteNodeHistory", ReplyAction="http://tempuri.org/IUserService/DeleteNodeHistoryResponse")]
        ObjectState DeleteNodeHistory(NodeHistory nodeHistory, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NODPXS", ReplyAction="http://tempuri.org/IUserService/NODPXSResponse")]
        NodePX NODPXS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodePXByPK", ReplyAction="http://tempuri.org/IUserService/FindNodePXByPKResponse")]
        NodePX FindNodePXByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodePXByObjectAndParticipant", ReplyAction="http://tempuri.org/IUserService/FindNodePXByObjectAndParticipantResponse")]
        NodePX FindNodePXByObjectAndParticipant(System.Guid tableDir, System.Guid record, System.Guid participant, string asType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodePX1", ReplyAction="http://tempuri.org/IUserService/NewNodePX1Response")]
        NodePX NewNodePX1(System.Guid tableDir, System.Guid record, System.Guid participant, string asType, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodePX2", ReplyAction="http://tempuri.org/IUserService/NewNodePX2Response")]
        NodePX NewNodePX2(NODPX _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertNodePX", ReplyAction="http://tempuri.org/IUserService/InsertNodePXResponse")]
        ObjectState InsertNodePX(NodePX nodePX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateNodePX", ReplyAction="http://tempuri.org/IUserService/UpdateNodePXResponse")]
        ObjectState UpdateNodePX(NodePX nodePX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteNodePX", ReplyAction="http://tempuri.org/IUserService/DeleteNodePXResponse")]
        ObjectState DeleteNodePX(NodePX nodePX, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NODPARTS", ReplyAction="http://tempuri.org/IUserService/NODPARTSResponse")]
        NodePart NODPARTS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodePartByPK", ReplyAction="http://tempuri.org/IUserService/FindNodePartByPKResponse")]
        NodePart FindNodePartByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindNodePartByNodeAndTypeAndKey", ReplyAction="http://tempuri.org/IUserService/FindNodePartByNodeAndTypeAndKeyResponse")]
        NodePart FindNodePartByNodeAndTypeAndKey(System.Guid node, string type, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodePart1", ReplyAction="http://tempuri.org/IUserService/NewNodePart1Response")]
        NodePart NewNodePart1(string key, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodePart2", ReplyAction="http://tempuri.org/IUserService/NewNodePart2Response")]
        NodePart NewNodePart2(NODPART _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewNodePart3", ReplyAction="http://tempuri.org/IUserService/NewNodePart3Response")]
        NodePart NewNodePart3(string key, string type, System.Guid node, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertNodePart", ReplyAction="http://tempuri.org/IUserService/InsertNodePartResponse")]
        ObjectState InsertNodePart(NodePart nodePart);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateLsConnection", ReplyAction="http://tempuri.org/IUserService/UpdateLsConnectionResponse")]
        ObjectState UpdateLsConnection(LsConnection lsConnection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteLsConnection", ReplyAction="http://tempuri.org/IUserService/DeleteLsConnectionResponse")]
        ObjectState DeleteLsConnection(LsConnection lsConnection, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewDocuX2", ReplyAction="http://tempuri.org/IUserService/NewDocuX2Response")]
        TORLATIX.ValvaRia.Business.DocuX NewDocuX2(TORLATIX.ValvaRia.Data.EF.DOCUX _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertDocuX", ReplyAction="http://tempuri.org/IUserService/InsertDocuXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertDocuX(TORLATIX.ValvaRia.Business.DocuX docuX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateDocuX", ReplyAction="http://tempuri.org/IUserService/UpdateDocuXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateDocuX(TORLATIX.ValvaRia.Business.DocuX docuX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteDocuX", ReplyAction="http://tempuri.org/IUserService/DeleteDocuXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteDocuX(TORLATIX.ValvaRia.Business.DocuX docuX, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LOCATIONS", ReplyAction="http://tempuri.org/IUserService/LOCATIONSResponse")]
        TORLATIX.ValvaRia.Business._Location LOCATIONS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LOCATIONNavigatorShortList", ReplyAction="http://tempuri.org/IUserService/LOCATIONNavigatorShortListResponse")]
        TORLATIX.ValvaRia.Business.NavigatorObjects[] LOCATIONNavigatorShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LOCATIONTreeViewShortList", ReplyAction="http://tempuri.org/IUserService/LOCATIONTreeViewShortListResponse")]
        TORLATIX.ValvaRia.Business.TreeViewObjects[] LOCATIONTreeViewShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLocationByPK", ReplyAction="http://tempuri.org/IUserService/FindLocationByPKResponse")]
        TORLATIX.ValvaRia.Business._Location FindLocationByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLocationByLocation", ReplyAction="http://tempuri.org/IUserService/FindLocationByLocationResponse")]
        TORLATIX.ValvaRia.Business._Location FindLocationByLocation(string countryName, string cityName, string streetName, string community, string district);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLocationByKey", ReplyAction="http://tempuri.org/IUserService/FindLocationByKeyResponse")]
        TORLATIX.ValvaRia.Business._Location FindLocationByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLocation1", ReplyAction="http://tempuri.org/IUserService/NewLocation1Response")]
        TORLATIX.ValvaRia.Business._Location NewLocation1(string countryName, string cityName, string streetName, string community, string district, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLocation2", ReplyAction="http://tempuri.org/IUserService/NewLocation2Response")]
        TORLATIX.ValvaRia.Business._Location NewLocation2(TORLATIX.ValvaRia.Data.EF.LOCATION _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertLocation", ReplyAction="http://tempuri.org/IUserService/InsertLocationResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertLocation(TORLATIX.ValvaRia.Business._Location location);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateLocation", ReplyAction="http://tempuri.org/IUserService/UpdateLocationResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateLocation(TORLATIX.ValvaRia.Business._Location location);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteLocation", ReplyAction="http://tempuri.org/IUserService/DeleteLocationResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteLocation(TORLATIX.ValvaRia.Business._Location location, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/POLYLINES", ReplyAction="http://tempuri.org/IUserService/POLYLINESResponse")]
        TORLATIX.ValvaRia.Business.Polyline POLYLINES(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindPolylineByPK", ReplyAction="http://tempuri.org/IUserService/FindPolylineByPKResponse")]
        TORLATIX.ValvaRia.Business.Polyline FindPolylineByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindPolylineByKeyAndOrType", ReplyAction="http://tempuri.org/IUserService/FindPolylineByKeyAndOrTypeResponse")]
        TORLATIX.ValvaRia.Business.Polyline FindPolylineByKeyAndOrType(string key, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindPolylineByLegAndKeyAndOrType", ReplyAction="http://tempuri.org/IUserService/FindPolylineByLegAndKeyAndOrTypeResponse")]
        TORLATIX.ValvaRia.Business.Polyline FindPolylineByLegAndKeyAndOrType(System.Guid leg, string key, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewPolyline1", ReplyAction="http://tempuri.org/IUserService/NewPolyline1Response")]
        TORLATIX.ValvaRia.Business.Polyline NewPolyline1(string key, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewPolyline2", ReplyAction="http://tempuri.org/IUserService/NewPolyline2Response")]
        TORLATIX.ValvaRia.Business.Polyline NewPolyline2(TORLATIX.ValvaRia.Data.EF.POLYLINE _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewPolyline3", ReplyAction="http://tempuri.org/IUserService/NewPolyline3Response")]
        TORLATIX.ValvaRia.Business.Polyline NewPolyline3(string key, string type, System.Nullable<System.Guid> leg, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertPolyline", ReplyAction="http://tempuri.org/IUserService/InsertPolylineResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertPolyline(TORLATIX.ValvaRia.Business.Polyline polyline);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdatePolyline", ReplyAction="http://tempuri.org/IUserService/UpdatePolylineResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdatePolyline(TORLATIX.ValvaRia.Business.Polyline polyline);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeletePolyline", ReplyAction="http://tempuri.org/IUserService/DeletePolylineResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeletePolyline(TORLATIX.ValvaRia.Business.Polyline polyline, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/POINTS", ReplyAction="http://tempuri.org/IUserService/POINTSResponse")]
        TORLATIX.ValvaRia.Business._Point POINTS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindPointByPK", ReplyAction="http://tempuri.org/IUserService/FindPointByPKResponse")]
        TORLATIX.ValvaRia.Business._Point FindPointByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindPointByPoint", ReplyAction="http://tempuri.org/IUserService/FindPointByPointResponse")]
        TORLATIX.ValvaRia.Business._Point FindPointByPoint(System.Nullable<decimal> x, System.Nullable<decimal> y, System.Nullable<decimal> z);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindPointByPolylineAndGeoObjectAndPoint", ReplyAction="http://tempuri.org/IUserService/FindPointByPolylineAndGeoObjectAndPointResponse")]
        TORLATIX.ValvaRia.Business._Point FindPointByPolylineAndGeoObjectAndPoint(System.Guid polyline, System.Guid geoObject, System.Nullable<decimal> x, System.Nullable<decimal> y, System.Nullable<decimal> z);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewPoint1", ReplyAction="http://tempuri.org/IUserService/NewPoint1Response")]
        TORLATIX.ValvaRia.Business._Point NewPoint1(System.Nullable<decimal> x, System.Nullable<decimal> y, System.Nullable<decimal> z, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewPoint2", ReplyAction="http://tempuri.org/IUserService/NewPoint2Response")]
        TORLATIX.ValvaRia.Business._Point NewPoint2(TORLATIX.ValvaRia.Data.EF.POINT _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertPoint", ReplyAction="http://tempuri.org/IUserService/InsertPointResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertPoint(TORLATIX.ValvaRia.Business._Point _point);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdatePoint", ReplyAction="http://tempuri.org/IUserService/UpdatePointResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdatePoint(TORLATIX.ValvaRia.Business._Point _point);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeletePoint", ReplyAction="http://tempuri.org/IUserService/DeletePointResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeletePoint(TORLATIX.ValvaRia.Business._Point _point, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/JOBS", ReplyAction="http://tempuri.org/IUserService/JOBSResponse")]
        TORLATIX.ValvaRia.Business.Job JOBS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/JOBNavigatorShortList", ReplyAction="http://tempuri.org/IUserService/JOBNavigatorShortListResponse")]
        TORLATIX.ValvaRia.Business.NavigatorObjects[] JOBNavigatorShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/JOBTreeViewShortList", ReplyAction="http://tempuri.org/IUserService/JOBTreeViewShortListResponse")]
        TORLATIX.ValvaRia.Business.TreeViewObjects[] JOBTreeViewShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindJobByPK", ReplyAction="http://tempuri.org/IUserService/FindJobByPKResponse")]
        TORLATIX.ValvaRia.Business.Job FindJobByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindJobByKey", ReplyAction="http://tempuri.org/IUserService/FindJobByKeyResponse")]
        TORLATIX.ValvaRia.Business.Job FindJobByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewJob1", ReplyAction="http://tempuri.org/IUserService/NewJob1Response")]
        TORLATIX.ValvaRia.Business.Job NewJob1(string key, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewJob2", ReplyAction="http://tempuri.org/IUserService/NewJob2Response")]
        TORLATIX.ValvaRia.Business.Job NewJob2(TORLATIX.ValvaRia.Data.EF.JOB _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertJob", ReplyAction="http://tempuri.org/IUserService/InsertJobResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertJob(TORLATIX.ValvaRia.Business.Job job);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateJob", ReplyAction="http://tempuri.org/IUserService/UpdateJobResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateJob(TORLATIX.ValvaRia.Business.Job job);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteJob", ReplyAction="http://tempuri.org/IUserService/DeleteJobResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteJob(TORLATIX.ValvaRia.Business.Job job, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/JOBPOSS", ReplyAction="http://tempuri.org/IUserService/JOBPOSSResponse")]
        TORLATIX.ValvaRia.Business.JobPos JOBPOSS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindJobPosByPK", ReplyAction="http://tempuri.org/IUserService/FindJobPosByPKResponse")]
        TORLATIX.ValvaRia.Business.JobPos FindJobPosByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewJobPos2", ReplyAction="http://tempuri.org/IUserService/NewJobPos2Response")]
        TORLATIX.ValvaRia.Business.JobPos NewJobPos2(TORLATIX.ValvaRia.Data.EF.JOBPOS _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertJobPos", ReplyAction="http://tempuri.org/IUserService/InsertJobPosResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertJobPos(TORLATIX.ValvaRia.Business.JobPos jobPos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateJobPos", ReplyAction="http://tempuri.org/IUserService/UpdateJobPosResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateJobPos(TORLATIX.ValvaRia.Business.JobPos jobPos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteJobPos", ReplyAction="http://tempuri.org/IUserService/DeleteJobPosResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteJobPos(TORLATIX.ValvaRia.Business.JobPos jobPos, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/JOBPXS", ReplyAction="http://tempuri.org/IUserService/JOBPXSResponse")]
        TORLATIX.ValvaRia.Business.JobPX JOBPXS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindJobPXByPK", ReplyAction="http://tempuri.org/IUserService/FindJobPXByPKResponse")]
        TORLATIX.ValvaRia.Business.JobPX FindJobPXByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindJobPXByJobAndParticipant", ReplyAction="http://tempuri.org/IUserService/FindJobPXByJobAndParticipantResponse")]
        TORLATIX.ValvaRia.Business.JobPX FindJobPXByJobAndParticipant(System.Guid job, System.Guid participant, string asType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewJobPX1", ReplyAction="http://tempuri.org/IUserService/NewJobPX1Response")]
        TORLATIX.ValvaRia.Business.JobPX NewJobPX1(System.Guid job, System.Guid participant, string asType, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewJobPX2", ReplyAction="http://tempuri.org/IUserService/NewJobPX2Response")]
        TORLATIX.ValvaRia.Business.JobPX NewJobPX2(TORLATIX.ValvaRia.Data.EF.JOBPX _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertJobPX", ReplyAction="http://tempuri.org/IUserService/InsertJobPXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertJobPX(TORLATIX.ValvaRia.Business.JobPX jobPX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateJobPX", ReplyAction="http://tempuri.org/IUserService/UpdateJobPXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateJobPX(TORLATIX.ValvaRia.Business.JobPX jobPX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteJobPX", ReplyAction="http://tempuri.org/IUserService/DeleteJobPXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteJobPX(TORLATIX.ValvaRia.Business.JobPX jobPX, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LSS", ReplyAction="http://tempuri.org/IUserService/LSSResponse")]
        TORLATIX.ValvaRia.Business.LateralSection LSS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LSNavigatorShortList", ReplyAction="http://tempuri.org/IUserService/LSNavigatorShortListResponse")]
        TORLATIX.ValvaRia.Business.NavigatorObjects[] LSNavigatorShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LSTreeViewShortList", ReplyAction="http://tempuri.org/IUserService/LSTreeViewShortListResponse")]
        TORLATIX.ValvaRia.Business.TreeViewObjects[] LSTreeViewShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLateralSectionByPK", ReplyAction="http://tempuri.org/IUserService/FindLateralSectionByPKResponse")]
        TORLATIX.ValvaRia.Business.LateralSection FindLateralSectionByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLateralSectionByKey", ReplyAction="http://tempuri.org/IUserService/FindLateralSectionByKeyResponse")]
        TORLATIX.ValvaRia.Business.LateralSection FindLateralSectionByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLateralSectionByProjectAndKey", ReplyAction="http://tempuri.org/IUserService/FindLateralSectionByProjectAndKeyResponse")]
        TORLATIX.ValvaRia.Business.LateralSection FindLateralSectionByProjectAndKey(System.Guid project, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLateralSection1", ReplyAction="http://tempuri.org/IUserService/NewLateralSection1Response")]
        TORLATIX.ValvaRia.Business.LateralSection NewLateralSection1(string key, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLateralSection2", ReplyAction="http://tempuri.org/IUserService/NewLateralSection2Response")]
        TORLATIX.ValvaRia.Business.LateralSection NewLateralSection2(TORLATIX.ValvaRia.Data.EF.LS _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLateralSection3", ReplyAction="http://tempuri.org/IUserService/NewLateralSection3Response")]
        TORLATIX.ValvaRia.Business.LateralSection NewLateralSection3(System.Guid project, string key, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertLateralSection", ReplyAction="http://tempuri.org/IUserService/InsertLateralSectionResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertLateralSection(TORLATIX.ValvaRia.Business.LateralSection lateralSection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateLateralSection", ReplyAction="http://tempuri.org/IUserService/UpdateLateralSectionResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateLateralSection(TORLATIX.ValvaRia.Business.LateralSection lateralSection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteLateralSection", ReplyAction="http://tempuri.org/IUserService/DeleteLateralSectionResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteLateralSection(TORLATIX.ValvaRia.Business.LateralSection lateralSection, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LSCS", ReplyAction="http://tempuri.org/IUserService/LSCSResponse")]
        TORLATIX.ValvaRia.Business.LsConnection LSCS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsConnectionByPK", ReplyAction="http://tempuri.org/IUserService/FindLsConnectionByPKResponse")]
        TORLATIX.ValvaRia.Business.LsConnection FindLsConnectionByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsConnectionByTypeAndKey", ReplyAction="http://tempuri.org/IUserService/FindLsConnectionByTypeAndKeyResponse")]
        TORLATIX.ValvaRia.Business.LsConnection FindLsConnectionByTypeAndKey(string type, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsConnection1", ReplyAction="http://tempuri.org/IUserService/NewLsConnection1Response")]
        TORLATIX.ValvaRia.Business.LsConnection NewLsConnection1(string key, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsConnection2", ReplyAction="http://tempuri.org/IUserService/NewLsConnection2Response")]
        TORLATIX.ValvaRia.Business.LsConnection NewLsConnection2(TORLATIX.ValvaRia.Data.EF.LSC _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertLsConnection", ReplyAction="http://tempuri.org/IUserService/InsertLsConnectionResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertLsConnection(TORLATIX.ValvaRia.Business.LsConnection lsConnection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/ServiceVersion", ReplyAction="http://tempuri.org/IUserService/ServiceVersionResponse")]
        string ServiceVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/Message", ReplyAction="http://tempuri.org/IUserService/MessageResponse")]
        void Message(string message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/Lock", ReplyAction="http://tempuri.org/IUserService/LockResponse")]
        TORLATIX.ValvaRia.Business.ObjectState Lock(System.Guid lockGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/Commit", ReplyAction="http://tempuri.org/IUserService/CommitResponse")]
        TORLATIX.ValvaRia.Business.ObjectState Commit(int options, string tracePoint, System.Nullable<System.Guid> lockGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/Rollback", ReplyAction="http://tempuri.org/IUserService/RollbackResponse")]
        TORLATIX.ValvaRia.Business.ObjectState Rollback(int options, string tracePoint, System.Nullable<System.Guid> lockGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/Count", ReplyAction="http://tempuri.org/IUserService/CountResponse")]
        TORLATIX.ValvaRia.Business.ObjectState Count(string typeName, string criteria);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/MaxSortOrder", ReplyAction="http://tempuri.org/IUserService/MaxSortOrderResponse")]
        TORLATIX.ValvaRia.Business.ObjectState MaxSortOrder(string typeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/PROJECTS", ReplyAction="http://tempuri.org/IUserService/PROJECTSResponse")]
        TORLATIX.ValvaRia.Business.Project PROJECTS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FirstProject", ReplyAction="http://tempuri.org/IUserService/FirstProjectResponse")]
        TORLATIX.ValvaRia.Business.Project FirstProject();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindProjectByPK", ReplyAction="http://tempuri.org/IUserService/FindProjectByPKResponse")]
        TORLATIX.ValvaRia.Business.Project FindProjectByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindProjectByKey", ReplyAction="http://tempuri.org/IUserService/FindProjectByKeyResponse")]
        TORLATIX.ValvaRia.Business.Project FindProjectByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewProject1", ReplyAction="http://tempuri.org/IUserService/NewProject1Response")]
        TORLATIX.ValvaRia.Business.Project NewProject1(string key, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewProject2", ReplyAction="http://tempuri.org/IUserService/NewProject2Response")]
        TORLATIX.ValvaRia.Business.Project NewProject2(TORLATIX.ValvaRia.Data.EF.PROJECT _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertProject", ReplyAction="http://tempuri.org/IUserService/InsertProjectResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertProject(TORLATIX.ValvaRia.Business.Project project);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateProject", ReplyAction="http://tempuri.org/IUserService/UpdateProjectResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateProject(TORLATIX.ValvaRia.Business.Project project);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteProject", ReplyAction="http://tempuri.org/IUserService/DeleteProjectResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteProject(TORLATIX.ValvaRia.Business.Project project, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/PROJHISTS", ReplyAction="http://tempuri.org/IUserService/PROJHISTSResponse")]
        TORLATIX.ValvaRia.Business.ProjectHistory PROJHISTS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindProjectHistoryByPK", ReplyAction="http://tempuri.org/IUserService/FindProjectHistoryByPKResponse")]
        TORLATIX.ValvaRia.Business.ProjectHistory FindProjectHistoryByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindProjectHistoryByTypeAndDate", ReplyAction="http://tempuri.org/IUserService/FindProjectHistoryByTypeAndDateResponse")]
        TORLATIX.ValvaRia.Business.ProjectHistory FindProjectHistoryByTypeAndDate(string type, System.Nullable<System.DateTime> enteringDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindProjectHistoryByProjectAndTypeAndDate", ReplyAction="http://tempuri.org/IUserService/FindProjectHistoryByProjectAndTypeAndDateResponse")]
        TORLATIX.ValvaRia.Business.ProjectHistory FindProjectHistoryByProjectAndTypeAndDate(System.Guid project, string type, System.Nullable<System.DateTime> enteringDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewProjectHistory1", ReplyAction="http://tempuri.org/IUserService/NewProjectHistory1Response")]
        TORLATIX.ValvaRia.Business.ProjectHistory NewProjectHistory1(string shortText, string type, string status, System.Nullable<System.DateTime> enteringDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewProjectHistory2", ReplyAction="http://tempuri.org/IUserService/NewProjectHistory2Response")]
        TORLATIX.ValvaRia.Business.ProjectHistory NewProjectHistory2(TORLATIX.ValvaRia.Data.EF.PROJHIST _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewProjectHistory3", ReplyAction="http://tempuri.org/IUserService/NewProjectHistory3Response")]
        TORLATIX.ValvaRia.Business.ProjectHistory NewProjectHistory3(System.Guid project, string shortText, string type, string status, System.Nullable<System.DateTime> enteringDate, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertProjectHistory", ReplyAction="http://tempuri.org/IUserService/InsertProjectHistoryResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertProjectHistory(TORLATIX.ValvaRia.Business.ProjectHistory projectHistory);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateProjectHistory", ReplyAction="http://tempuri.org/IUserService/UpdateProjectHistoryResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateProjectHistory(TORLATIX.ValvaRia.Business.ProjectHistory projectHistory);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteProjectHistory", ReplyAction="http://tempuri.org/IUserService/DeleteProjectHistoryResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteProjectHistory(TORLATIX.ValvaRia.Business.ProjectHistory projectHistory, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/PROJECTPXS", ReplyAction="http://tempuri.org/IUserService/PROJECTPXSResponse")]
        TORLATIX.ValvaRia.Business.ProjectPX PROJECTPXS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindProjectPXByPK", ReplyAction="http://tempuri.org/IUserService/FindProjectPXByPKResponse")]
        TORLATIX.ValvaRia.Business.ProjectPX FindProjectPXByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindProjectPXByProjectAndParticipant", ReplyAction="http://tempuri.org/IUserService/FindProjectPXByProjectAndParticipantResponse")]
        TORLATIX.ValvaRia.Business.ProjectPX FindProjectPXByProjectAndParticipant(System.Guid project, System.Guid participant, string asType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewProjectPX1", ReplyAction="http://tempuri.org/IUserService/NewProjectPX1Response")]
        TORLATIX.ValvaRia.Business.ProjectPX NewProjectPX1(System.Guid project, System.Guid participant, string asType, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewProjectPX2", ReplyAction="http://tempuri.org/IUserService/NewProjectPX2Response")]
        TORLATIX.ValvaRia.Business.ProjectPX NewProjectPX2(TORLATIX.ValvaRia.Data.EF.PROJECTPX _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertProjectPX", ReplyAction="http://tempuri.org/IUserService/InsertProjectPXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertProjectPX(TORLATIX.ValvaRia.Business.ProjectPX projectPX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateProjectPX", ReplyAction="http://tempuri.org/IUserService/UpdateProjectPXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateProjectPX(TORLATIX.ValvaRia.Business.ProjectPX projectPX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteProjectPX", ReplyAction="http://tempuri.org/IUserService/DeleteProjectPXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteProjectPX(TORLATIX.ValvaRia.Business.ProjectPX projectPX, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/TECHASSTS", ReplyAction="http://tempuri.org/IUserService/TECHASSTSResponse")]
        TORLATIX.ValvaRia.Business.TechAsset TECHASSTS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/TECHASSTNavigatorShortList", ReplyAction="http://tempuri.org/IUserService/TECHASSTNavigatorShortListResponse")]
        TORLATIX.ValvaRia.Business.NavigatorObjects[] TECHASSTNavigatorShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/TECHASSTTreeViewShortList", ReplyAction="http://tempuri.org/IUserService/TECHASSTTreeViewShortListResponse")]
        TORLATIX.ValvaRia.Business.TreeViewObjects[] TECHASSTTreeViewShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindTechAssetByPK", ReplyAction="http://tempuri.org/IUserService/FindTechAssetByPKResponse")]
        TORLATIX.ValvaRia.Business.TechAsset FindTechAssetByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindTechAssetByKey", ReplyAction="http://tempuri.org/IUserService/FindTechAssetByKeyResponse")]
        TORLATIX.ValvaRia.Business.TechAsset FindTechAssetByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewTechAsset1", ReplyAction="http://tempuri.org/IUserService/NewTechAsset1Response")]
        TORLATIX.ValvaRia.Business.TechAsset NewTechAsset1(string key, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewTechAsset2", ReplyAction="http://tempuri.org/IUserService/NewTechAsset2Response")]
        TORLATIX.ValvaRia.Business.TechAsset NewTechAsset2(TORLATIX.ValvaRia.Data.EF.TECHASST _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertTechAsset", ReplyAction="http://tempuri.org/IUserService/InsertTechAssetResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertTechAsset(TORLATIX.ValvaRia.Business.TechAsset techAsset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateTechAsset", ReplyAction="http://tempuri.org/IUserService/UpdateTechAssetResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateTechAsset(TORLATIX.ValvaRia.Business.TechAsset techAsset);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteTechAsset", ReplyAction="http://tempuri.org/IUserService/DeleteTechAssetResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteTechAsset(TORLATIX.ValvaRia.Business.TechAsset techAsset, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/TAPXS", ReplyAction="http://tempuri.org/IUserService/TAPXSResponse")]
        TORLATIX.ValvaRia.Business.TechAssetPX TAPXS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindTechAssetPXByPK", ReplyAction="http://tempuri.org/IUserService/FindTechAssetPXByPKResponse")]
        TORLATIX.ValvaRia.Business.TechAssetPX FindTechAssetPXByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindTechAssetPXByTechAssetAndParticipant", ReplyAction="http://tempuri.org/IUserService/FindTechAssetPXByTechAssetAndParticipantResponse")]
        TORLATIX.ValvaRia.Business.TechAssetPX FindTechAssetPXByTechAssetAndParticipant(System.Guid techAsset, System.Guid participant, string asType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewTechAssetPX1", ReplyAction="http://tempuri.org/IUserService/NewTechAssetPX1Response")]
        TORLATIX.ValvaRia.Business.TechAssetPX NewTechAssetPX1(System.Guid techAsset, System.Guid participant, string asType, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewTechAssetPX2", ReplyAction="http://tempuri.org/IUserService/NewTechAssetPX2Response")]
        TORLATIX.ValvaRia.Business.TechAssetPX NewTechAssetPX2(TORLATIX.ValvaRia.Data.EF.TAPX _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertTechAssetPX", ReplyAction="http://tempuri.org/IUserService/InsertTechAssetPXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertTechAssetPX(TORLATIX.ValvaRia.Business.TechAssetPX techAssetPX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateTechAssetPX", ReplyAction="http://tempuri.org/IUserService/UpdateTechAssetPXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateTechAssetPX(TORLATIX.ValvaRia.Business.TechAssetPX techAssetPX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteTechAssetPX", ReplyAction="http://tempuri.org/IUserService/DeleteTechAssetPXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteTechAssetPX(TORLATIX.ValvaRia.Business.TechAssetPX techAssetPX, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/GEOOBJS", ReplyAction="http://tempuri.org/IUserService/GEOOBJSResponse")]
        TORLATIX.ValvaRia.Business.GeoObject GEOOBJS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindGeoObjectByPK", ReplyAction="http://tempuri.org/IUserService/FindGeoObjectByPKResponse")]
        TORLATIX.ValvaRia.Business.GeoObject FindGeoObjectByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindGeoObjectByKeyAndOrType", ReplyAction="http://tempuri.org/IUserService/FindGeoObjectByKeyAndOrTypeResponse")]
        TORLATIX.ValvaRia.Business.GeoObject FindGeoObjectByKeyAndOrType(string key, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindGeoObjectByTableDirAndRecordAndKeyAndOrType", ReplyAction="http://tempuri.org/IUserService/FindGeoObjectByTableDirAndRecordAndKeyAndOrTypeResponse")]
        TORLATIX.ValvaRia.Business.GeoObject FindGeoObjectByTableDirAndRecordAndKeyAndOrType(System.Guid tableDir, System.Guid record, string key, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewGeoObject1", ReplyAction="http://tempuri.org/IUserService/NewGeoObject1Response")]
        TORLATIX.ValvaRia.Business.GeoObject NewGeoObject1(string key, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewGeoObject2", ReplyAction="http://tempuri.org/IUserService/NewGeoObject2Response")]
        TORLATIX.ValvaRia.Business.GeoObject NewGeoObject2(TORLATIX.ValvaRia.Data.EF.GEOOBJ _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewGeoObject3", ReplyAction="http://tempuri.org/IUserService/NewGeoObject3Response")]
        TORLATIX.ValvaRia.Business.GeoObject NewGeoObject3(System.Guid tableDir, System.Guid record, string key, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertGeoObject", ReplyAction="http://tempuri.org/IUserService/InsertGeoObjectResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertGeoObject(TORLATIX.ValvaRia.Business.GeoObject geoObject);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateGeoObject", ReplyAction="http://tempuri.org/IUserService/UpdateGeoObjectResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateGeoObject(TORLATIX.ValvaRia.Business.GeoObject geoObject);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteGeoObject", ReplyAction="http://tempuri.org/IUserService/DeleteGeoObjectResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteGeoObject(TORLATIX.ValvaRia.Business.GeoObject geoObject, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/GEOOBJXS", ReplyAction="http://tempuri.org/IUserService/GEOOBJXSResponse")]
        TORLATIX.ValvaRia.Business.GeoObjX GEOOBJXS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindGeoObjXByPK", ReplyAction="http://tempuri.org/IUserService/FindGeoObjXByPKResponse")]
        TORLATIX.ValvaRia.Business.GeoObjX FindGeoObjXByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindGeoObjXByObjectAndGeoObject", ReplyAction="http://tempuri.org/IUserService/FindGeoObjXByObjectAndGeoObjectResponse")]
        TORLATIX.ValvaRia.Business.GeoObjX FindGeoObjXByObjectAndGeoObject(System.Guid tableDir, System.Guid record, System.Guid geoObject);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewGeoObjX1", ReplyAction="http://tempuri.org/IUserService/NewGeoObjX1Response")]
        TORLATIX.ValvaRia.Business.GeoObjX NewGeoObjX1(System.Guid tableDir, System.Guid record, System.Guid geoObject, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewGeoObjX2", ReplyAction="http://tempuri.org/IUserService/NewGeoObjX2Response")]
        TORLATIX.ValvaRia.Business.GeoObjX NewGeoObjX2(TORLATIX.ValvaRia.Data.EF.GEOOBJX _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertGeoObjX", ReplyAction="http://tempuri.org/IUserService/InsertGeoObjXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertGeoObjX(TORLATIX.ValvaRia.Business.GeoObjX geoObjX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateGeoObjX", ReplyAction="http://tempuri.org/IUserService/UpdateGeoObjXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateGeoObjX(TORLATIX.ValvaRia.Business.GeoObjX geoObjX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteGeoObjX", ReplyAction="http://tempuri.org/IUserService/DeleteGeoObjXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteGeoObjX(TORLATIX.ValvaRia.Business.GeoObjX geoObjX, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LEGS", ReplyAction="http://tempuri.org/IUserService/LEGSResponse")]
        TORLATIX.ValvaRia.Business.Leg LEGS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LEGNavigatorShortList", ReplyAction="http://tempuri.org/IUserService/LEGNavigatorShortListResponse")]
        TORLATIX.ValvaRia.Business.NavigatorObjects[] LEGNavigatorShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LEGTreeViewShortList", ReplyAction="http://tempuri.org/IUserService/LEGTreeViewShortListResponse")]
        TORLATIX.ValvaRia.Business.TreeViewObjects[] LEGTreeViewShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLegByPK", ReplyAction="http://tempuri.org/IUserService/FindLegByPKResponse")]
        TORLATIX.ValvaRia.Business.Leg FindLegByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLegByKey", ReplyAction="http://tempuri.org/IUserService/FindLegByKeyResponse")]
        TORLATIX.ValvaRia.Business.Leg FindLegByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLeg1", ReplyAction="http://tempuri.org/IUserService/NewLeg1Response")]
        TORLATIX.ValvaRia.Business.Leg NewLeg1(string key, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLeg2", ReplyAction="http://tempuri.org/IUserService/NewLeg2Response")]
        TORLATIX.ValvaRia.Business.Leg NewLeg2(TORLATIX.ValvaRia.Data.EF.LEG _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertLeg", ReplyAction="http://tempuri.org/IUserService/InsertLegResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertLeg(TORLATIX.ValvaRia.Business.Leg leg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateLeg", ReplyAction="http://tempuri.org/IUserService/UpdateLegResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateLeg(TORLATIX.ValvaRia.Business.Leg leg);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteLeg", ReplyAction="http://tempuri.org/IUserService/DeleteLegResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteLeg(TORLATIX.ValvaRia.Business.Leg leg, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DOCUS", ReplyAction="http://tempuri.org/IUserService/DOCUSResponse")]
        TORLATIX.ValvaRia.Business.Docu DOCUS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DOCUNavigatorShortList", ReplyAction="http://tempuri.org/IUserService/DOCUNavigatorShortListResponse")]
        TORLATIX.ValvaRia.Business.NavigatorObjects[] DOCUNavigatorShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DOCUTreeViewShortList", ReplyAction="http://tempuri.org/IUserService/DOCUTreeViewShortListResponse")]
        TORLATIX.ValvaRia.Business.TreeViewObjects[] DOCUTreeViewShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindDocuByPK", ReplyAction="http://tempuri.org/IUserService/FindDocuByPKResponse")]
        TORLATIX.ValvaRia.Business.Docu FindDocuByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindDocuByNameAndPath", ReplyAction="http://tempuri.org/IUserService/FindDocuByNameAndPathResponse")]
        TORLATIX.ValvaRia.Business.Docu FindDocuByNameAndPath(string fileName, string filePath);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewUserColumn2", ReplyAction="http://tempuri.org/IUserService/NewUserColumn2Response")]
        TORLATIX.ValvaRia.Business.UserColumn NewUserColumn2(TORLATIX.ValvaRia.Data.EF.USRCOL _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewUserColumn3", ReplyAction="http://tempuri.org/IUserService/NewUserColumn3Response")]
        TORLATIX.ValvaRia.Business.UserColumn NewUserColumn3(System.Guid template, System.Guid programView, System.Nullable<System.Guid> boundTableDir, string boundColumn, string caption, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertUserColumn", ReplyAction="http://tempuri.org/IUserService/InsertUserColumnResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertUserColumn(TORLATIX.ValvaRia.Business.UserColumn userColumn);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateUserColumn", ReplyAction="http://tempuri.org/IUserService/UpdateUserColumnResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateUserColumn(TORLATIX.ValvaRia.Business.UserColumn userColumn);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteUserColumn", ReplyAction="http://tempuri.org/IUserService/DeleteUserColumnResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteUserColumn(TORLATIX.ValvaRia.Business.UserColumn userColumn, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/USRLISTS", ReplyAction="http://tempuri.org/IUserService/USRLISTSResponse")]
        TORLATIX.ValvaRia.Business.UserListItem USRLISTS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UserListTypes", ReplyAction="http://tempuri.org/IUserService/UserListTypesResponse")]
        TORLATIX.ValvaRia.Business.UserListItem UserListTypes(string criteria, string orderBy, int skip, int take, bool emptyItem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindUserListItemByPK", ReplyAction="http://tempuri.org/IUserService/FindUserListItemByPKResponse")]
        TORLATIX.ValvaRia.Business.UserListItem FindUserListItemByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindUserListItemByNameAndVariantAndItemAndOrCaption", ReplyAction="http://tempuri.org/IUserService/FindUserListItemByNameAndVariantAndItemAndOrCaptionResponse")]
        TORLATIX.ValvaRia.Business.UserListItem FindUserListItemByNameAndVariantAndItemAndOrCaption(string listName, System.Nullable<System.Guid> variant, string item, string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewUserListItem1", ReplyAction="http://tempuri.org/IUserService/NewUserListItem1Response")]
        TORLATIX.ValvaRia.Business.UserListItem NewUserListItem1(string listName, System.Nullable<System.Guid> variant, string item, string caption, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewUserListItem2", ReplyAction="http://tempuri.org/IUserService/NewUserListItem2Response")]
        TORLATIX.ValvaRia.Business.UserListItem NewUserListItem2(TORLATIX.ValvaRia.Data.EF.USRLIST _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertUserListItem", ReplyAction="http://tempuri.org/IUserService/InsertUserListItemResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertUserListItem(TORLATIX.ValvaRia.Business.UserListItem userListItem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateUserListItem", ReplyAction="http://tempuri.org/IUserService/UpdateUserListItemResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateUserListItem(TORLATIX.ValvaRia.Business.UserListItem userListItem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteUserListItem", ReplyAction="http://tempuri.org/IUserService/DeleteUserListItemResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteUserListItem(TORLATIX.ValvaRia.Business.UserListItem userListItem, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/USRTRASHS", ReplyAction="http://tempuri.org/IUserService/USRTRASHSResponse")]
        TORLATIX.ValvaRia.Business.UserTrash USRTRASHS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindUserTrashByPK", ReplyAction="http://tempuri.org/IUserService/FindUserTrashByPKResponse")]
        TORLATIX.ValvaRia.Business.UserTrash FindUserTrashByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindUserTrashByTableDirAndRecord", ReplyAction="http://tempuri.org/IUserService/FindUserTrashByTableDirAndRecordResponse")]
        TORLATIX.ValvaRia.Business.UserTrash FindUserTrashByTableDirAndRecord(System.Guid tableDir, System.Guid record);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewUserTrash2", ReplyAction="http://tempuri.org/IUserService/NewUserTrash2Response")]
        TORLATIX.ValvaRia.Business.UserTrash NewUserTrash2(TORLATIX.ValvaRia.Data.EF.USRTRASH _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteUserTrash", ReplyAction="http://tempuri.org/IUserService/DeleteUserTrashResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteUserTrash(TORLATIX.ValvaRia.Business.UserTrash userTrash, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UndoUserTrash", ReplyAction="http://tempuri.org/IUserService/UndoUserTrashResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UndoUserTrash(TORLATIX.ValvaRia.Business.BaseObjects _object, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/USRVERS", ReplyAction="http://tempuri.org/IUserService/USRVERSResponse")]
        TORLATIX.ValvaRia.Business.UserVers USRVERS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindUserVersByPK", ReplyAction="http://tempuri.org/IUserService/FindUserVersByPKResponse")]
        TORLATIX.ValvaRia.Business.UserVers FindUserVersByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindUserVersByVersion", ReplyAction="http://tempuri.org/IUserService/FindUserVersByVersionResponse")]
        TORLATIX.ValvaRia.Business.UserVers FindUserVersByVersion(string version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewUserVers1", ReplyAction="http://tempuri.org/IUserService/NewUserVers1Response")]
        TORLATIX.ValvaRia.Business.UserVers NewUserVers1(string version, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewUserVers2", ReplyAction="http://tempuri.org/IUserService/NewUserVers2Response")]
        TORLATIX.ValvaRia.Business.UserVers NewUserVers2(TORLATIX.ValvaRia.Data.EF.USRVER _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertUserVers", ReplyAction="http://tempuri.org/IUserService/InsertUserVersResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertUserVers(TORLATIX.ValvaRia.Business.UserVers userVers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateUserVers", ReplyAction="http://tempuri.org/IUserService/UpdateUserVersResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateUserVers(TORLATIX.ValvaRia.Business.UserVers userVers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteUserVers", ReplyAction="http://tempuri.org/IUserService/DeleteUserVersResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteUserVers(TORLATIX.ValvaRia.Business.UserVers userVers, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecMesPointByMeasurementAndNumberAndOrState", ReplyAction="http://tempuri.org/IUserService/FindSecMesPointByMeasurementAndNumberAndOrStateResponse")]
        TORLATIX.ValvaRia.Business.SecMesPoint FindSecMesPointByMeasurementAndNumberAndOrState(System.Guid measurement, int number, System.Nullable<int> state);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecMesPointByMeasurementAndPoint", ReplyAction="http://tempuri.org/IUserService/FindSecMesPointByMeasurementAndPointResponse")]
        TORLATIX.ValvaRia.Business.SecMesPoint FindSecMesPointByMeasurementAndPoint(System.Guid measurement, System.Nullable<decimal> x, System.Nullable<decimal> y, System.Nullable<decimal> z);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecMesPoint1", ReplyAction="http://tempuri.org/IUserService/NewSecMesPoint1Response")]
        TORLATIX.ValvaRia.Business.SecMesPoint NewSecMesPoint1(int number, System.Nullable<int> state);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecMesPoint2", ReplyAction="http://tempuri.org/IUserService/NewSecMesPoint2Response")]
        TORLATIX.ValvaRia.Business.SecMesPoint NewSecMesPoint2(TORLATIX.ValvaRia.Data.EF.SECMP _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecMesPoint3", ReplyAction="http://tempuri.org/IUserService/NewSecMesPoint3Response")]
        TORLATIX.ValvaRia.Business.SecMesPoint NewSecMesPoint3(System.Nullable<decimal> x, System.Nullable<decimal> y, System.Nullable<decimal> z, System.Nullable<int> state);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecMesPoint4", ReplyAction="http://tempuri.org/IUserService/NewSecMesPoint4Response")]
        TORLATIX.ValvaRia.Business.SecMesPoint NewSecMesPoint4(int number, System.Nullable<int> state, System.Guid measurement, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertSecMesPoint", ReplyAction="http://tempuri.org/IUserService/InsertSecMesPointResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSecMesPoint(TORLATIX.ValvaRia.Business.SecMesPoint secMesPoint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateSecMesPoint", ReplyAction="http://tempuri.org/IUserService/UpdateSecMesPointResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSecMesPoint(TORLATIX.ValvaRia.Business.SecMesPoint secMesPoint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteSecMesPoint", ReplyAction="http://tempuri.org/IUserService/DeleteSecMesPointResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSecMesPoint(TORLATIX.ValvaRia.Business.SecMesPoint secMesPoint, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/SECUDCS", ReplyAction="http://tempuri.org/IUserService/SECUDCSResponse")]
        TORLATIX.ValvaRia.Business.SecUdc SECUDCS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecUdcByPK", ReplyAction="http://tempuri.org/IUserService/FindSecUdcByPKResponse")]
        TORLATIX.ValvaRia.Business.SecUdc FindSecUdcByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecUdcByDescription", ReplyAction="http://tempuri.org/IUserService/FindSecUdcByDescriptionResponse")]
        TORLATIX.ValvaRia.Business.SecUdc FindSecUdcByDescription(string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecUdc1", ReplyAction="http://tempuri.org/IUserService/NewSecUdc1Response")]
        TORLATIX.ValvaRia.Business.SecUdc NewSecUdc1(string description, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecUdc2", ReplyAction="http://tempuri.org/IUserService/NewSecUdc2Response")]
        TORLATIX.ValvaRia.Business.SecUdc NewSecUdc2(TORLATIX.ValvaRia.Data.EF.SECUDC _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertSecUdc", ReplyAction="http://tempuri.org/IUserService/InsertSecUdcResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSecUdc(TORLATIX.ValvaRia.Business.SecUdc secUdc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateSecUdc", ReplyAction="http://tempuri.org/IUserService/UpdateSecUdcResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSecUdc(TORLATIX.ValvaRia.Business.SecUdc secUdc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteSecUdc", ReplyAction="http://tempuri.org/IUserService/DeleteSecUdcResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSecUdc(TORLATIX.ValvaRia.Business.SecUdc secUdc, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/SECUDFS", ReplyAction="http://tempuri.org/IUserService/SECUDFSResponse")]
        TORLATIX.ValvaRia.Business.SecUdf SECUDFS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecUdfByPK", ReplyAction="http://tempuri.org/IUserService/FindSecUdfByPKResponse")]
        TORLATIX.ValvaRia.Business.SecUdf FindSecUdfByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecUdfByCaption", ReplyAction="http://tempuri.org/IUserService/FindSecUdfByCaptionResponse")]
        TORLATIX.ValvaRia.Business.SecUdf FindSecUdfByCaption(string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecUdfByUserDefinedClassAndCaption", ReplyAction="http://tempuri.org/IUserService/FindSecUdfByUserDefinedClassAndCaptionResponse")]
        TORLATIX.ValvaRia.Business.SecUdf FindSecUdfByUserDefinedClassAndCaption(System.Nullable<System.Guid> udc, string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecUdfByTableDirAndUserDefinedClassAndCaption", ReplyAction="http://tempuri.org/IUserService/FindSecUdfByTableDirAndUserDefinedClassAndCaptionResponse")]
        TORLATIX.ValvaRia.Business.SecUdf FindSecUdfByTableDirAndUserDefinedClassAndCaption(System.Guid tdir, System.Nullable<System.Guid> udc, string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecUdf1", ReplyAction="http://tempuri.org/IUserService/NewSecUdf1Response")]
        TORLATIX.ValvaRia.Business.SecUdf NewSecUdf1(string caption, string dataType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecUdf2", ReplyAction="http://tempuri.org/IUserService/NewSecUdf2Response")]
        TORLATIX.ValvaRia.Business.SecUdf NewSecUdf2(TORLATIX.ValvaRia.Data.EF.SECUDF _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecUdf3", ReplyAction="http://tempuri.org/IUserService/NewSecUdf3Response")]
        TORLATIX.ValvaRia.Business.SecUdf NewSecUdf3(System.Nullable<System.Guid> udc, string caption, string dataType, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecUdf4", ReplyAction="http://tempuri.org/IUserService/NewSecUdf4Response")]
        TORLATIX.ValvaRia.Business.SecUdf NewSecUdf4(System.Nullable<System.Guid> tdir, System.Nullable<System.Guid> udc, string caption, string dataType, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertSecUdf", ReplyAction="http://tempuri.org/IUserService/InsertSecUdfResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSecUdf(TORLATIX.ValvaRia.Business.SecUdf secUdf);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateSecUdf", ReplyAction="http://tempuri.org/IUserService/UpdateSecUdfResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSecUdf(TORLATIX.ValvaRia.Business.SecUdf secUdf);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteSecUdf", ReplyAction="http://tempuri.org/IUserService/DeleteSecUdfResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSecUdf(TORLATIX.ValvaRia.Business.SecUdf secUdf, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/SECUDVS", ReplyAction="http://tempuri.org/IUserService/SECUDVSResponse")]
        TORLATIX.ValvaRia.Business.SecUdv SECUDVS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecUdvByPK", ReplyAction="http://tempuri.org/IUserService/FindSecUdvByPKResponse")]
        TORLATIX.ValvaRia.Business.SecUdv FindSecUdvByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindSecUdvByRecordAndUserDefinedField", ReplyAction="http://tempuri.org/IUserService/FindSecUdvByRecordAndUserDefinedFieldResponse")]
        TORLATIX.ValvaRia.Business.SecUdv FindSecUdvByRecordAndUserDefinedField(System.Guid record, System.Guid udf);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecUdv1", ReplyAction="http://tempuri.org/IUserService/NewSecUdv1Response")]
        TORLATIX.ValvaRia.Business.SecUdv NewSecUdv1(string value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecUdv2", ReplyAction="http://tempuri.org/IUserService/NewSecUdv2Response")]
        TORLATIX.ValvaRia.Business.SecUdv NewSecUdv2(TORLATIX.ValvaRia.Data.EF.SECUDV _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewSecUdv3", ReplyAction="http://tempuri.org/IUserService/NewSecUdv3Response")]
        TORLATIX.ValvaRia.Business.SecUdv NewSecUdv3(System.Guid record, System.Guid udf, string value, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertSecUdv", ReplyAction="http://tempuri.org/IUserService/InsertSecUdvResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSecUdv(TORLATIX.ValvaRia.Business.SecUdv secUdv);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateSecUdv", ReplyAction="http://tempuri.org/IUserService/UpdateSecUdvResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSecUdv(TORLATIX.ValvaRia.Business.SecUdv secUdv);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteSecUdv", ReplyAction="http://tempuri.org/IUserService/DeleteSecUdvResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSecUdv(TORLATIX.ValvaRia.Business.SecUdv secUdv, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/USRTPLS", ReplyAction="http://tempuri.org/IUserService/USRTPLSResponse")]
        TORLATIX.ValvaRia.Business.UserTemplate USRTPLS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindUserTemplateByPK", ReplyAction="http://tempuri.org/IUserService/FindUserTemplateByPKResponse")]
        TORLATIX.ValvaRia.Business.UserTemplate FindUserTemplateByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindUserTemplateByKeyAndVersion", ReplyAction="http://tempuri.org/IUserService/FindUserTemplateByKeyAndVersionResponse")]
        TORLATIX.ValvaRia.Business.UserTemplate FindUserTemplateByKeyAndVersion(string key, string version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindUserTemplateByCatalogAndKeyAndVersion", ReplyAction="http://tempuri.org/IUserService/FindUserTemplateByCatalogAndKeyAndVersionResponse")]
        TORLATIX.ValvaRia.Business.UserTemplate FindUserTemplateByCatalogAndKeyAndVersion(System.Guid catalog, string key, string version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewUserTemplate1", ReplyAction="http://tempuri.org/IUserService/NewUserTemplate1Response")]
        TORLATIX.ValvaRia.Business.UserTemplate NewUserTemplate1(string key, string type, string version, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewUserTemplate2", ReplyAction="http://tempuri.org/IUserService/NewUserTemplate2Response")]
        TORLATIX.ValvaRia.Business.UserTemplate NewUserTemplate2(TORLATIX.ValvaRia.Data.EF.USRTPL _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewUserTemplate3", ReplyAction="http://tempuri.org/IUserService/NewUserTemplate3Response")]
        TORLATIX.ValvaRia.Business.UserTemplate NewUserTemplate3(System.Guid catalog, string key, string type, string version, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewUserTemplate4", ReplyAction="http://tempuri.org/IUserService/NewUserTemplate4Response")]
        TORLATIX.ValvaRia.Business.UserTemplate NewUserTemplate4(TORLATIX.ValvaRia.Data.EF.SYSTPL _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertUserTemplate", ReplyAction="http://tempuri.org/IUserService/InsertUserTemplateResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertUserTemplate(TORLATIX.ValvaRia.Business.UserTemplate userTemplate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateUserTemplate", ReplyAction="http://tempuri.org/IUserService/UpdateUserTemplateResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateUserTemplate(TORLATIX.ValvaRia.Business.UserTemplate userTemplate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteUserTemplate", ReplyAction="http://tempuri.org/IUserService/DeleteUserTemplateResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteUserTemplate(TORLATIX.ValvaRia.Business.UserTemplate userTemplate, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DefaultTemplate", ReplyAction="http://tempuri.org/IUserService/DefaultTemplateResponse")]
        TORLATIX.ValvaRia.Business.UserTemplate DefaultTemplate(string country, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/USRVARS", ReplyAction="http://tempuri.org/IUserService/USRVARSResponse")]
        TORLATIX.ValvaRia.Business.UserVariant USRVARS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindUserVariantByPK", ReplyAction="http://tempuri.org/IUserService/FindUserVariantByPKResponse")]
        TORLATIX.ValvaRia.Business.UserVariant FindUserVariantByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindUserVariantByDescriptionAndOrKey", ReplyAction="http://tempuri.org/IUserService/FindUserVariantByDescriptionAndOrKeyResponse")]
        TORLATIX.ValvaRia.Business.UserVariant FindUserVariantByDescriptionAndOrKey(string description, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindUserVariantByTemplateAndDescriptionAndOrKey", ReplyAction="http://tempuri.org/IUserService/FindUserVariantByTemplateAndDescriptionAndOrKeyResponse")]
        TORLATIX.ValvaRia.Business.UserVariant FindUserVariantByTemplateAndDescriptionAndOrKey(System.Guid template, string description, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewUserVariant1", ReplyAction="http://tempuri.org/IUserService/NewUserVariant1Response")]
        TORLATIX.ValvaRia.Business.UserVariant NewUserVariant1(string description, string key, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewUserVariant2", ReplyAction="http://tempuri.org/IUserService/NewUserVariant2Response")]
        TORLATIX.ValvaRia.Business.UserVariant NewUserVariant2(TORLATIX.ValvaRia.Data.EF.USRVAR _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewUserVariant3", ReplyAction="http://tempuri.org/IUserService/NewUserVariant3Response")]
        TORLATIX.ValvaRia.Business.UserVariant NewUserVariant3(System.Guid template, string description, string key, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertUserVariant", ReplyAction="http://tempuri.org/IUserService/InsertUserVariantResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertUserVariant(TORLATIX.ValvaRia.Business.UserVariant sysVariant);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateUserVariant", ReplyAction="http://tempuri.org/IUserService/UpdateUserVariantResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateUserVariant(TORLATIX.ValvaRia.Business.UserVariant sysVariant);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LSHISTS", ReplyAction="http://tempuri.org/IUserService/LSHISTSResponse")]
        LsHistory LSHISTS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsHistoryByPK", ReplyAction="http://tempuri.org/IUserService/FindLsHistoryByPKResponse")]
        LsHistory FindLsHistoryByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsHistoryByTypeAndDate", ReplyAction="http://tempuri.org/IUserService/FindLsHistoryByTypeAndDateResponse")]
        LsHistory FindLsHistoryByTypeAndDate(string type, System.Nullable<System.DateTime> enteringDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsHistoryByLateralAndTypeAndDate", ReplyAction="http://tempuri.org/IUserService/FindLsHistoryByLateralAndTypeAndDateResponse")]
        LsHistory FindLsHistoryByLateralAndTypeAndDate(System.Guid lateral, string type, System.Nullable<System.DateTime> enteringDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsHistory1", ReplyAction="http://tempuri.org/IUserService/NewLsHistory1Response")]
        LsHistory NewLsHistory1(string shortText, string type, string status, System.Nullable<System.DateTime> enteringDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsHistory2", ReplyAction="http://tempuri.org/IUserService/NewLsHistory2Response")]
        LsHistory NewLsHistory2(TORLATIX.ValvaRia.Data.EF.LSHIST _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsHistory3", ReplyAction="http://tempuri.org/IUserService/NewLsHistory3Response")]
        LsHistory NewLsHistory3(System.Guid lateral, string shortText, string type, string status, System.Nullable<System.DateTime> enteringDate, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertLsHistory", ReplyAction="http://tempuri.org/IUserService/InsertLsHistoryResponse")]
        ObjectState InsertLsHistory(LsHistory lsHistory);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateLsHistory", ReplyAction="http://tempuri.org/IUserService/UpdateLsHistoryResponse")]
        ObjectState UpdateLsHistory(LsHistory lsHistory);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteLsHistory", ReplyAction="http://tempuri.org/IUserService/DeleteLsHistoryResponse")]
        ObjectState DeleteLsHistory(LsHistory lsHistory, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LSPXS", ReplyAction="http://tempuri.org/IUserService/LSPXSResponse")]
        LsPX LSPXS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsPXByPK", ReplyAction="http://tempuri.org/IUserService/FindLsPXByPKResponse")]
        LsPX FindLsPXByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsPXByObjectAndParticipant", ReplyAction="http://tempuri.org/IUserService/FindLsPXByObjectAndParticipantResponse")]
        LsPX FindLsPXByObjectAndParticipant(System.Guid tableDir, System.Guid @record, System.Guid participant, string asType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsPX1", ReplyAction="http://tempuri.org/IUserService/NewLsPX1Response")]
        LsPX NewLsPX1(System.Guid tableDir, System.Guid @record, System.Guid participant, string asType, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsPX2", ReplyAction="http://tempuri.org/IUserService/NewLsPX2Response")]
        LsPX NewLsPX2(TORLATIX.ValvaRia.Data.EF.LSPX _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertLsPX", ReplyAction="http://tempuri.org/IUserService/InsertLsPXResponse")]
        ObjectState InsertLsPX(LsPX lsPX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateLsPX", ReplyAction="http://tempuri.org/IUserService/UpdateLsPXResponse")]
        ObjectState UpdateLsPX(LsPX lsPX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteLsPX", ReplyAction="http://tempuri.org/IUserService/DeleteLsPXResponse")]
        ObjectState DeleteLsPX(LsPX lsPX, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LSSTATS", ReplyAction="http://tempuri.org/IUserService/LSSTATSResponse")]
        LsStatistics LSSTATS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsStatisticsByPK", ReplyAction="http://tempuri.org/IUserService/FindLsStatisticsByPKResponse")]
        LsStatistics FindLsStatisticsByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsStatisticsByType", ReplyAction="http://tempuri.org/IUserService/FindLsStatisticsByTypeResponse")]
        LsStatistics FindLsStatisticsByType(string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsStatistics1", ReplyAction="http://tempuri.org/IUserService/NewLsStatistics1Response")]
        LsStatistics NewLsStatistics1(string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsStatistics2", ReplyAction="http://tempuri.org/IUserService/NewLsStatistics2Response")]
        LsStatistics NewLsStatistics2(TORLATIX.ValvaRia.Data.EF.LSSTAT _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsStatistics3", ReplyAction="http://tempuri.org/IUserService/NewLsStatistics3Response")]
        LsStatistics NewLsStatistics3(System.Guid inspection, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertLsStatistics", ReplyAction="http://tempuri.org/IUserService/InsertLsStatisticsResponse")]
        ObjectState InsertLsStatistics(LsStatistics lsStatistics);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateLsStatistics", ReplyAction="http://tempuri.org/IUserService/UpdateLsStatisticsResponse")]
        ObjectState UpdateLsStatistics(LsStatistics lsStatistics);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteLsStatistics", ReplyAction="http://tempuri.org/IUserService/DeleteLsStatisticsResponse")]
        ObjectState DeleteLsStatistics(LsStatistics lsStatistics, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LSREPS", ReplyAction="http://tempuri.org/IUserService/LSREPSResponse")]
        LsReport LSREPS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsReportByPK", ReplyAction="http://tempuri.org/IUserService/FindLsReportByPKResponse")]
        LsReport FindLsReportByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsReportByMethodAndTypeAndDate", ReplyAction="http://tempuri.org/IUserService/FindLsReportByMethodAndTypeAndDateResponse")]
        LsReport FindLsReportByMethodAndTypeAndDate(string method, string type, System.Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsReport1", ReplyAction="http://tempuri.org/IUserService/NewLsReport1Response")]
        LsReport NewLsReport1(string method, string type, System.Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsReport2", ReplyAction="http://tempuri.org/IUserService/NewLsReport2Response")]
        LsReport NewLsReport2(TORLATIX.ValvaRia.Data.EF.LSREP _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsReport3", ReplyAction="http://tempuri.org/IUserService/NewLsReport3Response")]
        LsReport NewLsReport3(System.Guid section, string method, string type, System.Nullable<System.DateTime> date, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsReport4", ReplyAction="http://tempuri.org/IUserService/NewLsReport4Response")]
        LsReport NewLsReport4(System.Guid techAsset, string method, string type, System.Nullable<System.DateTime> date, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsReport5", ReplyAction="http://tempuri.org/IUserService/NewLsReport5Response")]
        LsReport NewLsReport5(System.Guid job, string method, string type, System.Nullable<System.DateTime> date, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertLsReport", ReplyAction="http://tempuri.org/IUserService/InsertLsReportResponse")]
        ObjectState InsertLsReport(LsReport lsReport);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateLsReport", ReplyAction="http://tempuri.org/IUserService/UpdateLsReportResponse")]
        ObjectState UpdateLsReport(LsReport lsReport);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteLsReport", ReplyAction="http://tempuri.org/IUserService/DeleteLsReportResponse")]
        ObjectState DeleteLsReport(LsReport lsReport, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LSINSPS", ReplyAction="http://tempuri.org/IUserService/LSINSPSResponse")]
        LsInspection LSINSPS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LSINSPNavigatorShortList", ReplyAction="http://tempuri.org/IUserService/LSINSPNavigatorShortListResponse")]
        NavigatorObjects[] LSINSPNavigatorShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LSINSPTreeViewShortList", ReplyAction="http://tempuri.org/IUserService/LSINSPTreeViewShortListResponse")]
        TreeViewObjects[] LSINSPTreeViewShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsInspectionByPK", ReplyAction="http://tempuri.org/IUserService/FindLsInspectionByPKResponse")]
        LsInspection FindLsInspectionByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsInspectionByLateralAndKeyAndTypeAndDate", ReplyAction="http://tempuri.org/IUserService/FindLsInspectionByLateralAndKeyAndTypeAndDateResponse")]
        LsInspection FindLsInspectionByLateralAndKeyAndTypeAndDate(System.Guid lateral, string key, string type, System.Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsInspectionByKeyAndTypeAndDate", ReplyAction="http://tempuri.org/IUserService/FindLsInspectionByKeyAndTypeAndDateResponse")]
        LsInspection FindLsInspectionByKeyAndTypeAndDate(string key, string type, System.Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsInspection1", ReplyAction="http://tempuri.org/IUserService/NewLsInspection1Response")]
        LsInspection NewLsInspection1(string key, string type, System.Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsInspection2", ReplyAction="http://tempuri.org/IUserService/NewLsInspection2Response")]
        LsInspection NewLsInspection2(TORLATIX.ValvaRia.Data.EF.LSINSP _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsInspection3", ReplyAction="http://tempuri.org/IUserService/NewLsInspection3Response")]
        LsInspection NewLsInspection3(System.Guid lateralSection, string key, string type, System.Nullable<System.DateTime> date, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertLsInspection", ReplyAction="http://tempuri.org/IUserService/InsertLsInspectionResponse")]
        ObjectState InsertLsInspection(LsInspection lsInspection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateLsInspection", ReplyAction="http://tempuri.org/IUserService/UpdateLsInspectionResponse")]
        ObjectState UpdateLsInspection(LsInspection lsInspection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteLsInspection", ReplyAction="http://tempuri.org/IUserService/DeleteLsInspectionResponse")]
        ObjectState DeleteLsInspection(LsInspection lsInspection, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LSOBSS", ReplyAction="http://tempuri.org/IUserService/LSOBSSResponse")]
        LsObservation LSOBSS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsObservationByPK", ReplyAction="http://tempuri.org/IUserService/FindLsObservationByPKResponse")]
        LsObservation FindLsObservationByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsObservationByDistanceAndOrOpCode", ReplyAction="http://tempuri.org/IUserService/FindLsObservationByDistanceAndOrOpCodeResponse")]
        LsObservation FindLsObservationByDistanceAndOrOpCode(System.Nullable<decimal> distance, string opCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsObservation1", ReplyAction="http://tempuri.org/IUserService/NewLsObservation1Response")]
        LsObservation NewLsObservation1(System.Nullable<decimal> distance, string opCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsObservation2", ReplyAction="http://tempuri.org/IUserService/NewLsObservation2Response")]
        LsObservation NewLsObservation2(TORLATIX.ValvaRia.Data.EF.LSOBS _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsObservation3", ReplyAction="http://tempuri.org/IUserService/NewLsObservation3Response")]
        LsObservation NewLsObservation3(System.Guid inspection, System.Nullable<decimal> distance, string opCode, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertLsObservation", ReplyAction="http://tempuri.org/IUserService/InsertLsObservationResponse")]
        ObjectState InsertLsObservation(LsObservation lsObservation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateLsObservation", ReplyAction="http://tempuri.org/IUserService/UpdateLsObservationResponse")]
        ObjectState UpdateLsObservation(LsObservation lsObservation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteLsObservation", ReplyAction="http://tempuri.org/IUserService/DeleteLsObservationResponse")]
        ObjectState DeleteLsObservation(LsObservation lsObservation, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LSOBSMMS", ReplyAction="http://tempuri.org/IUserService/LSOBSMMSResponse")]
        LsObsMM LSOBSMMS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsObsMMByPK", ReplyAction="http://tempuri.org/IUserService/FindLsObsMMByPKResponse")]
        LsObsMM FindLsObsMMByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsObsMMByFileName", ReplyAction="http://tempuri.org/IUserService/FindLsObsMMByFileNameResponse")]
        LsObsMM FindLsObsMMByFileName(string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsObsMMByObservationAndFileName", ReplyAction="http://tempuri.org/IUserService/FindLsObsMMByObservationAndFileNameResponse")]
        LsObsMM FindLsObsMMByObservationAndFileName(System.Guid observation, string fileName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsObsMM1", ReplyAction="http://tempuri.org/IUserService/NewLsObsMM1Response")]
        LsObsMM NewLsObsMM1(string fileName, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsObsMM2", ReplyAction="http://tempuri.org/IUserService/NewLsObsMM2Response")]
        LsObsMM NewLsObsMM2(TORLATIX.ValvaRia.Data.EF.LSOBSMM _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsObsMM3", ReplyAction="http://tempuri.org/IUserService/NewLsObsMM3Response")]
        LsObsMM NewLsObsMM3(System.Guid observation, string fileName, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertLsObsMM", ReplyAction="http://tempuri.org/IUserService/InsertLsObsMMResponse")]
        ObjectState InsertLsObsMM(LsObsMM lsObsMM);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateLsObsMM", ReplyAction="http://tempuri.org/IUserService/UpdateLsObsMMResponse")]
        ObjectState UpdateLsObsMM(LsObsMM lsObsMM);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteLsObsMM", ReplyAction="http://tempuri.org/IUserService/DeleteLsObsMMResponse")]
        ObjectState DeleteLsObsMM(LsObsMM lsObsMM, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LSOBSSTATS", ReplyAction="http://tempuri.org/IUserService/LSOBSSTATSResponse")]
        LsObsStat LSOBSSTATS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsObsStatByPK", ReplyAction="http://tempuri.org/IUserService/FindLsObsStatByPKResponse")]
        LsObsStat FindLsObsStatByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsObsStatByType", ReplyAction="http://tempuri.org/IUserService/FindLsObsStatByTypeResponse")]
        LsObsStat FindLsObsStatByType(string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsObsStatByObservationAndType", ReplyAction="http://tempuri.org/IUserService/FindLsObsStatByObservationAndTypeResponse")]
        LsObsStat FindLsObsStatByObservationAndType(System.Guid observation, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsObsStat1", ReplyAction="http://tempuri.org/IUserService/NewLsObsStat1Response")]
        LsObsStat NewLsObsStat1(string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsObsStat2", ReplyAction="http://tempuri.org/IUserService/NewLsObsStat2Response")]
        LsObsStat NewLsObsStat2(TORLATIX.ValvaRia.Data.EF.LSOBSSTAT _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewLsObsStat3", ReplyAction="http://tempuri.org/IUserService/NewLsObsStat3Response")]
        LsObsStat NewLsObsStat3(System.Guid observation, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertLsObsStat", ReplyAction="http://tempuri.org/IUserService/InsertLsObsStatResponse")]
        ObjectState InsertLsObsStat(LsObsStat lsObsStat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateLsObsStat", ReplyAction="http://tempuri.org/IUserService/UpdateLsObsStatResponse")]
        ObjectState UpdateLsObsStat(LsObsStat lsObsStat);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteLsObsStat", ReplyAction="http://tempuri.org/IUserService/DeleteLsObsStatResponse")]
        ObjectState DeleteLsObsStat(LsObsStat lsObsStat, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/LSMESS", ReplyAction="http://tempuri.org/IUserService/LSMESSResponse")]
        LsMes LSMESS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsMesByPK", ReplyAction="http://tempuri.org/IUserService/FindLsMesByPKResponse")]
        LsMes FindLsMesByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsMesByNameAndOrTypeAndOrDate", ReplyAction="http://tempuri.org/IUserService/FindLsMesByNameAndOrTypeAndOrDateResponse")]
        LsMes FindLsMesByNameAndOrTypeAndOrDate(string name, string type, System.Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindLsMesByInspectionAndNameAndOrTypeAndOrDate", ReplyAction="http://tempuri.org/IUserService/FindLsMesByInspectionAndNameAndOrTypeAndOrDateResponse")]
        LsMes FindLsMesByInspectionAndNameAndOrTypeAndOrDate(System.Guid inspection, string name, string type, System.Nullable<System.DateTime> date);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewDocu1", ReplyAction="http://tempuri.org/IUserService/NewDocu1Response")]
        Docu NewDocu1(string fileName, string filePath, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewDocu2", ReplyAction="http://tempuri.org/IUserService/NewDocu2Response")]
        Docu NewDocu2(TORLATIX.ValvaRia.Data.EF.DOCU _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/InsertDocu", ReplyAction="http://tempuri.org/IUserService/InsertDocuResponse")]
        ObjectState InsertDocu(Docu docu);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/UpdateDocu", ReplyAction="http://tempuri.org/IUserService/UpdateDocuResponse")]
        ObjectState UpdateDocu(Docu docu);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DeleteDocu", ReplyAction="http://tempuri.org/IUserService/DeleteDocuResponse")]
        ObjectState DeleteDocu(Docu docu, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/DOCUXS", ReplyAction="http://tempuri.org/IUserService/DOCUXSResponse")]
        DocuX DOCUXS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindDocuXByPK", ReplyAction="http://tempuri.org/IUserService/FindDocuXByPKResponse")]
        DocuX FindDocuXByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/FindDocuXByObjectAndDocument", ReplyAction="http://tempuri.org/IUserService/FindDocuXByObjectAndDocumentResponse")]
        DocuX FindDocuXByObjectAndDocument(System.Guid tableDir, System.Guid @record, System.Guid document);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserService/NewDocuX1", ReplyAction="http://tempuri.org/IUserService/NewDocuX1Response")]
        DocuX NewDocuX1(System.Guid tableDir, System.Guid @record, System.Guid document, bool seekFirst);
    }
}
