using System;

namespace ValvaRia.Draw.Annotations
{
    /// <summary>
    /// ASP.NET MVC attribute. Indicates that a parameter is an MVC template. 
    /// Use this attribute so the ‘Template not resolved’ warning will not be 
    /// shown for this template.
    /// </summary>
    /// <example><code>
    /// [AspMvcTemplate] object template
    /// </code></example>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcTemplateAttribute : Attribute
    {
    }
}
