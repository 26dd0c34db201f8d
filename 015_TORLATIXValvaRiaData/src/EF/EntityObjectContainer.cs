/*
 * Declares two attributes that each carry two flags, one for leaving a member out of printing and
 * one for leaving it out of data exchange. It also declares an equality comparer that treats
 * entity objects as the same when their entity keys are equal.
 */
namespace TORLATIX.ValvaRia.Data.EF
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Collections.Generic;


    public class NavigationPropertyAttribute : Attribute
    {
        public bool SkipInPrinting { get; set; }
        public bool SkipInDataExchange { get; set; }

        public NavigationPropertyAttribute(bool skipInPrinting, bool skipInDataExchange)
        {
            this.SkipInPrinting = skipInPrinting;
            this.SkipInDataExchange = skipInDataExchange;
        }
    }

    public class VirtualFieldAttribute : Attribute
    {
        public bool SkipInPrinting { get; set; }
        public bool SkipInDataExchange { get; set; }

        public VirtualFieldAttribute(bool skipInPrinting, bool skipInDataExchange)
        {
            this.SkipInPrinting = skipInPrinting;
            this.SkipInDataExchange = skipInDataExchange;
        }
    }

    public class EntityObjectComparer : IEqualityComparer<EntityObject>
    {

        public bool Equals(EntityObject x, EntityObject y)
        {
            if (x == null || y == null) return false;
            // A null object or a null key never equals anything, not even itself, so keyless
            // entities stay distinct in sets and dictionaries.
            if (x.EntityKey == null ||y.EntityKey == null) return false;

            return x.EntityKey.Equals(y.EntityKey);
        }

        public int GetHashCode(EntityObject obj)
        {
            if (obj.EntityKey != null)
            {
                return obj.EntityKey.GetHashCode();
            }
            // Keyless objects fall back to their own hash code.
            return obj.GetHashCode();
        }
    }
}
