using System;
using JetBrains.Annotations;
// ReSharper disable UnusedParameter.Local
#pragma warning disable 1591
#pragma warning disable 1570

// ReSharper disable InheritdocTagAbuseInSummary
namespace TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor
{
    /// <summary>
    ///     Indicates that the marked method builds string by format pattern and (optional) arguments.
    ///     Parameter, which contains format string, should be given in constructor. The format string
    ///     should be in <see cref="string.Format(IFormatProvider,string,object[])"/>-like form.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class StringFormatMethodAttribute : Attribute
    {
        /// <summary>
        ///     Specifies which parameter of an annotated method should be treated as
        ///     the format string
        /// </summary>
        public string FormatParameterName { get; private set; }

        /// <param name="formatParameterName">
        ///     Specifies which parameter of an annotated method should be treated as format-string
        /// </param>
        public StringFormatMethodAttribute(string formatParameterName)
        {
            // Stored as given; nothing checks that the annotated method has a parameter of this
            // name.
            FormatParameterName = formatParameterName;
        }
    }

    /// <summary>
    ///     Indicates that the function argument should be string literal and match one
    ///     of the parameters of the caller function.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = true)]
    public sealed class InvokerParameterNameAttribute : Attribute
    {
        /// <summary>
        /// Marker only; it has no state to set.
        /// </summary>
        public InvokerParameterNameAttribute()
        {
        }
    }

    /// <summary>
    ///     Indicates whether the target element should be localized.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public sealed class LocalizationRequiredAttribute : Attribute
    {
        /// <summary>
        /// A bare [LocalizationRequired] chains to the bool form, so Required becomes true.
        /// </summary>
        public LocalizationRequiredAttribute() : this(true)
        {
        }

        /// <param name="required"><c>false</c> if the target element should not be localized.</param>
        public LocalizationRequiredAttribute(bool required)
        {
            // Only an explicit false turns the requirement off.
            Required = required;
        }

        /// <summary>
        ///     Indicates whether the target element should be localized.
        /// </summary>
        public bool Required { get; private set; }
    }

    /// <summary>
    /// Applied to itself with typeof(Attribute), so its own targets are meant to be attribute
    /// classes. AllowMultiple lets one class list several base types.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    [BaseTypeRequired(typeof(Attribute))]
    public sealed class BaseTypeRequiredAttribute : Attribute
    {
        /// <summary>
        /// The type is stored without a null check.
        /// </summary>
        public BaseTypeRequiredAttribute([NotNull] Type baseType)
        {
            BaseType = baseType;
        }

        /// <summary>
        /// Set only through the constructor, so each instance keeps the type it was created with.
        /// </summary>
        [NotNull] public Type BaseType { get; private set; }
    }

    /// <summary>
    ///     Indicates that the marked symbol is used implicitly
    ///     (e.g. via reflection, in external library), so this symbol
    ///     will not be marked as unused (as well as by other usage inspections)
    /// </summary>
    [MeansImplicitUse]
    public sealed class PublicAPIAttribute : Attribute
    {
        /// <summary>
        /// The parameterless form leaves Comment null.
        /// </summary>
        public PublicAPIAttribute()
        {
        }

        /// <summary>
        /// The text is stored without a null check.
        /// </summary>
        public PublicAPIAttribute([NotNull] string comment)
        {
            Comment = comment;
        }

        [NotNull] public string Comment { get; private set; }
    }

    /// <summary>
    ///     Tells code analysis engine if the parameter is completely handled when the invoked method is on stack.
    ///     If the parameter is a delegate, indicates that delegate is executed while the method is executed.
    ///     If the parameter is an enumerable, indicates that it is enumerated while the method is executed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter, Inherited = true)]
    public sealed class InstantHandleAttribute : Attribute
    {
    }

    /// <summary>
    ///     Indicates that the marked method doesn't contain observable side effects
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = true)]
    public sealed class PureAttribute : Attribute
    {
    }

    #region ASP.NET MVC attributes

    /// <summary>
    /// The format argument is not stored in a property; it can be read back only from the
    /// attribute's metadata. Several instances may sit on one assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class AspMvcAreaMasterLocationFormatAttribute : Attribute
    {
        public AspMvcAreaMasterLocationFormatAttribute(string format)
        {
        }
    }

    /// <summary>
    /// Same shape as the other location format attributes: the argument is dropped, and many
    /// instances are allowed per assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class AspMvcAreaPartialViewLocationFormatAttribute : Attribute
    {
        public AspMvcAreaPartialViewLocationFormatAttribute(string format)
        {
        }
    }

    /// <summary>
    /// The format argument is discarded here as well; only the assembly metadata keeps it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class AspMvcAreaViewLocationFormatAttribute : Attribute
    {
        public AspMvcAreaViewLocationFormatAttribute(string format)
        {
        }
    }

    /// <summary>
    /// The format argument is discarded; several instances are allowed on one assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class AspMvcMasterLocationFormatAttribute : Attribute
    {
        public AspMvcMasterLocationFormatAttribute(string format)
        {
        }
    }

    /// <summary>
    /// The format argument is discarded; several instances are allowed on one assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class AspMvcPartialViewLocationFormatAttribute : Attribute
    {
        public AspMvcPartialViewLocationFormatAttribute(string format)
        {
        }
    }

    /// <summary>
    /// The format argument is discarded; several instances are allowed on one assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class AspMvcViewLocationFormatAttribute : Attribute
    {
        public AspMvcViewLocationFormatAttribute(string format)
        {
        }
    }

    /// <summary>
    ///     ASP.NET MVC attribute. If applied to a parameter, indicates that the parameter
    ///     is an MVC action. If applied to a method, the MVC action name is calculated
    ///     implicitly from the context. Use this attribute for custom wrappers similiar to
    ///     <c>System.Web.Mvc.Html.ChildActionExtensions.RenderAction(HtmlHelper, String)</c>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcActionAttribute : Attribute
    {
        /// <summary>
        /// The parameterless form leaves AnonymousProperty null.
        /// </summary>
        public AspMvcActionAttribute()
        {
        }

        /// <summary>
        /// The name is stored without a null check.
        /// </summary>
        public AspMvcActionAttribute([NotNull] string anonymousProperty)
        {
            AnonymousProperty = anonymousProperty;
        }

        [NotNull] public string AnonymousProperty { get; private set; }
    }

    /// <summary>
    ///     ASP.NET MVC attribute. Indicates that a parameter is an MVC area.
    ///     Use this attribute for custom wrappers similiar to
    ///     <c>System.Web.Mvc.Html.ChildActionExtensions.RenderAction(HtmlHelper, String, String)</c>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcAreaAttribute : PathReferenceAttribute
    {
        /// <summary>
        /// The parameterless form leaves AnonymousProperty null.
        /// </summary>
        public AspMvcAreaAttribute()
        {
        }

        /// <summary>
        /// The name is stored without a null check.
        /// </summary>
        public AspMvcAreaAttribute([NotNull] string anonymousProperty)
        {
            AnonymousProperty = anonymousProperty;
        }

        [NotNull] public string AnonymousProperty { get; private set; }
    }

    /// <summary>
    ///     ASP.NET MVC attribute. If applied to a parameter, indicates that
    ///     the parameter is an MVC controller. If applied to a method,
    ///     the MVC controller name is calculated implicitly from the context.
    ///     Use this attribute for custom wrappers similiar to
    ///     <c>System.Web.Mvc.Html.ChildActionExtensions.RenderAction(HtmlHelper, String, String)</c>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcControllerAttribute : Attribute
    {
        /// <summary>
        /// The parameterless form leaves AnonymousProperty null.
        /// </summary>
        public AspMvcControllerAttribute()
        {
        }

        /// <summary>
        /// The name is stored without a null check.
        /// </summary>
        public AspMvcControllerAttribute([NotNull] string anonymousProperty)
        {
            AnonymousProperty = anonymousProperty;
        }

        [NotNull] public string AnonymousProperty { get; private set; }
    }

    /// <summary>
    ///     ASP.NET MVC attribute. Indicates that a parameter is an MVC Master.
    ///     Use this attribute for custom wrappers similiar to
    ///     <c>System.Web.Mvc.Controller.View(String, String)</c>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcMasterAttribute : Attribute
    {
    }

    /// <summary>
    ///     ASP.NET MVC attribute. Indicates that a parameter is an MVC model type.
    ///     Use this attribute for custom wrappers similiar to
    ///     <c>System.Web.Mvc.Controller.View(String, Object)</c>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcModelTypeAttribute : Attribute
    {
    }

    /// <summary>
    ///     ASP.NET MVC attribute. If applied to a parameter, indicates that
    ///     the parameter is an MVC partial view. If applied to a method,
    ///     the MVC partial view name is calculated implicitly from the context.
    ///     Use this attribute for custom wrappers similiar to
    ///     <c>System.Web.Mvc.Html.RenderPartialExtensions.RenderPartial(HtmlHelper, String)</c>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcPartialViewAttribute : PathReferenceAttribute
    {
    }

    /// <summary>
    ///     ASP.NET MVC attribute. Allows disabling all inspections
    ///     for MVC views within a class or a method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public sealed class AspMvcSupressViewErrorAttribute : Attribute
    {
    }

    /// <summary>
    ///     ASP.NET MVC attribute. Indicates that a parameter is an MVC display template.
    ///     Use this attribute for custom wrappers similiar to
    ///     <c>System.Web.Mvc.Html.DisplayExtensions.DisplayForModel(HtmlHelper, String)</c>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcDisplayTemplateAttribute : Attribute
    {
    }

    /// <summary>
    ///     ASP.NET MVC attribute. Indicates that a parameter is an MVC editor template.
    ///     Use this attribute for custom wrappers similiar to
    ///     <c>System.Web.Mvc.Html.EditorExtensions.EditorForModel(HtmlHelper, String)</c>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcEditorTemplateAttribute : Attribute
    {
    }

    /// <summary>
    ///     ASP.NET MVC attribute. Indicates that a parameter is an MVC template.
    ///     Use this attribute for custom wrappers similiar to
    ///     <c>System.ComponentModel.DataAnnotations.UIHintAttribute(System.String)</c>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class AspMvcTemplateAttribute : Attribute
    {
    }

    /// <summary>
    ///     ASP.NET MVC attribute. If applied to a parameter, indicates that
    ///     the parameter is an MVC view. If applied to a method,
    ///     the MVC view name is calculated implicitly from the context.
    ///     Use this attribute for custom wrappers similiar to
    ///     <c>System.Web.Mvc.Controller.View(Object)</c>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter)]
    public sealed class AspMvcViewAttribute : PathReferenceAttribute
    {
    }

    /// <summary>
    /// Marker with no members; it can go on properties and parameters only.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
    public sealed class AspMvcActionSelectorAttribute : Attribute
    {
    }

    /// <summary>
    /// Two constructors: without a name, Name stays null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, Inherited = true)]
    public sealed class HtmlElementAttributesAttribute : Attribute
    {
        /// <summary>
        /// Name stays null with this form.
        /// </summary>
        public HtmlElementAttributesAttribute()
        {
        }

        /// <summary>
        /// The name is stored without a null check.
        /// </summary>
        public HtmlElementAttributesAttribute([NotNull] string name)
        {
            Name = name;
        }

        [NotNull]
        public string Name { get; private set; }
    }

    /// <summary>
    /// Unlike HtmlElementAttributesAttribute, this one has no parameterless form, so a name is
    /// always given.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, Inherited = true)]
    public sealed class HtmlAttributeValueAttribute : Attribute
    {
        /// <summary>
        /// The name is stored without a null check.
        /// </summary>
        public HtmlAttributeValueAttribute([NotNull] string name)
        {
            Name = name;
        }

        [NotNull]
        public string Name { get; private set; }
    }

    /// <summary>
    /// Marker with no members, usable on methods and parameters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter, Inherited = true)]
    public sealed class RazorSectionAttribute : Attribute
    {
    }
    #endregion
}
