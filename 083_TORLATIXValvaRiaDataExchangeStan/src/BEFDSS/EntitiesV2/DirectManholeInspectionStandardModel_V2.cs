/*
 * Root INSPECTION element of a manhole inspection document. It uses the same element name and
 * namespace as the pipeline model, so the type given to the serializer decides whether a MANHOLE
 * or PIPELINE child is expected.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2
{
    [Serializable()]
    [XmlRootAttribute("INSPECTION", Namespace = "http://www.brrc.be", IsNullable = false)]
    public class DirectManholeInspectionStandardModel_V2
    {
        [System.Xml.Serialization.XmlAttributeAttribute("schemaLocation", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string SchemaLocation { get; set; }
        

        /// <summary>
        /// Creates the MANHOLE child up front so it exists before callers fill it in.
        /// </summary>
        public DirectManholeInspectionStandardModel_V2()
        {
            this.Manhole = new Entities.DirectManhole();
        }
        

        [XmlElement("MANHOLE")]
        public Entities.DirectManhole Manhole { get; set; }
    }
}
