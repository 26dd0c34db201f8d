/*
 * Infiltration facility: integer-typed type and connection codes, a commissioning date,
 * two-decimal capacity and design frequency, and a surroundings string. It also has four optional
 * sub-objects, one for each facility variant. Each value-type member carries a Specified flag.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class VersickerungsanlageType {
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Versickerungsanlagetyp { get; set; }
        
        /// <summary>
        /// Written as a date only, and only while DatumInbetriebnahmeSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DatumInbetriebnahme {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DatumInbetriebnahmeSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ArtFlaechenanschluss { get; set; }
        
        [DecimalFormatter("0.00")]
        public decimal MaxVersickerungsleistung {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxVersickerungsleistungSpecified { get; set; }
        
        [DecimalFormatter("0.00")]
        public decimal Bemessungshaeufigkeit {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BemessungshaeufigkeitSpecified { get; set; }
        
        /// <summary>
        /// A string here, not an UmfeldType object.
        /// </summary>
        public string Umfeld { get; set; }
        
        /// <summary>
        /// The explicit element name keeps the underscore in the XML name Mulde_Teich, matching the
        /// property. The type argument names the only type mapped to that element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Mulde_Teich", typeof(MuldeTeichType))]
        public MuldeTeichType Mulde_Teich { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("Rohr_Rigole", typeof(RohrRigoleType))]
        public RohrRigoleType Rohr_Rigole { get; set; }
        
        /// <summary>
        /// This and the other sub-objects stay null unless assigned, and a null one is not written.
        /// </summary>
        public VersickerungsflaecheType Versickerungsflaeche {
            get;
            set;
        }
        
        public VersickerungsschachtType Versickerungsschacht {
            get;
            set;
        }
    }
}
