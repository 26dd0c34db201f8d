// Insert and Update of a business object in the form the catalog and user services call them, on the entity context.
using System.Data.Entity.Core.Objects;
using TORLATIX.ValvaRia.Business;

namespace TORLATIX.ValvaRia.DataService
{
    internal static class ContextExtensions
    {
        internal static ObjectState Insert(this ObjectContext ent, BaseObjects obj) { return BaseObjects.Insert(ent, obj); }

        internal static ObjectState Update(this ObjectContext ent, BaseObjects obj) { return BaseObjects.Update(ent, obj); }
    }
}
