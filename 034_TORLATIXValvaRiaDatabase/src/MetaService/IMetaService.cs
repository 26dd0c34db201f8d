namespace TORLATIX.ValvaRia.Database.MetaService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="MetaService.IMetaService", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IMetaService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateSecUdf", ReplyAction="http://tempuri.org/IMetaService/UpdateSecUdfResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSecUdf(TORLATIX.ValvaRia.Business.MSecUdf mSecUdf);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteSecUdf", ReplyAction="http://tempuri.org/IMetaService/DeleteSecUdfResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSecUdf(TORLATIX.ValvaRia.Business.MSecUdf mSecUdf, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/METACLASSS", ReplyAction="http://tempuri.org/IMetaService/METACLASSSResponse")]
        TORLATIX.ValvaRia.Business.MetaClass METACLASSS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindMetaClassByPK", ReplyAction="http://tempuri.org/IMetaService/FindMetaClassByPKResponse")]
        TORLATIX.ValvaRia.Business.MetaClass FindMetaClassByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindMetaClassByKeyAndOrType", ReplyAction="http://tempuri.org/IMetaService/FindMetaClassByKeyAndOrTypeResponse")]
        TORLATIX.ValvaRia.Business.MetaClass FindMetaClassByKeyAndOrType(string key, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindMetaClassByTemplateAndKeyAndOrType", ReplyAction="http://tempuri.org/IMetaService/FindMetaClassByTemplateAndKeyAndOrTypeResponse")]
        TORLATIX.ValvaRia.Business.MetaClass FindMetaClassByTemplateAndKeyAndOrType(System.Guid template, string key, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewMetaClass1", ReplyAction="http://tempuri.org/IMetaService/NewMetaClass1Response")]
        TORLATIX.ValvaRia.Business.MetaClass NewMetaClass1(string key, string type, decimal number);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewMetaClass2", ReplyAction="http://tempuri.org/IMetaService/NewMetaClass2Response")]
        TORLATIX.ValvaRia.Business.MetaClass NewMetaClass2(TORLATIX.ValvaRia.Data.EF.METACLASS @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewMetaClass3", ReplyAction="http://tempuri.org/IMetaService/NewMetaClass3Response")]
        TORLATIX.ValvaRia.Business.MetaClass NewMetaClass3(System.Guid template, string key, string type, decimal number, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertMetaClass", ReplyAction="http://tempuri.org/IMetaService/InsertMetaClassResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertMetaClass(TORLATIX.ValvaRia.Business.MetaClass metaClass);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateMetaClass", ReplyAction="http://tempuri.org/IMetaService/UpdateMetaClassResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateMetaClass(TORLATIX.ValvaRia.Business.MetaClass metaClass);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteMetaClass", ReplyAction="http://tempuri.org/IMetaService/DeleteMetaClassResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteMetaClass(TORLATIX.ValvaRia.Business.MetaClass metaClass, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/METATRASHS", ReplyAction="http://tempuri.org/IMetaService/METATRASHSResponse")]
        TORLATIX.ValvaRia.Business.MetaTrash METATRASHS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindMetaTrashByPK", ReplyAction="http://tempuri.org/IMetaService/FindMetaTrashByPKResponse")]
        TORLATIX.ValvaRia.Business.MetaTrash FindMetaTrashByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindMetaTrashByTableDirAndRecord", ReplyAction="http://tempuri.org/IMetaService/FindMetaTrashByTableDirAndRecordResponse")]
        TORLATIX.ValvaRia.Business.MetaTrash FindMetaTrashByTableDirAndRecord(System.Guid tableDir, System.Guid record);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewMetaTrash2", ReplyAction="http://tempuri.org/IMetaService/NewMetaTrash2Response")]
        TORLATIX.ValvaRia.Business.MetaTrash NewMetaTrash2(TORLATIX.ValvaRia.Data.EF.METATRASH @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteMetaTrash", ReplyAction="http://tempuri.org/IMetaService/DeleteMetaTrashResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteMetaTrash(TORLATIX.ValvaRia.Business.MetaTrash metaTrash, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UndoMetaTrash", ReplyAction="http://tempuri.org/IMetaService/UndoMetaTrashResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.Equipment))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.EqFunc))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.PartFunc))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.Participant))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.Contact))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.PartHistory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.Packer))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.EqSPsX))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.TermsOfPayment))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business._Directory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business._Operator))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.MetaTrash))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.TrashObjects))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.MetaVers))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.VersionObjects))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.MSecUdf))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.OpFunc))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.MetaClass))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.MetaObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.MLsUdc))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.ObjFunc))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.MNodUdc))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.MLsUdf))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.EqIntX))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.EqOpX))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.MetaIndex))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.MetaColumn))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.MNodUdf))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.EqSensor))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.PitStandard))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business._Interface))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.MSecUdc))]
        TORLATIX.ValvaRia.Business.ObjectState UndoMetaTrash(TORLATIX.ValvaRia.Business.BaseObjects @object, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/METAVERS", ReplyAction="http://tempuri.org/IMetaService/METAVERSResponse")]
        TORLATIX.ValvaRia.Business.MetaVers METAVERS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindMetaVersByPK", ReplyAction="http://tempuri.org/IMetaService/FindMetaVersByPKResponse")]
        TORLATIX.ValvaRia.Business.MetaVers FindMetaVersByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindMetaVersByVersion", ReplyAction="http://tempuri.org/IMetaService/FindMetaVersByVersionResponse")]
        TORLATIX.ValvaRia.Business.MetaVers FindMetaVersByVersion(string version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewMetaVers1", ReplyAction="http://tempuri.org/IMetaService/NewMetaVers1Response")]
        TORLATIX.ValvaRia.Business.MetaVers NewMetaVers1(string version, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewMetaVers2", ReplyAction="http://tempuri.org/IMetaService/NewMetaVers2Response")]
        TORLATIX.ValvaRia.Business.MetaVers NewMetaVers2(TORLATIX.ValvaRia.Data.EF.METAVER @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertMetaVers", ReplyAction="http://tempuri.org/IMetaService/InsertMetaVersResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertMetaVers(TORLATIX.ValvaRia.Business.MetaVers metaVers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateMetaVers", ReplyAction="http://tempuri.org/IMetaService/UpdateMetaVersResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateMetaVers(TORLATIX.ValvaRia.Business.MetaVers metaVers);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteMetaVers", ReplyAction="http://tempuri.org/IMetaService/DeleteMetaVersResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteMetaVers(TORLATIX.ValvaRia.Business.MetaVers metaVers, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteObjFunc", ReplyAction="http://tempuri.org/IMetaService/DeleteObjFuncResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteObjFunc(TORLATIX.ValvaRia.Business.ObjFunc objFunc, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/METACOLS", ReplyAction="http://tempuri.org/IMetaService/METACOLSResponse")]
        TORLATIX.ValvaRia.Business.MetaColumn METACOLS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindMetaColumnByPK", ReplyAction="http://tempuri.org/IMetaService/FindMetaColumnByPKResponse")]
        TORLATIX.ValvaRia.Business.MetaColumn FindMetaColumnByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindMetaColumnByTableDirAndColumn", ReplyAction="http://tempuri.org/IMetaService/FindMetaColumnByTableDirAndColumnResponse")]
        TORLATIX.ValvaRia.Business.MetaColumn FindMetaColumnByTableDirAndColumn(System.Guid tableDir, string column);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewMetaColumn1", ReplyAction="http://tempuri.org/IMetaService/NewMetaColumn1Response")]
        TORLATIX.ValvaRia.Business.MetaColumn NewMetaColumn1(System.Guid tableDir, string column, string indexColumn, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewMetaColumn2", ReplyAction="http://tempuri.org/IMetaService/NewMetaColumn2Response")]
        TORLATIX.ValvaRia.Business.MetaColumn NewMetaColumn2(TORLATIX.ValvaRia.Data.EF.METACOL @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertMetaColumn", ReplyAction="http://tempuri.org/IMetaService/InsertMetaColumnResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertMetaColumn(TORLATIX.ValvaRia.Business.MetaColumn metaColumn);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateMetaColumn", ReplyAction="http://tempuri.org/IMetaService/UpdateMetaColumnResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateMetaColumn(TORLATIX.ValvaRia.Business.MetaColumn metaColumn);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteMetaColumn", ReplyAction="http://tempuri.org/IMetaService/DeleteMetaColumnResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteMetaColumn(TORLATIX.ValvaRia.Business.MetaColumn metaColumn, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/METAIDXS", ReplyAction="http://tempuri.org/IMetaService/METAIDXSResponse")]
        TORLATIX.ValvaRia.Business.MetaIndex METAIDXS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindMetaIndexByPK", ReplyAction="http://tempuri.org/IMetaService/FindMetaIndexByPKResponse")]
        TORLATIX.ValvaRia.Business.MetaIndex FindMetaIndexByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindMetaIndexByObjectIndex", ReplyAction="http://tempuri.org/IMetaService/FindMetaIndexByObjectIndexResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.PARTFUNC[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.PARTHIST))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.PROPX[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.PROPX))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.PARTHIST[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.CONTACT[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.CONTACT))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.PACKER[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.TOFP[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.PARTICIPANT[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.PARTFUNC))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.EntityKeyMember))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.PROPERTY))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.DIRECTORY))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.DIRECTORY[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.TreeViewObjects))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.TermsOfPayment))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.Participant))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.TreeViewObjects[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business._Directory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.NavigatorObjects[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.NavigatorObjects))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.TOFP))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.MSecUdc))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Objects.DataClasses.StructuralObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business._Operator))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.PartFunc))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.PartHistory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.Contact))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.Packer))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.MNodUdf))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.EntityKeyMember[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.Equipment))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.MNodUdc))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.MetaObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.MLsUdc))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.MLsUdf))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business._Interface))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.EqIntX))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.EqSPsX))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.PitStandard))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.EqFunc))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.EqOpX))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.EqSensor))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.PARTICIPANT))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.METACLASS[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.METATRASH))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.METATRASH[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.METACLASS))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.MSECUDF))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.MSECUDC))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.MSECUDF[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.METACOL))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.METACOL[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.METAIDX))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.OBJFUNC[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.METAVER))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.METAVER[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.OBJFUNC))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Objects.DataClasses.EntityReference<TORLATIX.ValvaRia.Data.EF.PROPERTY>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Objects.DataClasses.EntityReference))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Objects.DataClasses.RelatedEnd))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Objects.DataClasses.EntityReference<TORLATIX.ValvaRia.Data.EF.MLSUDC>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Objects.DataClasses.EntityReference<TORLATIX.ValvaRia.Data.EF.MSECUDC>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.METAIDX[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.OpFunc))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Objects.DataClasses.EntityObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Objects.DataClasses.EntityReference<TORLATIX.ValvaRia.Data.EF.EQSENS>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Objects.DataClasses.EntityReference<TORLATIX.ValvaRia.Data.EF.PITSTD>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Objects.DataClasses.EntityReference<TORLATIX.ValvaRia.Data.EF.PARTICIPANT>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Objects.DataClasses.EntityReference<TORLATIX.ValvaRia.Data.EF.OPERATOR>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Objects.DataClasses.EntityReference<TORLATIX.ValvaRia.Data.EF.MNODUDC>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Objects.DataClasses.EntityReference<TORLATIX.ValvaRia.Data.EF.EQUIPMENT>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.Objects.DataClasses.EntityReference<TORLATIX.ValvaRia.Data.EF.INTERFACE>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.EQSENS))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.EQSPSX[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.EQSPSX))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.EQSENS[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.EQOPX[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.EQOPX))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.OPERATOR))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.PITSTD[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.INTERFACE[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.PACKER))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.EQFUNC[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.PITSTD))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.EQUIPMENT[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.EQFUNC))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.INTERFACE))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.MLSUDF))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.MLSUDC[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.MNODUDC))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.MLSUDF[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.METAOBJ))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.METAOBJ[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.MLSUDC))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.EQUIPMENT))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.EQINTX[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.EQINTX))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.MSECUDC[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.MNODUDF[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.MNODUDF))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.MNODUDC[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.EntityKey))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Data.EntityState))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.BaseObjects))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.ObjectState))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.MetaClass))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.MSecUdf))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.OPERATOR[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.OPFUNC))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Data.EF.OPFUNC[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.ObjFunc))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.MetaColumn))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.MetaIndex))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.VersionObjects))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.MetaTrash))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.TrashObjects))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(TORLATIX.ValvaRia.Business.MetaVers))]
        TORLATIX.ValvaRia.Business.MetaIndex FindMetaIndexByObjectIndex(object objectIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindMetaIndexByObjectReference", ReplyAction="http://tempuri.org/IMetaService/FindMetaIndexByObjectReferenceResponse")]
        TORLATIX.ValvaRia.Business.MetaIndex FindMetaIndexByObjectReference(System.Guid objTableDir, System.Guid objRef, System.Guid insTableDir, System.Guid insRef, System.Guid obsTableDir, System.Guid obsRef);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewMetaIndex1", ReplyAction="http://tempuri.org/IMetaService/NewMetaIndex1Response")]
        TORLATIX.ValvaRia.Business.MetaIndex NewMetaIndex1(System.Guid tableDir, System.Guid objectId, string objectIndex, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewMetaIndex2", ReplyAction="http://tempuri.org/IMetaService/NewMetaIndex2Response")]
        TORLATIX.ValvaRia.Business.MetaIndex NewMetaIndex2(TORLATIX.ValvaRia.Data.EF.METAIDX @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertMetaIndex", ReplyAction="http://tempuri.org/IMetaService/InsertMetaIndexResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertMetaIndex(TORLATIX.ValvaRia.Business.MetaIndex metaIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateMetaIndex", ReplyAction="http://tempuri.org/IMetaService/UpdateMetaIndexResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateMetaIndex(TORLATIX.ValvaRia.Business.MetaIndex metaIndex);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteMetaIndex", ReplyAction="http://tempuri.org/IMetaService/DeleteMetaIndexResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteMetaIndex(TORLATIX.ValvaRia.Business.MetaIndex metaIndex, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/METAOBJS", ReplyAction="http://tempuri.org/IMetaService/METAOBJSResponse")]
        TORLATIX.ValvaRia.Business.MetaObject METAOBJS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindMetaObjectByPK", ReplyAction="http://tempuri.org/IMetaService/FindMetaObjectByPKResponse")]
        TORLATIX.ValvaRia.Business.MetaObject FindMetaObjectByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindMetaObjectByKey", ReplyAction="http://tempuri.org/IMetaService/FindMetaObjectByKeyResponse")]
        TORLATIX.ValvaRia.Business.MetaObject FindMetaObjectByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindMetaObjectByProjectAndKey", ReplyAction="http://tempuri.org/IMetaService/FindMetaObjectByProjectAndKeyResponse")]
        TORLATIX.ValvaRia.Business.MetaObject FindMetaObjectByProjectAndKey(System.Guid project, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewMetaObject1", ReplyAction="http://tempuri.org/IMetaService/NewMetaObject1Response")]
        TORLATIX.ValvaRia.Business.MetaObject NewMetaObject1(System.Guid primaryKey, System.Guid objectId, string key, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewMetaObject2", ReplyAction="http://tempuri.org/IMetaService/NewMetaObject2Response")]
        TORLATIX.ValvaRia.Business.MetaObject NewMetaObject2(TORLATIX.ValvaRia.Data.EF.METAOBJ @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertMetaObject", ReplyAction="http://tempuri.org/IMetaService/InsertMetaObjectResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertMetaObject(TORLATIX.ValvaRia.Business.MetaObject metaObject);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateMetaObject", ReplyAction="http://tempuri.org/IMetaService/UpdateMetaObjectResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateMetaObject(TORLATIX.ValvaRia.Business.MetaObject metaObject);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteMetaObject", ReplyAction="http://tempuri.org/IMetaService/DeleteMetaObjectResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteMetaObject(TORLATIX.ValvaRia.Business.MetaObject metaObject, System.DateTime undoPoint, string user, string workstation, int options);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/LSUDCS", ReplyAction="http://tempuri.org/IMetaService/LSUDCSResponse")]
        TORLATIX.ValvaRia.Business.MLsUdc LSUDCS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindLsUdcByPK", ReplyAction="http://tempuri.org/IMetaService/FindLsUdcByPKResponse")]
        TORLATIX.ValvaRia.Business.MLsUdc FindLsUdcByPK(System.Guid pk);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindLsUdcByDescription", ReplyAction="http://tempuri.org/IMetaService/FindLsUdcByDescriptionResponse")]
        TORLATIX.ValvaRia.Business.MLsUdc FindLsUdcByDescription(string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewLsUdc1", ReplyAction="http://tempuri.org/IMetaService/NewLsUdc1Response")]
        TORLATIX.ValvaRia.Business.MLsUdc NewLsUdc1(string description, bool seekFirst);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewLsUdc2", ReplyAction="http://tempuri.org/IMetaService/NewLsUdc2Response")]
        TORLATIX.ValvaRia.Business.MLsUdc NewLsUdc2(TORLATIX.ValvaRia.Data.EF.MLSUDC @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertLsUdc", ReplyAction="http://tempuri.org/IMetaService/InsertLsUdcResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertLsUdc(TORLATIX.ValvaRia.Business.MLsUdc mLsUdc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateLsUdc", ReplyAction="http://tempuri.org/IMetaService/UpdateLsUdcResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateLsUdc(TORLATIX.ValvaRia.Business.MLsUdc mLsUdc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteLsUdc", ReplyAction="http://tempuri.org/IMetaService/DeleteLsUdcResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteLsUdc(TORLATIX.ValvaRia.Business.MLsUdc mLsUdc, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/LSUDFS", ReplyAction="http://tempuri.org/IMetaService/LSUDFSResponse")]
        TORLATIX.ValvaRia.Business.MLsUdf LSUDFS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindLsUdfByPK", ReplyAction="http://tempuri.org/IMetaService/FindLsUdfByPKResponse")]
        TORLATIX.ValvaRia.Business.MLsUdf FindLsUdfByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindLsUdfByCaption", ReplyAction="http://tempuri.org/IMetaService/FindLsUdfByCaptionResponse")]
        TORLATIX.ValvaRia.Business.MLsUdf FindLsUdfByCaption(string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindLsUdfByUserDefinedClassAndOrCaption", ReplyAction="http://tempuri.org/IMetaService/FindLsUdfByUserDefinedClassAndOrCaptionResponse")]
        TORLATIX.ValvaRia.Business.MLsUdf FindLsUdfByUserDefinedClassAndOrCaption(System.Nullable<System.Guid> udc, string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindLsUdfByTableDirAndOrUserDefinedClassAndOrCaption", ReplyAction="http://tempuri.org/IMetaService/FindLsUdfByTableDirAndOrUserDefinedClassAndOrCaptionResponse" +
            "")]
        TORLATIX.ValvaRia.Business.MLsUdf FindLsUdfByTableDirAndOrUserDefinedClassAndOrCaption(System.Guid tdir, System.Nullable<System.Guid> udc, string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewLsUdf1", ReplyAction="http://tempuri.org/IMetaService/NewLsUdf1Response")]
        TORLATIX.ValvaRia.Business.MLsUdf NewLsUdf1(string caption, string dataType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewLsUdf2", ReplyAction="http://tempuri.org/IMetaService/NewLsUdf2Response")]
        TORLATIX.ValvaRia.Business.MLsUdf NewLsUdf2(TORLATIX.ValvaRia.Data.EF.MLSUDF @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewLsUdf3", ReplyAction="http://tempuri.org/IMetaService/NewLsUdf3Response")]
        TORLATIX.ValvaRia.Business.MLsUdf NewLsUdf3(System.Nullable<System.Guid> udc, string caption, string dataType, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewLsUdf4", ReplyAction="http://tempuri.org/IMetaService/NewLsUdf4Response")]
        TORLATIX.ValvaRia.Business.MLsUdf NewLsUdf4(System.Nullable<System.Guid> tdir, System.Nullable<System.Guid> udc, string caption, string dataType, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertLsUdf", ReplyAction="http://tempuri.org/IMetaService/InsertLsUdfResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertLsUdf(TORLATIX.ValvaRia.Business.MLsUdf mLsUdf);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateLsUdf", ReplyAction="http://tempuri.org/IMetaService/UpdateLsUdfResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateLsUdf(TORLATIX.ValvaRia.Business.MLsUdf mLsUdf);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteLsUdf", ReplyAction="http://tempuri.org/IMetaService/DeleteLsUdfResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteLsUdf(TORLATIX.ValvaRia.Business.MLsUdf mLsUdf, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NODUDCS", ReplyAction="http://tempuri.org/IMetaService/NODUDCSResponse")]
        TORLATIX.ValvaRia.Business.MNodUdc NODUDCS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindNodUdcByPK", ReplyAction="http://tempuri.org/IMetaService/FindNodUdcByPKResponse")]
        TORLATIX.ValvaRia.Business.MNodUdc FindNodUdcByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindNodUdcByDescription", ReplyAction="http://tempuri.org/IMetaService/FindNodUdcByDescriptionResponse")]
        TORLATIX.ValvaRia.Business.MNodUdc FindNodUdcByDescription(string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewNodUdc1", ReplyAction="http://tempuri.org/IMetaService/NewNodUdc1Response")]
        TORLATIX.ValvaRia.Business.MNodUdc NewNodUdc1(string description, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewNodUdc2", ReplyAction="http://tempuri.org/IMetaService/NewNodUdc2Response")]
        TORLATIX.ValvaRia.Business.MNodUdc NewNodUdc2(TORLATIX.ValvaRia.Data.EF.MNODUDC @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertNodUdc", ReplyAction="http://tempuri.org/IMetaService/InsertNodUdcResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertNodUdc(TORLATIX.ValvaRia.Business.MNodUdc mNodUdc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateNodUdc", ReplyAction="http://tempuri.org/IMetaService/UpdateNodUdcResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateNodUdc(TORLATIX.ValvaRia.Business.MNodUdc mNodUdc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteNodUdc", ReplyAction="http://tempuri.org/IMetaService/DeleteNodUdcResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteNodUdc(TORLATIX.ValvaRia.Business.MNodUdc mNodUdc, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NODUDFS", ReplyAction="http://tempuri.org/IMetaService/NODUDFSResponse")]
        TORLATIX.ValvaRia.Business.MNodUdf NODUDFS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindNodUdfByPK", ReplyAction="http://tempuri.org/IMetaService/FindNodUdfByPKResponse")]
        TORLATIX.ValvaRia.Business.MNodUdf FindNodUdfByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindNodUdfByCaption", ReplyAction="http://tempuri.org/IMetaService/FindNodUdfByCaptionResponse")]
        TORLATIX.ValvaRia.Business.MNodUdf FindNodUdfByCaption(string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindNodUdfByUserDefinedClassAndOrCaption", ReplyAction="http://tempuri.org/IMetaService/FindNodUdfByUserDefinedClassAndOrCaptionResponse")]
        TORLATIX.ValvaRia.Business.MNodUdf FindNodUdfByUserDefinedClassAndOrCaption(System.Nullable<System.Guid> udc, string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindNodUdfByTableDirAndOrUserDefinedClassAndOrCaption", ReplyAction="http://tempuri.org/IMetaService/FindNodUdfByTableDirAndOrUserDefinedClassAndOrCaptionRe" +
            "sponse")]
        TORLATIX.ValvaRia.Business.MNodUdf FindNodUdfByTableDirAndOrUserDefinedClassAndOrCaption(System.Guid tdir, System.Nullable<System.Guid> udc, string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewNodUdf1", ReplyAction="http://tempuri.org/IMetaService/NewNodUdf1Response")]
        TORLATIX.ValvaRia.Business.MNodUdf NewNodUdf1(string caption, string dataType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewNodUdf2", ReplyAction="http://tempuri.org/IMetaService/NewNodUdf2Response")]
        TORLATIX.ValvaRia.Business.MNodUdf NewNodUdf2(TORLATIX.ValvaRia.Data.EF.MNODUDF @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewNodUdf3", ReplyAction="http://tempuri.org/IMetaService/NewNodUdf3Response")]
        TORLATIX.ValvaRia.Business.MNodUdf NewNodUdf3(System.Nullable<System.Guid> udc, string caption, string dataType, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewNodUdf4", ReplyAction="http://tempuri.org/IMetaService/NewNodUdf4Response")]
        TORLATIX.ValvaRia.Business.MNodUdf NewNodUdf4(System.Nullable<System.Guid> tdir, System.Nullable<System.Guid> udc, string caption, string dataType, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertNodUdf", ReplyAction="http://tempuri.org/IMetaService/InsertNodUdfResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertNodUdf(TORLATIX.ValvaRia.Business.MNodUdf mNodUdf);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateNodUdf", ReplyAction="http://tempuri.org/IMetaService/UpdateNodUdfResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateNodUdf(TORLATIX.ValvaRia.Business.MNodUdf mNodUdf);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteNodUdf", ReplyAction="http://tempuri.org/IMetaService/DeleteNodUdfResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteNodUdf(TORLATIX.ValvaRia.Business.MNodUdf mNodUdf, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/SECUDCS", ReplyAction="http://tempuri.org/IMetaService/SECUDCSResponse")]
        TORLATIX.ValvaRia.Business.MSecUdc SECUDCS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindSecUdcByPK", ReplyAction="http://tempuri.org/IMetaService/FindSecUdcByPKResponse")]
        TORLATIX.ValvaRia.Business.MSecUdc FindSecUdcByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindSecUdcByDescription", ReplyAction="http://tempuri.org/IMetaService/FindSecUdcByDescriptionResponse")]
        TORLATIX.ValvaRia.Business.MSecUdc FindSecUdcByDescription(string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewSecUdc1", ReplyAction="http://tempuri.org/IMetaService/NewSecUdc1Response")]
        TORLATIX.ValvaRia.Business.MSecUdc NewSecUdc1(string description, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewSecUdc2", ReplyAction="http://tempuri.org/IMetaService/NewSecUdc2Response")]
        TORLATIX.ValvaRia.Business.MSecUdc NewSecUdc2(TORLATIX.ValvaRia.Data.EF.MSECUDC @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertSecUdc", ReplyAction="http://tempuri.org/IMetaService/InsertSecUdcResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSecUdc(TORLATIX.ValvaRia.Business.MSecUdc mSecUdc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateSecUdc", ReplyAction="http://tempuri.org/IMetaService/UpdateSecUdcResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateSecUdc(TORLATIX.ValvaRia.Business.MSecUdc mSecUdc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteSecUdc", ReplyAction="http://tempuri.org/IMetaService/DeleteSecUdcResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteSecUdc(TORLATIX.ValvaRia.Business.MSecUdc mSecUdc, System.DateTime undoPoint, string user, string workstation, int options);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/SECUDFS", ReplyAction="http://tempuri.org/IMetaService/SECUDFSResponse")]
        TORLATIX.ValvaRia.Business.MSecUdf SECUDFS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindSecUdfByPK", ReplyAction="http://tempuri.org/IMetaService/FindSecUdfByPKResponse")]
        TORLATIX.ValvaRia.Business.MSecUdf FindSecUdfByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindSecUdfByCaption", ReplyAction="http://tempuri.org/IMetaService/FindSecUdfByCaptionResponse")]
        TORLATIX.ValvaRia.Business.MSecUdf FindSecUdfByCaption(string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindSecUdfByUserDefinedClassAndOrCaption", ReplyAction="http://tempuri.org/IMetaService/FindSecUdfByUserDefinedClassAndOrCaptionResponse")]
        TORLATIX.ValvaRia.Business.MSecUdf FindSecUdfByUserDefinedClassAndOrCaption(System.Nullable<System.Guid> udc, string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindSecUdfByTableDirAndOrUserDefinedClassAndOrCaption", ReplyAction="http://tempuri.org/IMetaService/FindSecUdfByTableDirAndOrUserDefinedClassAndOrCaptionR" +
            "esponse")]
        TORLATIX.ValvaRia.Business.MSecUdf FindSecUdfByTableDirAndOrUserDefinedClassAndOrCaption(System.Guid tdir, System.Nullable<System.Guid> udc, string caption);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewSecUdf1", ReplyAction="http://tempuri.org/IMetaService/NewSecUdf1Response")]
        TORLATIX.ValvaRia.Business.MSecUdf NewSecUdf1(string caption, string dataType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewSecUdf2", ReplyAction="http://tempuri.org/IMetaService/NewSecUdf2Response")]
        TORLATIX.ValvaRia.Business.MSecUdf NewSecUdf2(TORLATIX.ValvaRia.Data.EF.MSECUDF @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewSecUdf3", ReplyAction="http://tempuri.org/IMetaService/NewSecUdf3Response")]
        TORLATIX.ValvaRia.Business.MSecUdf NewSecUdf3(System.Nullable<System.Guid> udc, string caption, string dataType, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewSecUdf4", ReplyAction="http://tempuri.org/IMetaService/NewSecUdf4Response")]
        TORLATIX.ValvaRia.Business.MSecUdf NewSecUdf4(System.Nullable<System.Guid> tdir, System.Nullable<System.Guid> udc, string caption, string dataType, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertSecUdf", ReplyAction="http://tempuri.org/IMetaService/InsertSecUdfResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertSecUdf(TORLATIX.ValvaRia.Business.MSecUdf mSecUdf);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateEquipment", ReplyAction="http://tempuri.org/IMetaService/UpdateEquipmentResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateEquipment(TORLATIX.ValvaRia.Business.Equipment equipment);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteEquipment", ReplyAction="http://tempuri.org/IMetaService/DeleteEquipmentResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteEquipment(TORLATIX.ValvaRia.Business.Equipment equipment, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/EQFUNCS", ReplyAction="http://tempuri.org/IMetaService/EQFUNCSResponse")]
        TORLATIX.ValvaRia.Business.EqFunc EQFUNCS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindEqFuncByPK", ReplyAction="http://tempuri.org/IMetaService/FindEqFuncByPKResponse")]
        TORLATIX.ValvaRia.Business.EqFunc FindEqFuncByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindEqFuncByTypeFlag", ReplyAction="http://tempuri.org/IMetaService/FindEqFuncByTypeFlagResponse")]
        TORLATIX.ValvaRia.Business.EqFunc FindEqFuncByTypeFlag(int typeFlag);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindEqFuncByFunction", ReplyAction="http://tempuri.org/IMetaService/FindEqFuncByFunctionResponse")]
        TORLATIX.ValvaRia.Business.EqFunc FindEqFuncByFunction(string function);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewEqFunc1", ReplyAction="http://tempuri.org/IMetaService/NewEqFunc1Response")]
        TORLATIX.ValvaRia.Business.EqFunc NewEqFunc1(int typeFlag, string function, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewEqFunc2", ReplyAction="http://tempuri.org/IMetaService/NewEqFunc2Response")]
        TORLATIX.ValvaRia.Business.EqFunc NewEqFunc2(TORLATIX.ValvaRia.Data.EF.EQFUNC @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertEqFunc", ReplyAction="http://tempuri.org/IMetaService/InsertEqFuncResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertEqFunc(TORLATIX.ValvaRia.Business.EqFunc eqFunc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateEqFunc", ReplyAction="http://tempuri.org/IMetaService/UpdateEqFuncResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateEqFunc(TORLATIX.ValvaRia.Business.EqFunc eqFunc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteEqFunc", ReplyAction="http://tempuri.org/IMetaService/DeleteEqFuncResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteEqFunc(TORLATIX.ValvaRia.Business.EqFunc eqFunc, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/EQOPXS", ReplyAction="http://tempuri.org/IMetaService/EQOPXSResponse")]
        TORLATIX.ValvaRia.Business.EqOpX EQOPXS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindEqOpXByPK", ReplyAction="http://tempuri.org/IMetaService/FindEqOpXByPKResponse")]
        TORLATIX.ValvaRia.Business.EqOpX FindEqOpXByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindEqOpXByEquipmentAndOperator", ReplyAction="http://tempuri.org/IMetaService/FindEqOpXByEquipmentAndOperatorResponse")]
        TORLATIX.ValvaRia.Business.EqOpX FindEqOpXByEquipmentAndOperator(System.Guid equipment, System.Guid _operator);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewEqOpX1", ReplyAction="http://tempuri.org/IMetaService/NewEqOpX1Response")]
        TORLATIX.ValvaRia.Business.EqOpX NewEqOpX1(System.Guid equipment, System.Guid _operator, string asType, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewEqOpX2", ReplyAction="http://tempuri.org/IMetaService/NewEqOpX2Response")]
        TORLATIX.ValvaRia.Business.EqOpX NewEqOpX2(TORLATIX.ValvaRia.Data.EF.EQOPX @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertEqOpX", ReplyAction="http://tempuri.org/IMetaService/InsertEqOpXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertEqOpX(TORLATIX.ValvaRia.Business.EqOpX eqOpX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateEqOpX", ReplyAction="http://tempuri.org/IMetaService/UpdateEqOpXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateEqOpX(TORLATIX.ValvaRia.Business.EqOpX eqOpX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteEqOpX", ReplyAction="http://tempuri.org/IMetaService/DeleteEqOpXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteEqOpX(TORLATIX.ValvaRia.Business.EqOpX eqOpX, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/EQSENSS", ReplyAction="http://tempuri.org/IMetaService/EQSENSSResponse")]
        TORLATIX.ValvaRia.Business.EqSensor EQSENSS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindEqSensorByPK", ReplyAction="http://tempuri.org/IMetaService/FindEqSensorByPKResponse")]
        TORLATIX.ValvaRia.Business.EqSensor FindEqSensorByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindEqSensorByKeyAndOrType", ReplyAction="http://tempuri.org/IMetaService/FindEqSensorByKeyAndOrTypeResponse")]
        TORLATIX.ValvaRia.Business.EqSensor FindEqSensorByKeyAndOrType(string key, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindEqSensorByEquipmentAndKeyAndOrType", ReplyAction="http://tempuri.org/IMetaService/FindEqSensorByEquipmentAndKeyAndOrTypeResponse")]
        TORLATIX.ValvaRia.Business.EqSensor FindEqSensorByEquipmentAndKeyAndOrType(System.Guid equipment, string key, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewEqSensor1", ReplyAction="http://tempuri.org/IMetaService/NewEqSensor1Response")]
        TORLATIX.ValvaRia.Business.EqSensor NewEqSensor1(string key, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewEqSensor2", ReplyAction="http://tempuri.org/IMetaService/NewEqSensor2Response")]
        TORLATIX.ValvaRia.Business.EqSensor NewEqSensor2(TORLATIX.ValvaRia.Data.EF.EQSENS @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewEqSensor3", ReplyAction="http://tempuri.org/IMetaService/NewEqSensor3Response")]
        TORLATIX.ValvaRia.Business.EqSensor NewEqSensor3(System.Guid equipment, string key, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertEqSensor", ReplyAction="http://tempuri.org/IMetaService/InsertEqSensorResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertEqSensor(TORLATIX.ValvaRia.Business.EqSensor eqSensor);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateEqSensor", ReplyAction="http://tempuri.org/IMetaService/UpdateEqSensorResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateEqSensor(TORLATIX.ValvaRia.Business.EqSensor eqSensor);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteEqSensor", ReplyAction="http://tempuri.org/IMetaService/DeleteEqSensorResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteEqSensor(TORLATIX.ValvaRia.Business.EqSensor eqSensor, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/PITSTDS", ReplyAction="http://tempuri.org/IMetaService/PITSTDSResponse")]
        TORLATIX.ValvaRia.Business.PitStandard PITSTDS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindPitStandardByPK", ReplyAction="http://tempuri.org/IMetaService/FindPitStandardByPKResponse")]
        TORLATIX.ValvaRia.Business.PitStandard FindPitStandardByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindPitStandardByKey", ReplyAction="http://tempuri.org/IMetaService/FindPitStandardByKeyResponse")]
        TORLATIX.ValvaRia.Business.PitStandard FindPitStandardByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewPitStandard1", ReplyAction="http://tempuri.org/IMetaService/NewPitStandard1Response")]
        TORLATIX.ValvaRia.Business.PitStandard NewPitStandard1(string key, string description, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewPitStandard2", ReplyAction="http://tempuri.org/IMetaService/NewPitStandard2Response")]
        TORLATIX.ValvaRia.Business.PitStandard NewPitStandard2(TORLATIX.ValvaRia.Data.EF.PITSTD @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertPitStandard", ReplyAction="http://tempuri.org/IMetaService/InsertPitStandardResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertPitStandard(TORLATIX.ValvaRia.Business.PitStandard pitStandard);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdatePitStandard", ReplyAction="http://tempuri.org/IMetaService/UpdatePitStandardResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdatePitStandard(TORLATIX.ValvaRia.Business.PitStandard pitStandard);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeletePitStandard", ReplyAction="http://tempuri.org/IMetaService/DeletePitStandardResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeletePitStandard(TORLATIX.ValvaRia.Business.PitStandard pitStandard, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/INTERFACES", ReplyAction="http://tempuri.org/IMetaService/INTERFACESResponse")]
        TORLATIX.ValvaRia.Business._Interface INTERFACES(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindInterfaceByPK", ReplyAction="http://tempuri.org/IMetaService/FindInterfaceByPKResponse")]
        TORLATIX.ValvaRia.Business._Interface FindInterfaceByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindInterfaceByKeyAndOrType", ReplyAction="http://tempuri.org/IMetaService/FindInterfaceByKeyAndOrTypeResponse")]
        TORLATIX.ValvaRia.Business._Interface FindInterfaceByKeyAndOrType(string key, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewInterface1", ReplyAction="http://tempuri.org/IMetaService/NewInterface1Response")]
        TORLATIX.ValvaRia.Business._Interface NewInterface1(string key, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewInterface2", ReplyAction="http://tempuri.org/IMetaService/NewInterface2Response")]
        TORLATIX.ValvaRia.Business._Interface NewInterface2(TORLATIX.ValvaRia.Data.EF.INTERFACE @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertInterface", ReplyAction="http://tempuri.org/IMetaService/InsertInterfaceResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertInterface(TORLATIX.ValvaRia.Business._Interface _interface);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateInterface", ReplyAction="http://tempuri.org/IMetaService/UpdateInterfaceResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateInterface(TORLATIX.ValvaRia.Business._Interface _interface);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteInterface", ReplyAction="http://tempuri.org/IMetaService/DeleteInterfaceResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteInterface(TORLATIX.ValvaRia.Business._Interface _interface, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/EQINTXS", ReplyAction="http://tempuri.org/IMetaService/EQINTXSResponse")]
        TORLATIX.ValvaRia.Business.EqIntX EQINTXS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindEqIntXByPK", ReplyAction="http://tempuri.org/IMetaService/FindEqIntXByPKResponse")]
        TORLATIX.ValvaRia.Business.EqIntX FindEqIntXByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewEqIntX2", ReplyAction="http://tempuri.org/IMetaService/NewEqIntX2Response")]
        TORLATIX.ValvaRia.Business.EqIntX NewEqIntX2(TORLATIX.ValvaRia.Data.EF.EQINTX @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertEqIntX", ReplyAction="http://tempuri.org/IMetaService/InsertEqIntXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertEqIntX(TORLATIX.ValvaRia.Business.EqIntX eqIntX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateEqIntX", ReplyAction="http://tempuri.org/IMetaService/UpdateEqIntXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateEqIntX(TORLATIX.ValvaRia.Business.EqIntX eqIntX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteEqIntX", ReplyAction="http://tempuri.org/IMetaService/DeleteEqIntXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteEqIntX(TORLATIX.ValvaRia.Business.EqIntX eqIntX, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/EQSPSXS", ReplyAction="http://tempuri.org/IMetaService/EQSPSXSResponse")]
        TORLATIX.ValvaRia.Business.EqSPsX EQSPSXS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindEqSPsXByPK", ReplyAction="http://tempuri.org/IMetaService/FindEqSPsXByPKResponse")]
        TORLATIX.ValvaRia.Business.EqSPsX FindEqSPsXByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewEqSPsX2", ReplyAction="http://tempuri.org/IMetaService/NewEqSPsX2Response")]
        TORLATIX.ValvaRia.Business.EqSPsX NewEqSPsX2(TORLATIX.ValvaRia.Data.EF.EQSPSX @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertEqSPsX", ReplyAction="http://tempuri.org/IMetaService/InsertEqSPsXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertEqSPsX(TORLATIX.ValvaRia.Business.EqSPsX eqSPsX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateEqSPsX", ReplyAction="http://tempuri.org/IMetaService/UpdateEqSPsXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateEqSPsX(TORLATIX.ValvaRia.Business.EqSPsX eqSPsX);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteEqSPsX", ReplyAction="http://tempuri.org/IMetaService/DeleteEqSPsXResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteEqSPsX(TORLATIX.ValvaRia.Business.EqSPsX eqSPsX, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/PACKERS", ReplyAction="http://tempuri.org/IMetaService/PACKERSResponse")]
        TORLATIX.ValvaRia.Business.Packer PACKERS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindPackerByPK", ReplyAction="http://tempuri.org/IMetaService/FindPackerByPKResponse")]
        TORLATIX.ValvaRia.Business.Packer FindPackerByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindPackerByKey", ReplyAction="http://tempuri.org/IMetaService/FindPackerByKeyResponse")]
        TORLATIX.ValvaRia.Business.Packer FindPackerByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindPackerByParticipantAndKey", ReplyAction="http://tempuri.org/IMetaService/FindPackerByParticipantAndKeyResponse")]
        TORLATIX.ValvaRia.Business.Packer FindPackerByParticipantAndKey(System.Guid participant, string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewPacker1", ReplyAction="http://tempuri.org/IMetaService/NewPacker1Response")]
        TORLATIX.ValvaRia.Business.Packer NewPacker1(string key, string description);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewPacker2", ReplyAction="http://tempuri.org/IMetaService/NewPacker2Response")]
        TORLATIX.ValvaRia.Business.Packer NewPacker2(TORLATIX.ValvaRia.Data.EF.PACKER @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewPacker3", ReplyAction="http://tempuri.org/IMetaService/NewPacker3Response")]
        TORLATIX.ValvaRia.Business.Packer NewPacker3(System.Guid participant, string key, string description, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertPacker", ReplyAction="http://tempuri.org/IMetaService/InsertPackerResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertPacker(TORLATIX.ValvaRia.Business.Packer packer);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdatePacker", ReplyAction="http://tempuri.org/IMetaService/UpdatePackerResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdatePacker(TORLATIX.ValvaRia.Business.Packer packer);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeletePacker", ReplyAction="http://tempuri.org/IMetaService/DeletePackerResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeletePacker(TORLATIX.ValvaRia.Business.Packer packer, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DIRECTORYS", ReplyAction="http://tempuri.org/IMetaService/DIRECTORYSResponse")]
        TORLATIX.ValvaRia.Business._Directory DIRECTORYS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DIRECTORYNavigatorShortList", ReplyAction="http://tempuri.org/IMetaService/DIRECTORYNavigatorShortListResponse")]
        TORLATIX.ValvaRia.Business.NavigatorObjects[] DIRECTORYNavigatorShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DIRECTORYTreeViewShortList", ReplyAction="http://tempuri.org/IMetaService/DIRECTORYTreeViewShortListResponse")]
        TORLATIX.ValvaRia.Business.TreeViewObjects[] DIRECTORYTreeViewShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindDirectoryByPK", ReplyAction="http://tempuri.org/IMetaService/FindDirectoryByPKResponse")]
        TORLATIX.ValvaRia.Business._Directory FindDirectoryByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindDirectoryByDirectory", ReplyAction="http://tempuri.org/IMetaService/FindDirectoryByDirectoryResponse")]
        TORLATIX.ValvaRia.Business._Directory FindDirectoryByDirectory(string country, string city, string zipCode, string street);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewDirectory1", ReplyAction="http://tempuri.org/IMetaService/NewDirectory1Response")]
        TORLATIX.ValvaRia.Business._Directory NewDirectory1(string country, string city, string zipCode, string street, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewDirectory2", ReplyAction="http://tempuri.org/IMetaService/NewDirectory2Response")]
        TORLATIX.ValvaRia.Business._Directory NewDirectory2(TORLATIX.ValvaRia.Data.EF.DIRECTORY @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertDirectory", ReplyAction="http://tempuri.org/IMetaService/InsertDirectoryResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertDirectory(TORLATIX.ValvaRia.Business._Directory _directory);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateDirectory", ReplyAction="http://tempuri.org/IMetaService/UpdateDirectoryResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateDirectory(TORLATIX.ValvaRia.Business._Directory _directory);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteDirectory", ReplyAction="http://tempuri.org/IMetaService/DeleteDirectoryResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteDirectory(TORLATIX.ValvaRia.Business._Directory _directory, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/OBJFUNCS", ReplyAction="http://tempuri.org/IMetaService/OBJFUNCSResponse")]
        TORLATIX.ValvaRia.Business.ObjFunc OBJFUNCS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindObjFuncByPK", ReplyAction="http://tempuri.org/IMetaService/FindObjFuncByPKResponse")]
        TORLATIX.ValvaRia.Business.ObjFunc FindObjFuncByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindObjFuncByTypeFlag", ReplyAction="http://tempuri.org/IMetaService/FindObjFuncByTypeFlagResponse")]
        TORLATIX.ValvaRia.Business.ObjFunc FindObjFuncByTypeFlag(int typeFlag);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindObjFuncByFunction", ReplyAction="http://tempuri.org/IMetaService/FindObjFuncByFunctionResponse")]
        TORLATIX.ValvaRia.Business.ObjFunc FindObjFuncByFunction(string function);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewObjFunc1", ReplyAction="http://tempuri.org/IMetaService/NewObjFunc1Response")]
        TORLATIX.ValvaRia.Business.ObjFunc NewObjFunc1(int typeFlag, string function, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewObjFunc2", ReplyAction="http://tempuri.org/IMetaService/NewObjFunc2Response")]
        TORLATIX.ValvaRia.Business.ObjFunc NewObjFunc2(TORLATIX.ValvaRia.Data.EF.OBJFUNC @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertObjFunc", ReplyAction="http://tempuri.org/IMetaService/InsertObjFuncResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertObjFunc(TORLATIX.ValvaRia.Business.ObjFunc objFunc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateObjFunc", ReplyAction="http://tempuri.org/IMetaService/UpdateObjFuncResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateObjFunc(TORLATIX.ValvaRia.Business.ObjFunc objFunc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/ServiceVersion", ReplyAction="http://tempuri.org/IMetaService/ServiceVersionResponse")]
        string ServiceVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/Message", ReplyAction="http://tempuri.org/IMetaService/MessageResponse")]
        void Message(string message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/GetMessage", ReplyAction="http://tempuri.org/IMetaService/GetMessageResponse")]
        string GetMessage();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/Lock", ReplyAction="http://tempuri.org/IMetaService/LockResponse")]
        TORLATIX.ValvaRia.Business.ObjectState Lock(System.Guid lockGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/Commit", ReplyAction="http://tempuri.org/IMetaService/CommitResponse")]
        TORLATIX.ValvaRia.Business.ObjectState Commit(int options, string tracePoint, System.Nullable<System.Guid> lockGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/Rollback", ReplyAction="http://tempuri.org/IMetaService/RollbackResponse")]
        TORLATIX.ValvaRia.Business.ObjectState Rollback(int options, string tracePoint, System.Nullable<System.Guid> lockGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/Count", ReplyAction="http://tempuri.org/IMetaService/CountResponse")]
        TORLATIX.ValvaRia.Business.ObjectState Count(string typeName, string criteria);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/MaxSortOrder", ReplyAction="http://tempuri.org/IMetaService/MaxSortOrderResponse")]
        TORLATIX.ValvaRia.Business.ObjectState MaxSortOrder(string typeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/TOFPS", ReplyAction="http://tempuri.org/IMetaService/TOFPSResponse")]
        TORLATIX.ValvaRia.Business.TermsOfPayment TOFPS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindTermsOfPaymentByPK", ReplyAction="http://tempuri.org/IMetaService/FindTermsOfPaymentByPKResponse")]
        TORLATIX.ValvaRia.Business.TermsOfPayment FindTermsOfPaymentByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindTermsOfPaymentByTermAndDiscount", ReplyAction="http://tempuri.org/IMetaService/FindTermsOfPaymentByTermAndDiscountResponse")]
        TORLATIX.ValvaRia.Business.TermsOfPayment FindTermsOfPaymentByTermAndDiscount(int term, decimal discount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewTermsOfPayment1", ReplyAction="http://tempuri.org/IMetaService/NewTermsOfPayment1Response")]
        TORLATIX.ValvaRia.Business.TermsOfPayment NewTermsOfPayment1(int term, decimal discount, string text, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewTermsOfPayment2", ReplyAction="http://tempuri.org/IMetaService/NewTermsOfPayment2Response")]
        TORLATIX.ValvaRia.Business.TermsOfPayment NewTermsOfPayment2(TORLATIX.ValvaRia.Data.EF.TOFP @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertTermsOfPayment", ReplyAction="http://tempuri.org/IMetaService/InsertTermsOfPaymentResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertTermsOfPayment(TORLATIX.ValvaRia.Business.TermsOfPayment termsOfPayment);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateTermsOfPayment", ReplyAction="http://tempuri.org/IMetaService/UpdateTermsOfPaymentResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateTermsOfPayment(TORLATIX.ValvaRia.Business.TermsOfPayment termsOfPayment);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteTermsOfPayment", ReplyAction="http://tempuri.org/IMetaService/DeleteTermsOfPaymentResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteTermsOfPayment(TORLATIX.ValvaRia.Business.TermsOfPayment termsOfPayment, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/PARTICIPANTS", ReplyAction="http://tempuri.org/IMetaService/PARTICIPANTSResponse")]
        TORLATIX.ValvaRia.Business.Participant PARTICIPANTS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/PARTICIPANTNavigatorShortList", ReplyAction="http://tempuri.org/IMetaService/PARTICIPANTNavigatorShortListResponse")]
        TORLATIX.ValvaRia.Business.NavigatorObjects[] PARTICIPANTNavigatorShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/PARTICIPANTTreeViewShortList", ReplyAction="http://tempuri.org/IMetaService/PARTICIPANTTreeViewShortListResponse")]
        TORLATIX.ValvaRia.Business.TreeViewObjects[] PARTICIPANTTreeViewShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindParticipantByPK", ReplyAction="http://tempuri.org/IMetaService/FindParticipantByPKResponse")]
        TORLATIX.ValvaRia.Business.Participant FindParticipantByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindParticipantByKey", ReplyAction="http://tempuri.org/IMetaService/FindParticipantByKeyResponse")]
        TORLATIX.ValvaRia.Business.Participant FindParticipantByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindParticipantByParticipant", ReplyAction="http://tempuri.org/IMetaService/FindParticipantByParticipantResponse")]
        TORLATIX.ValvaRia.Business.Participant FindParticipantByParticipant(string name, string address, string city, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewParticipant1", ReplyAction="http://tempuri.org/IMetaService/NewParticipant1Response")]
        TORLATIX.ValvaRia.Business.Participant NewParticipant1(string key, string name, string address, string city, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewParticipant2", ReplyAction="http://tempuri.org/IMetaService/NewParticipant2Response")]
        TORLATIX.ValvaRia.Business.Participant NewParticipant2(TORLATIX.ValvaRia.Data.EF.PARTICIPANT @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertParticipant", ReplyAction="http://tempuri.org/IMetaService/InsertParticipantResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertParticipant(TORLATIX.ValvaRia.Business.Participant participant);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateParticipant", ReplyAction="http://tempuri.org/IMetaService/UpdateParticipantResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateParticipant(TORLATIX.ValvaRia.Business.Participant participant);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteParticipant", ReplyAction="http://tempuri.org/IMetaService/DeleteParticipantResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteParticipant(TORLATIX.ValvaRia.Business.Participant participant, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/PARTFUNCS", ReplyAction="http://tempuri.org/IMetaService/PARTFUNCSResponse")]
        TORLATIX.ValvaRia.Business.PartFunc PARTFUNCS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindPartFuncByPK", ReplyAction="http://tempuri.org/IMetaService/FindPartFuncByPKResponse")]
        TORLATIX.ValvaRia.Business.PartFunc FindPartFuncByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindPartFuncByTypeFlag", ReplyAction="http://tempuri.org/IMetaService/FindPartFuncByTypeFlagResponse")]
        TORLATIX.ValvaRia.Business.PartFunc FindPartFuncByTypeFlag(int typeFlag);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindPartFuncByFunction", ReplyAction="http://tempuri.org/IMetaService/FindPartFuncByFunctionResponse")]
        TORLATIX.ValvaRia.Business.PartFunc FindPartFuncByFunction(string function);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewPartFunc1", ReplyAction="http://tempuri.org/IMetaService/NewPartFunc1Response")]
        TORLATIX.ValvaRia.Business.PartFunc NewPartFunc1(int typeFlag, string function, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewPartFunc2", ReplyAction="http://tempuri.org/IMetaService/NewPartFunc2Response")]
        TORLATIX.ValvaRia.Business.PartFunc NewPartFunc2(TORLATIX.ValvaRia.Data.EF.PARTFUNC @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertPartFunc", ReplyAction="http://tempuri.org/IMetaService/InsertPartFuncResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertPartFunc(TORLATIX.ValvaRia.Business.PartFunc partFunc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdatePartFunc", ReplyAction="http://tempuri.org/IMetaService/UpdatePartFuncResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdatePartFunc(TORLATIX.ValvaRia.Business.PartFunc partFunc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeletePartFunc", ReplyAction="http://tempuri.org/IMetaService/DeletePartFuncResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeletePartFunc(TORLATIX.ValvaRia.Business.PartFunc partFunc, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/PARTHISTS", ReplyAction="http://tempuri.org/IMetaService/PARTHISTSResponse")]
        TORLATIX.ValvaRia.Business.PartHistory PARTHISTS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindPartHistoryByPK", ReplyAction="http://tempuri.org/IMetaService/FindPartHistoryByPKResponse")]
        TORLATIX.ValvaRia.Business.PartHistory FindPartHistoryByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindPartHistoryByTypeAndDate", ReplyAction="http://tempuri.org/IMetaService/FindPartHistoryByTypeAndDateResponse")]
        TORLATIX.ValvaRia.Business.PartHistory FindPartHistoryByTypeAndDate(string type, System.Nullable<System.DateTime> enteringDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindPartHistoryByParticipantAndTypeAndDate", ReplyAction="http://tempuri.org/IMetaService/FindPartHistoryByParticipantAndTypeAndDateResponse")]
        TORLATIX.ValvaRia.Business.PartHistory FindPartHistoryByParticipantAndTypeAndDate(System.Guid participant, string type, System.Nullable<System.DateTime> enteringDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewPartHistory1", ReplyAction="http://tempuri.org/IMetaService/NewPartHistory1Response")]
        TORLATIX.ValvaRia.Business.PartHistory NewPartHistory1(string shortText, string type, string status, System.Nullable<System.DateTime> enteringDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewPartHistory2", ReplyAction="http://tempuri.org/IMetaService/NewPartHistory2Response")]
        TORLATIX.ValvaRia.Business.PartHistory NewPartHistory2(TORLATIX.ValvaRia.Data.EF.PARTHIST @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewPartHistory3", ReplyAction="http://tempuri.org/IMetaService/NewPartHistory3Response")]
        TORLATIX.ValvaRia.Business.PartHistory NewPartHistory3(System.Guid participant, string shortText, string type, string status, System.Nullable<System.DateTime> enteringDate, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertPartHistory", ReplyAction="http://tempuri.org/IMetaService/InsertPartHistoryResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertPartHistory(TORLATIX.ValvaRia.Business.PartHistory partHistory);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdatePartHistory", ReplyAction="http://tempuri.org/IMetaService/UpdatePartHistoryResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdatePartHistory(TORLATIX.ValvaRia.Business.PartHistory partHistory);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeletePartHistory", ReplyAction="http://tempuri.org/IMetaService/DeletePartHistoryResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeletePartHistory(TORLATIX.ValvaRia.Business.PartHistory partHistory, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/CONTACTS", ReplyAction="http://tempuri.org/IMetaService/CONTACTSResponse")]
        TORLATIX.ValvaRia.Business.Contact CONTACTS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindContactByPK", ReplyAction="http://tempuri.org/IMetaService/FindContactByPKResponse")]
        TORLATIX.ValvaRia.Business.Contact FindContactByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindContactByContact", ReplyAction="http://tempuri.org/IMetaService/FindContactByContactResponse")]
        TORLATIX.ValvaRia.Business.Contact FindContactByContact(string name, string address, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindContactByParticipantAndContact", ReplyAction="http://tempuri.org/IMetaService/FindContactByParticipantAndContactResponse")]
        TORLATIX.ValvaRia.Business.Contact FindContactByParticipantAndContact(System.Guid participant, string name, string address, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewContact1", ReplyAction="http://tempuri.org/IMetaService/NewContact1Response")]
        TORLATIX.ValvaRia.Business.Contact NewContact1(string name, string address, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewContact2", ReplyAction="http://tempuri.org/IMetaService/NewContact2Response")]
        TORLATIX.ValvaRia.Business.Contact NewContact2(TORLATIX.ValvaRia.Data.EF.CONTACT @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewContact3", ReplyAction="http://tempuri.org/IMetaService/NewContact3Response")]
        TORLATIX.ValvaRia.Business.Contact NewContact3(System.Guid participant, string name, string address, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertContact", ReplyAction="http://tempuri.org/IMetaService/InsertContactResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertContact(TORLATIX.ValvaRia.Business.Contact contact);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateContact", ReplyAction="http://tempuri.org/IMetaService/UpdateContactResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateContact(TORLATIX.ValvaRia.Business.Contact contact);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteContact", ReplyAction="http://tempuri.org/IMetaService/DeleteContactResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteContact(TORLATIX.ValvaRia.Business.Contact contact, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/OPERATORS", ReplyAction="http://tempuri.org/IMetaService/OPERATORSResponse")]
        TORLATIX.ValvaRia.Business._Operator OPERATORS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/OPERATORNavigatorShortList", ReplyAction="http://tempuri.org/IMetaService/OPERATORNavigatorShortListResponse")]
        TORLATIX.ValvaRia.Business.NavigatorObjects[] OPERATORNavigatorShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/OPERATORTreeViewShortList", ReplyAction="http://tempuri.org/IMetaService/OPERATORTreeViewShortListResponse")]
        TORLATIX.ValvaRia.Business.TreeViewObjects[] OPERATORTreeViewShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindOperatorByPK", ReplyAction="http://tempuri.org/IMetaService/FindOperatorByPKResponse")]
        TORLATIX.ValvaRia.Business._Operator FindOperatorByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindOperatorByKey", ReplyAction="http://tempuri.org/IMetaService/FindOperatorByKeyResponse")]
        TORLATIX.ValvaRia.Business._Operator FindOperatorByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindOperatorByOperator", ReplyAction="http://tempuri.org/IMetaService/FindOperatorByOperatorResponse")]
        TORLATIX.ValvaRia.Business._Operator FindOperatorByOperator(string name1, string name2, string function, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewOperator1", ReplyAction="http://tempuri.org/IMetaService/NewOperator1Response")]
        TORLATIX.ValvaRia.Business._Operator NewOperator1(string key, string name1, string name2, string function, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewOperator2", ReplyAction="http://tempuri.org/IMetaService/NewOperator2Response")]
        TORLATIX.ValvaRia.Business._Operator NewOperator2(TORLATIX.ValvaRia.Data.EF.OPERATOR @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertOperator", ReplyAction="http://tempuri.org/IMetaService/InsertOperatorResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertOperator(TORLATIX.ValvaRia.Business._Operator _operator);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateOperator", ReplyAction="http://tempuri.org/IMetaService/UpdateOperatorResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateOperator(TORLATIX.ValvaRia.Business._Operator _operator);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteOperator", ReplyAction="http://tempuri.org/IMetaService/DeleteOperatorResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteOperator(TORLATIX.ValvaRia.Business._Operator _operator, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/OPFUNCS", ReplyAction="http://tempuri.org/IMetaService/OPFUNCSResponse")]
        TORLATIX.ValvaRia.Business.OpFunc OPFUNCS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindOpFuncByPK", ReplyAction="http://tempuri.org/IMetaService/FindOpFuncByPKResponse")]
        TORLATIX.ValvaRia.Business.OpFunc FindOpFuncByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindOpFuncByTypeFlag", ReplyAction="http://tempuri.org/IMetaService/FindOpFuncByTypeFlagResponse")]
        TORLATIX.ValvaRia.Business.OpFunc FindOpFuncByTypeFlag(int typeFlag);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindOpFuncByFunction", ReplyAction="http://tempuri.org/IMetaService/FindOpFuncByFunctionResponse")]
        TORLATIX.ValvaRia.Business.OpFunc FindOpFuncByFunction(string function);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewOpFunc1", ReplyAction="http://tempuri.org/IMetaService/NewOpFunc1Response")]
        TORLATIX.ValvaRia.Business.OpFunc NewOpFunc1(int typeFlag, string function, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewOpFunc2", ReplyAction="http://tempuri.org/IMetaService/NewOpFunc2Response")]
        TORLATIX.ValvaRia.Business.OpFunc NewOpFunc2(TORLATIX.ValvaRia.Data.EF.OPFUNC @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertOpFunc", ReplyAction="http://tempuri.org/IMetaService/InsertOpFuncResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertOpFunc(TORLATIX.ValvaRia.Business.OpFunc opFunc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/UpdateOpFunc", ReplyAction="http://tempuri.org/IMetaService/UpdateOpFuncResponse")]
        TORLATIX.ValvaRia.Business.ObjectState UpdateOpFunc(TORLATIX.ValvaRia.Business.OpFunc opFunc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/DeleteOpFunc", ReplyAction="http://tempuri.org/IMetaService/DeleteOpFuncResponse")]
        TORLATIX.ValvaRia.Business.ObjectState DeleteOpFunc(TORLATIX.ValvaRia.Business.OpFunc opFunc, System.DateTime undoPoint, string user, string workstation, int options);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/EQUIPMENTS", ReplyAction="http://tempuri.org/IMetaService/EQUIPMENTSResponse")]
        TORLATIX.ValvaRia.Business.Equipment EQUIPMENTS(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/EQUIPMENTNavigatorShortList", ReplyAction="http://tempuri.org/IMetaService/EQUIPMENTNavigatorShortListResponse")]
        TORLATIX.ValvaRia.Business.NavigatorObjects[] EQUIPMENTNavigatorShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/EQUIPMENTTreeViewShortList", ReplyAction="http://tempuri.org/IMetaService/EQUIPMENTTreeViewShortListResponse")]
        TORLATIX.ValvaRia.Business.TreeViewObjects[] EQUIPMENTTreeViewShortList(string criteria, string orderBy, int skip, int take);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindEquipmentByPK", ReplyAction="http://tempuri.org/IMetaService/FindEquipmentByPKResponse")]
        TORLATIX.ValvaRia.Business.Equipment FindEquipmentByPK(System.Guid pk);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindEquipmentByKey", ReplyAction="http://tempuri.org/IMetaService/FindEquipmentByKeyResponse")]
        TORLATIX.ValvaRia.Business.Equipment FindEquipmentByKey(string key);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/FindEquipmentByEquipment", ReplyAction="http://tempuri.org/IMetaService/FindEquipmentByEquipmentResponse")]
        TORLATIX.ValvaRia.Business.Equipment FindEquipmentByEquipment(string brand, string model, string serialNumber, string type);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewEquipment1", ReplyAction="http://tempuri.org/IMetaService/NewEquipment1Response")]
        TORLATIX.ValvaRia.Business.Equipment NewEquipment1(string key, string brand, string model, string serialNumber, string type, bool seekFirst);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/NewEquipment2", ReplyAction="http://tempuri.org/IMetaService/NewEquipment2Response")]
        TORLATIX.ValvaRia.Business.Equipment NewEquipment2(TORLATIX.ValvaRia.Data.EF.EQUIPMENT @object);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMetaService/InsertEquipment", ReplyAction="http://tempuri.org/IMetaService/InsertEquipmentResponse")]
        TORLATIX.ValvaRia.Business.ObjectState InsertEquipment(TORLATIX.ValvaRia.Business.Equipment equipment);
    }
}
