/*
 * Top-level container for data collections: a status code, creation date and comment, then typed
 * lists of master, condition, hydraulic, operating and cost collections, plus a list of collection
 * identifiers. The identifier list goes inside a Kennungen wrapper of Kollektiv elements. Every
 * other list is flattened into repeated elements named after its collection kind. All lists start
 * null, and a null list writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class DatenkollektiveType
    {
        /// <summary>
        /// Lists the codes for Datenstatus as strings, because Datenstatus itself is a string typed
        /// xs:integer. For example, assigning DatenstatusConst.Erfassungsdaten writes 2.
        /// </summary>
        public class DatenstatusConst
        {
            public const string Bestandsdaten = "1";
            public const string Erfassungsdaten = "2";
            public const string PlanungsdatenGenerelle = "3";
            public const string PlanungsdatenEntwurf = "4";
            public const string PlanungsdatenGenehmigung = "5";
            public const string PlanungsdatenAusfuhrung = "6";
            public const string PlanungsdatenObjekt = "7";
            public const string SontigerDatenbestand = "8";
        }

        [XmlElement(DataType = "integer")]
        public string Datenstatus { get; set; }

        /// <summary>
        /// Has no Specified flag, so it is always written. An unset value is DateTime.MinValue and
        /// comes out as 0001-01-01.
        /// </summary>
        [XmlElement(DataType = "date")]
        public DateTime Erstellungsdatum { get; set; }

        [XmlElement(DataType = "token")]
        public string Kommentar { get; set; }

        private List<KollektivType> m_kennungenField;

        [XmlArrayItem("Kollektiv", IsNullable = false)]
        public List<KollektivType> Kennungen
        {
            get { return this.m_kennungenField; }
            set { this.m_kennungenField = value; }
        }

        private List<StammdatenType> m_stammdatenkollektivField;

        [XmlElement("Stammdatenkollektiv")]
        public List<StammdatenType> Stammdatenkollektiv
        {
            get { return this.m_stammdatenkollektivField; }
            set { this.m_stammdatenkollektivField = value; }
        }

        private List<ZustandsdatenType> m_zustandsdatenkollektivField;

        [XmlElement("Zustandsdatenkollektiv")]
        public List<ZustandsdatenType> Zustandsdatenkollektiv
        {
            get { return this.m_zustandsdatenkollektivField; }
            set { this.m_zustandsdatenkollektivField = value; }
        }

        private List<HydraulikdatenType> m_hydraulikdatenkollektivField;

        [XmlElement("Hydraulikdatenkollektiv")]
        public List<HydraulikdatenType> Hydraulikdatenkollektiv
        {
            get { return this.m_hydraulikdatenkollektivField; }
            set { this.m_hydraulikdatenkollektivField = value; }
        }

        private List<BetriebsdatenType> m_betriebsdatenkollektivField;

        [XmlElement("Betriebsdatenkollektiv")]
        public List<BetriebsdatenType> Betriebsdatenkollektiv
        {
            get { return this.m_betriebsdatenkollektivField; }
            set { this.m_betriebsdatenkollektivField = value; }
        }

        private List<object> m_kostendatenkollektivField;

        [XmlElement("Kostendatenkollektiv")]
        public List<object> Kostendatenkollektiv
        {
            get { return this.m_kostendatenkollektivField; }
            set { this.m_kostendatenkollektivField = value; }
        }
    }
}
