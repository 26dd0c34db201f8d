/*
 * Exposes the IMetaService operations to client code as ordinary method calls, forwarding each one
 * with its arguments unchanged to the WCF channel that ClientBase<IMetaService> builds for the
 * chosen endpoint. Control flows from a constructor, which only decides how the endpoint and
 * binding are found, into a wrapper whose single statement calls the same-named operation on
 * base.Channel and returns its result. The wrappers keep no state of their own. The only shared
 * state is the channel and its communication state held by the base class, so once that channel
 * has faulted, later calls on the same instance fail and a new client is needed. Most entity types
 * get a list call, finders, New variants, and Insert, Update and Delete calls, alongside a few
 * service-wide calls for version, messages, locking, commit, rollback and counting.
 */
namespace TORLATIX.ValvaRia.Database.MetaService {
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these one-line wrappers instead of stopping
    /// inside them, and GeneratedCode marks the class as tool-produced for System.ServiceModel.
    /// Because it implements IMetaService, an instance can be passed wherever that contract is
    /// expected, for example in place of a test double. As a ClientBase it is also an
    /// ICommunicationObject: it opens its channel when first used and should be closed or aborted
    /// when finished.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MetaServiceClient : System.ServiceModel.ClientBase<IMetaService>, IMetaService {
        /// <summary>
        /// Uses the endpoint for IMetaService from the application configuration file. It does no
        /// work of its own, so a missing or ambiguous endpoint element is reported by the base
        /// class, not here. NoInlining on this and every other member keeps each wrapper as its own
        /// stack frame.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MetaServiceClient() {
        }

        /// <summary>
        /// Picks the configuration endpoint element whose name matches endpointConfigurationName,
        /// taking its address and binding from that element. A name that does not match any element
        /// makes the base constructor throw.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MetaServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }

        /// <summary>
        /// Takes the binding and settings from the named configuration element, but replaces the
        /// configured address with the string remoteAddress. This lets one configuration entry
        /// reach several hosts.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MetaServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        /// <summary>
        /// Works like the string overload, but takes an EndpointAddress object for the address
        /// override, so identity or headers carried by that object go with the address.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MetaServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }

        /// <summary>
        /// Builds the channel purely from code, with no configuration file involved: the given
        /// binding and address decide transport, encoding and destination. Both arguments must
        /// describe the same transport scheme, or opening the channel fails.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MetaServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        /// <summary>
        /// Sends an MSecUdf to the service for update and returns the service's ObjectState instead
        /// of a refreshed object. The caller learns the outcome only from that ObjectState. It is
        /// declared away from the other MSecUdf members, which has no effect: WCF matches calls by
        /// operation, not by position in the class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateSecUdf(TORLATIX.ValvaRia.Business.MSecUdf mSecUdf) {
            // A transport error, timeout or service fault surfaces here as an exception thrown
            // from the channel, not as an ObjectState value.
            return base.Channel.UpdateSecUdf(mSecUdf);
        }

        /// <summary>
        /// Deletes an MSecUdf. Unlike Insert and Update, every Delete in this class also carries
        /// undoPoint, user, workstation and options. All four are forwarded untouched, and this
        /// client never reads or checks the options integer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteSecUdf(TORLATIX.ValvaRia.Business.MSecUdf mSecUdf, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteSecUdf(mSecUdf, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for MetaClass. criteria, orderBy, skip and take go to the service exactly as
        /// given: this client does not parse, check or escape the two strings, and does not clamp
        /// skip or take. Null, empty or negative values are therefore handled, or rejected, by the
        /// service. The result is one MetaClass value, not an array.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaClass METACLASSS(string criteria, string orderBy, int skip, int take) {
            // The call blocks until the channel returns a reply or the binding's send timeout
            // expires.
            return base.Channel.METACLASSS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up a MetaClass by a Guid primary key. Guid.Empty and unknown keys are sent like
        /// any other value, and what comes back for them, including a possible null, is decided by
        /// the service.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaClass FindMetaClassByPK(System.Guid pk) {
            return base.Channel.FindMetaClassByPK(pk);
        }

        /// <summary>
        /// Finder taking a key and a type string. Both strings are forwarded as they are, so any
        /// rule that lets one of them be null or empty must come from the service.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaClass FindMetaClassByKeyAndOrType(string key, string type) {
            return base.Channel.FindMetaClassByKeyAndOrType(key, type);
        }

        /// <summary>
        /// Like the key and type finder, but with an extra template Guid sent first. Argument order
        /// matters: it must match the order of the IMetaService operation.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaClass FindMetaClassByTemplateAndKeyAndOrType(System.Guid template, string key, string type) {
            return base.Channel.FindMetaClassByTemplateAndKeyAndOrType(template, key, type);
        }

        /// <summary>
        /// Creates a MetaClass from a key, a type and a decimal number. The decimal is forwarded
        /// with its full precision; any rounding happens on the service side, not here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaClass NewMetaClass1(string key, string type, decimal number) {
            return base.Channel.NewMetaClass1(key, type, number);
        }

        /// <summary>
        /// Variant that builds a MetaClass from a Data.EF METACLASS entity. The parameter is
        /// spelled _object because object is a C# keyword.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaClass NewMetaClass2(TORLATIX.ValvaRia.Data.EF.METACLASS _object) {
            return base.Channel.NewMetaClass2(_object);
        }

        /// <summary>
        /// The fullest New variant for MetaClass, adding a template Guid and a seekFirst flag to
        /// the fields of NewMetaClass1. seekFirst is passed on unchanged, and its effect is decided
        /// by the service.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaClass NewMetaClass3(System.Guid template, string key, string type, decimal number, bool seekFirst) {
            return base.Channel.NewMetaClass3(template, key, type, number, seekFirst);
        }

        /// <summary>
        /// Inserts a MetaClass and returns an ObjectState. Insert takes only the object, whereas
        /// Delete also needs undo, user and workstation data.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertMetaClass(TORLATIX.ValvaRia.Business.MetaClass metaClass) {
            return base.Channel.InsertMetaClass(metaClass);
        }

        /// <summary>
        /// Updates a MetaClass. As with every Update here, the object itself is the only argument.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateMetaClass(TORLATIX.ValvaRia.Business.MetaClass metaClass) {
            return base.Channel.UpdateMetaClass(metaClass);
        }

        /// <summary>
        /// Deletes a MetaClass. undoPoint is a plain DateTime, not a nullable one, so a value must
        /// always be supplied, even if the service ignores it for some options.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteMetaClass(TORLATIX.ValvaRia.Business.MetaClass metaClass, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteMetaClass(metaClass, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for MetaTrash, with the same forwarding of criteria, orderBy, skip and take as
        /// the other list calls. It returns one MetaTrash value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaTrash METATRASHS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.METATRASHS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up a MetaTrash by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaTrash FindMetaTrashByPK(System.Guid pk) {
            return base.Channel.FindMetaTrashByPK(pk);
        }

        /// <summary>
        /// Finds a MetaTrash by two Guids, tableDir and record, sent in that order. Swapping them
        /// compiles without error because both are Guid, so the caller must keep the order right.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaTrash FindMetaTrashByTableDirAndRecord(System.Guid tableDir, System.Guid record) {
            return base.Channel.FindMetaTrashByTableDirAndRecord(tableDir, record);
        }

        /// <summary>
        /// The only New call for MetaTrash in this class, building one from a Data.EF METATRASH
        /// entity. There is no field-based New1 variant, and no Insert or Update call for
        /// MetaTrash.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaTrash NewMetaTrash2(TORLATIX.ValvaRia.Data.EF.METATRASH _object) {
            return base.Channel.NewMetaTrash2(_object);
        }

        /// <summary>
        /// Deletes a MetaTrash entry, taking the same undo, user, workstation and options arguments
        /// as the other deletes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteMetaTrash(TORLATIX.ValvaRia.Business.MetaTrash metaTrash, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteMetaTrash(metaTrash, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// Undo call taking a BaseObjects value rather than a MetaTrash, together with the same
        /// undoPoint, user, workstation and options as the deletes. It returns an ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UndoMetaTrash(TORLATIX.ValvaRia.Business.BaseObjects _object, System.DateTime undoPoint, string user, string workstation, int options) {
            // The BaseObjects argument is forwarded as the declared type. The channel serializes
            // it according to the contract, so it only succeeds for runtime types the contract
            // knows about.
            return base.Channel.UndoMetaTrash(_object, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for MetaVers. Despite its name it returns a single MetaVers value, like the
        /// other list calls.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaVers METAVERS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.METAVERS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up a MetaVers by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaVers FindMetaVersByPK(System.Guid pk) {
            return base.Channel.FindMetaVersByPK(pk);
        }

        /// <summary>
        /// Finds a MetaVers by its version string, passed unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaVers FindMetaVersByVersion(string version) {
            return base.Channel.FindMetaVersByVersion(version);
        }

        /// <summary>
        /// Creates a MetaVers from a version string and the seekFirst flag. Both values go to the
        /// service untouched.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaVers NewMetaVers1(string version, bool seekFirst) {
            return base.Channel.NewMetaVers1(version, seekFirst);
        }

        /// <summary>
        /// Builds a MetaVers from a Data.EF METAVER entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaVers NewMetaVers2(TORLATIX.ValvaRia.Data.EF.METAVER _object) {
            return base.Channel.NewMetaVers2(_object);
        }

        /// <summary>
        /// Inserts a MetaVers and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertMetaVers(TORLATIX.ValvaRia.Business.MetaVers metaVers) {
            return base.Channel.InsertMetaVers(metaVers);
        }

        /// <summary>
        /// Updates a MetaVers and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateMetaVers(TORLATIX.ValvaRia.Business.MetaVers metaVers) {
            return base.Channel.UpdateMetaVers(metaVers);
        }

        /// <summary>
        /// Deletes a MetaVers with the standard undoPoint, user, workstation and options arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteMetaVers(TORLATIX.ValvaRia.Business.MetaVers metaVers, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteMetaVers(metaVers, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// Deletes an ObjFunc. It sits here, while the rest of the ObjFunc members appear further
        /// down; declaration order does not change how the call is dispatched.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteObjFunc(TORLATIX.ValvaRia.Business.ObjFunc objFunc, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteObjFunc(objFunc, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for MetaColumn, returning a single MetaColumn value and forwarding the paging
        /// arguments untouched.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaColumn METACOLS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.METACOLS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up a MetaColumn by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaColumn FindMetaColumnByPK(System.Guid pk) {
            return base.Channel.FindMetaColumnByPK(pk);
        }

        /// <summary>
        /// Finds a MetaColumn by a tableDir Guid together with a column name string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaColumn FindMetaColumnByTableDirAndColumn(System.Guid tableDir, string column) {
            return base.Channel.FindMetaColumnByTableDirAndColumn(tableDir, column);
        }

        /// <summary>
        /// Creates a MetaColumn from tableDir, column and indexColumn plus seekFirst. column and
        /// indexColumn are both strings, so the compiler will not catch them being swapped.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaColumn NewMetaColumn1(System.Guid tableDir, string column, string indexColumn, bool seekFirst) {
            return base.Channel.NewMetaColumn1(tableDir, column, indexColumn, seekFirst);
        }

        /// <summary>
        /// Builds a MetaColumn from a Data.EF METACOL entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaColumn NewMetaColumn2(TORLATIX.ValvaRia.Data.EF.METACOL _object) {
            return base.Channel.NewMetaColumn2(_object);
        }

        /// <summary>
        /// Inserts a MetaColumn and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertMetaColumn(TORLATIX.ValvaRia.Business.MetaColumn metaColumn) {
            return base.Channel.InsertMetaColumn(metaColumn);
        }

        /// <summary>
        /// Updates a MetaColumn and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateMetaColumn(TORLATIX.ValvaRia.Business.MetaColumn metaColumn) {
            return base.Channel.UpdateMetaColumn(metaColumn);
        }

        /// <summary>
        /// Deletes a MetaColumn with the standard delete arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteMetaColumn(TORLATIX.ValvaRia.Business.MetaColumn metaColumn, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteMetaColumn(metaColumn, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for MetaIndex, returning one MetaIndex value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaIndex METAIDXS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.METAIDXS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up a MetaIndex by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaIndex FindMetaIndexByPK(System.Guid pk) {
            return base.Channel.FindMetaIndexByPK(pk);
        }

        /// <summary>
        /// Finder typed as object rather than a concrete type. Whatever runtime value is passed
        /// must be serializable under the contract's known types, or the channel fails before the
        /// request reaches the service.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaIndex FindMetaIndexByObjectIndex(object objectIndex) {
            return base.Channel.FindMetaIndexByObjectIndex(objectIndex);
        }

        /// <summary>
        /// Finds a MetaIndex by six Guids in three tableDir and reference pairs, prefixed obj, ins
        /// and obs. Every argument is a Guid, so positional mistakes compile silently and must be
        /// avoided by the caller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaIndex FindMetaIndexByObjectReference(System.Guid objTableDir, System.Guid objRef, System.Guid insTableDir, System.Guid insRef, System.Guid obsTableDir, System.Guid obsRef) {
            return base.Channel.FindMetaIndexByObjectReference(objTableDir, objRef, insTableDir, insRef, obsTableDir, obsRef);
        }

        /// <summary>
        /// Creates a MetaIndex from tableDir, objectId, an objectIndex string and seekFirst. Here
        /// objectIndex is a string, while FindMetaIndexByObjectIndex takes object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaIndex NewMetaIndex1(System.Guid tableDir, System.Guid objectId, string objectIndex, bool seekFirst) {
            return base.Channel.NewMetaIndex1(tableDir, objectId, objectIndex, seekFirst);
        }

        /// <summary>
        /// Builds a MetaIndex from a Data.EF METAIDX entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaIndex NewMetaIndex2(TORLATIX.ValvaRia.Data.EF.METAIDX _object) {
            return base.Channel.NewMetaIndex2(_object);
        }

        /// <summary>
        /// Inserts a MetaIndex and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertMetaIndex(TORLATIX.ValvaRia.Business.MetaIndex metaIndex) {
            return base.Channel.InsertMetaIndex(metaIndex);
        }

        /// <summary>
        /// Updates a MetaIndex and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateMetaIndex(TORLATIX.ValvaRia.Business.MetaIndex metaIndex) {
            return base.Channel.UpdateMetaIndex(metaIndex);
        }

        /// <summary>
        /// Deletes a MetaIndex with the standard delete arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteMetaIndex(TORLATIX.ValvaRia.Business.MetaIndex metaIndex, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteMetaIndex(metaIndex, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for MetaObject, returning a single MetaObject value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaObject METAOBJS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.METAOBJS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up a MetaObject by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaObject FindMetaObjectByPK(System.Guid pk) {
            return base.Channel.FindMetaObjectByPK(pk);
        }

        /// <summary>
        /// Finds a MetaObject by key string alone.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaObject FindMetaObjectByKey(string key) {
            return base.Channel.FindMetaObjectByKey(key);
        }

        /// <summary>
        /// Finds a MetaObject by a project Guid plus a key. Unlike FindMetaObjectByKey, this
        /// narrows the lookup by project.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaObject FindMetaObjectByProjectAndKey(System.Guid project, string key) {
            return base.Channel.FindMetaObjectByProjectAndKey(project, key);
        }

        /// <summary>
        /// Creates a MetaObject from a caller-supplied primaryKey Guid, an objectId Guid, a key and
        /// seekFirst. The caller chooses the primary key here instead of leaving that to the
        /// service.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaObject NewMetaObject1(System.Guid primaryKey, System.Guid objectId, string key, bool seekFirst) {
            return base.Channel.NewMetaObject1(primaryKey, objectId, key, seekFirst);
        }

        /// <summary>
        /// Builds a MetaObject from a Data.EF METAOBJ entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MetaObject NewMetaObject2(TORLATIX.ValvaRia.Data.EF.METAOBJ _object) {
            return base.Channel.NewMetaObject2(_object);
        }

        /// <summary>
        /// Inserts a MetaObject and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertMetaObject(TORLATIX.ValvaRia.Business.MetaObject metaObject) {
            return base.Channel.InsertMetaObject(metaObject);
        }

        /// <summary>
        /// Updates a MetaObject and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateMetaObject(TORLATIX.ValvaRia.Business.MetaObject metaObject) {
            return base.Channel.UpdateMetaObject(metaObject);
        }

        /// <summary>
        /// Deletes a MetaObject with the standard delete arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteMetaObject(TORLATIX.ValvaRia.Business.MetaObject metaObject, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteMetaObject(metaObject, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for MLsUdc, returning one MLsUdc value, with criteria and orderBy passed as
        /// raw strings.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MLsUdc LSUDCS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.LSUDCS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up an MLsUdc by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MLsUdc FindLsUdcByPK(System.Guid pk) {
            return base.Channel.FindLsUdcByPK(pk);
        }

        /// <summary>
        /// Finds an MLsUdc by its description string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MLsUdc FindLsUdcByDescription(string description) {
            return base.Channel.FindLsUdcByDescription(description);
        }

        /// <summary>
        /// Creates an MLsUdc from a description and seekFirst.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MLsUdc NewLsUdc1(string description, bool seekFirst) {
            return base.Channel.NewLsUdc1(description, seekFirst);
        }

        /// <summary>
        /// Builds an MLsUdc from a Data.EF MLSUDC entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MLsUdc NewLsUdc2(TORLATIX.ValvaRia.Data.EF.MLSUDC _object) {
            return base.Channel.NewLsUdc2(_object);
        }

        /// <summary>
        /// Inserts an MLsUdc and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertLsUdc(TORLATIX.ValvaRia.Business.MLsUdc mLsUdc) {
            return base.Channel.InsertLsUdc(mLsUdc);
        }

        /// <summary>
        /// Updates an MLsUdc and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateLsUdc(TORLATIX.ValvaRia.Business.MLsUdc mLsUdc) {
            return base.Channel.UpdateLsUdc(mLsUdc);
        }

        /// <summary>
        /// Deletes an MLsUdc with the standard delete arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteLsUdc(TORLATIX.ValvaRia.Business.MLsUdc mLsUdc, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteLsUdc(mLsUdc, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for MLsUdf, returning one MLsUdf value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MLsUdf LSUDFS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.LSUDFS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up an MLsUdf by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MLsUdf FindLsUdfByPK(System.Guid pk) {
            return base.Channel.FindLsUdfByPK(pk);
        }

        /// <summary>
        /// Finds an MLsUdf by caption only.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MLsUdf FindLsUdfByCaption(string caption) {
            return base.Channel.FindLsUdfByCaption(caption);
        }

        /// <summary>
        /// Finds by a nullable udc Guid plus a caption. Passing null for udc is allowed by the
        /// signature and is sent as an absent value, which is different from sending Guid.Empty.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MLsUdf FindLsUdfByUserDefinedClassAndOrCaption(System.Nullable<System.Guid> udc, string caption) {
            return base.Channel.FindLsUdfByUserDefinedClassAndOrCaption(udc, caption);
        }

        /// <summary>
        /// Adds a tdir Guid in front of the udc and caption arguments. tdir is not nullable here,
        /// but it is nullable in NewLsUdf4, so a missing tdir cannot be expressed in this finder.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MLsUdf FindLsUdfByTableDirAndOrUserDefinedClassAndOrCaption(System.Guid tdir, System.Nullable<System.Guid> udc, string caption) {
            return base.Channel.FindLsUdfByTableDirAndOrUserDefinedClassAndOrCaption(tdir, udc, caption);
        }

        /// <summary>
        /// Creates an MLsUdf from a caption and a dataType string, with no class, table or
        /// seekFirst arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MLsUdf NewLsUdf1(string caption, string dataType) {
            return base.Channel.NewLsUdf1(caption, dataType);
        }

        /// <summary>
        /// Builds an MLsUdf from a Data.EF MLSUDF entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MLsUdf NewLsUdf2(TORLATIX.ValvaRia.Data.EF.MLSUDF _object) {
            return base.Channel.NewLsUdf2(_object);
        }

        /// <summary>
        /// Creates an MLsUdf tied to an optional udc Guid, with caption, dataType and seekFirst.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MLsUdf NewLsUdf3(System.Nullable<System.Guid> udc, string caption, string dataType, bool seekFirst) {
            return base.Channel.NewLsUdf3(udc, caption, dataType, seekFirst);
        }

        /// <summary>
        /// The widest New variant for MLsUdf: both tdir and udc are nullable, so either can be left
        /// out by passing null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MLsUdf NewLsUdf4(System.Nullable<System.Guid> tdir, System.Nullable<System.Guid> udc, string caption, string dataType, bool seekFirst) {
            return base.Channel.NewLsUdf4(tdir, udc, caption, dataType, seekFirst);
        }

        /// <summary>
        /// Inserts an MLsUdf and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertLsUdf(TORLATIX.ValvaRia.Business.MLsUdf mLsUdf) {
            return base.Channel.InsertLsUdf(mLsUdf);
        }

        /// <summary>
        /// Updates an MLsUdf and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateLsUdf(TORLATIX.ValvaRia.Business.MLsUdf mLsUdf) {
            return base.Channel.UpdateLsUdf(mLsUdf);
        }

        /// <summary>
        /// Deletes an MLsUdf with the standard delete arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteLsUdf(TORLATIX.ValvaRia.Business.MLsUdf mLsUdf, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteLsUdf(mLsUdf, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for MNodUdc, returning one MNodUdc value. Its members mirror the MLsUdc ones
        /// with the same parameter shapes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MNodUdc NODUDCS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.NODUDCS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up an MNodUdc by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MNodUdc FindNodUdcByPK(System.Guid pk) {
            return base.Channel.FindNodUdcByPK(pk);
        }

        /// <summary>
        /// Finds an MNodUdc by description.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MNodUdc FindNodUdcByDescription(string description) {
            return base.Channel.FindNodUdcByDescription(description);
        }

        /// <summary>
        /// Creates an MNodUdc from a description and seekFirst.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MNodUdc NewNodUdc1(string description, bool seekFirst) {
            return base.Channel.NewNodUdc1(description, seekFirst);
        }

        /// <summary>
        /// Builds an MNodUdc from a Data.EF MNODUDC entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MNodUdc NewNodUdc2(TORLATIX.ValvaRia.Data.EF.MNODUDC _object) {
            return base.Channel.NewNodUdc2(_object);
        }

        /// <summary>
        /// Inserts an MNodUdc and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertNodUdc(TORLATIX.ValvaRia.Business.MNodUdc mNodUdc) {
            return base.Channel.InsertNodUdc(mNodUdc);
        }

        /// <summary>
        /// Updates an MNodUdc and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateNodUdc(TORLATIX.ValvaRia.Business.MNodUdc mNodUdc) {
            return base.Channel.UpdateNodUdc(mNodUdc);
        }

        /// <summary>
        /// Deletes an MNodUdc with the standard delete arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteNodUdc(TORLATIX.ValvaRia.Business.MNodUdc mNodUdc, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteNodUdc(mNodUdc, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for MNodUdf, returning one MNodUdf value. Its member set matches MLsUdf's one
        /// for one.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MNodUdf NODUDFS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.NODUDFS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up an MNodUdf by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MNodUdf FindNodUdfByPK(System.Guid pk) {
            return base.Channel.FindNodUdfByPK(pk);
        }

        /// <summary>
        /// Finds an MNodUdf by caption only.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MNodUdf FindNodUdfByCaption(string caption) {
            return base.Channel.FindNodUdfByCaption(caption);
        }

        /// <summary>
        /// Finds by a nullable udc and a caption. A null udc is sent as no value, not as an empty
        /// Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MNodUdf FindNodUdfByUserDefinedClassAndOrCaption(System.Nullable<System.Guid> udc, string caption) {
            return base.Channel.FindNodUdfByUserDefinedClassAndOrCaption(udc, caption);
        }

        /// <summary>
        /// tdir is a plain Guid here, while udc stays nullable, matching the MLsUdf finder of the
        /// same shape.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MNodUdf FindNodUdfByTableDirAndOrUserDefinedClassAndOrCaption(System.Guid tdir, System.Nullable<System.Guid> udc, string caption) {
            return base.Channel.FindNodUdfByTableDirAndOrUserDefinedClassAndOrCaption(tdir, udc, caption);
        }

        /// <summary>
        /// Creates an MNodUdf from a caption and a dataType.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MNodUdf NewNodUdf1(string caption, string dataType) {
            return base.Channel.NewNodUdf1(caption, dataType);
        }

        /// <summary>
        /// Builds an MNodUdf from a Data.EF MNODUDF entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MNodUdf NewNodUdf2(TORLATIX.ValvaRia.Data.EF.MNODUDF _object) {
            return base.Channel.NewNodUdf2(_object);
        }

        /// <summary>
        /// Creates an MNodUdf with an optional udc, caption, dataType and seekFirst.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MNodUdf NewNodUdf3(System.Nullable<System.Guid> udc, string caption, string dataType, bool seekFirst) {
            return base.Channel.NewNodUdf3(udc, caption, dataType, seekFirst);
        }

        /// <summary>
        /// Creates an MNodUdf where both tdir and udc may be null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MNodUdf NewNodUdf4(System.Nullable<System.Guid> tdir, System.Nullable<System.Guid> udc, string caption, string dataType, bool seekFirst) {
            return base.Channel.NewNodUdf4(tdir, udc, caption, dataType, seekFirst);
        }

        /// <summary>
        /// Inserts an MNodUdf and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertNodUdf(TORLATIX.ValvaRia.Business.MNodUdf mNodUdf) {
            return base.Channel.InsertNodUdf(mNodUdf);
        }

        /// <summary>
        /// Updates an MNodUdf and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateNodUdf(TORLATIX.ValvaRia.Business.MNodUdf mNodUdf) {
            return base.Channel.UpdateNodUdf(mNodUdf);
        }

        /// <summary>
        /// Deletes an MNodUdf with the standard delete arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteNodUdf(TORLATIX.ValvaRia.Business.MNodUdf mNodUdf, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteNodUdf(mNodUdf, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for MSecUdc, returning one MSecUdc value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MSecUdc SECUDCS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.SECUDCS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up an MSecUdc by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MSecUdc FindSecUdcByPK(System.Guid pk) {
            return base.Channel.FindSecUdcByPK(pk);
        }

        /// <summary>
        /// Finds an MSecUdc by description.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MSecUdc FindSecUdcByDescription(string description) {
            return base.Channel.FindSecUdcByDescription(description);
        }

        /// <summary>
        /// Creates an MSecUdc from a description and seekFirst.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MSecUdc NewSecUdc1(string description, bool seekFirst) {
            return base.Channel.NewSecUdc1(description, seekFirst);
        }

        /// <summary>
        /// Builds an MSecUdc from a Data.EF MSECUDC entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MSecUdc NewSecUdc2(TORLATIX.ValvaRia.Data.EF.MSECUDC _object) {
            return base.Channel.NewSecUdc2(_object);
        }

        /// <summary>
        /// Inserts an MSecUdc and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertSecUdc(TORLATIX.ValvaRia.Business.MSecUdc mSecUdc) {
            return base.Channel.InsertSecUdc(mSecUdc);
        }

        /// <summary>
        /// Updates an MSecUdc and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateSecUdc(TORLATIX.ValvaRia.Business.MSecUdc mSecUdc) {
            return base.Channel.UpdateSecUdc(mSecUdc);
        }

        /// <summary>
        /// Deletes an MSecUdc with the standard delete arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteSecUdc(TORLATIX.ValvaRia.Business.MSecUdc mSecUdc, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteSecUdc(mSecUdc, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for MSecUdf, returning one MSecUdf value. Update and Delete for MSecUdf are
        /// the first two members of the class rather than members of this group.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MSecUdf SECUDFS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.SECUDFS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up an MSecUdf by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MSecUdf FindSecUdfByPK(System.Guid pk) {
            return base.Channel.FindSecUdfByPK(pk);
        }

        /// <summary>
        /// Finds an MSecUdf by caption.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MSecUdf FindSecUdfByCaption(string caption) {
            return base.Channel.FindSecUdfByCaption(caption);
        }

        /// <summary>
        /// Finds by a nullable udc and a caption.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MSecUdf FindSecUdfByUserDefinedClassAndOrCaption(System.Nullable<System.Guid> udc, string caption) {
            return base.Channel.FindSecUdfByUserDefinedClassAndOrCaption(udc, caption);
        }

        /// <summary>
        /// Finds by a required tdir Guid, an optional udc and a caption.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MSecUdf FindSecUdfByTableDirAndOrUserDefinedClassAndOrCaption(System.Guid tdir, System.Nullable<System.Guid> udc, string caption) {
            return base.Channel.FindSecUdfByTableDirAndOrUserDefinedClassAndOrCaption(tdir, udc, caption);
        }

        /// <summary>
        /// Creates an MSecUdf from a caption and a dataType.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MSecUdf NewSecUdf1(string caption, string dataType) {
            return base.Channel.NewSecUdf1(caption, dataType);
        }

        /// <summary>
        /// Builds an MSecUdf from a Data.EF MSECUDF entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MSecUdf NewSecUdf2(TORLATIX.ValvaRia.Data.EF.MSECUDF _object) {
            return base.Channel.NewSecUdf2(_object);
        }

        /// <summary>
        /// Creates an MSecUdf with an optional udc, caption, dataType and seekFirst.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MSecUdf NewSecUdf3(System.Nullable<System.Guid> udc, string caption, string dataType, bool seekFirst) {
            return base.Channel.NewSecUdf3(udc, caption, dataType, seekFirst);
        }

        /// <summary>
        /// Creates an MSecUdf with optional tdir and udc.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.MSecUdf NewSecUdf4(System.Nullable<System.Guid> tdir, System.Nullable<System.Guid> udc, string caption, string dataType, bool seekFirst) {
            return base.Channel.NewSecUdf4(tdir, udc, caption, dataType, seekFirst);
        }

        /// <summary>
        /// Inserts an MSecUdf. The matching UpdateSecUdf and DeleteSecUdf wrappers are declared at
        /// the top of the class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertSecUdf(TORLATIX.ValvaRia.Business.MSecUdf mSecUdf) {
            return base.Channel.InsertSecUdf(mSecUdf);
        }

        /// <summary>
        /// Updates an Equipment. The rest of the Equipment members, including InsertEquipment, are
        /// at the end of the class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateEquipment(TORLATIX.ValvaRia.Business.Equipment equipment) {
            return base.Channel.UpdateEquipment(equipment);
        }

        /// <summary>
        /// Deletes an Equipment with the standard undoPoint, user, workstation and options
        /// arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteEquipment(TORLATIX.ValvaRia.Business.Equipment equipment, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteEquipment(equipment, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for EqFunc, returning one EqFunc value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.EqFunc EQFUNCS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.EQFUNCS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up an EqFunc by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.EqFunc FindEqFuncByPK(System.Guid pk) {
            return base.Channel.FindEqFuncByPK(pk);
        }

        /// <summary>
        /// Finds an EqFunc by an integer typeFlag. The int is sent as given, and what a particular
        /// value selects is decided by the service.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.EqFunc FindEqFuncByTypeFlag(int typeFlag) {
            return base.Channel.FindEqFuncByTypeFlag(typeFlag);
        }

        /// <summary>
        /// Finds an EqFunc by its function string. The parameter name function is not a C# keyword,
        /// so it needs no underscore.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.EqFunc FindEqFuncByFunction(string function) {
            return base.Channel.FindEqFuncByFunction(function);
        }

        /// <summary>
        /// Creates an EqFunc from a typeFlag, a function and seekFirst. ObjFunc, PartFunc and
        /// OpFunc have the same New1 shape.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.EqFunc NewEqFunc1(int typeFlag, string function, bool seekFirst) {
            return base.Channel.NewEqFunc1(typeFlag, function, seekFirst);
        }

        /// <summary>
        /// Builds an EqFunc from a Data.EF EQFUNC entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.EqFunc NewEqFunc2(TORLATIX.ValvaRia.Data.EF.EQFUNC _object) {
            return base.Channel.NewEqFunc2(_object);
        }

        /// <summary>
        /// Inserts an EqFunc and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertEqFunc(TORLATIX.ValvaRia.Business.EqFunc eqFunc) {
            return base.Channel.InsertEqFunc(eqFunc);
        }

        /// <summary>
        /// Updates an EqFunc and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateEqFunc(TORLATIX.ValvaRia.Business.EqFunc eqFunc) {
            return base.Channel.UpdateEqFunc(eqFunc);
        }

        /// <summary>
        /// Deletes an EqFunc with the standard delete arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteEqFunc(TORLATIX.ValvaRia.Business.EqFunc eqFunc, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteEqFunc(eqFunc, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for EqOpX, returning one EqOpX value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.EqOpX EQOPXS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.EQOPXS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up an EqOpX by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.EqOpX FindEqOpXByPK(System.Guid pk) {
            return base.Channel.FindEqOpXByPK(pk);
        }

        /// <summary>
        /// Finds an EqOpX by an equipment Guid and an operator Guid. The second is spelled
        /// _operator because operator is a C# keyword.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.EqOpX FindEqOpXByEquipmentAndOperator(System.Guid equipment, System.Guid _operator) {
            return base.Channel.FindEqOpXByEquipmentAndOperator(equipment, _operator);
        }

        /// <summary>
        /// Creates an EqOpX from the equipment and operator Guids, an asType string and seekFirst.
        /// Both Guids share a type, so their order is not checked by the compiler.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.EqOpX NewEqOpX1(System.Guid equipment, System.Guid _operator, string asType, bool seekFirst) {
            return base.Channel.NewEqOpX1(equipment, _operator, asType, seekFirst);
        }

        /// <summary>
        /// Builds an EqOpX from a Data.EF EQOPX entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.EqOpX NewEqOpX2(TORLATIX.ValvaRia.Data.EF.EQOPX _object) {
            return base.Channel.NewEqOpX2(_object);
        }

        /// <summary>
        /// Inserts an EqOpX and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertEqOpX(TORLATIX.ValvaRia.Business.EqOpX eqOpX) {
            return base.Channel.InsertEqOpX(eqOpX);
        }

        /// <summary>
        /// Updates an EqOpX and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateEqOpX(TORLATIX.ValvaRia.Business.EqOpX eqOpX) {
            return base.Channel.UpdateEqOpX(eqOpX);
        }

        /// <summary>
        /// Deletes an EqOpX with the standard delete arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteEqOpX(TORLATIX.ValvaRia.Business.EqOpX eqOpX, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteEqOpX(eqOpX, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for EqSensor, returning one EqSensor value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.EqSensor EQSENSS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.EQSENSS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up an EqSensor by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.EqSensor FindEqSensorByPK(System.Guid pk) {
            return base.Channel.FindEqSensorByPK(pk);
        }

        /// <summary>
        /// Finds an EqSensor by key and type strings, with no equipment filter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.EqSensor FindEqSensorByKeyAndOrType(string key, string type) {
            return base.Channel.FindEqSensorByKeyAndOrType(key, type);
        }

        /// <summary>
        /// Same as the key and type finder, but first narrows by an equipment Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.EqSensor FindEqSensorByEquipmentAndKeyAndOrType(System.Guid equipment, string key, string type) {
            return base.Channel.FindEqSensorByEquipmentAndKeyAndOrType(equipment, key, type);
        }

        /// <summary>
        /// Creates an EqSensor from just a key and a type.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.EqSensor NewEqSensor1(string key, string type) {
            return base.Channel.NewEqSensor1(key, type);
        }

        /// <summary>
        /// Builds an EqSensor from a Data.EF EQSENS entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.EqSensor NewEqSensor2(TORLATIX.ValvaRia.Data.EF.EQSENS _object) {
            return base.Channel.NewEqSensor2(_object);
        }

        /// <summary>
        /// Creates an EqSensor attached to an equipment Guid, with key, type and seekFirst.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.EqSensor NewEqSensor3(System.Guid equipment, string key, string type, bool seekFirst) {
            return base.Channel.NewEqSensor3(equipment, key, type, seekFirst);
        }

        /// <summary>
        /// Inserts an EqSensor and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertEqSensor(TORLATIX.ValvaRia.Business.EqSensor eqSensor) {
            return base.Channel.InsertEqSensor(eqSensor);
        }

        /// <summary>
        /// Updates an EqSensor and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateEqSensor(TORLATIX.ValvaRia.Business.EqSensor eqSensor) {
            return base.Channel.UpdateEqSensor(eqSensor);
        }

        /// <summary>
        /// Deletes an EqSensor with the standard delete arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteEqSensor(TORLATIX.ValvaRia.Business.EqSensor eqSensor, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteEqSensor(eqSensor, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for PitStandard, returning one PitStandard value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.PitStandard PITSTDS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.PITSTDS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up a PitStandard by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.PitStandard FindPitStandardByPK(System.Guid pk) {
            return base.Channel.FindPitStandardByPK(pk);
        }

        /// <summary>
        /// Finds a PitStandard by key.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.PitStandard FindPitStandardByKey(string key) {
            return base.Channel.FindPitStandardByKey(key);
        }

        /// <summary>
        /// Creates a PitStandard from a key, a description and seekFirst.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.PitStandard NewPitStandard1(string key, string description, bool seekFirst) {
            return base.Channel.NewPitStandard1(key, description, seekFirst);
        }

        /// <summary>
        /// Builds a PitStandard from a Data.EF PITSTD entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.PitStandard NewPitStandard2(TORLATIX.ValvaRia.Data.EF.PITSTD _object) {
            return base.Channel.NewPitStandard2(_object);
        }

        /// <summary>
        /// Inserts a PitStandard and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertPitStandard(TORLATIX.ValvaRia.Business.PitStandard pitStandard) {
            return base.Channel.InsertPitStandard(pitStandard);
        }

        /// <summary>
        /// Updates a PitStandard and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdatePitStandard(TORLATIX.ValvaRia.Business.PitStandard pitStandard) {
            return base.Channel.UpdatePitStandard(pitStandard);
        }

        /// <summary>
        /// Deletes a PitStandard with the standard delete arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeletePitStandard(TORLATIX.ValvaRia.Business.PitStandard pitStandard, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeletePitStandard(pitStandard, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for the _Interface business type, returning one _Interface value. The business
        /// type carries a leading underscore, but the service operation names here use Interface
        /// without it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Interface INTERFACES(string criteria, string orderBy, int skip, int take) {
            return base.Channel.INTERFACES(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up an _Interface by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Interface FindInterfaceByPK(System.Guid pk) {
            return base.Channel.FindInterfaceByPK(pk);
        }

        /// <summary>
        /// Finds an _Interface by key and type strings.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Interface FindInterfaceByKeyAndOrType(string key, string type) {
            return base.Channel.FindInterfaceByKeyAndOrType(key, type);
        }

        /// <summary>
        /// Creates an _Interface from a key, a type and seekFirst.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Interface NewInterface1(string key, string type, bool seekFirst) {
            return base.Channel.NewInterface1(key, type, seekFirst);
        }

        /// <summary>
        /// Builds an _Interface from a Data.EF INTERFACE entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Interface NewInterface2(TORLATIX.ValvaRia.Data.EF.INTERFACE _object) {
            return base.Channel.NewInterface2(_object);
        }

        /// <summary>
        /// Inserts an _Interface. The parameter is spelled _interface because interface is a C#
        /// keyword.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertInterface(TORLATIX.ValvaRia.Business._Interface _interface) {
            return base.Channel.InsertInterface(_interface);
        }

        /// <summary>
        /// Updates an _Interface and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateInterface(TORLATIX.ValvaRia.Business._Interface _interface) {
            return base.Channel.UpdateInterface(_interface);
        }

        /// <summary>
        /// Deletes an _Interface with the standard delete arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteInterface(TORLATIX.ValvaRia.Business._Interface _interface, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteInterface(_interface, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for EqIntX, returning one EqIntX value. This group has no field-based finder
        /// or New1 variant, only the primary-key lookup and the entity-based New2.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.EqIntX EQINTXS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.EQINTXS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up an EqIntX by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.EqIntX FindEqIntXByPK(System.Guid pk) {
            return base.Channel.FindEqIntXByPK(pk);
        }

        /// <summary>
        /// Builds an EqIntX from a Data.EF EQINTX entity, the only New variant offered for it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.EqIntX NewEqIntX2(TORLATIX.ValvaRia.Data.EF.EQINTX _object) {
            return base.Channel.NewEqIntX2(_object);
        }

        /// <summary>
        /// Inserts an EqIntX and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertEqIntX(TORLATIX.ValvaRia.Business.EqIntX eqIntX) {
            return base.Channel.InsertEqIntX(eqIntX);
        }

        /// <summary>
        /// Updates an EqIntX and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateEqIntX(TORLATIX.ValvaRia.Business.EqIntX eqIntX) {
            return base.Channel.UpdateEqIntX(eqIntX);
        }

        /// <summary>
        /// Deletes an EqIntX with the standard delete arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteEqIntX(TORLATIX.ValvaRia.Business.EqIntX eqIntX, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteEqIntX(eqIntX, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for EqSPsX, returning one EqSPsX value. Like EqIntX, it offers only a
        /// primary-key finder and the entity-based New2.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.EqSPsX EQSPSXS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.EQSPSXS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up an EqSPsX by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.EqSPsX FindEqSPsXByPK(System.Guid pk) {
            return base.Channel.FindEqSPsXByPK(pk);
        }

        /// <summary>
        /// Builds an EqSPsX from a Data.EF EQSPSX entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.EqSPsX NewEqSPsX2(TORLATIX.ValvaRia.Data.EF.EQSPSX _object) {
            return base.Channel.NewEqSPsX2(_object);
        }

        /// <summary>
        /// Inserts an EqSPsX and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertEqSPsX(TORLATIX.ValvaRia.Business.EqSPsX eqSPsX) {
            return base.Channel.InsertEqSPsX(eqSPsX);
        }

        /// <summary>
        /// Updates an EqSPsX and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateEqSPsX(TORLATIX.ValvaRia.Business.EqSPsX eqSPsX) {
            return base.Channel.UpdateEqSPsX(eqSPsX);
        }

        /// <summary>
        /// Deletes an EqSPsX with the standard delete arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteEqSPsX(TORLATIX.ValvaRia.Business.EqSPsX eqSPsX, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteEqSPsX(eqSPsX, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for Packer, returning one Packer value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Packer PACKERS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.PACKERS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up a Packer by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Packer FindPackerByPK(System.Guid pk) {
            return base.Channel.FindPackerByPK(pk);
        }

        /// <summary>
        /// Finds a Packer by key alone.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Packer FindPackerByKey(string key) {
            return base.Channel.FindPackerByKey(key);
        }

        /// <summary>
        /// Finds a Packer by key within a participant Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Packer FindPackerByParticipantAndKey(System.Guid participant, string key) {
            return base.Channel.FindPackerByParticipantAndKey(participant, key);
        }

        /// <summary>
        /// Creates a Packer from a key and a description, with no participant or seekFirst.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Packer NewPacker1(string key, string description) {
            return base.Channel.NewPacker1(key, description);
        }

        /// <summary>
        /// Builds a Packer from a Data.EF PACKER entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Packer NewPacker2(TORLATIX.ValvaRia.Data.EF.PACKER _object) {
            return base.Channel.NewPacker2(_object);
        }

        /// <summary>
        /// Creates a Packer belonging to a participant Guid, with key, description and seekFirst.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Packer NewPacker3(System.Guid participant, string key, string description, bool seekFirst) {
            return base.Channel.NewPacker3(participant, key, description, seekFirst);
        }

        /// <summary>
        /// Inserts a Packer and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertPacker(TORLATIX.ValvaRia.Business.Packer packer) {
            return base.Channel.InsertPacker(packer);
        }

        /// <summary>
        /// Updates a Packer and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdatePacker(TORLATIX.ValvaRia.Business.Packer packer) {
            return base.Channel.UpdatePacker(packer);
        }

        /// <summary>
        /// Deletes a Packer with the standard delete arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeletePacker(TORLATIX.ValvaRia.Business.Packer packer, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeletePacker(packer, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for _Directory, returning one _Directory value. The two calls after it return
        /// arrays instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Directory DIRECTORYS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.DIRECTORYS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Returns a NavigatorObjects array built from the same criteria, orderBy, skip and take
        /// arguments as the full list call. Only the Directory, Participant, Operator and Equipment
        /// groups offer these array-returning short lists.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NavigatorObjects[] DIRECTORYNavigatorShortList(string criteria, string orderBy, int skip, int take) {
            return base.Channel.DIRECTORYNavigatorShortList(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Returns a TreeViewObjects array for the same four arguments. The criteria and orderBy
        /// strings are passed through here exactly as in the other list calls.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TreeViewObjects[] DIRECTORYTreeViewShortList(string criteria, string orderBy, int skip, int take) {
            return base.Channel.DIRECTORYTreeViewShortList(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up a _Directory by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Directory FindDirectoryByPK(System.Guid pk) {
            return base.Channel.FindDirectoryByPK(pk);
        }

        /// <summary>
        /// Finds a _Directory by four strings in the order country, city, zipCode, street. All four
        /// are strings, so a misplaced argument compiles and is sent as is.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Directory FindDirectoryByDirectory(string country, string city, string zipCode, string street) {
            return base.Channel.FindDirectoryByDirectory(country, city, zipCode, street);
        }

        /// <summary>
        /// Creates a _Directory from the same four strings plus seekFirst.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Directory NewDirectory1(string country, string city, string zipCode, string street, bool seekFirst) {
            return base.Channel.NewDirectory1(country, city, zipCode, street, seekFirst);
        }

        /// <summary>
        /// Builds a _Directory from a Data.EF DIRECTORY entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Directory NewDirectory2(TORLATIX.ValvaRia.Data.EF.DIRECTORY _object) {
            return base.Channel.NewDirectory2(_object);
        }

        /// <summary>
        /// Inserts a _Directory and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertDirectory(TORLATIX.ValvaRia.Business._Directory _directory) {
            return base.Channel.InsertDirectory(_directory);
        }

        /// <summary>
        /// Updates a _Directory and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateDirectory(TORLATIX.ValvaRia.Business._Directory _directory) {
            return base.Channel.UpdateDirectory(_directory);
        }

        /// <summary>
        /// Deletes a _Directory with the standard delete arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteDirectory(TORLATIX.ValvaRia.Business._Directory _directory, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteDirectory(_directory, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for ObjFunc, returning one ObjFunc value. DeleteObjFunc is declared earlier in
        /// the class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjFunc OBJFUNCS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.OBJFUNCS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up an ObjFunc by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjFunc FindObjFuncByPK(System.Guid pk) {
            return base.Channel.FindObjFuncByPK(pk);
        }

        /// <summary>
        /// Finds an ObjFunc by its integer typeFlag.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjFunc FindObjFuncByTypeFlag(int typeFlag) {
            return base.Channel.FindObjFuncByTypeFlag(typeFlag);
        }

        /// <summary>
        /// Finds an ObjFunc by its function string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjFunc FindObjFuncByFunction(string function) {
            return base.Channel.FindObjFuncByFunction(function);
        }

        /// <summary>
        /// Creates an ObjFunc from a typeFlag, a function and seekFirst.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjFunc NewObjFunc1(int typeFlag, string function, bool seekFirst) {
            return base.Channel.NewObjFunc1(typeFlag, function, seekFirst);
        }

        /// <summary>
        /// Builds an ObjFunc from a Data.EF OBJFUNC entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjFunc NewObjFunc2(TORLATIX.ValvaRia.Data.EF.OBJFUNC _object) {
            return base.Channel.NewObjFunc2(_object);
        }

        /// <summary>
        /// Inserts an ObjFunc and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertObjFunc(TORLATIX.ValvaRia.Business.ObjFunc objFunc) {
            return base.Channel.InsertObjFunc(objFunc);
        }

        /// <summary>
        /// Updates an ObjFunc and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateObjFunc(TORLATIX.ValvaRia.Business.ObjFunc objFunc) {
            return base.Channel.UpdateObjFunc(objFunc);
        }

        /// <summary>
        /// Asks the service for its version as a string. It takes no arguments, so it is a cheap
        /// way to check that the endpoint and binding work before issuing heavier calls.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ServiceVersion() {
            // The first call on a new client opens the channel implicitly, so connection and
            // security errors may first show up on whichever call comes first, even this one.
            return base.Channel.ServiceVersion();
        }

        /// <summary>
        /// Sends a string to the service and returns nothing. A void return gives the caller no
        /// status value, so failures show up only as exceptions from the channel.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Message(string message1) {
            base.Channel.Message(message1);
        }

        /// <summary>
        /// Fetches a string from the service with no arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetMessage() {
            return base.Channel.GetMessage();
        }

        /// <summary>
        /// Lock takes a non-nullable Guid and returns an ObjectState. Commit and Rollback accept a
        /// nullable Guid of the same kind, so a caller can hand them the Guid used here or null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState Lock(System.Guid lockGuid) {
            return base.Channel.Lock(lockGuid);
        }

        /// <summary>
        /// Commit takes an integer options value, a tracePoint string and a nullable lockGuid, all
        /// forwarded unchanged. A null lockGuid is sent as no value, which differs from Guid.Empty.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState Commit(int options, string tracePoint, System.Nullable<System.Guid> lockGuid) {
            return base.Channel.Commit(options, tracePoint, lockGuid);
        }

        /// <summary>
        /// Rollback has the same parameter list as Commit and forwards it the same way.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState Rollback(int options, string tracePoint, System.Nullable<System.Guid> lockGuid) {
            return base.Channel.Rollback(options, tracePoint, lockGuid);
        }

        /// <summary>
        /// Counts by a typeName string and a criteria string. The result comes back as an
        /// ObjectState, not as a numeric type, so the count must be read from that object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState Count(string typeName, string criteria) {
            return base.Channel.Count(typeName, criteria);
        }

        /// <summary>
        /// Takes only a typeName string. Like Count, it returns an ObjectState instead of a number.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState MaxSortOrder(string typeName) {
            return base.Channel.MaxSortOrder(typeName);
        }

        /// <summary>
        /// List call for TermsOfPayment, returning one TermsOfPayment value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TermsOfPayment TOFPS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.TOFPS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up a TermsOfPayment by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TermsOfPayment FindTermsOfPaymentByPK(System.Guid pk) {
            return base.Channel.FindTermsOfPaymentByPK(pk);
        }

        /// <summary>
        /// Finds by an integer term and a decimal discount. The decimal is sent with its exact
        /// value, so a match on the service side depends on the precision the caller supplies.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TermsOfPayment FindTermsOfPaymentByTermAndDiscount(int term, decimal discount) {
            return base.Channel.FindTermsOfPaymentByTermAndDiscount(term, discount);
        }

        /// <summary>
        /// Creates a TermsOfPayment from a term, a discount, a text and seekFirst.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TermsOfPayment NewTermsOfPayment1(int term, decimal discount, string text, bool seekFirst) {
            return base.Channel.NewTermsOfPayment1(term, discount, text, seekFirst);
        }

        /// <summary>
        /// Builds a TermsOfPayment from a Data.EF TOFP entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TermsOfPayment NewTermsOfPayment2(TORLATIX.ValvaRia.Data.EF.TOFP _object) {
            return base.Channel.NewTermsOfPayment2(_object);
        }

        /// <summary>
        /// Inserts a TermsOfPayment and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertTermsOfPayment(TORLATIX.ValvaRia.Business.TermsOfPayment termsOfPayment) {
            return base.Channel.InsertTermsOfPayment(termsOfPayment);
        }

        /// <summary>
        /// Updates a TermsOfPayment and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateTermsOfPayment(TORLATIX.ValvaRia.Business.TermsOfPayment termsOfPayment) {
            return base.Channel.UpdateTermsOfPayment(termsOfPayment);
        }

        /// <summary>
        /// Deletes a TermsOfPayment with the standard delete arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteTermsOfPayment(TORLATIX.ValvaRia.Business.TermsOfPayment termsOfPayment, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteTermsOfPayment(termsOfPayment, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for Participant, returning one Participant value. The next two members give
        /// array views of the same query arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Participant PARTICIPANTS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.PARTICIPANTS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Returns a NavigatorObjects array for participants, with the paging and filter strings
        /// forwarded untouched.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NavigatorObjects[] PARTICIPANTNavigatorShortList(string criteria, string orderBy, int skip, int take) {
            return base.Channel.PARTICIPANTNavigatorShortList(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Returns a TreeViewObjects array for participants.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TreeViewObjects[] PARTICIPANTTreeViewShortList(string criteria, string orderBy, int skip, int take) {
            return base.Channel.PARTICIPANTTreeViewShortList(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up a Participant by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Participant FindParticipantByPK(System.Guid pk) {
            return base.Channel.FindParticipantByPK(pk);
        }

        /// <summary>
        /// Finds a Participant by key.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Participant FindParticipantByKey(string key) {
            return base.Channel.FindParticipantByKey(key);
        }

        /// <summary>
        /// Finds a Participant by four strings in the order name, address, city, type, with no key.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Participant FindParticipantByParticipant(string name, string address, string city, string type) {
            return base.Channel.FindParticipantByParticipant(name, address, city, type);
        }

        /// <summary>
        /// Creates a Participant from a key, the same four strings and seekFirst. The order is key,
        /// name, address, city, type.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Participant NewParticipant1(string key, string name, string address, string city, string type, bool seekFirst) {
            return base.Channel.NewParticipant1(key, name, address, city, type, seekFirst);
        }

        /// <summary>
        /// Builds a Participant from a Data.EF PARTICIPANT entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Participant NewParticipant2(TORLATIX.ValvaRia.Data.EF.PARTICIPANT _object) {
            return base.Channel.NewParticipant2(_object);
        }

        /// <summary>
        /// Inserts a Participant and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertParticipant(TORLATIX.ValvaRia.Business.Participant participant) {
            return base.Channel.InsertParticipant(participant);
        }

        /// <summary>
        /// Updates a Participant and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateParticipant(TORLATIX.ValvaRia.Business.Participant participant) {
            return base.Channel.UpdateParticipant(participant);
        }

        /// <summary>
        /// Deletes a Participant with the standard delete arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteParticipant(TORLATIX.ValvaRia.Business.Participant participant, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteParticipant(participant, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for PartFunc, returning one PartFunc value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.PartFunc PARTFUNCS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.PARTFUNCS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up a PartFunc by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.PartFunc FindPartFuncByPK(System.Guid pk) {
            return base.Channel.FindPartFuncByPK(pk);
        }

        /// <summary>
        /// Finds a PartFunc by its integer typeFlag.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.PartFunc FindPartFuncByTypeFlag(int typeFlag) {
            return base.Channel.FindPartFuncByTypeFlag(typeFlag);
        }

        /// <summary>
        /// Finds a PartFunc by its function string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.PartFunc FindPartFuncByFunction(string function) {
            return base.Channel.FindPartFuncByFunction(function);
        }

        /// <summary>
        /// Creates a PartFunc from a typeFlag, a function and seekFirst.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.PartFunc NewPartFunc1(int typeFlag, string function, bool seekFirst) {
            return base.Channel.NewPartFunc1(typeFlag, function, seekFirst);
        }

        /// <summary>
        /// Builds a PartFunc from a Data.EF PARTFUNC entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.PartFunc NewPartFunc2(TORLATIX.ValvaRia.Data.EF.PARTFUNC _object) {
            return base.Channel.NewPartFunc2(_object);
        }

        /// <summary>
        /// Inserts a PartFunc and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertPartFunc(TORLATIX.ValvaRia.Business.PartFunc partFunc) {
            return base.Channel.InsertPartFunc(partFunc);
        }

        /// <summary>
        /// Updates a PartFunc and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdatePartFunc(TORLATIX.ValvaRia.Business.PartFunc partFunc) {
            return base.Channel.UpdatePartFunc(partFunc);
        }

        /// <summary>
        /// Deletes a PartFunc with the standard delete arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeletePartFunc(TORLATIX.ValvaRia.Business.PartFunc partFunc, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeletePartFunc(partFunc, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for PartHistory, returning one PartHistory value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.PartHistory PARTHISTS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.PARTHISTS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up a PartHistory by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.PartHistory FindPartHistoryByPK(System.Guid pk) {
            return base.Channel.FindPartHistoryByPK(pk);
        }

        /// <summary>
        /// Finds a PartHistory by a type string and a nullable enteringDate. Passing null sends no
        /// date at all, which is distinct from DateTime.MinValue.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.PartHistory FindPartHistoryByTypeAndDate(string type, System.Nullable<System.DateTime> enteringDate) {
            return base.Channel.FindPartHistoryByTypeAndDate(type, enteringDate);
        }

        /// <summary>
        /// Same as the type and date finder, narrowed first by a participant Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.PartHistory FindPartHistoryByParticipantAndTypeAndDate(System.Guid participant, string type, System.Nullable<System.DateTime> enteringDate) {
            return base.Channel.FindPartHistoryByParticipantAndTypeAndDate(participant, type, enteringDate);
        }

        /// <summary>
        /// Creates a PartHistory from shortText, type, status and a nullable enteringDate, with no
        /// participant or seekFirst.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.PartHistory NewPartHistory1(string shortText, string type, string status, System.Nullable<System.DateTime> enteringDate) {
            return base.Channel.NewPartHistory1(shortText, type, status, enteringDate);
        }

        /// <summary>
        /// Builds a PartHistory from a Data.EF PARTHIST entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.PartHistory NewPartHistory2(TORLATIX.ValvaRia.Data.EF.PARTHIST _object) {
            return base.Channel.NewPartHistory2(_object);
        }

        /// <summary>
        /// Creates a PartHistory for a participant Guid. The argument order is participant,
        /// shortText, type, status, enteringDate, seekFirst, and three of them are adjacent strings
        /// that the compiler cannot tell apart.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.PartHistory NewPartHistory3(System.Guid participant, string shortText, string type, string status, System.Nullable<System.DateTime> enteringDate, bool seekFirst) {
            return base.Channel.NewPartHistory3(participant, shortText, type, status, enteringDate, seekFirst);
        }

        /// <summary>
        /// Inserts a PartHistory and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertPartHistory(TORLATIX.ValvaRia.Business.PartHistory partHistory) {
            return base.Channel.InsertPartHistory(partHistory);
        }

        /// <summary>
        /// Updates a PartHistory and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdatePartHistory(TORLATIX.ValvaRia.Business.PartHistory partHistory) {
            return base.Channel.UpdatePartHistory(partHistory);
        }

        /// <summary>
        /// Deletes a PartHistory with the standard delete arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeletePartHistory(TORLATIX.ValvaRia.Business.PartHistory partHistory, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeletePartHistory(partHistory, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for Contact, returning one Contact value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Contact CONTACTS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.CONTACTS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up a Contact by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Contact FindContactByPK(System.Guid pk) {
            return base.Channel.FindContactByPK(pk);
        }

        /// <summary>
        /// Finds a Contact by name, address and type strings.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Contact FindContactByContact(string name, string address, string type) {
            return base.Channel.FindContactByContact(name, address, type);
        }

        /// <summary>
        /// Finds a Contact by the same three strings within a participant Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Contact FindContactByParticipantAndContact(System.Guid participant, string name, string address, string type) {
            return base.Channel.FindContactByParticipantAndContact(participant, name, address, type);
        }

        /// <summary>
        /// Creates a Contact from a name, an address and a type, with no participant.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Contact NewContact1(string name, string address, string type) {
            return base.Channel.NewContact1(name, address, type);
        }

        /// <summary>
        /// Builds a Contact from a Data.EF CONTACT entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Contact NewContact2(TORLATIX.ValvaRia.Data.EF.CONTACT _object) {
            return base.Channel.NewContact2(_object);
        }

        /// <summary>
        /// Creates a Contact for a participant Guid with name, address, type and seekFirst.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Contact NewContact3(System.Guid participant, string name, string address, string type, bool seekFirst) {
            return base.Channel.NewContact3(participant, name, address, type, seekFirst);
        }

        /// <summary>
        /// Inserts a Contact and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertContact(TORLATIX.ValvaRia.Business.Contact contact) {
            return base.Channel.InsertContact(contact);
        }

        /// <summary>
        /// Updates a Contact and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateContact(TORLATIX.ValvaRia.Business.Contact contact) {
            return base.Channel.UpdateContact(contact);
        }

        /// <summary>
        /// Deletes a Contact with the standard delete arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteContact(TORLATIX.ValvaRia.Business.Contact contact, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteContact(contact, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for _Operator, returning one _Operator value, followed by the navigator and
        /// tree-view array calls.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Operator OPERATORS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.OPERATORS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Returns a NavigatorObjects array for operators.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NavigatorObjects[] OPERATORNavigatorShortList(string criteria, string orderBy, int skip, int take) {
            return base.Channel.OPERATORNavigatorShortList(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Returns a TreeViewObjects array for operators.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TreeViewObjects[] OPERATORTreeViewShortList(string criteria, string orderBy, int skip, int take) {
            return base.Channel.OPERATORTreeViewShortList(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up an _Operator by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Operator FindOperatorByPK(System.Guid pk) {
            return base.Channel.FindOperatorByPK(pk);
        }

        /// <summary>
        /// Finds an _Operator by key.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Operator FindOperatorByKey(string key) {
            return base.Channel.FindOperatorByKey(key);
        }

        /// <summary>
        /// Finds an _Operator by name1, name2, function and type. All four are strings, so their
        /// order must follow the signature exactly.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Operator FindOperatorByOperator(string name1, string name2, string function, string type) {
            return base.Channel.FindOperatorByOperator(name1, name2, function, type);
        }

        /// <summary>
        /// Creates an _Operator from a key, the same four strings and seekFirst.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Operator NewOperator1(string key, string name1, string name2, string function, string type, bool seekFirst) {
            return base.Channel.NewOperator1(key, name1, name2, function, type, seekFirst);
        }

        /// <summary>
        /// Builds an _Operator from a Data.EF OPERATOR entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business._Operator NewOperator2(TORLATIX.ValvaRia.Data.EF.OPERATOR _object) {
            return base.Channel.NewOperator2(_object);
        }

        /// <summary>
        /// Inserts an _Operator. The parameter is spelled _operator because operator is a C#
        /// keyword.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertOperator(TORLATIX.ValvaRia.Business._Operator _operator) {
            return base.Channel.InsertOperator(_operator);
        }

        /// <summary>
        /// Updates an _Operator and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateOperator(TORLATIX.ValvaRia.Business._Operator _operator) {
            return base.Channel.UpdateOperator(_operator);
        }

        /// <summary>
        /// Deletes an _Operator with the standard delete arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteOperator(TORLATIX.ValvaRia.Business._Operator _operator, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteOperator(_operator, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for OpFunc, returning one OpFunc value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.OpFunc OPFUNCS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.OPFUNCS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up an OpFunc by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.OpFunc FindOpFuncByPK(System.Guid pk) {
            return base.Channel.FindOpFuncByPK(pk);
        }

        /// <summary>
        /// Finds an OpFunc by its integer typeFlag.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.OpFunc FindOpFuncByTypeFlag(int typeFlag) {
            return base.Channel.FindOpFuncByTypeFlag(typeFlag);
        }

        /// <summary>
        /// Finds an OpFunc by its function string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.OpFunc FindOpFuncByFunction(string function) {
            return base.Channel.FindOpFuncByFunction(function);
        }

        /// <summary>
        /// Creates an OpFunc from a typeFlag, a function and seekFirst.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.OpFunc NewOpFunc1(int typeFlag, string function, bool seekFirst) {
            return base.Channel.NewOpFunc1(typeFlag, function, seekFirst);
        }

        /// <summary>
        /// Builds an OpFunc from a Data.EF OPFUNC entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.OpFunc NewOpFunc2(TORLATIX.ValvaRia.Data.EF.OPFUNC _object) {
            return base.Channel.NewOpFunc2(_object);
        }

        /// <summary>
        /// Inserts an OpFunc and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertOpFunc(TORLATIX.ValvaRia.Business.OpFunc opFunc) {
            return base.Channel.InsertOpFunc(opFunc);
        }

        /// <summary>
        /// Updates an OpFunc and returns the service's ObjectState.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState UpdateOpFunc(TORLATIX.ValvaRia.Business.OpFunc opFunc) {
            return base.Channel.UpdateOpFunc(opFunc);
        }

        /// <summary>
        /// Deletes an OpFunc with the standard delete arguments.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState DeleteOpFunc(TORLATIX.ValvaRia.Business.OpFunc opFunc, System.DateTime undoPoint, string user, string workstation, int options) {
            return base.Channel.DeleteOpFunc(opFunc, undoPoint, user, workstation, options);
        }

        /// <summary>
        /// List call for Equipment, returning one Equipment value. UpdateEquipment and
        /// DeleteEquipment are declared earlier in the class, beside the MSecUdf members.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Equipment EQUIPMENTS(string criteria, string orderBy, int skip, int take) {
            return base.Channel.EQUIPMENTS(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Returns a NavigatorObjects array for equipment.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.NavigatorObjects[] EQUIPMENTNavigatorShortList(string criteria, string orderBy, int skip, int take) {
            return base.Channel.EQUIPMENTNavigatorShortList(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Returns a TreeViewObjects array for equipment.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.TreeViewObjects[] EQUIPMENTTreeViewShortList(string criteria, string orderBy, int skip, int take) {
            return base.Channel.EQUIPMENTTreeViewShortList(criteria, orderBy, skip, take);
        }

        /// <summary>
        /// Looks up an Equipment by primary key Guid.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Equipment FindEquipmentByPK(System.Guid pk) {
            return base.Channel.FindEquipmentByPK(pk);
        }

        /// <summary>
        /// Finds an Equipment by key.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Equipment FindEquipmentByKey(string key) {
            return base.Channel.FindEquipmentByKey(key);
        }

        /// <summary>
        /// Finds an Equipment by brand, model, serialNumber and type, in that order.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Equipment FindEquipmentByEquipment(string brand, string model, string serialNumber, string type) {
            return base.Channel.FindEquipmentByEquipment(brand, model, serialNumber, type);
        }

        /// <summary>
        /// Creates an Equipment from a key, the four identifying strings and seekFirst.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Equipment NewEquipment1(string key, string brand, string model, string serialNumber, string type, bool seekFirst) {
            return base.Channel.NewEquipment1(key, brand, model, serialNumber, type, seekFirst);
        }

        /// <summary>
        /// Builds an Equipment from a Data.EF EQUIPMENT entity.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.Equipment NewEquipment2(TORLATIX.ValvaRia.Data.EF.EQUIPMENT _object) {
            return base.Channel.NewEquipment2(_object);
        }

        /// <summary>
        /// Inserts an Equipment and returns the service's ObjectState. Like every wrapper here, it
        /// adds nothing beyond the channel call, so retries or error handling have to be done by
        /// the caller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TORLATIX.ValvaRia.Business.ObjectState InsertEquipment(TORLATIX.ValvaRia.Business.Equipment equipment) {
            return base.Channel.InsertEquipment(equipment);
        }
    }
}
