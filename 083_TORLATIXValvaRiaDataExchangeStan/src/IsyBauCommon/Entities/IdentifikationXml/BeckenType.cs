/*
 * Describes a basin for XML exchange with integer-coded classification strings, measured
 * dimensions and volumes, counts, filter data and a list of covers. Each optional decimal is
 * paired with an ignored Specified flag. XmlSerializer writes the value only while its flag is
 * true and sets the flag when it reads the element, so a value assigned without setting the flag
 * is dropped on output. The Deckel list is written as repeated Deckel elements directly inside the
 * basin, with no wrapper.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class BeckenType
    {
        /// <summary>
        /// Gives each new instance its own key. NodeBuildingPk is ignored by the serializer, but
        /// reading XML still runs this constructor, so a read instance gets a fresh Guid and the
        /// key does not survive a write-read round trip.
        /// </summary>
        public BeckenType()
        {
            NodeBuildingPk = Guid.NewGuid();
        }

        [XmlIgnore]
        public Guid NodeBuildingPk { get; set; }

        public string BeckenFunktion { get; set; }

        /// <summary>
        /// Codes typed xs:integer are held as strings, because XmlSerializer maps that type to
        /// string. The text passes through unchanged, with no numeric range limit.
        /// </summary>
        [XmlElement(DataType = "integer")]
        public string Beckenart { get; set; }

        [XmlElement(DataType = "integer")]
        public string Anordnung { get; set; }

        [XmlElement(DataType = "integer")]
        public string BeckenBauart { get; set; }

        [XmlElement(DataType = "integer")]
        public string BeckenForm { get; set; }

        [XmlElement(DataType = "integer")]
        public string BeckenAusfuehrung { get; set; }

        /// <summary>
        /// The pattern "0.000" asks for three fixed decimals, so 12.5 gives 12.500.
        /// Boeschungsneigung uses "0.00" instead.
        /// </summary>
        [DecimalFormatter("0.000")]
        public decimal Grundflaeche { get; set; }
        [XmlIgnore]
        public bool GrundflaecheSpecified { get; set; }

        [DecimalFormatter("0.000")]
        public decimal MaxLaenge { get; set; }
        [XmlIgnore]
        public bool MaxLaengeSpecified { get; set; }

        [DecimalFormatter("0.000")]
        public decimal MaxBreite { get; set; }
        [XmlIgnore]
        public bool MaxBreiteSpecified { get; set; }

        [DecimalFormatter("0.000")]
        public decimal MaxHoehe { get; set; }
        [XmlIgnore]
        public bool MaxHoeheSpecified { get; set; }

        [DecimalFormatter("0.00")]
        public decimal Boeschungsneigung { get; set; }
        [XmlIgnore]
        public bool BoeschungsneigungSpecified { get; set; }

        [DecimalFormatter("0.000")]
        public decimal NutzVolumen { get; set; }
        [XmlIgnore]
        public bool NutzVolumenSpecified { get; set; }

        [DecimalFormatter("0.000")]
        public decimal RaumHochbau { get; set; }
        [XmlIgnore]
        public bool RaumHochbauSpecified { get; set; }

        [DecimalFormatter("0.000")]
        public decimal RaumTiefbau { get; set; }
        [XmlIgnore]
        public bool RaumTiefbauSpecified { get; set; }

        [XmlElement(DataType = "integer")]
        public string AnzahlZulaeufe { get; set; }

        [XmlElement(DataType = "integer")]
        public string AnzahlAblaeufe { get; set; }

        [XmlElement(DataType = "integer")]
        public string AnzahlKammern { get; set; }

        [XmlElement(DataType = "integer")]
        public string AnzahlDeckel { get; set; }

        [DecimalFormatter("0.000")]
        public decimal Filterschicht { get; set; }
        [XmlIgnore]
        public bool FilterschichtSpecified { get; set; }

        [XmlElement(DataType = "integer")]
        public string Filtermaterial { get; set; }

        [XmlElement(DataType = "integer")]
        public string Bepflanzung { get; set; }

        /// <summary>
        /// Has no initializer, so it stays null when the XML holds no Deckel elements. Callers must
        /// check for null before iterating.
        /// </summary>
        private List<DeckelType> m_deckelField;

        [XmlElement("Deckel")]
        public List<DeckelType> Deckel
        {
            get { return this.m_deckelField; }
            set { this.m_deckelField = value; }
        }
    }
}
