using System;
using System.Data;
using System.Linq;
using System.Data.Common;
using System.Data.SqlClient;
using System.Collections.Generic;

using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Data.EF;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Business
{
    /// <summary>
    /// Reflection helpers that work on BaseObjects by property name rather than by entity type.
    /// </summary>
    public static class BsinessExtensions
    {
        // We are trying to search for the data object inside the BaseObjects.Object[]
        // Data could be added online into the wrapper ctor or constructed via Reflection
        public static EntityObject GetEntityObject(this BaseObjects baseObject)
        {
            // Throws if the runtime type has no public Data property or if its value is not an
            // EntityObject.
            return (EntityObject) baseObject.GetType().GetProperty("Data").GetValue( baseObject, null );
        }


        /*
         * We are trying to returng the NavigatorObjects types.Object[]
         * by using Reflection
         * @pre IQueryable<DbDataRecord>  -> LINQ / SQL Query
         * @pre Database Columnt 0        -> Primary Key as Guid
         */
        public static List<NavigatorObjects> ToNavigatorObjects(this IQueryable<DbDataRecord> query)
        {
            List<NavigatorObjects> result = new List<NavigatorObjects>();

            foreach( var r in query )
            {
                result.Add(new NavigatorObjects(r.GetGuid(0)));
            }
            return result;
        }

        /// <summary>
        /// Copying a BaseObject must be treated with caution !
        /// 
        /// We use the object (T) itself because we are not able to modify EF Data.
        /// </summary>
        public static BaseObjects Copy(this BaseObjects source, string prefix)
        {
            // Needs a public parameterless constructor on the wrapper type. Returns null if that
            // constructor leaves Object empty.
            var k = (BaseObjects) Activator.CreateInstance( source.GetType() );
            if( k.Object!=null && k.Object[0]!=null )
            {
                var items = from r in k.Object[0].GetType().GetProperties()
                            where r.Name.StartsWith(prefix)
                            select r;

                foreach (var p in items.ToArray())
                {
                    // Only properties whose names start with prefix are copied. For example, the
                    // prefix "L_" copies every SysLog field, including L_PK.
                    k[p.Name] = source[p.Name];
                }
                // A new key is given after copying so the copy does not share the source's
                // identity. This is the only difference from Clone.
                k.PrimaryKey = System.Guid.NewGuid();
                return k;
            }
            return null;
        }


        /// <summary>
        /// Same as Copy, but the primary key is kept, so the result has the same identity as the
        /// source.
        /// </summary>
        public static BaseObjects Clone(this BaseObjects source, string prefix)
        {
            var k = (BaseObjects)Activator.CreateInstance(source.GetType());
            if (k.Object != null && k.Object[0] != null)
            {
                var items = from r in k.Object[0].GetType().GetProperties()
                            where r.Name.StartsWith(prefix)
                            select r;

                foreach (var p in items.ToArray())
                {
                    k[p.Name] = source[p.Name];
                }
                return k;
            }
            return null;
        }

        /*
         * carefully update all properties of a prefix set.
         * Handle with care!
         */
        public static void UpdateFrom(this BaseObjects destination, BaseObjects source, string prefix)
        {
            if (source.Object != null && source.Object[0] != null)
            {
                var items = from r in source.Object[0].GetType().GetProperties()
                            where r.Name.StartsWith(prefix)
                            select r;

                foreach (var p in items.ToArray())
                {
                    destination[p.Name] = source[p.Name];
                }
            }
        }

    }
}
