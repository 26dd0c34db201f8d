// The Entity Framework object context of the WCSYS database: one object set per entity
// class of the WCSYSModel namespace. The model's CSDL, SSDL and MSL files stand in
// MetaResources\<engine>\WCSYS.*; DataConnector builds the connection to them.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System.Data.Entity.Core.EntityClient;
    using System.Data.Entity.Core.Objects;

    public partial class WCSYSEntities : ObjectContext
    {
        /// <summary>
        /// Each constructor passes this name to the base class as the default container, which lets
        /// CreateObjectSet and AddObject below name their entity sets without a container prefix.
        /// </summary>
        public const string ContainerName = "WCSYSEntities";

        /// <summary>
        /// The "name=WCSYSEntities" form makes ObjectContext look up the connection string entry of
        /// that name in the application configuration. That entry must hold an entity connection
        /// string with the model metadata and the store provider.
        /// </summary>
        public WCSYSEntities() : base("name=WCSYSEntities", ContainerName)
        {
            // Lazy loading is switched on before OnContextCreated runs, so the hook sees it on and
            // can turn it off. While it is on, a navigation property loads its related rows on
            // first read, and that needs this context to be still undisposed.
            ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        /// <summary>
        /// Takes a complete entity connection string (metadata, provider and provider connection
        /// string) in place of a configuration name. Otherwise the setup is the same as in the
        /// parameterless constructor.
        /// </summary>
        public WCSYSEntities(string connectionString) : base(connectionString, ContainerName)
        {
            ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        /// <summary>
        /// Uses an EntityConnection the caller has already built, so that connection must already
        /// carry the WCSYS model metadata. Lazy loading and the hook are set up as in the other two
        /// constructors.
        /// </summary>
        public WCSYSEntities(EntityConnection connection) : base(connection, ContainerName)
        {
            ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        /// <summary>
        /// No body is given in this part of the class. A body supplied in another part of the
        /// partial class runs at the end of each constructor; without one, the calls to it do
        /// nothing.
        /// </summary>
        partial void OnContextCreated();

        /// <summary>
        /// Every set property follows the same pattern. The first read creates the ObjectSet for
        /// the named entity set and caches it in its field, and later reads on the same context
        /// return that cached instance. The string must match an entity set of the WCSYSEntities
        /// container, or CreateObjectSet throws.
        /// </summary>
        public ObjectSet<CATDIR> CATDIR
        {
            get { return _CATDIR ?? (_CATDIR = CreateObjectSet<CATDIR>("CATDIR")); }
        }
        private ObjectSet<CATDIR> _CATDIR;

        public ObjectSet<CATUX> CATUX
        {
            get { return _CATUX ?? (_CATUX = CreateObjectSet<CATUX>("CATUX")); }
        }
        private ObjectSet<CATUX> _CATUX;

        public ObjectSet<CR> CR
        {
            get { return _CR ?? (_CR = CreateObjectSet<CR>("CR")); }
        }
        private ObjectSet<CR> _CR;

        public ObjectSet<HOSTDIR> HOSTDIR
        {
            get { return _HOSTDIR ?? (_HOSTDIR = CreateObjectSet<HOSTDIR>("HOSTDIR")); }
        }
        private ObjectSet<HOSTDIR> _HOSTDIR;

        public ObjectSet<HOSTUX> HOSTUX
        {
            get { return _HOSTUX ?? (_HOSTUX = CreateObjectSet<HOSTUX>("HOSTUX")); }
        }
        private ObjectSet<HOSTUX> _HOSTUX;

        public ObjectSet<INI> INI
        {
            get { return _INI ?? (_INI = CreateObjectSet<INI>("INI")); }
        }
        private ObjectSet<INI> _INI;

        public ObjectSet<LANG> LANG
        {
            get { return _LANG ?? (_LANG = CreateObjectSet<LANG>("LANG")); }
        }
        private ObjectSet<LANG> _LANG;

        public ObjectSet<MANDATOR> MANDATOR
        {
            get { return _MANDATOR ?? (_MANDATOR = CreateObjectSet<MANDATOR>("MANDATOR")); }
        }
        private ObjectSet<MANDATOR> _MANDATOR;

        public ObjectSet<METADIR> METADIR
        {
            get { return _METADIR ?? (_METADIR = CreateObjectSet<METADIR>("METADIR")); }
        }
        private ObjectSet<METADIR> _METADIR;

        public ObjectSet<METAUX> METAUX
        {
            get { return _METAUX ?? (_METAUX = CreateObjectSet<METAUX>("METAUX")); }
        }
        private ObjectSet<METAUX> _METAUX;

        public ObjectSet<PROCESS> PROCESS
        {
            get { return _PROCESS ?? (_PROCESS = CreateObjectSet<PROCESS>("PROCESS")); }
        }
        private ObjectSet<PROCESS> _PROCESS;

        public ObjectSet<PROGRAM> PROGRAM
        {
            get { return _PROGRAM ?? (_PROGRAM = CreateObjectSet<PROGRAM>("PROGRAM")); }
        }
        private ObjectSet<PROGRAM> _PROGRAM;

        public ObjectSet<PROGVIEW> PROGVIEW
        {
            get { return _PROGVIEW ?? (_PROGVIEW = CreateObjectSet<PROGVIEW>("PROGVIEW")); }
        }
        private ObjectSet<PROGVIEW> _PROGVIEW;

        public ObjectSet<PROJDIR> PROJDIR
        {
            get { return _PROJDIR ?? (_PROJDIR = CreateObjectSet<PROJDIR>("PROJDIR")); }
        }
        private ObjectSet<PROJDIR> _PROJDIR;

        public ObjectSet<PROJUX> PROJUX
        {
            get { return _PROJUX ?? (_PROJUX = CreateObjectSet<PROJUX>("PROJUX")); }
        }
        private ObjectSet<PROJUX> _PROJUX;

        public ObjectSet<SYSCLASS> SYSCLASS
        {
            get { return _SYSCLASS ?? (_SYSCLASS = CreateObjectSet<SYSCLASS>("SYSCLASS")); }
        }
        private ObjectSet<SYSCLASS> _SYSCLASS;

        public ObjectSet<SYSCOL> SYSCOL
        {
            get { return _SYSCOL ?? (_SYSCOL = CreateObjectSet<SYSCOL>("SYSCOL")); }
        }
        private ObjectSet<SYSCOL> _SYSCOL;

        public ObjectSet<SYSCOLCOND> SYSCOLCOND
        {
            get { return _SYSCOLCOND ?? (_SYSCOLCOND = CreateObjectSet<SYSCOLCOND>("SYSCOLCOND")); }
        }
        private ObjectSet<SYSCOLCOND> _SYSCOLCOND;

        public ObjectSet<SYSCOLEXT> SYSCOLEXT
        {
            get { return _SYSCOLEXT ?? (_SYSCOLEXT = CreateObjectSet<SYSCOLEXT>("SYSCOLEXT")); }
        }
        private ObjectSet<SYSCOLEXT> _SYSCOLEXT;

        public ObjectSet<SYSCTX> SYSCTX
        {
            get { return _SYSCTX ?? (_SYSCTX = CreateObjectSet<SYSCTX>("SYSCTX")); }
        }
        private ObjectSet<SYSCTX> _SYSCTX;

        public ObjectSet<SYSDAT> SYSDAT
        {
            get { return _SYSDAT ?? (_SYSDAT = CreateObjectSet<SYSDAT>("SYSDAT")); }
        }
        private ObjectSet<SYSDAT> _SYSDAT;

        public ObjectSet<SYSLIST> SYSLIST
        {
            get { return _SYSLIST ?? (_SYSLIST = CreateObjectSet<SYSLIST>("SYSLIST")); }
        }
        private ObjectSet<SYSLIST> _SYSLIST;

        public ObjectSet<SYSLOG> SYSLOG
        {
            get { return _SYSLOG ?? (_SYSLOG = CreateObjectSet<SYSLOG>("SYSLOG")); }
        }
        private ObjectSet<SYSLOG> _SYSLOG;

        /// <summary>
        /// By the FK_SYSSYMBOL_SYSTPL association, each SYSSYMBOL belongs to exactly one SYSTPL and
        /// a SYSTPL can have many SYSSYMBOL rows. The association is declared as a foreign-key
        /// association, so the link is held in a scalar key value on the SYSSYMBOL side.
        /// </summary>
        public ObjectSet<SYSSYMBOL> SYSSYMBOL
        {
            get { return _SYSSYMBOL ?? (_SYSSYMBOL = CreateObjectSet<SYSSYMBOL>("SYSSYMBOL")); }
        }
        private ObjectSet<SYSSYMBOL> _SYSSYMBOL;

        /// <summary>
        /// SYSTPL is the principal end of FK_SYSSYMBOL_SYSTPL. With lazy loading on, reading its
        /// symbol collection queries SYSSYMBOL through this context.
        /// </summary>
        public ObjectSet<SYSTPL> SYSTPL
        {
            get { return _SYSTPL ?? (_SYSTPL = CreateObjectSet<SYSTPL>("SYSTPL")); }
        }
        private ObjectSet<SYSTPL> _SYSTPL;

        public ObjectSet<SYSTRASH> SYSTRASH
        {
            get { return _SYSTRASH ?? (_SYSTRASH = CreateObjectSet<SYSTRASH>("SYSTRASH")); }
        }
        private ObjectSet<SYSTRASH> _SYSTRASH;

        public ObjectSet<SYSVAR> SYSVAR
        {
            get { return _SYSVAR ?? (_SYSVAR = CreateObjectSet<SYSVAR>("SYSVAR")); }
        }
        private ObjectSet<SYSVAR> _SYSVAR;

        public ObjectSet<SYSVER> SYSVER
        {
            get { return _SYSVER ?? (_SYSVER = CreateObjectSet<SYSVER>("SYSVER")); }
        }
        private ObjectSet<SYSVER> _SYSVER;

        public ObjectSet<TABLEDIR> TABLEDIR
        {
            get { return _TABLEDIR ?? (_TABLEDIR = CreateObjectSet<TABLEDIR>("TABLEDIR")); }
        }
        private ObjectSet<TABLEDIR> _TABLEDIR;

        public ObjectSet<TYPE> TYPE
        {
            get { return _TYPE ?? (_TYPE = CreateObjectSet<TYPE>("TYPE")); }
        }
        private ObjectSet<TYPE> _TYPE;

        public ObjectSet<UGRIGHTS> UGRIGHTS
        {
            get { return _UGRIGHTS ?? (_UGRIGHTS = CreateObjectSet<UGRIGHTS>("UGRIGHTS")); }
        }
        private ObjectSet<UGRIGHTS> _UGRIGHTS;

        /// <summary>
        /// UGROUP is the principal of FK_UGROUP_PERMISSION_UGROUP, with one UGROUP to many
        /// UGROUP_PERMISSION rows.
        /// </summary>
        public ObjectSet<UGROUP> UGROUP
        {
            get { return _UGROUP ?? (_UGROUP = CreateObjectSet<UGROUP>("UGROUP")); }
        }
        private ObjectSet<UGROUP> _UGROUP;

        public ObjectSet<UGROUP_PERMISSION> UGROUP_PERMISSION
        {
            get { return _UGROUP_PERMISSION ?? (_UGROUP_PERMISSION = CreateObjectSet<UGROUP_PERMISSION>("UGROUP_PERMISSION")); }
        }
        private ObjectSet<UGROUP_PERMISSION> _UGROUP_PERMISSION;

        /// <summary>
        /// USER is the principal of FK_USER_PERMISSION_USER, with one USER to many USER_PERMISSION
        /// rows, in the same way as UGROUP and its permissions.
        /// </summary>
        public ObjectSet<USER> USER
        {
            get { return _USER ?? (_USER = CreateObjectSet<USER>("USER")); }
        }
        private ObjectSet<USER> _USER;

        public ObjectSet<USER_PERMISSION> USER_PERMISSION
        {
            get { return _USER_PERMISSION ?? (_USER_PERMISSION = CreateObjectSet<USER_PERMISSION>("USER_PERMISSION")); }
        }
        private ObjectSet<USER_PERMISSION> _USER_PERMISSION;

        public ObjectSet<VXBUILD> VXBUILD
        {
            get { return _VXBUILD ?? (_VXBUILD = CreateObjectSet<VXBUILD>("VXBUILD")); }
        }
        private ObjectSet<VXBUILD> _VXBUILD;

        public ObjectSet<VXCFG> VXCFG
        {
            get { return _VXCFG ?? (_VXCFG = CreateObjectSet<VXCFG>("VXCFG")); }
        }
        private ObjectSet<VXCFG> _VXCFG;

        public ObjectSet<VXCOLUMN> VXCOLUMN
        {
            get { return _VXCOLUMN ?? (_VXCOLUMN = CreateObjectSet<VXCOLUMN>("VXCOLUMN")); }
        }
        private ObjectSet<VXCOLUMN> _VXCOLUMN;

        public ObjectSet<VXCONSTRAINT> VXCONSTRAINT
        {
            get { return _VXCONSTRAINT ?? (_VXCONSTRAINT = CreateObjectSet<VXCONSTRAINT>("VXCONSTRAINT")); }
        }
        private ObjectSet<VXCONSTRAINT> _VXCONSTRAINT;

        public ObjectSet<VXDT> VXDT
        {
            get { return _VXDT ?? (_VXDT = CreateObjectSet<VXDT>("VXDT")); }
        }
        private ObjectSet<VXDT> _VXDT;

        /// <summary>
        /// A VXSQL has zero or one VXCFG and zero or one VXTABLE (FK_VXSQL_VXCFG,
        /// FK_VXSQL_VXTABLE), so loading either related end can yield null and callers must allow
        /// for that.
        /// </summary>
        public ObjectSet<VXSQL> VXSQL
        {
            get { return _VXSQL ?? (_VXSQL = CreateObjectSet<VXSQL>("VXSQL")); }
        }
        private ObjectSet<VXSQL> _VXSQL;

        public ObjectSet<VXTABLE> VXTABLE
        {
            get { return _VXTABLE ?? (_VXTABLE = CreateObjectSet<VXTABLE>("VXTABLE")); }
        }
        private ObjectSet<VXTABLE> _VXTABLE;

        /// <summary>
        /// Queries on this set return VXVERSION objects identified by VX_PK. Under the default
        /// merge option, a row that is already tracked keeps its in-memory values instead of being
        /// refreshed from the database.
        /// </summary>
        public ObjectSet<VXVERSION> VXVERSION
        {
            get { return _VXVERSION ?? (_VXVERSION = CreateObjectSet<VXVERSION>("VXVERSION")); }
        }
        private ObjectSet<VXVERSION> _VXVERSION;

        /// <summary>
        /// WEBSPOOL objects are identified by WS_PK alone; their CUX_ columns are ordinary scalar
        /// properties and play no part in the key.
        /// </summary>
        public ObjectSet<WEBSPOOL> WEBSPOOL
        {
            get { return _WEBSPOOL ?? (_WEBSPOOL = CreateObjectSet<WEBSPOOL>("WEBSPOOL")); }
        }
        private ObjectSet<WEBSPOOL> _WEBSPOOL;

        public ObjectSet<WEBTOKEN> WEBTOKEN
        {
            get { return _WEBTOKEN ?? (_WEBTOKEN = CreateObjectSet<WEBTOKEN>("WEBTOKEN")); }
        }
        private ObjectSet<WEBTOKEN> _WEBTOKEN;

        /// <summary>
        /// Each AddTo method puts the entity into the Added state of the named entity set, together
        /// with any untracked entities reachable from it through navigation properties. Nothing is
        /// written to the database until SaveChanges runs.
        /// </summary>
        public void AddToCATDIR(CATDIR entity)
        {
            AddObject("CATDIR", entity);
        }

        public void AddToCATUX(CATUX entity)
        {
            AddObject("CATUX", entity);
        }

        public void AddToCR(CR entity)
        {
            AddObject("CR", entity);
        }

        public void AddToHOSTDIR(HOSTDIR entity)
        {
            AddObject("HOSTDIR", entity);
        }

        public void AddToHOSTUX(HOSTUX entity)
        {
            AddObject("HOSTUX", entity);
        }

        public void AddToINI(INI entity)
        {
            AddObject("INI", entity);
        }

        public void AddToLANG(LANG entity)
        {
            AddObject("LANG", entity);
        }

        public void AddToMANDATOR(MANDATOR entity)
        {
            AddObject("MANDATOR", entity);
        }

        public void AddToMETADIR(METADIR entity)
        {
            AddObject("METADIR", entity);
        }

        public void AddToMETAUX(METAUX entity)
        {
            AddObject("METAUX", entity);
        }

        public void AddToPROCESS(PROCESS entity)
        {
            AddObject("PROCESS", entity);
        }

        public void AddToPROGRAM(PROGRAM entity)
        {
            AddObject("PROGRAM", entity);
        }

        public void AddToPROGVIEW(PROGVIEW entity)
        {
            AddObject("PROGVIEW", entity);
        }

        public void AddToPROJDIR(PROJDIR entity)
        {
            AddObject("PROJDIR", entity);
        }

        public void AddToPROJUX(PROJUX entity)
        {
            AddObject("PROJUX", entity);
        }

        public void AddToSYSCLASS(SYSCLASS entity)
        {
            AddObject("SYSCLASS", entity);
        }

        public void AddToSYSCOL(SYSCOL entity)
        {
            AddObject("SYSCOL", entity);
        }

        public void AddToSYSCOLCOND(SYSCOLCOND entity)
        {
            AddObject("SYSCOLCOND", entity);
        }

        public void AddToSYSCOLEXT(SYSCOLEXT entity)
        {
            AddObject("SYSCOLEXT", entity);
        }

        public void AddToSYSCTX(SYSCTX entity)
        {
            AddObject("SYSCTX", entity);
        }

        public void AddToSYSDAT(SYSDAT entity)
        {
            AddObject("SYSDAT", entity);
        }

        public void AddToSYSLIST(SYSLIST entity)
        {
            AddObject("SYSLIST", entity);
        }

        public void AddToSYSLOG(SYSLOG entity)
        {
            AddObject("SYSLOG", entity);
        }

        /// <summary>
        /// The association with SYSTPL has multiplicity One on the SYSTPL end, so a SYSSYMBOL added
        /// here is meant to refer to exactly one SYSTPL.
        /// </summary>
        public void AddToSYSSYMBOL(SYSSYMBOL entity)
        {
            AddObject("SYSSYMBOL", entity);
        }

        public void AddToSYSTPL(SYSTPL entity)
        {
            AddObject("SYSTPL", entity);
        }

        public void AddToSYSTRASH(SYSTRASH entity)
        {
            AddObject("SYSTRASH", entity);
        }

        public void AddToSYSVAR(SYSVAR entity)
        {
            AddObject("SYSVAR", entity);
        }

        public void AddToSYSVER(SYSVER entity)
        {
            AddObject("SYSVER", entity);
        }

        public void AddToTABLEDIR(TABLEDIR entity)
        {
            AddObject("TABLEDIR", entity);
        }

        public void AddToTYPE(TYPE entity)
        {
            AddObject("TYPE", entity);
        }

        public void AddToUGRIGHTS(UGRIGHTS entity)
        {
            AddObject("UGRIGHTS", entity);
        }

        public void AddToUGROUP(UGROUP entity)
        {
            AddObject("UGROUP", entity);
        }

        public void AddToUGROUP_PERMISSION(UGROUP_PERMISSION entity)
        {
            AddObject("UGROUP_PERMISSION", entity);
        }

        public void AddToUSER(USER entity)
        {
            AddObject("USER", entity);
        }

        /// <summary>
        /// As with SYSSYMBOL, the USER end of FK_USER_PERMISSION_USER has multiplicity One, so the
        /// permission row is meant to name exactly one USER.
        /// </summary>
        public void AddToUSER_PERMISSION(USER_PERMISSION entity)
        {
            AddObject("USER_PERMISSION", entity);
        }

        public void AddToVXBUILD(VXBUILD entity)
        {
            AddObject("VXBUILD", entity);
        }

        public void AddToVXCFG(VXCFG entity)
        {
            AddObject("VXCFG", entity);
        }

        public void AddToVXCOLUMN(VXCOLUMN entity)
        {
            AddObject("VXCOLUMN", entity);
        }

        public void AddToVXCONSTRAINT(VXCONSTRAINT entity)
        {
            AddObject("VXCONSTRAINT", entity);
        }

        public void AddToVXDT(VXDT entity)
        {
            AddObject("VXDT", entity);
        }

        /// <summary>
        /// Both the VXCFG end and the VXTABLE end of a VXSQL are ZeroOrOne, so a VXSQL can be added
        /// without either related entity.
        /// </summary>
        public void AddToVXSQL(VXSQL entity)
        {
            AddObject("VXSQL", entity);
        }

        public void AddToVXTABLE(VXTABLE entity)
        {
            AddObject("VXTABLE", entity);
        }

        /// <summary>
        /// This does the same as VXVERSION.AddObject(entity) on the set property. The set name
        /// string here and the one in CreateObjectSet must stay identical.
        /// </summary>
        public void AddToVXVERSION(VXVERSION entity)
        {
            AddObject("VXVERSION", entity);
        }

        public void AddToWEBSPOOL(WEBSPOOL entity)
        {
            AddObject("WEBSPOOL", entity);
        }

        /// <summary>
        /// Like every AddTo method above, this passes its set name as a literal string, so a rename
        /// in the model needs a matching change in both this method and its set property.
        /// </summary>
        public void AddToWEBTOKEN(WEBTOKEN entity)
        {
            AddObject("WEBTOKEN", entity);
        }
    }
}
