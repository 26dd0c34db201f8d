using System;

namespace ValvaRia.Draw.Annotations
{
    /// <summary>
    /// Indicates that marked element should be localized or not.
    /// </summary>
    /// <example><code>
    /// [LocalizationRequiredAttribute(true)]
    /// class Foo {
    ///   string str = "my string"; // Warning: Localizable string
    /// }
    /// </code></example>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public sealed class LocalizationRequiredAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of this attribute with required = true
        /// </summary>
        public LocalizationRequiredAttribute() : this(true)
        {
        }

        /// <summary>
        /// Initializes a new instance of this attribute
        /// </summary>
        /// <param name="required">Indicates that marked element should be localized or not</param>
        public LocalizationRequiredAttribute(bool required)
        {
            // The parameterless constructor passes true, so a bare [LocalizationRequired] means
            // localization is required. Pass false to mark an element as exempt.
            Required = required;
        }

        /// <summary>
        /// Indicates whether marked element should be localized or not.
        /// </summary>
        public bool Required { get; private set; }
    }
}
