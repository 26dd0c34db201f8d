/*
 * Storage tank data: total and usable volume as integer-typed strings, a flow rate and a
 * pump-existence value. Each optional value has a Specified flag, and a generated NodeBuildingPk
 * key identifies the instance.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class StapelbeckenType {

        public StapelbeckenType()
        {
            // Each instance gets a new Guid. XmlSerializer ignores it, and it is regenerated
            // whenever a document is read.
            NodeBuildingPk=Guid.NewGuid();
        }

        [XmlIgnore]
        public Guid NodeBuildingPk { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string GesamtSpeicher { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string LfSpeicher { get; set; }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal DurchflussLeistung {
            get;
            set;
        }
        
        /// <summary>
        /// DurchflussLeistung is written only when this is true. Reading sets it to true when the
        /// element is present.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DurchflussLeistungSpecified { get; set; }
        
        public string ExistenzPumpe { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExistenzPumpeSpecified { get; set; }
    }
}
