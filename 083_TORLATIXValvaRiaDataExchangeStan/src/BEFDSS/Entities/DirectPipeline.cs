/*
 * Wraps optical pipeline inspections written as repeated DIRECT_OPTICAL_PIPELINE_INSPECTION
 * elements; the list starts empty, never null.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    using System.Xml.Serialization;
    using System.Collections.Generic;

    public class DirectPipeline
    {
        public DirectPipeline()
        {
            this.DirectOpticalPipelineInspection = new List<OpticalPipelineInspection>();
        }

        [XmlElement("DIRECT_OPTICAL_PIPELINE_INSPECTION")]
        public List<OpticalPipelineInspection> DirectOpticalPipelineInspection { get; set; }
    }
}
