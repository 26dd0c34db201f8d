/*
 * Defines the root of a PIPELINE_INVENTORY_DATA XML document in the brrc.be namespace: one
 * PIPELINE element holding any number of OPTICAL_PIPELINE_INSPECTION entries. Both constructors
 * create their child object, so a new model starts with an empty pipeline and an empty inspection
 * list. The import handler reads the inspections through Pipeline.OpticalPipelineInspections.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2
{
    [Serializable()]
    [XmlRootAttribute("PIPELINE_INVENTORY_DATA", Namespace = @"http://www.brrc.be", IsNullable = false)]
    public class PipelineInventoryDataModel_V2
    {
        /// <summary>
        /// Serialized as the xsi:schemaLocation attribute and kept as plain text.
        /// </summary>
        [XmlAttribute(AttributeName = "schemaLocation", Namespace = @"http://www.w3.org/2001/XMLSchema-instance")]
        public string SchemaLocation { get; set; }

        public PipelineInventoryDataModel_V2()
        {
            Pipeline = new Pipeline_V2_IDP();
        }

        [XmlElement("PIPELINE")]
        public Pipeline_V2_IDP Pipeline { get; set; }
    }

    public class Pipeline_V2_IDP
    {
        public Pipeline_V2_IDP() { OpticalPipelineInspections = new List<OpticalPipelineInspection_V2_IDP>(); }

        [XmlElement("OPTICAL_PIPELINE_INSPECTION")]
        public List<OpticalPipelineInspection_V2_IDP> OpticalPipelineInspections { get; set; }
    }
}
