using System;

namespace ValvaRia.Draw.Annotations
{
    /// <summary>
    /// ASP.NET MVC attribute. When applied to a parameter of an attribute, 
    /// indicates that this parameter is an MVC model type. Use this attribute 
    /// so the ‘Model type not resolved’ warning will not be shown for this type.
    /// </summary>
    /// <example><code>
    /// [AspMvcModelType] Type modelType
    /// </code></example>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcModelTypeAttribute : Attribute
    {
    }
}
