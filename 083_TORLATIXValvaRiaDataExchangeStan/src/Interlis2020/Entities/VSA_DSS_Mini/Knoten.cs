/*
 * Knoten holds one node record for XML serialization, pointing to its structure through
 * AbwasserbauwerkRef and carrying the position in Lage. The same string properties serve both
 * IKnoten and IManhole consumers. Properties without an XmlElement attribute serialize under their
 * own property names. GetObjId hands out the identifier inherited from InterlisAbwasserBase.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.SIA405;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Interlis2020.Entities.VSA_DSS_Mini
{
    public class Knoten : InterlisAbwasserBase, IKnoten, IManhole
    {
        // Abwasserbauwerk 

        [XmlElement("AbwasserbauwerkRef")]
        public InterlisRef AbwasserbauwerkRef { get; set; }

        public Lage Lage { get; set; }

        #region IKnoten, IManhole

        public string Sohlenkote { get; set; }

        public string Baujahr { get; set; }

        public string BaulicherZustand { get; set; }

        public string Baulos { get; set; }

        public string Standortname { get; set; }

        public string Status { get; set; }

        public string Zugaenglichkeit { get; set; }

        public string Dimension1 { get; set; }

        public string Dimension2 { get; set; }

        public string Funktion { get; set; }

        public string Material { get; set; }

        /// <summary>
        /// The element name keeps the underscore, so renaming the property does not change the XML
        /// element it reads or writes.
        /// </summary>
        [XmlElement(ElementName = "Nutzungsart_Ist")]
        public string NutzungsartIst { get; set; }

        #endregion

        #region IManhole

        public string FunktionHierarchisch { get; set; }

        /// <summary>
        /// Datenherr and Datenlieferant are ReferenceNode values, so each is written as an element
        /// carrying only a REF attribute.
        /// </summary>
        public TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.ReferenceNode DatenherrRef { get; set; }

        public TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.ReferenceNode DatenlieferantRef { get; set; }

        /// <summary>
        /// Returns the inherited ObjId unchanged, so interface callers get the same identifier the
        /// XML carries.
        /// </summary>
        public string GetObjId() => ObjId;

        #endregion
    }
}
