/*
 * Declares plain data classes that XmlSerializer maps to and from an exchange XML format. No
 * member holds logic except IsEmpty in KGrunddatenType and the Guid set in KlaeranlageType's
 * constructor. A document's root is one of three empty Identifikation subclasses that carry only
 * root-name and namespace attributes, so the caller must pick the subclass whose namespace matches
 * the file; the abstract base supplies the shared members. Below the root, objects nest by plain
 * references and lists. Optional value-type elements are paired with XmlIgnore'd ...Specified
 * flags: the caller must set each flag before writing, and the serializer sets it when reading.
 */
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    /// <summary>
    /// Each string member is written only when non-null. The two decimals are written only while
    /// their Specified flags are true, so a default of zero on its own never appears in the output.
    /// </summary>
    [System.Serializable]
    public class GebietType
    {
        public string Gebietskennung { get; set; }
        
        public string Gebietsname { get; set; }
        
        /// <summary>
        /// DataType token declares the element as xs:token for schema purposes, but the property
        /// remains an ordinary .NET string holding whatever text is assigned.
        /// </summary>
        [XmlElementAttribute(DataType = "token")]
        public string Kommentar { get; set; }

        /// <summary>
        /// XmlSerializer consults this flag by name. When it is false, Einwohnerdichte is not
        /// written at all, even if it is non-zero. When reading, the flag becomes true only if the
        /// element was present, so a value of 0 with the flag false means the element was absent,
        /// not that it held zero.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EinwohnerdichteSpecified { get; set; }
        /// <summary>
        /// The attribute records the pattern "0.00". XmlSerializer does not act on custom
        /// attributes, so rounding such as 12.345 to 12.35 happens only where code reads this
        /// attribute and formats the decimal with it.
        /// </summary>
        [DecimalFormatterAttribute("0.00")]
        public decimal Einwohnerdichte { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EinwohnerwerteSpecified { get; set; }
        [DecimalFormatterAttribute("0.00")]
        public decimal Einwohnerwerte { get; set; }
        
        public string Trockenwetterkennung { get; set; }
    }
    
    /// <summary>
    /// GeoObjektart is kept as a string, so its text passes through unparsed. The coordinates
    /// themselves sit in the nested Geometriedaten object.
    /// </summary>
    [System.Serializable]
    public class GeometrieType
    {
        public string VorlaeufigeBezeichnung { get; set; }
        
        /// <summary>
        /// Typing the element as xs:integer while keeping a string property means the value
        /// round-trips as exact text. Nothing in this class checks that it is numeric.
        /// </summary>
        [XmlElementAttribute(DataType = "integer")]
        public string GeoObjektart { get; set; }
        
        public string GeoObjekttyp { get; set; }
        
        public string Lagegenauigkeitsklasse { get; set; }
        
        public string Hoehengenauigkeitsklasse { get; set; }
        
        public string Datenherkunft { get; set; }
        
        [XmlElementAttribute(DataType = "token")]
        public string Kommentar { get; set; }
        
        /// <summary>
        /// When Geometriedaten is null, no element is written for it. When reading, it stays null
        /// if the element is absent.
        /// </summary>
        public GeometrieTypeGeometriedaten Geometriedaten { get; set; }

        public string CRSLage { get; set; }
    }
    
    /// <summary>
    /// Holds Knoten, Kanten and Polygone as three lists, each written inside its own wrapper
    /// element whose children are named by XmlArrayItem. The backing fields have no initializer, so
    /// a document without a given wrapper leaves that list null, and callers must check for null
    /// before iterating.
    /// </summary>
    [System.Serializable]
    public class GeometrieTypeGeometriedaten
    {
        
        private List<KanteType> kantenField;
        
        private List<PunktType> knotenField;
        
        private List<GeometrieTypeGeometriedatenPolygon> polygoneField;
        
        /// <summary>
        /// Serializes as a Knoten wrapper containing Punkt children. With IsNullable=false, null
        /// entries are not written as nil elements.
        /// </summary>
        [XmlArrayItemAttribute("Punkt", IsNullable=false)]
        public List<PunktType> Knoten
        {
            get
            {
                return this.knotenField;
            }
            set
            {
                this.knotenField = value;
            }
        }
        
        /// <summary>
        /// Kanten here uses a wrapper holding Kante children. Polygon edges instead use repeated
        /// Kante elements with no wrapper, so the two lists come from differently shaped XML even
        /// though both hold KanteType.
        /// </summary>
        [XmlArrayItemAttribute("Kante", IsNullable=false)]
        public List<KanteType> Kanten
        {
            get
            {
                return this.kantenField;
            }
            set
            {
                this.kantenField = value;
            }
        }
        
        [XmlArrayItemAttribute("Polygon", IsNullable=false)]
        public List<GeometrieTypeGeometriedatenPolygon> Polygone
        {
            get
            {
                return this.polygoneField;
            }
            set
            {
                this.polygoneField = value;
            }
        }
    }
    
    /// <summary>
    /// Polygonart is an integer-typed string. The boundary is a flat run of Kante elements placed
    /// directly inside the Polygon element.
    /// </summary>
    [System.Serializable]
    public class GeometrieTypeGeometriedatenPolygon
    {
        
        private List<KanteType> m_kanteField;
        
        [XmlElementAttribute(DataType = "integer")]
        public string Polygonart { get; set; }
        
        /// <summary>
        /// XmlElement on a list drops the wrapper: each KanteType is written as a sibling Kante
        /// element, and reading collects every such sibling into this list.
        /// </summary>
        [XmlElementAttribute("Kante")]
        public List<KanteType> Kante
        {
            get
            {
                return this.m_kanteField;
            }
            set
            {
                this.m_kanteField = value;
            }
        }
    }
    
    [System.Serializable]
    public class GerinneType
    {
        
        [XmlElementAttribute(DataType = "integer")]
        public string GerinneFunktion { get; set; }
    }
    
    /// <summary>
    /// Mixes optional decimals, a date-only timestamp and two wrapped lists. Each optional value
    /// type has its own Specified flag, which must be true or the element is left out of the
    /// output.
    /// </summary>
    [System.Serializable]
    public class GWMessstelleType
    {
        
        private List<DokumenteType> m_dokumenteField;

        private List<MessungType> m_messungenField;

        public string Bezeichnung { get; set; }
        
        [XmlElementAttribute(DataType = "token")]
        public string Erlaeuterung { get; set; }
        
        /// <summary>
        /// DataType date writes only the calendar part of the DateTime, so any time of day is lost;
        /// reading back yields midnight of that day.
        /// </summary>
        [XmlElementAttribute(DataType = "date")]
        public System.DateTime Erstellungsdatum { get; set; }
        
        /// <summary>
        /// While this is false, Erstellungsdatum is not written, so an unset DateTime never appears
        /// as its minimum default value.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ErstellungsdatumSpecified { get; set; }

        public string Umfeld { get; set; }
        
        public string Bodenkennwerte { get; set; }
        
        public StandortType Standort { get; set; }

        [XmlElementAttribute(DataType = "integer")]
        public string NwPeilrohr { get; set; }

        [DecimalFormatterAttribute("0.00")]
        public decimal HoeheROK { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HoeheROKSpecified { get; set; }
        [DecimalFormatterAttribute("0.00")]
        public decimal Filterbeginn { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FilterbeginnSpecified { get; set; }
        [DecimalFormatterAttribute("0.00")]
        public decimal Filterende { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FilterendeSpecified { get; set; }
        
        [DecimalFormatterAttribute("0.00")]
        public decimal Endteufe { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndteufeSpecified { get; set; }
        
        /// <summary>
        /// Zyklus is an integer-typed string like NwPeilrohr, so its text is stored and written
        /// unchanged.
        /// </summary>
        [XmlElementAttribute(DataType = "integer")]
        public string Zyklus { get; set; }
        
        /// <summary>
        /// Messungen and Dokumente are wrapped lists whose backing fields start null. When their
        /// wrappers are missing from the input, they remain null after reading.
        /// </summary>
        [XmlArrayItemAttribute("Messung", IsNullable=false)]
        public List<MessungType> Messungen
        {
            get
            {
                return this.m_messungenField;
            }
            set
            {
                this.m_messungenField = value;
            }
        }
        
        [XmlArrayItemAttribute("Dokument", IsNullable=false)]
        public List<DokumenteType> Dokumente
        {
            get
            {
                return this.m_dokumenteField;
            }
            set
            {
                this.m_dokumenteField = value;
            }
        }
    }
    
    /// <summary>
    /// Two optional lengths are each gated by a Specified flag. Several integer-typed strings pass
    /// through as text, and the nested Anschlussdaten is omitted when null.
    /// </summary>
    [System.Serializable]
    public class HaltungType
    {

        [XmlElementAttribute(DataType = "integer")]
        public string HaltungsFunktion { get; set; }

        [DecimalFormatterAttribute("0.00")]
        public decimal DMPLaenge { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DMPLaengeSpecified { get; set; }
        
        [DecimalFormatterAttribute("0.00")]
        public decimal Rohrlaenge { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RohrlaengeSpecified { get; set; }
        
        public string Innenschutz { get; set; }
        
        /// <summary>
        /// Auskleidung is integer-typed, but MaterialAuskleidung below is a plain string; only the
        /// former is declared numeric in the XML.
        /// </summary>
        [XmlElementAttribute(DataType = "integer")]
        public string Auskleidung { get; set; }
        
        public string MaterialAuskleidung { get; set; }
        
        [XmlElementAttribute(DataType = "integer")]
        public string Nenndruck { get; set; }
        
        [XmlElementAttribute(DataType = "integer")]
        public string Druckverfahren { get; set; }
        
        public StammAnschlussType Anschlussdaten { get; set; }
    }
    
    /// <summary>
    /// All four members are strings and each is written only when non-null. Kommentar is typed as
    /// xs:token.
    /// </summary>
    [System.Serializable]
    public class HDokumenteType
    {
        
        public string Dokumentname { get; set; }

        public string Dateiname { get; set; }
        
        public string Dokumentquelle { get; set; }
        
        [XmlElementAttribute(DataType = "token")]
        public string Kommentar { get; set; }
    }
    
    /// <summary>
    /// XmlSerializer takes element names from property names, so konstanterWasserstand appears with
    /// its lower-case initial, and renaming the property would change the XML.
    /// </summary>
    [System.Serializable]
    public class HydFreiAuslassType
    {
        
        [XmlElementAttribute(DataType = "integer")]
        public string FreiAuslasstyp { get; set; }

        [XmlElementAttribute(DataType = "integer")]
        public string Randbedingung { get; set; }
        
        [DecimalFormatterAttribute("0.00")]
        public decimal konstanterWasserstand { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool konstanterWasserstandSpecified { get; set; }
    }
    
    /// <summary>
    /// Each coefficient is written only while its own flag is true. Setting a value without setting
    /// its flag writes nothing for it.
    /// </summary>
    [System.Serializable]
    public class HydGerinneType
    {
        [DecimalFormatterAttribute("0.00")]
        public decimal Rauigkeitsbeiwert1 { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Rauigkeitsbeiwert1Specified { get; set; }
        
        [DecimalFormatterAttribute("0.00")]
        public decimal Rauigkeitsbeiwert2 { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Rauigkeitsbeiwert2Specified { get; set; }
    }
    
    /// <summary>
    /// The three decimals are independent optional elements, each gated by a separate Specified
    /// flag. The integer-typed strings and the shaft names are written whenever they are non-null.
    /// </summary>
    [System.Serializable]
    public class HydGSAuslassType
    {
        
        [XmlElementAttribute(DataType = "integer")]
        public string GSAuslassTyp { get; set; }

        [XmlElementAttribute(DataType = "integer")]
        public string ArtModellierung { get; set; }
        
        public string SchachtZulauf { get; set; }
        
        public string SchachtAblauf { get; set; }
        
        [DecimalFormatterAttribute("0.00")]
        public decimal Querschnittsflaeche { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QuerschnittsflaecheSpecified { get; set; }
        
        [DecimalFormatterAttribute("0.00")]
        public decimal Auslassbeiwert { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AuslassbeiwertSpecified { get; set; }
        
        [DecimalFormatterAttribute("0.00")]
        public decimal AbstandSohle { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AbstandSohleSpecified { get; set; }
    }
    
    /// <summary>
    /// HydraulikObjektType uses this class for both Haltung and Leitung, so any change here alters
    /// the children of both elements.
    /// </summary>
    [System.Serializable]
    public class HydHaltungLeitungType
    {
        
        [XmlElementAttribute(DataType = "integer")]
        public string Rauigkeitsansatz { get; set; }
        
        /// <summary>
        /// Marked XmlIgnore like the other flags here; it follows the Specified naming for
        /// RauigkeitsbeiwertKb.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RauigkeitsbeiwertKbSpecified { get; set; }
        
        [DecimalFormatterAttribute("0.00")]
        public decimal RauigkeitsbeiwertKb { get; set; }
        
        /// <summary>
        /// The Kst flag gates RauigkeitsbeiwertKst independently of the Kb flag, so a writer can
        /// emit either coefficient, both, or neither.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RauigkeitsbeiwertKstSpecified { get; set; }
        
        [DecimalFormatterAttribute("0.00")]
        public decimal RauigkeitsbeiwertKst { get; set; }

        [DecimalFormatterAttribute("0.00")]
        public decimal Berechnungslaenge { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BerechnungslaengeSpecified { get; set; }
        
        /// <summary>
        /// Although VerlustansatzA110 is a string, it has a Specified flag. XmlSerializer honors
        /// that flag here too, so a non-null value is still dropped while the flag is false.
        /// </summary>
        public string VerlustansatzA110 { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VerlustansatzA110Specified { get; set; }
        
        [XmlElementAttribute(DataType = "integer")]
        public string VerlustmethodeA110 { get; set; }
    }
    
    /// <summary>
    /// The three volume and level decimals use three-place patterns and each has its own flag.
    /// MitKennlinie and OhneKennlinie are independent references; nothing here prevents both from
    /// being set, and each is omitted when null.
    /// </summary>
    [System.Serializable]
    public class HydPumpeType
    {
        
        [XmlElementAttribute(DataType = "integer")]
        public string PumpenTyp { get; set; }
        
        public string Steuerschacht { get; set; }
        
        [XmlElementAttribute(DataType = "integer")]
        public string ArtModellierung { get; set; }
        
        public string SchachtZulauf { get; set; }
        
        public string SchachtAblauf { get; set; }
        
        /// <summary>
        /// The pattern "0.000" records three places, so 1.2345 reads as 1.235 under it, unlike the
        /// two-place pattern most decimals in these classes carry.
        /// </summary>
        [DecimalFormatterAttribute("0.000")]
        public decimal Anfangsvolumen { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnfangsvolumenSpecified { get; set; }
        
        [DecimalFormatterAttribute("0.000")]
        public decimal Gesamtvolumen { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GesamtvolumenSpecified { get; set; }
        
        [DecimalFormatterAttribute("0.000")]
        public decimal Sohlhoehe { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SohlhoeheSpecified { get; set; }
        
        public HydPumpeTypeMitKennlinie MitKennlinie { get; set; }
        
        public PumpenstufenType OhneKennlinie { get; set; }
    }

    /// <summary>
    /// The curve points appear as repeated Werte elements directly inside MitKennlinie, with no
    /// extra wrapper. The list is null until it is assigned or read.
    /// </summary>
    [System.Serializable]
    public class HydPumpeTypeMitKennlinie
    {
        private List<PumpenKennlinieType> werteField;

        [XmlElementAttribute("Werte")]
        public List<PumpenKennlinieType> Werte
        {
            get
            {
                return this.werteField;
            }
            set
            {
                this.werteField = value;
            }
        }
    }
    
    /// <summary>
    /// Combines Kennung, Beschreibung, a Rechennetz, the system loads and four wrapped lists.
    /// XmlSerializer writes public members in their declared order, so moving a property here moves
    /// its element in the output.
    /// </summary>
    [System.Serializable]
    public class HydraulikdatenType
    {
        
        private List<FlaecheType> m_flaechenField;
        
        private List<GebietType> m_gebieteField;
        
        private List<Verfahrentype> m_verfahrensvorgabenField;

        private List<BerechnungType> m_berechnungenField;

        public string Kennung { get; set; }
        
        public string Beschreibung { get; set; }
        
        public RechennetzType Rechennetz { get; set; }
        
        public HydraulikdatenTypeSystembelastungen Systembelastungen { get; set; }
        
        [XmlArrayItemAttribute("Verfahren", IsNullable=false)]
        public List<Verfahrentype> Verfahrensvorgaben
        {
            get
            {
                return this.m_verfahrensvorgabenField;
            }
            set
            {
                this.m_verfahrensvorgabenField = value;
            }
        }
        
        [XmlArrayItemAttribute("Gebiet", IsNullable=false)]
        public List<GebietType> Gebiete
        {
            get
            {
                return this.m_gebieteField;
            }
            set
            {
                this.m_gebieteField = value;
            }
        }
        
        [XmlArrayItemAttribute("Flaeche", IsNullable=false)]
        public List<FlaecheType> Flaechen
        {
            get
            {
                return this.m_flaechenField;
            }
            set
            {
                this.m_flaechenField = value;
            }
        }

        [XmlArrayItemAttribute("Berechnung", IsNullable=false)]
        public List<BerechnungType> Berechnungen
        {
            get
            {
                return this.m_berechnungenField;
            }
            set
            {
                this.m_berechnungenField = value;
            }
        }
    }
    
    /// <summary>
    /// Groups the three load lists. Each stays null when its wrapper is absent from the input.
    /// </summary>
    [System.Serializable]
    public class HydraulikdatenTypeSystembelastungen
    {
        
        private List<Einleiterkollektiv> einleiterkollektiveField;
        
        private List<NiederschlagType> niederschlaegeField;
        
        private List<TrockenwetterType> trockenwetterabflussspendenField;
        
        [XmlArrayItemAttribute("Niederschlag", IsNullable=false)]
        public List<NiederschlagType> Niederschlaege
        {
            get
            {
                return this.niederschlaegeField;
            }
            set
            {
                this.niederschlaegeField = value;
            }
        }
        
        [XmlArrayItemAttribute("Trockenwetterabflussspende", IsNullable=false)]
        public List<TrockenwetterType> Trockenwetterabflussspenden
        {
            get
            {
                return this.trockenwetterabflussspendenField;
            }
            set
            {
                this.trockenwetterabflussspendenField = value;
            }
        }
        
        /// <summary>
        /// This XmlArrayItem gives no element name, so the children take the item type's own XML
        /// name. The two lists above name their children explicitly.
        /// </summary>
        [XmlArrayItemAttribute(IsNullable=false)]
        public List<Einleiterkollektiv> Einleiterkollektive
        {
            get
            {
                return this.einleiterkollektiveField;
            }
            set
            {
                this.einleiterkollektiveField = value;
            }
        }
    }
    
    /// <summary>
    /// HydObjektTyp is an integer-typed string, and ten optional detail objects sit beside it. Each
    /// null detail object is simply not written. Nothing here ties which detail is set to the value
    /// of HydObjektTyp.
    /// </summary>
    [System.Serializable]
    public class HydraulikObjektType
    {
        
        public string Objektbezeichnung { get; set; }

        [XmlElementAttribute(DataType = "integer")]
        public string HydObjektTyp { get; set; }
        
        [XmlElementAttribute(DataType = "token")]
        public string Kommentar { get; set; }
        
        public HydFreiAuslassType FreierAuslass { get; set; }
        
        public HydGerinneType Gerinne { get; set; }

        public HydGSAuslassType GrundSeitenAuslass { get; set; }
        
        public HydHaltungLeitungType Haltung { get; set; }
        
        /// <summary>
        /// Leitung reuses HydHaltungLeitungType, so it has the same child elements as Haltung under
        /// a different element name.
        /// </summary>
        public HydHaltungLeitungType Leitung { get; set; }
        
        public HydPumpeType Pumpe { get; set; }
        
        public HydSchachtType Schacht { get; set; }
        
        public HydSchieberType Schieber { get; set; }
        
        public HydSpeicherbauwerkType Speicherbauwerk { get; set; }
        
        public HydWehrType Wehr { get; set; }
    }

    /// <summary>
    /// All six members are plain strings, each written as an element when non-null. None is typed
    /// or gated by a flag.
    /// </summary>
    [System.Serializable]
    public class HydraulikType
    {
        
        public string Verfahren { get; set; }
        
        public string Rechennetz { get; set; }
        
        public string Gebiet { get; set; }
        
        public string Flaechen { get; set; }
        
        public string Belastung { get; set; }

        public string Berechnung { get; set; }
    }
    
    /// <summary>
    /// DruckdichterDeckel is written as xs:boolean true or false, but only while its flag is set.
    /// From the bool alone, an unset value cannot be told apart from false.
    /// </summary>
    [System.Serializable]
    public class HydSchachtType
    {
        
        public bool DruckdichterDeckel { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DruckdichterDeckelSpecified { get; set; }
    }
    
    /// <summary>
    /// All six decimals use the two-place pattern and each is optional through its own flag. The
    /// two shaft names and two integer-typed strings are written whenever they are non-null.
    /// </summary>
    [System.Serializable]
    public class HydSchieberType
    {

        [XmlElementAttribute(DataType = "integer")]
        public string SchieberTyp { get; set; }

        [XmlElementAttribute(DataType = "integer")]
        public string ArtModellierung { get; set; }
        
        public string SchachtZulauf { get; set; }
        
        public string SchachtAblauf { get; set; }
        
        [DecimalFormatterAttribute("0.00")]
        public decimal Schieberbreite { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SchieberbreiteSpecified { get; set; }
        
        [DecimalFormatterAttribute("0.00")]
        public decimal Schiebernulllage { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SchiebernulllageSpecified { get; set; }
        
        [DecimalFormatterAttribute("0.00")]
        public decimal maximaleHubhoehe { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maximaleHubhoeheSpecified { get; set; }
        
        [DecimalFormatterAttribute("0.00")]
        public decimal Verlustbeiwert { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VerlustbeiwertSpecified { get; set; }
        
        [DecimalFormatterAttribute("0.00")]
        public decimal Schieberanfang { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SchieberanfangSpecified { get; set; }
        
        [DecimalFormatterAttribute("0.00")]
        public decimal Schieberverfahrgeschwindigkeit { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SchieberverfahrgeschwindigkeitSpecified { get; set; }
    }
    
    /// <summary>
    /// Combines an optional initial volume, two optional double coefficients and four curve lists.
    /// Three of the lists are wrapped with Werte children, and Drosselabfluss repeats without a
    /// wrapper.
    /// </summary>
    [System.Serializable]
    public class HydSpeicherbauwerkType
    {
        
        private List<DrosselabflussType> m_drosselabflussField;
        
        private List<DrosselkennlinieType> m_drosselkennlinieField;
        
        private List<VersickerungskennlinieType> m_versickerungskennlinieField;
        
        private List<VolumenkennlinieType> m_volumenkennlinieField;
        
        [XmlElementAttribute(DataType = "integer")]
        public string SpeicherbauwerkTyp { get; set; }
        
        [DecimalFormatterAttribute("0.00")]
        public decimal Anfangsvolumen { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnfangsvolumenSpecified { get; set; }
        
        /// <summary>
        /// Unlike the decimals in these classes, KfWertBoeschung and KfWertSohle are double with no
        /// format attribute. XmlSerializer writes them as round-trip xs:double text, so a small
        /// value such as 0.00001 can appear in exponent form, as 1E-05.
        /// </summary>
        public double KfWertBoeschung { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KfWertBoeschungSpecified { get; set; }
        
        public double KfWertSohle { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KfWertSohleSpecified { get; set; }
        
        [XmlArrayItemAttribute("Werte", IsNullable=false)]
        public List<VolumenkennlinieType> Volumenkennlinie
        {
            get
            {
                return this.m_volumenkennlinieField;
            }
            set
            {
                this.m_volumenkennlinieField = value;
            }
        }
        
        /// <summary>
        /// typeof(DrosselkennlinieType) restates the list's own item type, so the Werte children
        /// map to that class just as the other curve lists map to theirs.
        /// </summary>
        [XmlArrayItemAttribute("Werte", typeof(DrosselkennlinieType), IsNullable=false)]
        public List<DrosselkennlinieType> Drosselkennlinie
        {
            get
            {
                return this.m_drosselkennlinieField;
            }
            set
            {
                this.m_drosselkennlinieField = value;
            }
        }
        
        /// <summary>
        /// XmlElement puts each entry directly inside the Speicherbauwerk element as a repeated
        /// Drosselabfluss sibling, with no wrapper, unlike the three curve lists.
        /// </summary>
        [XmlElement("Drosselabfluss")]
        public List<DrosselabflussType> Drosselabfluss
        {
            get
            {
                return this.m_drosselabflussField;
            }
            set
            {
                this.m_drosselabflussField = value;
            }
        }
        
        /// <summary>
        /// Werte is also the item name in Volumenkennlinie and Drosselkennlinie; only the separate
        /// wrapper elements keep the three lists apart when reading.
        /// </summary>
        [XmlArrayItemAttribute("Werte", IsNullable=false)]
        public List<VersickerungskennlinieType> Versickerungskennlinie
        {
            get
            {
                return this.m_versickerungskennlinieField;
            }
            set
            {
                this.m_versickerungskennlinieField = value;
            }
        }
    }
    
    /// <summary>
    /// Schwellenhoehe, Kammerhoehe and konstanterWasserstand carry three-place patterns, while
    /// LaengeWehrschwelle and Ueberfallbeiwert carry two-place ones. All five are optional through
    /// their flags.
    /// </summary>
    [System.Serializable]
    public class HydWehrType
    {

        [XmlElementAttribute(DataType = "integer")]
        public string WehrTyp { get; set; }

        [XmlElementAttribute(DataType = "integer")]
        public string ArtModellierung { get; set; }
        
        public string SchachtZulauf { get; set; }
        
        public string SchachtAblauf { get; set; }
        
        [DecimalFormatterAttribute("0.00")]
        public decimal LaengeWehrschwelle { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LaengeWehrschwelleSpecified { get; set; }
        
        [DecimalFormatterAttribute("0.000")]
        public decimal Schwellenhoehe { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SchwellenhoeheSpecified { get; set; }
        
        [DecimalFormatterAttribute("0.000")]
        public decimal Kammerhoehe { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KammerhoeheSpecified { get; set; }
        
        [DecimalFormatterAttribute("0.00")]
        public decimal Ueberfallbeiwert { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UeberfallbeiwertSpecified { get; set; }
        
        [XmlElementAttribute(DataType = "integer")]
        public string Randbedingung { get; set; }
        
        [DecimalFormatterAttribute("0.000")]
        public decimal konstanterWasserstand { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool konstanterWasserstandSpecified { get; set; }
    }

    /// <summary>
    /// The class body is empty; only the attributes matter, fixing the root element name and
    /// namespace. Identifikation2013 repeats them exactly, so serializers for either class read the
    /// same documents.
    /// </summary>
    [System.Serializable]
    [XmlRoot("Identifikation", Namespace = "http://www.ofd-hannover.la/Identifikation", IsNullable = false)]
    [XmlType(AnonymousType = true, Namespace = "http://www.ofd-hannover.la/Identifikation")]
    public class Identifikation2006 : Identifikation
    {
    }

    [System.Serializable]
    [XmlRoot("Identifikation", Namespace = "http://www.ofd-hannover.la/Identifikation", IsNullable = false)]
    [XmlType(AnonymousType = true, Namespace = "http://www.ofd-hannover.la/Identifikation")]
    public class Identifikation2013 : Identifikation
    {
    }

    /// <summary>
    /// Uses a different namespace from the two classes above. Deserialize on a serializer for this
    /// type throws InvalidOperationException when the root is in the other namespace, so the caller
    /// must choose the subclass that matches the input.
    /// </summary>
    [System.Serializable]
    [XmlRoot("Identifikation", Namespace = "http://www.bfr-abwasser.de", IsNullable = false)]
    [XmlType(AnonymousType = true, Namespace = "http://www.bfr-abwasser.de")]
    public class Identifikation2017 : Identifikation
    {
    }

    /// <summary>
    /// Being abstract, this class cannot be instantiated by XmlSerializer directly. The three
    /// subclasses add the root attributes and inherit these members.
    /// </summary>
    [System.Serializable]
    public abstract class Identifikation
    {
        /// <summary>
        /// gYearMonth on a string keeps year and month as text, which is written back unchanged.
        /// </summary>
        [XmlElementAttribute(DataType = "gYearMonth")]
        public string Version { get; set; }
        
        public AdmindatenType Admindaten { get; set; }

        public DatenkollektiveType Datenkollektive { get; set; }
    }

    /// <summary>
    /// Dichtheitspruefungen is an auto-property with no initializer, so it is null until set. When
    /// written, it appears as a wrapper holding Pruefung children.
    /// </summary>
    [System.Serializable]
    public class InspizierteAbwassertechnischeAnlageType
    {
        public string Objektbezeichnung { get; set; }
        
        [XmlElement(DataType = "integer")]
        public string Anlagentyp { get; set; }

        public string Strang { get; set; }

        public OrtLageType Lage { get; set; }

        public OptischeInspektionType OptischeInspektion { get; set; }

        [XmlArrayItem("Pruefung", IsNullable = false)]
        public List<DichtheitType> Dichtheitspruefungen { get; set; }
    }
    
    /// <summary>
    /// Each point is a separate optional reference, and a null one is omitted, so a document may
    /// give only Start and Ende.
    /// </summary>
    [System.Serializable]
    public class KanteType
    {
        public PunktType Start { get; set; }
        
        public PunktType Ende { get; set; }
        
        public PunktType Mitte { get; set; }
    }

    /// <summary>
    /// All five values are xs:integer elements kept as strings. Nothing here parses or range-checks
    /// them, and each null one is left out.
    /// </summary>
    [System.Serializable]
    public class KBetriebssicherheitType
    {
        
        [XmlElementAttribute(DataType = "integer")]
        public string SKBvAuto { get; set; }

        [XmlElementAttribute(DataType = "integer")]
        public string SKBvManu { get; set; }

        [XmlElementAttribute(DataType = "integer")]
        public string SZBvAuto { get; set; }
        
        [XmlElementAttribute(DataType = "integer")]
        public string SZBeAuto { get; set; }

        [XmlElementAttribute(DataType = "integer")]
        public string SKBeAuto { get; set; }
    }
    
    /// <summary>
    /// Mirrors KBetriebssicherheitType in shape: five integer-typed strings with no flags, written
    /// only when non-null.
    /// </summary>
    [System.Serializable]
    public class KDichtheitType
    {
        
        [XmlElementAttribute(DataType = "integer")]
        public string SKDvAuto { get; set; }

        [XmlElementAttribute(DataType = "integer")]
        public string SKDvManu { get; set; }
        
        [XmlElementAttribute(DataType = "integer")]
        public string SZDvAuto { get; set; }
        
        [XmlElementAttribute(DataType = "integer")]
        public string SZDeAuto { get; set; }

        [XmlElementAttribute(DataType = "integer")]
        public string SKDeAuto { get; set; }

    }

    [System.Serializable]
    public class KGrunddatenType
    {
        public string Innenschutz { get; set; }

        [XmlElementAttribute(DataType = "integer")]
        public string ArtAuskleidung { get; set; }

        /// <summary>
        /// XmlIgnore keeps this computed flag out of the XML. It is true only when both members are
        /// null or empty: null and null gives true, while whitespace counts as content, so an
        /// Innenschutz of " " makes it false.
        /// </summary>
        [XmlIgnore]
        public bool IsEmpty
        {
            get
            {
                return string.IsNullOrEmpty(Innenschutz) && string.IsNullOrEmpty(ArtAuskleidung);
            }
        }
    }
    
    [System.Serializable]
    public class KlaeranlageType
    {
        /// <summary>
        /// Every construction assigns a new random Guid, including the one XmlSerializer performs
        /// when reading. Because the key is XmlIgnore'd, writing an object and reading it back
        /// yields a different NodeBuildingPk.
        /// </summary>
        public KlaeranlageType()
        {
            NodeBuildingPk   = Guid.NewGuid();
        }

        [XmlIgnore]
        public Guid NodeBuildingPk {  get; set; }

        [XmlElementAttribute(DataType = "integer")]
        public string KlaeranlageFunktion { get; set; }
        
        /// <summary>
        /// Here Einwohnerwerte is an integer-typed string, while GebietType has a decimal of the
        /// same name. They are separate elements and nothing converts between them.
        /// </summary>
        [XmlElementAttribute(DataType = "integer")]
        public string Einwohnerwerte { get; set; }
    }

    /// <summary>
    /// Groups three classification sub-objects, each omitted when null, with two further
    /// integer-typed strings written only when non-null.
    /// </summary>
    [System.Serializable]
    public class KlassifizierungType
    {

        public KDichtheitType Dichtheit { get; set; }

        public KStandsicherheitType Standsicherheit { get; set; }

        public KBetriebssicherheitType Betriebssicherheit { get; set; }

        [XmlElementAttribute(DataType = "integer")]
        public string MaxSZeAuto { get; set; }

        [XmlElementAttribute(DataType = "integer")]
        public string MaxSKeAuto { get; set; }
    }
}
