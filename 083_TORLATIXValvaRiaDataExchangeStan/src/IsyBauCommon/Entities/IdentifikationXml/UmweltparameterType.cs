/*
 * Environmental parameters held as five integer-typed string codes. IsEmpty reports whether none
 * of them is set.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class UmweltparameterType {
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Abwasserart { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string AbwasserartWGS { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string GWabstand { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Wasserschutzzone { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Bodenart { get; set; }


        /// <summary>
        /// True when all five codes are null or empty; whitespace-only codes count as set. For
        /// example, setting only Bodenart to "3" gives false. XmlIgnore keeps this property out of
        /// the XML.
        /// </summary>
        [XmlIgnore]
        public bool IsEmpty
        {
            get
            {
                return
                    string.IsNullOrEmpty(Abwasserart) &&
                    string.IsNullOrEmpty(AbwasserartWGS) &&
                    string.IsNullOrEmpty(GWabstand) &&
                    string.IsNullOrEmpty(Wasserschutzzone) &&
                    string.IsNullOrEmpty(Bodenart);
            }
        }
    }
}
