/*
 * Value type holding one XML attribute's namespace URI, qualified name, local name, prefix and
 * text value.
 */
namespace ValvaRia.API.Validations.Schema
{
    internal struct AttributeDefinition
    {
        public string NamespaceUri { get; set; }
        public string Name { get; set; }
        public string LocalName { get; set; }
        public string Prefix { get; set; }
        public string Value { get; set; }
    }
}
