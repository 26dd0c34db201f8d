using System;

namespace ValvaRia.Draw.Annotations
{
    /// <summary>
    /// ASP.NET MVC attribute. When applied to a parameter of an attribute, 
    /// indicates that this parameter is an MVC View. Use this attribute 
    /// so the ‘View not resolved’ warning will not be shown for this view.
    /// </summary>
    /// <example><code>
    /// [AspMvcView] object view
    /// </code></example>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcViewAttribute : PathReferenceAttribute
    {
    }
}
