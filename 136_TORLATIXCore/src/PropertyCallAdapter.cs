/*
 * Builds and caches adapters that read and write a property of TThis through typed delegates
 * instead of reflection calls. GetInstance finds the property by name, public or non-public, turns
 * its accessors into open-instance Func and Action delegates, and wraps them in a
 * PropertyCallAdapter closed over the property's own type. Each adapter also records the property
 * type, whether it is Nullable<T>, and that underlying type. Adapters are kept in a static
 * dictionary per TThis, so reflection runs once per property name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace TORLATIX.Core
{
    public partial class PropertyCallAdapter<TThis, TResult> : IPropertyCallAdapter<TThis>, IPropertyCallAdapter
    {
        private readonly Func<TThis, TResult> _getterInvocation;

        private readonly Action<TThis, TResult> _setterInvocation;


        private readonly Type m_dataType;

        private readonly bool m_nullable;

        private readonly Type m_underliningDataType;

        private readonly string m_name;


        public PropertyCallAdapter(Func<TThis, TResult> getterInvocation, Action<TThis, TResult> setterInvocation, Type dataType, string name)
        {
            this._getterInvocation = getterInvocation;
            this._setterInvocation = setterInvocation;
            this.m_dataType = dataType;

            // Nullable.GetUnderlyingType returns null for any type that is not Nullable<T>. So for
            // string or int the underlying type stays null and m_nullable is false, while for int?
            // it is int and m_nullable is true.
            this.m_nullable = (this.m_underliningDataType = Nullable.GetUnderlyingType(this.m_dataType)) != null;

            this.m_name = name;
        }

        public System.Type DataType
        {
            get { return m_dataType;}
        }

        public bool IsNullable
        {
            get { return m_nullable; }
        }

        public Type UnderliningDataType
        {
            get { return m_underliningDataType; }
        }

        public string Name
        {
            get { return m_name; }
        }
    }

    public class PropertyCallAdapterProvider<TThis>
    {
        /// <summary>
        /// Being a static field of a generic class, each closed TThis has its own cache, keyed by
        /// property name with the default ordinal comparer.
        /// </summary>
        private static readonly Dictionary<string, IPropertyCallAdapter<TThis>> _instances =
            new Dictionary<string, IPropertyCallAdapter<TThis>>();

        public static IPropertyCallAdapter<TThis> GetInstance(string forPropertyName)
        {
            IPropertyCallAdapter<TThis> result;
            if (!_instances.TryGetValue(forPropertyName, out result))
            {
                // An unknown name returns null without being cached, so every later call with that
                // name repeats the reflection lookup.
                PropertyInfo propertyInfo = typeof(TThis).GetProperty(forPropertyName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (propertyInfo == null)
                {
                    return null;
                }

                MethodInfo getMethod;
                Delegate getterInvocation = null;
                if (propertyInfo != null)
                {
                    getMethod = propertyInfo.GetGetMethod(true);
                    if (getMethod != null)
                    {
                        // A null target makes an open-instance delegate: the object to read from
                        // is passed as the Func's first argument. A property with no getter leaves
                        // the delegate null.
                        getterInvocation = Delegate.CreateDelegate(
                            typeof(Func<,>).MakeGenericType(typeof(TThis), propertyInfo.PropertyType),
                            null, getMethod);
                    }
                }

                MethodInfo setMethod;
                Delegate setterInvocation = null;
                if (propertyInfo != null)
                {
                    setMethod = propertyInfo.GetSetMethod(true);
                    if (setMethod != null)
                    {
                        // Built the same way as the getter, with the instance as the first Action
                        // argument. A read-only property leaves the setter null.
                        setterInvocation = Delegate.CreateDelegate(
                            typeof(Action<,>).MakeGenericType(typeof(TThis), propertyInfo.PropertyType),
                            null, setMethod);
                    }
                }

                // TResult is the property type, so it matches the delegate types built above, and
                // Activator finds the four-argument constructor.
                result =
                    Activator.CreateInstance(typeof(PropertyCallAdapter<,>).MakeGenericType(typeof(TThis), propertyInfo.PropertyType), getterInvocation, setterInvocation, propertyInfo.PropertyType, forPropertyName)
                        as IPropertyCallAdapter<TThis>;
                _instances.Add(forPropertyName, result);
            }

            return result;
        }




    }




}
