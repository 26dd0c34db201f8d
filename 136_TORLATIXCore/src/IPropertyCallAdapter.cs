/*
 * Two interfaces for an accessor bound to one named property. InvokeGet and InvokeSet act on a
 * given instance, passed as object or as TThis, and the remaining members report the property's
 * type details.
 */
using System;

namespace TORLATIX.Core
{
    public interface IPropertyCallAdapter
    {
        object InvokeGet(object @this);

        void InvokeSet(object @this, object value);

        Type DataType { get; }

        bool IsNullable { get; }

        Type UnderliningDataType { get; }

        string Name { get; }
    }

    public interface IPropertyCallAdapter<TThis>
    {
        object InvokeGet(TThis @this);

        void InvokeSet(TThis @this, object value);

        Type DataType { get; }

        bool IsNullable { get; }

        Type UnderliningDataType { get; }

        string Name { get; }
    }
}
