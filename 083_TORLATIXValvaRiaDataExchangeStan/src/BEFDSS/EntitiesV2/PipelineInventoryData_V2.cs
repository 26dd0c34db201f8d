/*
 * Maps the PIPELINE_INVENTORY_DATA XML root to a list of optical pipeline inspections.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2

{
    using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities;
    using System.Collections.Generic;

    [System.Xml.Serialization.XmlRootAttribute("PIPELINE_INVENTORY_DATA", Namespace = "http://www.brrc.be", IsNullable = false)]
    public class PipelineInventoryData_V2
    {
        public PipelineInventoryData_V2()
        {
            // Starting with an empty list lets callers add inspections without checking for null
            // first.
            DirectOpticalPipelineInspection = new List<OpticalPipelineInspection>();
        }
       

        /// <summary>
        /// Each item is written as its own PIPELINE element directly under the root, with no
        /// wrapping list element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PIPELINE")]
        public System.Collections.Generic.List<OpticalPipelineInspection> DirectOpticalPipelineInspection { get; set; }

    }
}
