// The Entity Framework object context of the WCMETA database: one object set per entity
// class of the WCMETAModel namespace. The model's CSDL, SSDL and MSL files stand in
// MetaResources\<engine>\WCMETA.*; DataConnector builds the connection to them.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System.Data.Entity.Core.EntityClient;
    using System.Data.Entity.Core.Objects;

    public partial class WCMETAEntities : ObjectContext
    {
        /// <summary>
        /// Passed as the default container name to each base constructor below, so entity set names
        /// like "TOFP" resolve without a container prefix; it has to equal the EntityContainer name
        /// in the model metadata, or set lookups fail.
        /// </summary>
        public const string ContainerName = "WCMETAEntities";

        /// <summary>
        /// The "name=" form makes Entity Framework look up a connection string called
        /// WCMETAEntities in the application configuration; without such an entry the context
        /// cannot be built.
        /// </summary>
        public WCMETAEntities() : base("name=WCMETAEntities", ContainerName)
        {
            // Lazy loading is turned on, so reading a navigation property of a tracked entity that
            // is not yet loaded runs its own query at that moment; this only works while the
            // context is not disposed.
            ContextOptions.LazyLoadingEnabled = true;
            // Called last, after the options are set, so an implementation in another part of this
            // partial class sees the configured context; if no part implements it, the language
            // drops the call.
            OnContextCreated();
        }

        /// <summary>
        /// Accepts either a full entity connection string, holding metadata, provider and provider
        /// connection string, or the same "name=" form as the parameterless constructor.
        /// </summary>
        public WCMETAEntities(string connectionString) : base(connectionString, ContainerName)
        {
            ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        /// <summary>
        /// Metadata and store connection come from the EntityConnection the caller built, not from
        /// configuration.
        /// </summary>
        public WCMETAEntities(EntityConnection connection) : base(connection, ContainerName)
        {
            ContextOptions.LazyLoadingEnabled = true;
            // All three constructors run the same two steps in the same order, so each path yields
            // lazy loading turned on and the hook called once.
            OnContextCreated();
        }

        /// <summary>
        /// Partial method without a body here: being void and implicitly private, it may stay
        /// unimplemented at no cost.
        /// </summary>
        partial void OnContextCreated();

        /// <summary>
        /// Each set property creates its ObjectSet on first read through CreateObjectSet and caches
        /// it, so later reads on the same context return the same instance.
        /// </summary>
        public ObjectSet<CONTACT> CONTACT
        {
            // The string passed to CreateObjectSet must be the entity set name in the container,
            // and the type must belong to that set; otherwise this first read throws.
            get { return _CONTACT ?? (_CONTACT = CreateObjectSet<CONTACT>("CONTACT")); }
        }
        /// <summary>
        /// Stays null until CONTACT is first read; like every set field here, it is never reset.
        /// </summary>
        private ObjectSet<CONTACT> _CONTACT;

        public ObjectSet<COSTPOS> COSTPOS
        {
            get { return _COSTPOS ?? (_COSTPOS = CreateObjectSet<COSTPOS>("COSTPOS")); }
        }
        private ObjectSet<COSTPOS> _COSTPOS;

        public ObjectSet<DIRECTORY> DIRECTORY
        {
            get { return _DIRECTORY ?? (_DIRECTORY = CreateObjectSet<DIRECTORY>("DIRECTORY")); }
        }
        private ObjectSet<DIRECTORY> _DIRECTORY;

        public ObjectSet<EQFUNC> EQFUNC
        {
            get { return _EQFUNC ?? (_EQFUNC = CreateObjectSet<EQFUNC>("EQFUNC")); }
        }
        private ObjectSet<EQFUNC> _EQFUNC;

        public ObjectSet<EQINTX> EQINTX
        {
            get { return _EQINTX ?? (_EQINTX = CreateObjectSet<EQINTX>("EQINTX")); }
        }
        private ObjectSet<EQINTX> _EQINTX;

        public ObjectSet<EQOPX> EQOPX
        {
            get { return _EQOPX ?? (_EQOPX = CreateObjectSet<EQOPX>("EQOPX")); }
        }
        private ObjectSet<EQOPX> _EQOPX;

        public ObjectSet<EQSENS> EQSENS
        {
            get { return _EQSENS ?? (_EQSENS = CreateObjectSet<EQSENS>("EQSENS")); }
        }
        private ObjectSet<EQSENS> _EQSENS;

        public ObjectSet<EQSPSX> EQSPSX
        {
            get { return _EQSPSX ?? (_EQSPSX = CreateObjectSet<EQSPSX>("EQSPSX")); }
        }
        private ObjectSet<EQSPSX> _EQSPSX;

        /// <summary>
        /// Reading a set property runs no query and creates no other set; a query reaches the
        /// database only when the set, or LINQ composed on it, is enumerated or executed.
        /// </summary>
        public ObjectSet<EQUIPMENT> EQUIPMENT
        {
            get { return _EQUIPMENT ?? (_EQUIPMENT = CreateObjectSet<EQUIPMENT>("EQUIPMENT")); }
        }
        private ObjectSet<EQUIPMENT> _EQUIPMENT;

        public ObjectSet<INTERFACE> INTERFACE
        {
            get { return _INTERFACE ?? (_INTERFACE = CreateObjectSet<INTERFACE>("INTERFACE")); }
        }
        private ObjectSet<INTERFACE> _INTERFACE;

        public ObjectSet<MDOCU> MDOCU
        {
            get { return _MDOCU ?? (_MDOCU = CreateObjectSet<MDOCU>("MDOCU")); }
        }
        private ObjectSet<MDOCU> _MDOCU;

        public ObjectSet<METACLASS> METACLASS
        {
            get { return _METACLASS ?? (_METACLASS = CreateObjectSet<METACLASS>("METACLASS")); }
        }
        private ObjectSet<METACLASS> _METACLASS;

        public ObjectSet<METACOL> METACOL
        {
            get { return _METACOL ?? (_METACOL = CreateObjectSet<METACOL>("METACOL")); }
        }
        private ObjectSet<METACOL> _METACOL;

        public ObjectSet<METAIDX> METAIDX
        {
            get { return _METAIDX ?? (_METAIDX = CreateObjectSet<METAIDX>("METAIDX")); }
        }
        private ObjectSet<METAIDX> _METAIDX;

        public ObjectSet<METALOG> METALOG
        {
            get { return _METALOG ?? (_METALOG = CreateObjectSet<METALOG>("METALOG")); }
        }
        private ObjectSet<METALOG> _METALOG;

        public ObjectSet<METAOBJ> METAOBJ
        {
            get { return _METAOBJ ?? (_METAOBJ = CreateObjectSet<METAOBJ>("METAOBJ")); }
        }
        private ObjectSet<METAOBJ> _METAOBJ;

        public ObjectSet<METATRASH> METATRASH
        {
            get { return _METATRASH ?? (_METATRASH = CreateObjectSet<METATRASH>("METATRASH")); }
        }
        private ObjectSet<METATRASH> _METATRASH;

        /// <summary>
        /// An ObjectSet is IQueryable, so operators such as Where or OrderBy applied to it are
        /// translated to SQL and run at enumeration, not when this property is read.
        /// </summary>
        public ObjectSet<METAVER> METAVER
        {
            get { return _METAVER ?? (_METAVER = CreateObjectSet<METAVER>("METAVER")); }
        }
        private ObjectSet<METAVER> _METAVER;

        public ObjectSet<METHODGROUP> METHODGROUP
        {
            get { return _METHODGROUP ?? (_METHODGROUP = CreateObjectSet<METHODGROUP>("METHODGROUP")); }
        }
        private ObjectSet<METHODGROUP> _METHODGROUP;

        public ObjectSet<MGMGX> MGMGX
        {
            get { return _MGMGX ?? (_MGMGX = CreateObjectSet<MGMGX>("MGMGX")); }
        }
        private ObjectSet<MGMGX> _MGMGX;

        public ObjectSet<MGSMX> MGSMX
        {
            get { return _MGSMX ?? (_MGSMX = CreateObjectSet<MGSMX>("MGSMX")); }
        }
        private ObjectSet<MGSMX> _MGSMX;

        public ObjectSet<MLSUDC> MLSUDC
        {
            get { return _MLSUDC ?? (_MLSUDC = CreateObjectSet<MLSUDC>("MLSUDC")); }
        }
        private ObjectSet<MLSUDC> _MLSUDC;

        public ObjectSet<MLSUDF> MLSUDF
        {
            get { return _MLSUDF ?? (_MLSUDF = CreateObjectSet<MLSUDF>("MLSUDF")); }
        }
        private ObjectSet<MLSUDF> _MLSUDF;

        public ObjectSet<MNODUDC> MNODUDC
        {
            get { return _MNODUDC ?? (_MNODUDC = CreateObjectSet<MNODUDC>("MNODUDC")); }
        }
        private ObjectSet<MNODUDC> _MNODUDC;

        public ObjectSet<MNODUDF> MNODUDF
        {
            get { return _MNODUDF ?? (_MNODUDF = CreateObjectSet<MNODUDF>("MNODUDF")); }
        }
        private ObjectSet<MNODUDF> _MNODUDF;

        public ObjectSet<MSECUDC> MSECUDC
        {
            get { return _MSECUDC ?? (_MSECUDC = CreateObjectSet<MSECUDC>("MSECUDC")); }
        }
        private ObjectSet<MSECUDC> _MSECUDC;

        public ObjectSet<MSECUDF> MSECUDF
        {
            get { return _MSECUDF ?? (_MSECUDF = CreateObjectSet<MSECUDF>("MSECUDF")); }
        }
        private ObjectSet<MSECUDF> _MSECUDF;

        public ObjectSet<OBJFUNC> OBJFUNC
        {
            get { return _OBJFUNC ?? (_OBJFUNC = CreateObjectSet<OBJFUNC>("OBJFUNC")); }
        }
        private ObjectSet<OBJFUNC> _OBJFUNC;

        /// <summary>
        /// All sets share the context's identity tracking: with the default merge option a row with
        /// a given key is materialized once, and reading it again through any query returns the
        /// same object.
        /// </summary>
        public ObjectSet<OPERATOR> OPERATOR
        {
            get { return _OPERATOR ?? (_OPERATOR = CreateObjectSet<OPERATOR>("OPERATOR")); }
        }
        private ObjectSet<OPERATOR> _OPERATOR;

        public ObjectSet<OPFUNC> OPFUNC
        {
            get { return _OPFUNC ?? (_OPFUNC = CreateObjectSet<OPFUNC>("OPFUNC")); }
        }
        private ObjectSet<OPFUNC> _OPFUNC;

        public ObjectSet<PARTFUNC> PARTFUNC
        {
            get { return _PARTFUNC ?? (_PARTFUNC = CreateObjectSet<PARTFUNC>("PARTFUNC")); }
        }
        private ObjectSet<PARTFUNC> _PARTFUNC;

        public ObjectSet<PACKER> PACKER
        {
            get { return _PACKER ?? (_PACKER = CreateObjectSet<PACKER>("PACKER")); }
        }
        private ObjectSet<PACKER> _PACKER;

        public ObjectSet<PARTHIST> PARTHIST
        {
            get { return _PARTHIST ?? (_PARTHIST = CreateObjectSet<PARTHIST>("PARTHIST")); }
        }
        private ObjectSet<PARTHIST> _PARTHIST;

        public ObjectSet<PARTICIPANT> PARTICIPANT
        {
            get { return _PARTICIPANT ?? (_PARTICIPANT = CreateObjectSet<PARTICIPANT>("PARTICIPANT")); }
        }
        private ObjectSet<PARTICIPANT> _PARTICIPANT;

        public ObjectSet<PITSTD> PITSTD
        {
            get { return _PITSTD ?? (_PITSTD = CreateObjectSet<PITSTD>("PITSTD")); }
        }
        private ObjectSet<PITSTD> _PITSTD;

        public ObjectSet<PROPERTY> PROPERTY
        {
            get { return _PROPERTY ?? (_PROPERTY = CreateObjectSet<PROPERTY>("PROPERTY")); }
        }
        private ObjectSet<PROPERTY> _PROPERTY;

        public ObjectSet<PROPX> PROPX
        {
            get { return _PROPX ?? (_PROPX = CreateObjectSet<PROPX>("PROPX")); }
        }
        private ObjectSet<PROPX> _PROPX;

        public ObjectSet<REATX> REATX
        {
            get { return _REATX ?? (_REATX = CreateObjectSet<REATX>("REATX")); }
        }
        private ObjectSet<REATX> _REATX;

        public ObjectSet<REHABATTR> REHABATTR
        {
            get { return _REHABATTR ?? (_REHABATTR = CreateObjectSet<REHABATTR>("REHABATTR")); }
        }
        private ObjectSet<REHABATTR> _REHABATTR;

        public ObjectSet<REHABILITATION> REHABILITATION
        {
            get { return _REHABILITATION ?? (_REHABILITATION = CreateObjectSet<REHABILITATION>("REHABILITATION")); }
        }
        private ObjectSet<REHABILITATION> _REHABILITATION;

        public ObjectSet<SINGLEMETHOD> SINGLEMETHOD
        {
            get { return _SINGLEMETHOD ?? (_SINGLEMETHOD = CreateObjectSet<SINGLEMETHOD>("SINGLEMETHOD")); }
        }
        private ObjectSet<SINGLEMETHOD> _SINGLEMETHOD;

        public ObjectSet<SMCPX> SMCPX
        {
            get { return _SMCPX ?? (_SMCPX = CreateObjectSet<SMCPX>("SMCPX")); }
        }
        private ObjectSet<SMCPX> _SMCPX;

        public ObjectSet<SMDGX> SMDGX
        {
            get { return _SMDGX ?? (_SMDGX = CreateObjectSet<SMDGX>("SMDGX")); }
        }
        private ObjectSet<SMDGX> _SMDGX;

        /// <summary>
        /// Only inserts have helper methods below; edits to an EntityObject such as TOFP need no
        /// call because its setters report them, and deletion goes through DeleteObject on the
        /// context or the set.
        /// </summary>
        public ObjectSet<TAX> TAX
        {
            get { return _TAX ?? (_TAX = CreateObjectSet<TAX>("TAX")); }
        }
        private ObjectSet<TAX> _TAX;

        /// <summary>
        /// With the default merge option, TOFP objects returned by queries over this set are
        /// tracked, so values later assigned through their setters are written by SaveChanges.
        /// </summary>
        public ObjectSet<TOFP> TOFP
        {
            get { return _TOFP ?? (_TOFP = CreateObjectSet<TOFP>("TOFP")); }
        }
        private ObjectSet<TOFP> _TOFP;

        public ObjectSet<WGEQX> WGEQX
        {
            get { return _WGEQX ?? (_WGEQX = CreateObjectSet<WGEQX>("WGEQX")); }
        }
        private ObjectSet<WGEQX> _WGEQX;

        public ObjectSet<WGOPX> WGOPX
        {
            get { return _WGOPX ?? (_WGOPX = CreateObjectSet<WGOPX>("WGOPX")); }
        }
        private ObjectSet<WGOPX> _WGOPX;

        public ObjectSet<WGWPX> WGWPX
        {
            get { return _WGWPX ?? (_WGWPX = CreateObjectSet<WGWPX>("WGWPX")); }
        }
        private ObjectSet<WGWPX> _WGWPX;

        public ObjectSet<WORKGROUP> WORKGROUP
        {
            get { return _WORKGROUP ?? (_WORKGROUP = CreateObjectSet<WORKGROUP>("WORKGROUP")); }
        }
        private ObjectSet<WORKGROUP> _WORKGROUP;

        /// <summary>
        /// Like every set here, it is tied to this context instance; an entity it tracks cannot be
        /// attached to another context until it is detached from this one.
        /// </summary>
        public ObjectSet<WORKPROC> WORKPROC
        {
            get { return _WORKPROC ?? (_WORKPROC = CreateObjectSet<WORKPROC>("WORKPROC")); }
        }
        private ObjectSet<WORKPROC> _WORKPROC;

        /// <summary>
        /// AddObject puts the entity into the context in the Added state under the named entity
        /// set; nothing is inserted until SaveChanges.
        /// </summary>
        public void AddToCONTACT(CONTACT entity)
        {
            // The set name is fixed per method; an entity already tracked by a different context
            // cannot be added and makes AddObject throw.
            AddObject("CONTACT", entity);
        }

        public void AddToCOSTPOS(COSTPOS entity)
        {
            AddObject("COSTPOS", entity);
        }

        public void AddToDIRECTORY(DIRECTORY entity)
        {
            AddObject("DIRECTORY", entity);
        }

        public void AddToEQFUNC(EQFUNC entity)
        {
            AddObject("EQFUNC", entity);
        }

        public void AddToEQINTX(EQINTX entity)
        {
            AddObject("EQINTX", entity);
        }

        public void AddToEQOPX(EQOPX entity)
        {
            AddObject("EQOPX", entity);
        }

        public void AddToEQSENS(EQSENS entity)
        {
            AddObject("EQSENS", entity);
        }

        public void AddToEQSPSX(EQSPSX entity)
        {
            AddObject("EQSPSX", entity);
        }

        /// <summary>
        /// AddObject also adds every untracked entity reachable through the given one's navigation
        /// properties, each into its own set, so one call can stage a whole graph.
        /// </summary>
        public void AddToEQUIPMENT(EQUIPMENT entity)
        {
            AddObject("EQUIPMENT", entity);
        }

        public void AddToINTERFACE(INTERFACE entity)
        {
            AddObject("INTERFACE", entity);
        }

        public void AddToMDOCU(MDOCU entity)
        {
            AddObject("MDOCU", entity);
        }

        public void AddToMETACLASS(METACLASS entity)
        {
            AddObject("METACLASS", entity);
        }

        public void AddToMETACOL(METACOL entity)
        {
            AddObject("METACOL", entity);
        }

        public void AddToMETAIDX(METAIDX entity)
        {
            AddObject("METAIDX", entity);
        }

        public void AddToMETALOG(METALOG entity)
        {
            AddObject("METALOG", entity);
        }

        public void AddToMETAOBJ(METAOBJ entity)
        {
            AddObject("METAOBJ", entity);
        }

        public void AddToMETATRASH(METATRASH entity)
        {
            AddObject("METATRASH", entity);
        }

        public void AddToMETAVER(METAVER entity)
        {
            AddObject("METAVER", entity);
        }

        public void AddToMETHODGROUP(METHODGROUP entity)
        {
            AddObject("METHODGROUP", entity);
        }

        public void AddToMGMGX(MGMGX entity)
        {
            AddObject("MGMGX", entity);
        }

        public void AddToMGSMX(MGSMX entity)
        {
            AddObject("MGSMX", entity);
        }

        public void AddToMLSUDC(MLSUDC entity)
        {
            AddObject("MLSUDC", entity);
        }

        public void AddToMLSUDF(MLSUDF entity)
        {
            AddObject("MLSUDF", entity);
        }

        public void AddToMNODUDC(MNODUDC entity)
        {
            AddObject("MNODUDC", entity);
        }

        public void AddToMNODUDF(MNODUDF entity)
        {
            AddObject("MNODUDF", entity);
        }

        public void AddToMSECUDC(MSECUDC entity)
        {
            AddObject("MSECUDC", entity);
        }

        public void AddToMSECUDF(MSECUDF entity)
        {
            AddObject("MSECUDF", entity);
        }

        public void AddToOBJFUNC(OBJFUNC entity)
        {
            AddObject("OBJFUNC", entity);
        }

        /// <summary>
        /// A null argument makes AddObject throw before anything is added.
        /// </summary>
        public void AddToOPERATOR(OPERATOR entity)
        {
            AddObject("OPERATOR", entity);
        }

        public void AddToOPFUNC(OPFUNC entity)
        {
            AddObject("OPFUNC", entity);
        }

        public void AddToPARTFUNC(PARTFUNC entity)
        {
            AddObject("PARTFUNC", entity);
        }

        public void AddToPACKER(PACKER entity)
        {
            AddObject("PACKER", entity);
        }

        public void AddToPARTHIST(PARTHIST entity)
        {
            AddObject("PARTHIST", entity);
        }

        public void AddToPARTICIPANT(PARTICIPANT entity)
        {
            AddObject("PARTICIPANT", entity);
        }

        public void AddToPITSTD(PITSTD entity)
        {
            AddObject("PITSTD", entity);
        }

        public void AddToPROPERTY(PROPERTY entity)
        {
            AddObject("PROPERTY", entity);
        }

        public void AddToPROPX(PROPX entity)
        {
            AddObject("PROPX", entity);
        }

        public void AddToREATX(REATX entity)
        {
            AddObject("REATX", entity);
        }

        public void AddToREHABATTR(REHABATTR entity)
        {
            AddObject("REHABATTR", entity);
        }

        public void AddToREHABILITATION(REHABILITATION entity)
        {
            AddObject("REHABILITATION", entity);
        }

        public void AddToSINGLEMETHOD(SINGLEMETHOD entity)
        {
            AddObject("SINGLEMETHOD", entity);
        }

        public void AddToSMCPX(SMCPX entity)
        {
            AddObject("SMCPX", entity);
        }

        public void AddToSMDGX(SMDGX entity)
        {
            AddObject("SMDGX", entity);
        }

        public void AddToTAX(TAX entity)
        {
            AddObject("TAX", entity);
        }

        /// <summary>
        /// Equivalent to calling AddObject on the TOFP set above; both stage the entity in the same
        /// set, keyed by its TP_PK.
        /// </summary>
        public void AddToTOFP(TOFP entity)
        {
            AddObject("TOFP", entity);
        }

        public void AddToWGEQX(WGEQX entity)
        {
            AddObject("WGEQX", entity);
        }

        public void AddToWGOPX(WGOPX entity)
        {
            AddObject("WGOPX", entity);
        }

        public void AddToWGWPX(WGWPX entity)
        {
            AddObject("WGWPX", entity);
        }

        public void AddToWORKGROUP(WORKGROUP entity)
        {
            AddObject("WORKGROUP", entity);
        }

        /// <summary>
        /// Staged entities live only in this context until SaveChanges writes them; disposing the
        /// context first discards them.
        /// </summary>
        public void AddToWORKPROC(WORKPROC entity)
        {
            AddObject("WORKPROC", entity);
        }
    }
}
