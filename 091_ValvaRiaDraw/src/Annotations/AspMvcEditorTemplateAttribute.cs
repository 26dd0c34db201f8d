using System;

namespace ValvaRia.Draw.Annotations
{
    /// <summary>
    /// ASP.NET MVC attribute. Indicates that a parameter is an MVC editor template. 
    /// Use this attribute so the ‘Editor template not resolved’ warning will not 
    /// be shown for this template.
    /// </summary>
    /// <example><code>
    /// [AspMvcEditorTemplate] object editor
    /// </code></example>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcEditorTemplateAttribute : Attribute
    {
    }
}
