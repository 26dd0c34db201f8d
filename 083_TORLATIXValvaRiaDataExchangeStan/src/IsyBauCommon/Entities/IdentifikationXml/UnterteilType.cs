/*
 * Lower part of a shaft: form, and length, width and height as two-decimal decimals with Specified
 * flags. It also holds its material, an integer-typed channel form and the channel material.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class UnterteilType {
        public string Unterteilform { get; set; }
        
        [DecimalFormatter("0.00")]
        public decimal LaengeUnterteil {
            get;
            set ;
        }
        
        /// <summary>
        /// LaengeUnterteil is written only while this is true, and XmlSerializer sets it to true
        /// when it reads the element. BreiteUnterteil and HoeheUnterteil follow the same rule with
        /// their own flags.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LaengeUnterteilSpecified { get; set; }
        
        [DecimalFormatter("0.00")]
        public decimal BreiteUnterteil {
            get;
            set ;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BreiteUnterteilSpecified { get; set; }
        
        [DecimalFormatter("0.00")]
        public decimal HoeheUnterteil {
            get;
            set ;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HoeheUnterteilSpecified { get; set; }
        
        public string MaterialUnterteil { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Gerinneform { get; set; }
        
        public string MaterialGerinne { get; set; }
    }
}
