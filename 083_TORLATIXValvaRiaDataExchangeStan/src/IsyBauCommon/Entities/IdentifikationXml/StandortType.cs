/*
 * Position of an object as easting, northing and ground-level height, each tagged with a
 * two-decimal format, plus an integer-typed accuracy-level code. The decimals have no Specified
 * flags, so XmlSerializer always writes them, as 0 when unset.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class StandortType {
        
        [DecimalFormatter("0.00")]
        public decimal Rechtswert {
            get;
            set;
        }
        
        [DecimalFormatter("0.00")]
        public decimal Hochwert {
            get;
            set;
        }
        
        [DecimalFormatter("0.00")]
        public decimal HoeheGOK {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Lagegenauigkeitsstufe { get; set; }
    }
}
