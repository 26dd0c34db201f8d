using System;

namespace ValvaRia.Draw.Annotations
{
    /// <summary>
    /// Indicates that the marked parameter should be bound to the name of the containing method.
    /// Use this to provide names for exception messages. 
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
    public sealed class InvokerParameterNameAttribute : Attribute { }
}
