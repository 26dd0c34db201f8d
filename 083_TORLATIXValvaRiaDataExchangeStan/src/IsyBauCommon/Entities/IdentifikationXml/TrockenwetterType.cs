/*
 * Dry-weather data keyed by Trockenwetterkennung, with a token comment and five two-decimal
 * decimals. Each decimal is paired with a Specified flag that XmlSerializer uses to decide whether
 * to write it and sets when the element is read.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class TrockenwetterType {
        public string Trockenwetterkennung { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Kommentar { get; set; }
        
        [DecimalFormatter("0.00")]
        public decimal Wasserverbrauch {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WasserverbrauchSpecified { get; set; }
        
        [DecimalFormatter("0.00")]
        public decimal TagesspitzeX {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TagesspitzeXSpecified { get; set; }
        
        /// <summary>
        /// The member name is lowercase, so the element is named exactly qrt24. Renaming the
        /// property changes the XML element name, and qrt24Specified must keep the same prefix to
        /// stay paired.
        /// </summary>
        [DecimalFormatter("0.00")]
        public decimal qrt24 {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool qrt24Specified { get; set; }
        
        /// <summary>
        /// These two flags suppress their values and are not
        /// written as their own elements.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FremdwasseranteilSpecified { get; set; }
        
        /// <summary>
        /// The flag is declared above this property instead of below. XmlSerializer pairs by name,
        /// not by position, so the order has no effect.
        /// </summary>
        [DecimalFormatter("0.00")]
        public decimal Fremdwasseranteil {
            get;
            set;
        }
        
        /// <summary>
        /// Pairs by name with SpezFremdwasseranfall, declared just below it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SpezFremdwasseranfallSpecified { get; set; }
        
        [DecimalFormatter("0.00")]
        public decimal SpezFremdwasseranfall {
            get;
            set;
        }
    }
}
