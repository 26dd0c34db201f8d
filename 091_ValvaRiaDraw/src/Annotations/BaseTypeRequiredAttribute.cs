using System;

namespace ValvaRia.Draw.Annotations
{
    /// <summary>
    /// When applied to a target attribute, specifies a requirement for any type marked
    /// with the target attribute to implement or inherit specific type or types.
    /// </summary>
    /// <example><code>
    /// [BaseTypeRequired(typeof(IComponent)] // Specify requirement
    /// public class ComponentAttribute : Attribute {}
    /// 
    /// [Component] // ComponentAttribute requires implementing IComponent interface
    /// public class MyComponent : IComponent {}
    /// </code></example>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = true)]
    [BaseTypeRequired(typeof(Attribute))]
    public sealed class BaseTypeRequiredAttribute : Attribute
    {
        /// <summary>
        /// Initializes new instance of BaseTypeRequiredAttribute
        /// </summary>
        /// <param name="baseType">Specifies which types are required</param>
        public BaseTypeRequiredAttribute([NotNull] Type baseType)
        {
            // Stored as given. [NotNull] is only an annotation and does not reject null at run
            // time. AllowMultiple on the class lets a target attribute require several base types.
            BaseType = baseType;
        }

        /// <summary>
        /// Gets enumerations of specified base types
        /// </summary>
        [NotNull]
        public Type BaseType { get; private set; }
    }
}
