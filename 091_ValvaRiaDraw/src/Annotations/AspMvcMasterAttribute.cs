using System;

namespace ValvaRia.Draw.Annotations
{
    /// <summary>
    /// ASP.NET MVC attribute. When applied to a parameter of an attribute, 
    /// indicates that this parameter is an MVC Master. Use this attribute 
    /// so the ‘Master not resolved’ warning will not be shown for this Master.
    /// </summary>
    /// <example><code>
    /// [AspMvcMaster] string pageMaster
    /// </code></example>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcMasterAttribute : Attribute
    {
    }
}
