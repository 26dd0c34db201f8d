using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template.ColumnRestrictions
{
    /// <summary>
    /// manages a readonly as a management template column restriction
    /// </summary>
    public class TemplateRestrictionReadOnly: TemplateRestriction
    {

        /// <summary>
        /// Defaults to true when the Simple attribute is absent from the XML.
        /// </summary>
        [XmlAttribute]
        public bool Simple { get; set; } = true;

    }
}
