/*
 * Wastewater inflows split into domestic, commercial and industrial parts, each with a matching
 * X-suffixed value. All six are two-decimal decimals paired with Specified flags.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class SwEinzelwerteType {
        [DecimalFormatter("0.00")]
        public decimal HaeuslicherZufluss {
            get;
            set;
        }
        
        /// <summary>
        /// The caller must set this to true, or HaeuslicherZufluss is left out of the XML even when
        /// nonzero; the same holds for the other five flags. XmlSerializer sets it when reading
        /// finds the element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HaeuslicherZuflussSpecified { get; set; }
        
        /// <summary>
        /// Each X-suffixed value has its own flag, so it is written independently of the inflow
        /// above it. It can appear while that inflow is omitted.
        /// </summary>
        [DecimalFormatter("0.00")]
        public decimal HzTagesspitzeX {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HzTagesspitzeXSpecified { get; set; }
        
        [DecimalFormatter("0.00")]
        public decimal GewerblicherZufluss {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GewerblicherZuflussSpecified { get; set; }
        
        [DecimalFormatter("0.00")]
        public decimal GzTagesspitzeX {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GzTagesspitzeXSpecified { get; set; }
        
        [DecimalFormatter("0.00")]
        public decimal IndustriellerZufluss {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IndustriellerZuflussSpecified { get; set; }
        
        [DecimalFormatter("0.00")]
        public decimal IzTagesspitzeX {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IzTagesspitzeXSpecified { get; set; }
    }
}
