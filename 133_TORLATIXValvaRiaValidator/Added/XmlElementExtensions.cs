using System.Xml;

namespace TORLATIX.ValvaRia.Validator
{
    /// <summary>Writes a rule file's optional attributes: an attribute whose value is null is left out.</summary>
    internal static class XmlElementExtensions
    {
        public static void SetAttributeIfNotNull(this XmlElement element, string name, string value)
        {
            if (value != null) element.SetAttribute(name, value);
        }
    }
}
