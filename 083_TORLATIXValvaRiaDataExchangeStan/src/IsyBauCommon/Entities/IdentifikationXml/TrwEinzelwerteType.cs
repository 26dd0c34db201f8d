/*
 * Single dry-weather values: two two-decimal inflow figures with Specified flags, and a nested
 * SwEinleiterType for the wastewater part, which is written only when not null.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class TrwEinzelwerteType {
        [DecimalFormatter("0.00")]
        public decimal Qrt24FremdwasserZufluss {
            get;
            set;
        }
        
        /// <summary>
        /// Qrt24FremdwasserZufluss is written only while this is true. FremdwasserZuflussSpecified
        /// governs the next value in the same way.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Qrt24FremdwasserZuflussSpecified { get; set; }
        
        [DecimalFormatter("0.00")]
        public decimal FremdwasserZufluss {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FremdwasserZuflussSpecified { get; set; }
        
        public SwEinleiterType Schmutzwasser {
            get;
            set;
        }
    }
}
