/*
 * Refers to a superordinate structure by designation and strand. The facility type is held as a
 * string and written as XML Schema integer.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class UeberBauwerkType {
        public string Objektbezeichnung { get; set; }

        public string Strang { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Anlagentyp { get; set; }
    }
}
