/*
 * Surroundings record: designation, token comment fields, a coordinate, and integer-typed codes
 * for use, slope class and groundwater protection. It also holds optional groundwater level, date,
 * soil type and permeability values. Each optional value-type member is gated by a Specified flag.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class UmfeldType {
        public string Bezeichnung { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Erlaeuterung { get; set; }
        
        public KoordinateType Koordinate { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Nutzung { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Neigungsklasse { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string GWSchutzgebiet { get; set; }
        
        /// <summary>
        /// The fully qualified form of the same DecimalFormatter attribute used elsewhere, here
        /// with two decimals.
        /// </summary>
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal maxGWStand {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxGWStandSpecified { get; set; }
        
        /// <summary>
        /// Only the date part is written, and only while DatumHHGWSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DatumHHGW {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DatumHHGWSpecified { get; set; }
        
        public string massgBodenart { get; set; }
        
        /// <summary>
        /// A double with no format attribute, unlike the decimals here. It is written in
        /// XmlSerializer's default double form, so 0.00001 appears as 1E-05.
        /// </summary>
        public double massgKfWert {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool massgKfWertSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Kommentar { get; set; }
    }
}
