/*
 * Lump-sum wastewater inflow and its X-suffixed companion value. Each is a two-decimal decimal
 * written only while its Specified flag is true.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class SwPauschalType {
        [DecimalFormatter("0.00")]
        public decimal SchmutzwasserZufluss {
            get;
            set;
        }
        
        /// <summary>
        /// XmlSerializer sets this flag when reading finds the element. Callers must set it to true
        /// after assigning a value.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SchmutzwasserZuflussSpecified { get; set; }
        
        [DecimalFormatter("0.00")]
        public decimal SWzTagesspitzeX {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SWzTagesspitzeXSpecified { get; set; }
    }
}
