using System;

namespace ValvaRia.Draw.Annotations
{
    /// <summary>
    /// ASP.NET MVC attribute. Allows disabling inspections for MVC views within a module or Area. 
    /// </summary>
    /// <example><code>
    /// [assembly: AspMvcAreaMasterLocationFormat("~/Views/{2}/{1}/{0}.master")]
    /// 
    /// // Yet this file would still referenced 
    /// public class SampleController : Controller {}
    /// </code></example>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class AspMvcAreaMasterLocationFormatAttribute : Attribute
    {
        /// <summary>
        /// Area master pages: {0} is the master name, {1} the controller and {2} the area. The
        /// format is not kept and carries meaning only through the declaration.
        /// </summary>
        public AspMvcAreaMasterLocationFormatAttribute(string format)
        {
        }
    }

    /// <summary>
    /// ASP.NET MVC attribute. Allows disabling inspections for MVC views within a module or Area. 
    /// </summary>
    /// <example><code>
    /// [assembly: AspMvcAreaPartialViewLocationFormat("~/Views/{2}/{1}/{0}.partial.cshtml")]
    /// 
    /// // Yet this file would still referenced 
    /// public class SampleController : Controller {}
    /// </code></example>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class AspMvcAreaPartialViewLocationFormatAttribute : Attribute
    {
        /// <summary>
        /// Area partial views use the same placeholders: {0} view, {1} controller, {2} area.
        /// Nothing from the format is stored on the instance.
        /// </summary>
        public AspMvcAreaPartialViewLocationFormatAttribute(string format)
        {
        }
    }

    /// <summary>
    /// ASP.NET MVC attribute. Allows disabling inspections for MVC views within a module or Area.
    /// </summary>
    /// <example><code>
    /// [assembly: AspMvcAreaViewLocationFormat("~/Views/{2}/{1}/{0}.cshtml")]
    /// 
    /// // Yet this file would still referenced
    /// public class SampleController : Controller {}
    /// </code></example>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class AspMvcAreaViewLocationFormatAttribute : Attribute
    {
        /// <summary>
        /// Area views: {0} view name, {1} controller, {2} area. Like its siblings, the constructor
        /// ignores the argument and only the declaration matters.
        /// </summary>
        public AspMvcAreaViewLocationFormatAttribute(string format)
        {
        }
    }

    /// <summary>
    /// ASP.NET MVC attribute. Allows disabling inspections for MVC views within a project. 
    /// </summary>
    /// <example><code>
    /// [assembly: AspMvcMasterLocationFormat("~/Views/{1}/{0}.master")]
    ///
    /// // Yet this file would still referenced 
    /// public class SampleController : Controller {}
    /// </code></example>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class AspMvcMasterLocationFormatAttribute : Attribute
    {
        /// <summary>
        /// Project-wide master pages have no area, so only {0} master name and {1} controller
        /// appear. The format is not stored.
        /// </summary>
        public AspMvcMasterLocationFormatAttribute(string format)
        {
        }
    }

    /// <summary>
    /// ASP.NET MVC attribute. Allows disabling inspections for MVC views within a project. 
    /// </summary>
    /// <example><code>
    /// [assembly: AspMvcPartialViewLocationFormat("~/Views/{1}/{0}.partial.cshtml")]
    /// 
    /// // Yet this file would still referenced 
    /// public class SampleController : Controller {}
    /// </code></example>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class AspMvcPartialViewLocationFormatAttribute : Attribute
    {
        /// <summary>
        /// Project-wide partial views: {0} view name, {1} controller. The attribute is read from
        /// its declaration, so the constructor keeps nothing.
        /// </summary>
        public AspMvcPartialViewLocationFormatAttribute(string format)
        {
        }
    }

    /// <summary>
    /// ASP.NET MVC attribute. Allows disabling inspections for MVC views within a project. 
    /// </summary>
    /// <example><code>
    /// [assembly: AspMvcViewLocationFormat("~/Views/{1}/{0}.cshtml")]
    /// 
    /// // Yet this file would still referenced 
    /// public class SampleController : Controller {}
    /// </code></example>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class AspMvcViewLocationFormatAttribute : Attribute
    {
        /// <summary>
        /// Project-wide views: {0} view name, {1} controller. The empty constructor is deliberate,
        /// because the argument matters only where it is written.
        /// </summary>
        public AspMvcViewLocationFormatAttribute(string format)
        {
        }
    }    
}
