using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Template
{
    #region Template Default Values

    /// <summary>
    /// Represents a collection of default values.
    /// </summary>
    public class TemplateDefaultValueCollection
    {
        /// <summary>
        /// Value scopes.
        /// </summary>
        [XmlElement("DefaultValueScope")]
        public List<TemplateDefaultValueScope> Scopes { get; set; } = new List<TemplateDefaultValueScope>();
    }

    /// <summary>
    /// Represents the default value scope
    /// </summary>
    public class TemplateDefaultValueScope
    {
        /// <summary>
        /// Gets or sets the object name.
        /// </summary>
        [XmlAttribute]
        public string ObjectName { get; set; }

        /// <summary>
        /// Gets or sets the default value items.
        /// </summary>
        [XmlElement("DefaultValueItem")]
        public List<TemplateDefaultValueItem> Items { get; set; } = new List<TemplateDefaultValueItem>();
    }


    /// <summary>
    /// Represents the default value item to be assigned to a value collection.
    /// </summary>
    public class TemplateDefaultValueItem
    {
        /// <summary>
        /// Gets or sets the property setter name.
        /// </summary>
        public TemplateBoundProperty BoundProperty { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        [XmlAttribute]
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets the view.
        /// </summary>
        [XmlAttribute]
        public string View { get; set; }

        /// <summary>
        /// Gets the template identifier.
        /// </summary>
        [XmlAttribute]
        public Guid TemplateIdentifier { get; set; }
    }

    #endregion
}
