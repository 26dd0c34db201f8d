/*
 * Lump-sum dry-weather inflow and its X-suffixed companion value. Each is a two-decimal decimal
 * written only while its Specified flag is true, and XmlSerializer sets that flag when it reads
 * the element.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class TrwPauschalType {
        [DecimalFormatter("0.00")]
        public decimal TrockenwetterZufluss {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TrockenwetterZuflussSpecified { get; set; }
        
        [DecimalFormatter("0.00")]
        public decimal TWzTagesspitzeX {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TWzTagesspitzeXSpecified { get; set; }
    }
}
