using System;

namespace ValvaRia.Draw.Annotations
{
    /// <summary>
    /// Indicates that the marked parameter is handled by the method right away
    /// and is not kept for later use.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
    public sealed class InstantHandleAttribute : Attribute
    {
    }
}
