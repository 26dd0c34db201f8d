/*
 * Links an area, by its integer-typed number, to a precipitation identifier. Both are held as
 * plain strings.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class UeberregnungType {
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Flaechennummer { get; set; }
        
        public string Niederschlagkennung { get; set; }
    }
}
