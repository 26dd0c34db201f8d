/*
 * Holds the pipeline inspections of one exchange as repeated DIRECT_OPTICAL_PIPELINE_INSPECTION
 * elements, each typed for pipeline observations.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2
{
    public class DirectPipeline_V2
    {
        public DirectPipeline_V2()
        {
            // The list starts empty so callers and the serializer can add to it without a null
            // check.
            DirectOpticalPipelineInspection = new List<OpticalPipelineInspection_V2<DirectOpticalPipelineObservation_V2>>();
        }

        [XmlElement("DIRECT_OPTICAL_PIPELINE_INSPECTION")]
        public List<OpticalPipelineInspection_V2<DirectOpticalPipelineObservation_V2>> DirectOpticalPipelineInspection { get; set; }
    }
}
