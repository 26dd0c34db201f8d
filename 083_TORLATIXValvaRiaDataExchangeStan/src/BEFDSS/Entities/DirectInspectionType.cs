/*
 * Defines the XML root models for a pipeline inspection and a manhole inspection. Both use the
 * root element INSPECTION in the same namespace, so which model a document maps to depends on the
 * type XmlSerializer is built for. Each constructor creates its child object, so a new root
 * already holds an empty child.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    [Serializable()]
    [XmlRoot("INSPECTION", IsNullable = false, Namespace = "http://www.brrc.be")]
    public class DirectInspectionStandardModel
    {
        /// <summary>
        /// schemaLocation is written as an attribute in the XML Schema instance namespace.
        /// </summary>
        [XmlAttribute(AttributeName ="schemaLocation", Namespace =XmlSchema.InstanceNamespace)]
        public string SchemaLocation { get; set; }
        public DirectInspectionStandardModel()
        {
            Pipeline = new DirectPipeline();
        }
        [XmlElement("PIPELINE")]
        public DirectPipeline Pipeline { get; set; }
    }
    [Serializable()]
    [XmlRoot("INSPECTION", IsNullable = false, Namespace = "http://www.brrc.be")]
    public class DirectManholeInspectionStandardModel
    {
        [XmlAttribute(AttributeName ="schemaLocation", Namespace =XmlSchema.InstanceNamespace)]
        public string SchemaLocation { get; set; }
        public DirectManholeInspectionStandardModel()
        {
            Pipeline = new DirectManhole();
        }
        /// <summary>
        /// The manhole root's property is named Pipeline but maps to the MANHOLE element.
        /// </summary>
        [XmlElement("MANHOLE")]
        public DirectManhole Pipeline { get; set; }
    }

    public class DirectManhole
    {
        public DirectManhole()
        {
            DirectOpticalManholeInspection = new List<OpticalManholeInspection>();
        }
        /// <summary>
        /// XmlElement on a list writes each entry as its own DIRECT_OPTICAL_MANHOLE_INSPECTION
        /// element, with no wrapping list element.
        /// </summary>
        [XmlElement("DIRECT_OPTICAL_MANHOLE_INSPECTION")]
        public List<OpticalManholeInspection> DirectOpticalManholeInspection { get; set; }
    }
}
