// The Entity Framework object context of the WCCAT database: one object set per entity
// class of the WCCATModel namespace. The model's CSDL, SSDL and MSL files stand in
// MetaResources\<engine>\WCCAT.*; DataConnector builds the connection to them.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System.Data.Entity.Core.EntityClient;
    using System.Data.Entity.Core.Objects;

    public partial class WCCATEntities : ObjectContext
    {
        public const string ContainerName = "WCCATEntities";

        public WCCATEntities() : base("name=WCCATEntities", ContainerName)
        {
            ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        public WCCATEntities(string connectionString) : base(connectionString, ContainerName)
        {
            ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        public WCCATEntities(EntityConnection connection) : base(connection, ContainerName)
        {
            ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        partial void OnContextCreated();

        public ObjectSet<CATLOG> CATLOG
        {
            get { return _CATLOG ?? (_CATLOG = CreateObjectSet<CATLOG>("CATLOG")); }
        }
        private ObjectSet<CATLOG> _CATLOG;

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

        public void AddToCATLOG(CATLOG entity)
        {
            AddObject("CATLOG", entity);
        }

        public void AddToCATTRASH(CATTRASH entity)
        {
            AddObject("CATTRASH", entity);
        }

        public void AddToCATVER(CATVER entity)
        {
            AddObject("CATVER", entity);
        }
    }
}
