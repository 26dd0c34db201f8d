/*
 * Declares the WCF service contract through which clients read and change a catalog model and the
 * many record kinds that hang off it: classes, base codes, character extensions, parameters,
 * profiles, columns, list classes and items, type tables, ratings, trash and versions. Nearly
 * every entity repeats one shape: a paged query taking a criteria string, an ordering string and
 * skip/take counts, a lookup by primary-key Guid, lookups by natural keys, numbered New factories,
 * and Insert, Update and Delete calls that answer with an ObjectState. The contract requires a
 * session, so all calls made through one client channel share it, and the Lock, Commit and
 * Rollback operations travel on that same channel as the entity operations. Business wrapper types
 * cross the wire for reads and writes, while each New*2 factory accepts a raw entity type from the
 * EF namespace.
 */
using System;
using System.ServiceModel;
using System.Data.SqlTypes;

using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataService
{
    #region THE INTERFACE

    /// <summary>
    /// SessionMode.Required makes WCF reject, when the service host opens, any endpoint whose
    /// binding cannot carry a session, such as plain basic HTTP. Loosening it to Allowed or
    /// NotAllowed would stop calls from one client proxy being tied to a single session, which the
    /// Lock, Commit and Rollback operations below share with every entity call.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface ICatalogService
    {
        #region SERVICE
        ///////////////////////////////////////////////////////////////////////////////////////////
        // SERVICE
        ///////////////////////////////////////////////////////////////////////////////////////////

        [OperationContract]
        string ServiceVersion();

        /// <summary>
        /// Message returns void but is not marked IsOneWay, so it is still request-reply: the
        /// caller waits until the service has finished the call, and a fault raised there reaches
        /// the caller.
        /// </summary>
        [OperationContract]
        void Message(string message);

        /// <summary>
        /// Lock takes a plain Guid, so a lock id must always be supplied here, whereas Commit and
        /// Rollback below take Nullable&lt;Guid&gt; and accept null for it.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState Lock(Guid lockGuid);

        /// <summary>
        /// Commit and Rollback share one parameter list (an int options value, a trace point string
        /// and an optional lock Guid), so a caller can switch between finishing and abandoning work
        /// without rebuilding its arguments. Both report back through ObjectState.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState Commit(int options, string tracePoint, Nullable<Guid> lockGuid);

        /// <summary>
        /// Same signature as Commit; with lockGuid null the call carries no lock id at all, which
        /// Lock itself cannot be called with.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState Rollback(int options, string tracePoint, Nullable<Guid> lockGuid);

        /// <summary>
        /// Count names the entity type as a plain string rather than a typed parameter, so a
        /// misspelt type name is not caught at compile time. Its answer comes wrapped in an
        /// ObjectState, not as a bare number.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState Count(string typeName, string criteria);

        /// <summary>
        /// MaxSortOrder has no criteria parameter, so unlike Count the caller cannot narrow it with
        /// a filter; it is addressed only by the type name string.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState MaxSortOrder(string typeName);
        #endregion

        #region CATALOG
        ///////////////////////////////////////////////////////////////////////////////////////////
        // CATALOG
        ///////////////////////////////////////////////////////////////////////////////////////////

        [OperationContract]
        Catalog CATALOGS(string criteria, string orderBy, int skip, int take);

        /// <summary>
        /// The paged query just above, like every paged query in this contract, is declared to
        /// return the entity wrapper type itself and not an array or list, so the same type serves
        /// as the result of listing and of single lookups. FindCatalogByPK looks up by the Guid
        /// primary key.
        /// </summary>
        [OperationContract]
        Catalog FindCatalogByPK(Guid pk);

        /// <summary>
        /// The only catalog lookup keyed by an int instead of a Guid or strings.
        /// </summary>
        [OperationContract]
        Catalog FindCatalogByOrdinal(int ordinal);

        /// <summary>
        /// The five strings here come in the order baseType, custType, country, language, objType.
        /// NewCatalog1 below puts objType third, before country and language, so positional
        /// arguments must not be copied from one call to the other.
        /// </summary>
        [OperationContract]
        Catalog FindCatalogByCatalog(string baseType, string custType, string country, string language, string objType);

        /// <summary>
        /// Takes a single string key, separate from both the Guid primary key and the five-string
        /// lookup above.
        /// </summary>
        [OperationContract]
        Catalog FindCatalogByKey(string key);

        /// <summary>
        /// Takes the same identifying strings as FindCatalogByCatalog, in its own order, plus a
        /// description and the seekFirst flag.
        /// </summary>
        [OperationContract]
        Catalog NewCatalog1(string baseType, string custType, string objType, string country, string language, string description, Boolean seekFirst);

        /// <summary>
        /// Accepts the raw EF CATALOG entity as a WCF parameter, so that type must be serializable
        /// by the contract's serializer for the call to succeed; the result is still the Catalog
        /// wrapper.
        /// </summary>
        [OperationContract]
        Catalog NewCatalog2(TORLATIX.ValvaRia.Data.EF.CATALOG _object);

        /// <summary>
        /// Insert and Update receive the Catalog wrapper, not the EF entity, and answer with an
        /// ObjectState.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState InsertCatalog(Catalog catalog);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState UpdateCatalog(Catalog catalog);

        /// <summary>
        /// Every Delete operation in this contract ends with the same four arguments: an undo point
        /// DateTime, user and workstation strings, and an int options value. DateTime is a value
        /// type, so an undo point is always sent even when the caller has no meaningful one.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState DeleteCatalog(Catalog catalog, DateTime undoPoint, string user, string workstation, int options);
        #endregion

        #region CATALOG_CLASS
        ///////////////////////////////////////////////////////////////////////////////////////////
        // CATALOG_CLASS
        ///////////////////////////////////////////////////////////////////////////////////////////

        [OperationContract]
        Class CLASSES(string criteria, string orderBy, int skip, int take);

        /// <summary>
        /// Lookup by the Guid primary key of the class record.
        /// </summary>
        [OperationContract]
        Class FindClassByPK(Guid pk);

        /// <summary>
        /// Classes are located under a parent catalog given by its Guid together with an item
        /// string.
        /// </summary>
        [OperationContract]
        Class FindClassByCatalogAndItem(Guid catalog, string item);

        /// <summary>
        /// NewClass1 takes only the item, with no parent catalog; NewClass3 below adds the catalog
        /// Guid and seekFirst.
        /// </summary>
        [OperationContract]
        Class NewClass1(string item);

        /// <summary>
        /// Takes the raw EF CLASS entity, so that type must be serializable for WCF.
        /// </summary>
        [OperationContract]
        Class NewClass2(TORLATIX.ValvaRia.Data.EF.CLASS _object);

        /// <summary>
        /// WCF requires unique operation names within a contract, so plain C# overloads of one name
        /// would fail when the host builds the service description; hence the factory variants
        /// carry number suffixes, and merging them under one name would need distinct Name values
        /// on the attributes.
        /// </summary>
        [OperationContract]
        Class NewClass3(Guid catalog, string item, Boolean seekFirst);

        /// <summary>
        /// The parameter is called _class because class is a C# keyword.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState InsertClass(Class _class);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState UpdateClass(Class _class);

        /// <summary>
        /// Same four trailing delete arguments as every other Delete operation here.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState DeleteClass(Class _class, DateTime undoPoint, string user, string workstation, int options);
        #endregion

        #region CATALOG_BASECODE
        ///////////////////////////////////////////////////////////////////////////////////////////
        // CATALOG_BASECODE
        ///////////////////////////////////////////////////////////////////////////////////////////

        [OperationContract]
        BaseCode BASECODES(string criteria, string orderBy, int skip, int take);

        /// <summary>
        /// Returns a Param, not a BaseCode, keyed by a base code Guid; it answers with one Param
        /// object in the same way the paged queries do.
        /// </summary>
        [OperationContract]
        Param ParametersByBaseCode(Guid baseCode);

        [OperationContract]
        BaseCode FindBaseCodeByPK(Guid pk);

        /// <summary>
        /// Base codes sit under a class, given by its Guid, plus an item string.
        /// </summary>
        [OperationContract]
        BaseCode FindBaseCodeByClassAndItem(Guid _class, string item);

        /// <summary>
        /// This lookup goes by a code string and a catalog Guid, skipping the class level used by
        /// FindBaseCodeByClassAndItem.
        /// </summary>
        [OperationContract]
        BaseCode FindBaseCodeByCodeAndCatalog(string code, Guid catalog);

        /// <summary>
        /// Takes only the item string; NewBaseCode3 below adds the class Guid and seekFirst.
        /// </summary>
        [OperationContract]
        BaseCode NewBaseCode1(string item);

        /// <summary>
        /// Accepts the raw EF BASECODE entity, which must be serializable for WCF.
        /// </summary>
        [OperationContract]
        BaseCode NewBaseCode2(TORLATIX.ValvaRia.Data.EF.BASECODE _object);

        /// <summary>
        /// Numbered like the other factories so each operation name stays unique in the contract.
        /// </summary>
        [OperationContract]
        BaseCode NewBaseCode3(Guid _class, string item, Boolean seekFirst);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState InsertBaseCode(BaseCode baseCode);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState UpdateBaseCode(BaseCode baseCode);

        /// <summary>
        /// Same four trailing delete arguments as every other Delete operation here.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState DeleteBaseCode(BaseCode baseCode, DateTime undoPoint, string user, string workstation, int options);
        #endregion

        #region CATALOG_CHAREXT
        ///////////////////////////////////////////////////////////////////////////////////////////
        // CATALOG_CHAREXT
        ///////////////////////////////////////////////////////////////////////////////////////////

        [OperationContract]
        CharExt CHAREXTS(string criteria, string orderBy, int skip, int take);

        /// <summary>
        /// Same pattern as ParametersByBaseCode, returning a Param for a char ext Guid.
        /// </summary>
        [OperationContract]
        Param ParametersByCharExt(Guid charExt);

        [OperationContract]
        CharExt FindCharExtByPK(Guid pk);

        /// <summary>
        /// A char ext can be found under a base code Guid here or under another char ext Guid in
        /// the next lookup, so both parent kinds are accepted.
        /// </summary>
        [OperationContract]
        CharExt FindCharExtByBaseCodeAndItem(Guid baseCode, string item);

        /// <summary>
        /// The parent here is another char ext, given by its Guid, plus an item string.
        /// </summary>
        [OperationContract]
        CharExt FindCharExtByCharExtAndItem(Guid charExt, string item);

        /// <summary>
        /// Code string plus catalog Guid, the same form as FindBaseCodeByCodeAndCatalog.
        /// </summary>
        [OperationContract]
        CharExt FindCharExtByCodeAndCatalog(string code, Guid catalog);

        /// <summary>
        /// Takes only the item string, with no parent Guid.
        /// </summary>
        [OperationContract]
        CharExt NewCharExt1(string item);

        [OperationContract]
        CharExt NewCharExt2(TORLATIX.ValvaRia.Data.EF.CHAREXT _object);

        /// <summary>
        /// Creates under a base code Guid; NewCharExt4 below is the variant that creates under a
        /// parent char ext Guid.
        /// </summary>
        [OperationContract]
        CharExt NewCharExt3(Guid basecCode, string item, Boolean seekFirst);

        /// <summary>
        /// Matches FindCharExtByCharExtAndItem: parent char ext Guid, item string and seekFirst.
        /// </summary>
        [OperationContract]
        CharExt NewCharExt4(Guid charExt, string item, Boolean seekFirst);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState InsertCharExt(CharExt charExt);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState UpdateCharExt(CharExt charExt);

        /// <summary>
        /// Same four trailing delete arguments as every other Delete operation here.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState DeleteCharExt(CharExt charExt, DateTime undoPoint, string user, string workstation, int options);
        #endregion

        #region CATALOG_PARAM
        ///////////////////////////////////////////////////////////////////////////////////////////
        // CATALOG_PARAM
        ///////////////////////////////////////////////////////////////////////////////////////////

        [OperationContract]
        Param PARAMS(string criteria, string orderBy, int skip, int take);

        /// <summary>
        /// Lookup by the Guid primary key of the parameter record.
        /// </summary>
        [OperationContract]
        Param FindParamByPK(Guid pk);

        /// <summary>
        /// A parameter is identified inside a catalog by three strings: data type, placeholder and
        /// caption, all of which the caller must pass.
        /// </summary>
        [OperationContract]
        Param FindParamByCatalogAndParam(Guid catalog, string dataType, string placeholder, string caption);

        /// <summary>
        /// Takes the three identifying strings without a catalog Guid; NewParam3 below adds the
        /// catalog and seekFirst.
        /// </summary>
        [OperationContract]
        Param NewParam1(string dataType, string placeholder, string caption);

        /// <summary>
        /// Accepts the raw EF PARAM entity, which must be serializable for WCF.
        /// </summary>
        [OperationContract]
        Param NewParam2(TORLATIX.ValvaRia.Data.EF.PARAM _object);

        [OperationContract]
        Param NewParam3(Guid catalog, string dataType, string placeholder, string caption, Boolean seekFirst);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState InsertParam(Param param);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState UpdateParam(Param param);

        /// <summary>
        /// Same four trailing delete arguments as every other Delete operation here.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState DeleteParam(Param param, DateTime undoPoint, string user, string workstation, int options);
        #endregion

        #region CATALOG_PARAMX
        ///////////////////////////////////////////////////////////////////////////////////////////
        // CATALOG_PARAMX
        ///////////////////////////////////////////////////////////////////////////////////////////

        [OperationContract]
        ParamX PARAMXS(string criteria, string orderBy, int skip, int take);

        /// <summary>
        /// Lookup by the Guid primary key of the ParamX record.
        /// </summary>
        [OperationContract]
        ParamX FindParamXByPK(Guid pk);

        /// <summary>
        /// ParamX records pair a param Guid with either a base code Guid, here, or a char ext Guid
        /// in the next lookup.
        /// </summary>
        [OperationContract]
        ParamX FindParamXByBaseCodeAndParam(Guid baseCode, Guid param);

        /// <summary>
        /// The char ext counterpart of FindParamXByBaseCodeAndParam.
        /// </summary>
        [OperationContract]
        ParamX FindParamXByCharExtAndParam(Guid charExt, Guid param);

        /// <summary>
        /// Takes the param Guid and a columnID string but no base code or char ext owner;
        /// NewParamX3 and NewParamX4 add one of those.
        /// </summary>
        [OperationContract]
        ParamX NewParamX1(Guid param, string columnID);

        /// <summary>
        /// Accepts the raw EF PARAMX entity, which must be serializable for WCF.
        /// </summary>
        [OperationContract]
        ParamX NewParamX2(TORLATIX.ValvaRia.Data.EF.PARAMX param);

        /// <summary>
        /// Creates a ParamX under a base code Guid.
        /// </summary>
        [OperationContract]
        ParamX NewParamX3(Guid baseCode, Guid param, string columnID, Boolean seekFirst);

        /// <summary>
        /// Creates a ParamX under a char ext Guid.
        /// </summary>
        [OperationContract]
        ParamX NewParamX4(Guid charExt, Guid param, string columnID, Boolean seekFirst);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState InsertParamX(ParamX paramX);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState UpdateParamX(ParamX paramX);

        /// <summary>
        /// Same four trailing delete arguments as every other Delete operation here.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState DeleteParamX(ParamX paramX, DateTime undoPoint, string user, string workstation, int options);
        #endregion

        #region CATALOG_CATPRO
        ///////////////////////////////////////////////////////////////////////////////////////////
        // CATALOG_CATPRO
        ///////////////////////////////////////////////////////////////////////////////////////////

        [OperationContract]
        CatPro PROFILES(string criteria, string orderBy, int skip, int take);

        /// <summary>
        /// The paged query for this entity is named PROFILES although the type is CatPro; a client
        /// looking for it must use that name.
        /// </summary>
        [OperationContract]
        CatPro FindCatProByPK(Guid pk);

        /// <summary>
        /// Looks up by format string alone, with no catalog Guid, unlike the lookup below.
        /// </summary>
        [OperationContract]
        CatPro FindCatProByFormat(string format);

        /// <summary>
        /// Narrows the format lookup to one catalog given by its Guid.
        /// </summary>
        [OperationContract]
        CatPro FindCatProByCatalogAndFormat(Guid catalog, string format);

        /// <summary>
        /// Takes seekFirst even though no parent catalog is passed.
        /// </summary>
        [OperationContract]
        CatPro NewCatPro1(string format, Boolean seekFirst);

        /// <summary>
        /// Accepts the raw EF CATPRO entity, which must be serializable for WCF.
        /// </summary>
        [OperationContract]
        CatPro NewCatPro2(TORLATIX.ValvaRia.Data.EF.CATPRO _object);

        /// <summary>
        /// The catalog-scoped factory, matching FindCatProByCatalogAndFormat.
        /// </summary>
        [OperationContract]
        CatPro NewCatPro3(Guid catalog, string format, Boolean seekFirst);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState InsertCatPro(CatPro catPro);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState UpdateCatPro(CatPro catPro);

        /// <summary>
        /// Same four trailing delete arguments as every other Delete operation here.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState DeleteCatPro(CatPro catPro, DateTime undoPoint, string user, string workstation, int options);
        #endregion

        #region CATALOG_CPX
        ///////////////////////////////////////////////////////////////////////////////////////////
        // CATALOG_CPX
        ///////////////////////////////////////////////////////////////////////////////////////////

        [OperationContract]
        CpX CPXS(string criteria, string orderBy, int skip, int take);

        /// <summary>
        /// Lookup by the Guid primary key of the CpX record.
        /// </summary>
        [OperationContract]
        CpX FindCpXByPK(Guid pk);

        /// <summary>
        /// A CpX record is located by the pair of a catalog Guid and a CatPro Guid.
        /// </summary>
        [OperationContract]
        CpX FindCpXByCatalogAndCatPro(Guid catalog, Guid catPro);

        /// <summary>
        /// Takes both parent Guids, an isStart flag and seekFirst; this entity has no factory
        /// without parents and no third variant.
        /// </summary>
        [OperationContract]
        CpX NewCpX1(Guid catalog, Guid catPro, Boolean isStart, Boolean seekFirst);

        /// <summary>
        /// Accepts the raw EF CPX entity, which must be serializable for WCF.
        /// </summary>
        [OperationContract]
        CpX NewCpX2(TORLATIX.ValvaRia.Data.EF.CPX _object);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState InsertCpX(CpX cpX);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState UpdateCpX(CpX cpX);

        /// <summary>
        /// Same four trailing delete arguments as every other Delete operation here.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState DeleteCpX(CpX cpX, DateTime undoPoint, string user, string workstation, int options);
        #endregion

        #region CATALOG_COLUMN
        ///////////////////////////////////////////////////////////////////////////////////////////
        // CATALOG_COLUMN
        ///////////////////////////////////////////////////////////////////////////////////////////

        [OperationContract]
        Column COLUMNS(string criteria, string orderBy, int skip, int take);

        /// <summary>
        /// Lookup by the Guid primary key of the column record.
        /// </summary>
        [OperationContract]
        Column FindColumnByPK(Guid pk);

        /// <summary>
        /// Three parts identify a column: a CatPro Guid, an int data array type and a columnID
        /// string.
        /// </summary>
        [OperationContract]
        Column FindColumnByCatProAndDATAndColumnID(Guid catPro, int dat, string columnID);

        /// <summary>
        /// Takes the int and columnID plus caption, with no CatPro Guid; NewColumn3 adds it.
        /// </summary>
        [OperationContract]
        Column NewColumn1(int dat, string columnID, string caption);

        /// <summary>
        /// Accepts the raw EF COL entity, which must be serializable for WCF.
        /// </summary>
        [OperationContract]
        Column NewColumn2(TORLATIX.ValvaRia.Data.EF.COL _object);

        [OperationContract]
        Column NewColumn3(Guid catPro, int dat, string columnID, string caption, Boolean seekFirst);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState InsertColumn(Column column);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState UpdateColumn(Column column);

        /// <summary>
        /// Same four trailing delete arguments as every other Delete operation here.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState DeleteColumn(Column column, DateTime undoPoint, string user, string workstation, int options);
        #endregion

        #region CATALOG_LISTCLASS
        ///////////////////////////////////////////////////////////////////////////////////////////
        // CATALOG_LISTCLASS
        ///////////////////////////////////////////////////////////////////////////////////////////

        [OperationContract]
        ListClass LISTCLASSES(string criteria, string orderBy, int skip, int take);

        /// <summary>
        /// Lookup by the Guid primary key of the list class record.
        /// </summary>
        [OperationContract]
        ListClass FindListClassByPK(Guid pk);

        /// <summary>
        /// List classes sit under a CatPro Guid with a classID string.
        /// </summary>
        [OperationContract]
        ListClass FindListClassByCatProAndClassID(Guid catPro, string classID);

        /// <summary>
        /// Takes classID and caption only; NewListClass3 adds the CatPro Guid and seekFirst.
        /// </summary>
        [OperationContract]
        ListClass NewListClass1(string classID, string caption);

        [OperationContract]
        ListClass NewListClass2(TORLATIX.ValvaRia.Data.EF.LC _object);

        [OperationContract]
        ListClass NewListClass3(Guid catPro, string classID, string caption, Boolean seekFirst);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState InsertListClass(ListClass listClass);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState UpdateListClass(ListClass listClass);

        /// <summary>
        /// Same four trailing delete arguments as every other Delete operation here.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState DeleteListClass(ListClass listClass, DateTime undoPoint, string user, string workstation, int options);
        #endregion

        #region CATALOG_LISTITEM
        ///////////////////////////////////////////////////////////////////////////////////////////
        // CATALOG_LISTITEM
        ///////////////////////////////////////////////////////////////////////////////////////////

        [OperationContract]
        ListItem LISTITEMS(string criteria, string orderBy, int skip, int take);

        [OperationContract]
        ListItem FindListItemByPK(Guid pk);

        /// <summary>
        /// List items sit under a list class Guid with an itemID string.
        /// </summary>
        [OperationContract]
        ListItem FindListItemByClassAndItemID(Guid listClass, string itemID);

        /// <summary>
        /// A second lookup under the same list class Guid, taking an item string and a caption
        /// string.
        /// </summary>
        [OperationContract]
        ListItem FindListItemByClassAndItemAndOrCaption(Guid listClass, string item, string caption);

        /// <summary>
        /// Takes item and caption with no list class Guid; NewListItem3 adds it.
        /// </summary>
        [OperationContract]
        ListItem NewListItem1(string item, string caption);

        [OperationContract]
        ListItem NewListItem2(TORLATIX.ValvaRia.Data.EF.LIST _object);

        [OperationContract]
        ListItem NewListItem3(Guid listClass, string item, string caption, Boolean seekFirst);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState InsertListItem(ListItem listItem);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState UpdateListItem(ListItem listItem);

        /// <summary>
        /// Same four trailing delete arguments as every other Delete operation here.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState DeleteListItem(ListItem listItem, DateTime undoPoint, string user, string workstation, int options);
        #endregion

        #region CATALOG_CODETYPE
        ///////////////////////////////////////////////////////////////////////////////////////////
        // CATALOG_CODETYPE
        ///////////////////////////////////////////////////////////////////////////////////////////

        [OperationContract]
        CodeType CODETYPES(string criteria, string orderBy, int skip, int take);

        [OperationContract]
        CodeType FindCodeTypeByPK(Guid pk);

        /// <summary>
        /// Code types are keyed within a catalog Guid by an int type flag, not by a string.
        /// </summary>
        [OperationContract]
        CodeType FindCodeTypeByCatalogAndTypeFlag(Guid catalog, int typeFlag);

        /// <summary>
        /// Takes the int type flag and a description; NewCodeType3 adds the catalog Guid and
        /// seekFirst.
        /// </summary>
        [OperationContract]
        CodeType NewCodeType1(int typeFlag, string description);

        [OperationContract]
        CodeType NewCodeType2(TORLATIX.ValvaRia.Data.EF.CT _object);

        [OperationContract]
        CodeType NewCodeType3(Guid catalog, int typeFlag, string description, Boolean seekFirst);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState InsertCodeType(CodeType codeType);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState UpdateCodeType(CodeType codeType);

        /// <summary>
        /// Same four trailing delete arguments as every other Delete operation here.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState DeleteCodeType(CodeType codeType, DateTime undoPoint, string user, string workstation, int options);
        #endregion

        #region CATALOG_PARAMTYPE
        ///////////////////////////////////////////////////////////////////////////////////////////
        // CATALOG_PARAMTYPE
        ///////////////////////////////////////////////////////////////////////////////////////////

        [OperationContract]
        ParamType PARAMTYPES(string criteria, string orderBy, int skip, int take);

        [OperationContract]
        ParamType FindParamTypeByPK(Guid pk);

        /// <summary>
        /// Same catalog Guid plus int type flag key as the code types above.
        /// </summary>
        [OperationContract]
        ParamType FindParamTypeByCatalogAndTypeFlag(Guid catalog, int typeFlag);

        [OperationContract]
        ParamType NewParamType1(int typeFlag, string description);

        [OperationContract]
        ParamType NewParamType2(TORLATIX.ValvaRia.Data.EF.PT _object);

        [OperationContract]
        ParamType NewParamType3(Guid catalog, int typeFlag, string description, Boolean seekFirst);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState InsertParamType(ParamType paramType);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState UpdateParamType(ParamType paramType);

        /// <summary>
        /// Same four trailing delete arguments as every other Delete operation here.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState DeleteParamType(ParamType paramType, DateTime undoPoint, string user, string workstation, int options);
        #endregion

        #region CATALOG_DATAARRAYTYPE
        ///////////////////////////////////////////////////////////////////////////////////////////
        // CATALOG_DATAARRAYTYPE
        ///////////////////////////////////////////////////////////////////////////////////////////

        [OperationContract]
        DataArrayType DATAARRAYTYPES(string criteria, string orderBy, int skip, int take);

        [OperationContract]
        DataArrayType FindDataArrayTypeByPK(Guid pk);

        /// <summary>
        /// Data array types are keyed by a profile Guid plus an int type.
        /// </summary>
        [OperationContract]
        DataArrayType FindDataArrayTypeByProfileAndType(Guid profile, int type);

        [OperationContract]
        DataArrayType NewDataArrayType1(int type, string description);

        [OperationContract]
        DataArrayType NewDataArrayType2(TORLATIX.ValvaRia.Data.EF.DAT _object);

        /// <summary>
        /// Takes the profile Guid, int type, description and seekFirst.
        /// </summary>
        [OperationContract]
        DataArrayType NewDataArrayType3(Guid profile, int type, string description, Boolean seekFirst);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState InsertDataArrayType(DataArrayType dataArrayType);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState UpdateDataArrayType(DataArrayType dataArrayType);

        /// <summary>
        /// Same four trailing delete arguments as every other Delete operation here.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState DeleteDataArrayType(DataArrayType dataArrayType, DateTime undoPoint, string user, string workstation, int options);
        #endregion

        #region CATALOG_COLUMNTYPE
        ///////////////////////////////////////////////////////////////////////////////////////////
        // CATALOG_COLUMNTYPE
        ///////////////////////////////////////////////////////////////////////////////////////////

        [OperationContract]
        ColumnType COLUMNTYPES(string criteria, string orderBy, int skip, int take);

        [OperationContract]
        ColumnType FindColumnTypeByPK(Guid pk);

        [OperationContract]
        ColumnType FindColumnTypeByProfileAndType(Guid catalog, int type);

        [OperationContract]
        ColumnType NewColumnType1(int type, string description);

        [OperationContract]
        ColumnType NewColumnType2(TORLATIX.ValvaRia.Data.EF.COLT _object);

        /// <summary>
        /// Takes a profile Guid, int type, description and seekFirst, the same shape as
        /// NewDataArrayType3.
        /// </summary>
        [OperationContract]
        ColumnType NewColumnType3(Guid profile, int type, string description, Boolean seekFirst);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState InsertColumnType(ColumnType columnType);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState UpdateColumnType(ColumnType columnType);

        /// <summary>
        /// Same four trailing delete arguments as every other Delete operation here.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState DeleteColumnType(ColumnType columnType, DateTime undoPoint, string user, string workstation, int options);
        #endregion

        #region CATALOG_CLX
        ///////////////////////////////////////////////////////////////////////////////////////////
        // CATALOG_CLX
        ///////////////////////////////////////////////////////////////////////////////////////////

        [OperationContract]
        ClX CLXS(string criteria, string orderBy, int skip, int take);

        [OperationContract]
        ClX FindClXByPK(Guid pk);

        /// <summary>
        /// A ClX record is located by the pair of a column Guid and a list Guid.
        /// </summary>
        [OperationContract]
        ClX FindClXByColumnAndList(Guid column, Guid list);

        /// <summary>
        /// Takes both Guids and an include flag; NewClX3 has the same parameters plus seekFirst.
        /// </summary>
        [OperationContract]
        ClX NewClX1(Guid column, Guid list, Boolean include);

        [OperationContract]
        ClX NewClX2(TORLATIX.ValvaRia.Data.EF.CLX _object);

        [OperationContract]
        ClX NewClX3(Guid column, Guid list, Boolean include, Boolean seekFirst);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState InsertClX(ClX clx);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState UpdateClX(ClX clx);

        /// <summary>
        /// Same four trailing delete arguments as every other Delete operation here.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState DeleteClX(ClX clx, DateTime undoPoint, string user, string workstation, int options);
        #endregion

        #region CATALOG_RATOVR
        ///////////////////////////////////////////////////////////////////////////////////////////
        // CATALOG_RATOVR
        ///////////////////////////////////////////////////////////////////////////////////////////

        [OperationContract]
        RatingOverall RATOVRS(string criteria, string orderBy, int skip, int take);

        [OperationContract]
        RatingOverall FindRatingOverallByPK(Guid pk);

        /// <summary>
        /// Rating records are keyed by two strings, a target id and a formula, with no parent Guid,
        /// unlike the catalog entities above.
        /// </summary>
        [OperationContract]
        RatingOverall FindRatingOverallByTargetIDAndFormula(string targetID, string formula);

        /// <summary>
        /// Takes the same two strings as the lookup; NewRatingOverall3 adds seekFirst.
        /// </summary>
        [OperationContract]
        RatingOverall NewRatingOverall1(string targetID, string formula);

        [OperationContract]
        RatingOverall NewRatingOverall2(TORLATIX.ValvaRia.Data.EF.RATOVR _object);

        [OperationContract]
        RatingOverall NewRatingOverall3(string targetID, string formula, Boolean seekFirst);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState InsertRatingOverall(RatingOverall ratingOverall);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState UpdateRatingOverall(RatingOverall ratingOverall);

        /// <summary>
        /// Same four trailing delete arguments as every other Delete operation here.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState DeleteRatingOverall(RatingOverall ratingOverall, DateTime undoPoint, string user, string workstation, int options);
        #endregion

        #region CATALOG_RATOBJ
        ///////////////////////////////////////////////////////////////////////////////////////////
        // CATALOG_RATOBJ
        ///////////////////////////////////////////////////////////////////////////////////////////

        [OperationContract]
        RatingObject RATOBJS(string criteria, string orderBy, int skip, int take);

        [OperationContract]
        RatingObject FindRatingObjectByPK(Guid pk);

        /// <summary>
        /// Same two-string key, target id and formula, as the overall rating lookup.
        /// </summary>
        [OperationContract]
        RatingObject FindRatingObjectByTargetIDAndFormula(string targetID, string formula);

        [OperationContract]
        RatingObject NewRatingObject1(string targetID, string formula);

        [OperationContract]
        RatingObject NewRatingObject2(TORLATIX.ValvaRia.Data.EF.RATOBJ _object);

        [OperationContract]
        RatingObject NewRatingObject3(string targetID, string formula, Boolean seekFirst);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState InsertRatingObject(RatingObject ratingObject);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState UpdateRatingObject(RatingObject ratingObject);

        /// <summary>
        /// Same four trailing delete arguments as every other Delete operation here.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState DeleteRatingObject(RatingObject ratingObject, DateTime undoPoint, string user, string workstation, int options);
        #endregion

        #region CATALOG_RATING
        ///////////////////////////////////////////////////////////////////////////////////////////
        // CATALOG_RATING
        ///////////////////////////////////////////////////////////////////////////////////////////

        [OperationContract]
        Rating RATINGS(string criteria, string orderBy, int skip, int take);

        [OperationContract]
        Rating FindRatingByPK(Guid pk);

        /// <summary>
        /// Keyed by a code class string and a code mask string.
        /// </summary>
        [OperationContract]
        Rating FindRatingByCodeClassAndCodeMask(string codeClass, string codeMask);

        [OperationContract]
        Rating NewRating1(string codeClass, string codeMask);

        [OperationContract]
        Rating NewRating2(TORLATIX.ValvaRia.Data.EF.RATING _object);

        [OperationContract]
        Rating NewRating3(string codeClass, string codeMask, Boolean seekFirst);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState InsertRating(Rating rating);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState UpdateRating(Rating rating);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState DeleteRating(Rating rating, DateTime undoPoint, string user, string workstation, int options);
        #endregion

        #region CATALOG_RATPARAM
        ///////////////////////////////////////////////////////////////////////////////////////////
        // CATALOG_RATPARAM
        ///////////////////////////////////////////////////////////////////////////////////////////

        [OperationContract]
        RatingParam RATPARAMS(string criteria, string orderBy, int skip, int take);

        [OperationContract]
        RatingParam FindRatingParamByPK(Guid pk);

        /// <summary>
        /// Keyed by a key string and a formula string.
        /// </summary>
        [OperationContract]
        RatingParam FindRatingParamByKeyAndOrFormula(string key, string formula);

        [OperationContract]
        RatingParam NewRatingParam1(string key, string formula);

        [OperationContract]
        RatingParam NewRatingParam2(TORLATIX.ValvaRia.Data.EF.RATPARAM _object);

        [OperationContract]
        RatingParam NewRatingParam3(string key, string formula, Boolean seekFirst);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState InsertRatingParam(RatingParam ratingParam);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState UpdateRatingParam(RatingParam ratingParam);

        /// <summary>
        /// Same four trailing delete arguments as every other Delete operation here.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState DeleteRatingParam(RatingParam ratingParam, DateTime undoPoint, string user, string workstation, int options);
        #endregion

        #region CATALOG_CATTRASH
        ///////////////////////////////////////////////////////////////////////////////////////////
        // CATALOG_CATTRASH
        ///////////////////////////////////////////////////////////////////////////////////////////

        [OperationContract]
        CatTrash CATTRASHS(string criteria, string orderBy, int skip, int take);

        /// <summary>
        /// The trash region has no Insert, Update or numbered New1/New3 factory; beyond the paged
        /// query it offers lookups, NewCatalogTrash2, Delete and Undo.
        /// </summary>
        [OperationContract]
        CatTrash FindCatalogTrashByPK(Guid pk);

        /// <summary>
        /// A trash entry is located by two Guids: a table directory entry and a record.
        /// </summary>
        [OperationContract]
        CatTrash FindCatalogTrashByTableDirAndRecord(Guid tableDir, Guid record);

        [OperationContract]
        CatTrash NewCatalogTrash2(TORLATIX.ValvaRia.Data.EF.CATTRASH _object);

        /// <summary>
        /// Deletes a trash entry using the same four trailing arguments as the entity deletes.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState DeleteCatalogTrash(CatTrash catTrash, DateTime undoPoint, string user, string workstation, int options);

        /// <summary>
        /// Undo takes a BaseObjects from the business namespace instead of a CatTrash, together
        /// with the same undo point, user, workstation and options arguments as the deletes.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState UndoCatalogTrash(TORLATIX.ValvaRia.Business.BaseObjects _object, DateTime undoPoint, string user, string workstation, int options);
        #endregion

        #region CATALOG_CATVER
        ///////////////////////////////////////////////////////////////////////////////////////////
        // CATALOG_CATVER
        ///////////////////////////////////////////////////////////////////////////////////////////

        [OperationContract]
        CatVers CATVERS(string criteria, string orderBy, int skip, int take);

        [OperationContract]
        CatVers FindCatVersByPK(Guid pk);

        /// <summary>
        /// Versions are looked up by a version string.
        /// </summary>
        [OperationContract]
        CatVers FindCatVersByVersion(string version);

        /// <summary>
        /// This factory takes the version string and seekFirst; there is no NewCatVers3.
        /// </summary>
        [OperationContract]
        CatVers NewCatVers1(string version, Boolean seekFirst);

        [OperationContract]
        CatVers NewCatVers2(TORLATIX.ValvaRia.Data.EF.CATVER _object);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState InsertCatVers(CatVers catVer);

        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState UpdateCatVers(CatVers catVer);

        /// <summary>
        /// Same four trailing delete arguments as every other Delete operation here.
        /// </summary>
        [OperationContract]
        TORLATIX.ValvaRia.Business.ObjectState DeleteCatVers(CatVers catVer, DateTime undoPoint, string user, string workstation, int options);
        #endregion
    }
    #endregion
}
