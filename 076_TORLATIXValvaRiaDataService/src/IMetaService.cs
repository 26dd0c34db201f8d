/*
 * Declares a session-bound WCF service contract through which clients read and change records. It
 * opens with version, message and transaction operations, followed by one region per record type.
 * Most regions share one pattern: a paged query taking criteria, orderBy, skip and take; a lookup
 * by Guid primary key; lookups on other fields; numbered New operations; and Insert, Update and
 * Delete operations that return ObjectState. Every Delete, and UndoMetaTrash, takes the same
 * trailing undoPoint, user, workstation and options arguments. Lock, Commit and Rollback take a
 * Guid that can tie separate calls together, and every call travels over a session-carrying
 * channel.
 */
using System;
using System.ServiceModel;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Data.Common;
using System.Threading;

using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Global;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Service;

namespace TORLATIX.ValvaRia.DataService
{
    /// <summary>
    /// SessionMode.Required makes sessions mandatory. If an endpoint's binding cannot carry a
    /// session, as with BasicHttpBinding, the service host throws when it opens. Each client
    /// channel therefore keeps one session across all the calls it makes through this contract.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IMetaService
    {
        /// <summary>
        /// Every operation here uses the default OperationContract settings, so each one is a
        /// request-reply exchange. The attribute gives no Name, so the wire name of each operation
        /// is its method name as written.
        /// </summary>
        [OperationContract]
        string ServiceVersion();

        /// <summary>
        /// Message returns void but is not marked IsOneWay. The client still blocks until the reply
        /// message arrives, and it receives any fault raised while the call runs.
        /// </summary>
        [OperationContract]
        void Message(string message);

        [OperationContract]
        string GetMessage();
        #region MetaService

        /// <summary>
        /// Lock requires a Guid, while Commit and Rollback accept a nullable one. A caller can
        /// therefore commit or roll back without naming a lock, for example Commit(0, "save",
        /// null).
        /// </summary>
        [OperationContract]
        ObjectState Lock(Guid lockGuid);
        /// <summary>
        /// The contract gives options no named values, and tracePoint is free text. Callers and the
        /// service must agree on what an options number means, because the type system cannot check
        /// it.
        /// </summary>
        [OperationContract]
        ObjectState Commit(int options, string tracePoint, Guid? lockGuid);
        [OperationContract]
        ObjectState Rollback(int options, string tracePoint, Guid? lockGuid);
        /// <summary>
        /// Count returns an ObjectState rather than an int, so the number travels inside that type.
        /// typeName picks the record type by a string, so a misspelt name is not caught at compile
        /// time.
        /// </summary>
        [OperationContract]
        ObjectState Count(string typeName, string criteria);
        /// <summary>
        /// MaxSortOrder takes only a type name and no criteria, so it cannot be narrowed to a
        /// subset of records through this signature.
        /// </summary>
        [OperationContract]
        ObjectState MaxSortOrder(string typeName);
        #endregion
        #region TermsOfPayment

        /// <summary>
        /// The paged query returns a single TermsOfPayment and not an array, so any set of rows has
        /// to travel within that type. If skip and take are read as LINQ Skip and Take read them,
        /// skip 40 and take 20 with an orderBy would cover rows 41 to 60.
        /// </summary>
        [OperationContract]
        TermsOfPayment TOFPS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        TermsOfPayment FindTermsOfPaymentByPK(Guid pk);
        /// <summary>
        /// The lookup pairs an int term with a decimal discount. Both values must be given, because
        /// neither parameter is nullable.
        /// </summary>
        [OperationContract]
        TermsOfPayment FindTermsOfPaymentByTermAndDiscount(int term, decimal discount);
        /// <summary>
        /// WCF refuses a contract that has two operations with the same name and no distinct
        /// OperationContract Name. The numbered suffixes on the New operations keep each overload
        /// unique on the wire, and a new variant needs a new suffix.
        /// </summary>
        [OperationContract]
        TermsOfPayment NewTermsOfPayment1(int term, decimal discount, string text, bool seekFirst);
        /// <summary>
        /// Parameters cross the wire serialized, so the service works on a copy of _object. Changes
        /// the service makes to it do not reach the caller's instance. Only the returned
        /// TermsOfPayment carries them back.
        /// </summary>
        [OperationContract]
        TermsOfPayment NewTermsOfPayment2(TOFP _object);
        /// <summary>
        /// Insert and Update return an ObjectState and not the record. The caller's own
        /// termsOfPayment instance is not changed by the call, because only a serialized copy
        /// reached the service.
        /// </summary>
        [OperationContract]
        ObjectState InsertTermsOfPayment(TermsOfPayment termsOfPayment);
        [OperationContract]
        ObjectState UpdateTermsOfPayment(TermsOfPayment termsOfPayment);
        /// <summary>
        /// undoPoint, user and workstation travel with each delete, and MetaTrash's undo operation
        /// takes the same four trailing arguments. DateTime and int are value types, so these
        /// arguments can never be null on the wire.
        /// </summary>
        [OperationContract]
        ObjectState DeleteTermsOfPayment(TermsOfPayment termsOfPayment, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region Participant

        /// <summary>
        /// Participant is one of four record types that also offer NavigatorShortList and
        /// TreeViewShortList operations; Operator, Equipment and Directory are the others. Those
        /// two operations return arrays, while the main paged query returns one object.
        /// </summary>
        [OperationContract]
        Participant PARTICIPANTS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        NavigatorObjects[] PARTICIPANTNavigatorShortList(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        TreeViewObjects[] PARTICIPANTTreeViewShortList(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        Participant FindParticipantByPK(Guid pk);
        [OperationContract]
        Participant FindParticipantByKey(string key);
        /// <summary>
        /// All four arguments are strings, so the compiler cannot catch arguments given in the
        /// wrong order. The order is name, address, city, type.
        /// </summary>
        [OperationContract]
        Participant FindParticipantByParticipant(string name, string address, string city, string type);
        /// <summary>
        /// NewParticipant1 takes the key plus the four fields used by FindParticipantByParticipant,
        /// followed by the seekFirst flag.
        /// </summary>
        [OperationContract]
        Participant NewParticipant1(string key, string name, string address, string city, string type, bool seekFirst);
        [OperationContract]
        Participant NewParticipant2(PARTICIPANT _object);
        [OperationContract]
        ObjectState InsertParticipant(Participant participant);
        [OperationContract]
        ObjectState UpdateParticipant(Participant participant);
        [OperationContract]
        ObjectState DeleteParticipant(Participant participant, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region PartFunc

        /// <summary>
        /// PartFunc, OpFunc, EqFunc and ObjFunc have the same operation set. Each can be found by
        /// an int typeFlag or by a function string, and each is created from both values plus
        /// seekFirst.
        /// </summary>
        [OperationContract]
        PartFunc PARTFUNCS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        PartFunc FindPartFuncByPK(Guid pk);
        [OperationContract]
        PartFunc FindPartFuncByTypeFlag(int typeFlag);
        [OperationContract]
        PartFunc FindPartFuncByFunction(string function);
        [OperationContract]
        PartFunc NewPartFunc1(int typeFlag, string function, bool seekFirst);
        [OperationContract]
        PartFunc NewPartFunc2(PARTFUNC _object);
        [OperationContract]
        ObjectState InsertPartFunc(PartFunc partFunc);
        [OperationContract]
        ObjectState UpdatePartFunc(PartFunc partFunc);
        [OperationContract]
        ObjectState DeletePartFunc(PartFunc partFunc, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region PartHistory

        [OperationContract]
        PartHistory PARTHISTS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        PartHistory FindPartHistoryByPK(Guid pk);
        /// <summary>
        /// enteringDate is a nullable DateTime, so a caller can pass null for it in both lookups
        /// and in both field-based New operations.
        /// </summary>
        [OperationContract]
        PartHistory FindPartHistoryByTypeAndDate(string type, DateTime? enteringDate);
        [OperationContract]
        PartHistory FindPartHistoryByParticipantAndTypeAndDate(Guid participant, string type, DateTime? enteringDate);
        /// <summary>
        /// NewPartHistory1 has no participant and no seekFirst. NewPartHistory3 adds both, in the
        /// same way that Contact, EqSensor and Packer pair a 1 form without an owner Guid with a 3
        /// form that has one.
        /// </summary>
        [OperationContract]
        PartHistory NewPartHistory1(string shortText, string type, string status, DateTime? enteringDate);
        [OperationContract]
        PartHistory NewPartHistory2(PARTHIST _object);
        [OperationContract]
        PartHistory NewPartHistory3(Guid participant, string shortText, string type, string status, DateTime? enteringDate, bool seekFirst);
        [OperationContract]
        ObjectState InsertPartHistory(PartHistory partHistory);
        [OperationContract]
        ObjectState UpdatePartHistory(PartHistory partHistory);
        [OperationContract]
        ObjectState DeletePartHistory(PartHistory partHistory, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region Contact

        [OperationContract]
        Contact CONTACTS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        Contact FindContactByPK(Guid pk);
        /// <summary>
        /// The contact lookup comes in two forms. The second puts a participant Guid ahead of the
        /// same name, address and type strings.
        /// </summary>
        [OperationContract]
        Contact FindContactByContact(string name, string address, string type);
        [OperationContract]
        Contact FindContactByParticipantAndContact(Guid participant, string name, string address, string type);
        [OperationContract]
        Contact NewContact1(string name, string address, string type);
        [OperationContract]
        Contact NewContact2(CONTACT _object);
        /// <summary>
        /// NewContact3 mirrors FindContactByParticipantAndContact's argument order and then appends
        /// seekFirst.
        /// </summary>
        [OperationContract]
        Contact NewContact3(Guid participant, string name, string address, string type, bool seekFirst);
        [OperationContract]
        ObjectState InsertContact(Contact contact);
        [OperationContract]
        ObjectState UpdateContact(Contact contact);
        [OperationContract]
        ObjectState DeleteContact(Contact contact, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region Operator

        /// <summary>
        /// The Operator record type is named _Operator in this contract, and its main query is
        /// OPERATORS.
        /// </summary>
        [OperationContract]
        _Operator OPERATORS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        NavigatorObjects[] OPERATORNavigatorShortList(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        TreeViewObjects[] OPERATORTreeViewShortList(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        _Operator FindOperatorByPK(Guid pk);
        [OperationContract]
        _Operator FindOperatorByKey(string key);
        /// <summary>
        /// Like FindParticipantByParticipant, this lookup takes four positional strings: name1,
        /// name2, function and type.
        /// </summary>
        [OperationContract]
        _Operator FindOperatorByOperator(string name1, string name2, string function, string type);
        [OperationContract]
        _Operator NewOperator1(string key, string name1, string name2, string function, string type, bool seekFirst);
        /// <summary>
        /// NewOperator2 takes an OPERATOR, while the other Operator operations take and return
        /// _Operator.
        /// </summary>
        [OperationContract]
        _Operator NewOperator2(OPERATOR _object);
        /// <summary>
        /// The parameter is named _operator because operator is a C# keyword. That underscored name
        /// is also the parameter name in the operation's message.
        /// </summary>
        [OperationContract]
        ObjectState InsertOperator(_Operator _operator);
        [OperationContract]
        ObjectState UpdateOperator(_Operator _operator);
        [OperationContract]
        ObjectState DeleteOperator(_Operator _operator, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region OpFunc

        [OperationContract]
        OpFunc OPFUNCS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        OpFunc FindOpFuncByPK(Guid pk);
        [OperationContract]
        OpFunc FindOpFuncByTypeFlag(int typeFlag);
        [OperationContract]
        OpFunc FindOpFuncByFunction(string function);
        [OperationContract]
        OpFunc NewOpFunc1(int typeFlag, string function, bool seekFirst);
        [OperationContract]
        OpFunc NewOpFunc2(OPFUNC _object);
        [OperationContract]
        ObjectState InsertOpFunc(OpFunc opFunc);
        [OperationContract]
        ObjectState UpdateOpFunc(OpFunc opFunc);
        [OperationContract]
        ObjectState DeleteOpFunc(OpFunc opFunc, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region Equipment

        /// <summary>
        /// Equipment follows the Participant shape: a key lookup, a four-string lookup, and the two
        /// short-list operations.
        /// </summary>
        [OperationContract]
        Equipment EQUIPMENTS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        NavigatorObjects[] EQUIPMENTNavigatorShortList(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        TreeViewObjects[] EQUIPMENTTreeViewShortList(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        Equipment FindEquipmentByPK(Guid pk);
        [OperationContract]
        Equipment FindEquipmentByKey(string key);
        /// <summary>
        /// brand, model, serialNumber and type are all strings in a fixed order. NewEquipment1
        /// takes the same four after key, then seekFirst.
        /// </summary>
        [OperationContract]
        Equipment FindEquipmentByEquipment(string brand, string model, string serialNumber, string type);
        [OperationContract]
        Equipment NewEquipment1(string key, string brand, string model, string serialNumber, string type, bool seekFirst);
        [OperationContract]
        Equipment NewEquipment2(EQUIPMENT _object);
        [OperationContract]
        ObjectState InsertEquipment(Equipment equipment);
        [OperationContract]
        ObjectState UpdateEquipment(Equipment equipment);
        [OperationContract]
        ObjectState DeleteEquipment(Equipment equipment, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region EqFunc

        /// <summary>
        /// EqFunc repeats the PartFunc set of operations with its own types.
        /// </summary>
        [OperationContract]
        EqFunc EQFUNCS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        EqFunc FindEqFuncByPK(Guid pk);
        [OperationContract]
        EqFunc FindEqFuncByTypeFlag(int typeFlag);
        [OperationContract]
        EqFunc FindEqFuncByFunction(string function);
        [OperationContract]
        EqFunc NewEqFunc1(int typeFlag, string function, bool seekFirst);
        [OperationContract]
        EqFunc NewEqFunc2(EQFUNC _object);
        [OperationContract]
        ObjectState InsertEqFunc(EqFunc eqFunc);
        [OperationContract]
        ObjectState UpdateEqFunc(EqFunc eqFunc);
        [OperationContract]
        ObjectState DeleteEqFunc(EqFunc eqFunc, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region EqOpX

        [OperationContract]
        EqOpX EQOPXS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        EqOpX FindEqOpXByPK(Guid pk);
        /// <summary>
        /// Both arguments are Guids, so swapping equipment and _operator compiles without error.
        /// The order is equipment first.
        /// </summary>
        [OperationContract]
        EqOpX FindEqOpXByEquipmentAndOperator(Guid equipment, Guid _operator);
        /// <summary>
        /// Besides the two Guids, NewEqOpX1 takes an asType string and seekFirst. asType is not
        /// part of the lookup above.
        /// </summary>
        [OperationContract]
        EqOpX NewEqOpX1(Guid equipment, Guid _operator, string asType, bool seekFirst);
        [OperationContract]
        EqOpX NewEqOpX2(EQOPX _object);
        [OperationContract]
        ObjectState InsertEqOpX(EqOpX eqOpX);
        [OperationContract]
        ObjectState UpdateEqOpX(EqOpX eqOpX);
        [OperationContract]
        ObjectState DeleteEqOpX(EqOpX eqOpX, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region EqSensor

        [OperationContract]
        EqSensor EQSENSS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        EqSensor FindEqSensorByPK(Guid pk);
        /// <summary>
        /// The key-and-type lookup has a second form in which an equipment Guid comes first.
        /// </summary>
        [OperationContract]
        EqSensor FindEqSensorByKeyAndOrType(string key, string type);
        [OperationContract]
        EqSensor FindEqSensorByEquipmentAndKeyAndOrType(Guid equipment, string key, string type);
        [OperationContract]
        EqSensor NewEqSensor1(string key, string type);
        [OperationContract]
        EqSensor NewEqSensor2(EQSENS _object);
        /// <summary>
        /// NewEqSensor3 takes equipment, key, type and seekFirst. NewEqSensor1 takes only key and
        /// type, with no seekFirst.
        /// </summary>
        [OperationContract]
        EqSensor NewEqSensor3(Guid equipment, string key, string type, bool seekFirst);
        [OperationContract]
        ObjectState InsertEqSensor(EqSensor eqSensor);
        [OperationContract]
        ObjectState UpdateEqSensor(EqSensor eqSensor);
        [OperationContract]
        ObjectState DeleteEqSensor(EqSensor eqSensor, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region PitStandard

        /// <summary>
        /// PitStandard has a key lookup only. NewPitStandard1 takes a description that plays no
        /// part in any lookup.
        /// </summary>
        [OperationContract]
        PitStandard PITSTDS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        PitStandard FindPitStandardByPK(Guid pk);
        [OperationContract]
        PitStandard FindPitStandardByKey(string key);
        [OperationContract]
        PitStandard NewPitStandard1(string key, string description, bool seekFirst);
        [OperationContract]
        PitStandard NewPitStandard2(PITSTD _object);
        [OperationContract]
        ObjectState InsertPitStandard(PitStandard pitStandard);
        [OperationContract]
        ObjectState UpdatePitStandard(PitStandard pitStandard);
        [OperationContract]
        ObjectState DeletePitStandard(PitStandard pitStandard, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region Interface

        /// <summary>
        /// The Interface record type is named _Interface in this contract. It has a key-and-type
        /// lookup but no short-list operations.
        /// </summary>
        [OperationContract]
        _Interface INTERFACES(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        _Interface FindInterfaceByPK(Guid pk);
        [OperationContract]
        _Interface FindInterfaceByKeyAndOrType(string key, string type);
        [OperationContract]
        _Interface NewInterface1(string key, string type, bool seekFirst);
        /// <summary>
        /// The parameter type is INTERFACE, while the other Interface operations take and return
        /// _Interface.
        /// </summary>
        [OperationContract]
        _Interface NewInterface2(INTERFACE _object);
        [OperationContract]
        ObjectState InsertInterface(_Interface _interface);
        [OperationContract]
        ObjectState UpdateInterface(_Interface _interface);
        [OperationContract]
        ObjectState DeleteInterface(_Interface _interface, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region EqIntX

        /// <summary>
        /// EqIntX offers no field-based Find and no numbered form other than NewEqIntX2. Apart from
        /// the paged query and the key lookup, its records reach the contract only through an
        /// EQINTX object.
        /// </summary>
        [OperationContract]
        EqIntX EQINTXS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        EqIntX FindEqIntXByPK(Guid pk);
        [OperationContract]
        EqIntX NewEqIntX2(EQINTX _object);
        [OperationContract]
        ObjectState InsertEqIntX(EqIntX eqIntX);
        [OperationContract]
        ObjectState UpdateEqIntX(EqIntX eqIntX);
        [OperationContract]
        ObjectState DeleteEqIntX(EqIntX eqIntX, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region EqSPsX

        /// <summary>
        /// EqSPsX has the same reduced set as EqIntX: a paged query, a PK lookup, the 2 form of
        /// New, and Insert, Update and Delete.
        /// </summary>
        [OperationContract]
        EqSPsX EQSPSXS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        EqSPsX FindEqSPsXByPK(Guid pk);
        [OperationContract]
        EqSPsX NewEqSPsX2(EQSPSX _object);
        [OperationContract]
        ObjectState InsertEqSPsX(EqSPsX eqSPsX);
        [OperationContract]
        ObjectState UpdateEqSPsX(EqSPsX eqSPsX);
        [OperationContract]
        ObjectState DeleteEqSPsX(EqSPsX eqSPsX, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region Packer

        [OperationContract]
        Packer PACKERS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        Packer FindPackerByPK(Guid pk);
        [OperationContract]
        Packer FindPackerByKey(string key);
        /// <summary>
        /// The participant-scoped key lookup mirrors Contact's participant-scoped lookup.
        /// NewPacker3 adds the participant Guid and seekFirst to NewPacker1's key and description.
        /// </summary>
        [OperationContract]
        Packer FindPackerByParticipantAndKey(Guid participant, string key);
        [OperationContract]
        Packer NewPacker1(string key, string description);
        [OperationContract]
        Packer NewPacker2(PACKER _object);
        [OperationContract]
        Packer NewPacker3(Guid participant, string key, string description, bool seekFirst);
        [OperationContract]
        ObjectState InsertPacker(Packer packer);
        [OperationContract]
        ObjectState UpdatePacker(Packer packer);
        [OperationContract]
        ObjectState DeletePacker(Packer packer, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region Directory

        /// <summary>
        /// The Directory record type is named _Directory in this contract. It has the short-list
        /// operations but no key lookup; its only field lookup uses the four address strings.
        /// </summary>
        [OperationContract]
        _Directory DIRECTORYS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        NavigatorObjects[] DIRECTORYNavigatorShortList(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        TreeViewObjects[] DIRECTORYTreeViewShortList(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        _Directory FindDirectoryByPK(Guid pk);
        /// <summary>
        /// The order of country, city, zipCode and street is fixed and unchecked. NewDirectory1
        /// takes the same four strings in the same order before seekFirst.
        /// </summary>
        [OperationContract]
        _Directory FindDirectoryByDirectory(string country, string city, string zipCode, string street);
        [OperationContract]
        _Directory NewDirectory1(string country, string city, string zipCode, string street, bool seekFirst);
        [OperationContract]
        _Directory NewDirectory2(DIRECTORY _object);
        [OperationContract]
        ObjectState InsertDirectory(_Directory _directory);
        [OperationContract]
        ObjectState UpdateDirectory(_Directory _directory);
        [OperationContract]
        ObjectState DeleteDirectory(_Directory _directory, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region ObjFunc

        /// <summary>
        /// ObjFunc completes the four *Func groups, which all have the same shape.
        /// </summary>
        [OperationContract]
        ObjFunc OBJFUNCS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        ObjFunc FindObjFuncByPK(Guid pk);
        [OperationContract]
        ObjFunc FindObjFuncByTypeFlag(int typeFlag);
        [OperationContract]
        ObjFunc FindObjFuncByFunction(string function);
        [OperationContract]
        ObjFunc NewObjFunc1(int typeFlag, string function, bool seekFirst);
        [OperationContract]
        ObjFunc NewObjFunc2(OBJFUNC _object);
        [OperationContract]
        ObjectState InsertObjFunc(ObjFunc objFunc);
        [OperationContract]
        ObjectState UpdateObjFunc(ObjFunc objFunc);
        [OperationContract]
        ObjectState DeleteObjFunc(ObjFunc objFunc, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region MetaColumn

        [OperationContract]
        MetaColumn METACOLS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        MetaColumn FindMetaColumnByPK(Guid pk);
        /// <summary>
        /// The lookup pairs a tableDir Guid with a column string. NewMetaColumn1 adds an
        /// indexColumn string that the lookup does not use.
        /// </summary>
        [OperationContract]
        MetaColumn FindMetaColumnByTableDirAndColumn(Guid tableDir, string column);
        [OperationContract]
        MetaColumn NewMetaColumn1(Guid tableDir, string column, string indexColumn, bool seekFirst);
        [OperationContract]
        MetaColumn NewMetaColumn2(METACOL _object);
        [OperationContract]
        ObjectState InsertMetaColumn(MetaColumn metaColumn);
        [OperationContract]
        ObjectState UpdateMetaColumn(MetaColumn metaColumn);
        [OperationContract]
        ObjectState DeleteMetaColumn(MetaColumn metaColumn, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region MetaIndex

        [OperationContract]
        MetaIndex METAIDXS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        MetaIndex FindMetaIndexByPK(Guid pk);
        /// <summary>
        /// objectIndex is declared as object. With the default DataContractSerializer, the value
        /// serializes only if its runtime type is a primitive or a known type; any other type fails
        /// with a serialization error. NewMetaIndex1 takes objectIndex as a string.
        /// </summary>
        [OperationContract]
        MetaIndex FindMetaIndexByObjectIndex(object objectIndex);
        /// <summary>
        /// The six Guids form three pairs, each a table-dir Guid followed by a ref Guid. All six
        /// share one type, so the compiler cannot catch a swapped pair.
        /// </summary>
        [OperationContract]
        MetaIndex FindMetaIndexByObjectReference(Guid objTableDir, Guid objRef, Guid insTableDir, Guid insRef, Guid obsTableDir, Guid obsRef);
        [OperationContract]
        MetaIndex NewMetaIndex1(Guid tableDir, Guid objectId, string objectIndex, bool seekFirst);
        [OperationContract]
        MetaIndex NewMetaIndex2(METAIDX _object);
        [OperationContract]
        ObjectState InsertMetaIndex(MetaIndex metaIndex);
        [OperationContract]
        ObjectState UpdateMetaIndex(MetaIndex metaIndex);
        [OperationContract]
        ObjectState DeleteMetaIndex(MetaIndex metaIndex, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region MetaObject

        [OperationContract]
        MetaObject METAOBJS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        MetaObject FindMetaObjectByPK(Guid pk);
        [OperationContract]
        MetaObject FindMetaObjectByKey(string key);
        /// <summary>
        /// The key lookup also comes in a form scoped by a project Guid placed ahead of the key.
        /// </summary>
        [OperationContract]
        MetaObject FindMetaObjectByProjectAndKey(Guid project, string key);
        /// <summary>
        /// NewMetaObject1 is the only field-based New operation in the contract that takes a
        /// primaryKey argument.
        /// </summary>
        [OperationContract]
        MetaObject NewMetaObject1(Guid primaryKey, Guid objectId, string key, bool seekFirst);
        [OperationContract]
        MetaObject NewMetaObject2(METAOBJ _object);
        [OperationContract]
        ObjectState InsertMetaObject(MetaObject metaObject);
        [OperationContract]
        ObjectState UpdateMetaObject(MetaObject metaObject);
        [OperationContract]
        ObjectState DeleteMetaObject(MetaObject metaObject, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region MLsUdc

        /// <summary>
        /// The operation names drop the leading M that the types carry, for example LSUDCS and
        /// FindLsUdcByPK for MLsUdc. The same holds for the NodUdc, NodUdf, SecUdc and SecUdf
        /// groups.
        /// </summary>
        [OperationContract]
        MLsUdc LSUDCS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        MLsUdc FindLsUdcByPK(Guid pk);
        [OperationContract]
        MLsUdc FindLsUdcByDescription(string description);
        [OperationContract]
        MLsUdc NewLsUdc1(string description, bool seekFirst);
        [OperationContract]
        MLsUdc NewLsUdc2(MLSUDC _object);
        [OperationContract]
        ObjectState InsertLsUdc(MLsUdc mLsUdc);
        [OperationContract]
        ObjectState UpdateLsUdc(MLsUdc mLsUdc);
        [OperationContract]
        ObjectState DeleteLsUdc(MLsUdc mLsUdc, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region MLsUdf

        [OperationContract]
        MLsUdf LSUDFS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        MLsUdf FindLsUdfByPK(Guid pk);
        [OperationContract]
        MLsUdf FindLsUdfByCaption(string caption);
        /// <summary>
        /// udc is a nullable Guid, so the caption lookup can be made without naming a udc.
        /// </summary>
        [OperationContract]
        MLsUdf FindLsUdfByUserDefinedClassAndOrCaption(Guid? udc, string caption);
        /// <summary>
        /// The tdir argument is a non-nullable Guid here, while NewLsUdf4 takes tdir as Guid?. A
        /// lookup must name a tdir, but a create call can pass null.
        /// </summary>
        [OperationContract]
        MLsUdf FindLsUdfByTableDirAndOrUserDefinedClassAndOrCaption(Guid tdir, Guid? udc, string caption);
        [OperationContract]
        MLsUdf NewLsUdf1(string caption, string dataType);
        [OperationContract]
        MLsUdf NewLsUdf2(MLSUDF _object);
        /// <summary>
        /// The four New forms grow in steps. Form 1 takes caption and dataType; form 3 adds udc and
        /// seekFirst; form 4 adds tdir ahead of those. Form 2 takes an MLSUDF object.
        /// </summary>
        [OperationContract]
        MLsUdf NewLsUdf3(Guid? udc, string caption, string dataType, bool seekFirst);
        [OperationContract]
        MLsUdf NewLsUdf4(Guid? tdir, Guid? udc, string caption, string dataType, bool seekFirst);
        [OperationContract]
        ObjectState InsertLsUdf(MLsUdf mLsUdf);
        [OperationContract]
        ObjectState UpdateLsUdf(MLsUdf mLsUdf);
        [OperationContract]
        ObjectState DeleteLsUdf(MLsUdf mLsUdf, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region MNodUdc

        /// <summary>
        /// MNodUdc has the same operation set and parameter lists as MLsUdc and MSecUdc.
        /// </summary>
        [OperationContract]
        MNodUdc NODUDCS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        MNodUdc FindNodUdcByPK(Guid pk);
        [OperationContract]
        MNodUdc FindNodUdcByDescription(string description);
        [OperationContract]
        MNodUdc NewNodUdc1(string description, bool seekFirst);
        [OperationContract]
        MNodUdc NewNodUdc2(MNODUDC _object);
        [OperationContract]
        ObjectState InsertNodUdc(MNodUdc mNodUdc);
        [OperationContract]
        ObjectState UpdateNodUdc(MNodUdc mNodUdc);
        [OperationContract]
        ObjectState DeleteNodUdc(MNodUdc mNodUdc, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region MNodUdf

        /// <summary>
        /// MNodUdf has the same lookup and New variants as MLsUdf, including the non-nullable tdir
        /// in the lookup and the nullable tdir in NewNodUdf4.
        /// </summary>
        [OperationContract]
        MNodUdf NODUDFS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        MNodUdf FindNodUdfByPK(Guid pk);
        [OperationContract]
        MNodUdf FindNodUdfByCaption(string caption);
        [OperationContract]
        MNodUdf FindNodUdfByUserDefinedClassAndOrCaption(Guid? udc, string caption);
        [OperationContract]
        MNodUdf FindNodUdfByTableDirAndOrUserDefinedClassAndOrCaption(Guid tdir, Guid? udc, string caption);
        [OperationContract]
        MNodUdf NewNodUdf1(string caption, string dataType);
        [OperationContract]
        MNodUdf NewNodUdf2(MNODUDF _object);
        [OperationContract]
        MNodUdf NewNodUdf3(Guid? udc, string caption, string dataType, bool seekFirst);
        [OperationContract]
        MNodUdf NewNodUdf4(Guid? tdir, Guid? udc, string caption, string dataType, bool seekFirst);
        [OperationContract]
        ObjectState InsertNodUdf(MNodUdf mNodUdf);
        [OperationContract]
        ObjectState UpdateNodUdf(MNodUdf mNodUdf);
        [OperationContract]
        ObjectState DeleteNodUdf(MNodUdf mNodUdf, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region MSecUdc

        /// <summary>
        /// MSecUdc is the third group with the same shape as MLsUdc.
        /// </summary>
        [OperationContract]
        MSecUdc SECUDCS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        MSecUdc FindSecUdcByPK(Guid pk);
        [OperationContract]
        MSecUdc FindSecUdcByDescription(string description);
        [OperationContract]
        MSecUdc NewSecUdc1(string description, bool seekFirst);
        [OperationContract]
        MSecUdc NewSecUdc2(MSECUDC _object);
        [OperationContract]
        ObjectState InsertSecUdc(MSecUdc mSecUdc);
        [OperationContract]
        ObjectState UpdateSecUdc(MSecUdc mSecUdc);
        [OperationContract]
        ObjectState DeleteSecUdc(MSecUdc mSecUdc, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region MSecUdf

        /// <summary>
        /// MSecUdf has the same lookup and New variants as the other two *Udf groups.
        /// </summary>
        [OperationContract]
        MSecUdf SECUDFS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        MSecUdf FindSecUdfByPK(Guid pk);
        [OperationContract]
        MSecUdf FindSecUdfByCaption(string caption);
        [OperationContract]
        MSecUdf FindSecUdfByUserDefinedClassAndOrCaption(Guid? udc, string caption);
        [OperationContract]
        MSecUdf FindSecUdfByTableDirAndOrUserDefinedClassAndOrCaption(Guid tdir, Guid? udc, string caption);
        [OperationContract]
        MSecUdf NewSecUdf1(string caption, string dataType);
        [OperationContract]
        MSecUdf NewSecUdf2(MSECUDF _object);
        [OperationContract]
        MSecUdf NewSecUdf3(Guid? udc, string caption, string dataType, bool seekFirst);
        [OperationContract]
        MSecUdf NewSecUdf4(Guid? tdir, Guid? udc, string caption, string dataType, bool seekFirst);
        [OperationContract]
        ObjectState InsertSecUdf(MSecUdf mSecUdf);
        [OperationContract]
        ObjectState UpdateSecUdf(MSecUdf mSecUdf);
        [OperationContract]
        ObjectState DeleteSecUdf(MSecUdf mSecUdf, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region MetaClass

        [OperationContract]
        MetaClass METACLASSS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        MetaClass FindMetaClassByPK(Guid pk);
        /// <summary>
        /// The key-and-type lookup also has a form with a template Guid placed ahead of key and
        /// type.
        /// </summary>
        [OperationContract]
        MetaClass FindMetaClassByKeyAndOrType(string key, string type);
        [OperationContract]
        MetaClass FindMetaClassByTemplateAndKeyAndOrType(Guid template, string key, string type);
        /// <summary>
        /// NewMetaClass1 and NewMetaClass3 both take a decimal number that neither lookup uses.
        /// Only the 3 form takes the template Guid and seekFirst.
        /// </summary>
        [OperationContract]
        MetaClass NewMetaClass1(string key, string type, decimal number);
        [OperationContract]
        MetaClass NewMetaClass2(METACLASS _object);
        [OperationContract]
        MetaClass NewMetaClass3(Guid template, string key, string type, decimal number, bool seekFirst);
        [OperationContract]
        ObjectState InsertMetaClass(MetaClass metaClass);
        [OperationContract]
        ObjectState UpdateMetaClass(MetaClass metaClass);
        [OperationContract]
        ObjectState DeleteMetaClass(MetaClass metaClass, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region MetaTrash

        /// <summary>
        /// MetaTrash has no Insert, no Update and no field-based New. Records are reached through
        /// the paged query, the PK lookup, the tableDir-and-record lookup, or NewMetaTrash2.
        /// </summary>
        [OperationContract]
        MetaTrash METATRASHS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        MetaTrash FindMetaTrashByPK(Guid pk);
        /// <summary>
        /// tableDir and record are both Guids, passed in that order.
        /// </summary>
        [OperationContract]
        MetaTrash FindMetaTrashByTableDirAndRecord(Guid tableDir, Guid record);
        [OperationContract]
        MetaTrash NewMetaTrash2(METATRASH _object);
        [OperationContract]
        ObjectState DeleteMetaTrash(MetaTrash metaTrash, DateTime undoPoint, string user, string workstation, int options);
        /// <summary>
        /// UndoMetaTrash takes a BaseObjects and not a MetaTrash. With DataContractSerializer, a
        /// derived type passed here must be declared as a known type, or serialization fails.
        /// </summary>
        [OperationContract]
        ObjectState UndoMetaTrash(BaseObjects _object, DateTime undoPoint, string user, string workstation, int options);
        #endregion
        #region MetaVers

        /// <summary>
        /// The query is named METAVERS, while NewMetaVers2 takes a METAVER. The record type is
        /// MetaVers and its field lookup uses a version string.
        /// </summary>
        [OperationContract]
        MetaVers METAVERS(string criteria, string orderBy, int skip, int take);
        [OperationContract]
        MetaVers FindMetaVersByPK(Guid pk);
        [OperationContract]
        MetaVers FindMetaVersByVersion(string version);
        [OperationContract]
        MetaVers NewMetaVers1(string version, bool seekFirst);
        [OperationContract]
        MetaVers NewMetaVers2(METAVER _object);
        [OperationContract]
        ObjectState InsertMetaVers(MetaVers metaVers);
        [OperationContract]
        ObjectState UpdateMetaVers(MetaVers metaVers);
        [OperationContract]
        ObjectState DeleteMetaVers(MetaVers metaVers, DateTime undoPoint, string user, string workstation, int options);
        #endregion
    }
}
