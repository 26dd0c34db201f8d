namespace TORLATIX.ValvaRia.Database.SystemService {

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	public class SystemServiceClient : System.ServiceModel.ClientBase<TORLATIX.ValvaRia.Database.SystemService.ISystemService>, TORLATIX.ValvaRia.Database.SystemService.ISystemService {

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SystemServiceClient() {
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SystemServiceClient(string endpointConfigurationName) : 
				base(endpointConfigurationName) {
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SystemServiceClient(string endpointConfigurationName, string remoteAddress) : 
				base(endpointConfigurationName, remoteAddress) {
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SystemServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
				base(endpointConfigurationName, remoteAddress) {
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SystemServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
				base(binding, remoteAddress) {
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxVersion FindVxVersionByPK(System.Guid pk) {
			return base.Channel.FindVxVersionByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxVersion NewVxVersion1() {
			return base.Channel.NewVxVersion1();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxVersion NewVxVersion2(TORLATIX.ValvaRia.Data.EF.VXVERSION _object) {
			return base.Channel.NewVxVersion2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertVxVersion(TORLATIX.ValvaRia.Business.VxVersion vxVersion) {
			return base.Channel.InsertVxVersion(vxVersion);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateVxVersion(TORLATIX.ValvaRia.Business.VxVersion vxVersion) {
			return base.Channel.UpdateVxVersion(vxVersion);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteVxVersion(TORLATIX.ValvaRia.Business.VxVersion vxVersion, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteVxVersion(vxVersion, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateSysColumn(TORLATIX.ValvaRia.Business.SysColumn sysColumn) {
			return base.Channel.UpdateSysColumn(sysColumn);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteSysColumn(TORLATIX.ValvaRia.Business.SysColumn sysColumn, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteSysColumn(sysColumn, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysListItem SYSLISTS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.SYSLISTS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysListItem SysListTypes(string criteria, string orderBy, int skip, int take, bool emptyItem) {
			return base.Channel.SysListTypes(criteria, orderBy, skip, take, emptyItem);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysListItem FindSysListItemByPK(System.Guid pk) {
			return base.Channel.FindSysListItemByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysListItem FindSysListItemByNameAndVariantAndItemAndOrCaption(string listName, System.Nullable<System.Guid> variant, string item, string caption) {
			return base.Channel.FindSysListItemByNameAndVariantAndItemAndOrCaption(listName, variant, item, caption);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysListItem NewSysListItem1(string listName, System.Nullable<System.Guid> variant, string item, string caption, bool seekFirst) {
			return base.Channel.NewSysListItem1(listName, variant, item, caption, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysListItem NewSysListItem2(TORLATIX.ValvaRia.Data.EF.SYSLIST _object) {
			return base.Channel.NewSysListItem2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertSysListItem(TORLATIX.ValvaRia.Business.SysListItem sysListItem) {
			return base.Channel.InsertSysListItem(sysListItem);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateSysListItem(TORLATIX.ValvaRia.Business.SysListItem sysListItem) {
			return base.Channel.UpdateSysListItem(sysListItem);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteSysListItem(TORLATIX.ValvaRia.Business.SysListItem sysListItem, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteSysListItem(sysListItem, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.WebToken WEBTOKENS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.WEBTOKENS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.WebToken FindWebTokenByPK(System.Guid pk) {
			return base.Channel.FindWebTokenByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.WebToken FindWebTokenByUserAndLastAccess(System.Guid user, System.Nullable<System.DateTime> lastAccess) {
			return base.Channel.FindWebTokenByUserAndLastAccess(user, lastAccess);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.WebToken NewWebToken1(System.Guid user, System.Nullable<System.DateTime> lastAccess, bool seekFirst) {
			return base.Channel.NewWebToken1(user, lastAccess, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.WebToken NewWebToken2(TORLATIX.ValvaRia.Data.EF.WEBTOKEN _object) {
			return base.Channel.NewWebToken2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertWebToken(TORLATIX.ValvaRia.Business.WebToken webToken) {
			return base.Channel.InsertWebToken(webToken);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateWebToken(TORLATIX.ValvaRia.Business.WebToken webToken) {
			return base.Channel.UpdateWebToken(webToken);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteWebToken(TORLATIX.ValvaRia.Business.WebToken webToken, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteWebToken(webToken, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.WebSpool WEBSPOOLS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.WEBSPOOLS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.WebSpool FindWebSpoolByPK(System.Guid pk) {
			return base.Channel.FindWebSpoolByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.WebSpool FindWebSpoolBySessionIDAndOrUserID(System.Guid sessionID, string userID) {
			return base.Channel.FindWebSpoolBySessionIDAndOrUserID(sessionID, userID);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.WebSpool NewWebSpool1(System.Guid sessionID, string userID, bool seekFirst) {
			return base.Channel.NewWebSpool1(sessionID, userID, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.WebSpool NewWebSpool2(TORLATIX.ValvaRia.Data.EF.WEBSPOOL _object) {
			return base.Channel.NewWebSpool2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertWebSpool(TORLATIX.ValvaRia.Business.WebSpool webSpool) {
			return base.Channel.InsertWebSpool(webSpool);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateWebSpool(TORLATIX.ValvaRia.Business.WebSpool webSpool) {
			return base.Channel.UpdateWebSpool(webSpool);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteWebSpool(TORLATIX.ValvaRia.Business.WebSpool webSpool, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteWebSpool(webSpool, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysTrash SYSTRASHS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.SYSTRASHS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysTrash FindSystemTrashByPK(System.Guid pk) {
			return base.Channel.FindSystemTrashByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysTrash FindSystemTrashByTableDirAndRecord(System.Guid tableDir, System.Guid record) {
			return base.Channel.FindSystemTrashByTableDirAndRecord(tableDir, record);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysTrash NewSystemTrash2(TORLATIX.ValvaRia.Data.EF.SYSTRASH _object) {
			return base.Channel.NewSystemTrash2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteSystemTrash(TORLATIX.ValvaRia.Business.SysTrash sysTrash, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteSystemTrash(sysTrash, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UndoSystemTrash(TORLATIX.ValvaRia.Business.BaseObjects _object, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.UndoSystemTrash(_object, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysVers SYSVERS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.SYSVERS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysVers FindSysVersByPK(System.Guid pk) {
			return base.Channel.FindSysVersByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysVers FindSysVersByVersion(string vrsion) {
			return base.Channel.FindSysVersByVersion(vrsion);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysVers NewSysVers1(string version, bool seekFirst) {
			return base.Channel.NewSysVers1(version, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysVers NewSysVers2(TORLATIX.ValvaRia.Data.EF.SYSVER _object) {
			return base.Channel.NewSysVers2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertSysVers(TORLATIX.ValvaRia.Business.SysVers sysVers) {
			return base.Channel.InsertSysVers(sysVers);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateSysVers(TORLATIX.ValvaRia.Business.SysVers sysVers) {
			return base.Channel.UpdateSysVers(sysVers);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteSysVers(TORLATIX.ValvaRia.Business.SysVers sysVers, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteSysVers(sysVers, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxBuild VXBUILDS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.VXBUILDS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxBuild FindVxBuildByPK(System.Guid pk) {
			return base.Channel.FindVxBuildByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxBuild FindVxBuildByNumber(int number) {
			return base.Channel.FindVxBuildByNumber(number);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxBuild NewVxBuild1(int number, System.DateTime date, bool seekFirst) {
			return base.Channel.NewVxBuild1(number, date, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxBuild NewVxBuild2(TORLATIX.ValvaRia.Data.EF.VXBUILD _object) {
			return base.Channel.NewVxBuild2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertVxBuild(TORLATIX.ValvaRia.Business.VxBuild vxBuild) {
			return base.Channel.InsertVxBuild(vxBuild);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateVxBuild(TORLATIX.ValvaRia.Business.VxBuild vxBuild) {
			return base.Channel.UpdateVxBuild(vxBuild);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteVxBuild(TORLATIX.ValvaRia.Business.VxBuild vxBuild, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteVxBuild(vxBuild, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxConfig VXCFGS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.VXCFGS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxConfig FindVxConfigByPK(System.Guid pk) {
			return base.Channel.FindVxConfigByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxConfig NewVxConfig1() {
			return base.Channel.NewVxConfig1();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxConfig NewVxConfig2(TORLATIX.ValvaRia.Data.EF.VXCFG _object) {
			return base.Channel.NewVxConfig2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertVxConfig(TORLATIX.ValvaRia.Business.VxConfig vxConfig) {
			return base.Channel.InsertVxConfig(vxConfig);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateVxConfig(TORLATIX.ValvaRia.Business.VxConfig vxConfig) {
			return base.Channel.UpdateVxConfig(vxConfig);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteVxConfig(TORLATIX.ValvaRia.Business.VxConfig vxConfig, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteVxConfig(vxConfig, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxDataType VXDTS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.VXDTS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxDataType FindVxDataTypeByPK(System.Guid pk) {
			return base.Channel.FindVxDataTypeByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxDataType NewVxDataType2(TORLATIX.ValvaRia.Data.EF.VXDT _object) {
			return base.Channel.NewVxDataType2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertVxDataType(TORLATIX.ValvaRia.Business.VxDataType vxDataType) {
			return base.Channel.InsertVxDataType(vxDataType);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateVxDataType(TORLATIX.ValvaRia.Business.VxDataType vxDataType) {
			return base.Channel.UpdateVxDataType(vxDataType);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteVxDataType(TORLATIX.ValvaRia.Business.VxDataType vxDataType, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteVxDataType(vxDataType, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxTable VXTABLES(string criteria, string orderBy, int skip, int take) {
			return base.Channel.VXTABLES(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxTable FindVxTableByPK(System.Guid pk) {
			return base.Channel.FindVxTableByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxTable NewVxTable1() {
			return base.Channel.NewVxTable1();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxTable NewVxTable2(TORLATIX.ValvaRia.Data.EF.VXTABLE _object) {
			return base.Channel.NewVxTable2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertVxTable(TORLATIX.ValvaRia.Business.VxTable vxTable) {
			return base.Channel.InsertVxTable(vxTable);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateVxTable(TORLATIX.ValvaRia.Business.VxTable vxTable) {
			return base.Channel.UpdateVxTable(vxTable);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteVxTable(TORLATIX.ValvaRia.Business.VxTable vxTable, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteVxTable(vxTable, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxColumn VXCOLUMNS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.VXCOLUMNS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxColumn FindVxColumnByPK(System.Guid pk) {
			return base.Channel.FindVxColumnByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxColumn NewVxColumn1() {
			return base.Channel.NewVxColumn1();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxColumn NewVxColumn2(TORLATIX.ValvaRia.Data.EF.VXCOLUMN _object) {
			return base.Channel.NewVxColumn2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertVxColumn(TORLATIX.ValvaRia.Business.VxColumn vxColumn) {
			return base.Channel.InsertVxColumn(vxColumn);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateVxColumn(TORLATIX.ValvaRia.Business.VxColumn vxColumn) {
			return base.Channel.UpdateVxColumn(vxColumn);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteVxColumn(TORLATIX.ValvaRia.Business.VxColumn vxColumn, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteVxColumn(vxColumn, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxConstraint VXCONSTRAINTS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.VXCONSTRAINTS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxConstraint FindVxConstraintByPK(System.Guid pk) {
			return base.Channel.FindVxConstraintByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxConstraint NewVxConstraint1() {
			return base.Channel.NewVxConstraint1();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxConstraint NewVxConstraint2(TORLATIX.ValvaRia.Data.EF.VXCONSTRAINT _object) {
			return base.Channel.NewVxConstraint2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertVxConstraint(TORLATIX.ValvaRia.Business.VxConstraint vxConstraint) {
			return base.Channel.InsertVxConstraint(vxConstraint);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateVxConstraint(TORLATIX.ValvaRia.Business.VxConstraint vxConstraint) {
			return base.Channel.UpdateVxConstraint(vxConstraint);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteVxConstraint(TORLATIX.ValvaRia.Business.VxConstraint vxConstraint, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteVxConstraint(vxConstraint, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.VxVersion VXVERSIONS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.VXVERSIONS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.Initialize FindInitializeByPK(System.Guid pk) {
			return base.Channel.FindInitializeByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.Initialize FindInitializeBySectionAndKey(string section, string key) {
			return base.Channel.FindInitializeBySectionAndKey(section, key);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.Initialize FindInitializeByInitialize(string section, string key, System.Nullable<System.Guid> program, System.Nullable<System.Guid> user) {
			return base.Channel.FindInitializeByInitialize(section, key, program, user);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.Initialize NewInitialize1(string section, string key, bool seekFirst) {
			return base.Channel.NewInitialize1(section, key, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.Initialize NewInitialize2(TORLATIX.ValvaRia.Data.EF.INI _object) {
			return base.Channel.NewInitialize2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.Initialize NewInitialize3(string section, string key, System.Nullable<System.Guid> program, System.Nullable<System.Guid> user, bool seekFirst) {
			return base.Channel.NewInitialize3(section, key, program, user, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertInitialize(TORLATIX.ValvaRia.Business.Initialize initialize) {
			return base.Channel.InsertInitialize(initialize);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateInitialize(TORLATIX.ValvaRia.Business.Initialize initialize) {
			return base.Channel.UpdateInitialize(initialize);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteInitialize(TORLATIX.ValvaRia.Business.Initialize initialize, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteInitialize(initialize, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.Language LANGS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.LANGS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.Language FindLanguageByPK(System.Guid pk) {
			return base.Channel.FindLanguageByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.Language FindLanguageByLangAndSectionAndKey(string language, string section, string key) {
			return base.Channel.FindLanguageByLangAndSectionAndKey(language, section, key);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.Language FindLanguageByLanguage(string language, string section, string key, System.Nullable<System.Guid> program, System.Nullable<System.Guid> user) {
			return base.Channel.FindLanguageByLanguage(language, section, key, program, user);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.Language NewLanguage1(string language, string section, string key, bool seekFirst) {
			return base.Channel.NewLanguage1(language, section, key, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.Language NewLanguage2(TORLATIX.ValvaRia.Data.EF.LANG _object) {
			return base.Channel.NewLanguage2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.Language NewLanguage3(string language, string section, string key, System.Nullable<System.Guid> program, System.Nullable<System.Guid> user, bool seekFirst) {
			return base.Channel.NewLanguage3(language, section, key, program, user, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertLanguage(TORLATIX.ValvaRia.Business.Language language) {
			return base.Channel.InsertLanguage(language);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateLanguage(TORLATIX.ValvaRia.Business.Language language) {
			return base.Channel.UpdateLanguage(language);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteLanguage(TORLATIX.ValvaRia.Business.Language language, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteLanguage(language, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysDAT SYSDATS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.SYSDATS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysDAT FindSysDATByPK(System.Guid pk) {
			return base.Channel.FindSysDATByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysDAT FindSysDATByType(int type) {
			return base.Channel.FindSysDATByType(type);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysDAT NewSysDAT1(int type, string description, bool seekFirst) {
			return base.Channel.NewSysDAT1(type, description, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysDAT NewSysDAT2(TORLATIX.ValvaRia.Data.EF.SYSDAT _object) {
			return base.Channel.NewSysDAT2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertSysDAT(TORLATIX.ValvaRia.Business.SysDAT sysDAT) {
			return base.Channel.InsertSysDAT(sysDAT);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateSysDAT(TORLATIX.ValvaRia.Business.SysDAT sysDAT) {
			return base.Channel.UpdateSysDAT(sysDAT);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteSysDAT(TORLATIX.ValvaRia.Business.SysDAT sysDAT, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteSysDAT(sysDAT, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysTemplate SYSTPLS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.SYSTPLS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.NavigatorObjects[] SYSTPLSNavigatorShortList(string criteria, string orderBy, int skip, int take) {
			return base.Channel.SYSTPLSNavigatorShortList(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysTemplate DefaultTemplate(string country, string language) {
			return base.Channel.DefaultTemplate(country, language);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysTemplate FindSysTemplateByPK(System.Guid pk) {
			return base.Channel.FindSysTemplateByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysTemplate FindSysTemplateByKeyAndOrTypeAndOrVersion(string key, string type, string version) {
			return base.Channel.FindSysTemplateByKeyAndOrTypeAndOrVersion(key, type, version);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysTemplate FindSysTemplateByCatalogAndKeyAndOrTypeAndOrVersion(System.Guid catalog, string key, string type, string version) {
			return base.Channel.FindSysTemplateByCatalogAndKeyAndOrTypeAndOrVersion(catalog, key, type, version);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysTemplate NewSysTemplate1(string key, string type, string version, bool seekFirst) {
			return base.Channel.NewSysTemplate1(key, type, version, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysTemplate NewSysTemplate2(TORLATIX.ValvaRia.Data.EF.SYSTPL _object) {
			return base.Channel.NewSysTemplate2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysTemplate NewSysTemplate3(System.Guid catalog, string key, string type, string version, bool seekFirst) {
			return base.Channel.NewSysTemplate3(catalog, key, type, version, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertSysTemplate(TORLATIX.ValvaRia.Business.SysTemplate sysTemplate) {
			return base.Channel.InsertSysTemplate(sysTemplate);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateSysTemplate(TORLATIX.ValvaRia.Business.SysTemplate sysTemplate) {
			return base.Channel.UpdateSysTemplate(sysTemplate);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteSysTemplate(TORLATIX.ValvaRia.Business.SysTemplate sysTemplate, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteSysTemplate(sysTemplate, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysVariant SYSVARS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.SYSVARS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysVariant FindSysVariantByPK(System.Guid pk) {
			return base.Channel.FindSysVariantByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysVariant FindSysVariantByDescriptionAndOrKey(string description, string key) {
			return base.Channel.FindSysVariantByDescriptionAndOrKey(description, key);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysVariant FindSysVariantByTemplateAndDescriptionAndOrKey(System.Guid template, string description, string key) {
			return base.Channel.FindSysVariantByTemplateAndDescriptionAndOrKey(template, description, key);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysVariant NewSysVariant1(string description, string key, bool seekFirst) {
			return base.Channel.NewSysVariant1(description, key, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysVariant NewSysVariant2(TORLATIX.ValvaRia.Data.EF.SYSVAR _object) {
			return base.Channel.NewSysVariant2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysVariant NewSysVariant3(System.Guid template, string description, string key, bool seekFirst) {
			return base.Channel.NewSysVariant3(template, description, key, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertSysVariant(TORLATIX.ValvaRia.Business.SysVariant sysVariant) {
			return base.Channel.InsertSysVariant(sysVariant);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateSysVariant(TORLATIX.ValvaRia.Business.SysVariant sysVariant) {
			return base.Channel.UpdateSysVariant(sysVariant);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteSysVariant(TORLATIX.ValvaRia.Business.SysVariant sysVariant, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteSysVariant(sysVariant, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysCTX SYSCTXS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.SYSCTXS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysCTX FindSysCTXByPK(System.Guid pk) {
			return base.Channel.FindSysCTXByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysCTX FindSysCTXByCatalogDirAndTemplate(System.Guid catalogDir, System.Guid template) {
			return base.Channel.FindSysCTXByCatalogDirAndTemplate(catalogDir, template);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysCTX NewSysCTX1(System.Guid catalogDir, System.Guid template, bool seekFirst) {
			return base.Channel.NewSysCTX1(catalogDir, template, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysCTX NewSysCTX2(TORLATIX.ValvaRia.Data.EF.SYSCTX _object) {
			return base.Channel.NewSysCTX2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertSysCTX(TORLATIX.ValvaRia.Business.SysCTX sysCTX) {
			return base.Channel.InsertSysCTX(sysCTX);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateSysCTX(TORLATIX.ValvaRia.Business.SysCTX sysCTX) {
			return base.Channel.UpdateSysCTX(sysCTX);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteSysCTX(TORLATIX.ValvaRia.Business.SysCTX sysCTX, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteSysCTX(sysCTX, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysClass SYSCLASSS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.SYSCLASSS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysClass FindSysClassByPK(System.Guid pk) {
			return base.Channel.FindSysClassByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysClass FindSysClassByKeyAndOrTypeAndOrNumber(string key, string type, System.Nullable<decimal> number) {
			return base.Channel.FindSysClassByKeyAndOrTypeAndOrNumber(key, type, number);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysClass FindSysClassByTemplateAndKeyAndOrTypeAndOrNumber(System.Guid template, string key, string type, System.Nullable<decimal> number) {
			return base.Channel.FindSysClassByTemplateAndKeyAndOrTypeAndOrNumber(template, key, type, number);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysClass NewSysClass1(string key, string type, decimal number) {
			return base.Channel.NewSysClass1(key, type, number);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysClass NewSysClass2(TORLATIX.ValvaRia.Data.EF.SYSCLASS _object) {
			return base.Channel.NewSysClass2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysClass NewSysClass3(System.Guid template, string key, string type, decimal number, bool seekFirst) {
			return base.Channel.NewSysClass3(template, key, type, number, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertSysClass(TORLATIX.ValvaRia.Business.SysClass sysClass) {
			return base.Channel.InsertSysClass(sysClass);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateSysClass(TORLATIX.ValvaRia.Business.SysClass sysClass) {
			return base.Channel.UpdateSysClass(sysClass);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteSysClass(TORLATIX.ValvaRia.Business.SysClass sysClass, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteSysClass(sysClass, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysSymbol SYSSYMBOLS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.SYSSYMBOLS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysSymbol FindSysSymbolByPK(System.Guid pk) {
			return base.Channel.FindSysSymbolByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysSymbol FindSysSymbolByIconIDAndOrType(string iconID, string type) {
			return base.Channel.FindSysSymbolByIconIDAndOrType(iconID, type);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysSymbol FindSysSymbolByTemplateAndIconIDAndOrType(System.Guid template, string iconID, string type) {
			return base.Channel.FindSysSymbolByTemplateAndIconIDAndOrType(template, iconID, type);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysSymbol NewSysSymbol1(string iconID, string type, string key) {
			return base.Channel.NewSysSymbol1(iconID, type, key);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysSymbol NewSysSymbol2(TORLATIX.ValvaRia.Data.EF.SYSSYMBOL _object) {
			return base.Channel.NewSysSymbol2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysSymbol NewSysSymbol3(System.Guid template, string iconID, string type, string key, bool seekFirst) {
			return base.Channel.NewSysSymbol3(template, iconID, type, key, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertSysSymbol(TORLATIX.ValvaRia.Business.SysSymbol sysSymbol) {
			return base.Channel.InsertSysSymbol(sysSymbol);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateSysSymbol(TORLATIX.ValvaRia.Business.SysSymbol sysSymbol) {
			return base.Channel.UpdateSysSymbol(sysSymbol);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteSysSymbol(TORLATIX.ValvaRia.Business.SysSymbol sysSymbol, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteSysSymbol(sysSymbol, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysColumn SYSCOLS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.SYSCOLS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysColumn FindSysColumnByPK(System.Guid pk) {
			return base.Channel.FindSysColumnByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysColumn FindSysColumnByBinding(System.Nullable<System.Guid> boundTableDir, string boundColumn) {
			return base.Channel.FindSysColumnByBinding(boundTableDir, boundColumn);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysColumn FindSysColumnByTemplateAndProgViewAndBinding(System.Guid template, System.Guid programView, System.Nullable<System.Guid> boundTableDir, string boundColumn) {
			return base.Channel.FindSysColumnByTemplateAndProgViewAndBinding(template, programView, boundTableDir, boundColumn);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysColumn NewSysColumn1(System.Nullable<System.Guid> boundTableDir, string boundColumn, string caption) {
			return base.Channel.NewSysColumn1(boundTableDir, boundColumn, caption);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysColumn NewSysColumn2(TORLATIX.ValvaRia.Data.EF.SYSCOL _object) {
			return base.Channel.NewSysColumn2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.SysColumn NewSysColumn3(System.Guid template, System.Guid programView, System.Nullable<System.Guid> boundTableDir, string boundColumn, string caption, bool seekFirst) {
			return base.Channel.NewSysColumn3(template, programView, boundTableDir, boundColumn, caption, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertSysColumn(TORLATIX.ValvaRia.Business.SysColumn sysColumn) {
			return base.Channel.InsertSysColumn(sysColumn);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.CatalogUX NewCatalogUX1(System.Guid catalogDir, System.Guid user, bool seekFirst) {
			return base.Channel.NewCatalogUX1(catalogDir, user, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.CatalogUX NewCatalogUX2(TORLATIX.ValvaRia.Data.EF.CATUX _object) {
			return base.Channel.NewCatalogUX2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertCatalogUX(TORLATIX.ValvaRia.Business.CatalogUX catalogUX) {
			return base.Channel.InsertCatalogUX(catalogUX);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateCatalogUX(TORLATIX.ValvaRia.Business.CatalogUX catalogUX) {
			return base.Channel.UpdateCatalogUX(catalogUX);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteCatalogUX(TORLATIX.ValvaRia.Business.CatalogUX catalogUX, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteCatalogUX(catalogUX, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.TableDir TABLEDIRS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.TABLEDIRS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.TableDir TABLEDIRSBySchema(string schemaName, bool emptyItem) {
			return base.Channel.TABLEDIRSBySchema(schemaName, emptyItem);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.TableDir FindTableDirByPK(System.Guid pk) {
			return base.Channel.FindTableDirByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.TableDir FindTableDirByKey(string key) {
			return base.Channel.FindTableDirByKey(key);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.TableDir FindTableDirByOrdinal(int ordinal) {
			return base.Channel.FindTableDirByOrdinal(ordinal);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.TableDir NewTableDir1(string key, int ordinal, string schema, int creationOrder, bool seekFirst) {
			return base.Channel.NewTableDir1(key, ordinal, schema, creationOrder, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.TableDir NewTableDir2(TORLATIX.ValvaRia.Data.EF.TABLEDIR _object) {
			return base.Channel.NewTableDir2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertTableDir(TORLATIX.ValvaRia.Business.TableDir tableDir) {
			return base.Channel.InsertTableDir(tableDir);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateTableDir(TORLATIX.ValvaRia.Business.TableDir tableDir) {
			return base.Channel.UpdateTableDir(tableDir);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteTableDir(TORLATIX.ValvaRia.Business.TableDir tableDir, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteTableDir(tableDir, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.UserGroup UGROUPS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.UGROUPS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.UserGroup FindUserGroupByPK(System.Guid pk) {
			return base.Channel.FindUserGroupByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.UserGroup FindUserGroupByKey(string key) {
			return base.Channel.FindUserGroupByKey(key);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.UserGroup NewUserGroup1(string key, int level, string description, bool seekFirst) {
			return base.Channel.NewUserGroup1(key, level, description, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.UserGroup NewUserGroup2(TORLATIX.ValvaRia.Data.EF.UGROUP _object) {
			return base.Channel.NewUserGroup2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertUserGroup(TORLATIX.ValvaRia.Business.UserGroup userGroup) {
			return base.Channel.InsertUserGroup(userGroup);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateUserGroup(TORLATIX.ValvaRia.Business.UserGroup userGroup) {
			return base.Channel.UpdateUserGroup(userGroup);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteUserGroup(TORLATIX.ValvaRia.Business.UserGroup userGroup, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteUserGroup(userGroup, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.User USERS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.USERS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.User USERSToLevel(int level, bool emptyItem) {
			return base.Channel.USERSToLevel(level, emptyItem);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.User USERSNoAdmins(bool emptyItem) {
			return base.Channel.USERSNoAdmins(emptyItem);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.User FindUserByPK(System.Guid pk) {
			return base.Channel.FindUserByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.User FindUserByKey(string key) {
			return base.Channel.FindUserByKey(key);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.User FindUserByUserGroupAndKey(System.Guid userGroup, string key) {
			return base.Channel.FindUserByUserGroupAndKey(userGroup, key);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.User NewUser1(string key, string password, string description) {
			return base.Channel.NewUser1(key, password, description);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.User NewUser2(TORLATIX.ValvaRia.Data.EF.USER _object) {
			return base.Channel.NewUser2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.User NewUser3(System.Guid userGroup, string key, string password, string description, bool seekFirst) {
			return base.Channel.NewUser3(userGroup, key, password, description, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertUser(TORLATIX.ValvaRia.Business.User user) {
			return base.Channel.InsertUser(user);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateUser(TORLATIX.ValvaRia.Business.User user) {
			return base.Channel.UpdateUser(user);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteUser(TORLATIX.ValvaRia.Business.User user, System.DateTime undoPoint, string _user, string workstation, int options) {
			return base.Channel.DeleteUser(user, undoPoint, _user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.UGRights UGRIGHTSS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.UGRIGHTSS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.UGRights FindUGRightsByPK(System.Guid pk) {
			return base.Channel.FindUGRightsByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.UGRights FindUGRightsByKey(string key) {
			return base.Channel.FindUGRightsByKey(key);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.UGRights FindUGRightsByUserGroupAndKey(System.Guid userGroup, string key) {
			return base.Channel.FindUGRightsByUserGroupAndKey(userGroup, key);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.UGRights NewUGRights1(string key, string description) {
			return base.Channel.NewUGRights1(key, description);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.UGRights NewUGRights2(TORLATIX.ValvaRia.Data.EF.UGRIGHTS _object) {
			return base.Channel.NewUGRights2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.UGRights NewUGRights3(System.Guid userGroup, string key, string description, bool seekFirst) {
			return base.Channel.NewUGRights3(userGroup, key, description, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertUGRights(TORLATIX.ValvaRia.Business.UGRights uGRights) {
			return base.Channel.InsertUGRights(uGRights);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateUGRights(TORLATIX.ValvaRia.Business.UGRights uGRights) {
			return base.Channel.UpdateUGRights(uGRights);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteUGRights(TORLATIX.ValvaRia.Business.UGRights uGRights, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteUGRights(uGRights, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business._Program PROGRAMS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.PROGRAMS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business._Program FindProgramByPK(System.Guid pk) {
			return base.Channel.FindProgramByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business._Program FindProgramByKey(string key) {
			return base.Channel.FindProgramByKey(key);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business._Program FindProgramByOrdinal(int ordinal) {
			return base.Channel.FindProgramByOrdinal(ordinal);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business._Program NewProgram1(string key, bool seekFirst) {
			return base.Channel.NewProgram1(key, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business._Program NewProgram2(TORLATIX.ValvaRia.Data.EF.PROGRAM _object) {
			return base.Channel.NewProgram2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertProgram(TORLATIX.ValvaRia.Business._Program _program) {
			return base.Channel.InsertProgram(_program);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateProgram(TORLATIX.ValvaRia.Business._Program _program) {
			return base.Channel.UpdateProgram(_program);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteProgram(TORLATIX.ValvaRia.Business._Program _program, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteProgram(_program, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ProgView PROGVIEWS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.PROGVIEWS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ProgView FindProgViewByPK(System.Guid pk) {
			return base.Channel.FindProgViewByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ProgView FindProgViewByKey(string key) {
			return base.Channel.FindProgViewByKey(key);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ProgView FindProgViewByProgramAndKey(System.Guid _program, string key) {
			return base.Channel.FindProgViewByProgramAndKey(_program, key);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ProgView NewProgView1(string key, string type) {
			return base.Channel.NewProgView1(key, type);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ProgView NewProgView2(TORLATIX.ValvaRia.Data.EF.PROGVIEW _object) {
			return base.Channel.NewProgView2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ProgView NewProgView3(System.Guid _program, string key, string type, bool seekFirst) {
			return base.Channel.NewProgView3(_program, key, type, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertProgView(TORLATIX.ValvaRia.Business.ProgView ProgView) {
			return base.Channel.InsertProgView(ProgView);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateProgView(TORLATIX.ValvaRia.Business.ProgView ProgView) {
			return base.Channel.UpdateProgView(ProgView);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteProgView(TORLATIX.ValvaRia.Business.ProgView ProgView, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteProgView(ProgView, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business._Type TYPES(string criteria, string orderBy, int skip, int take) {
			return base.Channel.TYPES(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business._Type TYPESByName(string typeName, string orderBy, bool emptyItem) {
			return base.Channel.TYPESByName(typeName, orderBy, emptyItem);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business._Type TYPENames(bool emptyItem) {
			return base.Channel.TYPENames(emptyItem);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business._Type FindTypeByPK(System.Guid pk) {
			return base.Channel.FindTypeByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business._Type FindTypeByNameAndCode(string name, string code) {
			return base.Channel.FindTypeByNameAndCode(name, code);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business._Type NewType1(string name, string type, bool seekFirst) {
			return base.Channel.NewType1(name, type, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business._Type NewType2(TORLATIX.ValvaRia.Data.EF.TYPE _object) {
			return base.Channel.NewType2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertType(TORLATIX.ValvaRia.Business._Type _type) {
			return base.Channel.InsertType(_type);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateType(TORLATIX.ValvaRia.Business._Type _type) {
			return base.Channel.UpdateType(_type);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteType(TORLATIX.ValvaRia.Business._Type _type, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteType(_type, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.CryptoRule CRS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.CRS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.CryptoRule FindCryptoRuleByPK(System.Guid pk) {
			return base.Channel.FindCryptoRuleByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.CryptoRule FindCryptoRuleByColumnName(string column) {
			return base.Channel.FindCryptoRuleByColumnName(column);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.CryptoRule FindCryptoRuleByTableDirAndColumnName(System.Guid tableDir, string column) {
			return base.Channel.FindCryptoRuleByTableDirAndColumnName(tableDir, column);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.CryptoRule NewCryptoRule1(string column, string levelMask) {
			return base.Channel.NewCryptoRule1(column, levelMask);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.CryptoRule NewCryptoRule2(TORLATIX.ValvaRia.Data.EF.CR _object) {
			return base.Channel.NewCryptoRule2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.CryptoRule NewCryptoRule3(System.Guid tableDir, string column, string levelMask, bool seekFirst) {
			return base.Channel.NewCryptoRule3(tableDir, column, levelMask, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertCryptoRule(TORLATIX.ValvaRia.Business.CryptoRule cryptoRule) {
			return base.Channel.InsertCryptoRule(cryptoRule);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateCryptoRule(TORLATIX.ValvaRia.Business.CryptoRule cryptoRule) {
			return base.Channel.UpdateCryptoRule(cryptoRule);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteCryptoRule(TORLATIX.ValvaRia.Business.CryptoRule cryptoRule, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteCryptoRule(cryptoRule, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.Initialize INIS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.INIS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string ServiceVersion() {
			return base.Channel.ServiceVersion();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Message(string message1) {
			base.Channel.Message(message1);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetMessage() {
			return base.Channel.GetMessage();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState Lock(System.Guid lockGuid) {
			return base.Channel.Lock(lockGuid);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState Commit(int options, string tracePoint, System.Nullable<System.Guid> lockGuid) {
			return base.Channel.Commit(options, tracePoint, lockGuid);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState Rollback(int options, string tracePoint, System.Nullable<System.Guid> lockGuid) {
			return base.Channel.Rollback(options, tracePoint, lockGuid);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState Count(string typeName, string criteria) {
			return base.Channel.Count(typeName, criteria);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState MaxSortOrder(string typeName) {
			return base.Channel.MaxSortOrder(typeName);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.Mandator MANDATORS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.MANDATORS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.Mandator MANDATORSSpecial(string criteria, string orderBy, int skip, int take, bool emptyItem) {
			return base.Channel.MANDATORSSpecial(criteria, orderBy, skip, take, emptyItem);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.Mandator FindMandatorByPK(System.Guid pk) {
			return base.Channel.FindMandatorByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.Mandator FindMandatorByKey(string name) {
			return base.Channel.FindMandatorByKey(name);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.Mandator NewMandator1(string name, bool seekFirst) {
			return base.Channel.NewMandator1(name, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.Mandator NewMandator2(TORLATIX.ValvaRia.Data.EF.MANDATOR _object) {
			return base.Channel.NewMandator2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertMandator(TORLATIX.ValvaRia.Business.Mandator mandator) {
			return base.Channel.InsertMandator(mandator);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateMandator(TORLATIX.ValvaRia.Business.Mandator mandator) {
			return base.Channel.UpdateMandator(mandator);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteMandator(TORLATIX.ValvaRia.Business.Mandator mandator, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteMandator(mandator, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ProjectDir PROJDIRS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.PROJDIRS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ProjectDir PROJDIRSByUser(TORLATIX.ValvaRia.Business.User user) {
			return base.Channel.PROJDIRSByUser(user);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ProjectDir FindProjectDirByPK(System.Guid pk) {
			return base.Channel.FindProjectDirByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ProjectDir FindProjectDirByKey(string key) {
			return base.Channel.FindProjectDirByKey(key);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ProjectDir FindProjectDirByServerAndServiceAndDatabase(string serverOrPath, string service, string database) {
			return base.Channel.FindProjectDirByServerAndServiceAndDatabase(serverOrPath, service, database);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ProjectDir NewProjectDir1(string key, string type, bool seekFirst) {
			return base.Channel.NewProjectDir1(key, type, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ProjectDir NewProjectDir2(TORLATIX.ValvaRia.Data.EF.PROJDIR _object) {
			return base.Channel.NewProjectDir2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertProjectDir(TORLATIX.ValvaRia.Business.ProjectDir projectDir) {
			return base.Channel.InsertProjectDir(projectDir);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateProjectDir(TORLATIX.ValvaRia.Business.ProjectDir projectDir) {
			return base.Channel.UpdateProjectDir(projectDir);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteProjectDir(TORLATIX.ValvaRia.Business.ProjectDir projectDir, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteProjectDir(projectDir, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ProjectUX PROJUXS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.PROJUXS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ProjectUX FindProjectUXByPK(System.Guid pk) {
			return base.Channel.FindProjectUXByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ProjectUX FindProjectUXByProjectDirAndUser(System.Guid projectDir, System.Guid user) {
			return base.Channel.FindProjectUXByProjectDirAndUser(projectDir, user);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ProjectUX NewProjectUX1(System.Guid projectDir, System.Guid user, bool seekFirst) {
			return base.Channel.NewProjectUX1(projectDir, user, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ProjectUX NewProjectUX2(TORLATIX.ValvaRia.Data.EF.PROJUX _object) {
			return base.Channel.NewProjectUX2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertProjectUX(TORLATIX.ValvaRia.Business.ProjectUX projectUX) {
			return base.Channel.InsertProjectUX(projectUX);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateProjectUX(TORLATIX.ValvaRia.Business.ProjectUX projectUX) {
			return base.Channel.UpdateProjectUX(projectUX);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteProjectUX(TORLATIX.ValvaRia.Business.ProjectUX projectUX, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteProjectUX(projectUX, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.HostDir HOSTDIRS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.HOSTDIRS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.HostDir HOSTDIRSSpecial(string criteria, string orderBy, int skip, int take, bool emptyItem) {
			return base.Channel.HOSTDIRSSpecial(criteria, orderBy, skip, take, emptyItem);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.HostDir FindHostDirByPK(System.Guid pk) {
			return base.Channel.FindHostDirByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.HostDir FindHostDirByKey(string key) {
			return base.Channel.FindHostDirByKey(key);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.HostDir FindHostDirByServerAndServiceAndProcess(string serverOrPath, string service, string process) {
			return base.Channel.FindHostDirByServerAndServiceAndProcess(serverOrPath, service, process);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.HostDir NewHostDir1(string key, string type, bool seekFirst) {
			return base.Channel.NewHostDir1(key, type, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.HostDir NewHostDir2(TORLATIX.ValvaRia.Data.EF.HOSTDIR _object) {
			return base.Channel.NewHostDir2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertHostDir(TORLATIX.ValvaRia.Business.HostDir hostDir) {
			return base.Channel.InsertHostDir(hostDir);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateHostDir(TORLATIX.ValvaRia.Business.HostDir hostDir) {
			return base.Channel.UpdateHostDir(hostDir);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteHostDir(TORLATIX.ValvaRia.Business.HostDir hostDir, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteHostDir(hostDir, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.HostUX HOSTUXS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.HOSTUXS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.HostUX FindHostUXByPK(System.Guid pk) {
			return base.Channel.FindHostUXByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.HostUX FindHostUXByHostDirAndUser(System.Guid hostDir, System.Guid user) {
			return base.Channel.FindHostUXByHostDirAndUser(hostDir, user);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.HostUX NewHostUX1(System.Guid hostDir, System.Guid user, bool seekFirst) {
			return base.Channel.NewHostUX1(hostDir, user, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.HostUX NewHostUX2(TORLATIX.ValvaRia.Data.EF.HOSTUX _object) {
			return base.Channel.NewHostUX2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertHostUX(TORLATIX.ValvaRia.Business.HostUX hostUX) {
			return base.Channel.InsertHostUX(hostUX);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateHostUX(TORLATIX.ValvaRia.Business.HostUX hostUX) {
			return base.Channel.UpdateHostUX(hostUX);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteHostUX(TORLATIX.ValvaRia.Business.HostUX hostUX, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteHostUX(hostUX, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.MetaDir METADIRS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.METADIRS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.MetaDir METADIRSSpecial(string criteria, string orderBy, int skip, int take, bool emptyItem) {
			return base.Channel.METADIRSSpecial(criteria, orderBy, skip, take, emptyItem);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.MetaDir FindMetaDirByPK(System.Guid pk) {
			return base.Channel.FindMetaDirByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.MetaDir FindMetaDirByKey(string key) {
			return base.Channel.FindMetaDirByKey(key);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.MetaDir FindMetaDirByServerAndServiceAndDatabase(string serverOrPath, string service, string database) {
			return base.Channel.FindMetaDirByServerAndServiceAndDatabase(serverOrPath, service, database);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.MetaDir NewMetaDir1(string key, string type, bool seekFirst) {
			return base.Channel.NewMetaDir1(key, type, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.MetaDir NewMetaDir2(TORLATIX.ValvaRia.Data.EF.METADIR _object) {
			return base.Channel.NewMetaDir2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertMetaDir(TORLATIX.ValvaRia.Business.MetaDir metaDir) {
			return base.Channel.InsertMetaDir(metaDir);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateMetaDir(TORLATIX.ValvaRia.Business.MetaDir metaDir) {
			return base.Channel.UpdateMetaDir(metaDir);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteMetaDir(TORLATIX.ValvaRia.Business.MetaDir metaDir, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteMetaDir(metaDir, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.MetaUX METAUXS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.METAUXS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.MetaUX FindMetaUXByPK(System.Guid pk) {
			return base.Channel.FindMetaUXByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.MetaUX FindMetaUXByMetaDirAndUser(System.Guid metaDir, System.Guid user) {
			return base.Channel.FindMetaUXByMetaDirAndUser(metaDir, user);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.MetaUX NewMetaUX1(System.Guid metaDir, System.Guid user, bool seekFirst) {
			return base.Channel.NewMetaUX1(metaDir, user, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.MetaUX NewMetaUX2(TORLATIX.ValvaRia.Data.EF.METAUX _object) {
			return base.Channel.NewMetaUX2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertMetaUX(TORLATIX.ValvaRia.Business.MetaUX metaUX) {
			return base.Channel.InsertMetaUX(metaUX);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateMetaUX(TORLATIX.ValvaRia.Business.MetaUX metaUX) {
			return base.Channel.UpdateMetaUX(metaUX);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteMetaUX(TORLATIX.ValvaRia.Business.MetaUX metaUX, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteMetaUX(metaUX, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.CatalogDir CATDIRS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.CATDIRS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.CatalogDir CatalogBaseTypes(string criteria, string orderBy, int skip, int take, bool emptyItem) {
			return base.Channel.CatalogBaseTypes(criteria, orderBy, skip, take, emptyItem);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.CatalogDir FindCatalogDirByPK(System.Guid pk) {
			return base.Channel.FindCatalogDirByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.CatalogDir FindCatalogDirByKey(string key) {
			return base.Channel.FindCatalogDirByKey(key);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.CatalogDir FindCatalogDirByKeyAndOrTypeAndOrVersion(string key, string type, string version) {
			return base.Channel.FindCatalogDirByKeyAndOrTypeAndOrVersion(key, type, version);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.CatalogDir FindCatalogDirByCatalog(string baseType, string custType, string country, string language, string objType) {
			return base.Channel.FindCatalogDirByCatalog(baseType, custType, country, language, objType);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.CatalogDir NewCatalogDir1(string baseType, string custType, string country, string language, string objType, string key, bool seekFirst) {
			return base.Channel.NewCatalogDir1(baseType, custType, country, language, objType, key, seekFirst);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.CatalogDir NewCatalogDir2(TORLATIX.ValvaRia.Data.EF.CATDIR _object) {
			return base.Channel.NewCatalogDir2(_object);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState InsertCatalogDir(TORLATIX.ValvaRia.Business.CatalogDir catalogDir) {
			return base.Channel.InsertCatalogDir(catalogDir);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState UpdateCatalogDir(TORLATIX.ValvaRia.Business.CatalogDir catalogDir) {
			return base.Channel.UpdateCatalogDir(catalogDir);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.ObjectState DeleteCatalogDir(TORLATIX.ValvaRia.Business.CatalogDir catalogDir, System.DateTime undoPoint, string user, string workstation, int options) {
			return base.Channel.DeleteCatalogDir(catalogDir, undoPoint, user, workstation, options);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.CatalogUX CATUXS(string criteria, string orderBy, int skip, int take) {
			return base.Channel.CATUXS(criteria, orderBy, skip, take);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.CatalogUX FindCatalogUXByPK(System.Guid pk) {
			return base.Channel.FindCatalogUXByPK(pk);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TORLATIX.ValvaRia.Business.CatalogUX FindCatalogUXByCatalogDirAndUser(System.Guid catalogDir, System.Guid user) {
			return base.Channel.FindCatalogUXByCatalogDirAndUser(catalogDir, user);
		}
	}
}
