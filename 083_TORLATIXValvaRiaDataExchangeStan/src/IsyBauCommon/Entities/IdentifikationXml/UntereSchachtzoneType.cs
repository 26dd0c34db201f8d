/*
 * Lower shaft zone: form, transition slab, cone, three two-decimal dimensions, material and
 * platform. The transition slab, cone and platform are strings but still have Specified flags, so
 * they need both the flag and a value to be written.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class UntereSchachtzoneType {
        public string UntereSchachtzoneForm { get; set; }
        
        public string Uebergangsplatte { get; set; }
        
        /// <summary>
        /// Must be true for Uebergangsplatte to be written, even when the string is non-null.
        /// KonusSpecified and PodestSpecified work the same way.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UebergangsplatteSpecified { get; set; }
        
        public string Konus { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KonusSpecified { get; set; }
        
        /// <summary>
        /// Written only while LaengeUntenSpecified is true. The width and height follow the same
        /// rule with their own flags.
        /// </summary>
        [DecimalFormatter("0.00")]
        public decimal LaengeUnten {
            get ;
            set ;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LaengeUntenSpecified { get; set; }
        
        [DecimalFormatter("0.00")]
        public decimal BreiteUnten {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BreiteUntenSpecified { get; set; }
        
        [DecimalFormatter("0.00")]
        public decimal HoeheUnten {
            get;
            set ;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HoeheUntenSpecified { get; set; }
        
        public string MaterialUnten { get; set; }
        
        public string Podest { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PodestSpecified { get; set; }
    }
}
