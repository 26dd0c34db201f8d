/*
 * Infiltration area with length and width as two-decimal decimals, an overflow-existence value and
 * an overflow reference. A NodeBuildingPk key is generated per instance and not serialized.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class VersickerungsflaecheType {

        public VersickerungsflaecheType()
        {
            // Regenerated for every new instance, including each one built by XmlSerializer, so it
            // does not stay the same across reading a file.
            NodeBuildingPk=Guid.NewGuid();
        }

        [XmlIgnore]
        public Guid NodeBuildingPk { get; set; }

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
            set ;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BreiteSpecified { get; set; }
        
        public string ExistenzUeberlauf { get; set; }
        
        /// <summary>
        /// ExistenzUeberlauf is a string but is written only while this is true. Ueberlauf has no
        /// flag and is written whenever it is non-null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExistenzUeberlaufSpecified { get; set; }
        
        public string Ueberlauf { get; set; }
    }
}
