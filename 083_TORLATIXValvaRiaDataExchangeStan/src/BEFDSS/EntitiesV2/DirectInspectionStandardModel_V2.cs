/*
 * Root INSPECTION element of a pipeline inspection document, with an optional xsi:schemaLocation
 * attribute and one PIPELINE child that the constructor creates.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities.v2;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2
{
    [Serializable()]
    [XmlRootAttribute("INSPECTION", Namespace = "http://www.brrc.be", IsNullable = false)]
    public class DirectInspectionStandardModel_V2
    {
        /// <summary>
        /// While this is null, XmlSerializer writes no attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("schemaLocation", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string SchemaLocation { get; set; }


        public DirectInspectionStandardModel_V2()
        {
            this.Pipeline = new DirectPipeline_V2();
        }

        [XmlElement("PIPELINE")]
        public DirectPipeline_V2 Pipeline { get; set; }
    }
}
