using System;

namespace ValvaRia.Draw.Annotations
{
    /// <summary>
    /// ASP.NET MVC attribute. Indicates that a parameter is an MVC display template. 
    /// Use this attribute so the ‘Display template not resolved’ warning will not 
    /// be shown for this template.
    /// </summary>
    /// <example><code>
    /// [AspMvcDisplayTemplate] object display
    /// </code></example>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcDisplayTemplateAttribute : Attribute
    {
    }
}
