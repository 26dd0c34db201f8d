// The Entity Framework object context of the WCUSER database: one object set per entity
// class of the WCUSERModel namespace. The model's CSDL, SSDL and MSL files stand in
// MetaResources\<engine>\WCUSER.*; DataConnector builds the connection to them.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System.Data.Entity.Core.EntityClient;
    using System.Data.Entity.Core.Objects;

    public partial class WCUSEREntities : ObjectContext
    {
        /// <summary>
        /// ContainerName has to equal the entity container name in the conceptual model. The
        /// constructors pass it as the default container, which is what lets the bare set names
        /// below, such as "DOCU" or "USRVER", resolve in CreateObjectSet and AddObject.
        /// </summary>
        public const string ContainerName = "WCUSEREntities";

        /// <summary>
        /// "name=WCUSEREntities" makes the base class look up a connection string of that name in
        /// the application's configuration file. When the entry is missing, the constructor throws
        /// instead of returning a context.
        /// </summary>
        public WCUSEREntities() : base("name=WCUSEREntities", ContainerName)
        {
            // Lazy loading is switched on in each constructor. A navigation property of an entity
            // read through this context loads its related rows on first access, and each such
            // access sends its own query while the context is still open.
            ContextOptions.LazyLoadingEnabled = true;
            // OnContextCreated comes last so an implementation sees the options already set and
            // may change them. When the partial method has no implementing declaration, this call
            // does nothing.
            OnContextCreated();
        }

        /// <summary>
        /// The string can be a full entity connection string, holding the metadata paths, the
        /// provider name and the provider connection string, or the "name=..." form looked up in
        /// configuration.
        /// </summary>
        public WCUSEREntities(string connectionString) : base(connectionString, ContainerName)
        {
            ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        /// <summary>
        /// The EntityConnection already carries the metadata workspace and the store connection, so
        /// this constructor reads no configuration and uses the given connection for its queries
        /// and saves.
        /// </summary>
        public WCUSEREntities(EntityConnection connection) : base(connection, ContainerName)
        {
            ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        /// <summary>
        /// Declared without a body. A void partial method with no parameters may be implemented
        /// once in this class; without an implementation, calls to it have no effect.
        /// </summary>
        partial void OnContextCreated();

        /// <summary>
        /// Each set property creates its ObjectSet on first read and caches it, so repeated reads
        /// on one context return the same instance. The string is the entity set name within
        /// ContainerName, and CreateObjectSet throws if the model has no set of that name for the
        /// type.
        /// </summary>
        public ObjectSet<DOCU> DOCU
        {
            get { return _DOCU ?? (_DOCU = CreateObjectSet<DOCU>("DOCU")); }
        }
        /// <summary>
        /// Null until DOCU is first read. Each WCUSEREntities has its own cache, so a set is never
        /// shared between two contexts.
        /// </summary>
        private ObjectSet<DOCU> _DOCU;

        public ObjectSet<DOCUX> DOCUX
        {
            get { return _DOCUX ?? (_DOCUX = CreateObjectSet<DOCUX>("DOCUX")); }
        }
        private ObjectSet<DOCUX> _DOCUX;

        /// <summary>
        /// Queries over this set can be joined with other sets of the same context in one LINQ
        /// query, which is sent to the database as a single statement.
        /// </summary>
        public ObjectSet<GEOAREA> GEOAREA
        {
            get { return _GEOAREA ?? (_GEOAREA = CreateObjectSet<GEOAREA>("GEOAREA")); }
        }
        private ObjectSet<GEOAREA> _GEOAREA;

        public ObjectSet<GEOAREAASSET> GEOAREAASSET
        {
            get { return _GEOAREAASSET ?? (_GEOAREAASSET = CreateObjectSet<GEOAREAASSET>("GEOAREAASSET")); }
        }
        private ObjectSet<GEOAREAASSET> _GEOAREAASSET;

        public ObjectSet<GEOOBJ> GEOOBJ
        {
            get { return _GEOOBJ ?? (_GEOOBJ = CreateObjectSet<GEOOBJ>("GEOOBJ")); }
        }
        private ObjectSet<GEOOBJ> _GEOOBJ;

        public ObjectSet<GEOOBJX> GEOOBJX
        {
            get { return _GEOOBJX ?? (_GEOOBJX = CreateObjectSet<GEOOBJX>("GEOOBJX")); }
        }
        private ObjectSet<GEOOBJX> _GEOOBJX;

        /// <summary>
        /// A LINQ query on JOB becomes an ObjectQuery. Nothing runs against the database until the
        /// result is enumerated, and each enumeration runs the query again.
        /// </summary>
        public ObjectSet<JOB> JOB
        {
            get { return _JOB ?? (_JOB = CreateObjectSet<JOB>("JOB")); }
        }
        private ObjectSet<JOB> _JOB;

        public ObjectSet<JOBGPX> JOBGPX
        {
            get { return _JOBGPX ?? (_JOBGPX = CreateObjectSet<JOBGPX>("JOBGPX")); }
        }
        private ObjectSet<JOBGPX> _JOBGPX;

        /// <summary>
        /// Setting MergeOption to NoTracking on this set returns JOBHIST objects the context does
        /// not track, so edits made to them are not saved by SaveChanges.
        /// </summary>
        public ObjectSet<JOBHIST> JOBHIST
        {
            get { return _JOBHIST ?? (_JOBHIST = CreateObjectSet<JOBHIST>("JOBHIST")); }
        }
        private ObjectSet<JOBHIST> _JOBHIST;

        public ObjectSet<JOBINVCOST> JOBINVCOST
        {
            get { return _JOBINVCOST ?? (_JOBINVCOST = CreateObjectSet<JOBINVCOST>("JOBINVCOST")); }
        }
        private ObjectSet<JOBINVCOST> _JOBINVCOST;

        public ObjectSet<JOBINVOICE> JOBINVOICE
        {
            get { return _JOBINVOICE ?? (_JOBINVOICE = CreateObjectSet<JOBINVOICE>("JOBINVOICE")); }
        }
        private ObjectSet<JOBINVOICE> _JOBINVOICE;

        public ObjectSet<JOBINVPOS> JOBINVPOS
        {
            get { return _JOBINVPOS ?? (_JOBINVPOS = CreateObjectSet<JOBINVPOS>("JOBINVPOS")); }
        }
        private ObjectSet<JOBINVPOS> _JOBINVPOS;

        /// <summary>
        /// First or Single on a query of this set runs it at once. Single throws when there is not
        /// exactly one matching row; First throws when there is none.
        /// </summary>
        public ObjectSet<JOBOBJX> JOBOBJX
        {
            get { return _JOBOBJX ?? (_JOBOBJX = CreateObjectSet<JOBOBJX>("JOBOBJX")); }
        }
        private ObjectSet<JOBOBJX> _JOBOBJX;

        public ObjectSet<JOBPOS> JOBPOS
        {
            get { return _JOBPOS ?? (_JOBPOS = CreateObjectSet<JOBPOS>("JOBPOS")); }
        }
        private ObjectSet<JOBPOS> _JOBPOS;

        public ObjectSet<JOBPOSATTR> JOBPOSATTR
        {
            get { return _JOBPOSATTR ?? (_JOBPOSATTR = CreateObjectSet<JOBPOSATTR>("JOBPOSATTR")); }
        }
        private ObjectSet<JOBPOSATTR> _JOBPOSATTR;

        public ObjectSet<JOBPOSCOST> JOBPOSCOST
        {
            get { return _JOBPOSCOST ?? (_JOBPOSCOST = CreateObjectSet<JOBPOSCOST>("JOBPOSCOST")); }
        }
        private ObjectSet<JOBPOSCOST> _JOBPOSCOST;

        public ObjectSet<JOBPOSEXT> JOBPOSEXT
        {
            get { return _JOBPOSEXT ?? (_JOBPOSEXT = CreateObjectSet<JOBPOSEXT>("JOBPOSEXT")); }
        }
        private ObjectSet<JOBPOSEXT> _JOBPOSEXT;

        public ObjectSet<JOBPOSMM> JOBPOSMM
        {
            get { return _JOBPOSMM ?? (_JOBPOSMM = CreateObjectSet<JOBPOSMM>("JOBPOSMM")); }
        }
        private ObjectSet<JOBPOSMM> _JOBPOSMM;

        public ObjectSet<JOBPOSSTAT> JOBPOSSTAT
        {
            get { return _JOBPOSSTAT ?? (_JOBPOSSTAT = CreateObjectSet<JOBPOSSTAT>("JOBPOSSTAT")); }
        }
        private ObjectSet<JOBPOSSTAT> _JOBPOSSTAT;

        public ObjectSet<JOBPROX> JOBPROX
        {
            get { return _JOBPROX ?? (_JOBPROX = CreateObjectSet<JOBPROX>("JOBPROX")); }
        }
        private ObjectSet<JOBPROX> _JOBPROX;

        public ObjectSet<JOBPX> JOBPX
        {
            get { return _JOBPX ?? (_JOBPX = CreateObjectSet<JOBPX>("JOBPX")); }
        }
        private ObjectSet<JOBPX> _JOBPX;

        public ObjectSet<JOBREPCOST> JOBREPCOST
        {
            get { return _JOBREPCOST ?? (_JOBREPCOST = CreateObjectSet<JOBREPCOST>("JOBREPCOST")); }
        }
        private ObjectSet<JOBREPCOST> _JOBREPCOST;

        /// <summary>
        /// GetObjectByKey and TryGetObjectByKey on the context look at tracked objects first and
        /// query the database only for an untracked key. An EntityKey for a JOBREPORT names its set
        /// as "WCUSEREntities.JOBREPORT", the ContainerName plus the set name.
        /// </summary>
        public ObjectSet<JOBREPORT> JOBREPORT
        {
            get { return _JOBREPORT ?? (_JOBREPORT = CreateObjectSet<JOBREPORT>("JOBREPORT")); }
        }
        private ObjectSet<JOBREPORT> _JOBREPORT;

        public ObjectSet<JOBREPPOS> JOBREPPOS
        {
            get { return _JOBREPPOS ?? (_JOBREPPOS = CreateObjectSet<JOBREPPOS>("JOBREPPOS")); }
        }
        private ObjectSet<JOBREPPOS> _JOBREPPOS;

        public ObjectSet<JOBREPSTAT> JOBREPSTAT
        {
            get { return _JOBREPSTAT ?? (_JOBREPSTAT = CreateObjectSet<JOBREPSTAT>("JOBREPSTAT")); }
        }
        private ObjectSet<JOBREPSTAT> _JOBREPSTAT;

        public ObjectSet<JOBVAR> JOBVAR
        {
            get { return _JOBVAR ?? (_JOBVAR = CreateObjectSet<JOBVAR>("JOBVAR")); }
        }
        private ObjectSet<JOBVAR> _JOBVAR;

        public ObjectSet<LEG> LEG
        {
            get { return _LEG ?? (_LEG = CreateObjectSet<LEG>("LEG")); }
        }
        private ObjectSet<LEG> _LEG;

        /// <summary>
        /// The set uses the default MergeOption AppendOnly. When a query returns a row for a
        /// LOCATION the context already tracks, the tracked object keeps its current values, so
        /// unsaved edits survive a repeated query.
        /// </summary>
        public ObjectSet<LOCATION> LOCATION
        {
            get { return _LOCATION ?? (_LOCATION = CreateObjectSet<LOCATION>("LOCATION")); }
        }
        private ObjectSet<LOCATION> _LOCATION;

        public ObjectSet<LS> LS
        {
            get { return _LS ?? (_LS = CreateObjectSet<LS>("LS")); }
        }
        private ObjectSet<LS> _LS;

        public ObjectSet<LSC> LSC
        {
            get { return _LSC ?? (_LSC = CreateObjectSet<LSC>("LSC")); }
        }
        private ObjectSet<LSC> _LSC;

        public ObjectSet<LSHIST> LSHIST
        {
            get { return _LSHIST ?? (_LSHIST = CreateObjectSet<LSHIST>("LSHIST")); }
        }
        private ObjectSet<LSHIST> _LSHIST;

        public ObjectSet<LSINSP> LSINSP
        {
            get { return _LSINSP ?? (_LSINSP = CreateObjectSet<LSINSP>("LSINSP")); }
        }
        private ObjectSet<LSINSP> _LSINSP;

        /// <summary>
        /// Count or Any on a query of this set runs an aggregate in the database and materializes
        /// no LSMES objects.
        /// </summary>
        public ObjectSet<LSMES> LSMES
        {
            get { return _LSMES ?? (_LSMES = CreateObjectSet<LSMES>("LSMES")); }
        }
        private ObjectSet<LSMES> _LSMES;

        public ObjectSet<LSMP> LSMP
        {
            get { return _LSMP ?? (_LSMP = CreateObjectSet<LSMP>("LSMP")); }
        }
        private ObjectSet<LSMP> _LSMP;

        public ObjectSet<LSOBS> LSOBS
        {
            get { return _LSOBS ?? (_LSOBS = CreateObjectSet<LSOBS>("LSOBS")); }
        }
        private ObjectSet<LSOBS> _LSOBS;

        public ObjectSet<LSOBSMM> LSOBSMM
        {
            get { return _LSOBSMM ?? (_LSOBSMM = CreateObjectSet<LSOBSMM>("LSOBSMM")); }
        }
        private ObjectSet<LSOBSMM> _LSOBSMM;

        public ObjectSet<LSOBSSTAT> LSOBSSTAT
        {
            get { return _LSOBSSTAT ?? (_LSOBSSTAT = CreateObjectSet<LSOBSSTAT>("LSOBSSTAT")); }
        }
        private ObjectSet<LSOBSSTAT> _LSOBSSTAT;

        public ObjectSet<LSPX> LSPX
        {
            get { return _LSPX ?? (_LSPX = CreateObjectSet<LSPX>("LSPX")); }
        }
        private ObjectSet<LSPX> _LSPX;

        public ObjectSet<LSREP> LSREP
        {
            get { return _LSREP ?? (_LSREP = CreateObjectSet<LSREP>("LSREP")); }
        }
        private ObjectSet<LSREP> _LSREP;

        public ObjectSet<LSSTAT> LSSTAT
        {
            get { return _LSSTAT ?? (_LSSTAT = CreateObjectSet<LSSTAT>("LSSTAT")); }
        }
        private ObjectSet<LSSTAT> _LSSTAT;

        /// <summary>
        /// Objects a query returns stay tracked by this context until it is disposed or they are
        /// detached, so a long-lived context keeps every LSSUBX it has read.
        /// </summary>
        public ObjectSet<LSSUBX> LSSUBX
        {
            get { return _LSSUBX ?? (_LSSUBX = CreateObjectSet<LSSUBX>("LSSUBX")); }
        }
        private ObjectSet<LSSUBX> _LSSUBX;

        public ObjectSet<LSUDC> LSUDC
        {
            get { return _LSUDC ?? (_LSUDC = CreateObjectSet<LSUDC>("LSUDC")); }
        }
        private ObjectSet<LSUDC> _LSUDC;

        public ObjectSet<LSUDF> LSUDF
        {
            get { return _LSUDF ?? (_LSUDF = CreateObjectSet<LSUDF>("LSUDF")); }
        }
        private ObjectSet<LSUDF> _LSUDF;

        public ObjectSet<LSUDV> LSUDV
        {
            get { return _LSUDV ?? (_LSUDV = CreateObjectSet<LSUDV>("LSUDV")); }
        }
        private ObjectSet<LSUDV> _LSUDV;

        public ObjectSet<NODATTR> NODATTR
        {
            get { return _NODATTR ?? (_NODATTR = CreateObjectSet<NODATTR>("NODATTR")); }
        }
        private ObjectSet<NODATTR> _NODATTR;

        public ObjectSet<NODBLDG> NODBLDG
        {
            get { return _NODBLDG ?? (_NODBLDG = CreateObjectSet<NODBLDG>("NODBLDG")); }
        }
        private ObjectSet<NODBLDG> _NODBLDG;

        public ObjectSet<NODCOVER> NODCOVER
        {
            get { return _NODCOVER ?? (_NODCOVER = CreateObjectSet<NODCOVER>("NODCOVER")); }
        }
        private ObjectSet<NODCOVER> _NODCOVER;

        /// <summary>
        /// DeleteObject on this set marks a tracked NODE as Deleted, and the row is removed only
        /// when SaveChanges runs. An Added NODE deleted this way is simply dropped from the
        /// context.
        /// </summary>
        public ObjectSet<NODE> NODE
        {
            get { return _NODE ?? (_NODE = CreateObjectSet<NODE>("NODE")); }
        }
        private ObjectSet<NODE> _NODE;

        public ObjectSet<NODENTRY> NODENTRY
        {
            get { return _NODENTRY ?? (_NODENTRY = CreateObjectSet<NODENTRY>("NODENTRY")); }
        }
        private ObjectSet<NODENTRY> _NODENTRY;

        public ObjectSet<NODE_MD> NODE_MD
        {
            get { return _NODE_MD ?? (_NODE_MD = CreateObjectSet<NODE_MD>("NODE_MD")); }
        }
        private ObjectSet<NODE_MD> _NODE_MD;

        public ObjectSet<NODHIST> NODHIST
        {
            get { return _NODHIST ?? (_NODHIST = CreateObjectSet<NODHIST>("NODHIST")); }
        }
        private ObjectSet<NODHIST> _NODHIST;

        /// <summary>
        /// Contains over a local list of keys in a Where clause on this set becomes an IN list in
        /// the SQL; for example, three Guids give an IN with three values.
        /// </summary>
        public ObjectSet<NODINSP> NODINSP
        {
            get { return _NODINSP ?? (_NODINSP = CreateObjectSet<NODINSP>("NODINSP")); }
        }
        private ObjectSet<NODINSP> _NODINSP;

        public ObjectSet<NODINSP_MD> NODINSP_MD
        {
            get { return _NODINSP_MD ?? (_NODINSP_MD = CreateObjectSet<NODINSP_MD>("NODINSP_MD")); }
        }
        private ObjectSet<NODINSP_MD> _NODINSP_MD;

        public ObjectSet<NODMES> NODMES
        {
            get { return _NODMES ?? (_NODMES = CreateObjectSet<NODMES>("NODMES")); }
        }
        private ObjectSet<NODMES> _NODMES;

        public ObjectSet<NODMP> NODMP
        {
            get { return _NODMP ?? (_NODMP = CreateObjectSet<NODMP>("NODMP")); }
        }
        private ObjectSet<NODMP> _NODMP;

        public ObjectSet<NODOBS> NODOBS
        {
            get { return _NODOBS ?? (_NODOBS = CreateObjectSet<NODOBS>("NODOBS")); }
        }
        private ObjectSet<NODOBS> _NODOBS;

        public ObjectSet<NODOBSMM> NODOBSMM
        {
            get { return _NODOBSMM ?? (_NODOBSMM = CreateObjectSet<NODOBSMM>("NODOBSMM")); }
        }
        private ObjectSet<NODOBSMM> _NODOBSMM;

        public ObjectSet<NODOBSMM_MD> NODOBSMM_MD
        {
            get { return _NODOBSMM_MD ?? (_NODOBSMM_MD = CreateObjectSet<NODOBSMM_MD>("NODOBSMM_MD")); }
        }
        private ObjectSet<NODOBSMM_MD> _NODOBSMM_MD;

        public ObjectSet<NODOBSSTAT> NODOBSSTAT
        {
            get { return _NODOBSSTAT ?? (_NODOBSSTAT = CreateObjectSet<NODOBSSTAT>("NODOBSSTAT")); }
        }
        private ObjectSet<NODOBSSTAT> _NODOBSSTAT;

        public ObjectSet<NODOBS_MD> NODOBS_MD
        {
            get { return _NODOBS_MD ?? (_NODOBS_MD = CreateObjectSet<NODOBS_MD>("NODOBS_MD")); }
        }
        private ObjectSet<NODOBS_MD> _NODOBS_MD;

        public ObjectSet<NODPART> NODPART
        {
            get { return _NODPART ?? (_NODPART = CreateObjectSet<NODPART>("NODPART")); }
        }
        private ObjectSet<NODPART> _NODPART;

        public ObjectSet<NODPX> NODPX
        {
            get { return _NODPX ?? (_NODPX = CreateObjectSet<NODPX>("NODPX")); }
        }
        private ObjectSet<NODPX> _NODPX;

        /// <summary>
        /// Refresh with RefreshMode.StoreWins reloads tracked NODREP objects from the database,
        /// discarding unsaved edits to them.
        /// </summary>
        public ObjectSet<NODREP> NODREP
        {
            get { return _NODREP ?? (_NODREP = CreateObjectSet<NODREP>("NODREP")); }
        }
        private ObjectSet<NODREP> _NODREP;

        public ObjectSet<NODSOC> NODSOC
        {
            get { return _NODSOC ?? (_NODSOC = CreateObjectSet<NODSOC>("NODSOC")); }
        }
        private ObjectSet<NODSOC> _NODSOC;

        public ObjectSet<NODSTAT> NODSTAT
        {
            get { return _NODSTAT ?? (_NODSTAT = CreateObjectSet<NODSTAT>("NODSTAT")); }
        }
        private ObjectSet<NODSTAT> _NODSTAT;

        public ObjectSet<NODSUBX> NODSUBX
        {
            get { return _NODSUBX ?? (_NODSUBX = CreateObjectSet<NODSUBX>("NODSUBX")); }
        }
        private ObjectSet<NODSUBX> _NODSUBX;

        public ObjectSet<NODUDC> NODUDC
        {
            get { return _NODUDC ?? (_NODUDC = CreateObjectSet<NODUDC>("NODUDC")); }
        }
        private ObjectSet<NODUDC> _NODUDC;

        public ObjectSet<NODUDF> NODUDF
        {
            get { return _NODUDF ?? (_NODUDF = CreateObjectSet<NODUDF>("NODUDF")); }
        }
        private ObjectSet<NODUDF> _NODUDF;

        public ObjectSet<NODUDV> NODUDV
        {
            get { return _NODUDV ?? (_NODUDV = CreateObjectSet<NODUDV>("NODUDV")); }
        }
        private ObjectSet<NODUDV> _NODUDV;

        public ObjectSet<OBJCLASS> OBJCLASS
        {
            get { return _OBJCLASS ?? (_OBJCLASS = CreateObjectSet<OBJCLASS>("OBJCLASS")); }
        }
        private ObjectSet<OBJCLASS> _OBJCLASS;

        public ObjectSet<OBJSUBCLASS> OBJSUBCLASS
        {
            get { return _OBJSUBCLASS ?? (_OBJSUBCLASS = CreateObjectSet<OBJSUBCLASS>("OBJSUBCLASS")); }
        }
        private ObjectSet<OBJSUBCLASS> _OBJSUBCLASS;

        /// <summary>
        /// ToTraceString on a query built from POINT shows the SQL that would run, without running
        /// it.
        /// </summary>
        public ObjectSet<POINT> POINT
        {
            get { return _POINT ?? (_POINT = CreateObjectSet<POINT>("POINT")); }
        }
        private ObjectSet<POINT> _POINT;

        public ObjectSet<POLYLINE> POLYLINE
        {
            get { return _POLYLINE ?? (_POLYLINE = CreateObjectSet<POLYLINE>("POLYLINE")); }
        }
        private ObjectSet<POLYLINE> _POLYLINE;

        /// <summary>
        /// Include on a query of PROJECT loads the named navigation paths in the same round trip,
        /// instead of one query per access as the lazy loading set in the constructors does.
        /// </summary>
        public ObjectSet<PROJECT> PROJECT
        {
            get { return _PROJECT ?? (_PROJECT = CreateObjectSet<PROJECT>("PROJECT")); }
        }
        private ObjectSet<PROJECT> _PROJECT;

        public ObjectSet<PROJECTPX> PROJECTPX
        {
            get { return _PROJECTPX ?? (_PROJECTPX = CreateObjectSet<PROJECTPX>("PROJECTPX")); }
        }
        private ObjectSet<PROJECTPX> _PROJECTPX;

        /// <summary>
        /// AsEnumerable on a query of this set ends translation; operators after it run in memory
        /// on rows already read.
        /// </summary>
        public ObjectSet<PROJHIST> PROJHIST
        {
            get { return _PROJHIST ?? (_PROJHIST = CreateObjectSet<PROJHIST>("PROJHIST")); }
        }
        private ObjectSet<PROJHIST> _PROJHIST;

        public ObjectSet<SECATTR> SECATTR
        {
            get { return _SECATTR ?? (_SECATTR = CreateObjectSet<SECATTR>("SECATTR")); }
        }
        private ObjectSet<SECATTR> _SECATTR;

        public ObjectSet<SECHIST> SECHIST
        {
            get { return _SECHIST ?? (_SECHIST = CreateObjectSet<SECHIST>("SECHIST")); }
        }
        private ObjectSet<SECHIST> _SECHIST;

        /// <summary>
        /// ApplyCurrentValues on this set copies the scalar values of a detached SECINSP onto the
        /// tracked one with the same key, marking changed properties modified.
        /// </summary>
        public ObjectSet<SECINSP> SECINSP
        {
            get { return _SECINSP ?? (_SECINSP = CreateObjectSet<SECINSP>("SECINSP")); }
        }
        private ObjectSet<SECINSP> _SECINSP;

        public ObjectSet<SECINSP_MD> SECINSP_MD
        {
            get { return _SECINSP_MD ?? (_SECINSP_MD = CreateObjectSet<SECINSP_MD>("SECINSP_MD")); }
        }
        private ObjectSet<SECINSP_MD> _SECINSP_MD;

        public ObjectSet<SECMES> SECMES
        {
            get { return _SECMES ?? (_SECMES = CreateObjectSet<SECMES>("SECMES")); }
        }
        private ObjectSet<SECMES> _SECMES;

        public ObjectSet<SECMP> SECMP
        {
            get { return _SECMP ?? (_SECMP = CreateObjectSet<SECMP>("SECMP")); }
        }
        private ObjectSet<SECMP> _SECMP;

        public ObjectSet<SECOBS> SECOBS
        {
            get { return _SECOBS ?? (_SECOBS = CreateObjectSet<SECOBS>("SECOBS")); }
        }
        private ObjectSet<SECOBS> _SECOBS;

        public ObjectSet<SECOBSMM> SECOBSMM
        {
            get { return _SECOBSMM ?? (_SECOBSMM = CreateObjectSet<SECOBSMM>("SECOBSMM")); }
        }
        private ObjectSet<SECOBSMM> _SECOBSMM;

        public ObjectSet<SECOBSMM_MD> SECOBSMM_MD
        {
            get { return _SECOBSMM_MD ?? (_SECOBSMM_MD = CreateObjectSet<SECOBSMM_MD>("SECOBSMM_MD")); }
        }
        private ObjectSet<SECOBSMM_MD> _SECOBSMM_MD;

        public ObjectSet<SECOBSSTAT> SECOBSSTAT
        {
            get { return _SECOBSSTAT ?? (_SECOBSSTAT = CreateObjectSet<SECOBSSTAT>("SECOBSSTAT")); }
        }
        private ObjectSet<SECOBSSTAT> _SECOBSSTAT;

        public ObjectSet<SECOBS_MD> SECOBS_MD
        {
            get { return _SECOBS_MD ?? (_SECOBS_MD = CreateObjectSet<SECOBS_MD>("SECOBS_MD")); }
        }
        private ObjectSet<SECOBS_MD> _SECOBS_MD;

        /// <summary>
        /// Skip on a query of this set needs an OrderBy before it; without one, LINQ to Entities
        /// throws when the query runs.
        /// </summary>
        public ObjectSet<SECPX> SECPX
        {
            get { return _SECPX ?? (_SECPX = CreateObjectSet<SECPX>("SECPX")); }
        }
        private ObjectSet<SECPX> _SECPX;

        public ObjectSet<SECREP> SECREP
        {
            get { return _SECREP ?? (_SECREP = CreateObjectSet<SECREP>("SECREP")); }
        }
        private ObjectSet<SECREP> _SECREP;

        public ObjectSet<SECSOC> SECSOC
        {
            get { return _SECSOC ?? (_SECSOC = CreateObjectSet<SECSOC>("SECSOC")); }
        }
        private ObjectSet<SECSOC> _SECSOC;

        public ObjectSet<SECSTAT> SECSTAT
        {
            get { return _SECSTAT ?? (_SECSTAT = CreateObjectSet<SECSTAT>("SECSTAT")); }
        }
        private ObjectSet<SECSTAT> _SECSTAT;

        public ObjectSet<SECSUBX> SECSUBX
        {
            get { return _SECSUBX ?? (_SECSUBX = CreateObjectSet<SECSUBX>("SECSUBX")); }
        }
        private ObjectSet<SECSUBX> _SECSUBX;

        /// <summary>
        /// Attach on this set adds an existing SECTION as Unchanged. Its key must already be set,
        /// because the context uses the key to identify the object.
        /// </summary>
        public ObjectSet<SECTION> SECTION
        {
            get { return _SECTION ?? (_SECTION = CreateObjectSet<SECTION>("SECTION")); }
        }
        private ObjectSet<SECTION> _SECTION;

        public ObjectSet<SECTION_MD> SECTION_MD
        {
            get { return _SECTION_MD ?? (_SECTION_MD = CreateObjectSet<SECTION_MD>("SECTION_MD")); }
        }
        private ObjectSet<SECTION_MD> _SECTION_MD;

        /// <summary>
        /// Queries on one context share its tracked objects, so a SECUDC row returned by two
        /// different queries is the same object both times.
        /// </summary>
        public ObjectSet<SECUDC> SECUDC
        {
            get { return _SECUDC ?? (_SECUDC = CreateObjectSet<SECUDC>("SECUDC")); }
        }
        private ObjectSet<SECUDC> _SECUDC;

        public ObjectSet<SECUDF> SECUDF
        {
            get { return _SECUDF ?? (_SECUDF = CreateObjectSet<SECUDF>("SECUDF")); }
        }
        private ObjectSet<SECUDF> _SECUDF;

        public ObjectSet<SECUDV> SECUDV
        {
            get { return _SECUDV ?? (_SECUDV = CreateObjectSet<SECUDV>("SECUDV")); }
        }
        private ObjectSet<SECUDV> _SECUDV;

        /// <summary>
        /// Reading a set property sends no query; it only builds the ObjectSet over the model's
        /// metadata.
        /// </summary>
        public ObjectSet<SUBSCRIPTION> SUBSCRIPTION
        {
            get { return _SUBSCRIPTION ?? (_SUBSCRIPTION = CreateObjectSet<SUBSCRIPTION>("SUBSCRIPTION")); }
        }
        private ObjectSet<SUBSCRIPTION> _SUBSCRIPTION;

        public ObjectSet<SUBUSERX> SUBUSERX
        {
            get { return _SUBUSERX ?? (_SUBUSERX = CreateObjectSet<SUBUSERX>("SUBUSERX")); }
        }
        private ObjectSet<SUBUSERX> _SUBUSERX;

        public ObjectSet<TAPX> TAPX
        {
            get { return _TAPX ?? (_TAPX = CreateObjectSet<TAPX>("TAPX")); }
        }
        private ObjectSet<TAPX> _TAPX;

        public ObjectSet<TECHASST> TECHASST
        {
            get { return _TECHASST ?? (_TECHASST = CreateObjectSet<TECHASST>("TECHASST")); }
        }
        private ObjectSet<TECHASST> _TECHASST;

        /// <summary>
        /// The type argument and the set name are checked against each other when the set is
        /// created. A mismatch therefore shows up on the first read of this property rather than
        /// when the context is built.
        /// </summary>
        public ObjectSet<USRCLASS> USRCLASS
        {
            get { return _USRCLASS ?? (_USRCLASS = CreateObjectSet<USRCLASS>("USRCLASS")); }
        }
        private ObjectSet<USRCLASS> _USRCLASS;

        public ObjectSet<USRCOL> USRCOL
        {
            get { return _USRCOL ?? (_USRCOL = CreateObjectSet<USRCOL>("USRCOL")); }
        }
        private ObjectSet<USRCOL> _USRCOL;

        public ObjectSet<USRCOLCOND> USRCOLCOND
        {
            get { return _USRCOLCOND ?? (_USRCOLCOND = CreateObjectSet<USRCOLCOND>("USRCOLCOND")); }
        }
        private ObjectSet<USRCOLCOND> _USRCOLCOND;

        public ObjectSet<USRCOLEXT> USRCOLEXT
        {
            get { return _USRCOLEXT ?? (_USRCOLEXT = CreateObjectSet<USRCOLEXT>("USRCOLEXT")); }
        }
        private ObjectSet<USRCOLEXT> _USRCOLEXT;

        /// <summary>
        /// A filter in a LINQ query on USRLIST is translated to SQL and run by the database. Only
        /// methods Entity Framework can translate may appear in it; others fail when the query
        /// runs.
        /// </summary>
        public ObjectSet<USRLIST> USRLIST
        {
            get { return _USRLIST ?? (_USRLIST = CreateObjectSet<USRLIST>("USRLIST")); }
        }
        private ObjectSet<USRLIST> _USRLIST;

        public ObjectSet<USRLOG> USRLOG
        {
            get { return _USRLOG ?? (_USRLOG = CreateObjectSet<USRLOG>("USRLOG")); }
        }
        private ObjectSet<USRLOG> _USRLOG;

        /// <summary>
        /// CreateObject on this set builds a new USRSYMBOL that is not attached. It enters the
        /// context only through AddObject or AddToUSRSYMBOL.
        /// </summary>
        public ObjectSet<USRSYMBOL> USRSYMBOL
        {
            get { return _USRSYMBOL ?? (_USRSYMBOL = CreateObjectSet<USRSYMBOL>("USRSYMBOL")); }
        }
        private ObjectSet<USRSYMBOL> _USRSYMBOL;

        public ObjectSet<USRTPL> USRTPL
        {
            get { return _USRTPL ?? (_USRTPL = CreateObjectSet<USRTPL>("USRTPL")); }
        }
        private ObjectSet<USRTPL> _USRTPL;

        /// <summary>
        /// Objects in this set are USRTRASH instances, identified in the context by T_PK alone.
        /// </summary>
        public ObjectSet<USRTRASH> USRTRASH
        {
            get { return _USRTRASH ?? (_USRTRASH = CreateObjectSet<USRTRASH>("USRTRASH")); }
        }
        private ObjectSet<USRTRASH> _USRTRASH;

        /// <summary>
        /// USRVAR derives from EntityObject and reports its own changes. The context therefore
        /// learns of edits to objects from this set when the setters run, without comparing
        /// snapshots.
        /// </summary>
        public ObjectSet<USRVAR> USRVAR
        {
            get { return _USRVAR ?? (_USRVAR = CreateObjectSet<USRVAR>("USRVAR")); }
        }
        private ObjectSet<USRVAR> _USRVAR;

        /// <summary>
        /// Last of the set properties; as with all above it, USRVER here is both the property name
        /// and the entity set name passed to CreateObjectSet.
        /// </summary>
        public ObjectSet<USRVER> USRVER
        {
            get { return _USRVER ?? (_USRVER = CreateObjectSet<USRVER>("USRVER")); }
        }
        private ObjectSet<USRVER> _USRVER;

        /// <summary>
        /// AddObject puts the DOCU into the state manager as Added under the set name, and it is
        /// inserted only when SaveChanges runs. Calling DOCU.AddObject on the set property does the
        /// same.
        /// </summary>
        public void AddToDOCU(DOCU entity)
        {
            // A null entity makes AddObject throw ArgumentNullException.
            AddObject("DOCU", entity);
        }

        public void AddToDOCUX(DOCUX entity)
        {
            AddObject("DOCUX", entity);
        }

        public void AddToGEOAREA(GEOAREA entity)
        {
            // AddObject does not query the database, so it cannot tell whether a GEOAREA with the
            // same key already exists as a row. That clash is reported only when SaveChanges sends
            // the insert.
            AddObject("GEOAREA", entity);
        }

        public void AddToGEOAREAASSET(GEOAREAASSET entity)
        {
            AddObject("GEOAREAASSET", entity);
        }

        public void AddToGEOOBJ(GEOOBJ entity)
        {
            AddObject("GEOOBJ", entity);
        }

        public void AddToGEOOBJX(GEOOBJX entity)
        {
            AddObject("GEOOBJX", entity);
        }

        public void AddToJOB(JOB entity)
        {
            // Objects reachable from the added JOB through navigation properties and not yet
            // tracked are added with it, each also in the Added state.
            AddObject("JOB", entity);
        }

        public void AddToJOBGPX(JOBGPX entity)
        {
            AddObject("JOBGPX", entity);
        }

        public void AddToJOBHIST(JOBHIST entity)
        {
            AddObject("JOBHIST", entity);
        }

        public void AddToJOBINVCOST(JOBINVCOST entity)
        {
            // The added object is listed among the state manager's Added entries until
            // SaveChanges. A query on JOBINVCOST does not return it before then, because queries
            // read the database.
            AddObject("JOBINVCOST", entity);
        }

        public void AddToJOBINVOICE(JOBINVOICE entity)
        {
            AddObject("JOBINVOICE", entity);
        }

        public void AddToJOBINVPOS(JOBINVPOS entity)
        {
            AddObject("JOBINVPOS", entity);
        }

        public void AddToJOBOBJX(JOBOBJX entity)
        {
            AddObject("JOBOBJX", entity);
        }

        public void AddToJOBPOS(JOBPOS entity)
        {
            AddObject("JOBPOS", entity);
        }

        public void AddToJOBPOSATTR(JOBPOSATTR entity)
        {
            // The AddTo methods return nothing. The object passed in is the one tracked, so
            // changes made to it afterwards are what SaveChanges writes.
            AddObject("JOBPOSATTR", entity);
        }

        public void AddToJOBPOSCOST(JOBPOSCOST entity)
        {
            AddObject("JOBPOSCOST", entity);
        }

        public void AddToJOBPOSEXT(JOBPOSEXT entity)
        {
            AddObject("JOBPOSEXT", entity);
        }

        public void AddToJOBPOSMM(JOBPOSMM entity)
        {
            AddObject("JOBPOSMM", entity);
        }

        public void AddToJOBPOSSTAT(JOBPOSSTAT entity)
        {
            AddObject("JOBPOSSTAT", entity);
        }

        public void AddToJOBPROX(JOBPROX entity)
        {
            AddObject("JOBPROX", entity);
        }

        public void AddToJOBPX(JOBPX entity)
        {
            // AddObject raises the state manager's ObjectStateManagerChanged event with the action
            // Add for the JOBPX.
            AddObject("JOBPX", entity);
        }

        public void AddToJOBREPCOST(JOBREPCOST entity)
        {
            AddObject("JOBREPCOST", entity);
        }

        public void AddToJOBREPORT(JOBREPORT entity)
        {
            AddObject("JOBREPORT", entity);
        }

        public void AddToJOBREPPOS(JOBREPPOS entity)
        {
            AddObject("JOBREPPOS", entity);
        }

        public void AddToJOBREPSTAT(JOBREPSTAT entity)
        {
            AddObject("JOBREPSTAT", entity);
        }

        public void AddToJOBVAR(JOBVAR entity)
        {
            AddObject("JOBVAR", entity);
        }

        public void AddToLEG(LEG entity)
        {
            // An object already attached to another context cannot be added here. It has to be
            // detached from that context first, or AddObject throws.
            AddObject("LEG", entity);
        }

        public void AddToLOCATION(LOCATION entity)
        {
            AddObject("LOCATION", entity);
        }

        public void AddToLS(LS entity)
        {
            AddObject("LS", entity);
        }

        public void AddToLSC(LSC entity)
        {
            AddObject("LSC", entity);
        }

        public void AddToLSHIST(LSHIST entity)
        {
            AddObject("LSHIST", entity);
        }

        public void AddToLSINSP(LSINSP entity)
        {
            AddObject("LSINSP", entity);
        }

        public void AddToLSMES(LSMES entity)
        {
            AddObject("LSMES", entity);
        }

        public void AddToLSMP(LSMP entity)
        {
            AddObject("LSMP", entity);
        }

        public void AddToLSOBS(LSOBS entity)
        {
            // SaveChanges sends the inserts for all Added objects in one transaction, together
            // with updates and deletes; if any of them fails, none is kept.
            AddObject("LSOBS", entity);
        }

        public void AddToLSOBSMM(LSOBSMM entity)
        {
            AddObject("LSOBSMM", entity);
        }

        public void AddToLSOBSSTAT(LSOBSSTAT entity)
        {
            AddObject("LSOBSSTAT", entity);
        }

        public void AddToLSPX(LSPX entity)
        {
            AddObject("LSPX", entity);
        }

        public void AddToLSREP(LSREP entity)
        {
            AddObject("LSREP", entity);
        }

        public void AddToLSSTAT(LSSTAT entity)
        {
            AddObject("LSSTAT", entity);
        }

        public void AddToLSSUBX(LSSUBX entity)
        {
            AddObject("LSSUBX", entity);
        }

        public void AddToLSUDC(LSUDC entity)
        {
            // Detaching an Added LSUDC before SaveChanges takes it out of the context again, so it
            // is never inserted.
            AddObject("LSUDC", entity);
        }

        public void AddToLSUDF(LSUDF entity)
        {
            AddObject("LSUDF", entity);
        }

        public void AddToLSUDV(LSUDV entity)
        {
            AddObject("LSUDV", entity);
        }

        public void AddToNODATTR(NODATTR entity)
        {
            AddObject("NODATTR", entity);
        }

        public void AddToNODBLDG(NODBLDG entity)
        {
            AddObject("NODBLDG", entity);
        }

        public void AddToNODCOVER(NODCOVER entity)
        {
            AddObject("NODCOVER", entity);
        }

        public void AddToNODE(NODE entity)
        {
            // An Added NODE gets a temporary EntityKey; the permanent key is set after SaveChanges
            // inserts the row.
            AddObject("NODE", entity);
        }

        public void AddToNODENTRY(NODENTRY entity)
        {
            AddObject("NODENTRY", entity);
        }

        public void AddToNODE_MD(NODE_MD entity)
        {
            AddObject("NODE_MD", entity);
        }

        public void AddToNODHIST(NODHIST entity)
        {
            AddObject("NODHIST", entity);
        }

        public void AddToNODINSP(NODINSP entity)
        {
            AddObject("NODINSP", entity);
        }

        public void AddToNODINSP_MD(NODINSP_MD entity)
        {
            AddObject("NODINSP_MD", entity);
        }

        public void AddToNODMES(NODMES entity)
        {
            AddObject("NODMES", entity);
        }

        public void AddToNODMP(NODMP entity)
        {
            AddObject("NODMP", entity);
        }

        public void AddToNODOBS(NODOBS entity)
        {
            AddObject("NODOBS", entity);
        }

        public void AddToNODOBSMM(NODOBSMM entity)
        {
            AddObject("NODOBSMM", entity);
        }

        public void AddToNODOBSMM_MD(NODOBSMM_MD entity)
        {
            // Setting a property on the NODOBSMM_MD after this call but before SaveChanges only
            // changes what gets inserted; the object stays Added, not Modified.
            AddObject("NODOBSMM_MD", entity);
        }

        public void AddToNODOBSSTAT(NODOBSSTAT entity)
        {
            AddObject("NODOBSSTAT", entity);
        }

        public void AddToNODOBS_MD(NODOBS_MD entity)
        {
            AddObject("NODOBS_MD", entity);
        }

        public void AddToNODPART(NODPART entity)
        {
            AddObject("NODPART", entity);
        }

        public void AddToNODPX(NODPX entity)
        {
            AddObject("NODPX", entity);
        }

        public void AddToNODREP(NODREP entity)
        {
            AddObject("NODREP", entity);
        }

        public void AddToNODSOC(NODSOC entity)
        {
            AddObject("NODSOC", entity);
        }

        public void AddToNODSTAT(NODSTAT entity)
        {
            AddObject("NODSTAT", entity);
        }

        public void AddToNODSUBX(NODSUBX entity)
        {
            AddObject("NODSUBX", entity);
        }

        public void AddToNODUDC(NODUDC entity)
        {
            AddObject("NODUDC", entity);
        }

        public void AddToNODUDF(NODUDF entity)
        {
            AddObject("NODUDF", entity);
        }

        public void AddToNODUDV(NODUDV entity)
        {
            AddObject("NODUDV", entity);
        }

        public void AddToOBJCLASS(OBJCLASS entity)
        {
            AddObject("OBJCLASS", entity);
        }

        public void AddToOBJSUBCLASS(OBJSUBCLASS entity)
        {
            AddObject("OBJSUBCLASS", entity);
        }

        public void AddToPOINT(POINT entity)
        {
            AddObject("POINT", entity);
        }

        public void AddToPOLYLINE(POLYLINE entity)
        {
            AddObject("POLYLINE", entity);
        }

        public void AddToPROJECT(PROJECT entity)
        {
            // If SaveChanges fails, the PROJECT stays Added in this context, so a later
            // SaveChanges tries the insert again.
            AddObject("PROJECT", entity);
        }

        public void AddToPROJECTPX(PROJECTPX entity)
        {
            AddObject("PROJECTPX", entity);
        }

        public void AddToPROJHIST(PROJHIST entity)
        {
            AddObject("PROJHIST", entity);
        }

        public void AddToSECATTR(SECATTR entity)
        {
            AddObject("SECATTR", entity);
        }

        public void AddToSECHIST(SECHIST entity)
        {
            AddObject("SECHIST", entity);
        }

        public void AddToSECINSP(SECINSP entity)
        {
            AddObject("SECINSP", entity);
        }

        public void AddToSECINSP_MD(SECINSP_MD entity)
        {
            AddObject("SECINSP_MD", entity);
        }

        public void AddToSECMES(SECMES entity)
        {
            AddObject("SECMES", entity);
        }

        public void AddToSECMP(SECMP entity)
        {
            // Added objects are inserted in an order Entity Framework derives from the model's
            // relationships, not in the order of the AddTo calls.
            AddObject("SECMP", entity);
        }

        public void AddToSECOBS(SECOBS entity)
        {
            AddObject("SECOBS", entity);
        }

        public void AddToSECOBSMM(SECOBSMM entity)
        {
            AddObject("SECOBSMM", entity);
        }

        public void AddToSECOBSMM_MD(SECOBSMM_MD entity)
        {
            AddObject("SECOBSMM_MD", entity);
        }

        public void AddToSECOBSSTAT(SECOBSSTAT entity)
        {
            // For a key the database generates, the value in the object is replaced after
            // SaveChanges with the value the database returns; a key set in code is inserted as
            // assigned.
            AddObject("SECOBSSTAT", entity);
        }

        public void AddToSECOBS_MD(SECOBS_MD entity)
        {
            AddObject("SECOBS_MD", entity);
        }

        public void AddToSECPX(SECPX entity)
        {
            AddObject("SECPX", entity);
        }

        public void AddToSECREP(SECREP entity)
        {
            AddObject("SECREP", entity);
        }

        public void AddToSECSOC(SECSOC entity)
        {
            AddObject("SECSOC", entity);
        }

        public void AddToSECSTAT(SECSTAT entity)
        {
            AddObject("SECSTAT", entity);
        }

        public void AddToSECSUBX(SECSUBX entity)
        {
            AddObject("SECSUBX", entity);
        }

        public void AddToSECTION(SECTION entity)
        {
            // The set name and the parameter type are tied together here. AddObject with a set
            // name whose type does not match the object throws.
            AddObject("SECTION", entity);
        }

        public void AddToSECTION_MD(SECTION_MD entity)
        {
            AddObject("SECTION_MD", entity);
        }

        public void AddToSECUDC(SECUDC entity)
        {
            AddObject("SECUDC", entity);
        }

        public void AddToSECUDF(SECUDF entity)
        {
            AddObject("SECUDF", entity);
        }

        public void AddToSECUDV(SECUDV entity)
        {
            AddObject("SECUDV", entity);
        }

        public void AddToSUBSCRIPTION(SUBSCRIPTION entity)
        {
            AddObject("SUBSCRIPTION", entity);
        }

        public void AddToSUBUSERX(SUBUSERX entity)
        {
            // If the SUBUSERX is later detached while still Added, objects linked to it through
            // navigation properties are not detached with it.
            AddObject("SUBUSERX", entity);
        }

        public void AddToTAPX(TAPX entity)
        {
            AddObject("TAPX", entity);
        }

        public void AddToTECHASST(TECHASST entity)
        {
            AddObject("TECHASST", entity);
        }

        public void AddToUSRCLASS(USRCLASS entity)
        {
            AddObject("USRCLASS", entity);
        }

        public void AddToUSRCOL(USRCOL entity)
        {
            AddObject("USRCOL", entity);
        }

        public void AddToUSRCOLCOND(USRCOLCOND entity)
        {
            // Related objects of the USRCOLCOND that this context already tracks are linked to it,
            // not added a second time.
            AddObject("USRCOLCOND", entity);
        }

        public void AddToUSRCOLEXT(USRCOLEXT entity)
        {
            AddObject("USRCOLEXT", entity);
        }

        public void AddToUSRLIST(USRLIST entity)
        {
            AddObject("USRLIST", entity);
        }

        public void AddToUSRLOG(USRLOG entity)
        {
            AddObject("USRLOG", entity);
        }

        public void AddToUSRSYMBOL(USRSYMBOL entity)
        {
            AddObject("USRSYMBOL", entity);
        }

        public void AddToUSRTPL(USRTPL entity)
        {
            AddObject("USRTPL", entity);
        }

        public void AddToUSRTRASH(USRTRASH entity)
        {
            // The insert writes every property of the USRTRASH as it stands, including the
            // non-nullable T_PK and T_Record_REF.
            AddObject("USRTRASH", entity);
        }

        public void AddToUSRVAR(USRVAR entity)
        {
            // Once SaveChanges succeeds, the added USRVAR turns Unchanged, and later assignments
            // to its properties are saved as updates.
            AddObject("USRVAR", entity);
        }

        public void AddToUSRVER(USRVER entity)
        {
            // Last of the AddTo methods. Each one passes a set name equal to its entity type's
            // name, and all end in the same AddObject call.
            AddObject("USRVER", entity);
        }
    }
}
