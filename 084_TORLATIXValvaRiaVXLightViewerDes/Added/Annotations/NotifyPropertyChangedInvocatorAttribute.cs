using System;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop.Annotations
{
    /// <summary>The marked method raises PropertyChanged for the property named by its argument.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
        public NotifyPropertyChangedInvocatorAttribute()
        {
        }

        public NotifyPropertyChangedInvocatorAttribute(string parameterName)
        {
            ParameterName = parameterName;
        }

        public string ParameterName { get; private set; }
    }
}
