/*
 * Fills each public field of a type, resolved by token from this assembly's manifest module, with
 * a delegate of that same type bound to a method resolved through token arithmetic.
 */
using System;
using System.Reflection;

namespace DelegateBinding
{
    internal class DelegateResolver
    {
        static DelegateResolver()
        {
            DelegateResolver.module = typeof(DelegateResolver).Assembly.ManifestModule;
        }

        internal static void BindDelegates(int typeToken)
        {
            Type type = DelegateResolver.module.ResolveType(33554432 + typeToken);
            FieldInfo[] fields = type.GetFields();
            foreach (FieldInfo fieldInfo in fields)
            {
                // The method token is the field's own metadata token plus a fixed offset, so each
                // field maps to exactly one method.
                MethodInfo method = (MethodInfo)DelegateResolver.module.ResolveMethod(fieldInfo.MetadataToken + 100663296);
                fieldInfo.SetValue(null, Delegate.CreateDelegate(type, method));
            }
        }

        internal static Module module;

        internal delegate void ObjectHandler(object o);
    }
}
