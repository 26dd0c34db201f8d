/*
 * Makes type description report TBase in place of TAbstract, so code that asks TypeDescriptor
 * about TAbstract reflects over and creates TBase instead. All other types go to the provider that
 * was registered for TAbstract when this one was constructed.
 */
using System;
using System.ComponentModel;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public class AbstractControlDescriptionProvider<TAbstract, TBase> : TypeDescriptionProvider
    {
        public AbstractControlDescriptionProvider()
                : base(TypeDescriptor.GetProvider(typeof(TAbstract)))
        {
        }

        public override Type GetReflectionType(Type objectType, object instance)
        {
            if (objectType == typeof(TAbstract))
                return typeof(TBase);

            return base.GetReflectionType(objectType, instance);
        }

        /// <summary>
        /// Swapping the type before calling the parent provider means a request to create TAbstract
        /// builds a TBase instance.
        /// </summary>
        public override object CreateInstance(IServiceProvider provider, Type objectType, Type[] argTypes, object[] args)
        {
            if (objectType == typeof(TAbstract))
                objectType = typeof(TBase);

            return base.CreateInstance(provider, objectType, argTypes, args);
        }
    }
}
