using System;

namespace ValvaRia.Draw.Annotations
{
    /// <summary>
    /// Indicates that marked method builds string by format pattern and (optional) arguments.
    /// Parameter, which contains format string, should be given in constructor.
    /// The format string should be in <see cref="string.Format(IFormatProvider,string,object[])"/> -like form.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Constructor | AttributeTargets.Method, AllowMultiple = false,
        Inherited = true)]
    public sealed class StringFormatMethodAttribute : Attribute
    {
        /// <param name="formatParameterName">
        /// Specifies which parameter of an annotated method should be treated as format-string
        /// </param>
        public StringFormatMethodAttribute(string formatParameterName)
        {
            // The name should match a parameter of the annotated method. It is only stored here
            // and nothing checks it.
            FormatParameterName = formatParameterName;
        }

        /// <summary>
        /// The private setter fixes the value once the attribute is constructed.
        /// </summary>
        public string FormatParameterName { get; private set; }
    }
}
