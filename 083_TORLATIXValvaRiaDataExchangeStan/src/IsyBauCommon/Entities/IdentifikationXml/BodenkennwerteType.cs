/*
 * Describes a soil parameter set: label, explanation, surroundings, location, integer-coded
 * investigation kind, groundwater depth, governing soil type and permeability. It also holds soil
 * layers and documents, each list inside its own wrapper (Bodenschichten, Dokumente) with
 * Bodenschicht or Dokument items.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class BodenkennwerteType
    {
        public string Bezeichnung { get; set; }

        [XmlElement(DataType = "token")]
        public string Erlaeuterung { get; set; }

        public string Umfeld { get; set; }

        public StandortType Standort { get; set; }

        [XmlElement(DataType = "integer")]
        public string ArtUntersuchung { get; set; }

        [DecimalFormatter("0.00")]
        public decimal GWFlurabstand { get; set; }
        [XmlIgnore]
        public bool GWFlurabstandSpecified { get; set; }

        /// <summary>
        /// Lower-case property names become element names exactly as written, since no XmlElement
        /// name overrides them.
        /// </summary>
        public string massgBodenart { get; set; }

        /// <summary>
        /// This is a double rather than a decimal and carries no format pattern. It is written only
        /// while massgKfWertSpecified is true.
        /// </summary>
        public double massgKfWert { get; set; }
        [XmlIgnore]
        public bool massgKfWertSpecified { get; set; }

        private List<BodenschichtType> m_bodenschichtenField;

        [XmlArrayItem("Bodenschicht", IsNullable = false)]
        public List<BodenschichtType> Bodenschichten
        {
            get { return this.m_bodenschichtenField; }
            set { this.m_bodenschichtenField = value; }
        }

        private List<DokumenteType> m_dokumenteField;

        [XmlArrayItem("Dokument", IsNullable = false)]
        public List<DokumenteType> Dokumente
        {
            get { return this.m_dokumenteField; }
            set { this.m_dokumenteField = value; }
        }
    }
}
