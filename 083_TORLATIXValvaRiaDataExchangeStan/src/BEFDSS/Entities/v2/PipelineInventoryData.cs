/*
 * Root of a pipeline inventory document: the PIPELINE_INVENTORY_DATA element in its namespace
 * holds one PIPELINE element per inspection, and the constructor starts with an empty list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities.v2
{
    [XmlRootAttribute("PIPELINE_INVENTORY_DATA", Namespace = "http://www.brrc.be", IsNullable = false)]
    public class PipelineInventoryData
    {
        public PipelineInventoryData()
        {
            DirectOpticalPipelineInspection = new List<OpticalPipelineInspection>();
        }

        [XmlElement("PIPELINE")]
        public List<OpticalPipelineInspection> DirectOpticalPipelineInspection { get; set; }
    }


}
