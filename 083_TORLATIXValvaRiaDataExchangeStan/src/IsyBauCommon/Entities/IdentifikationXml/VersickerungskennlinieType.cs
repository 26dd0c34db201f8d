/*
 * One point of an infiltration curve: a water level and a surface value. Both are two-decimal
 * decimals without Specified flags, so they are always written, as 0 when unset.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class VersickerungskennlinieType {
        [DecimalFormatter("0.00")]
        public decimal Wasserstand {
            get;
            set;
        }
        
        [DecimalFormatter("0.00")]
        public decimal Oberflaeche {
            get;
            set;
        }
    }
}
