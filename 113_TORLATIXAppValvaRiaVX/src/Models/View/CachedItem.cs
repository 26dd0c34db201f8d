/*
 * Pairs an entity type and a key with an array of loaded entities, so a lookup can match on both.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.App.ValvaRia.VX.Models.View
{
    class CachedItem
    {
        public Type Type { get; set; }
        public Guid Key{ get; set; }
        public EntityObject[] EntityObjects { get; set; }

        public CachedItem(Type type, Guid key, EntityObject[] entityObjects)
        {
            Type = type;
            Key = key;
            EntityObjects = entityObjects;
        }
    }
}
