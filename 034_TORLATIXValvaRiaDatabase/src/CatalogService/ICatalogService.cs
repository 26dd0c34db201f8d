namespace TORLATIX.ValvaRia.Database.CatalogService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CatalogService.ICatalogService", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface ICatalogService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/RATOBJS", ReplyAction="http://tempuri.org/ICatalogService/RATOBJSResponse")]
        TORLATIX.ValvaRia.Business.RatingObject RATOBJS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindRatingObjectByPK", ReplyAction="http://tempuri.org/ICatalogService/FindRatingObjectByPKResponse")]
        TORLATIX.ValvaRia.Business.RatingObject FindRatingObjectByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindRatingObjectByTargetIDAndFormula", ReplyAction="http://tempuri.org/ICatalogService/FindRatingObjectByTargetIDAndFormulaResponse")]
        TORLATIX.ValvaRia.Business.RatingObject FindRatingObjectByTargetIDAndFormula(string targetID, string formula);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewRatingObject1", ReplyAction="http://tempuri.org/ICatalogService/NewRatingObject1Response")]
        TORLATIX.ValvaRia.Business.RatingObject NewRatingObject1(string targetID, string formula);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewRatingObject2", ReplyAction="http://tempuri.org/ICatalogService/NewRatingObject2Response")]
        TORLATIX.ValvaRia.Business.RatingObject NewRatingObject2(TORLATIX.ValvaRia.Data.EF.RATOBJ _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewRatingObject3", ReplyAction="http://tempuri.org/ICatalogService/NewRatingObject3Response")]
        TORLATIX.ValvaRia.Business.RatingObject NewRatingObject3(string targetID, string formula, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/InsertRatingObject", ReplyAction="http://tempuri.org/ICatalogService/InsertRatingObjectResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertRatingObject(TORLATIX.ValvaRia.Business.RatingObject ratingObject);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/UpdateRatingObject", ReplyAction="http://tempuri.org/ICatalogService/UpdateRatingObjectResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateRatingObject(TORLATIX.ValvaRia.Business.RatingObject ratingObject);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/DeleteRatingObject", ReplyAction="http://tempuri.org/ICatalogService/DeleteRatingObjectResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteRatingObject(TORLATIX.ValvaRia.Business.RatingObject ratingObject, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/RATINGS", ReplyAction="http://tempuri.org/ICatalogService/RATINGSResponse")]
        TORLATIX.ValvaRia.Business.Rating RATINGS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindRatingByPK", ReplyAction="http://tempuri.org/ICatalogService/FindRatingByPKResponse")]
        TORLATIX.ValvaRia.Business.Rating FindRatingByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindRatingByCodeClassAndCodeMask", ReplyAction="http://tempuri.org/ICatalogService/FindRatingByCodeClassAndCodeMaskResponse")]
        TORLATIX.ValvaRia.Business.Rating FindRatingByCodeClassAndCodeMask(string codeClass, string codeMask);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewRating1", ReplyAction="http://tempuri.org/ICatalogService/NewRating1Response")]
        TORLATIX.ValvaRia.Business.Rating NewRating1(string codeClass, string codeMask);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewRating2", ReplyAction="http://tempuri.org/ICatalogService/NewRating2Response")]
        TORLATIX.ValvaRia.Business.Rating NewRating2(TORLATIX.ValvaRia.Data.EF.RATING _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewRating3", ReplyAction="http://tempuri.org/ICatalogService/NewRating3Response")]
        TORLATIX.ValvaRia.Business.Rating NewRating3(string codeClass, string codeMask, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/InsertRating", ReplyAction="http://tempuri.org/ICatalogService/InsertRatingResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertRating(TORLATIX.ValvaRia.Business.Rating rating);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/UpdateRating", ReplyAction="http://tempuri.org/ICatalogService/UpdateRatingResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateRating(TORLATIX.ValvaRia.Business.Rating rating);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/DeleteRating", ReplyAction="http://tempuri.org/ICatalogService/DeleteRatingResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteRating(TORLATIX.ValvaRia.Business.Rating rating, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/RATPARAMS", ReplyAction="http://tempuri.org/ICatalogService/RATPARAMSResponse")]
        TORLATIX.ValvaRia.Business.RatingParam RATPARAMS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindRatingParamByPK", ReplyAction="http://tempuri.org/ICatalogService/FindRatingParamByPKResponse")]
        TORLATIX.ValvaRia.Business.RatingParam FindRatingParamByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindRatingParamByKeyAndOrFormula", ReplyAction="http://tempuri.org/ICatalogService/FindRatingParamByKeyAndOrFormulaResponse")]
        TORLATIX.ValvaRia.Business.RatingParam FindRatingParamByKeyAndOrFormula(string key, string formula);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewRatingParam1", ReplyAction="http://tempuri.org/ICatalogService/NewRatingParam1Response")]
        TORLATIX.ValvaRia.Business.RatingParam NewRatingParam1(string key, string formula);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewRatingParam2", ReplyAction="http://tempuri.org/ICatalogService/NewRatingParam2Response")]
        TORLATIX.ValvaRia.Business.RatingParam NewRatingParam2(TORLATIX.ValvaRia.Data.EF.RATPARAM _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewRatingParam3", ReplyAction="http://tempuri.org/ICatalogService/NewRatingParam3Response")]
        TORLATIX.ValvaRia.Business.RatingParam NewRatingParam3(string key, string formula, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/InsertRatingParam", ReplyAction="http://tempuri.org/ICatalogService/InsertRatingParamResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertRatingParam(TORLATIX.ValvaRia.Business.RatingParam ratingParam);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/UpdateRatingParam", ReplyAction="http://tempuri.org/ICatalogService/UpdateRatingParamResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateRatingParam(TORLATIX.ValvaRia.Business.RatingParam ratingParam);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/DeleteRatingParam", ReplyAction="http://tempuri.org/ICatalogService/DeleteRatingParamResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteRatingParam(TORLATIX.ValvaRia.Business.RatingParam ratingParam, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/CATTRASHS", ReplyAction="http://tempuri.org/ICatalogService/CATTRASHSResponse")]
        TORLATIX.ValvaRia.Business.CatTrash CATTRASHS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindCatalogTrashByPK", ReplyAction="http://tempuri.org/ICatalogService/FindCatalogTrashByPKResponse")]
        TORLATIX.ValvaRia.Business.CatTrash FindCatalogTrashByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindCatalogTrashByTableDirAndRecord", ReplyAction="http://tempuri.org/ICatalogService/FindCatalogTrashByTableDirAndRecordResponse")]
        TORLATIX.ValvaRia.Business.CatTrash FindCatalogTrashByTableDirAndRecord(System.Guid tableDir, System.Guid record);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewCatalogTrash2", ReplyAction="http://tempuri.org/ICatalogService/NewCatalogTrash2Response")]
        TORLATIX.ValvaRia.Business.CatTrash NewCatalogTrash2(TORLATIX.ValvaRia.Data.EF.CATTRASH _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/DeleteCatalogTrash", ReplyAction="http://tempuri.org/ICatalogService/DeleteCatalogTrashResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteCatalogTrash(TORLATIX.ValvaRia.Business.CatTrash catTrash, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/UndoCatalogTrash", ReplyAction="http://tempuri.org/ICatalogService/UndoCatalogTrashResponse")]
        [System.ServiceModel.ServiceKnownType(typeof(TORLATIX.ValvaRia.Business.Param))]
        [System.ServiceModel.ServiceKnownType(typeof(TORLATIX.ValvaRia.Business.CatPro))]
        [System.ServiceModel.ServiceKnownType(typeof(TORLATIX.ValvaRia.Business.ParamX))]
        [System.ServiceModel.ServiceKnownType(typeof(TORLATIX.ValvaRia.Business.CpX))]
        [System.ServiceModel.ServiceKnownType(typeof(TORLATIX.ValvaRia.Business.CharExt))]
        [System.ServiceModel.ServiceKnownType(typeof(TORLATIX.ValvaRia.Business.CatVers))]
        [System.ServiceModel.ServiceKnownType(typeof(TORLATIX.ValvaRia.Business.CatTrash))]
        [System.ServiceModel.ServiceKnownType(typeof(TORLATIX.ValvaRia.Business.VersionObjects))]
        [System.ServiceModel.ServiceKnownType(typeof(TORLATIX.ValvaRia.Business.DataArrayType))]
        [System.ServiceModel.ServiceKnownType(typeof(TORLATIX.ValvaRia.Business.ParamType))]
        [System.ServiceModel.ServiceKnownType(typeof(TORLATIX.ValvaRia.Business.RatingOverall))]
        [System.ServiceModel.ServiceKnownType(typeof(TORLATIX.ValvaRia.Business.ColumnType))]
        [System.ServiceModel.ServiceKnownType(typeof(TORLATIX.ValvaRia.Business.CodeType))]
        [System.ServiceModel.ServiceKnownType(typeof(TORLATIX.ValvaRia.Business.Column))]
        [System.ServiceModel.ServiceKnownType(typeof(TORLATIX.ValvaRia.Business.BaseCode))]
        [System.ServiceModel.ServiceKnownType(typeof(TORLATIX.ValvaRia.Business.ListItem))]
        [System.ServiceModel.ServiceKnownType(typeof(TORLATIX.ValvaRia.Business.ListClass))]
        [System.ServiceModel.ServiceKnownType(typeof(TORLATIX.ValvaRia.Business.Catalog))]
        [System.ServiceModel.ServiceKnownType(typeof(TORLATIX.ValvaRia.Business.RatingObject))]
        [System.ServiceModel.ServiceKnownType(typeof(TORLATIX.ValvaRia.Business.Rating))]
        [System.ServiceModel.ServiceKnownType(typeof(TORLATIX.ValvaRia.Business.ClX))]
        [System.ServiceModel.ServiceKnownType(typeof(TORLATIX.ValvaRia.Business.Class))]
        [System.ServiceModel.ServiceKnownType(typeof(TORLATIX.ValvaRia.Business.TrashObjects))]
        [System.ServiceModel.ServiceKnownType(typeof(TORLATIX.ValvaRia.Business.RatingParam))]
        TORLATIX.ValvaRia.Business.ObjectState UndoCatalogTrash(TORLATIX.ValvaRia.Business.BaseObjects _object, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/CATVERS", ReplyAction="http://tempuri.org/ICatalogService/CATVERSResponse")]
        TORLATIX.ValvaRia.Business.CatVers CATVERS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindCatVersByPK", ReplyAction="http://tempuri.org/ICatalogService/FindCatVersByPKResponse")]
        TORLATIX.ValvaRia.Business.CatVers FindCatVersByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindCatVersByVersion", ReplyAction="http://tempuri.org/ICatalogService/FindCatVersByVersionResponse")]
        TORLATIX.ValvaRia.Business.CatVers FindCatVersByVersion(string version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewCatVers1", ReplyAction="http://tempuri.org/ICatalogService/NewCatVers1Response")]
        TORLATIX.ValvaRia.Business.CatVers NewCatVers1(string version, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewCatVers2", ReplyAction="http://tempuri.org/ICatalogService/NewCatVers2Response")]
        TORLATIX.ValvaRia.Business.CatVers NewCatVers2(TORLATIX.ValvaRia.Data.EF.CATVER _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/InsertCatVers", ReplyAction="http://tempuri.org/ICatalogService/InsertCatVersResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertCatVers(TORLATIX.ValvaRia.Business.CatVers catVer);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/UpdateCatVers", ReplyAction="http://tempuri.org/ICatalogService/UpdateCatVersResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateCatVers(TORLATIX.ValvaRia.Business.CatVers catVer);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/DeleteCatVers", ReplyAction="http://tempuri.org/ICatalogService/DeleteCatVersResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteCatVers(TORLATIX.ValvaRia.Business.CatVers catVer, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/InsertCpX", ReplyAction="http://tempuri.org/ICatalogService/InsertCpXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertCpX(TORLATIX.ValvaRia.Business.CpX cpX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/UpdateCpX", ReplyAction="http://tempuri.org/ICatalogService/UpdateCpXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateCpX(TORLATIX.ValvaRia.Business.CpX cpX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/DeleteCpX", ReplyAction="http://tempuri.org/ICatalogService/DeleteCpXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteCpX(TORLATIX.ValvaRia.Business.CpX cpX, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/COLUMNS", ReplyAction="http://tempuri.org/ICatalogService/COLUMNSResponse")]
        TORLATIX.ValvaRia.Business.Column COLUMNS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindColumnByPK", ReplyAction="http://tempuri.org/ICatalogService/FindColumnByPKResponse")]
        TORLATIX.ValvaRia.Business.Column FindColumnByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindColumnByCatProAndDATAndColumnID", ReplyAction="http://tempuri.org/ICatalogService/FindColumnByCatProAndDATAndColumnIDResponse")]
        TORLATIX.ValvaRia.Business.Column FindColumnByCatProAndDATAndColumnID(System.Guid catPro, int dat, string columnID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewColumn1", ReplyAction="http://tempuri.org/ICatalogService/NewColumn1Response")]
        TORLATIX.ValvaRia.Business.Column NewColumn1(int dat, string columnID, string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewColumn2", ReplyAction="http://tempuri.org/ICatalogService/NewColumn2Response")]
        TORLATIX.ValvaRia.Business.Column NewColumn2(TORLATIX.ValvaRia.Data.EF.COL _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewColumn3", ReplyAction="http://tempuri.org/ICatalogService/NewColumn3Response")]
        TORLATIX.ValvaRia.Business.Column NewColumn3(System.Guid catPro, int dat, string columnID, string caption, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/InsertColumn", ReplyAction="http://tempuri.org/ICatalogService/InsertColumnResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertColumn(TORLATIX.ValvaRia.Business.Column column);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/UpdateColumn", ReplyAction="http://tempuri.org/ICatalogService/UpdateColumnResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateColumn(TORLATIX.ValvaRia.Business.Column column);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/DeleteColumn", ReplyAction="http://tempuri.org/ICatalogService/DeleteColumnResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteColumn(TORLATIX.ValvaRia.Business.Column column, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/LISTCLASSES", ReplyAction="http://tempuri.org/ICatalogService/LISTCLASSESResponse")]
        TORLATIX.ValvaRia.Business.ListClass LISTCLASSES(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindListClassByPK", ReplyAction="http://tempuri.org/ICatalogService/FindListClassByPKResponse")]
        TORLATIX.ValvaRia.Business.ListClass FindListClassByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindListClassByCatProAndClassID", ReplyAction="http://tempuri.org/ICatalogService/FindListClassByCatProAndClassIDResponse")]
        TORLATIX.ValvaRia.Business.ListClass FindListClassByCatProAndClassID(System.Guid catPro, string classID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewListClass1", ReplyAction="http://tempuri.org/ICatalogService/NewListClass1Response")]
        TORLATIX.ValvaRia.Business.ListClass NewListClass1(string classID, string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewListClass2", ReplyAction="http://tempuri.org/ICatalogService/NewListClass2Response")]
        TORLATIX.ValvaRia.Business.ListClass NewListClass2(TORLATIX.ValvaRia.Data.EF.LC _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewListClass3", ReplyAction="http://tempuri.org/ICatalogService/NewListClass3Response")]
        TORLATIX.ValvaRia.Business.ListClass NewListClass3(System.Guid catPro, string classID, string caption, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/InsertListClass", ReplyAction="http://tempuri.org/ICatalogService/InsertListClassResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertListClass(TORLATIX.ValvaRia.Business.ListClass listClass);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/UpdateListClass", ReplyAction="http://tempuri.org/ICatalogService/UpdateListClassResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateListClass(TORLATIX.ValvaRia.Business.ListClass listClass);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/DeleteListClass", ReplyAction="http://tempuri.org/ICatalogService/DeleteListClassResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteListClass(TORLATIX.ValvaRia.Business.ListClass listClass, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/LISTITEMS", ReplyAction="http://tempuri.org/ICatalogService/LISTITEMSResponse")]
        TORLATIX.ValvaRia.Business.ListItem LISTITEMS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindListItemByPK", ReplyAction="http://tempuri.org/ICatalogService/FindListItemByPKResponse")]
        TORLATIX.ValvaRia.Business.ListItem FindListItemByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindListItemByClassAndItemID", ReplyAction="http://tempuri.org/ICatalogService/FindListItemByClassAndItemIDResponse")]
        TORLATIX.ValvaRia.Business.ListItem FindListItemByClassAndItemID(System.Guid listClass, string itemID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindListItemByClassAndItemAndOrCaption", ReplyAction="http://tempuri.org/ICatalogService/FindListItemByClassAndItemAndOrCaptionResponse")]
        TORLATIX.ValvaRia.Business.ListItem FindListItemByClassAndItemAndOrCaption(System.Guid listClass, string item, string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewListItem1", ReplyAction="http://tempuri.org/ICatalogService/NewListItem1Response")]
        TORLATIX.ValvaRia.Business.ListItem NewListItem1(string item, string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewListItem2", ReplyAction="http://tempuri.org/ICatalogService/NewListItem2Response")]
        TORLATIX.ValvaRia.Business.ListItem NewListItem2(TORLATIX.ValvaRia.Data.EF.LIST _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewListItem3", ReplyAction="http://tempuri.org/ICatalogService/NewListItem3Response")]
        TORLATIX.ValvaRia.Business.ListItem NewListItem3(System.Guid listClass, string item, string caption, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/InsertListItem", ReplyAction="http://tempuri.org/ICatalogService/InsertListItemResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertListItem(TORLATIX.ValvaRia.Business.ListItem listItem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/UpdateListItem", ReplyAction="http://tempuri.org/ICatalogService/UpdateListItemResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateListItem(TORLATIX.ValvaRia.Business.ListItem listItem);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/DeleteListItem", ReplyAction="http://tempuri.org/ICatalogService/DeleteListItemResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteListItem(TORLATIX.ValvaRia.Business.ListItem listItem, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/CODETYPES", ReplyAction="http://tempuri.org/ICatalogService/CODETYPESResponse")]
        TORLATIX.ValvaRia.Business.CodeType CODETYPES(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindCodeTypeByPK", ReplyAction="http://tempuri.org/ICatalogService/FindCodeTypeByPKResponse")]
        TORLATIX.ValvaRia.Business.CodeType FindCodeTypeByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindCodeTypeByCatalogAndTypeFlag", ReplyAction="http://tempuri.org/ICatalogService/FindCodeTypeByCatalogAndTypeFlagResponse")]
        TORLATIX.ValvaRia.Business.CodeType FindCodeTypeByCatalogAndTypeFlag(System.Guid catalog, int typeFlag);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewCodeType1", ReplyAction="http://tempuri.org/ICatalogService/NewCodeType1Response")]
        TORLATIX.ValvaRia.Business.CodeType NewCodeType1(int typeFlag, string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewCodeType2", ReplyAction="http://tempuri.org/ICatalogService/NewCodeType2Response")]
        TORLATIX.ValvaRia.Business.CodeType NewCodeType2(TORLATIX.ValvaRia.Data.EF.CT _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewCodeType3", ReplyAction="http://tempuri.org/ICatalogService/NewCodeType3Response")]
        TORLATIX.ValvaRia.Business.CodeType NewCodeType3(System.Guid catalog, int typeFlag, string description, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/InsertCodeType", ReplyAction="http://tempuri.org/ICatalogService/InsertCodeTypeResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertCodeType(TORLATIX.ValvaRia.Business.CodeType codeType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/UpdateCodeType", ReplyAction="http://tempuri.org/ICatalogService/UpdateCodeTypeResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateCodeType(TORLATIX.ValvaRia.Business.CodeType codeType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/DeleteCodeType", ReplyAction="http://tempuri.org/ICatalogService/DeleteCodeTypeResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteCodeType(TORLATIX.ValvaRia.Business.CodeType codeType, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/PARAMTYPES", ReplyAction="http://tempuri.org/ICatalogService/PARAMTYPESResponse")]
        TORLATIX.ValvaRia.Business.ParamType PARAMTYPES(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindParamTypeByPK", ReplyAction="http://tempuri.org/ICatalogService/FindParamTypeByPKResponse")]
        TORLATIX.ValvaRia.Business.ParamType FindParamTypeByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindParamTypeByCatalogAndTypeFlag", ReplyAction="http://tempuri.org/ICatalogService/FindParamTypeByCatalogAndTypeFlagResponse")]
        TORLATIX.ValvaRia.Business.ParamType FindParamTypeByCatalogAndTypeFlag(System.Guid catalog, int typeFlag);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewParamType1", ReplyAction="http://tempuri.org/ICatalogService/NewParamType1Response")]
        TORLATIX.ValvaRia.Business.ParamType NewParamType1(int typeFlag, string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewParamType2", ReplyAction="http://tempuri.org/ICatalogService/NewParamType2Response")]
        TORLATIX.ValvaRia.Business.ParamType NewParamType2(TORLATIX.ValvaRia.Data.EF.PT _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewParamType3", ReplyAction="http://tempuri.org/ICatalogService/NewParamType3Response")]
        TORLATIX.ValvaRia.Business.ParamType NewParamType3(System.Guid catalog, int typeFlag, string description, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/InsertParamType", ReplyAction="http://tempuri.org/ICatalogService/InsertParamTypeResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertParamType(TORLATIX.ValvaRia.Business.ParamType paramType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/UpdateParamType", ReplyAction="http://tempuri.org/ICatalogService/UpdateParamTypeResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateParamType(TORLATIX.ValvaRia.Business.ParamType paramType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/DeleteParamType", ReplyAction="http://tempuri.org/ICatalogService/DeleteParamTypeResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteParamType(TORLATIX.ValvaRia.Business.ParamType paramType, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/DATAARRAYTYPES", ReplyAction="http://tempuri.org/ICatalogService/DATAARRAYTYPESResponse")]
        TORLATIX.ValvaRia.Business.DataArrayType DATAARRAYTYPES(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindDataArrayTypeByPK", ReplyAction="http://tempuri.org/ICatalogService/FindDataArrayTypeByPKResponse")]
        TORLATIX.ValvaRia.Business.DataArrayType FindDataArrayTypeByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindDataArrayTypeByProfileAndType", ReplyAction="http://tempuri.org/ICatalogService/FindDataArrayTypeByProfileAndTypeResponse")]
        TORLATIX.ValvaRia.Business.DataArrayType FindDataArrayTypeByProfileAndType(System.Guid profile, int type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewDataArrayType1", ReplyAction="http://tempuri.org/ICatalogService/NewDataArrayType1Response")]
        TORLATIX.ValvaRia.Business.DataArrayType NewDataArrayType1(int type, string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewDataArrayType2", ReplyAction="http://tempuri.org/ICatalogService/NewDataArrayType2Response")]
        TORLATIX.ValvaRia.Business.DataArrayType NewDataArrayType2(TORLATIX.ValvaRia.Data.EF.DAT _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewDataArrayType3", ReplyAction="http://tempuri.org/ICatalogService/NewDataArrayType3Response")]
        TORLATIX.ValvaRia.Business.DataArrayType NewDataArrayType3(System.Guid profile, int type, string description, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/InsertDataArrayType", ReplyAction="http://tempuri.org/ICatalogService/InsertDataArrayTypeResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertDataArrayType(TORLATIX.ValvaRia.Business.DataArrayType dataArrayType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/UpdateDataArrayType", ReplyAction="http://tempuri.org/ICatalogService/UpdateDataArrayTypeResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateDataArrayType(TORLATIX.ValvaRia.Business.DataArrayType dataArrayType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/DeleteDataArrayType", ReplyAction="http://tempuri.org/ICatalogService/DeleteDataArrayTypeResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteDataArrayType(TORLATIX.ValvaRia.Business.DataArrayType dataArrayType, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/COLUMNTYPES", ReplyAction="http://tempuri.org/ICatalogService/COLUMNTYPESResponse")]
        TORLATIX.ValvaRia.Business.ColumnType COLUMNTYPES(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindColumnTypeByPK", ReplyAction="http://tempuri.org/ICatalogService/FindColumnTypeByPKResponse")]
        TORLATIX.ValvaRia.Business.ColumnType FindColumnTypeByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindColumnTypeByProfileAndType", ReplyAction="http://tempuri.org/ICatalogService/FindColumnTypeByProfileAndTypeResponse")]
        TORLATIX.ValvaRia.Business.ColumnType FindColumnTypeByProfileAndType(System.Guid catalog, int type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewColumnType1", ReplyAction="http://tempuri.org/ICatalogService/NewColumnType1Response")]
        TORLATIX.ValvaRia.Business.ColumnType NewColumnType1(int type, string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewColumnType2", ReplyAction="http://tempuri.org/ICatalogService/NewColumnType2Response")]
        TORLATIX.ValvaRia.Business.ColumnType NewColumnType2(TORLATIX.ValvaRia.Data.EF.COLT _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewColumnType3", ReplyAction="http://tempuri.org/ICatalogService/NewColumnType3Response")]
        TORLATIX.ValvaRia.Business.ColumnType NewColumnType3(System.Guid profile, int type, string description, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/InsertColumnType", ReplyAction="http://tempuri.org/ICatalogService/InsertColumnTypeResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertColumnType(TORLATIX.ValvaRia.Business.ColumnType columnType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/UpdateColumnType", ReplyAction="http://tempuri.org/ICatalogService/UpdateColumnTypeResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateColumnType(TORLATIX.ValvaRia.Business.ColumnType columnType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/DeleteColumnType", ReplyAction="http://tempuri.org/ICatalogService/DeleteColumnTypeResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteColumnType(TORLATIX.ValvaRia.Business.ColumnType columnType, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/CLXS", ReplyAction="http://tempuri.org/ICatalogService/CLXSResponse")]
        TORLATIX.ValvaRia.Business.ClX CLXS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindClXByPK", ReplyAction="http://tempuri.org/ICatalogService/FindClXByPKResponse")]
        TORLATIX.ValvaRia.Business.ClX FindClXByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindClXByColumnAndList", ReplyAction="http://tempuri.org/ICatalogService/FindClXByColumnAndListResponse")]
        TORLATIX.ValvaRia.Business.ClX FindClXByColumnAndList(System.Guid column, System.Guid list);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewClX1", ReplyAction="http://tempuri.org/ICatalogService/NewClX1Response")]
        TORLATIX.ValvaRia.Business.ClX NewClX1(System.Guid column, System.Guid list, bool include);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewClX2", ReplyAction="http://tempuri.org/ICatalogService/NewClX2Response")]
        TORLATIX.ValvaRia.Business.ClX NewClX2(TORLATIX.ValvaRia.Data.EF.CLX _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewClX3", ReplyAction="http://tempuri.org/ICatalogService/NewClX3Response")]
        TORLATIX.ValvaRia.Business.ClX NewClX3(System.Guid column, System.Guid list, bool include, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/InsertClX", ReplyAction="http://tempuri.org/ICatalogService/InsertClXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertClX(TORLATIX.ValvaRia.Business.ClX clx);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/UpdateClX", ReplyAction="http://tempuri.org/ICatalogService/UpdateClXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateClX(TORLATIX.ValvaRia.Business.ClX clx);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/DeleteClX", ReplyAction="http://tempuri.org/ICatalogService/DeleteClXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteClX(TORLATIX.ValvaRia.Business.ClX clx, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/RATOVRS", ReplyAction="http://tempuri.org/ICatalogService/RATOVRSResponse")]
        TORLATIX.ValvaRia.Business.RatingOverall RATOVRS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindRatingOverallByPK", ReplyAction="http://tempuri.org/ICatalogService/FindRatingOverallByPKResponse")]
        TORLATIX.ValvaRia.Business.RatingOverall FindRatingOverallByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindRatingOverallByTargetIDAndFormula", ReplyAction="http://tempuri.org/ICatalogService/FindRatingOverallByTargetIDAndFormulaResponse")]
        TORLATIX.ValvaRia.Business.RatingOverall FindRatingOverallByTargetIDAndFormula(string targetID, string formula);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewRatingOverall1", ReplyAction="http://tempuri.org/ICatalogService/NewRatingOverall1Response")]
        TORLATIX.ValvaRia.Business.RatingOverall NewRatingOverall1(string targetID, string formula);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewRatingOverall2", ReplyAction="http://tempuri.org/ICatalogService/NewRatingOverall2Response")]
        TORLATIX.ValvaRia.Business.RatingOverall NewRatingOverall2(TORLATIX.ValvaRia.Data.EF.RATOVR _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewRatingOverall3", ReplyAction="http://tempuri.org/ICatalogService/NewRatingOverall3Response")]
        TORLATIX.ValvaRia.Business.RatingOverall NewRatingOverall3(string targetID, string formula, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/InsertRatingOverall", ReplyAction="http://tempuri.org/ICatalogService/InsertRatingOverallResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertRatingOverall(TORLATIX.ValvaRia.Business.RatingOverall ratingOverall);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/UpdateRatingOverall", ReplyAction="http://tempuri.org/ICatalogService/UpdateRatingOverallResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateRatingOverall(TORLATIX.ValvaRia.Business.RatingOverall ratingOverall);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/DeleteRatingOverall", ReplyAction="http://tempuri.org/ICatalogService/DeleteRatingOverallResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteRatingOverall(TORLATIX.ValvaRia.Business.RatingOverall ratingOverall, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/ServiceVersion", ReplyAction="http://tempuri.org/ICatalogService/ServiceVersionResponse")]
        string ServiceVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/Message", ReplyAction="http://tempuri.org/ICatalogService/MessageResponse")]
        void Message([System.ServiceModel.MessageParameterAttribute(Name="message")] string message1);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/Lock", ReplyAction="http://tempuri.org/ICatalogService/LockResponse")]
        TORLATIX.ValvaRia.Business.ObjectState Lock(System.Guid lockGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/Commit", ReplyAction="http://tempuri.org/ICatalogService/CommitResponse")]
        TORLATIX.ValvaRia.Business.ObjectState Commit(int options, string tracePoint, System.Nullable<System.Guid> lockGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/Rollback", ReplyAction="http://tempuri.org/ICatalogService/RollbackResponse")]
        TORLATIX.ValvaRia.Business.ObjectState Rollback(int options, string tracePoint, System.Nullable<System.Guid> lockGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/Count", ReplyAction="http://tempuri.org/ICatalogService/CountResponse")]
        TORLATIX.ValvaRia.Business.ObjectState Count(string typeName, string criteria);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/MaxSortOrder", ReplyAction="http://tempuri.org/ICatalogService/MaxSortOrderResponse")]
        TORLATIX.ValvaRia.Business.ObjectState MaxSortOrder(string typeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/CATALOGS", ReplyAction="http://tempuri.org/ICatalogService/CATALOGSResponse")]
        TORLATIX.ValvaRia.Business.Catalog CATALOGS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindCatalogByPK", ReplyAction="http://tempuri.org/ICatalogService/FindCatalogByPKResponse")]
        TORLATIX.ValvaRia.Business.Catalog FindCatalogByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindCatalogByOrdinal", ReplyAction="http://tempuri.org/ICatalogService/FindCatalogByOrdinalResponse")]
        TORLATIX.ValvaRia.Business.Catalog FindCatalogByOrdinal(int ordinal);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindCatalogByCatalog", ReplyAction="http://tempuri.org/ICatalogService/FindCatalogByCatalogResponse")]
        TORLATIX.ValvaRia.Business.Catalog FindCatalogByCatalog(string baseType, string custType, string country, string language, string objType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindCatalogByKey", ReplyAction="http://tempuri.org/ICatalogService/FindCatalogByKeyResponse")]
        TORLATIX.ValvaRia.Business.Catalog FindCatalogByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewCatalog1", ReplyAction="http://tempuri.org/ICatalogService/NewCatalog1Response")]
        TORLATIX.ValvaRia.Business.Catalog NewCatalog1(string baseType, string custType, string objType, string country, string language, string description, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewCatalog2", ReplyAction="http://tempuri.org/ICatalogService/NewCatalog2Response")]
        TORLATIX.ValvaRia.Business.Catalog NewCatalog2(TORLATIX.ValvaRia.Data.EF.CATALOG _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/InsertCatalog", ReplyAction="http://tempuri.org/ICatalogService/InsertCatalogResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertCatalog(TORLATIX.ValvaRia.Business.Catalog catalog);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/UpdateCatalog", ReplyAction="http://tempuri.org/ICatalogService/UpdateCatalogResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateCatalog(TORLATIX.ValvaRia.Business.Catalog catalog);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/DeleteCatalog", ReplyAction="http://tempuri.org/ICatalogService/DeleteCatalogResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteCatalog(TORLATIX.ValvaRia.Business.Catalog catalog, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/CLASSES", ReplyAction="http://tempuri.org/ICatalogService/CLASSESResponse")]
        TORLATIX.ValvaRia.Business.Class CLASSES(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindClassByPK", ReplyAction="http://tempuri.org/ICatalogService/FindClassByPKResponse")]
        TORLATIX.ValvaRia.Business.Class FindClassByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindClassByCatalogAndItem", ReplyAction="http://tempuri.org/ICatalogService/FindClassByCatalogAndItemResponse")]
        TORLATIX.ValvaRia.Business.Class FindClassByCatalogAndItem(System.Guid catalog, string item);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewClass1", ReplyAction="http://tempuri.org/ICatalogService/NewClass1Response")]
        TORLATIX.ValvaRia.Business.Class NewClass1(string item);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewClass2", ReplyAction="http://tempuri.org/ICatalogService/NewClass2Response")]
        TORLATIX.ValvaRia.Business.Class NewClass2(TORLATIX.ValvaRia.Data.EF.CLASS _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewClass3", ReplyAction="http://tempuri.org/ICatalogService/NewClass3Response")]
        TORLATIX.ValvaRia.Business.Class NewClass3(System.Guid catalog, string item, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/InsertClass", ReplyAction="http://tempuri.org/ICatalogService/InsertClassResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertClass(TORLATIX.ValvaRia.Business.Class _class);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/UpdateClass", ReplyAction="http://tempuri.org/ICatalogService/UpdateClassResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateClass(TORLATIX.ValvaRia.Business.Class _class);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/DeleteClass", ReplyAction="http://tempuri.org/ICatalogService/DeleteClassResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteClass(TORLATIX.ValvaRia.Business.Class _class, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/BASECODES", ReplyAction="http://tempuri.org/ICatalogService/BASECODESResponse")]
        TORLATIX.ValvaRia.Business.BaseCode BASECODES(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/ParametersByBaseCode", ReplyAction="http://tempuri.org/ICatalogService/ParametersByBaseCodeResponse")]
        TORLATIX.ValvaRia.Business.Param ParametersByBaseCode(System.Guid baseCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindBaseCodeByPK", ReplyAction="http://tempuri.org/ICatalogService/FindBaseCodeByPKResponse")]
        TORLATIX.ValvaRia.Business.BaseCode FindBaseCodeByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindBaseCodeByClassAndItem", ReplyAction="http://tempuri.org/ICatalogService/FindBaseCodeByClassAndItemResponse")]
        TORLATIX.ValvaRia.Business.BaseCode FindBaseCodeByClassAndItem(System.Guid _class, string item);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindBaseCodeByCodeAndCatalog", ReplyAction="http://tempuri.org/ICatalogService/FindBaseCodeByCodeAndCatalogResponse")]
        TORLATIX.ValvaRia.Business.BaseCode FindBaseCodeByCodeAndCatalog(string code, System.Guid catalog);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewBaseCode1", ReplyAction="http://tempuri.org/ICatalogService/NewBaseCode1Response")]
        TORLATIX.ValvaRia.Business.BaseCode NewBaseCode1(string item);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewBaseCode2", ReplyAction="http://tempuri.org/ICatalogService/NewBaseCode2Response")]
        TORLATIX.ValvaRia.Business.BaseCode NewBaseCode2(TORLATIX.ValvaRia.Data.EF.BASECODE _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewBaseCode3", ReplyAction="http://tempuri.org/ICatalogService/NewBaseCode3Response")]
        TORLATIX.ValvaRia.Business.BaseCode NewBaseCode3(System.Guid _class, string item, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/InsertBaseCode", ReplyAction="http://tempuri.org/ICatalogService/InsertBaseCodeResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertBaseCode(TORLATIX.ValvaRia.Business.BaseCode baseCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/UpdateBaseCode", ReplyAction="http://tempuri.org/ICatalogService/UpdateBaseCodeResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateBaseCode(TORLATIX.ValvaRia.Business.BaseCode baseCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/DeleteBaseCode", ReplyAction="http://tempuri.org/ICatalogService/DeleteBaseCodeResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteBaseCode(TORLATIX.ValvaRia.Business.BaseCode baseCode, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/CHAREXTS", ReplyAction="http://tempuri.org/ICatalogService/CHAREXTSResponse")]
        TORLATIX.ValvaRia.Business.CharExt CHAREXTS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/ParametersByCharExt", ReplyAction="http://tempuri.org/ICatalogService/ParametersByCharExtResponse")]
        TORLATIX.ValvaRia.Business.Param ParametersByCharExt(System.Guid charExt);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindCharExtByPK", ReplyAction="http://tempuri.org/ICatalogService/FindCharExtByPKResponse")]
        TORLATIX.ValvaRia.Business.CharExt FindCharExtByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindCharExtByBaseCodeAndItem", ReplyAction="http://tempuri.org/ICatalogService/FindCharExtByBaseCodeAndItemResponse")]
        TORLATIX.ValvaRia.Business.CharExt FindCharExtByBaseCodeAndItem(System.Guid baseCode, string item);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindCharExtByCharExtAndItem", ReplyAction="http://tempuri.org/ICatalogService/FindCharExtByCharExtAndItemResponse")]
        TORLATIX.ValvaRia.Business.CharExt FindCharExtByCharExtAndItem(System.Guid charExt, string item);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindCharExtByCodeAndCatalog", ReplyAction="http://tempuri.org/ICatalogService/FindCharExtByCodeAndCatalogResponse")]
        TORLATIX.ValvaRia.Business.CharExt FindCharExtByCodeAndCatalog(string code, System.Guid catalog);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewCharExt1", ReplyAction="http://tempuri.org/ICatalogService/NewCharExt1Response")]
        TORLATIX.ValvaRia.Business.CharExt NewCharExt1(string item);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewCharExt2", ReplyAction="http://tempuri.org/ICatalogService/NewCharExt2Response")]
        TORLATIX.ValvaRia.Business.CharExt NewCharExt2(TORLATIX.ValvaRia.Data.EF.CHAREXT _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewCharExt3", ReplyAction="http://tempuri.org/ICatalogService/NewCharExt3Response")]
        TORLATIX.ValvaRia.Business.CharExt NewCharExt3(System.Guid basecCode, string item, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewCharExt4", ReplyAction="http://tempuri.org/ICatalogService/NewCharExt4Response")]
        TORLATIX.ValvaRia.Business.CharExt NewCharExt4(System.Guid charExt, string item, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/InsertCharExt", ReplyAction="http://tempuri.org/ICatalogService/InsertCharExtResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertCharExt(TORLATIX.ValvaRia.Business.CharExt charExt);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/UpdateCharExt", ReplyAction="http://tempuri.org/ICatalogService/UpdateCharExtResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateCharExt(TORLATIX.ValvaRia.Business.CharExt charExt);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/DeleteCharExt", ReplyAction="http://tempuri.org/ICatalogService/DeleteCharExtResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteCharExt(TORLATIX.ValvaRia.Business.CharExt charExt, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/PARAMS", ReplyAction="http://tempuri.org/ICatalogService/PARAMSResponse")]
        TORLATIX.ValvaRia.Business.Param PARAMS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindParamByPK", ReplyAction="http://tempuri.org/ICatalogService/FindParamByPKResponse")]
        TORLATIX.ValvaRia.Business.Param FindParamByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindParamByCatalogAndParam", ReplyAction="http://tempuri.org/ICatalogService/FindParamByCatalogAndParamResponse")]
        TORLATIX.ValvaRia.Business.Param FindParamByCatalogAndParam(System.Guid catalog, string dataType, string placeholder, string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewParam1", ReplyAction="http://tempuri.org/ICatalogService/NewParam1Response")]
        TORLATIX.ValvaRia.Business.Param NewParam1(string dataType, string placeholder, string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewParam2", ReplyAction="http://tempuri.org/ICatalogService/NewParam2Response")]
        TORLATIX.ValvaRia.Business.Param NewParam2(TORLATIX.ValvaRia.Data.EF.PARAM _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewParam3", ReplyAction="http://tempuri.org/ICatalogService/NewParam3Response")]
        TORLATIX.ValvaRia.Business.Param NewParam3(System.Guid catalog, string dataType, string placeholder, string caption, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/InsertParam", ReplyAction="http://tempuri.org/ICatalogService/InsertParamResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertParam(TORLATIX.ValvaRia.Business.Param param);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/UpdateParam", ReplyAction="http://tempuri.org/ICatalogService/UpdateParamResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateParam(TORLATIX.ValvaRia.Business.Param param);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/DeleteParam", ReplyAction="http://tempuri.org/ICatalogService/DeleteParamResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteParam(TORLATIX.ValvaRia.Business.Param param, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/PARAMXS", ReplyAction="http://tempuri.org/ICatalogService/PARAMXSResponse")]
        TORLATIX.ValvaRia.Business.ParamX PARAMXS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindParamXByPK", ReplyAction="http://tempuri.org/ICatalogService/FindParamXByPKResponse")]
        TORLATIX.ValvaRia.Business.ParamX FindParamXByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindParamXByBaseCodeAndParam", ReplyAction="http://tempuri.org/ICatalogService/FindParamXByBaseCodeAndParamResponse")]
        TORLATIX.ValvaRia.Business.ParamX FindParamXByBaseCodeAndParam(System.Guid baseCode, System.Guid param);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindParamXByCharExtAndParam", ReplyAction="http://tempuri.org/ICatalogService/FindParamXByCharExtAndParamResponse")]
        TORLATIX.ValvaRia.Business.ParamX FindParamXByCharExtAndParam(System.Guid charExt, System.Guid param);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewParamX1", ReplyAction="http://tempuri.org/ICatalogService/NewParamX1Response")]
        TORLATIX.ValvaRia.Business.ParamX NewParamX1(System.Guid param, string columnID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewParamX2", ReplyAction="http://tempuri.org/ICatalogService/NewParamX2Response")]
        TORLATIX.ValvaRia.Business.ParamX NewParamX2(TORLATIX.ValvaRia.Data.EF.PARAMX param);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewParamX3", ReplyAction="http://tempuri.org/ICatalogService/NewParamX3Response")]
        TORLATIX.ValvaRia.Business.ParamX NewParamX3(System.Guid baseCode, System.Guid param, string columnID, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewParamX4", ReplyAction="http://tempuri.org/ICatalogService/NewParamX4Response")]
        TORLATIX.ValvaRia.Business.ParamX NewParamX4(System.Guid charExt, System.Guid param, string columnID, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/InsertParamX", ReplyAction="http://tempuri.org/ICatalogService/InsertParamXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertParamX(TORLATIX.ValvaRia.Business.ParamX paramX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/UpdateParamX", ReplyAction="http://tempuri.org/ICatalogService/UpdateParamXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateParamX(TORLATIX.ValvaRia.Business.ParamX paramX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/DeleteParamX", ReplyAction="http://tempuri.org/ICatalogService/DeleteParamXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteParamX(TORLATIX.ValvaRia.Business.ParamX paramX, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/PROFILES", ReplyAction="http://tempuri.org/ICatalogService/PROFILESResponse")]
        TORLATIX.ValvaRia.Business.CatPro PROFILES(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindCatProByPK", ReplyAction="http://tempuri.org/ICatalogService/FindCatProByPKResponse")]
        TORLATIX.ValvaRia.Business.CatPro FindCatProByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindCatProByFormat", ReplyAction="http://tempuri.org/ICatalogService/FindCatProByFormatResponse")]
        TORLATIX.ValvaRia.Business.CatPro FindCatProByFormat(string format);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindCatProByCatalogAndFormat", ReplyAction="http://tempuri.org/ICatalogService/FindCatProByCatalogAndFormatResponse")]
        TORLATIX.ValvaRia.Business.CatPro FindCatProByCatalogAndFormat(System.Guid catalog, string format);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewCatPro1", ReplyAction="http://tempuri.org/ICatalogService/NewCatPro1Response")]
        TORLATIX.ValvaRia.Business.CatPro NewCatPro1(string format, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewCatPro2", ReplyAction="http://tempuri.org/ICatalogService/NewCatPro2Response")]
        TORLATIX.ValvaRia.Business.CatPro NewCatPro2(TORLATIX.ValvaRia.Data.EF.CATPRO _object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewCatPro3", ReplyAction="http://tempuri.org/ICatalogService/NewCatPro3Response")]
        TORLATIX.ValvaRia.Business.CatPro NewCatPro3(System.Guid catalog, string format, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/InsertCatPro", ReplyAction="http://tempuri.org/ICatalogService/InsertCatProResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertCatPro(TORLATIX.ValvaRia.Business.CatPro catPro);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/UpdateCatPro", ReplyAction="http://tempuri.org/ICatalogService/UpdateCatProResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateCatPro(TORLATIX.ValvaRia.Business.CatPro catPro);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/DeleteCatPro", ReplyAction="http://tempuri.org/ICatalogService/DeleteCatProResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteCatPro(TORLATIX.ValvaRia.Business.CatPro catPro, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/CPXS", ReplyAction="http://tempuri.org/ICatalogService/CPXSResponse")]
        TORLATIX.ValvaRia.Business.CpX CPXS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindCpXByPK", ReplyAction="http://tempuri.org/ICatalogService/FindCpXByPKResponse")]
        TORLATIX.ValvaRia.Business.CpX FindCpXByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/FindCpXByCatalogAndCatPro", ReplyAction="http://tempuri.org/ICatalogService/FindCpXByCatalogAndCatProResponse")]
        TORLATIX.ValvaRia.Business.CpX FindCpXByCatalogAndCatPro(System.Guid catalog, System.Guid catPro);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewCpX1", ReplyAction="http://tempuri.org/ICatalogService/NewCpX1Response")]
        TORLATIX.ValvaRia.Business.CpX NewCpX1(System.Guid catalog, System.Guid catPro, bool isStart, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICatalogService/NewCpX2", ReplyAction="http://tempuri.org/ICatalogService/NewCpX2Response")]
        TORLATIX.ValvaRia.Business.CpX NewCpX2(TORLATIX.ValvaRia.Data.EF.CPX _object);
    }
}
