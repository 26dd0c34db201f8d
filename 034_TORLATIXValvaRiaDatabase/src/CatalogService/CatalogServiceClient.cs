using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database.CatalogService
{
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public class CatalogServiceClient : System.ServiceModel.ClientBase<ICatalogService>, ICatalogService
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatalogServiceClient() { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatalogServiceClient(string endpointConfigurationName) : base(endpointConfigurationName) { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatalogServiceClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatalogServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatalogServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RatingObject RATOBJS(string criteria, string orderBy, int skip, int take)
        {
            return Channel.RATOBJS(criteria, orderBy, skip, take);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RatingObject FindRatingObjectByPK(System.Guid pk)
        {
            return Channel.FindRatingObjectByPK(pk);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RatingObject FindRatingObjectByTargetIDAndFormula(string targetID, string formula)
        {
            return Channel.FindRatingObjectByTargetIDAndFormula(targetID, formula);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RatingObject NewRatingObject1(string targetID, string formula)
        {
            return Channel.NewRatingObject1(targetID, formula);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RatingObject NewRatingObject2(RATOBJ _object)
        {
            return Channel.NewRatingObject2(_object);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RatingObject NewRatingObject3(string targetID, string formula, bool seekFirst)
        {
            return Channel.NewRatingObject3(targetID, formula, seekFirst);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertRatingObject(RatingObject ratingObject)
        {
            return Channel.InsertRatingObject(ratingObject);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateRatingObject(RatingObject ratingObject)
        {
            return Channel.UpdateRatingObject(ratingObject);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteRatingObject(RatingObject ratingObject, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteRatingObject(ratingObject, undoPoint, user, workstation, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Rating RATINGS(string criteria, string orderBy, int skip, int take)
        {
            return Channel.RATINGS(criteria, orderBy, skip, take);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Rating FindRatingByPK(System.Guid pk)
        {
            return Channel.FindRatingByPK(pk);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Rating FindRatingByCodeClassAndCodeMask(string codeClass, string codeMask)
        {
            return Channel.FindRatingByCodeClassAndCodeMask(codeClass, codeMask);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Rating NewRating1(string codeClass, string codeMask)
        {
            return Channel.NewRating1(codeClass, codeMask);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Rating NewRating2(RATING _object)
        {
            return Channel.NewRating2(_object);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Rating NewRating3(string codeClass, string codeMask, bool seekFirst)
        {
            return Channel.NewRating3(codeClass, codeMask, seekFirst);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertRating(Rating rating)
        {
            return Channel.InsertRating(rating);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateRating(Rating rating)
        {
            return Channel.UpdateRating(rating);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteRating(Rating rating, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteRating(rating, undoPoint, user, workstation, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RatingParam RATPARAMS(string criteria, string orderBy, int skip, int take)
        {
            return Channel.RATPARAMS(criteria, orderBy, skip, take);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RatingParam FindRatingParamByPK(System.Guid pk)
        {
            return Channel.FindRatingParamByPK(pk);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RatingParam FindRatingParamByKeyAndOrFormula(string key, string formula)
        {
            return Channel.FindRatingParamByKeyAndOrFormula(key, formula);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RatingParam NewRatingParam1(string key, string formula)
        {
            return Channel.NewRatingParam1(key, formula);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RatingParam NewRatingParam2(RATPARAM _object)
        {
            return Channel.NewRatingParam2(_object);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RatingParam NewRatingParam3(string key, string formula, bool seekFirst)
        {
            return Channel.NewRatingParam3(key, formula, seekFirst);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertRatingParam(RatingParam ratingParam)
        {
            return Channel.InsertRatingParam(ratingParam);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateRatingParam(RatingParam ratingParam)
        {
            return Channel.UpdateRatingParam(ratingParam);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteRatingParam(RatingParam ratingParam, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteRatingParam(ratingParam, undoPoint, user, workstation, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatTrash CATTRASHS(string criteria, string orderBy, int skip, int take)
        {
            return Channel.CATTRASHS(criteria, orderBy, skip, take);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatTrash FindCatalogTrashByPK(System.Guid pk)
        {
            return Channel.FindCatalogTrashByPK(pk);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatTrash FindCatalogTrashByTableDirAndRecord(System.Guid tableDir, System.Guid record)
        {
            return Channel.FindCatalogTrashByTableDirAndRecord(tableDir, record);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatTrash NewCatalogTrash2(CATTRASH _object)
        {
            return Channel.NewCatalogTrash2(_object);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteCatalogTrash(CatTrash catTrash, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteCatalogTrash(catTrash, undoPoint, user, workstation, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UndoCatalogTrash(BaseObjects _object, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.UndoCatalogTrash(_object, undoPoint, user, workstation, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatVers CATVERS(string criteria, string orderBy, int skip, int take)
        {
            return Channel.CATVERS(criteria, orderBy, skip, take);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatVers FindCatVersByPK(System.Guid pk)
        {
            return Channel.FindCatVersByPK(pk);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatVers FindCatVersByVersion(string version)
        {
            return Channel.FindCatVersByVersion(version);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatVers NewCatVers1(string version, bool seekFirst)
        {
            return Channel.NewCatVers1(version, seekFirst);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatVers NewCatVers2(CATVER _object)
        {
            return Channel.NewCatVers2(_object);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertCatVers(CatVers catVer)
        {
            return Channel.InsertCatVers(catVer);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateCatVers(CatVers catVer)
        {
            return Channel.UpdateCatVers(catVer);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteCatVers(CatVers catVer, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteCatVers(catVer, undoPoint, user, workstation, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertCpX(CpX cpX)
        {
            return Channel.InsertCpX(cpX);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateCpX(CpX cpX)
        {
            return Channel.UpdateCpX(cpX);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteCpX(CpX cpX, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteCpX(cpX, undoPoint, user, workstation, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Column COLUMNS(string criteria, string orderBy, int skip, int take)
        {
            return Channel.COLUMNS(criteria, orderBy, skip, take);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Column FindColumnByPK(System.Guid pk)
        {
            return Channel.FindColumnByPK(pk);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Column FindColumnByCatProAndDATAndColumnID(System.Guid catPro, int dat, string columnID)
        {
            return Channel.FindColumnByCatProAndDATAndColumnID(catPro, dat, columnID);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Column NewColumn1(int dat, string columnID, string caption)
        {
            return Channel.NewColumn1(dat, columnID, caption);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Column NewColumn2(COL _object)
        {
            return Channel.NewColumn2(_object);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Column NewColumn3(System.Guid catPro, int dat, string columnID, string caption, bool seekFirst)
        {
            return Channel.NewColumn3(catPro, dat, columnID, caption, seekFirst);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertColumn(Column column)
        {
            return Channel.InsertColumn(column);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateColumn(Column column)
        {
            return Channel.UpdateColumn(column);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteColumn(Column column, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteColumn(column, undoPoint, user, workstation, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ListClass LISTCLASSES(string criteria, string orderBy, int skip, int take)
        {
            return Channel.LISTCLASSES(criteria, orderBy, skip, take);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ListClass FindListClassByPK(System.Guid pk)
        {
            return Channel.FindListClassByPK(pk);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ListClass FindListClassByCatProAndClassID(System.Guid catPro, string classID)
        {
            return Channel.FindListClassByCatProAndClassID(catPro, classID);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ListClass NewListClass1(string classID, string caption)
        {
            return Channel.NewListClass1(classID, caption);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ListClass NewListClass2(LC _object)
        {
            return Channel.NewListClass2(_object);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ListClass NewListClass3(System.Guid catPro, string classID, string caption, bool seekFirst)
        {
            return Channel.NewListClass3(catPro, classID, caption, seekFirst);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertListClass(ListClass listClass)
        {
            return Channel.InsertListClass(listClass);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateListClass(ListClass listClass)
        {
            return Channel.UpdateListClass(listClass);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteListClass(ListClass listClass, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteListClass(listClass, undoPoint, user, workstation, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ListItem LISTITEMS(string criteria, string orderBy, int skip, int take)
        {
            return Channel.LISTITEMS(criteria, orderBy, skip, take);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ListItem FindListItemByPK(System.Guid pk)
        {
            return Channel.FindListItemByPK(pk);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ListItem FindListItemByClassAndItemID(System.Guid listClass, string itemID)
        {
            return Channel.FindListItemByClassAndItemID(listClass, itemID);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ListItem FindListItemByClassAndItemAndOrCaption(System.Guid listClass, string item, string caption)
        {
            return Channel.FindListItemByClassAndItemAndOrCaption(listClass, item, caption);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ListItem NewListItem1(string item, string caption)
        {
            return Channel.NewListItem1(item, caption);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ListItem NewListItem2(LIST _object)
        {
            return Channel.NewListItem2(_object);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ListItem NewListItem3(System.Guid listClass, string item, string caption, bool seekFirst)
        {
            return Channel.NewListItem3(listClass, item, caption, seekFirst);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertListItem(ListItem listItem)
        {
            return Channel.InsertListItem(listItem);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateListItem(ListItem listItem)
        {
            return Channel.UpdateListItem(listItem);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteListItem(ListItem listItem, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteListItem(listItem, undoPoint, user, workstation, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CodeType CODETYPES(string criteria, string orderBy, int skip, int take)
        {
            return Channel.CODETYPES(criteria, orderBy, skip, take);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CodeType FindCodeTypeByPK(System.Guid pk)
        {
            return Channel.FindCodeTypeByPK(pk);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CodeType FindCodeTypeByCatalogAndTypeFlag(System.Guid catalog, int typeFlag)
        {
            return Channel.FindCodeTypeByCatalogAndTypeFlag(catalog, typeFlag);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CodeType NewCodeType1(int typeFlag, string description)
        {
            return Channel.NewCodeType1(typeFlag, description);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CodeType NewCodeType2(CT _object)
        {
            return Channel.NewCodeType2(_object);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CodeType NewCodeType3(System.Guid catalog, int typeFlag, string description, bool seekFirst)
        {
            return Channel.NewCodeType3(catalog, typeFlag, description, seekFirst);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertCodeType(CodeType codeType)
        {
            return Channel.InsertCodeType(codeType);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateCodeType(CodeType codeType)
        {
            return Channel.UpdateCodeType(codeType);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteCodeType(CodeType codeType, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteCodeType(codeType, undoPoint, user, workstation, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ParamType PARAMTYPES(string criteria, string orderBy, int skip, int take)
        {
            return Channel.PARAMTYPES(criteria, orderBy, skip, take);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ParamType FindParamTypeByPK(System.Guid pk)
        {
            return Channel.FindParamTypeByPK(pk);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ParamType FindParamTypeByCatalogAndTypeFlag(System.Guid catalog, int typeFlag)
        {
            return Channel.FindParamTypeByCatalogAndTypeFlag(catalog, typeFlag);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ParamType NewParamType1(int typeFlag, string description)
        {
            return Channel.NewParamType1(typeFlag, description);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ParamType NewParamType2(PT _object)
        {
            return Channel.NewParamType2(_object);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ParamType NewParamType3(System.Guid catalog, int typeFlag, string description, bool seekFirst)
        {
            return Channel.NewParamType3(catalog, typeFlag, description, seekFirst);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertParamType(ParamType paramType)
        {
            return Channel.InsertParamType(paramType);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateParamType(ParamType paramType)
        {
            return Channel.UpdateParamType(paramType);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteParamType(ParamType paramType, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteParamType(paramType, undoPoint, user, workstation, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataArrayType DATAARRAYTYPES(string criteria, string orderBy, int skip, int take)
        {
            return Channel.DATAARRAYTYPES(criteria, orderBy, skip, take);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataArrayType FindDataArrayTypeByPK(System.Guid pk)
        {
            return Channel.FindDataArrayTypeByPK(pk);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataArrayType FindDataArrayTypeByProfileAndType(System.Guid profile, int type)
        {
            return Channel.FindDataArrayTypeByProfileAndType(profile, type);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataArrayType NewDataArrayType1(int type, string description)
        {
            return Channel.NewDataArrayType1(type, description);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataArrayType NewDataArrayType2(DAT _object)
        {
            return Channel.NewDataArrayType2(_object);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DataArrayType NewDataArrayType3(System.Guid profile, int type, string description, bool seekFirst)
        {
            return Channel.NewDataArrayType3(profile, type, description, seekFirst);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertDataArrayType(DataArrayType dataArrayType)
        {
            return Channel.InsertDataArrayType(dataArrayType);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateDataArrayType(DataArrayType dataArrayType)
        {
            return Channel.UpdateDataArrayType(dataArrayType);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteDataArrayType(DataArrayType dataArrayType, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteDataArrayType(dataArrayType, undoPoint, user, workstation, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ColumnType COLUMNTYPES(string criteria, string orderBy, int skip, int take)
        {
            return Channel.COLUMNTYPES(criteria, orderBy, skip, take);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ColumnType FindColumnTypeByPK(System.Guid pk)
        {
            return Channel.FindColumnTypeByPK(pk);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ColumnType FindColumnTypeByProfileAndType(System.Guid catalog, int type)
        {
            return Channel.FindColumnTypeByProfileAndType(catalog, type);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ColumnType NewColumnType1(int type, string description)
        {
            return Channel.NewColumnType1(type, description);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ColumnType NewColumnType2(COLT _object)
        {
            return Channel.NewColumnType2(_object);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ColumnType NewColumnType3(System.Guid profile, int type, string description, bool seekFirst)
        {
            return Channel.NewColumnType3(profile, type, description, seekFirst);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertColumnType(ColumnType columnType)
        {
            return Channel.InsertColumnType(columnType);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateColumnType(ColumnType columnType)
        {
            return Channel.UpdateColumnType(columnType);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteColumnType(ColumnType columnType, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteColumnType(columnType, undoPoint, user, workstation, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClX CLXS(string criteria, string orderBy, int skip, int take)
        {
            return Channel.CLXS(criteria, orderBy, skip, take);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClX FindClXByPK(System.Guid pk)
        {
            return Channel.FindClXByPK(pk);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClX FindClXByColumnAndList(System.Guid column, System.Guid list)
        {
            return Channel.FindClXByColumnAndList(column, list);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClX NewClX1(System.Guid column, System.Guid list, bool include)
        {
            return Channel.NewClX1(column, list, include);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClX NewClX2(CLX _object)
        {
            return Channel.NewClX2(_object);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ClX NewClX3(System.Guid column, System.Guid list, bool include, bool seekFirst)
        {
            return Channel.NewClX3(column, list, include, seekFirst);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertClX(ClX clx)
        {
            return Channel.InsertClX(clx);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateClX(ClX clx)
        {
            return Channel.UpdateClX(clx);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteClX(ClX clx, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteClX(clx, undoPoint, user, workstation, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RatingOverall RATOVRS(string criteria, string orderBy, int skip, int take)
        {
            return Channel.RATOVRS(criteria, orderBy, skip, take);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RatingOverall FindRatingOverallByPK(System.Guid pk)
        {
            return Channel.FindRatingOverallByPK(pk);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RatingOverall FindRatingOverallByTargetIDAndFormula(string targetID, string formula)
        {
            return Channel.FindRatingOverallByTargetIDAndFormula(targetID, formula);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RatingOverall NewRatingOverall1(string targetID, string formula)
        {
            return Channel.NewRatingOverall1(targetID, formula);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RatingOverall NewRatingOverall2(RATOVR _object)
        {
            return Channel.NewRatingOverall2(_object);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RatingOverall NewRatingOverall3(string targetID, string formula, bool seekFirst)
        {
            return Channel.NewRatingOverall3(targetID, formula, seekFirst);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertRatingOverall(RatingOverall ratingOverall)
        {
            return Channel.InsertRatingOverall(ratingOverall);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateRatingOverall(RatingOverall ratingOverall)
        {
            return Channel.UpdateRatingOverall(ratingOverall);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteRatingOverall(RatingOverall ratingOverall, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteRatingOverall(ratingOverall, undoPoint, user, workstation, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ServiceVersion()
        {
            return Channel.ServiceVersion();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Message(string message1)
        {
            Channel.Message(message1);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState Lock(System.Guid lockGuid)
        {
            return Channel.Lock(lockGuid);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState Commit(int options, string tracePoint, System.Guid? lockGuid)
        {
            return Channel.Commit(options, tracePoint, lockGuid);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState Rollback(int options, string tracePoint, System.Guid? lockGuid)
        {
            return Channel.Rollback(options, tracePoint, lockGuid);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState Count(string typeName, string criteria)
        {
            return Channel.Count(typeName, criteria);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState MaxSortOrder(string typeName)
        {
            return Channel.MaxSortOrder(typeName);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Catalog CATALOGS(string criteria, string orderBy, int skip, int take)
        {
            return Channel.CATALOGS(criteria, orderBy, skip, take);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Catalog FindCatalogByPK(System.Guid pk)
        {
            return Channel.FindCatalogByPK(pk);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Catalog FindCatalogByOrdinal(int ordinal)
        {
            return Channel.FindCatalogByOrdinal(ordinal);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Catalog FindCatalogByCatalog(string baseType, string custType, string country, string language, string objType)
        {
            return Channel.FindCatalogByCatalog(baseType, custType, country, language, objType);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Catalog FindCatalogByKey(string key)
        {
            return Channel.FindCatalogByKey(key);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Catalog NewCatalog1(string baseType, string custType, string objType, string country, string language, string description, bool seekFirst)
        {
            return Channel.NewCatalog1(baseType, custType, objType, country, language, description, seekFirst);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Catalog NewCatalog2(CATALOG _object)
        {
            return Channel.NewCatalog2(_object);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertCatalog(Catalog catalog)
        {
            return Channel.InsertCatalog(catalog);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateCatalog(Catalog catalog)
        {
            return Channel.UpdateCatalog(catalog);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteCatalog(Catalog catalog, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteCatalog(catalog, undoPoint, user, workstation, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Class CLASSES(string criteria, string orderBy, int skip, int take)
        {
            return Channel.CLASSES(criteria, orderBy, skip, take);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Class FindClassByPK(System.Guid pk)
        {
            return Channel.FindClassByPK(pk);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Class FindClassByCatalogAndItem(System.Guid catalog, string item)
        {
            return Channel.FindClassByCatalogAndItem(catalog, item);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Class NewClass1(string item)
        {
            return Channel.NewClass1(item);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Class NewClass2(CLASS _object)
        {
            return Channel.NewClass2(_object);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Class NewClass3(System.Guid catalog, string item, bool seekFirst)
        {
            return Channel.NewClass3(catalog, item, seekFirst);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertClass(Class _class)
        {
            return Channel.InsertClass(_class);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateClass(Class _class)
        {
            return Channel.UpdateClass(_class);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteClass(Class _class, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteClass(_class, undoPoint, user, workstation, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BaseCode BASECODES(string criteria, string orderBy, int skip, int take)
        {
            return Channel.BASECODES(criteria, orderBy, skip, take);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Param ParametersByBaseCode(System.Guid baseCode)
        {
            return Channel.ParametersByBaseCode(baseCode);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BaseCode FindBaseCodeByPK(System.Guid pk)
        {
            return Channel.FindBaseCodeByPK(pk);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BaseCode FindBaseCodeByClassAndItem(System.Guid _class, string item)
        {
            return Channel.FindBaseCodeByClassAndItem(_class, item);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BaseCode FindBaseCodeByCodeAndCatalog(string code, System.Guid catalog)
        {
            return Channel.FindBaseCodeByCodeAndCatalog(code, catalog);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BaseCode NewBaseCode1(string item)
        {
            return Channel.NewBaseCode1(item);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BaseCode NewBaseCode2(BASECODE _object)
        {
            return Channel.NewBaseCode2(_object);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BaseCode NewBaseCode3(System.Guid _class, string item, bool seekFirst)
        {
            return Channel.NewBaseCode3(_class, item, seekFirst);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertBaseCode(BaseCode baseCode)
        {
            return Channel.InsertBaseCode(baseCode);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateBaseCode(BaseCode baseCode)
        {
            return Channel.UpdateBaseCode(baseCode);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteBaseCode(BaseCode baseCode, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteBaseCode(baseCode, undoPoint, user, workstation, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CharExt CHAREXTS(string criteria, string orderBy, int skip, int take)
        {
            return Channel.CHAREXTS(criteria, orderBy, skip, take);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Param ParametersByCharExt(System.Guid charExt)
        {
            return Channel.ParametersByCharExt(charExt);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CharExt FindCharExtByPK(System.Guid pk)
        {
            return Channel.FindCharExtByPK(pk);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CharExt FindCharExtByBaseCodeAndItem(System.Guid baseCode, string item)
        {
            return Channel.FindCharExtByBaseCodeAndItem(baseCode, item);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CharExt FindCharExtByCharExtAndItem(System.Guid charExt, string item)
        {
            return Channel.FindCharExtByCharExtAndItem(charExt, item);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CharExt FindCharExtByCodeAndCatalog(string code, System.Guid catalog)
        {
            return Channel.FindCharExtByCodeAndCatalog(code, catalog);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CharExt NewCharExt1(string item)
        {
            return Channel.NewCharExt1(item);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CharExt NewCharExt2(CHAREXT _object)
        {
            return Channel.NewCharExt2(_object);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CharExt NewCharExt3(System.Guid basecCode, string item, bool seekFirst)
        {
            return Channel.NewCharExt3(basecCode, item, seekFirst);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CharExt NewCharExt4(System.Guid charExt, string item, bool seekFirst)
        {
            return Channel.NewCharExt4(charExt, item, seekFirst);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertCharExt(CharExt charExt)
        {
            return Channel.InsertCharExt(charExt);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateCharExt(CharExt charExt)
        {
            return Channel.UpdateCharExt(charExt);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteCharExt(CharExt charExt, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteCharExt(charExt, undoPoint, user, workstation, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Param PARAMS(string criteria, string orderBy, int skip, int take)
        {
            return Channel.PARAMS(criteria, orderBy, skip, take);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Param FindParamByPK(System.Guid pk)
        {
            return Channel.FindParamByPK(pk);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Param FindParamByCatalogAndParam(System.Guid catalog, string dataType, string placeholder, string caption)
        {
            return Channel.FindParamByCatalogAndParam(catalog, dataType, placeholder, caption);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Param NewParam1(string dataType, string placeholder, string caption)
        {
            return Channel.NewParam1(dataType, placeholder, caption);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Param NewParam2(PARAM _object)
        {
            return Channel.NewParam2(_object);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Param NewParam3(System.Guid catalog, string dataType, string placeholder, string caption, bool seekFirst)
        {
            return Channel.NewParam3(catalog, dataType, placeholder, caption, seekFirst);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertParam(Param param)
        {
            return Channel.InsertParam(param);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateParam(Param param)
        {
            return Channel.UpdateParam(param);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteParam(Param param, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteParam(param, undoPoint, user, workstation, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ParamX PARAMXS(string criteria, string orderBy, int skip, int take)
        {
            return Channel.PARAMXS(criteria, orderBy, skip, take);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ParamX FindParamXByPK(System.Guid pk)
        {
            return Channel.FindParamXByPK(pk);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ParamX FindParamXByBaseCodeAndParam(System.Guid baseCode, System.Guid param)
        {
            return Channel.FindParamXByBaseCodeAndParam(baseCode, param);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ParamX FindParamXByCharExtAndParam(System.Guid charExt, System.Guid param)
        {
            return Channel.FindParamXByCharExtAndParam(charExt, param);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ParamX NewParamX1(System.Guid param, string columnID)
        {
            return Channel.NewParamX1(param, columnID);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ParamX NewParamX2(PARAMX param)
        {
            return Channel.NewParamX2(param);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ParamX NewParamX3(System.Guid baseCode, System.Guid param, string columnID, bool seekFirst)
        {
            return Channel.NewParamX3(baseCode, param, columnID, seekFirst);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ParamX NewParamX4(System.Guid charExt, System.Guid param, string columnID, bool seekFirst)
        {
            return Channel.NewParamX4(charExt, param, columnID, seekFirst);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertParamX(ParamX paramX)
        {
            return Channel.InsertParamX(paramX);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateParamX(ParamX paramX)
        {
            return Channel.UpdateParamX(paramX);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteParamX(ParamX paramX, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteParamX(paramX, undoPoint, user, workstation, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatPro PROFILES(string criteria, string orderBy, int skip, int take)
        {
            return Channel.PROFILES(criteria, orderBy, skip, take);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatPro FindCatProByPK(System.Guid pk)
        {
            return Channel.FindCatProByPK(pk);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatPro FindCatProByFormat(string format)
        {
            return Channel.FindCatProByFormat(format);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatPro FindCatProByCatalogAndFormat(System.Guid catalog, string format)
        {
            return Channel.FindCatProByCatalogAndFormat(catalog, format);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatPro NewCatPro1(string format, bool seekFirst)
        {
            return Channel.NewCatPro1(format, seekFirst);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatPro NewCatPro2(CATPRO _object)
        {
            return Channel.NewCatPro2(_object);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CatPro NewCatPro3(System.Guid catalog, string format, bool seekFirst)
        {
            return Channel.NewCatPro3(catalog, format, seekFirst);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState InsertCatPro(CatPro catPro)
        {
            return Channel.InsertCatPro(catPro);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState UpdateCatPro(CatPro catPro)
        {
            return Channel.UpdateCatPro(catPro);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ObjectState DeleteCatPro(CatPro catPro, System.DateTime undoPoint, string user, string workstation, int options)
        {
            return Channel.DeleteCatPro(catPro, undoPoint, user, workstation, options);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CpX CPXS(string criteria, string orderBy, int skip, int take)
        {
            return Channel.CPXS(criteria, orderBy, skip, take);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CpX FindCpXByPK(System.Guid pk)
        {
            return Channel.FindCpXByPK(pk);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CpX FindCpXByCatalogAndCatPro(System.Guid catalog, System.Guid catPro)
        {
            return Channel.FindCpXByCatalogAndCatPro(catalog, catPro);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CpX NewCpX1(System.Guid catalog, System.Guid catPro, bool isStart, bool seekFirst)
        {
            return Channel.NewCpX1(catalog, catPro, isStart, seekFirst);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CpX NewCpX2(CPX _object)
        {
            return Channel.NewCpX2(_object);
        }
    }
}
