using System;

namespace ValvaRia.Draw.Annotations
{
    /// <summary>
    /// ASP.NET MVC attribute. Indicates that a parameter or a method is a Razor section.
    /// Use this attribute for custom wrappers similar to
    /// <c>System.Web.WebPages.WebPageBase.RenderSection(String)</c>.
    /// </summary>
    /// <example><code>
    /// public foo RenderSectionFooBar([RazorSection] string sectionName) { /* do smth */ }
    /// </code></example>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter, Inherited = true)]
    public sealed class RazorSectionAttribute : Attribute
    {
    }
}
