using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Linq;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// Count and Clear of the databases (Database.Count/Clear): the pending changes of a context.
    /// </summary>
    internal static class EntitiesContents
    {
        private static System.Collections.Generic.IEnumerable<ObjectStateEntry> Entries(ObjectContext context, EntityState states)
        {
            return context.ObjectStateManager.GetObjectStateEntries(states).Where(e => !e.IsRelationship && e.Entity != null);
        }

        /// <summary>The pending modifications: the entries of the objects added, modified or deleted and not yet saved.</summary>
        public static System.Collections.Generic.IEnumerable<ObjectStateEntry> Changed(ObjectContext context)
        {
            return Entries(context, EntityState.Added | EntityState.Modified | EntityState.Deleted);
        }

        /// <summary>Count of the pending modifications (objects added, modified or deleted and not yet saved).</summary>
        public static int Count(ObjectContext context)
        {
            return Changed(context).Count();
        }

        /// <summary>Discards the pending changes without committing: every object the context tracks is detached; returns how many.</summary>
        public static int Clear(ObjectContext context)
        {
            var entities = Entries(context, EntityState.Added | EntityState.Modified | EntityState.Deleted | EntityState.Unchanged).Select(e => e.Entity).ToList();
            foreach (var entity in entities)
                context.Detach(entity);
            return entities.Count;
        }
    }

    public partial class WCUSEREntities { public int Count() { return EntitiesContents.Count(this); } public int Clear() { return EntitiesContents.Clear(this); } }
    public partial class WCUSEREntities { public System.Collections.Generic.IEnumerable<ObjectStateEntry> GetChangedEntities() { return EntitiesContents.Changed(this); } }
    public partial class WCSYSEntities { public int Count() { return EntitiesContents.Count(this); } public int Clear() { return EntitiesContents.Clear(this); } }
    public partial class WCMETAEntities { public int Count() { return EntitiesContents.Count(this); } public int Clear() { return EntitiesContents.Clear(this); } }

    // The container and entity set names entity keys are made with (container.set).
    public partial class WCMETAEntities { public const string CONTAINER_ENTITIES_NAME = "WCMETAEntities"; }
    public partial class WCUSEREntities { public const string EntitySetName_NODCOVER = "WCUSEREntities.NODCOVER"; }
    public partial class WCCATEntities { public int Count() { return EntitiesContents.Count(this); } public int Clear() { return EntitiesContents.Clear(this); } }
}
