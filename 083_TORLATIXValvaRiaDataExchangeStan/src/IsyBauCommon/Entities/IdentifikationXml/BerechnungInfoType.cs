/*
 * Describes one calculation run: run identifier, integer-coded result and method kinds, operator,
 * date, model, identifiers, the precipitation load and simulation span as nested objects, and a
 * comment. A nested object that is null produces no element.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class BerechnungInfoType
    {
        public string Rechenlaufkennung { get; set; }

        [XmlElement(DataType = "integer")]
        public string ArtErgebnisse { get; set; }

        public string Sachbearbeiter { get; set; }

        /// <summary>
        /// Typed xs:date, so only the date part is written and any time of day is dropped. The
        /// element appears only while DatumBerechnungSpecified is true.
        /// </summary>
        [XmlElement(DataType = "date")]
        public DateTime DatumBerechnung { get; set; }
        [XmlIgnore]
        public bool DatumBerechnungSpecified { get; set; }

        public string Berechnungsmodell { get; set; }

        [XmlElement(DataType = "integer")]
        public string Berechnungsverfahrenallgemein { get; set; }

        [XmlElement(DataType = "integer")]
        public string Berechnungsverfahren { get; set; }

        [XmlElement(DataType = "integer")]
        public string ArtHaeufigkeit { get; set; }

        public string Verfahrenskennung { get; set; }

        public string Einleiterkollektivkennung { get; set; }

        public BerechnungInfoTypeNiederschlagsbelastung Niederschlagsbelastung { get; set; }

        public SimulationType Simulationsdauer { get; set; }

        [XmlElement(DataType = "token")]
        public string Kommentar { get; set; }
    }
}
