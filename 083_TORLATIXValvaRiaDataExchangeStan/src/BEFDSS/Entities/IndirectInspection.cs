/*
 * Defines the INSPECTION root for indirect inspections: a schemaLocation attribute and one
 * PIPELINE element that wraps a repeated INDIRECT_OPTICAL_PIPELINE_INSPECTION list. Both
 * constructors create their child, so a new model serializes with an empty pipeline instead of
 * null.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    using System.Xml.Serialization;

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("INSPECTION", IsNullable = false)]
    public class IndirectInspectionStandardModel
    {
        /// <summary>
        /// Declared without a namespace, so it is written as a plain schemaLocation attribute, not
        /// in the xsi namespace.
        /// </summary>
        [XmlAttribute(AttributeName = "schemaLocation")]
        public string SchemaLocation
        {
            get; set;
        }

        [XmlElement("PIPELINE")]
        public IndirectPipeline Pipeline { get; set; }

        public IndirectInspectionStandardModel()
        {
            this.Pipeline = new IndirectPipeline();
        }
    }

    public class IndirectPipeline
    {
        public IndirectPipeline()
        {
            this.IndirectOpticalPipelineInspection = new System.Collections.Generic.List<OpticalPipelineInspection>();
        }

        [XmlElement("INDIRECT_OPTICAL_PIPELINE_INSPECTION")]
        public System.Collections.Generic.List<OpticalPipelineInspection> IndirectOpticalPipelineInspection { get; set; }
    }
}
