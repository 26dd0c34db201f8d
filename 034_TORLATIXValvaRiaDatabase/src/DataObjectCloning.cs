using System;
using System.Data;
using System.Linq;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Security;
using System.Collections.Generic;
//
using TORLATIX.Core;
using TORLATIX.Data;
using System.Reflection;
using TORLATIX.ValvaRia.Data;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using TORLATIX.ValvaRia.Database;
using static TORLATIX.ValvaRia.Database.ValvaRiaExtensions;

namespace TORLATIX.ValvaRia.Database
{
public class DataObjectCloning<T> : BaseCloning<T>
{
    public static Type m_entObjType = typeof(EntityObject);

    public static Type m_wcEntObjType = typeof(WCEntityObjectBase);

    public DataObjectCloning(List<string> propertiesExpectedInResultSet = null, ValvaRiaExtensions.ExportContext exportContext = ValvaRiaExtensions.ExportContext.None)
        : base(propertiesExpectedInResultSet, exportContext)
    {
    }

    /// <summary>
    /// Just a testboilerplate to not have to duplicate two nearly identical functions.
    /// </summary>
    /// <param name="type"></param>
    /// <param name="isEntityObject"></param>
    /// <param name="isNoEntityObject"></param>
    protected void LoopOverProperties(Type type, Action<PropertyInfo> isEntityObject, Func<PropertyInfo, bool> isNoEntityObject)
    {
        // all fields
        foreach (var p in type.GetProperties())
        {
            // only none-null
            if (VerifyWhetherPropertyShouldBeSkipped(p)) { continue; }
            // IsSubclassOf is false for the base types themselves. A property declared exactly as
            // EntityObject is therefore treated as a plain value.
            if (p.PropertyType.IsSubclassOf(m_entObjType) || p.PropertyType.IsSubclassOf(m_wcEntObjType)) {
                // complex type
                isEntityObject(p);
            }
            else {
                // When the callback returns true the loop ends. The type is then handled once, and
                // later properties, including entity ones, are not visited, so property order
                // matters.
                if (isNoEntityObject(p))
                {
                    return;
                }
            }
        }

        return;
    }

    /// <summary>
    /// To extent the table, which should be outputted per source db -> table ...
    /// </summary>
    /// <param name="type">The parent type of the resulting entity after the linq query request.</param>
    /// <param name="prefixes">strings with table prefixes, specifying which function has been called, specifying the last call before the recursion has happened.</param>
    protected override void ExtendTable(Type type, string[] prefixes)
    {
        // Entity-typed properties add columns for their own type. The first plain property adds
        // the parent type's columns once.
        LoopOverProperties(type, p => base.ExtendTable(p.PropertyType, prefixes),
                                 p =>
                           {
                               base.ExtendTable(type, prefixes);
                               return true;
                           });
        return;
    }

    /// <summary>
    /// To fill in all gathered values in order to get a copy of them outside of a dbase.
    /// </summary>
    /// <param name="type"></param>
    /// <param name="instance"></param>
    /// <param name="prefixes">To specify the last table specifing prefix after the recursion has happened</param>
    /// <param name="values"></param>
    protected override void GetRow(Type type, object instance, string[] prefixes, object[] values)
    {
        // instance must not be null. Properties are read by name from its runtime type, which may
        // be a subtype of type.
        Type instanceType = instance.GetType();
        LoopOverProperties(type, p =>
                           {
                               var instanceProp = instanceType.GetProperty(p.Name);
                               // we need the type from our instance to get its properties properly
                               // complex type
                               base.GetRow(instanceProp.PropertyType, instanceProp.GetValue(instance, null), prefixes, values);
                           },
                                 p =>
                           {
                               // Plain properties are read in one pass over the whole instance,
                               // which matches the single ExtendTable call for the parent type.
                               base.GetRow(type, instance, prefixes, values);
                               return true;
                           });
        return;
    }
}
}
