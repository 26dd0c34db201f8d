using System;

namespace TORLATIX.Core
{
    public partial class PropertyCallAdapter<TThis, TResult>
    {
        public object InvokeGet(TThis @this) => _getterInvocation(@this);

        /// <summary>
        /// A value of another type is converted to the property type (its underlying type for a nullable one). A property
        /// without setter (a computed one) is left as it is.
        /// </summary>
        public void InvokeSet(TThis @this, object value)
        {
            if (_setterInvocation == null)
                return;
            if (value == null || value is TResult)
                _setterInvocation(@this, (TResult)value);
            else
                _setterInvocation(@this, (TResult)Convert.ChangeType(value, m_underliningDataType ?? m_dataType));
        }

        object IPropertyCallAdapter.InvokeGet(object @this) => InvokeGet((TThis)@this);

        void IPropertyCallAdapter.InvokeSet(object @this, object value) => InvokeSet((TThis)@this, value);
    }
}
