/*
 * Holds the results for one hydraulic object: its name, integer-coded object type, target-quantity
 * identifier and comment. These are followed by one optional result block per kind of structure
 * and a document list. Each block is written only when it is non-null, and nothing here limits how
 * many are set. Documents sit in a Dokumente wrapper with one Dokument element each.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class BerechnungObjektType
    {
        public string Objektbezeichnung { get; set; }

        [XmlElement(DataType = "integer")]
        public string HydObjektTyp { get; set; }

        public string Zielgroessenkennung { get; set; }

        [XmlElement(DataType = "token")]
        public string Kommentar { get; set; }

        public ErgFreiAuslassType FreierAuslass { get; set; }

        public ErgGerinneType Gerinne { get; set; }

        public ErgGSAuslassType GrundSeitenAuslass { get; set; }

        public ErgHaltungType Haltung { get; set; }

        public ErgLeitungType Leitung { get; set; }

        public ErgPumpeType Pumpe { get; set; }

        public ErgSchachtType Schacht { get; set; }

        public ErgSchieberType Schieber { get; set; }

        public ErgSpeicherbauwerkType Speicherbauwerk { get; set; }

        public ErgWehrType Wehr { get; set; }

        private List<HDokumenteType> m_dokumenteField;

        [XmlArrayItem("Dokument", IsNullable = false)]
        public List<HDokumenteType> Dokumente
        {
            get { return this.m_dokumenteField; }
            set { this.m_dokumenteField = value; }
        }
    }
}
