using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Reflection;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// Count and Clear of the databases (Database.Count/Clear): all objects of every object set of a context.
    /// </summary>
    internal static class EntitiesContents
    {
        private static readonly MethodInfo m_count = typeof(Queryable).GetMethods().First(m => m.Name == "Count" && m.GetParameters().Length == 1);

        private static System.Collections.Generic.IEnumerable<PropertyInfo> ObjectSets(ObjectContext context)
        {
            return context.GetType().GetProperties().Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(ObjectSet<>));
        }

        /// <summary>Count of all objects of the context's database.</summary>
        public static int Count(ObjectContext context)
        {
            return ObjectSets(context).Sum(p => (int)m_count.MakeGenericMethod(p.PropertyType.GetGenericArguments()[0]).Invoke(null, new[] { p.GetValue(context) }));
        }

        /// <summary>Removes all objects of the context's database and commits; returns the count of objects written.</summary>
        public static int Clear(ObjectContext context)
        {
            foreach (var p in ObjectSets(context))
                foreach (var o in ((System.Collections.IEnumerable)p.GetValue(context)).Cast<object>().ToList())
                    context.DeleteObject(o);
            return context.SaveChanges();
        }
    }

    public partial class WCUSEREntities { public int Count() { return EntitiesContents.Count(this); } public int Clear() { return EntitiesContents.Clear(this); } }
    public partial class WCSYSEntities { public int Count() { return EntitiesContents.Count(this); } public int Clear() { return EntitiesContents.Clear(this); } }
    public partial class WCMETAEntities { public int Count() { return EntitiesContents.Count(this); } public int Clear() { return EntitiesContents.Clear(this); } }

    // The container and entity set names entity keys are made with (container.set).
    public partial class WCMETAEntities { public const string CONTAINER_ENTITIES_NAME = "WCMETAEntities"; }
    public partial class WCUSEREntities { public const string EntitySetName_NODCOVER = "WCUSEREntities.NODCOVER"; }
    public partial class WCCATEntities { public int Count() { return EntitiesContents.Count(this); } public int Clear() { return EntitiesContents.Clear(this); } }
}
