using System;

namespace ValvaRia.Draw.Annotations
{
    /// <summary>
    /// Indicates that method doesn't contain observable side effects.
    /// The same as <seealso cref="System.Diagnostics.Contracts.PureAttribute"/> 
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class PureAttribute : Attribute
    {
    }
}
