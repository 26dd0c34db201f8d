// The Entity Framework object context of the WCSYS database: one object set per entity
// class of the WCSYSModel namespace. The model's CSDL, SSDL and MSL files stand in
// MetaResources\<engine>\WCSYS.*; DataConnector builds the connection to them.
namespace TORLATIX.ValvaRia.Data.EF
{
    using System.Data.Entity.Core.EntityClient;
    using System.Data.Entity.Core.Objects;

    public partial class WCSYSEntities : ObjectContext
    {
        public const string ContainerName = "WCSYSEntities";

        public WCSYSEntities() : base("name=WCSYSEntities", ContainerName)
        {
            ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        public WCSYSEntities(string connectionString) : base(connectionString, ContainerName)
        {
            ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        public WCSYSEntities(EntityConnection connection) : base(connection, ContainerName)
        {
            ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        partial void OnContextCreated();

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

        public ObjectSet<SYSLOG> SYSLOG
        {
            get { return _SYSLOG ?? (_SYSLOG = CreateObjectSet<SYSLOG>("SYSLOG")); }
        }
        private ObjectSet<SYSLOG> _SYSLOG;

        public ObjectSet<SYSSYMBOL> SYSSYMBOL
        {
            get { return _SYSSYMBOL ?? (_SYSSYMBOL = CreateObjectSet<SYSSYMBOL>("SYSSYMBOL")); }
        }
        private ObjectSet<SYSSYMBOL> _SYSSYMBOL;

        public ObjectSet<UGROUP_PERMISSION> UGROUP_PERMISSION
        {
            get { return _UGROUP_PERMISSION ?? (_UGROUP_PERMISSION = CreateObjectSet<UGROUP_PERMISSION>("UGROUP_PERMISSION")); }
        }
        private ObjectSet<UGROUP_PERMISSION> _UGROUP_PERMISSION;

        public ObjectSet<USER_PERMISSION> USER_PERMISSION
        {
            get { return _USER_PERMISSION ?? (_USER_PERMISSION = CreateObjectSet<USER_PERMISSION>("USER_PERMISSION")); }
        }
        private ObjectSet<USER_PERMISSION> _USER_PERMISSION;

        public ObjectSet<VXSQL> VXSQL
        {
            get { return _VXSQL ?? (_VXSQL = CreateObjectSet<VXSQL>("VXSQL")); }
        }
        private ObjectSet<VXSQL> _VXSQL;

        public void AddToSYSCOLCOND(SYSCOLCOND entity)
        {
            AddObject("SYSCOLCOND", entity);
        }

        public void AddToSYSCOLEXT(SYSCOLEXT entity)
        {
            AddObject("SYSCOLEXT", entity);
        }

        public void AddToSYSLOG(SYSLOG entity)
        {
            AddObject("SYSLOG", entity);
        }

        public void AddToSYSSYMBOL(SYSSYMBOL entity)
        {
            AddObject("SYSSYMBOL", entity);
        }

        public void AddToUGROUP_PERMISSION(UGROUP_PERMISSION entity)
        {
            AddObject("UGROUP_PERMISSION", entity);
        }

        public void AddToUSER_PERMISSION(USER_PERMISSION entity)
        {
            AddObject("USER_PERMISSION", entity);
        }

        public void AddToVXSQL(VXSQL entity)
        {
            AddObject("VXSQL", entity);
        }
    }
}
