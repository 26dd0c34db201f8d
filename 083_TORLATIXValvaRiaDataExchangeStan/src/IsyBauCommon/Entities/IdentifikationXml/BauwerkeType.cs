/*
 * Defines two serializable classes. BauwerkeType holds a structure type code, a video reference
 * kind and a list of inspection states. BauwerkType holds one structure's identity data and a
 * reference for each kind of equipment, from outlet to cistern. The XmlSerializer writes only the
 * equipment references that are set.
 */
using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.Serializable()]
    public class BauwerkeType
    {
        private List<BZustandType> m_inspektionsdatenField;

        [System.Xml.Serialization.XmlElement(DataType = "integer")]
        public string Bauwerktyp { get; set; }

        public string ArtVideoreferenz { get; set; }

        /// <summary>
        /// The list is written inside an Inspektionsdaten element with one BZustand child per item.
        /// It starts as null, so the element is absent until a list is assigned.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItem("BZustand", IsNullable = false)]
        public List<BZustandType> Inspektionsdaten
        {
            get
            {
                return m_inspektionsdatenField;
            }
            set
            {
                m_inspektionsdatenField = value;
            }
        }
    }

    [System.Serializable()]
    public class BauwerkType
    {
        [System.Xml.Serialization.XmlElement(DataType = "integer")]
        public string Bauwerkstyp { get; set; }

        public string Hersteller_Typ { get; set; }

        public string AdresseHersteller { get; set; }

        [System.Xml.Serialization.XmlElement(DataType = "integer")]
        public string UFIS_Baunummer { get; set; }

        public string Uebergabebauwerk { get; set; }

        /// <summary>
        /// Although Uebergabebauwerk is a string, it is written only while this flag is true.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UebergabebauwerkSpecified { get; set; }

        [System.Xml.Serialization.XmlElement(DataType = "token")]
        public string Kommentar { get; set; }

        /// <summary>
        /// Each of these references maps to an optional child element named after the property. A
        /// null reference is not written.
        /// </summary>
        public AuslaufbauwerkType Auslaufbauwerk { get; set; }

        public BeckenType Becken { get; set; }

        public BehandlungsanlageType Behandlungsanlage { get; set; }

        public DrosselType Drossel { get; set; }

        public KlaeranlageType Klaeranlage { get; set; }

        public PumpeType Pumpe { get; set; }

        public PumpwerkType Pumpwerk { get; set; }

        public RechenType Rechen { get; set; }

        public SchieberType Schieber { get; set; }

        public SiebType Sieb { get; set; }

        public VersickerungsanlageType Versickerungsanlage { get; set; }

        public WehrUeberlaufType Wehr_Ueberlauf { get; set; }

        public ZisterneType Zisterne { get; set; }
    }
}
