// The Entity Framework object context of the WCCAT database: one object set per entity
// class of the WCCATModel namespace. The model's CSDL, SSDL and MSL files stand in
// MetaResources\<engine>\WCCAT.*; DataConnector builds the connection to them.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System.Data.Entity.Core.EntityClient;
    using System.Data.Entity.Core.Objects;

    public partial class WCCATEntities : ObjectContext
    {
        /// <summary>
        /// Entity container name passed to every base constructor; it must equal the container name
        /// in the model metadata, or the entity set names below cannot be resolved.
        /// </summary>
        public const string ContainerName = "WCCATEntities";

        /// <summary>
        /// The name= form makes Entity Framework look up the connection string called WCCATEntities
        /// in the application configuration; if that entry is missing, creating the context fails.
        /// </summary>
        public WCCATEntities() : base("name=WCCATEntities", ContainerName)
        {
            // Set in each of the three constructors, so a navigation property of an entity tracked
            // by any WCCATEntities instance can load related rows on first access, running a query
            // while the context is still open.
            ContextOptions.LazyLoadingEnabled = true;
            // Called last, so an implementation in another part of this partial class sees the
            // options already set; if no part implements it, the call does nothing.
            OnContextCreated();
        }

        /// <summary>
        /// Accepts either a full entity connection string naming the metadata, provider and store
        /// connection, or a name= reference as used above.
        /// </summary>
        public WCCATEntities(string connectionString) : base(connectionString, ContainerName)
        {
            ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        /// <summary>
        /// Runs on a ready EntityConnection, such as one built from the metadata resources, so no
        /// configuration entry is read.
        /// </summary>
        public WCCATEntities(EntityConnection connection) : base(connection, ContainerName)
        {
            ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        partial void OnContextCreated();

        /// <summary>
        /// Every set property follows the same pattern: the first read creates the ObjectSet and
        /// stores it in the backing field, and later reads on this context return that same
        /// instance.
        /// </summary>
        public ObjectSet<BASECODE> BASECODE
        {
            // The string is the entity set name in the container, not the CLR type name; the two
            // coincide here, so renaming a set means changing both this string and the matching
            // AddTo method below.
            get { return _BASECODE ?? (_BASECODE = CreateObjectSet<BASECODE>("BASECODE")); }
        }
        /// <summary>
        /// Stays null until the property is first read; each context instance builds and caches its
        /// own sets.
        /// </summary>
        private ObjectSet<BASECODE> _BASECODE;

        public ObjectSet<CATALOG> CATALOG
        {
            get { return _CATALOG ?? (_CATALOG = CreateObjectSet<CATALOG>("CATALOG")); }
        }
        private ObjectSet<CATALOG> _CATALOG;

        public ObjectSet<CATLOG> CATLOG
        {
            get { return _CATLOG ?? (_CATLOG = CreateObjectSet<CATLOG>("CATLOG")); }
        }
        private ObjectSet<CATLOG> _CATLOG;

        public ObjectSet<CATPRO> CATPRO
        {
            get { return _CATPRO ?? (_CATPRO = CreateObjectSet<CATPRO>("CATPRO")); }
        }
        private ObjectSet<CATPRO> _CATPRO;

        public ObjectSet<CATTRASH> CATTRASH
        {
            get { return _CATTRASH ?? (_CATTRASH = CreateObjectSet<CATTRASH>("CATTRASH")); }
        }
        private ObjectSet<CATTRASH> _CATTRASH;

        public ObjectSet<CATVER> CATVER
        {
            get { return _CATVER ?? (_CATVER = CreateObjectSet<CATVER>("CATVER")); }
        }
        private ObjectSet<CATVER> _CATVER;

        public ObjectSet<CHAREXT> CHAREXT
        {
            get { return _CHAREXT ?? (_CHAREXT = CreateObjectSet<CHAREXT>("CHAREXT")); }
        }
        private ObjectSet<CHAREXT> _CHAREXT;

        public ObjectSet<CLASS> CLASS
        {
            get { return _CLASS ?? (_CLASS = CreateObjectSet<CLASS>("CLASS")); }
        }
        private ObjectSet<CLASS> _CLASS;

        public ObjectSet<CLX> CLX
        {
            get { return _CLX ?? (_CLX = CreateObjectSet<CLX>("CLX")); }
        }
        private ObjectSet<CLX> _CLX;

        public ObjectSet<COL> COL
        {
            get { return _COL ?? (_COL = CreateObjectSet<COL>("COL")); }
        }
        private ObjectSet<COL> _COL;

        public ObjectSet<COLT> COLT
        {
            get { return _COLT ?? (_COLT = CreateObjectSet<COLT>("COLT")); }
        }
        private ObjectSet<COLT> _COLT;

        public ObjectSet<CPX> CPX
        {
            get { return _CPX ?? (_CPX = CreateObjectSet<CPX>("CPX")); }
        }
        private ObjectSet<CPX> _CPX;

        public ObjectSet<CT> CT
        {
            get { return _CT ?? (_CT = CreateObjectSet<CT>("CT")); }
        }
        private ObjectSet<CT> _CT;

        public ObjectSet<DAT> DAT
        {
            get { return _DAT ?? (_DAT = CreateObjectSet<DAT>("DAT")); }
        }
        private ObjectSet<DAT> _DAT;

        public ObjectSet<EXPDEF> EXPDEF
        {
            get { return _EXPDEF ?? (_EXPDEF = CreateObjectSet<EXPDEF>("EXPDEF")); }
        }
        private ObjectSet<EXPDEF> _EXPDEF;

        public ObjectSet<LC> LC
        {
            get { return _LC ?? (_LC = CreateObjectSet<LC>("LC")); }
        }
        private ObjectSet<LC> _LC;

        public ObjectSet<LIST> LIST
        {
            get { return _LIST ?? (_LIST = CreateObjectSet<LIST>("LIST")); }
        }
        private ObjectSet<LIST> _LIST;

        public ObjectSet<PARAM> PARAM
        {
            get { return _PARAM ?? (_PARAM = CreateObjectSet<PARAM>("PARAM")); }
        }
        private ObjectSet<PARAM> _PARAM;

        public ObjectSet<PARAMX> PARAMX
        {
            get { return _PARAMX ?? (_PARAMX = CreateObjectSet<PARAMX>("PARAMX")); }
        }
        private ObjectSet<PARAMX> _PARAMX;

        public ObjectSet<PT> PT
        {
            get { return _PT ?? (_PT = CreateObjectSet<PT>("PT")); }
        }
        private ObjectSet<PT> _PT;

        public ObjectSet<RATING> RATING
        {
            get { return _RATING ?? (_RATING = CreateObjectSet<RATING>("RATING")); }
        }
        private ObjectSet<RATING> _RATING;

        public ObjectSet<RATOBJ> RATOBJ
        {
            get { return _RATOBJ ?? (_RATOBJ = CreateObjectSet<RATOBJ>("RATOBJ")); }
        }
        private ObjectSet<RATOBJ> _RATOBJ;

        public ObjectSet<RATOVR> RATOVR
        {
            get { return _RATOVR ?? (_RATOVR = CreateObjectSet<RATOVR>("RATOVR")); }
        }
        private ObjectSet<RATOVR> _RATOVR;

        /// <summary>
        /// Queries on this set return RATPARAM instances tracked by this context, whose changes
        /// reach the tracker through the notification calls in that class's setters.
        /// </summary>
        public ObjectSet<RATPARAM> RATPARAM
        {
            get { return _RATPARAM ?? (_RATPARAM = CreateObjectSet<RATPARAM>("RATPARAM")); }
        }
        private ObjectSet<RATPARAM> _RATPARAM;

        /// <summary>
        /// Each AddTo method puts the entity into its named set in the Added state, and no row is
        /// written until SaveChanges runs on this context; the effect is the same as calling
        /// AddObject on the matching ObjectSet property.
        /// </summary>
        public void AddToBASECODE(BASECODE entity)
        {
            // The set name must belong to a set whose entity type fits the argument; AddObject
            // rejects an entity placed in a set of another type.
            AddObject("BASECODE", entity);
        }

        public void AddToCATALOG(CATALOG entity)
        {
            AddObject("CATALOG", entity);
        }

        public void AddToCATLOG(CATLOG entity)
        {
            AddObject("CATLOG", entity);
        }

        public void AddToCATPRO(CATPRO entity)
        {
            AddObject("CATPRO", entity);
        }

        public void AddToCATTRASH(CATTRASH entity)
        {
            AddObject("CATTRASH", entity);
        }

        public void AddToCATVER(CATVER entity)
        {
            AddObject("CATVER", entity);
        }

        public void AddToCHAREXT(CHAREXT entity)
        {
            AddObject("CHAREXT", entity);
        }

        public void AddToCLASS(CLASS entity)
        {
            AddObject("CLASS", entity);
        }

        public void AddToCLX(CLX entity)
        {
            AddObject("CLX", entity);
        }

        public void AddToCOL(COL entity)
        {
            AddObject("COL", entity);
        }

        public void AddToCOLT(COLT entity)
        {
            AddObject("COLT", entity);
        }

        public void AddToCPX(CPX entity)
        {
            AddObject("CPX", entity);
        }

        public void AddToCT(CT entity)
        {
            AddObject("CT", entity);
        }

        public void AddToDAT(DAT entity)
        {
            AddObject("DAT", entity);
        }

        public void AddToEXPDEF(EXPDEF entity)
        {
            AddObject("EXPDEF", entity);
        }

        public void AddToLC(LC entity)
        {
            AddObject("LC", entity);
        }

        public void AddToLIST(LIST entity)
        {
            AddObject("LIST", entity);
        }

        public void AddToPARAM(PARAM entity)
        {
            AddObject("PARAM", entity);
        }

        public void AddToPARAMX(PARAMX entity)
        {
            AddObject("PARAMX", entity);
        }

        public void AddToPT(PT entity)
        {
            AddObject("PT", entity);
        }

        public void AddToRATING(RATING entity)
        {
            AddObject("RATING", entity);
        }

        public void AddToRATOBJ(RATOBJ entity)
        {
            AddObject("RATOBJ", entity);
        }

        public void AddToRATOVR(RATOVR entity)
        {
            AddObject("RATOVR", entity);
        }

        /// <summary>
        /// RATPARAM itself never assigns RAP_PK, so the entity is added with whatever key the
        /// caller set beforehand.
        /// </summary>
        public void AddToRATPARAM(RATPARAM entity)
        {
            AddObject("RATPARAM", entity);
        }
    }
}
