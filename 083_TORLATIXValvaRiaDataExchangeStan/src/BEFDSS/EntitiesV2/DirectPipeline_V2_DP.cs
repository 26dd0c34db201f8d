/*
 * Holds the direct optical pipeline inspections that XML serialization reads and writes as
 * repeated DIRECT_OPTICAL_PIPELINE_INSPECTION elements. The constructor starts the list empty, so
 * callers can add to it without a null check.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2
{
    public class DirectPipeline_V2_DP
    {
        public DirectPipeline_V2_DP()
        {
            DirectOpticalPipelineInspection = new List<OpticalPipelineInspection_V2<DirectOpticalPipelineObservation_V2>>();
        }

        [XmlElement("DIRECT_OPTICAL_PIPELINE_INSPECTION")]
        public List<OpticalPipelineInspection_V2<DirectOpticalPipelineObservation_V2>> DirectOpticalPipelineInspection { get; set; }
    }
}
