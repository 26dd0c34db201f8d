namespace TORLATIX.ValvaRia.Database.UserService {
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public partial class UserServiceClient : System.ServiceModel.ClientBase<IUserService>, IUserService {
        
        public UserServiceClient() {
        }
        
        public UserServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UserServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UserServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UserServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public TORLATIX.ValvaRia.Business.UserColumn NewUserColumn2(TORLATIX.ValvaRia.Data.EF.USRCOL _object) {
            return base.Channel.NewUserColumn2(_object);
        }
        
        public TORLATIX.ValvaRia.Business.UserColumn NewUserColumn3(System.Guid template, System.Guid programView, System.Nullable<System.Guid> boundTableDir, string boundColumn, string caption, bool seekFirst) {
            return base.Channel.NewUserColumn3(template, programView, boundTableDir, boundColumn, caption, seekFirst);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState InsertUserColumn(TORLATIX.ValvaRia.Business.UserColumn userColumn) {
            return base.Channel.InsertUserColumn(userColumn);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState UpdateUserColumn(TORLATIX.ValvaRia.Business.UserColumn userColumn) {
            return base.Channel.UpdateUserColumn(userColumn);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState DeleteUserColumn(TORLATIX.ValvaRia.Business.UserColumn userColumn, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteUserColumn(userColumn, undoPoint, user, workstation, options);
        }
        
        public TORLATIX.ValvaRia.Business.UserListItem USRLISTS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.USRLISTS(criteria, orderBy, skip, take);
        }
        
        public TORLATIX.ValvaRia.Business.UserListItem UserListTypes(string criteria, string orderBy, int skip, int take, bool emptyItem) {
            return base.Channel.UserListTypes(criteria, orderBy, skip, take, emptyItem);
        }
        
        public TORLATIX.ValvaRia.Business.UserListItem FindUserListItemByPK(System.Guid pk) {
            return base.Channel.FindUserListItemByPK(pk);
        }
        
        public TORLATIX.ValvaRia.Business.UserListItem FindUserListItemByNameAndVariantAndItemAndOrCaption(string listName, System.Nullable<System.Guid> variant, string item, string caption) {
            return base.Channel.FindUserListItemByNameAndVariantAndItemAndOrCaption(listName, variant, item, caption);
        }
        
        public TORLATIX.ValvaRia.Business.UserListItem NewUserListItem1(string listName, System.Nullable<System.Guid> variant, string item, string caption, bool seekFirst) {
            return base.Channel.NewUserListItem1(listName, variant, item, caption, seekFirst);
        }
        
        public TORLATIX.ValvaRia.Business.UserListItem NewUserListItem2(TORLATIX.ValvaRia.Data.EF.USRLIST _object) {
            return base.Channel.NewUserListItem2(_object);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState InsertUserListItem(TORLATIX.ValvaRia.Business.UserListItem userListItem) {
            return base.Channel.InsertUserListItem(userListItem);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState UpdateUserListItem(TORLATIX.ValvaRia.Business.UserListItem userListItem) {
            return base.Channel.UpdateUserListItem(userListItem);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState DeleteUserListItem(TORLATIX.ValvaRia.Business.UserListItem userListItem, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteUserListItem(userListItem, undoPoint, user, workstation, options);
        }
        
        public TORLATIX.ValvaRia.Business.UserTrash USRTRASHS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.USRTRASHS(criteria, orderBy, skip, take);
        }
        
        public TORLATIX.ValvaRia.Business.UserTrash FindUserTrashByPK(System.Guid pk) {
            return base.Channel.FindUserTrashByPK(pk);
        }
        
        public TORLATIX.ValvaRia.Business.UserTrash FindUserTrashByTableDirAndRecord(System.Guid tableDir, System.Guid record) {
            return base.Channel.FindUserTrashByTableDirAndRecord(tableDir, record);
        }
        
        public TORLATIX.ValvaRia.Business.UserTrash NewUserTrash2(TORLATIX.ValvaRia.Data.EF.USRTRASH _object) {
            return base.Channel.NewUserTrash2(_object);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState DeleteUserTrash(TORLATIX.ValvaRia.Business.UserTrash userTrash, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteUserTrash(userTrash, undoPoint, user, workstation, options);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState UndoUserTrash(TORLATIX.ValvaRia.Business.BaseObjects _object, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.UndoUserTrash(_object, undoPoint, user, workstation, options);
        }
        
        public TORLATIX.ValvaRia.Business.UserVers USRVERS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.USRVERS(criteria, orderBy, skip, take);
        }
        
        public TORLATIX.ValvaRia.Business.UserVers FindUserVersByPK(System.Guid pk) {
            return base.Channel.FindUserVersByPK(pk);
        }
        
        public TORLATIX.ValvaRia.Business.UserVers FindUserVersByVersion(string version) {
            return base.Channel.FindUserVersByVersion(version);
        }
        
        public TORLATIX.ValvaRia.Business.UserVers NewUserVers1(string version, bool seekFirst) {
            return base.Channel.NewUserVers1(version, seekFirst);
        }
        
        public TORLATIX.ValvaRia.Business.UserVers NewUserVers2(TORLATIX.ValvaRia.Data.EF.USRVER _object) {
            return base.Channel.NewUserVers2(_object);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState InsertUserVers(TORLATIX.ValvaRia.Business.UserVers userVers) {
            return base.Channel.InsertUserVers(userVers);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState UpdateUserVers(TORLATIX.ValvaRia.Business.UserVers userVers) {
            return base.Channel.UpdateUserVers(userVers);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState DeleteUserVers(TORLATIX.ValvaRia.Business.UserVers userVers, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteUserVers(userVers, undoPoint, user, workstation, options);
        }
        
        public TORLATIX.ValvaRia.Business.SecMesPoint FindSecMesPointByMeasurementAndNumberAndOrState(System.Guid measurement, int number, System.Nullable<int> state) {
            return base.Channel.FindSecMesPointByMeasurementAndNumberAndOrState(measurement, number, state);
        }
        
        public TORLATIX.ValvaRia.Business.SecMesPoint FindSecMesPointByMeasurementAndPoint(System.Guid measurement, System.Nullable<decimal> x, System.Nullable<decimal> y, System.Nullable<decimal> z) {
            return base.Channel.FindSecMesPointByMeasurementAndPoint(measurement, x, y, z);
        }
        
        public TORLATIX.ValvaRia.Business.SecMesPoint NewSecMesPoint1(int number, System.Nullable<int> state) {
            return base.Channel.NewSecMesPoint1(number, state);
        }
        
        public TORLATIX.ValvaRia.Business.SecMesPoint NewSecMesPoint2(TORLATIX.ValvaRia.Data.EF.SECMP _object) {
            return base.Channel.NewSecMesPoint2(_object);
        }
        
        public TORLATIX.ValvaRia.Business.SecMesPoint NewSecMesPoint3(System.Nullable<decimal> x, System.Nullable<decimal> y, System.Nullable<decimal> z, System.Nullable<int> state) {
            return base.Channel.NewSecMesPoint3(x, y, z, state);
        }
        
        public TORLATIX.ValvaRia.Business.SecMesPoint NewSecMesPoint4(int number, System.Nullable<int> state, System.Guid measurement, bool seekFirst) {
            return base.Channel.NewSecMesPoint4(number, state, measurement, seekFirst);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState InsertSecMesPoint(TORLATIX.ValvaRia.Business.SecMesPoint secMesPoint) {
            return base.Channel.InsertSecMesPoint(secMesPoint);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState UpdateSecMesPoint(TORLATIX.ValvaRia.Business.SecMesPoint secMesPoint) {
            return base.Channel.UpdateSecMesPoint(secMesPoint);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState DeleteSecMesPoint(TORLATIX.ValvaRia.Business.SecMesPoint secMesPoint, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteSecMesPoint(secMesPoint, undoPoint, user, workstation, options);
        }
        
        public TORLATIX.ValvaRia.Business.SecUdc SECUDCS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.SECUDCS(criteria, orderBy, skip, take);
        }
        
        public TORLATIX.ValvaRia.Business.SecUdc FindSecUdcByPK(System.Guid pk) {
            return base.Channel.FindSecUdcByPK(pk);
        }
        
        public TORLATIX.ValvaRia.Business.SecUdc FindSecUdcByDescription(string description) {
            return base.Channel.FindSecUdcByDescription(description);
        }
        
        public TORLATIX.ValvaRia.Business.SecUdc NewSecUdc1(string description, bool seekFirst) {
            return base.Channel.NewSecUdc1(description, seekFirst);
        }
        
        public TORLATIX.ValvaRia.Business.SecUdc NewSecUdc2(TORLATIX.ValvaRia.Data.EF.SECUDC _object) {
            return base.Channel.NewSecUdc2(_object);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState InsertSecUdc(TORLATIX.ValvaRia.Business.SecUdc secUdc) {
            return base.Channel.InsertSecUdc(secUdc);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState UpdateSecUdc(TORLATIX.ValvaRia.Business.SecUdc secUdc) {
            return base.Channel.UpdateSecUdc(secUdc);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState DeleteSecUdc(TORLATIX.ValvaRia.Business.SecUdc secUdc, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteSecUdc(secUdc, undoPoint, user, workstation, options);
        }
        
        public TORLATIX.ValvaRia.Business.SecUdf SECUDFS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.SECUDFS(criteria, orderBy, skip, take);
        }
        
        public TORLATIX.ValvaRia.Business.SecUdf FindSecUdfByPK(System.Guid pk) {
            return base.Channel.FindSecUdfByPK(pk);
        }
        
        public TORLATIX.ValvaRia.Business.SecUdf FindSecUdfByCaption(string caption) {
            return base.Channel.FindSecUdfByCaption(caption);
        }
        
        public TORLATIX.ValvaRia.Business.SecUdf FindSecUdfByUserDefinedClassAndCaption(System.Nullable<System.Guid> udc, string caption) {
            return base.Channel.FindSecUdfByUserDefinedClassAndCaption(udc, caption);
        }
        
        public TORLATIX.ValvaRia.Business.SecUdf FindSecUdfByTableDirAndUserDefinedClassAndCaption(System.Guid tdir, System.Nullable<System.Guid> udc, string caption) {
            return base.Channel.FindSecUdfByTableDirAndUserDefinedClassAndCaption(tdir, udc, caption);
        }
        
        public TORLATIX.ValvaRia.Business.SecUdf NewSecUdf1(string caption, string dataType) {
            return base.Channel.NewSecUdf1(caption, dataType);
        }
        
        public TORLATIX.ValvaRia.Business.SecUdf NewSecUdf2(TORLATIX.ValvaRia.Data.EF.SECUDF _object) {
            return base.Channel.NewSecUdf2(_object);
        }
        
        public TORLATIX.ValvaRia.Business.SecUdf NewSecUdf3(System.Nullable<System.Guid> udc, string caption, string dataType, bool seekFirst) {
            return base.Channel.NewSecUdf3(udc, caption, dataType, seekFirst);
        }
        
        public TORLATIX.ValvaRia.Business.SecUdf NewSecUdf4(System.Nullable<System.Guid> tdir, System.Nullable<System.Guid> udc, string caption, string dataType, bool seekFirst) {
            return base.Channel.NewSecUdf4(tdir, udc, caption, dataType, seekFirst);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState InsertSecUdf(TORLATIX.ValvaRia.Business.SecUdf secUdf) {
            return base.Channel.InsertSecUdf(secUdf);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState UpdateSecUdf(TORLATIX.ValvaRia.Business.SecUdf secUdf) {
            return base.Channel.UpdateSecUdf(secUdf);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState DeleteSecUdf(TORLATIX.ValvaRia.Business.SecUdf secUdf, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteSecUdf(secUdf, undoPoint, user, workstation, options);
        }
        
        public TORLATIX.ValvaRia.Business.SecUdv SECUDVS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.SECUDVS(criteria, orderBy, skip, take);
        }
        
        public TORLATIX.ValvaRia.Business.SecUdv FindSecUdvByPK(System.Guid pk) {
            return base.Channel.FindSecUdvByPK(pk);
        }
        
        public TORLATIX.ValvaRia.Business.SecUdv FindSecUdvByRecordAndUserDefinedField(System.Guid record, System.Guid udf) {
            return base.Channel.FindSecUdvByRecordAndUserDefinedField(record, udf);
        }
        
        public TORLATIX.ValvaRia.Business.SecUdv NewSecUdv1(string value) {
            return base.Channel.NewSecUdv1(value);
        }
        
        public TORLATIX.ValvaRia.Business.SecUdv NewSecUdv2(TORLATIX.ValvaRia.Data.EF.SECUDV _object) {
            return base.Channel.NewSecUdv2(_object);
        }
        
        public TORLATIX.ValvaRia.Business.SecUdv NewSecUdv3(System.Guid record, System.Guid udf, string value, bool seekFirst) {
            return base.Channel.NewSecUdv3(record, udf, value, seekFirst);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState InsertSecUdv(TORLATIX.ValvaRia.Business.SecUdv secUdv) {
            return base.Channel.InsertSecUdv(secUdv);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState UpdateSecUdv(TORLATIX.ValvaRia.Business.SecUdv secUdv) {
            return base.Channel.UpdateSecUdv(secUdv);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState DeleteSecUdv(TORLATIX.ValvaRia.Business.SecUdv secUdv, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteSecUdv(secUdv, undoPoint, user, workstation, options);
        }
        
        public TORLATIX.ValvaRia.Business.UserTemplate USRTPLS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.USRTPLS(criteria, orderBy, skip, take);
        }
        
        public TORLATIX.ValvaRia.Business.UserTemplate FindUserTemplateByPK(System.Guid pk) {
            return base.Channel.FindUserTemplateByPK(pk);
        }
        
        public TORLATIX.ValvaRia.Business.UserTemplate FindUserTemplateByKeyAndVersion(string key, string version) {
            return base.Channel.FindUserTemplateByKeyAndVersion(key, version);
        }
        
        public TORLATIX.ValvaRia.Business.UserTemplate FindUserTemplateByCatalogAndKeyAndVersion(System.Guid catalog, string key, string version) {
            return base.Channel.FindUserTemplateByCatalogAndKeyAndVersion(catalog, key, version);
        }
        
        public TORLATIX.ValvaRia.Business.UserTemplate NewUserTemplate1(string key, string type, string version, bool seekFirst) {
            return base.Channel.NewUserTemplate1(key, type, version, seekFirst);
        }
        
        public TORLATIX.ValvaRia.Business.UserTemplate NewUserTemplate2(TORLATIX.ValvaRia.Data.EF.USRTPL _object) {
            return base.Channel.NewUserTemplate2(_object);
        }
        
        public TORLATIX.ValvaRia.Business.UserTemplate NewUserTemplate3(System.Guid catalog, string key, string type, string version, bool seekFirst) {
            return base.Channel.NewUserTemplate3(catalog, key, type, version, seekFirst);
        }
        
        public TORLATIX.ValvaRia.Business.UserTemplate NewUserTemplate4(TORLATIX.ValvaRia.Data.EF.SYSTPL _object) {
            return base.Channel.NewUserTemplate4(_object);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState InsertUserTemplate(TORLATIX.ValvaRia.Business.UserTemplate userTemplate) {
            return base.Channel.InsertUserTemplate(userTemplate);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState UpdateUserTemplate(TORLATIX.ValvaRia.Business.UserTemplate userTemplate) {
            return base.Channel.UpdateUserTemplate(userTemplate);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState DeleteUserTemplate(TORLATIX.ValvaRia.Business.UserTemplate userTemplate, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteUserTemplate(userTemplate, undoPoint, user, workstation, options);
        }
        
        public TORLATIX.ValvaRia.Business.UserTemplate DefaultTemplate(string country, string language) {
            return base.Channel.DefaultTemplate(country, language);
        }
        
        public TORLATIX.ValvaRia.Business.UserVariant USRVARS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.USRVARS(criteria, orderBy, skip, take);
        }
        
        public TORLATIX.ValvaRia.Business.UserVariant FindUserVariantByPK(System.Guid pk) {
            return base.Channel.FindUserVariantByPK(pk);
        }
        
        public TORLATIX.ValvaRia.Business.UserVariant FindUserVariantByDescriptionAndOrKey(string description, string key) {
            return base.Channel.FindUserVariantByDescriptionAndOrKey(description, key);
        }
        
        public TORLATIX.ValvaRia.Business.UserVariant FindUserVariantByTemplateAndDescriptionAndOrKey(System.Guid template, string description, string key) {
            return base.Channel.FindUserVariantByTemplateAndDescriptionAndOrKey(template, description, key);
        }
        
        public TORLATIX.ValvaRia.Business.UserVariant NewUserVariant1(string description, string key, bool seekFirst) {
            return base.Channel.NewUserVariant1(description, key, seekFirst);
        }
        
        public TORLATIX.ValvaRia.Business.UserVariant NewUserVariant2(TORLATIX.ValvaRia.Data.EF.USRVAR _object) {
            return base.Channel.NewUserVariant2(_object);
        }
        
        public TORLATIX.ValvaRia.Business.UserVariant NewUserVariant3(System.Guid template, string description, string key, bool seekFirst) {
            return base.Channel.NewUserVariant3(template, description, key, seekFirst);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState InsertUserVariant(TORLATIX.ValvaRia.Business.UserVariant sysVariant) {
            return base.Channel.InsertUserVariant(sysVariant);
        }
        
        public TORLATIX.ValvaRia.Business.ObjectState UpdateUserVariant(TORLATIX.ValvaRia.Business.UserVariant sysVariant) {
            return base.Channel.UpdateUserVariant(sysVariant);
        }
    }
}
