using System;

namespace ValvaRia.Draw.Annotations
{
    /// <summary>
    /// ASP.NET MVC attribute. When applied to a Controller class or its methods, 
    /// supresses the 'View not resolved' warning for views corresponding to the 
    /// Controller class or its methods.
    /// </summary>
    /// <example><code>
    /// [AspMvcSupressViewError]
    /// public ActionResult Bar([AspMvcView] string view)
    /// </code></example>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public sealed class AspMvcSupressViewErrorAttribute : Attribute
    {
    }
}
