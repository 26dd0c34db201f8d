// The client side of the data service's system database contract (076 TORLATIX.ValvaRia.DataService.ISystemService), as a
// service reference declares it: the operations SystemServiceClient calls, with the service's parameter names, which
// name the message parts.
namespace TORLATIX.ValvaRia.Database.SystemService {
    using System;
    using TORLATIX.ValvaRia.Business;
    using TORLATIX.ValvaRia.Data.EF;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SystemService.ISystemService", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface ISystemService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindVxVersionByPK", ReplyAction="http://tempuri.org/ISystemService/FindVxVersionByPKResponse")]
        TORLATIX.ValvaRia.Business.VxVersion FindVxVersionByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewVxVersion1", ReplyAction="http://tempuri.org/ISystemService/NewVxVersion1Response")]
        TORLATIX.ValvaRia.Business.VxVersion NewVxVersion1();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewVxVersion2", ReplyAction="http://tempuri.org/ISystemService/NewVxVersion2Response")]
        TORLATIX.ValvaRia.Business.VxVersion NewVxVersion2(TORLATIX.ValvaRia.Data.EF.VXVERSION _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertVxVersion", ReplyAction="http://tempuri.org/ISystemService/InsertVxVersionResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertVxVersion(TORLATIX.ValvaRia.Business.VxVersion vxVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateVxVersion", ReplyAction="http://tempuri.org/ISystemService/UpdateVxVersionResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateVxVersion(TORLATIX.ValvaRia.Business.VxVersion vxVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteVxVersion", ReplyAction="http://tempuri.org/ISystemService/DeleteVxVersionResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteVxVersion(TORLATIX.ValvaRia.Business.VxVersion vxVersion, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateSysColumn", ReplyAction="http://tempuri.org/ISystemService/UpdateSysColumnResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSysColumn(TORLATIX.ValvaRia.Business.SysColumn sysColumn);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteSysColumn", ReplyAction="http://tempuri.org/ISystemService/DeleteSysColumnResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSysColumn(TORLATIX.ValvaRia.Business.SysColumn sysColumn, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/SYSLISTS", ReplyAction="http://tempuri.org/ISystemService/SYSLISTSResponse")]
        TORLATIX.ValvaRia.Business.SysListItem SYSLISTS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/SysListTypes", ReplyAction="http://tempuri.org/ISystemService/SysListTypesResponse")]
        TORLATIX.ValvaRia.Business.SysListItem SysListTypes(string criteria, string orderBy, int skip, int take, bool emptyItem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSysListItemByPK", ReplyAction="http://tempuri.org/ISystemService/FindSysListItemByPKResponse")]
        TORLATIX.ValvaRia.Business.SysListItem FindSysListItemByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSysListItemByNameAndVariantAndItemAndOrCaption", ReplyAction="http://tempuri.org/ISystemService/FindSysListItemByNameAndVariantAndItemAndOrCaptionResponse")]
        TORLATIX.ValvaRia.Business.SysListItem FindSysListItemByNameAndVariantAndItemAndOrCaption(string listName, System.Nullable<System.Guid> variant, string item, string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewSysListItem1", ReplyAction="http://tempuri.org/ISystemService/NewSysListItem1Response")]
        TORLATIX.ValvaRia.Business.SysListItem NewSysListItem1(string listName, System.Nullable<System.Guid> variant, string item, string caption, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewSysListItem2", ReplyAction="http://tempuri.org/ISystemService/NewSysListItem2Response")]
        TORLATIX.ValvaRia.Business.SysListItem NewSysListItem2(TORLATIX.ValvaRia.Data.EF.SYSLIST _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertSysListItem", ReplyAction="http://tempuri.org/ISystemService/InsertSysListItemResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSysListItem(TORLATIX.ValvaRia.Business.SysListItem sysListItem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateSysListItem", ReplyAction="http://tempuri.org/ISystemService/UpdateSysListItemResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSysListItem(TORLATIX.ValvaRia.Business.SysListItem sysListItem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteSysListItem", ReplyAction="http://tempuri.org/ISystemService/DeleteSysListItemResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSysListItem(TORLATIX.ValvaRia.Business.SysListItem sysListItem, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/WEBTOKENS", ReplyAction="http://tempuri.org/ISystemService/WEBTOKENSResponse")]
        TORLATIX.ValvaRia.Business.WebToken WEBTOKENS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindWebTokenByPK", ReplyAction="http://tempuri.org/ISystemService/FindWebTokenByPKResponse")]
        TORLATIX.ValvaRia.Business.WebToken FindWebTokenByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindWebTokenByUserAndLastAccess", ReplyAction="http://tempuri.org/ISystemService/FindWebTokenByUserAndLastAccessResponse")]
        TORLATIX.ValvaRia.Business.WebToken FindWebTokenByUserAndLastAccess(System.Guid user, System.Nullable<System.DateTime> lastAccess);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewWebToken1", ReplyAction="http://tempuri.org/ISystemService/NewWebToken1Response")]
        TORLATIX.ValvaRia.Business.WebToken NewWebToken1(System.Guid user, System.Nullable<System.DateTime> lastAccess, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewWebToken2", ReplyAction="http://tempuri.org/ISystemService/NewWebToken2Response")]
        TORLATIX.ValvaRia.Business.WebToken NewWebToken2(TORLATIX.ValvaRia.Data.EF.WEBTOKEN _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertWebToken", ReplyAction="http://tempuri.org/ISystemService/InsertWebTokenResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertWebToken(TORLATIX.ValvaRia.Business.WebToken webToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateWebToken", ReplyAction="http://tempuri.org/ISystemService/UpdateWebTokenResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateWebToken(TORLATIX.ValvaRia.Business.WebToken webToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteWebToken", ReplyAction="http://tempuri.org/ISystemService/DeleteWebTokenResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteWebToken(TORLATIX.ValvaRia.Business.WebToken webToken, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/WEBSPOOLS", ReplyAction="http://tempuri.org/ISystemService/WEBSPOOLSResponse")]
        TORLATIX.ValvaRia.Business.WebSpool WEBSPOOLS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindWebSpoolByPK", ReplyAction="http://tempuri.org/ISystemService/FindWebSpoolByPKResponse")]
        TORLATIX.ValvaRia.Business.WebSpool FindWebSpoolByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindWebSpoolBySessionIDAndOrUserID", ReplyAction="http://tempuri.org/ISystemService/FindWebSpoolBySessionIDAndOrUserIDResponse")]
        TORLATIX.ValvaRia.Business.WebSpool FindWebSpoolBySessionIDAndOrUserID(System.Guid sessionID, string userID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewWebSpool1", ReplyAction="http://tempuri.org/ISystemService/NewWebSpool1Response")]
        TORLATIX.ValvaRia.Business.WebSpool NewWebSpool1(System.Guid sessionID, string userID, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewWebSpool2", ReplyAction="http://tempuri.org/ISystemService/NewWebSpool2Response")]
        TORLATIX.ValvaRia.Business.WebSpool NewWebSpool2(TORLATIX.ValvaRia.Data.EF.WEBSPOOL _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertWebSpool", ReplyAction="http://tempuri.org/ISystemService/InsertWebSpoolResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertWebSpool(TORLATIX.ValvaRia.Business.WebSpool webSpool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateWebSpool", ReplyAction="http://tempuri.org/ISystemService/UpdateWebSpoolResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateWebSpool(TORLATIX.ValvaRia.Business.WebSpool webSpool);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteWebSpool", ReplyAction="http://tempuri.org/ISystemService/DeleteWebSpoolResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteWebSpool(TORLATIX.ValvaRia.Business.WebSpool webSpool, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/SYSTRASHS", ReplyAction="http://tempuri.org/ISystemService/SYSTRASHSResponse")]
        TORLATIX.ValvaRia.Business.SysTrash SYSTRASHS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSystemTrashByPK", ReplyAction="http://tempuri.org/ISystemService/FindSystemTrashByPKResponse")]
        TORLATIX.ValvaRia.Business.SysTrash FindSystemTrashByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSystemTrashByTableDirAndRecord", ReplyAction="http://tempuri.org/ISystemService/FindSystemTrashByTableDirAndRecordResponse")]
        TORLATIX.ValvaRia.Business.SysTrash FindSystemTrashByTableDirAndRecord(System.Guid tableDir, System.Guid record);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewSystemTrash2", ReplyAction="http://tempuri.org/ISystemService/NewSystemTrash2Response")]
        TORLATIX.ValvaRia.Business.SysTrash NewSystemTrash2(TORLATIX.ValvaRia.Data.EF.SYSTRASH _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteSystemTrash", ReplyAction="http://tempuri.org/ISystemService/DeleteSystemTrashResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSystemTrash(TORLATIX.ValvaRia.Business.SysTrash sysTrash, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UndoSystemTrash", ReplyAction="http://tempuri.org/ISystemService/UndoSystemTrashResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UndoSystemTrash(TORLATIX.ValvaRia.Business.BaseObjects _object, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/SYSVERS", ReplyAction="http://tempuri.org/ISystemService/SYSVERSResponse")]
        TORLATIX.ValvaRia.Business.SysVers SYSVERS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSysVersByPK", ReplyAction="http://tempuri.org/ISystemService/FindSysVersByPKResponse")]
        TORLATIX.ValvaRia.Business.SysVers FindSysVersByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSysVersByVersion", ReplyAction="http://tempuri.org/ISystemService/FindSysVersByVersionResponse")]
        TORLATIX.ValvaRia.Business.SysVers FindSysVersByVersion(string vrsion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewSysVers1", ReplyAction="http://tempuri.org/ISystemService/NewSysVers1Response")]
        TORLATIX.ValvaRia.Business.SysVers NewSysVers1(string version, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewSysVers2", ReplyAction="http://tempuri.org/ISystemService/NewSysVers2Response")]
        TORLATIX.ValvaRia.Business.SysVers NewSysVers2(TORLATIX.ValvaRia.Data.EF.SYSVER _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertSysVers", ReplyAction="http://tempuri.org/ISystemService/InsertSysVersResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSysVers(TORLATIX.ValvaRia.Business.SysVers sysVers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateSysVers", ReplyAction="http://tempuri.org/ISystemService/UpdateSysVersResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSysVers(TORLATIX.ValvaRia.Business.SysVers sysVers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteSysVers", ReplyAction="http://tempuri.org/ISystemService/DeleteSysVersResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSysVers(TORLATIX.ValvaRia.Business.SysVers sysVers, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/VXBUILDS", ReplyAction="http://tempuri.org/ISystemService/VXBUILDSResponse")]
        TORLATIX.ValvaRia.Business.VxBuild VXBUILDS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindVxBuildByPK", ReplyAction="http://tempuri.org/ISystemService/FindVxBuildByPKResponse")]
        TORLATIX.ValvaRia.Business.VxBuild FindVxBuildByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindVxBuildByNumber", ReplyAction="http://tempuri.org/ISystemService/FindVxBuildByNumberResponse")]
        TORLATIX.ValvaRia.Business.VxBuild FindVxBuildByNumber(int number);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewVxBuild1", ReplyAction="http://tempuri.org/ISystemService/NewVxBuild1Response")]
        TORLATIX.ValvaRia.Business.VxBuild NewVxBuild1(int number, System.DateTime date, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewVxBuild2", ReplyAction="http://tempuri.org/ISystemService/NewVxBuild2Response")]
        TORLATIX.ValvaRia.Business.VxBuild NewVxBuild2(TORLATIX.ValvaRia.Data.EF.VXBUILD _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertVxBuild", ReplyAction="http://tempuri.org/ISystemService/InsertVxBuildResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertVxBuild(TORLATIX.ValvaRia.Business.VxBuild vxBuild);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateVxBuild", ReplyAction="http://tempuri.org/ISystemService/UpdateVxBuildResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateVxBuild(TORLATIX.ValvaRia.Business.VxBuild vxBuild);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteVxBuild", ReplyAction="http://tempuri.org/ISystemService/DeleteVxBuildResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteVxBuild(TORLATIX.ValvaRia.Business.VxBuild vxBuild, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/VXCFGS", ReplyAction="http://tempuri.org/ISystemService/VXCFGSResponse")]
        TORLATIX.ValvaRia.Business.VxConfig VXCFGS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindVxConfigByPK", ReplyAction="http://tempuri.org/ISystemService/FindVxConfigByPKResponse")]
        TORLATIX.ValvaRia.Business.VxConfig FindVxConfigByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewVxConfig1", ReplyAction="http://tempuri.org/ISystemService/NewVxConfig1Response")]
        TORLATIX.ValvaRia.Business.VxConfig NewVxConfig1();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewVxConfig2", ReplyAction="http://tempuri.org/ISystemService/NewVxConfig2Response")]
        TORLATIX.ValvaRia.Business.VxConfig NewVxConfig2(TORLATIX.ValvaRia.Data.EF.VXCFG _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertVxConfig", ReplyAction="http://tempuri.org/ISystemService/InsertVxConfigResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertVxConfig(TORLATIX.ValvaRia.Business.VxConfig vxConfig);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateVxConfig", ReplyAction="http://tempuri.org/ISystemService/UpdateVxConfigResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateVxConfig(TORLATIX.ValvaRia.Business.VxConfig vxConfig);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteVxConfig", ReplyAction="http://tempuri.org/ISystemService/DeleteVxConfigResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteVxConfig(TORLATIX.ValvaRia.Business.VxConfig vxConfig, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/VXDTS", ReplyAction="http://tempuri.org/ISystemService/VXDTSResponse")]
        TORLATIX.ValvaRia.Business.VxDataType VXDTS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindVxDataTypeByPK", ReplyAction="http://tempuri.org/ISystemService/FindVxDataTypeByPKResponse")]
        TORLATIX.ValvaRia.Business.VxDataType FindVxDataTypeByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewVxDataType2", ReplyAction="http://tempuri.org/ISystemService/NewVxDataType2Response")]
        TORLATIX.ValvaRia.Business.VxDataType NewVxDataType2(TORLATIX.ValvaRia.Data.EF.VXDT _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertVxDataType", ReplyAction="http://tempuri.org/ISystemService/InsertVxDataTypeResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertVxDataType(TORLATIX.ValvaRia.Business.VxDataType vxDataType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateVxDataType", ReplyAction="http://tempuri.org/ISystemService/UpdateVxDataTypeResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateVxDataType(TORLATIX.ValvaRia.Business.VxDataType vxDataType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteVxDataType", ReplyAction="http://tempuri.org/ISystemService/DeleteVxDataTypeResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteVxDataType(TORLATIX.ValvaRia.Business.VxDataType vxDataType, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/VXTABLES", ReplyAction="http://tempuri.org/ISystemService/VXTABLESResponse")]
        TORLATIX.ValvaRia.Business.VxTable VXTABLES(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindVxTableByPK", ReplyAction="http://tempuri.org/ISystemService/FindVxTableByPKResponse")]
        TORLATIX.ValvaRia.Business.VxTable FindVxTableByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewVxTable1", ReplyAction="http://tempuri.org/ISystemService/NewVxTable1Response")]
        TORLATIX.ValvaRia.Business.VxTable NewVxTable1();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewVxTable2", ReplyAction="http://tempuri.org/ISystemService/NewVxTable2Response")]
        TORLATIX.ValvaRia.Business.VxTable NewVxTable2(TORLATIX.ValvaRia.Data.EF.VXTABLE _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertVxTable", ReplyAction="http://tempuri.org/ISystemService/InsertVxTableResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertVxTable(TORLATIX.ValvaRia.Business.VxTable vxTable);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateVxTable", ReplyAction="http://tempuri.org/ISystemService/UpdateVxTableResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateVxTable(TORLATIX.ValvaRia.Business.VxTable vxTable);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteVxTable", ReplyAction="http://tempuri.org/ISystemService/DeleteVxTableResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteVxTable(TORLATIX.ValvaRia.Business.VxTable vxTable, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/VXCOLUMNS", ReplyAction="http://tempuri.org/ISystemService/VXCOLUMNSResponse")]
        TORLATIX.ValvaRia.Business.VxColumn VXCOLUMNS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindVxColumnByPK", ReplyAction="http://tempuri.org/ISystemService/FindVxColumnByPKResponse")]
        TORLATIX.ValvaRia.Business.VxColumn FindVxColumnByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewVxColumn1", ReplyAction="http://tempuri.org/ISystemService/NewVxColumn1Response")]
        TORLATIX.ValvaRia.Business.VxColumn NewVxColumn1();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewVxColumn2", ReplyAction="http://tempuri.org/ISystemService/NewVxColumn2Response")]
        TORLATIX.ValvaRia.Business.VxColumn NewVxColumn2(TORLATIX.ValvaRia.Data.EF.VXCOLUMN _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertVxColumn", ReplyAction="http://tempuri.org/ISystemService/InsertVxColumnResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertVxColumn(TORLATIX.ValvaRia.Business.VxColumn vxColumn);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateVxColumn", ReplyAction="http://tempuri.org/ISystemService/UpdateVxColumnResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateVxColumn(TORLATIX.ValvaRia.Business.VxColumn vxColumn);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteVxColumn", ReplyAction="http://tempuri.org/ISystemService/DeleteVxColumnResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteVxColumn(TORLATIX.ValvaRia.Business.VxColumn vxColumn, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/VXCONSTRAINTS", ReplyAction="http://tempuri.org/ISystemService/VXCONSTRAINTSResponse")]
        TORLATIX.ValvaRia.Business.VxConstraint VXCONSTRAINTS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindVxConstraintByPK", ReplyAction="http://tempuri.org/ISystemService/FindVxConstraintByPKResponse")]
        TORLATIX.ValvaRia.Business.VxConstraint FindVxConstraintByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewVxConstraint1", ReplyAction="http://tempuri.org/ISystemService/NewVxConstraint1Response")]
        TORLATIX.ValvaRia.Business.VxConstraint NewVxConstraint1();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewVxConstraint2", ReplyAction="http://tempuri.org/ISystemService/NewVxConstraint2Response")]
        TORLATIX.ValvaRia.Business.VxConstraint NewVxConstraint2(TORLATIX.ValvaRia.Data.EF.VXCONSTRAINT _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertVxConstraint", ReplyAction="http://tempuri.org/ISystemService/InsertVxConstraintResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertVxConstraint(TORLATIX.ValvaRia.Business.VxConstraint vxConstraint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateVxConstraint", ReplyAction="http://tempuri.org/ISystemService/UpdateVxConstraintResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateVxConstraint(TORLATIX.ValvaRia.Business.VxConstraint vxConstraint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteVxConstraint", ReplyAction="http://tempuri.org/ISystemService/DeleteVxConstraintResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteVxConstraint(TORLATIX.ValvaRia.Business.VxConstraint vxConstraint, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/VXVERSIONS", ReplyAction="http://tempuri.org/ISystemService/VXVERSIONSResponse")]
        TORLATIX.ValvaRia.Business.VxVersion VXVERSIONS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindInitializeByPK", ReplyAction="http://tempuri.org/ISystemService/FindInitializeByPKResponse")]
        TORLATIX.ValvaRia.Business.Initialize FindInitializeByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindInitializeBySectionAndKey", ReplyAction="http://tempuri.org/ISystemService/FindInitializeBySectionAndKeyResponse")]
        TORLATIX.ValvaRia.Business.Initialize FindInitializeBySectionAndKey(string section, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindInitializeByInitialize", ReplyAction="http://tempuri.org/ISystemService/FindInitializeByInitializeResponse")]
        TORLATIX.ValvaRia.Business.Initialize FindInitializeByInitialize(string section, string key, System.Nullable<System.Guid> program, System.Nullable<System.Guid> user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewInitialize1", ReplyAction="http://tempuri.org/ISystemService/NewInitialize1Response")]
        TORLATIX.ValvaRia.Business.Initialize NewInitialize1(string section, string key, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewInitialize2", ReplyAction="http://tempuri.org/ISystemService/NewInitialize2Response")]
        TORLATIX.ValvaRia.Business.Initialize NewInitialize2(TORLATIX.ValvaRia.Data.EF.INI _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewInitialize3", ReplyAction="http://tempuri.org/ISystemService/NewInitialize3Response")]
        TORLATIX.ValvaRia.Business.Initialize NewInitialize3(string section, string key, System.Nullable<System.Guid> program, System.Nullable<System.Guid> user, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertInitialize", ReplyAction="http://tempuri.org/ISystemService/InsertInitializeResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertInitialize(TORLATIX.ValvaRia.Business.Initialize initialize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateInitialize", ReplyAction="http://tempuri.org/ISystemService/UpdateInitializeResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateInitialize(TORLATIX.ValvaRia.Business.Initialize initialize);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteInitialize", ReplyAction="http://tempuri.org/ISystemService/DeleteInitializeResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteInitialize(TORLATIX.ValvaRia.Business.Initialize initialize, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/LANGS", ReplyAction="http://tempuri.org/ISystemService/LANGSResponse")]
        TORLATIX.ValvaRia.Business.Language LANGS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindLanguageByPK", ReplyAction="http://tempuri.org/ISystemService/FindLanguageByPKResponse")]
        TORLATIX.ValvaRia.Business.Language FindLanguageByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindLanguageByLangAndSectionAndKey", ReplyAction="http://tempuri.org/ISystemService/FindLanguageByLangAndSectionAndKeyResponse")]
        TORLATIX.ValvaRia.Business.Language FindLanguageByLangAndSectionAndKey(string language, string section, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindLanguageByLanguage", ReplyAction="http://tempuri.org/ISystemService/FindLanguageByLanguageResponse")]
        TORLATIX.ValvaRia.Business.Language FindLanguageByLanguage(string language, string section, string key, System.Nullable<System.Guid> program, System.Nullable<System.Guid> user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewLanguage1", ReplyAction="http://tempuri.org/ISystemService/NewLanguage1Response")]
        TORLATIX.ValvaRia.Business.Language NewLanguage1(string language, string section, string key, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewLanguage2", ReplyAction="http://tempuri.org/ISystemService/NewLanguage2Response")]
        TORLATIX.ValvaRia.Business.Language NewLanguage2(TORLATIX.ValvaRia.Data.EF.LANG _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewLanguage3", ReplyAction="http://tempuri.org/ISystemService/NewLanguage3Response")]
        TORLATIX.ValvaRia.Business.Language NewLanguage3(string language, string section, string key, System.Nullable<System.Guid> program, System.Nullable<System.Guid> user, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertLanguage", ReplyAction="http://tempuri.org/ISystemService/InsertLanguageResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertLanguage(TORLATIX.ValvaRia.Business.Language language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateLanguage", ReplyAction="http://tempuri.org/ISystemService/UpdateLanguageResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateLanguage(TORLATIX.ValvaRia.Business.Language language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteLanguage", ReplyAction="http://tempuri.org/ISystemService/DeleteLanguageResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteLanguage(TORLATIX.ValvaRia.Business.Language language, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/SYSDATS", ReplyAction="http://tempuri.org/ISystemService/SYSDATSResponse")]
        TORLATIX.ValvaRia.Business.SysDAT SYSDATS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSysDATByPK", ReplyAction="http://tempuri.org/ISystemService/FindSysDATByPKResponse")]
        TORLATIX.ValvaRia.Business.SysDAT FindSysDATByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSysDATByType", ReplyAction="http://tempuri.org/ISystemService/FindSysDATByTypeResponse")]
        TORLATIX.ValvaRia.Business.SysDAT FindSysDATByType(int type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewSysDAT1", ReplyAction="http://tempuri.org/ISystemService/NewSysDAT1Response")]
        TORLATIX.ValvaRia.Business.SysDAT NewSysDAT1(int type, string description, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewSysDAT2", ReplyAction="http://tempuri.org/ISystemService/NewSysDAT2Response")]
        TORLATIX.ValvaRia.Business.SysDAT NewSysDAT2(TORLATIX.ValvaRia.Data.EF.SYSDAT _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertSysDAT", ReplyAction="http://tempuri.org/ISystemService/InsertSysDATResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSysDAT(TORLATIX.ValvaRia.Business.SysDAT sysDAT);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateSysDAT", ReplyAction="http://tempuri.org/ISystemService/UpdateSysDATResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSysDAT(TORLATIX.ValvaRia.Business.SysDAT sysDAT);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteSysDAT", ReplyAction="http://tempuri.org/ISystemService/DeleteSysDATResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSysDAT(TORLATIX.ValvaRia.Business.SysDAT sysDAT, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/SYSTPLS", ReplyAction="http://tempuri.org/ISystemService/SYSTPLSResponse")]
        TORLATIX.ValvaRia.Business.SysTemplate SYSTPLS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/SYSTPLSNavigatorShortList", ReplyAction="http://tempuri.org/ISystemService/SYSTPLSNavigatorShortListResponse")]
        TORLATIX.ValvaRia.Business.NavigatorObjects[] SYSTPLSNavigatorShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DefaultTemplate", ReplyAction="http://tempuri.org/ISystemService/DefaultTemplateResponse")]
        TORLATIX.ValvaRia.Business.SysTemplate DefaultTemplate(string country, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSysTemplateByPK", ReplyAction="http://tempuri.org/ISystemService/FindSysTemplateByPKResponse")]
        TORLATIX.ValvaRia.Business.SysTemplate FindSysTemplateByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSysTemplateByKeyAndOrTypeAndOrVersion", ReplyAction="http://tempuri.org/ISystemService/FindSysTemplateByKeyAndOrTypeAndOrVersionResponse")]
        TORLATIX.ValvaRia.Business.SysTemplate FindSysTemplateByKeyAndOrTypeAndOrVersion(string key, string type, string version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSysTemplateByCatalogAndKeyAndOrTypeAndOrVersion", ReplyAction="http://tempuri.org/ISystemService/FindSysTemplateByCatalogAndKeyAndOrTypeAndOrVersionResponse")]
        TORLATIX.ValvaRia.Business.SysTemplate FindSysTemplateByCatalogAndKeyAndOrTypeAndOrVersion(System.Guid catalog, string key, string type, string version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewSysTemplate1", ReplyAction="http://tempuri.org/ISystemService/NewSysTemplate1Response")]
        TORLATIX.ValvaRia.Business.SysTemplate NewSysTemplate1(string key, string type, string version, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewSysTemplate2", ReplyAction="http://tempuri.org/ISystemService/NewSysTemplate2Response")]
        TORLATIX.ValvaRia.Business.SysTemplate NewSysTemplate2(TORLATIX.ValvaRia.Data.EF.SYSTPL _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewSysTemplate3", ReplyAction="http://tempuri.org/ISystemService/NewSysTemplate3Response")]
        TORLATIX.ValvaRia.Business.SysTemplate NewSysTemplate3(System.Guid catalog, string key, string type, string version, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertSysTemplate", ReplyAction="http://tempuri.org/ISystemService/InsertSysTemplateResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSysTemplate(TORLATIX.ValvaRia.Business.SysTemplate sysTemplate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateSysTemplate", ReplyAction="http://tempuri.org/ISystemService/UpdateSysTemplateResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSysTemplate(TORLATIX.ValvaRia.Business.SysTemplate sysTemplate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteSysTemplate", ReplyAction="http://tempuri.org/ISystemService/DeleteSysTemplateResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSysTemplate(TORLATIX.ValvaRia.Business.SysTemplate sysTemplate, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/SYSVARS", ReplyAction="http://tempuri.org/ISystemService/SYSVARSResponse")]
        TORLATIX.ValvaRia.Business.SysVariant SYSVARS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSysVariantByPK", ReplyAction="http://tempuri.org/ISystemService/FindSysVariantByPKResponse")]
        TORLATIX.ValvaRia.Business.SysVariant FindSysVariantByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSysVariantByDescriptionAndOrKey", ReplyAction="http://tempuri.org/ISystemService/FindSysVariantByDescriptionAndOrKeyResponse")]
        TORLATIX.ValvaRia.Business.SysVariant FindSysVariantByDescriptionAndOrKey(string description, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSysVariantByTemplateAndDescriptionAndOrKey", ReplyAction="http://tempuri.org/ISystemService/FindSysVariantByTemplateAndDescriptionAndOrKeyResponse")]
        TORLATIX.ValvaRia.Business.SysVariant FindSysVariantByTemplateAndDescriptionAndOrKey(System.Guid template, string description, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewSysVariant1", ReplyAction="http://tempuri.org/ISystemService/NewSysVariant1Response")]
        TORLATIX.ValvaRia.Business.SysVariant NewSysVariant1(string description, string key, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewSysVariant2", ReplyAction="http://tempuri.org/ISystemService/NewSysVariant2Response")]
        TORLATIX.ValvaRia.Business.SysVariant NewSysVariant2(TORLATIX.ValvaRia.Data.EF.SYSVAR _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewSysVariant3", ReplyAction="http://tempuri.org/ISystemService/NewSysVariant3Response")]
        TORLATIX.ValvaRia.Business.SysVariant NewSysVariant3(System.Guid template, string description, string key, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertSysVariant", ReplyAction="http://tempuri.org/ISystemService/InsertSysVariantResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSysVariant(TORLATIX.ValvaRia.Business.SysVariant sysVariant);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateSysVariant", ReplyAction="http://tempuri.org/ISystemService/UpdateSysVariantResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSysVariant(TORLATIX.ValvaRia.Business.SysVariant sysVariant);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteSysVariant", ReplyAction="http://tempuri.org/ISystemService/DeleteSysVariantResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSysVariant(TORLATIX.ValvaRia.Business.SysVariant sysVariant, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/SYSCTXS", ReplyAction="http://tempuri.org/ISystemService/SYSCTXSResponse")]
        TORLATIX.ValvaRia.Business.SysCTX SYSCTXS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSysCTXByPK", ReplyAction="http://tempuri.org/ISystemService/FindSysCTXByPKResponse")]
        TORLATIX.ValvaRia.Business.SysCTX FindSysCTXByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSysCTXByCatalogDirAndTemplate", ReplyAction="http://tempuri.org/ISystemService/FindSysCTXByCatalogDirAndTemplateResponse")]
        TORLATIX.ValvaRia.Business.SysCTX FindSysCTXByCatalogDirAndTemplate(System.Guid catalogDir, System.Guid template);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewSysCTX1", ReplyAction="http://tempuri.org/ISystemService/NewSysCTX1Response")]
        TORLATIX.ValvaRia.Business.SysCTX NewSysCTX1(System.Guid catalogDir, System.Guid template, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewSysCTX2", ReplyAction="http://tempuri.org/ISystemService/NewSysCTX2Response")]
        TORLATIX.ValvaRia.Business.SysCTX NewSysCTX2(TORLATIX.ValvaRia.Data.EF.SYSCTX _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertSysCTX", ReplyAction="http://tempuri.org/ISystemService/InsertSysCTXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSysCTX(TORLATIX.ValvaRia.Business.SysCTX sysCTX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateSysCTX", ReplyAction="http://tempuri.org/ISystemService/UpdateSysCTXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSysCTX(TORLATIX.ValvaRia.Business.SysCTX sysCTX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteSysCTX", ReplyAction="http://tempuri.org/ISystemService/DeleteSysCTXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSysCTX(TORLATIX.ValvaRia.Business.SysCTX sysCTX, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/SYSCLASSS", ReplyAction="http://tempuri.org/ISystemService/SYSCLASSSResponse")]
        TORLATIX.ValvaRia.Business.SysClass SYSCLASSS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSysClassByPK", ReplyAction="http://tempuri.org/ISystemService/FindSysClassByPKResponse")]
        TORLATIX.ValvaRia.Business.SysClass FindSysClassByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSysClassByKeyAndOrTypeAndOrNumber", ReplyAction="http://tempuri.org/ISystemService/FindSysClassByKeyAndOrTypeAndOrNumberResponse")]
        TORLATIX.ValvaRia.Business.SysClass FindSysClassByKeyAndOrTypeAndOrNumber(string key, string type, System.Nullable<decimal> number);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSysClassByTemplateAndKeyAndOrTypeAndOrNumber", ReplyAction="http://tempuri.org/ISystemService/FindSysClassByTemplateAndKeyAndOrTypeAndOrNumberResponse")]
        TORLATIX.ValvaRia.Business.SysClass FindSysClassByTemplateAndKeyAndOrTypeAndOrNumber(System.Guid template, string key, string type, System.Nullable<decimal> number);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewSysClass1", ReplyAction="http://tempuri.org/ISystemService/NewSysClass1Response")]
        TORLATIX.ValvaRia.Business.SysClass NewSysClass1(string key, string type, decimal number);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewSysClass2", ReplyAction="http://tempuri.org/ISystemService/NewSysClass2Response")]
        TORLATIX.ValvaRia.Business.SysClass NewSysClass2(TORLATIX.ValvaRia.Data.EF.SYSCLASS _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewSysClass3", ReplyAction="http://tempuri.org/ISystemService/NewSysClass3Response")]
        TORLATIX.ValvaRia.Business.SysClass NewSysClass3(System.Guid template, string key, string type, decimal number, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertSysClass", ReplyAction="http://tempuri.org/ISystemService/InsertSysClassResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSysClass(TORLATIX.ValvaRia.Business.SysClass sysClass);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateSysClass", ReplyAction="http://tempuri.org/ISystemService/UpdateSysClassResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSysClass(TORLATIX.ValvaRia.Business.SysClass sysClass);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteSysClass", ReplyAction="http://tempuri.org/ISystemService/DeleteSysClassResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSysClass(TORLATIX.ValvaRia.Business.SysClass sysClass, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/SYSSYMBOLS", ReplyAction="http://tempuri.org/ISystemService/SYSSYMBOLSResponse")]
        TORLATIX.ValvaRia.Business.SysSymbol SYSSYMBOLS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSysSymbolByPK", ReplyAction="http://tempuri.org/ISystemService/FindSysSymbolByPKResponse")]
        TORLATIX.ValvaRia.Business.SysSymbol FindSysSymbolByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSysSymbolByIconIDAndOrType", ReplyAction="http://tempuri.org/ISystemService/FindSysSymbolByIconIDAndOrTypeResponse")]
        TORLATIX.ValvaRia.Business.SysSymbol FindSysSymbolByIconIDAndOrType(string iconID, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSysSymbolByTemplateAndIconIDAndOrType", ReplyAction="http://tempuri.org/ISystemService/FindSysSymbolByTemplateAndIconIDAndOrTypeResponse")]
        TORLATIX.ValvaRia.Business.SysSymbol FindSysSymbolByTemplateAndIconIDAndOrType(System.Guid template, string iconID, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewSysSymbol1", ReplyAction="http://tempuri.org/ISystemService/NewSysSymbol1Response")]
        TORLATIX.ValvaRia.Business.SysSymbol NewSysSymbol1(string iconID, string type, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewSysSymbol2", ReplyAction="http://tempuri.org/ISystemService/NewSysSymbol2Response")]
        TORLATIX.ValvaRia.Business.SysSymbol NewSysSymbol2(TORLATIX.ValvaRia.Data.EF.SYSSYMBOL _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewSysSymbol3", ReplyAction="http://tempuri.org/ISystemService/NewSysSymbol3Response")]
        TORLATIX.ValvaRia.Business.SysSymbol NewSysSymbol3(System.Guid template, string iconID, string type, string key, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertSysSymbol", ReplyAction="http://tempuri.org/ISystemService/InsertSysSymbolResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSysSymbol(TORLATIX.ValvaRia.Business.SysSymbol sysSymbol);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateSysSymbol", ReplyAction="http://tempuri.org/ISystemService/UpdateSysSymbolResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSysSymbol(TORLATIX.ValvaRia.Business.SysSymbol sysSymbol);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteSysSymbol", ReplyAction="http://tempuri.org/ISystemService/DeleteSysSymbolResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSysSymbol(TORLATIX.ValvaRia.Business.SysSymbol sysSymbol, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/SYSCOLS", ReplyAction="http://tempuri.org/ISystemService/SYSCOLSResponse")]
        TORLATIX.ValvaRia.Business.SysColumn SYSCOLS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSysColumnByPK", ReplyAction="http://tempuri.org/ISystemService/FindSysColumnByPKResponse")]
        TORLATIX.ValvaRia.Business.SysColumn FindSysColumnByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSysColumnByBinding", ReplyAction="http://tempuri.org/ISystemService/FindSysColumnByBindingResponse")]
        TORLATIX.ValvaRia.Business.SysColumn FindSysColumnByBinding(System.Nullable<System.Guid> boundTableDir, string boundColumn);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindSysColumnByTemplateAndProgViewAndBinding", ReplyAction="http://tempuri.org/ISystemService/FindSysColumnByTemplateAndProgViewAndBindingResponse")]
        TORLATIX.ValvaRia.Business.SysColumn FindSysColumnByTemplateAndProgViewAndBinding(System.Guid template, System.Guid programView, System.Nullable<System.Guid> boundTableDir, string boundColumn);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewSysColumn1", ReplyAction="http://tempuri.org/ISystemService/NewSysColumn1Response")]
        TORLATIX.ValvaRia.Business.SysColumn NewSysColumn1(System.Nullable<System.Guid> boundTableDir, string boundColumn, string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewSysColumn2", ReplyAction="http://tempuri.org/ISystemService/NewSysColumn2Response")]
        TORLATIX.ValvaRia.Business.SysColumn NewSysColumn2(TORLATIX.ValvaRia.Data.EF.SYSCOL _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewSysColumn3", ReplyAction="http://tempuri.org/ISystemService/NewSysColumn3Response")]
        TORLATIX.ValvaRia.Business.SysColumn NewSysColumn3(System.Guid template, System.Guid programView, System.Nullable<System.Guid> boundTableDir, string boundColumn, string caption, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertSysColumn", ReplyAction="http://tempuri.org/ISystemService/InsertSysColumnResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSysColumn(TORLATIX.ValvaRia.Business.SysColumn sysColumn);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewCatalogUX1", ReplyAction="http://tempuri.org/ISystemService/NewCatalogUX1Response")]
        TORLATIX.ValvaRia.Business.CatalogUX NewCatalogUX1(System.Guid catalogDir, System.Guid user, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewCatalogUX2", ReplyAction="http://tempuri.org/ISystemService/NewCatalogUX2Response")]
        TORLATIX.ValvaRia.Business.CatalogUX NewCatalogUX2(TORLATIX.ValvaRia.Data.EF.CATUX _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertCatalogUX", ReplyAction="http://tempuri.org/ISystemService/InsertCatalogUXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertCatalogUX(TORLATIX.ValvaRia.Business.CatalogUX catalogUX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateCatalogUX", ReplyAction="http://tempuri.org/ISystemService/UpdateCatalogUXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateCatalogUX(TORLATIX.ValvaRia.Business.CatalogUX catalogUX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteCatalogUX", ReplyAction="http://tempuri.org/ISystemService/DeleteCatalogUXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteCatalogUX(TORLATIX.ValvaRia.Business.CatalogUX catalogUX, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/TABLEDIRS", ReplyAction="http://tempuri.org/ISystemService/TABLEDIRSResponse")]
        TORLATIX.ValvaRia.Business.TableDir TABLEDIRS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/TABLEDIRSBySchema", ReplyAction="http://tempuri.org/ISystemService/TABLEDIRSBySchemaResponse")]
        TORLATIX.ValvaRia.Business.TableDir TABLEDIRSBySchema(string schemaName, bool emptyItem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindTableDirByPK", ReplyAction="http://tempuri.org/ISystemService/FindTableDirByPKResponse")]
        TORLATIX.ValvaRia.Business.TableDir FindTableDirByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindTableDirByKey", ReplyAction="http://tempuri.org/ISystemService/FindTableDirByKeyResponse")]
        TORLATIX.ValvaRia.Business.TableDir FindTableDirByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindTableDirByOrdinal", ReplyAction="http://tempuri.org/ISystemService/FindTableDirByOrdinalResponse")]
        TORLATIX.ValvaRia.Business.TableDir FindTableDirByOrdinal(int ordinal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewTableDir1", ReplyAction="http://tempuri.org/ISystemService/NewTableDir1Response")]
        TORLATIX.ValvaRia.Business.TableDir NewTableDir1(string key, int ordinal, string schema, int creationOrder, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewTableDir2", ReplyAction="http://tempuri.org/ISystemService/NewTableDir2Response")]
        TORLATIX.ValvaRia.Business.TableDir NewTableDir2(TORLATIX.ValvaRia.Data.EF.TABLEDIR _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertTableDir", ReplyAction="http://tempuri.org/ISystemService/InsertTableDirResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertTableDir(TORLATIX.ValvaRia.Business.TableDir tableDir);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateTableDir", ReplyAction="http://tempuri.org/ISystemService/UpdateTableDirResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateTableDir(TORLATIX.ValvaRia.Business.TableDir tableDir);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteTableDir", ReplyAction="http://tempuri.org/ISystemService/DeleteTableDirResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteTableDir(TORLATIX.ValvaRia.Business.TableDir tableDir, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UGROUPS", ReplyAction="http://tempuri.org/ISystemService/UGROUPSResponse")]
        TORLATIX.ValvaRia.Business.UserGroup UGROUPS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindUserGroupByPK", ReplyAction="http://tempuri.org/ISystemService/FindUserGroupByPKResponse")]
        TORLATIX.ValvaRia.Business.UserGroup FindUserGroupByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindUserGroupByKey", ReplyAction="http://tempuri.org/ISystemService/FindUserGroupByKeyResponse")]
        TORLATIX.ValvaRia.Business.UserGroup FindUserGroupByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewUserGroup1", ReplyAction="http://tempuri.org/ISystemService/NewUserGroup1Response")]
        TORLATIX.ValvaRia.Business.UserGroup NewUserGroup1(string key, int level, string description, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewUserGroup2", ReplyAction="http://tempuri.org/ISystemService/NewUserGroup2Response")]
        TORLATIX.ValvaRia.Business.UserGroup NewUserGroup2(TORLATIX.ValvaRia.Data.EF.UGROUP _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertUserGroup", ReplyAction="http://tempuri.org/ISystemService/InsertUserGroupResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertUserGroup(TORLATIX.ValvaRia.Business.UserGroup userGroup);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateUserGroup", ReplyAction="http://tempuri.org/ISystemService/UpdateUserGroupResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateUserGroup(TORLATIX.ValvaRia.Business.UserGroup userGroup);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteUserGroup", ReplyAction="http://tempuri.org/ISystemService/DeleteUserGroupResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteUserGroup(TORLATIX.ValvaRia.Business.UserGroup userGroup, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/USERS", ReplyAction="http://tempuri.org/ISystemService/USERSResponse")]
        TORLATIX.ValvaRia.Business.User USERS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/USERSToLevel", ReplyAction="http://tempuri.org/ISystemService/USERSToLevelResponse")]
        TORLATIX.ValvaRia.Business.User USERSToLevel(int level, bool emptyItem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/USERSNoAdmins", ReplyAction="http://tempuri.org/ISystemService/USERSNoAdminsResponse")]
        TORLATIX.ValvaRia.Business.User USERSNoAdmins(bool emptyItem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindUserByPK", ReplyAction="http://tempuri.org/ISystemService/FindUserByPKResponse")]
        TORLATIX.ValvaRia.Business.User FindUserByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindUserByKey", ReplyAction="http://tempuri.org/ISystemService/FindUserByKeyResponse")]
        TORLATIX.ValvaRia.Business.User FindUserByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindUserByUserGroupAndKey", ReplyAction="http://tempuri.org/ISystemService/FindUserByUserGroupAndKeyResponse")]
        TORLATIX.ValvaRia.Business.User FindUserByUserGroupAndKey(System.Guid userGroup, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewUser1", ReplyAction="http://tempuri.org/ISystemService/NewUser1Response")]
        TORLATIX.ValvaRia.Business.User NewUser1(string key, string password, string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewUser2", ReplyAction="http://tempuri.org/ISystemService/NewUser2Response")]
        TORLATIX.ValvaRia.Business.User NewUser2(TORLATIX.ValvaRia.Data.EF.USER _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewUser3", ReplyAction="http://tempuri.org/ISystemService/NewUser3Response")]
        TORLATIX.ValvaRia.Business.User NewUser3(System.Guid userGroup, string key, string password, string description, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertUser", ReplyAction="http://tempuri.org/ISystemService/InsertUserResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertUser(TORLATIX.ValvaRia.Business.User user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateUser", ReplyAction="http://tempuri.org/ISystemService/UpdateUserResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateUser(TORLATIX.ValvaRia.Business.User user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteUser", ReplyAction="http://tempuri.org/ISystemService/DeleteUserResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteUser(TORLATIX.ValvaRia.Business.User user, System.DateTime undoPoint, string _user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UGRIGHTSS", ReplyAction="http://tempuri.org/ISystemService/UGRIGHTSSResponse")]
        TORLATIX.ValvaRia.Business.UGRights UGRIGHTSS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindUGRightsByPK", ReplyAction="http://tempuri.org/ISystemService/FindUGRightsByPKResponse")]
        TORLATIX.ValvaRia.Business.UGRights FindUGRightsByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindUGRightsByKey", ReplyAction="http://tempuri.org/ISystemService/FindUGRightsByKeyResponse")]
        TORLATIX.ValvaRia.Business.UGRights FindUGRightsByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindUGRightsByUserGroupAndKey", ReplyAction="http://tempuri.org/ISystemService/FindUGRightsByUserGroupAndKeyResponse")]
        TORLATIX.ValvaRia.Business.UGRights FindUGRightsByUserGroupAndKey(System.Guid userGroup, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewUGRights1", ReplyAction="http://tempuri.org/ISystemService/NewUGRights1Response")]
        TORLATIX.ValvaRia.Business.UGRights NewUGRights1(string key, string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewUGRights2", ReplyAction="http://tempuri.org/ISystemService/NewUGRights2Response")]
        TORLATIX.ValvaRia.Business.UGRights NewUGRights2(TORLATIX.ValvaRia.Data.EF.UGRIGHTS _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewUGRights3", ReplyAction="http://tempuri.org/ISystemService/NewUGRights3Response")]
        TORLATIX.ValvaRia.Business.UGRights NewUGRights3(System.Guid userGroup, string key, string description, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertUGRights", ReplyAction="http://tempuri.org/ISystemService/InsertUGRightsResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertUGRights(TORLATIX.ValvaRia.Business.UGRights uGRights);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateUGRights", ReplyAction="http://tempuri.org/ISystemService/UpdateUGRightsResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateUGRights(TORLATIX.ValvaRia.Business.UGRights uGRights);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteUGRights", ReplyAction="http://tempuri.org/ISystemService/DeleteUGRightsResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteUGRights(TORLATIX.ValvaRia.Business.UGRights uGRights, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/PROGRAMS", ReplyAction="http://tempuri.org/ISystemService/PROGRAMSResponse")]
        TORLATIX.ValvaRia.Business._Program PROGRAMS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindProgramByPK", ReplyAction="http://tempuri.org/ISystemService/FindProgramByPKResponse")]
        TORLATIX.ValvaRia.Business._Program FindProgramByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindProgramByKey", ReplyAction="http://tempuri.org/ISystemService/FindProgramByKeyResponse")]
        TORLATIX.ValvaRia.Business._Program FindProgramByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindProgramByOrdinal", ReplyAction="http://tempuri.org/ISystemService/FindProgramByOrdinalResponse")]
        TORLATIX.ValvaRia.Business._Program FindProgramByOrdinal(int ordinal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewProgram1", ReplyAction="http://tempuri.org/ISystemService/NewProgram1Response")]
        TORLATIX.ValvaRia.Business._Program NewProgram1(string key, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewProgram2", ReplyAction="http://tempuri.org/ISystemService/NewProgram2Response")]
        TORLATIX.ValvaRia.Business._Program NewProgram2(TORLATIX.ValvaRia.Data.EF.PROGRAM _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertProgram", ReplyAction="http://tempuri.org/ISystemService/InsertProgramResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertProgram(TORLATIX.ValvaRia.Business._Program _program);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateProgram", ReplyAction="http://tempuri.org/ISystemService/UpdateProgramResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateProgram(TORLATIX.ValvaRia.Business._Program _program);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteProgram", ReplyAction="http://tempuri.org/ISystemService/DeleteProgramResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteProgram(TORLATIX.ValvaRia.Business._Program _program, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/PROGVIEWS", ReplyAction="http://tempuri.org/ISystemService/PROGVIEWSResponse")]
        TORLATIX.ValvaRia.Business.ProgView PROGVIEWS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindProgViewByPK", ReplyAction="http://tempuri.org/ISystemService/FindProgViewByPKResponse")]
        TORLATIX.ValvaRia.Business.ProgView FindProgViewByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindProgViewByKey", ReplyAction="http://tempuri.org/ISystemService/FindProgViewByKeyResponse")]
        TORLATIX.ValvaRia.Business.ProgView FindProgViewByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindProgViewByProgramAndKey", ReplyAction="http://tempuri.org/ISystemService/FindProgViewByProgramAndKeyResponse")]
        TORLATIX.ValvaRia.Business.ProgView FindProgViewByProgramAndKey(System.Guid _program, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewProgView1", ReplyAction="http://tempuri.org/ISystemService/NewProgView1Response")]
        TORLATIX.ValvaRia.Business.ProgView NewProgView1(string key, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewProgView2", ReplyAction="http://tempuri.org/ISystemService/NewProgView2Response")]
        TORLATIX.ValvaRia.Business.ProgView NewProgView2(TORLATIX.ValvaRia.Data.EF.PROGVIEW _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewProgView3", ReplyAction="http://tempuri.org/ISystemService/NewProgView3Response")]
        TORLATIX.ValvaRia.Business.ProgView NewProgView3(System.Guid _program, string key, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertProgView", ReplyAction="http://tempuri.org/ISystemService/InsertProgViewResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertProgView(TORLATIX.ValvaRia.Business.ProgView ProgView);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateProgView", ReplyAction="http://tempuri.org/ISystemService/UpdateProgViewResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateProgView(TORLATIX.ValvaRia.Business.ProgView ProgView);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteProgView", ReplyAction="http://tempuri.org/ISystemService/DeleteProgViewResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteProgView(TORLATIX.ValvaRia.Business.ProgView ProgView, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/TYPES", ReplyAction="http://tempuri.org/ISystemService/TYPESResponse")]
        TORLATIX.ValvaRia.Business._Type TYPES(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/TYPESByName", ReplyAction="http://tempuri.org/ISystemService/TYPESByNameResponse")]
        TORLATIX.ValvaRia.Business._Type TYPESByName(string typeName, string orderBy, bool emptyItem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/TYPENames", ReplyAction="http://tempuri.org/ISystemService/TYPENamesResponse")]
        TORLATIX.ValvaRia.Business._Type TYPENames(bool emptyItem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindTypeByPK", ReplyAction="http://tempuri.org/ISystemService/FindTypeByPKResponse")]
        TORLATIX.ValvaRia.Business._Type FindTypeByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindTypeByNameAndCode", ReplyAction="http://tempuri.org/ISystemService/FindTypeByNameAndCodeResponse")]
        TORLATIX.ValvaRia.Business._Type FindTypeByNameAndCode(string name, string code);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewType1", ReplyAction="http://tempuri.org/ISystemService/NewType1Response")]
        TORLATIX.ValvaRia.Business._Type NewType1(string name, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewType2", ReplyAction="http://tempuri.org/ISystemService/NewType2Response")]
        TORLATIX.ValvaRia.Business._Type NewType2(TORLATIX.ValvaRia.Data.EF.TYPE _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertType", ReplyAction="http://tempuri.org/ISystemService/InsertTypeResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertType(TORLATIX.ValvaRia.Business._Type _type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateType", ReplyAction="http://tempuri.org/ISystemService/UpdateTypeResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateType(TORLATIX.ValvaRia.Business._Type _type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteType", ReplyAction="http://tempuri.org/ISystemService/DeleteTypeResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteType(TORLATIX.ValvaRia.Business._Type _type, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/CRS", ReplyAction="http://tempuri.org/ISystemService/CRSResponse")]
        TORLATIX.ValvaRia.Business.CryptoRule CRS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindCryptoRuleByPK", ReplyAction="http://tempuri.org/ISystemService/FindCryptoRuleByPKResponse")]
        TORLATIX.ValvaRia.Business.CryptoRule FindCryptoRuleByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindCryptoRuleByColumnName", ReplyAction="http://tempuri.org/ISystemService/FindCryptoRuleByColumnNameResponse")]
        TORLATIX.ValvaRia.Business.CryptoRule FindCryptoRuleByColumnName(string column);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindCryptoRuleByTableDirAndColumnName", ReplyAction="http://tempuri.org/ISystemService/FindCryptoRuleByTableDirAndColumnNameResponse")]
        TORLATIX.ValvaRia.Business.CryptoRule FindCryptoRuleByTableDirAndColumnName(System.Guid tableDir, string column);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewCryptoRule1", ReplyAction="http://tempuri.org/ISystemService/NewCryptoRule1Response")]
        TORLATIX.ValvaRia.Business.CryptoRule NewCryptoRule1(string column, string levelMask);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewCryptoRule2", ReplyAction="http://tempuri.org/ISystemService/NewCryptoRule2Response")]
        TORLATIX.ValvaRia.Business.CryptoRule NewCryptoRule2(TORLATIX.ValvaRia.Data.EF.CR _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewCryptoRule3", ReplyAction="http://tempuri.org/ISystemService/NewCryptoRule3Response")]
        TORLATIX.ValvaRia.Business.CryptoRule NewCryptoRule3(System.Guid tableDir, string column, string levelMask, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertCryptoRule", ReplyAction="http://tempuri.org/ISystemService/InsertCryptoRuleResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertCryptoRule(TORLATIX.ValvaRia.Business.CryptoRule cryptoRule);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateCryptoRule", ReplyAction="http://tempuri.org/ISystemService/UpdateCryptoRuleResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateCryptoRule(TORLATIX.ValvaRia.Business.CryptoRule cryptoRule);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteCryptoRule", ReplyAction="http://tempuri.org/ISystemService/DeleteCryptoRuleResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteCryptoRule(TORLATIX.ValvaRia.Business.CryptoRule cryptoRule, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/INIS", ReplyAction="http://tempuri.org/ISystemService/INISResponse")]
        TORLATIX.ValvaRia.Business.Initialize INIS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/ServiceVersion", ReplyAction="http://tempuri.org/ISystemService/ServiceVersionResponse")]
        string ServiceVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/Message", ReplyAction="http://tempuri.org/ISystemService/MessageResponse")]
        void Message(string message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/GetMessage", ReplyAction="http://tempuri.org/ISystemService/GetMessageResponse")]
        string GetMessage();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/Lock", ReplyAction="http://tempuri.org/ISystemService/LockResponse")]
        TORLATIX.ValvaRia.Business.ObjectState Lock(System.Guid lockGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/Commit", ReplyAction="http://tempuri.org/ISystemService/CommitResponse")]
        TORLATIX.ValvaRia.Business.ObjectState Commit(int options, string tracePoint, System.Nullable<System.Guid> lockGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/Rollback", ReplyAction="http://tempuri.org/ISystemService/RollbackResponse")]
        TORLATIX.ValvaRia.Business.ObjectState Rollback(int options, string tracePoint, System.Nullable<System.Guid> lockGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/Count", ReplyAction="http://tempuri.org/ISystemService/CountResponse")]
        TORLATIX.ValvaRia.Business.ObjectState Count(string typeName, string criteria);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/MaxSortOrder", ReplyAction="http://tempuri.org/ISystemService/MaxSortOrderResponse")]
        TORLATIX.ValvaRia.Business.ObjectState MaxSortOrder(string typeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/MANDATORS", ReplyAction="http://tempuri.org/ISystemService/MANDATORSResponse")]
        TORLATIX.ValvaRia.Business.Mandator MANDATORS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/MANDATORSSpecial", ReplyAction="http://tempuri.org/ISystemService/MANDATORSSpecialResponse")]
        TORLATIX.ValvaRia.Business.Mandator MANDATORSSpecial(string criteria, string orderBy, int skip, int take, bool emptyItem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindMandatorByPK", ReplyAction="http://tempuri.org/ISystemService/FindMandatorByPKResponse")]
        TORLATIX.ValvaRia.Business.Mandator FindMandatorByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindMandatorByKey", ReplyAction="http://tempuri.org/ISystemService/FindMandatorByKeyResponse")]
        TORLATIX.ValvaRia.Business.Mandator FindMandatorByKey(string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewMandator1", ReplyAction="http://tempuri.org/ISystemService/NewMandator1Response")]
        TORLATIX.ValvaRia.Business.Mandator NewMandator1(string name, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewMandator2", ReplyAction="http://tempuri.org/ISystemService/NewMandator2Response")]
        TORLATIX.ValvaRia.Business.Mandator NewMandator2(TORLATIX.ValvaRia.Data.EF.MANDATOR _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertMandator", ReplyAction="http://tempuri.org/ISystemService/InsertMandatorResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertMandator(TORLATIX.ValvaRia.Business.Mandator mandator);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateMandator", ReplyAction="http://tempuri.org/ISystemService/UpdateMandatorResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateMandator(TORLATIX.ValvaRia.Business.Mandator mandator);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteMandator", ReplyAction="http://tempuri.org/ISystemService/DeleteMandatorResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteMandator(TORLATIX.ValvaRia.Business.Mandator mandator, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/PROJDIRS", ReplyAction="http://tempuri.org/ISystemService/PROJDIRSResponse")]
        TORLATIX.ValvaRia.Business.ProjectDir PROJDIRS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/PROJDIRSByUser", ReplyAction="http://tempuri.org/ISystemService/PROJDIRSByUserResponse")]
        TORLATIX.ValvaRia.Business.ProjectDir PROJDIRSByUser(TORLATIX.ValvaRia.Business.User user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindProjectDirByPK", ReplyAction="http://tempuri.org/ISystemService/FindProjectDirByPKResponse")]
        TORLATIX.ValvaRia.Business.ProjectDir FindProjectDirByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindProjectDirByKey", ReplyAction="http://tempuri.org/ISystemService/FindProjectDirByKeyResponse")]
        TORLATIX.ValvaRia.Business.ProjectDir FindProjectDirByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindProjectDirByServerAndServiceAndDatabase", ReplyAction="http://tempuri.org/ISystemService/FindProjectDirByServerAndServiceAndDatabaseResponse")]
        TORLATIX.ValvaRia.Business.ProjectDir FindProjectDirByServerAndServiceAndDatabase(string serverOrPath, string service, string database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewProjectDir1", ReplyAction="http://tempuri.org/ISystemService/NewProjectDir1Response")]
        TORLATIX.ValvaRia.Business.ProjectDir NewProjectDir1(string key, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewProjectDir2", ReplyAction="http://tempuri.org/ISystemService/NewProjectDir2Response")]
        TORLATIX.ValvaRia.Business.ProjectDir NewProjectDir2(TORLATIX.ValvaRia.Data.EF.PROJDIR _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertProjectDir", ReplyAction="http://tempuri.org/ISystemService/InsertProjectDirResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertProjectDir(TORLATIX.ValvaRia.Business.ProjectDir projectDir);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateProjectDir", ReplyAction="http://tempuri.org/ISystemService/UpdateProjectDirResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateProjectDir(TORLATIX.ValvaRia.Business.ProjectDir projectDir);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteProjectDir", ReplyAction="http://tempuri.org/ISystemService/DeleteProjectDirResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteProjectDir(TORLATIX.ValvaRia.Business.ProjectDir projectDir, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/PROJUXS", ReplyAction="http://tempuri.org/ISystemService/PROJUXSResponse")]
        TORLATIX.ValvaRia.Business.ProjectUX PROJUXS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindProjectUXByPK", ReplyAction="http://tempuri.org/ISystemService/FindProjectUXByPKResponse")]
        TORLATIX.ValvaRia.Business.ProjectUX FindProjectUXByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindProjectUXByProjectDirAndUser", ReplyAction="http://tempuri.org/ISystemService/FindProjectUXByProjectDirAndUserResponse")]
        TORLATIX.ValvaRia.Business.ProjectUX FindProjectUXByProjectDirAndUser(System.Guid projectDir, System.Guid user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewProjectUX1", ReplyAction="http://tempuri.org/ISystemService/NewProjectUX1Response")]
        TORLATIX.ValvaRia.Business.ProjectUX NewProjectUX1(System.Guid projectDir, System.Guid user, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewProjectUX2", ReplyAction="http://tempuri.org/ISystemService/NewProjectUX2Response")]
        TORLATIX.ValvaRia.Business.ProjectUX NewProjectUX2(TORLATIX.ValvaRia.Data.EF.PROJUX _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertProjectUX", ReplyAction="http://tempuri.org/ISystemService/InsertProjectUXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertProjectUX(TORLATIX.ValvaRia.Business.ProjectUX projectUX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateProjectUX", ReplyAction="http://tempuri.org/ISystemService/UpdateProjectUXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateProjectUX(TORLATIX.ValvaRia.Business.ProjectUX projectUX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteProjectUX", ReplyAction="http://tempuri.org/ISystemService/DeleteProjectUXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteProjectUX(TORLATIX.ValvaRia.Business.ProjectUX projectUX, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/HOSTDIRS", ReplyAction="http://tempuri.org/ISystemService/HOSTDIRSResponse")]
        TORLATIX.ValvaRia.Business.HostDir HOSTDIRS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/HOSTDIRSSpecial", ReplyAction="http://tempuri.org/ISystemService/HOSTDIRSSpecialResponse")]
        TORLATIX.ValvaRia.Business.HostDir HOSTDIRSSpecial(string criteria, string orderBy, int skip, int take, bool emptyItem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindHostDirByPK", ReplyAction="http://tempuri.org/ISystemService/FindHostDirByPKResponse")]
        TORLATIX.ValvaRia.Business.HostDir FindHostDirByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindHostDirByKey", ReplyAction="http://tempuri.org/ISystemService/FindHostDirByKeyResponse")]
        TORLATIX.ValvaRia.Business.HostDir FindHostDirByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindHostDirByServerAndServiceAndProcess", ReplyAction="http://tempuri.org/ISystemService/FindHostDirByServerAndServiceAndProcessResponse")]
        TORLATIX.ValvaRia.Business.HostDir FindHostDirByServerAndServiceAndProcess(string serverOrPath, string service, string process);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewHostDir1", ReplyAction="http://tempuri.org/ISystemService/NewHostDir1Response")]
        TORLATIX.ValvaRia.Business.HostDir NewHostDir1(string key, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewHostDir2", ReplyAction="http://tempuri.org/ISystemService/NewHostDir2Response")]
        TORLATIX.ValvaRia.Business.HostDir NewHostDir2(TORLATIX.ValvaRia.Data.EF.HOSTDIR _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertHostDir", ReplyAction="http://tempuri.org/ISystemService/InsertHostDirResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertHostDir(TORLATIX.ValvaRia.Business.HostDir hostDir);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateHostDir", ReplyAction="http://tempuri.org/ISystemService/UpdateHostDirResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateHostDir(TORLATIX.ValvaRia.Business.HostDir hostDir);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteHostDir", ReplyAction="http://tempuri.org/ISystemService/DeleteHostDirResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteHostDir(TORLATIX.ValvaRia.Business.HostDir hostDir, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/HOSTUXS", ReplyAction="http://tempuri.org/ISystemService/HOSTUXSResponse")]
        TORLATIX.ValvaRia.Business.HostUX HOSTUXS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindHostUXByPK", ReplyAction="http://tempuri.org/ISystemService/FindHostUXByPKResponse")]
        TORLATIX.ValvaRia.Business.HostUX FindHostUXByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindHostUXByHostDirAndUser", ReplyAction="http://tempuri.org/ISystemService/FindHostUXByHostDirAndUserResponse")]
        TORLATIX.ValvaRia.Business.HostUX FindHostUXByHostDirAndUser(System.Guid hostDir, System.Guid user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewHostUX1", ReplyAction="http://tempuri.org/ISystemService/NewHostUX1Response")]
        TORLATIX.ValvaRia.Business.HostUX NewHostUX1(System.Guid hostDir, System.Guid user, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewHostUX2", ReplyAction="http://tempuri.org/ISystemService/NewHostUX2Response")]
        TORLATIX.ValvaRia.Business.HostUX NewHostUX2(TORLATIX.ValvaRia.Data.EF.HOSTUX _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertHostUX", ReplyAction="http://tempuri.org/ISystemService/InsertHostUXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertHostUX(TORLATIX.ValvaRia.Business.HostUX hostUX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateHostUX", ReplyAction="http://tempuri.org/ISystemService/UpdateHostUXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateHostUX(TORLATIX.ValvaRia.Business.HostUX hostUX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteHostUX", ReplyAction="http://tempuri.org/ISystemService/DeleteHostUXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteHostUX(TORLATIX.ValvaRia.Business.HostUX hostUX, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/METADIRS", ReplyAction="http://tempuri.org/ISystemService/METADIRSResponse")]
        TORLATIX.ValvaRia.Business.MetaDir METADIRS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/METADIRSSpecial", ReplyAction="http://tempuri.org/ISystemService/METADIRSSpecialResponse")]
        TORLATIX.ValvaRia.Business.MetaDir METADIRSSpecial(string criteria, string orderBy, int skip, int take, bool emptyItem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindMetaDirByPK", ReplyAction="http://tempuri.org/ISystemService/FindMetaDirByPKResponse")]
        TORLATIX.ValvaRia.Business.MetaDir FindMetaDirByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindMetaDirByKey", ReplyAction="http://tempuri.org/ISystemService/FindMetaDirByKeyResponse")]
        TORLATIX.ValvaRia.Business.MetaDir FindMetaDirByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindMetaDirByServerAndServiceAndDatabase", ReplyAction="http://tempuri.org/ISystemService/FindMetaDirByServerAndServiceAndDatabaseResponse")]
        TORLATIX.ValvaRia.Business.MetaDir FindMetaDirByServerAndServiceAndDatabase(string serverOrPath, string service, string database);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewMetaDir1", ReplyAction="http://tempuri.org/ISystemService/NewMetaDir1Response")]
        TORLATIX.ValvaRia.Business.MetaDir NewMetaDir1(string key, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewMetaDir2", ReplyAction="http://tempuri.org/ISystemService/NewMetaDir2Response")]
        TORLATIX.ValvaRia.Business.MetaDir NewMetaDir2(TORLATIX.ValvaRia.Data.EF.METADIR _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertMetaDir", ReplyAction="http://tempuri.org/ISystemService/InsertMetaDirResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertMetaDir(TORLATIX.ValvaRia.Business.MetaDir metaDir);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateMetaDir", ReplyAction="http://tempuri.org/ISystemService/UpdateMetaDirResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateMetaDir(TORLATIX.ValvaRia.Business.MetaDir metaDir);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteMetaDir", ReplyAction="http://tempuri.org/ISystemService/DeleteMetaDirResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteMetaDir(TORLATIX.ValvaRia.Business.MetaDir metaDir, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/METAUXS", ReplyAction="http://tempuri.org/ISystemService/METAUXSResponse")]
        TORLATIX.ValvaRia.Business.MetaUX METAUXS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindMetaUXByPK", ReplyAction="http://tempuri.org/ISystemService/FindMetaUXByPKResponse")]
        TORLATIX.ValvaRia.Business.MetaUX FindMetaUXByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindMetaUXByMetaDirAndUser", ReplyAction="http://tempuri.org/ISystemService/FindMetaUXByMetaDirAndUserResponse")]
        TORLATIX.ValvaRia.Business.MetaUX FindMetaUXByMetaDirAndUser(System.Guid metaDir, System.Guid user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewMetaUX1", ReplyAction="http://tempuri.org/ISystemService/NewMetaUX1Response")]
        TORLATIX.ValvaRia.Business.MetaUX NewMetaUX1(System.Guid metaDir, System.Guid user, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewMetaUX2", ReplyAction="http://tempuri.org/ISystemService/NewMetaUX2Response")]
        TORLATIX.ValvaRia.Business.MetaUX NewMetaUX2(TORLATIX.ValvaRia.Data.EF.METAUX _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertMetaUX", ReplyAction="http://tempuri.org/ISystemService/InsertMetaUXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertMetaUX(TORLATIX.ValvaRia.Business.MetaUX metaUX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateMetaUX", ReplyAction="http://tempuri.org/ISystemService/UpdateMetaUXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateMetaUX(TORLATIX.ValvaRia.Business.MetaUX metaUX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteMetaUX", ReplyAction="http://tempuri.org/ISystemService/DeleteMetaUXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteMetaUX(TORLATIX.ValvaRia.Business.MetaUX metaUX, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/CATDIRS", ReplyAction="http://tempuri.org/ISystemService/CATDIRSResponse")]
        TORLATIX.ValvaRia.Business.CatalogDir CATDIRS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/CatalogBaseTypes", ReplyAction="http://tempuri.org/ISystemService/CatalogBaseTypesResponse")]
        TORLATIX.ValvaRia.Business.CatalogDir CatalogBaseTypes(string criteria, string orderBy, int skip, int take, bool emptyItem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindCatalogDirByPK", ReplyAction="http://tempuri.org/ISystemService/FindCatalogDirByPKResponse")]
        TORLATIX.ValvaRia.Business.CatalogDir FindCatalogDirByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindCatalogDirByKey", ReplyAction="http://tempuri.org/ISystemService/FindCatalogDirByKeyResponse")]
        TORLATIX.ValvaRia.Business.CatalogDir FindCatalogDirByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindCatalogDirByKeyAndOrTypeAndOrVersion", ReplyAction="http://tempuri.org/ISystemService/FindCatalogDirByKeyAndOrTypeAndOrVersionResponse")]
        TORLATIX.ValvaRia.Business.CatalogDir FindCatalogDirByKeyAndOrTypeAndOrVersion(string key, string type, string version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindCatalogDirByCatalog", ReplyAction="http://tempuri.org/ISystemService/FindCatalogDirByCatalogResponse")]
        TORLATIX.ValvaRia.Business.CatalogDir FindCatalogDirByCatalog(string baseType, string custType, string country, string language, string objType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewCatalogDir1", ReplyAction="http://tempuri.org/ISystemService/NewCatalogDir1Response")]
        TORLATIX.ValvaRia.Business.CatalogDir NewCatalogDir1(string baseType, string custType, string country, string language, string objType, string key, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/NewCatalogDir2", ReplyAction="http://tempuri.org/ISystemService/NewCatalogDir2Response")]
        TORLATIX.ValvaRia.Business.CatalogDir NewCatalogDir2(TORLATIX.ValvaRia.Data.EF.CATDIR _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/InsertCatalogDir", ReplyAction="http://tempuri.org/ISystemService/InsertCatalogDirResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertCatalogDir(TORLATIX.ValvaRia.Business.CatalogDir catalogDir);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/UpdateCatalogDir", ReplyAction="http://tempuri.org/ISystemService/UpdateCatalogDirResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateCatalogDir(TORLATIX.ValvaRia.Business.CatalogDir catalogDir);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/DeleteCatalogDir", ReplyAction="http://tempuri.org/ISystemService/DeleteCatalogDirResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteCatalogDir(TORLATIX.ValvaRia.Business.CatalogDir catalogDir, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/CATUXS", ReplyAction="http://tempuri.org/ISystemService/CATUXSResponse")]
        TORLATIX.ValvaRia.Business.CatalogUX CATUXS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindCatalogUXByPK", ReplyAction="http://tempuri.org/ISystemService/FindCatalogUXByPKResponse")]
        TORLATIX.ValvaRia.Business.CatalogUX FindCatalogUXByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemService/FindCatalogUXByCatalogDirAndUser", ReplyAction="http://tempuri.org/ISystemService/FindCatalogUXByCatalogDirAndUserResponse")]
        TORLATIX.ValvaRia.Business.CatalogUX FindCatalogUXByCatalogDirAndUser(System.Guid catalogDir, System.Guid user);
    }
}
