/*
 * Infiltration shaft: type, dimensions, base area, fill material, filter-bag and overflow values,
 * storage volume, throttle outflow and a cover. A NodeBuildingPk key is created per instance. The
 * optional decimals and the existence strings have Specified flags that XmlSerializer uses to
 * decide whether to write them.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class VersickerungsschachtType {

        public VersickerungsschachtType()
        {
            // Each construction gets a new Guid, and XmlIgnore keeps it out of the file. Reading
            // the same document therefore gives a different key each time.
            NodeBuildingPk=Guid.NewGuid();
        }

        [XmlIgnore]
        public Guid NodeBuildingPk { get; set; }


        public string VSchachtTyp { get; set; }
        
        [DecimalFormatter("0.00")]
        public decimal Laenge {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LaengeSpecified { get; set; }
        
        [DecimalFormatter("0.00")]
        public decimal Breite {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BreiteSpecified { get; set; }
        
        [DecimalFormatter("0.00")]
        public decimal Tiefe {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TiefeSpecified { get; set; }
        
        [DecimalFormatter("0.00")]
        public decimal GrundflaecheVa {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GrundflaecheVaSpecified { get; set; }
        
        /// <summary>
        /// An integer-typed string code, like MaxEinstauhoehe below, so the text should be a whole
        /// number such as "2".
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Fuellmaterial { get; set; }
        
        public string ExistenzFiltersack { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExistenzFiltersackSpecified { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string MaxEinstauhoehe { get; set; }
        
        /// <summary>
        /// Uses three decimals, where the other decimals here use two. Under the .NET pattern
        /// 0.000, 4.5 formats as 4.500.
        /// </summary>
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.000")]
        public decimal Speichervolumen {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SpeichervolumenSpecified { get; set; }
        
        [DecimalFormatter("0.00")]
        public decimal Drosselabfluss {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DrosselabflussSpecified { get; set; }
        
        /// <summary>
        /// Written only while ExistenzUeberlaufSpecified is true. Ueberlauf below has no flag and
        /// appears whenever it is non-null.
        /// </summary>
        public string ExistenzUeberlauf { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExistenzUeberlaufSpecified { get; set; }
        
        public string Ueberlauf { get; set; }

        /// <summary>
        /// The cover, as a DeckelType. No Specified flag applies, and a null value leaves it out of
        /// the XML.
        /// </summary>
        public DeckelType Abdeckung { get; set; }
    }
}
