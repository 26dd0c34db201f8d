namespace TORLATIX.ValvaRia.DataService
{
  #region Using directives.

  using System.ServiceModel;
  using System.ServiceModel.Web;
  using System;

  using TORLATIX.ValvaRia.Business;

  using EF = TORLATIX.ValvaRia.Data.EF;

  #endregion Using directives.

  #region ISystemService interface.

  [ServiceContract(SessionMode = SessionMode.Required)]
  public interface ISystemService
  {
    #region ISystemService version rest service.

    /// <summary>
    /// WebGet only takes effect on an endpoint that has the web HTTP behavior; over a SOAP endpoint
    /// this is an ordinary request/reply operation. With no UriTemplate set, the GET address is the
    /// operation name. Renaming the method therefore moves the address that callers probe, and any
    /// other path has to be given through UriTemplate. The default response format is XML, so the
    /// string arrives wrapped in a string element rather than as bare text.
    /// </summary>
    [OperationContract]
    /// <summary>
    /// Validate (against http://localhost:2602/SystemService.svc/version) if the service is running ?
    /// </summary>
    /// <returns></returns>
    [WebGet]
    string ServiceVersion();

    #endregion ISystemService version rest service.

    #region Message, Lock, Commit and Rollback.

    /// <summary>
    /// Post message to current service.
    /// </summary>
    /// <param name="message"></param>
    [OperationContract]
    void Message(string message);

    /// <summary>
    /// Get message of current service.
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    string GetMessage();

    /// <summary>
    /// Locking the ValvaRia database.
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    ObjectState Lock(Guid lockGuid);

    /// <summary>
    /// Commit the ValvaRia database.
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    ObjectState Commit(int options, string tracePoint, Guid? lockGuid);

    /// <summary>
    /// Rollback the ValvaRia database.
    /// </summary>
    /// <returns></returns>
    [OperationContract]
    ObjectState Rollback(int options, string tracePoint, Guid? lockGuid);

    #endregion Message, Lock, Commit and Rollback.

    #region Misc operations.

    /// <summary>
    /// typeName and criteria are free text, so a wrong type name or malformed criteria is not
    /// caught at compile time; it can only be detected by the service at run time. The result comes
    /// back as ObjectState, like the write operations, not as a bare number. A count and a later
    /// page fetch are separate calls, so rows another session adds or removes in between make the
    /// two disagree.
    /// </summary>
    [OperationContract]
    ObjectState Count(string typeName, string criteria);

    /// <summary>
    /// Takes the same free-text typeName as Count, so a misspelt name passes the contract
    /// unchecked. Reading the maximum and inserting a record with the next value are two separate
    /// calls. Another session can insert in between, and both records can end up with the same
    /// value unless the callers serialise these steps themselves.
    /// </summary>
    [OperationContract]
    ObjectState MaxSortOrder(string typeName);

    #endregion Misc operations.

    #region Mandator operations.

    /// <summary>
    /// Iterates all "Mandator" data items.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags ARE possible! [1st level]</hint>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    Mandator MANDATORS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// Iterates all "Mandators" with extra "???" entry data items.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags ARE possible! [1st level]</hint>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    Mandator MANDATORSSpecial(string criteria, string orderBy, int skip, int take, bool emptyItem);

    /// <summary>
    /// SELECT_PK """Mandator""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    Mandator FindMandatorByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """Mandator""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    Mandator FindMandatorByKey(string name);

    /// <summary>
    /// NEW """Mandator""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    Mandator NewMandator1(string name, bool seekFirst);

    /// <summary>
    /// NEW """Mandator""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    Mandator NewMandator2(EF.MANDATOR _object);

    /// <summary>
    /// INSERT """Mandator"""
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ObjectState InsertMandator(Mandator mandator);

    /// <summary>
    /// UPDATE """Mandator"""
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ObjectState UpdateMandator(Mandator mandator);

    /// <summary>
    /// DELETE """Mandator"""
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ObjectState DeleteMandator(Mandator mandator, DateTime undoPoint, string user, string workstation, int options);

    #endregion Mandator operations.

    #region ProjectDir operations.

    /// <summary>
    /// Iterates all "ProjectDir" data items.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags ARE possible! [1st level]</hint>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    ProjectDir PROJDIRS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// Iterates all "ProjectDir" data items by a given UserName.
    /// </summary>
    /// <with references></with>
    /// <hint>Container bags ARE possible! [1st level]</hint>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    ProjectDir PROJDIRSByUser(User user);

    /// <summary>
    /// SELECT_PK """ProjectDir""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ProjectDir FindProjectDirByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """ProjectDir""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ProjectDir FindProjectDirByKey(string key);

    /// <summary>
    /// SELECT_UC """ProjectDir""" WHERE={0}
    /// </summary>
    /// <with references>"""User""","""ProjectUX"""</with>
    [OperationContract]
    ProjectDir FindProjectDirByServerAndServiceAndDatabase(string serverOrPath, string service, string database);

    /// <summary>
    /// NEW """ProjectDir""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ProjectDir NewProjectDir1(string key, string type, bool seekFirst);

    /// <summary>
    /// NEW """ProjectDir""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ProjectDir NewProjectDir2(EF.PROJDIR _object);

    /// <summary>
    /// INSERT """ProjectDir"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertProjectDir(ProjectDir projectDir);

    /// <summary>
    /// UPDATE """ProjectDir"""
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ObjectState UpdateProjectDir(ProjectDir projectDir);

    /// <summary>
    /// DELETE """ProjectDir"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteProjectDir(ProjectDir projectDir, DateTime undoPoint, string user, string workstation, int options);

    #endregion ProjectDir operations.

    #region ProjectUX operations.

    /// <summary>
    /// Iterates all "ProjectUX" data items.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags ARE possible! [1st level]</hint>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    ProjectUX PROJUXS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """ProjectUX""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ProjectUX FindProjectUXByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """ProjectUX""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ProjectUX FindProjectUXByProjectDirAndUser(Guid projectDir, Guid user);

    /// <summary>
    /// NEW """ProjectUX""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ProjectUX NewProjectUX1(Guid projectDir, Guid user, bool seekFirst);

    /// <summary>
    /// NEW """ProjectUX""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ProjectUX NewProjectUX2(EF.PROJUX _object);

    /// <summary>
    /// INSERT """ProjectUX"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertProjectUX(ProjectUX projectUX);

    /// <summary>
    /// UPDATE """ProjectUX"""
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ObjectState UpdateProjectUX(ProjectUX projectUX);

    /// <summary>
    /// DELETE """ProjectUX"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteProjectUX(ProjectUX projectUX, DateTime undoPoint, string user, string workstation, int options);

    #endregion ProjectUX operations.

    #region HostDir operations.

    /// <summary>
    /// Iterates all "HostDir" data items.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags ARE possible! [1st level]</hint>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    HostDir HOSTDIRS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// Iterates all "HostDir"s with extra "???" entry data items.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags ARE possible! [1st level]</hint>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    HostDir HOSTDIRSSpecial(string criteria, string orderBy, int skip, int take, bool emptyItem);

    /// <summary>
    /// SELECT_PK """HostDir""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    HostDir FindHostDirByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """HostDir""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    HostDir FindHostDirByKey(string key);

    /// <summary>
    /// SELECT_UC """HostDir""" WHERE={0}
    /// </summary>
    /// <with references>"""User""","""HostUX"""</with>
    [OperationContract]
    HostDir FindHostDirByServerAndServiceAndProcess(string serverOrPath, string service, string process);

    /// <summary>
    /// NEW """HostDir""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    HostDir NewHostDir1(string key, string type, bool seekFirst);

    /// <summary>
    /// NEW """HostDir""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    HostDir NewHostDir2(EF.HOSTDIR _object);

    /// <summary>
    /// INSERT """HostDir"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertHostDir(HostDir hostDir);

    /// <summary>
    /// UPDATE """HostDir"""
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ObjectState UpdateHostDir(HostDir hostDir);

    /// <summary>
    /// DELETE """HostDir"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteHostDir(HostDir hostDir, DateTime undoPoint, string user, string workstation, int options);

    #endregion HostDir operations.

    #region HostUX operations.

    /// <summary>
    /// Iterates all "HostUX" data items.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags ARE possible! [1st level]</hint>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    HostUX HOSTUXS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """HostUX""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    HostUX FindHostUXByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """HostUX""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    HostUX FindHostUXByHostDirAndUser(Guid hostDir, Guid user);

    /// <summary>
    /// NEW """HostUX""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    HostUX NewHostUX1(Guid hostDir, Guid user, bool seekFirst);

    /// <summary>
    /// NEW """HostUX""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    HostUX NewHostUX2(EF.HOSTUX _object);

    /// <summary>
    /// INSERT """HostUX"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertHostUX(HostUX hostUX);

    /// <summary>
    /// UPDATE """HostUX"""
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ObjectState UpdateHostUX(HostUX hostUX);

    /// <summary>
    /// DELETE """HostUX"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteHostUX(HostUX hostUX, DateTime undoPoint, string user, string workstation, int options);

    #endregion HostUX operations.

    #region MetaDir operations.

    /// <summary>
    /// Iterates all "MetaDir" data items.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags ARE possible! [1st level]</hint>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    MetaDir METADIRS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// Iterates all "MetaDir"s with extra "???" entry data items.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags ARE possible! [1st level]</hint>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    MetaDir METADIRSSpecial(string criteria, string orderBy, int skip, int take, bool emptyItem);

    /// <summary>
    /// SELECT_PK """MetaDir""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    MetaDir FindMetaDirByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """MetaDir""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    MetaDir FindMetaDirByKey(string key);

    /// <summary>
    /// SELECT_UC """MetaDir""" WHERE={0}
    /// </summary>
    /// <hint>Container bags are NOT allowed!</hint>
    [OperationContract]
    MetaDir FindMetaDirByServerAndServiceAndDatabase(string serverOrPath, string service, string database);

    /// <summary>
    /// NEW """MetaDir""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    MetaDir NewMetaDir1(string key, string type, bool seekFirst);

    /// <summary>
    /// NEW """MetaDir""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    MetaDir NewMetaDir2(EF.METADIR _object);

    /// <summary>
    /// INSERT """MetaDir"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertMetaDir(MetaDir metaDir);

    /// <summary>
    /// UPDATE """MetaDir"""
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ObjectState UpdateMetaDir(MetaDir metaDir);

    /// <summary>
    /// DELETE """MetaDir"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteMetaDir(MetaDir metaDir, DateTime undoPoint, string user, string workstation, int options);

    #endregion MetaDir operations.

    #region MetaUX operations.

    /// <summary>
    /// Iterates all "MetaUX" data items.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags ARE possible! [1st level]</hint>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    MetaUX METAUXS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """MetaUX""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    MetaUX FindMetaUXByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """MetaUX""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    MetaUX FindMetaUXByMetaDirAndUser(Guid metaDir, Guid user);

    /// <summary>
    /// NEW """MetaUX""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    MetaUX NewMetaUX1(Guid metaDir, Guid user, bool seekFirst);

    /// <summary>
    /// NEW """MetaUX""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    MetaUX NewMetaUX2(EF.METAUX _object);

    /// <summary>
    /// INSERT """MetaUX"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertMetaUX(MetaUX metaUX);

    /// <summary>
    /// UPDATE """MetaUX"""
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ObjectState UpdateMetaUX(MetaUX metaUX);

    /// <summary>
    /// DELETE """MetaUX"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteMetaUX(MetaUX metaUX, DateTime undoPoint, string user, string workstation, int options);

    #endregion MetaUX operations.

    #region CatalogDir operations.

    /// <summary>
    /// Iterates all "CatalogDir" data items.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags ARE possible! [1st level]</hint>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    CatalogDir CATDIRS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// Iterates all "CatalogDir"s by base types with extra "???" entry data items.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags ARE possible! [1st level]</hint>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    CatalogDir CatalogBaseTypes(string criteria, string orderBy, int skip, int take, bool emptyItem);

    /// <summary>
    /// SELECT_PK """CatalogDir""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    CatalogDir FindCatalogDirByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """CatalogDir""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    CatalogDir FindCatalogDirByKey(string key);

    /// <summary>
    /// SELECT_UC """CatalogDir""" WHERE={0}
    /// </summary>
    /// <with references>"""Key""","""BaseType""","""CustType""","""Country""","""Language""","""Type""","""Version"""</with>
    [OperationContract]
    CatalogDir FindCatalogDirByKeyAndOrTypeAndOrVersion(string key, string type, string version);

    /// <summary>
    /// SELECT_UC """CatalogDir""" WHERE={0}
    /// </summary>
    /// <with references>"""Key""","""BaseType""","""CustType""","""Country""","""Language""","""Type""","""Version"""</with>
    [OperationContract]
    CatalogDir FindCatalogDirByCatalog(string baseType, string custType, string country, string language, string objType);

    /// <summary>
    /// NEW """CatalogDir""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    CatalogDir NewCatalogDir1(string baseType, string custType, string country, string language, string objType, string key, bool seekFirst);

    /// <summary>
    /// NEW """CatalogDir""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    CatalogDir NewCatalogDir2(EF.CATDIR _object);

    /// <summary>
    /// INSERT """CatalogDir"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertCatalogDir(CatalogDir catalogDir);

    /// <summary>
    /// UPDATE """CatalogDir"""
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ObjectState UpdateCatalogDir(CatalogDir catalogDir);

    /// <summary>
    /// DELETE """CatalogDir"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteCatalogDir(CatalogDir catalogDir, DateTime undoPoint, string user, string workstation, int options);

    #endregion CatalogDir operations.

    #region CatalogUX operations.

    /// <summary>
    /// Iterates all "CatalogUX" data items.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags ARE possible! [1st level]</hint>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    CatalogUX CATUXS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """CatalogUX""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    CatalogUX FindCatalogUXByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """CatalogUX""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    CatalogUX FindCatalogUXByCatalogDirAndUser(Guid catalogDir, Guid user);

    /// <summary>
    /// NEW """CatalogUX""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    CatalogUX NewCatalogUX1(Guid catalogDir, Guid user, bool seekFirst);

    /// <summary>
    /// NEW """CatalogUX""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    CatalogUX NewCatalogUX2(EF.CATUX _object);

    /// <summary>
    /// INSERT """CatalogUX"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertCatalogUX(CatalogUX catalogUX);

    /// <summary>
    /// UPDATE """CatalogUX"""
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ObjectState UpdateCatalogUX(CatalogUX catalogUX);

    /// <summary>
    /// DELETE """CatalogUX"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteCatalogUX(CatalogUX catalogUX, DateTime undoPoint, string user, string workstation, int options);

    #endregion CatalogUX operations.

    #region TableDir operations.

    /// <summary>
    /// Iterates all "TableDir" data items.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags ARE possible! [1st level]</hint>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    TableDir TABLEDIRS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// Iterates all "TableDir" items by schema name.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    TableDir TABLEDIRSBySchema(string schemaName, bool emptyItem);

    /// <summary>
    /// SELECT_PK """TableDir""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    TableDir FindTableDirByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """TableDir""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    TableDir FindTableDirByKey(string key);

    /// <summary>
    /// SELECT_UK """TableDir""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    TableDir FindTableDirByOrdinal(int ordinal);

    /// <summary>
    /// NEW """TableDir""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    TableDir NewTableDir1(string key, int ordinal, string schema, int creationOrder, bool seekFirst);

    /// <summary>
    /// NEW """TableDir""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    TableDir NewTableDir2(EF.TABLEDIR _object);

    /// <summary>
    /// INSERT """TableDir"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertTableDir(TableDir tableDir);

    /// <summary>
    /// UPDATE """TableDir"""
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ObjectState UpdateTableDir(TableDir tableDir);

    /// <summary>
    /// DELETE """TableDir"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteTableDir(TableDir tableDir, DateTime undoPoint, string user, string workstation, int options);

    #endregion TableDir operations.

    #region UserGroup operations.

    /// <summary>
    /// Iterates all "UserGroup" data items.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags ARE possible! [1st level]</hint>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    UserGroup UGROUPS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """UserGroup""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    UserGroup FindUserGroupByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """UserGroup""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    UserGroup FindUserGroupByKey(string key);

    /// <summary>
    /// NEW """UserGroup""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    UserGroup NewUserGroup1(string key, int level, string description, bool seekFirst);

    /// <summary>
    /// NEW """UserGroup""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    UserGroup NewUserGroup2(EF.UGROUP _object);

    /// <summary>
    /// INSERT """UserGroup"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertUserGroup(UserGroup userGroup);

    /// <summary>
    /// UPDATE """UserGroup"""
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ObjectState UpdateUserGroup(UserGroup userGroup);

    /// <summary>
    /// DELETE """UserGroup"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteUserGroup(UserGroup userGroup, DateTime undoPoint, string user, string workstation, int options);

    #endregion UserGroup operations.

    #region User operations.

    /// <summary>
    /// Iterates all "User" items.
    /// </summary>
    /// <with references>"""UserGroup""","""Language""","""DefaultTemplate"""</with>
    /// <hint>Container bags ARE possible! [1st level]</hint>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    User USERS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// Iterates all "User" items with a equal or less than the given user group level.
    /// </summary>
    /// <with references>"""UserGroup""","""Language""","""DefaultTemplate"""</with>
    /// <hint>Container bags ARE possible! [1st level]</hint>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    User USERSToLevel(int level, bool emptyItem);

    /// <summary>
    /// Iterates all "User" items without administrators.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags ARE possible! [1st level]</hint>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    User USERSNoAdmins(bool emptyItem);

    /// <summary>
    /// SELECT_PK """User""" WHERE={0}
    /// </summary>
    /// <with references>"""UserGroup""","""Language""","""DefaultTemplate"""</with>
    [OperationContract]
    User FindUserByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """User""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    User FindUserByKey(string key);

    /// <summary>
    /// SELECT_UK """User""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    User FindUserByUserGroupAndKey(Guid userGroup, string key);

    /// <summary>
    /// NEW """User""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    User NewUser1(string key, string password, string description);

    /// <summary>
    /// NEW """User""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    User NewUser2(EF.USER _object);

    /// <summary>
    /// NEW """User""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    User NewUser3(Guid userGroup, string key, string password, string description, bool seekFirst);

    /// <summary>
    /// INSERT """User"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertUser(User user);

    /// <summary>
    /// UPDATE """User"""
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ObjectState UpdateUser(User user);

    /// <summary>
    /// DELETE """User"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteUser(User user, DateTime undoPoint, string _user, string workstation, int options);

    #endregion User operations.

    #region UGRights operations.

    /// <summary>
    /// Iterates all "UGRights" data items.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags ARE possible! [1st level]</hint>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    UGRights UGRIGHTSS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """UGRights""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    UGRights FindUGRightsByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """UGRights""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    UGRights FindUGRightsByKey(string key);

    /// <summary>
    /// SELECT_UK """UGRights""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    UGRights FindUGRightsByUserGroupAndKey(Guid userGroup, string key);

    /// <summary>
    /// NEW """UGRights""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    UGRights NewUGRights1(string key, string description);

    /// <summary>
    /// NEW """UGRights""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    UGRights NewUGRights2(EF.UGRIGHTS _object);

    /// <summary>
    /// NEW """UGRights""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    UGRights NewUGRights3(Guid userGroup, string key, string description, bool seekFirst);

    /// <summary>
    /// INSERT """UGRights"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertUGRights(UGRights uGRights);

    /// <summary>
    /// UPDATE """UGRights"""
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ObjectState UpdateUGRights(UGRights uGRights);

    /// <summary>
    /// DELETE """UGRights"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteUGRights(UGRights uGRights, DateTime undoPoint, string user, string workstation, int options);

    #endregion UGRights operations.

    #region Program operations.

    /// <summary>
    /// Iterates all "Program" data items.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags are NOT allowed!</hint>
    [OperationContract]
    _Program PROGRAMS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """Program""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    _Program FindProgramByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """Program""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    _Program FindProgramByKey(string key);

    /// <summary>
    /// SELECT_ON """Program""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    _Program FindProgramByOrdinal(int ordinal);

    /// <summary>
    /// NEW """Program""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    _Program NewProgram1(string key, bool seekFirst);

    /// <summary>
    /// NEW """Program""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    _Program NewProgram2(EF.PROGRAM _object);

    /// <summary>
    /// INSERT """Program"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertProgram(_Program _program);

    /// <summary>
    /// UPDATE """Program"""
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ObjectState UpdateProgram(_Program _program);

    /// <summary>
    /// DELETE """Program"""
    /// </summary>
    [OperationContract]
    ObjectState DeleteProgram(_Program _program, DateTime undoPoint, string user, string workstation, int options);

    #endregion Program operations.

    #region ProgView operations.

    /// <summary>
    /// Iterates all "ProgView" data items.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags are NOT allowed!</hint>
    [OperationContract]
    ProgView PROGVIEWS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """ProgView""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ProgView FindProgViewByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """ProgView""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ProgView FindProgViewByKey(string key);

    /// <summary>
    /// SELECT_UK """ProgView""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ProgView FindProgViewByProgramAndKey(Guid _program, string key);

    /// <summary>
    /// NEW """ProgView""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ProgView NewProgView1(string key, string type);

    /// <summary>
    /// NEW """ProgView""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ProgView NewProgView2(EF.PROGVIEW _object);

    /// <summary>
    /// NEW """ProgView""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ProgView NewProgView3(Guid _program, string key, string type, bool seekFirst);

    /// <summary>
    /// INSERT """ProgView"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertProgView(ProgView ProgView);

    /// <summary>
    /// UPDATE """ProgView"""
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ObjectState UpdateProgView(ProgView ProgView);

    /// <summary>
    /// DELETE """ProgView"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteProgView(ProgView ProgView, DateTime undoPoint, string user, string workstation, int options);

    #endregion ProgView operations.

    #region Type operations.

    /// <summary>
    /// Iterates all "?Type" items.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags ARE possible! [1st level]</hint>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    _Type TYPES(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// Iterates all "?Type" items by name.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    _Type TYPESByName(string typeName, string orderBy, bool emptyItem);

    /// <summary>
    /// Iterates available type names.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags are NOT allowed!</hint>
    [OperationContract]
    _Type TYPENames(bool emptyItem);

    /// <summary>
    /// SELECT_PK """?Type""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    _Type FindTypeByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """?Type""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    _Type FindTypeByNameAndCode(string name, string code);

    /// <summary>
    /// NEW """?Type""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    _Type NewType1(string name, string type, bool seekFirst);

    /// <summary>
    /// NEW """?Type""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    _Type NewType2(EF.TYPE _object);

    /// <summary>
    /// INSERT """?Type"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertType(_Type _type);

    /// <summary>
    /// UPDATE """?Type"""
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ObjectState UpdateType(_Type _type);

    /// <summary>
    /// DELETE """?Type"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteType(_Type _type, DateTime undoPoint, string user, string workstation, int options);

    #endregion Type operations.

    #region CryptoRule operations.

    /// <summary>
    /// Iterates all cryptographic rule items.
    /// </summary>
    /// <with references>++ALL!</with>
    [OperationContract]
    CryptoRule CRS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """CryptoRule""" WHERE={0}
    /// </summary>
    /// <with references>NONE!</with>
    [OperationContract]
    CryptoRule FindCryptoRuleByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """CryptoRule""" WHERE={0}
    /// </summary>
    /// <with references>NONE!</with>
    [OperationContract]
    CryptoRule FindCryptoRuleByColumnName(string column);

    /// <summary>
    /// SELECT_UK """CryptoRule""" WHERE={0}
    /// </summary>
    /// <with references>NONE!</with>
    [OperationContract]
    CryptoRule FindCryptoRuleByTableDirAndColumnName(Guid tableDir, string column);

    /// <summary>
    /// NEW """CryptoRule""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    CryptoRule NewCryptoRule1(string column, string levelMask);

    /// <summary>
    /// NEW """CryptoRule""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    CryptoRule NewCryptoRule2(EF.CR _object);

    /// <summary>
    /// NEW """CryptoRule""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    CryptoRule NewCryptoRule3(Guid tableDir, string column, string levelMask, bool seekFirst);

    /// <summary>
    /// INSERT """CryptoRule"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertCryptoRule(CryptoRule cryptoRule);

    /// <summary>
    /// UPDATE """CryptoRule"""
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ObjectState UpdateCryptoRule(CryptoRule cryptoRule);

    /// <summary>
    /// DELETE """CryptoRule"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteCryptoRule(CryptoRule cryptoRule, DateTime undoPoint, string user, string workstation, int options);

    #endregion CryptoRule operations.

    #region Initialize operations.

    /// <summary>
    /// Iterates all "Initialize" data items.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags ARE possible! [1st level]</hint>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    Initialize INIS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """Initialize""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    Initialize FindInitializeByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """Initialize""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    Initialize FindInitializeBySectionAndKey(string section, string key);

    /// <summary>
    /// SELECT_UK """Initialize""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    Initialize FindInitializeByInitialize(string section, string key, Guid? program, Guid? user);

    /// <summary>
    /// NEW """Initialize""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    Initialize NewInitialize1(string section, string key, bool seekFirst);

    /// <summary>
    /// NEW """Initialize""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    Initialize NewInitialize2(EF.INI _object);

    /// <summary>
    /// NEW """Initialize""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    Initialize NewInitialize3(string section, string key, Guid? program, Guid? user, bool seekFirst);

    /// <summary>
    /// INSERT """Initialize"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertInitialize(Initialize initialize);

    /// <summary>
    /// UPDATE """Initialize"""
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ObjectState UpdateInitialize(Initialize initialize);

    /// <summary>
    /// DELETE """Initialize"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteInitialize(Initialize initialize, DateTime undoPoint, string user, string workstation, int options);

    #endregion Initialize operations.

    #region Language operations.

    /// <summary>
    /// Iterates all "Language" data items.
    /// </summary>
    /// <with references>None!</with>
    /// <hint>Container bags ARE possible! [1st level]</hint>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    Language LANGS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """Language""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    Language FindLanguageByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """Language""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    Language FindLanguageByLangAndSectionAndKey(string language, string section, string key);

    /// <summary>
    /// SELECT_UK """Language""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    Language FindLanguageByLanguage(string language, string section, string key, Guid? program, Guid? user);

    /// <summary>
    /// NEW """Language""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    Language NewLanguage1(string language, string section, string key, bool seekFirst);

    /// <summary>
    /// NEW """Language""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    Language NewLanguage2(EF.LANG _object);

    /// <summary>
    /// NEW """Language""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    Language NewLanguage3(string language, string section, string key, Guid? program, Guid? user, bool seekFirst);

    /// <summary>
    /// INSERT """Language"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertLanguage(Language language);

    /// <summary>
    /// UPDATE """Language"""
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    ObjectState UpdateLanguage(Language language);

    /// <summary>
    /// DELETE """Language"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteLanguage(Language language, DateTime undoPoint, string user, string workstation, int options);

    #endregion Language operations.

    #region SysDAT operations.

    /// <summary>
    /// Iterates all "SysDAT" data items.
    /// </summary>
    /// <hint>Container bags ARE possible! [1st level]</hint>
    /// <hint>Container bags are NOT connected [2nd level]</hint>
    [OperationContract]
    SysDAT SYSDATS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """SysDAT""" WHERE={0}
    /// </summary>
    [OperationContract]
    SysDAT FindSysDATByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """SysDAT""" WHERE={0}
    /// </summary>
    [OperationContract]
    SysDAT FindSysDATByType(int type);

    /// <summary>
    /// NEW """SysDAT""" WHERE=[]
    /// </summary>
    [OperationContract]
    SysDAT NewSysDAT1(int type, string description, bool seekFirst);

    /// <summary>
    /// NEW """SysDAT""" WHERE=[]
    /// </summary>
    [OperationContract]
    SysDAT NewSysDAT2(EF.SYSDAT _object);

    /// <summary>
    /// INSERT """SysDAT"""
    /// </summary>
    [OperationContract]
    ObjectState InsertSysDAT(SysDAT sysDAT);

    /// <summary>
    /// UPDATE """SysDAT"""
    /// </summary>
    [OperationContract]
    ObjectState UpdateSysDAT(SysDAT sysDAT);

    /// <summary>
    /// DELETE """SysDAT"""
    /// </summary>
    [OperationContract]
    ObjectState DeleteSysDAT(SysDAT sysDAT, DateTime undoPoint, string user, string workstation, int options);

    #endregion SysDAT operations.

    #region SysTemplate operations.

    /// <summary>
    /// Iterates all "SysTemplate" data items.
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysTemplate SYSTPLS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// Unlike the other listings, which return a single object of the item type, this returns a
    /// plain array, and the whole array travels in one reply message. A large take can push that
    /// message past the binding's maxReceivedMessageSize, which is 65536 bytes by default. That
    /// fails the call on the client and, on this sessionful contract, faults the channel. A null
    /// array and a zero-length array serialize differently, so callers should handle both for an
    /// empty result. skip and take are plain ints with no range on the contract, so zero or
    /// negative values reach the service unchanged.
    /// </summary>
    [OperationContract]
    NavigatorObjects[] SYSTPLSNavigatorShortList(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_UC """SysTemplate""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysTemplate DefaultTemplate(string country, string language);

    /// <summary>
    /// SELECT_PK """SysTemplate""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysTemplate FindSysTemplateByPK(Guid pk);

    /// <summary>
    /// SELECT_UC """SysTemplate""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysTemplate FindSysTemplateByKeyAndOrTypeAndOrVersion(string key, string type, string version);

    /// <summary>
    /// SELECT_UC """SysTemplate""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysTemplate FindSysTemplateByCatalogAndKeyAndOrTypeAndOrVersion(Guid catalog, string key, string type, string version);

    /// <summary>
    /// NEW """SysTemplate""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysTemplate NewSysTemplate1(string key, string type, string version, bool seekFirst);

    /// <summary>
    /// NEW """SysTemplate""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysTemplate NewSysTemplate2(EF.SYSTPL _object);

    /// <summary>
    /// NEW """SysTemplate""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysTemplate NewSysTemplate3(Guid catalog, string key, string type, string version, bool seekFirst);

    /// <summary>
    /// INSERT """SysTemplate"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertSysTemplate(SysTemplate sysTemplate);

    /// <summary>
    /// UPDATE """SysTemplate"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState UpdateSysTemplate(SysTemplate sysTemplate);

    /// <summary>
    /// DELETE """SysTemplate"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteSysTemplate(SysTemplate sysTemplate, DateTime undoPoint, string user, string workstation, int options);

    #endregion SysTemplate operations.

    #region SysVariant operations.

    /// <summary>
    /// Iterates all "SysVariant" data items.
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysVariant SYSVARS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """SysVariant""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysVariant FindSysVariantByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """SysVariant""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysVariant FindSysVariantByDescriptionAndOrKey(string description, string key);

    /// <summary>
    /// SELECT_UK """SysVariant""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysVariant FindSysVariantByTemplateAndDescriptionAndOrKey(Guid template, string description, string key);

    /// <summary>
    /// NEW """SysVariant""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysVariant NewSysVariant1(string description, string key, bool seekFirst);

    /// <summary>
    /// NEW """SysVariant""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysVariant NewSysVariant2(EF.SYSVAR _object);

    /// <summary>
    /// NEW """SysVariant""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysVariant NewSysVariant3(Guid template, string description, string key, bool seekFirst);

    /// <summary>
    /// INSERT """SysVariant"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertSysVariant(SysVariant sysVariant);

    /// <summary>
    /// UPDATE """SysVariant"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState UpdateSysVariant(SysVariant sysVariant);

    /// <summary>
    /// DELETE """SysVariant"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteSysVariant(SysVariant sysVariant, DateTime undoPoint, string user, string workstation, int options);

    #endregion SysVariant operations.

    #region SysCTX operations.

    /// <summary>
    /// Iterates all "SysCTX" data items.
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysCTX SYSCTXS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """SysCTX""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysCTX FindSysCTXByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """SysCTX""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysCTX FindSysCTXByCatalogDirAndTemplate(Guid catalogDir, Guid template);

    /// <summary>
    /// NEW """SysCTX""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysCTX NewSysCTX1(Guid catalogDir, Guid template, bool seekFirst);

    /// <summary>
    /// NEW """SysCTX""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysCTX NewSysCTX2(EF.SYSCTX _object);

    /// <summary>
    /// INSERT """SysCTX"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertSysCTX(SysCTX sysCTX);

    /// <summary>
    /// UPDATE """SysCTX"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState UpdateSysCTX(SysCTX sysCTX);

    /// <summary>
    /// DELETE """SysCTX"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteSysCTX(SysCTX sysCTX, DateTime undoPoint, string user, string workstation, int options);

    #endregion SysCTX operations.

    #region SysClass operations.

    /// <summary>
    /// Iterates all "SysClass" data items.
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysClass SYSCLASSS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """SysClass""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysClass FindSysClassByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """SysClass""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysClass FindSysClassByKeyAndOrTypeAndOrNumber(string key, string type, decimal? number);

    /// <summary>
    /// SELECT_UK """SysClass""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysClass FindSysClassByTemplateAndKeyAndOrTypeAndOrNumber(Guid template, string key, string type, decimal? number);

    /// <summary>
    /// NEW """SysClass""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysClass NewSysClass1(string key, string type, decimal number);

    /// <summary>
    /// NEW """SysClass""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysClass NewSysClass2(EF.SYSCLASS _object);

    /// <summary>
    /// NEW """SysClass""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysClass NewSysClass3(Guid template, string key, string type, decimal number, bool seekFirst);

    /// <summary>
    /// INSERT """SysClass"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertSysClass(SysClass sysClass);

    /// <summary>
    /// UPDATE """SysClass"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState UpdateSysClass(SysClass sysClass);

    /// <summary>
    /// DELETE """SysClass"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteSysClass(SysClass sysClass, DateTime undoPoint, string user, string workstation, int options);

    #endregion SysClass operations.

    #region SysSymbol operations.

    /// <summary>
    /// Iterates all "SysSymbol" data items.
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysSymbol SYSSYMBOLS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """SysSymbol""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysSymbol FindSysSymbolByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """SysSymbol""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysSymbol FindSysSymbolByIconIDAndOrType(string iconID, string type);

    /// <summary>
    /// SELECT_UK """SysSymbol""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysSymbol FindSysSymbolByTemplateAndIconIDAndOrType(Guid template, string iconID, string type);

    /// <summary>
    /// NEW """SysSymbol""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysSymbol NewSysSymbol1(string iconID, string type, string key);

    /// <summary>
    /// NEW """SysSymbol""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysSymbol NewSysSymbol2(EF.SYSSYMBOL _object);

    /// <summary>
    /// NEW """SysSymbol""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysSymbol NewSysSymbol3(Guid template, string iconID, string type, string key, bool seekFirst);

    /// <summary>
    /// INSERT """SysSymbol"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertSysSymbol(SysSymbol sysSymbol);

    /// <summary>
    /// UPDATE """SysSymbol"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState UpdateSysSymbol(SysSymbol sysSymbol);

    /// <summary>
    /// DELETE """SysSymbol"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteSysSymbol(SysSymbol sysSymbol, DateTime undoPoint, string user, string workstation, int options);

    #endregion SysSymbol operations.

    #region SysColumn operations.

    /// <summary>
    /// Iterates all "SysCol" data items.
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysColumn SYSCOLS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """SysCol""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysColumn FindSysColumnByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """SysCol""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysColumn FindSysColumnByBinding(Guid? boundTableDir, string boundColumn);

    /// <summary>
    /// SELECT_UK """SysCol""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysColumn FindSysColumnByTemplateAndProgViewAndBinding(Guid template, Guid programView, Guid? boundTableDir, string boundColumn);

    /// <summary>
    /// NEW """SysCol""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysColumn NewSysColumn1(Guid? boundTableDir, string boundColumn, string caption);

    /// <summary>
    /// NEW """SysCol""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysColumn NewSysColumn2(EF.SYSCOL _object);

    /// <summary>
    /// NEW """SysCol""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysColumn NewSysColumn3(Guid template, Guid programView, Guid? boundTableDir, string boundColumn, string caption, bool seekFirst);

    /// <summary>
    /// INSERT """SysCol"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertSysColumn(SysColumn sysColumn);

    /// <summary>
    /// UPDATE """SysCol"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState UpdateSysColumn(SysColumn sysColumn);

    /// <summary>
    /// DELETE """SysCol"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteSysColumn(SysColumn sysColumn, DateTime undoPoint, string user, string workstation, int options);

    #endregion SysColumn operations.

    #region SysListItem operations.

    /// <summary>
    /// Iterates all "SysList" data items.
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysListItem SYSLISTS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// Has the same paging parameters as SYSLISTS plus emptyItem, which the other listings that
    /// take it describe as adding an extra placeholder entry. A caller that counts rows or computes
    /// the next skip from the returned items should allow for that entry when emptyItem is true.
    /// Parameters bind by name, so a client built without emptyItem leaves it false.
    /// </summary>
    [OperationContract]
    SysListItem SysListTypes(string criteria, string orderBy, int skip, int take, bool emptyItem);

    /// <summary>
    /// SELECT_PK """SysList""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysListItem FindSysListItemByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """SysList""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysListItem FindSysListItemByNameAndVariantAndItemAndOrCaption(string listName, Guid? variant, string item, string caption);

    /// <summary>
    /// NEW """SysList""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysListItem NewSysListItem1(string listName, Guid? variant, string item, string caption, bool seekFirst);

    /// <summary>
    /// NEW """SysList""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysListItem NewSysListItem2(EF.SYSLIST _object);

    /// <summary>
    /// INSERT """SysList"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertSysListItem(SysListItem sysListItem);

    /// <summary>
    /// UPDATE """SysList"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState UpdateSysListItem(SysListItem sysListItem);

    /// <summary>
    /// DELETE """SysList"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteSysListItem(SysListItem sysListItem, DateTime undoPoint, string user, string workstation, int options);

    #endregion SysListItem operations.

    #region WebToken operations.

    /// <summary>
    /// Iterates all "WebToken" data items.
    /// </summary>
    /// <with references></with>
    [OperationContract]
    WebToken WEBTOKENS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """WebToken""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    WebToken FindWebTokenByPK(Guid pk);

    /// <summary>
    /// SELECT_UC """WebToken""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    WebToken FindWebTokenByUserAndLastAccess(Guid user, DateTime? lastAccess);

    /// <summary>
    /// NEW """WebToken""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    WebToken NewWebToken1(Guid user, DateTime? lastAccess, bool seekFirst);

    /// <summary>
    /// NEW """WebToken""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    WebToken NewWebToken2(EF.WEBTOKEN _object);

    /// <summary>
    /// INSERT """WebToken"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertWebToken(WebToken webToken);

    /// <summary>
    /// UPDATE """WebToken"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState UpdateWebToken(WebToken webToken);

    /// <summary>
    /// DELETE """WebToken"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteWebToken(WebToken webToken, DateTime undoPoint, string user, string workstation, int options);

    #endregion WebToken operations.

    #region WebSession operations.

    /// <summary>
    /// Iterates all "WebSpool" data items.
    /// </summary>
    /// <with references></with>
    [OperationContract]
    WebSpool WEBSPOOLS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """WebSpool""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    WebSpool FindWebSpoolByPK(Guid pk);

    /// <summary>
    /// SELECT_UC """WebSpool""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    WebSpool FindWebSpoolBySessionIDAndOrUserID(Guid sessionID, string userID);

    /// <summary>
    /// NEW """WebSpool""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    WebSpool NewWebSpool1(Guid sessionID, string userID, bool seekFirst);

    /// <summary>
    /// NEW """WebSpool""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    WebSpool NewWebSpool2(EF.WEBSPOOL _object);

    /// <summary>
    /// INSERT """WebSpool"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertWebSpool(WebSpool webSpool);

    /// <summary>
    /// UPDATE """WebSpool"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState UpdateWebSpool(WebSpool webSpool);

    /// <summary>
    /// DELETE """WebSpool"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteWebSpool(WebSpool webSpool, DateTime undoPoint, string user, string workstation, int options);

    #endregion WebSession operations.

    #region System trash operations.

    /// <summary>
    /// Iterates all "SysTrash" data items.
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysTrash SYSTRASHS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """SysTrash""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysTrash FindSystemTrashByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """SysTrash""" WHERE={0}
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysTrash FindSystemTrashByTableDirAndRecord(Guid tableDir, Guid record);

    /// <summary>
    /// NEW """SysTrash""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysTrash NewSystemTrash2(EF.SYSTRASH _object);

    /// <summary>
    /// DELETE """SysTrash"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteSystemTrash(SysTrash sysTrash, DateTime undoPoint, string user, string workstation, int options);

    /// <summary>
    /// Undo by trash reference.
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState UndoSystemTrash(BaseObjects _object, DateTime undoPoint, string user, string workstation, int options);

    #endregion System trash operations.

    #region SysVers operations.

    /// <summary>
    /// Iterates all "SysVer" data items.
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    SysVers SYSVERS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """SysVer""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    SysVers FindSysVersByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """SysVer""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    SysVers FindSysVersByVersion(string vrsion);

    /// <summary>
    /// NEW """SysVer""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysVers NewSysVers1(string version, bool seekFirst);

    /// <summary>
    /// NEW """SysVer""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    SysVers NewSysVers2(EF.SYSVER _object);

    /// <summary>
    /// INSERT """SysVer"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertSysVers(SysVers sysVers);

    /// <summary>
    /// UPDATE """SysVer"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState UpdateSysVers(SysVers sysVers);

    /// <summary>
    /// DELETE """SysVer"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteSysVers(SysVers sysVers, DateTime undoPoint, string user, string workstation, int options);

    #endregion SysVers operations.

    #region VxBuild operations.

    /// <summary>
    /// Iterates all "VxBuild" data items.
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    VxBuild VXBUILDS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """VxBuild""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    VxBuild FindVxBuildByPK(Guid pk);

    /// <summary>
    /// SELECT_UK """VxBuild""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    VxBuild FindVxBuildByNumber(int number);

    /// <summary>
    /// NEW """VxBuild""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    VxBuild NewVxBuild1(int number, DateTime date, bool seekFirst);

    /// <summary>
    /// NEW """VxBuild""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    VxBuild NewVxBuild2(EF.VXBUILD _object);

    /// <summary>
    /// INSERT """VxBuild"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertVxBuild(VxBuild vxBuild);

    /// <summary>
    /// UPDATE """VxBuild"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState UpdateVxBuild(VxBuild vxBuild);

    /// <summary>
    /// DELETE """VxBuild"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteVxBuild(VxBuild vxBuild, DateTime undoPoint, string user, string workstation, int options);

    #endregion VxBuild operations.    

    #region VxConfig operations.

    /// <summary>
    /// Iterates all "VxCfg" data items.
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    VxConfig VXCFGS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """VxCfg""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    VxConfig FindVxConfigByPK(Guid pk);

    /// <summary>
    /// NEW """VxCfg""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    VxConfig NewVxConfig1();

    /// <summary>
    /// NEW """VxCfg""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    VxConfig NewVxConfig2(EF.VXCFG _object);

    /// <summary>
    /// INSERT """VxCfg"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertVxConfig(VxConfig vxConfig);

    /// <summary>
    /// UPDATE """VxCfg"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState UpdateVxConfig(VxConfig vxConfig);

    /// <summary>
    /// DELETE """VxCfg"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteVxConfig(VxConfig vxConfig, DateTime undoPoint, string user, string workstation, int options);

    #endregion VxConfig operations.

    #region VxDataType operations.

    /// <summary>
    /// Iterates all "VxDT" data items.
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    VxDataType VXDTS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """VxDT""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    VxDataType FindVxDataTypeByPK(Guid pk);

    /// <summary>
    /// NEW """VxDT""" WHERE=[]
    /// </summary>
    /// <with references>None!</with>
    VxDataType NewVxDataType1();

    /// <summary>
    /// NEW """VxDT""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    VxDataType NewVxDataType2(EF.VXDT _object);

    /// <summary>
    /// INSERT """VxDT"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertVxDataType(VxDataType vxDataType);

    /// <summary>
    /// UPDATE"""VxDT"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState UpdateVxDataType(VxDataType vxDataType);

    /// <summary>
    /// DELETE """VxDT"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteVxDataType(VxDataType vxDataType, DateTime undoPoint, string user, string workstation, int options);

    #endregion VxDataType operations.

    #region VxTable operations.

    /// <summary>
    /// Iterates all "VxTable" data items.
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    VxTable VXTABLES(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """VxTable""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    VxTable FindVxTableByPK(Guid pk);

    /// <summary>
    /// NEW """VxTable""" WHERE=[]
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    VxTable NewVxTable1();

    /// <summary>
    /// NEW """VxTable""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    VxTable NewVxTable2(EF.VXTABLE _object);

    /// <summary>
    /// INSERT """VxTable"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertVxTable(VxTable vxTable);

    /// <summary>
    /// UPDATE"""VxTable"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState UpdateVxTable(VxTable vxTable);

    /// <summary>
    /// DELETE """VxTable"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteVxTable(VxTable vxTable, DateTime undoPoint, string user, string workstation, int options);

    #endregion VxTable operations.

    #region VxColumn operations.

    /// <summary>
    /// Iterates all "VxColumn" data items.
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    VxColumn VXCOLUMNS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """VxColumn""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    VxColumn FindVxColumnByPK(Guid pk);

    /// <summary>
    /// NEW """VxColumn""" WHERE=[]
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    VxColumn NewVxColumn1();

    /// <summary>
    /// NEW """VxColumn""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    VxColumn NewVxColumn2(EF.VXCOLUMN _object);

    /// <summary>
    /// INSERT """VxColumn"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertVxColumn(VxColumn vxColumn);

    /// <summary>
    /// UPDATE"""VxColumn"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState UpdateVxColumn(VxColumn vxColumn);

    /// <summary>
    /// DELETE """VxColumn"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteVxColumn(VxColumn vxColumn, DateTime undoPoint, string user, string workstation, int options);

    #endregion VxColumn operations.

    #region VxConstraint operations.

    /// <summary>
    /// Iterates all "VxConstraint" data items.
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    VxConstraint VXCONSTRAINTS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """VxConstraint""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    VxConstraint FindVxConstraintByPK(Guid pk);

    /// <summary>
    /// NEW """VxConstraint""" WHERE=[]
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    VxConstraint NewVxConstraint1();

    /// <summary>
    /// NEW """VxConstraint""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    VxConstraint NewVxConstraint2(EF.VXCONSTRAINT _object);

    /// <summary>
    /// INSERT """VxConstraint"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertVxConstraint(VxConstraint vxConstraint);

    /// <summary>
    /// UPDATE"""VxConstraint"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState UpdateVxConstraint(VxConstraint vxConstraint);

    /// <summary>
    /// DELETE """VxConstraint"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteVxConstraint(VxConstraint vxConstraint, DateTime undoPoint, string user, string workstation, int options);

    #endregion VxConstraint operations.

    #region VxVersion operations.

    /// <summary>
    /// Iterates all "VxVersion" data items.
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    VxVersion VXVERSIONS(string criteria, string orderBy, int skip, int take);

    /// <summary>
    /// SELECT_PK """VxVersion""" WHERE={0}
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    VxVersion FindVxVersionByPK(Guid pk);

    /// <summary>
    /// NEW """VxVersion""" WHERE=[]
    /// </summary>
    /// <with references>None!</with>
    [OperationContract]
    VxVersion NewVxVersion1();

    /// <summary>
    /// NEW """VxVersion""" WHERE=[]
    /// </summary>
    /// <with references></with>
    [OperationContract]
    VxVersion NewVxVersion2(EF.VXVERSION _object);

    /// <summary>
    /// INSERT """VxVersion"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState InsertVxVersion(VxVersion vxVersion);

    /// <summary>
    /// UPDATE"""VxVersion"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState UpdateVxVersion(VxVersion vxVersion);

    /// <summary>
    /// DELETE """VxVersion"""
    /// </summary>
    /// <with references></with>
    [OperationContract]
    ObjectState DeleteVxVersion(VxVersion vxVersion, DateTime undoPoint, string user, string workstation, int options);

    #endregion VxVersion operations.
  }

  #endregion ISystemService interface.
}
