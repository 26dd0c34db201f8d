/*
 * Leitung holds one line record for XML serialization and is written as a "Haltung" element in the
 * INTERLIS 2.3 namespace when it is the root. It is exposed to IKanal and IHaltung consumers
 * through one set of properties. Links to the structure, pipe profile, start and end points, and
 * start and end nodes are InterlisRef values. The owner and supplier links are ReferenceNode
 * values. Most values are kept as strings, so numbers such as Rohrlaenge or LichteHoehe are passed
 * through unconverted.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405;
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.VSA_DSS_Mini
{
    /// <summary>
    /// The XmlRoot name differs from the class name, so a standalone serialized Leitung appears as
    /// Haltung, not Leitung.
    /// </summary>
    [Serializable]
    [XmlRoot("Haltung", Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class Leitung : InterlisAbwasserBase, IKanal, IHaltung
    {

        // Abwasserbauwerke

        public string Baujahr { get; set; }

        public string BaulicherZustand { get; set; }

        public string Baulos { get; set; }

        public string Standortname { get; set; }

        public string Status { get; set; }

        public string FunktionHierarchisch { get; set; }

        public string FunktionHydraulisch { get; set; }

        /// <summary>
        /// Element names with underscores must match the transfer file exactly, because XML element
        /// names are case- and spelling-sensitive.
        /// </summary>
        [XmlElement("Nutzungsart_geplant")]
        public string NutzungsartGeplant { get; set; }

        [XmlElement("Nutzungsart_Ist")]
        public string NutzungsartIst { get; set; }

        public string Rohrlaenge { get; set; }

        [XmlElement("AbwasserbauwerkRef")]
        public InterlisRef AbwasserbauwerkRef { get; set; }

        public string Innenschutz { get; set; }

        public string LaengeEffektiv { get; set; }

        public string Lagebestimmung { get; set; }

        [XmlElement("Lichte_Hoehe")]
        public string LichteHoehe { get; set; }

        public string Material { get; set; }

        [XmlElement("RohrprofilRef")]
        public InterlisRef RohrprofilRef { get; set; }

        /// <summary>
        /// The lowercase "von" and "nach" spellings are part of the element names, so they must not
        /// be capitalised like the property names.
        /// </summary>
        [XmlElement("vonHaltungspunktRef")]
        public InterlisRef VonHaltungspunktRef { get; set; }

        [XmlElement("nachHaltungspunktRef")]
        public InterlisRef NachHaltungspunktRef { get; set; }

        public Verlauf Verlauf { get; set; }

        /// <summary>
        /// The start and end node references are separate from the start and end point references
        /// above, and both pairs can be set on one line.
        /// </summary>
        [XmlElement("Knoten_vonRef")]
        public InterlisRef KnotenVonRef { get; set; }

        [XmlElement("Knoten_nachRef")]
        public InterlisRef KnotenNachRef { get; set; }

        public TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.ReferenceNode DatenherrRef { get; set; }

        public TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.ReferenceNode DatenlieferantRef { get; set; }

        /// <summary>
        /// Returns the inherited ObjId so interface callers can identify the line.
        /// </summary>
        public string GetObjId() => ObjId;
    }
}
