using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template
{
    /// <summary>
    /// Represents a default value
    /// </summary>
    [XmlRoot("DefaultValue")]
    public class TemplateDefaultValue
    {
        /// <summary>
        /// Gets or sets the <see cref="View"/>.
        /// </summary>
        [XmlAttribute]
        public string View { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="PropertyName"/>
        /// </summary>
        public TemplateBoundProperty PropertyName { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="Value"/>
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Gets the template identifier.
        /// </summary>
        [XmlAttribute]
        public Guid TemplateIdentifier { get; set; }
    }
}
