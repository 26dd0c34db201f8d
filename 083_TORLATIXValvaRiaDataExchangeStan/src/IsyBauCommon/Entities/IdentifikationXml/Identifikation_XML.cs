/*
 * Plain data classes that XmlSerializer maps to and from the elements of an ISYBAU exchange XML
 * document, covering inspection, node, collective, precipitation, site and pump data. Parent types
 * hold children as typed properties or lists, so an OptischeInspektionType reaches KnotenType and
 * then a list of KZustandType observations, and a KollektivType reaches its data block through
 * KollektivTypeKollektiveigenschaft. Optional values use the XmlSerializer Specified pattern, so a
 * caller must set the value and its flag together for the element to be written. Several types
 * create a fresh Guid key in their constructor that never appears in the XML. Code values the
 * schema types as integers are held as strings.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    /// <summary>
    /// Maps one node. Its three coded values are held as text, so nothing in this class checks that
    /// they are numeric or keeps them in any range.
    /// </summary>
    [Serializable]
    public class KnotenType
    {
        /// <summary>
        /// DataType "integer" marks the element as xs:integer in the schema, but the value stays a
        /// string in memory, so an unset property is null and is then left out of the XML.
        /// </summary>
        [XmlElement(DataType = "integer")]
        public string BezugspunktVertikal
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string BezugspunktHorizontal
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string ArtVideoreferenz
        {
            get;
            set;
        }


        public KGrunddatenType KGrunddaten
        {
            get;
            set;
        }

        /// <summary>
        /// Starts null. While no list is assigned, the Inspektionsdaten wrapper element is not
        /// written at all.
        /// </summary>
        private List<KZustandType> m_inspektionsdatenField;

        /// <summary>
        /// Without an XmlArray attribute the list is written inside an Inspektionsdaten wrapper
        /// with one KZustand child per entry. IsNullable = false means a null entry is skipped
        /// rather than written as a nil element.
        /// </summary>
        [XmlArrayItem("KZustand", IsNullable = false)]
        public List<KZustandType> Inspektionsdaten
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

        public BewertungType Bewertung
        {
            get;
            set;
        }
    }


    /// <summary>
    /// Maps one collective: a kind code, the matching data block in Kollektiveigenschaft, a rule
    /// set code, a processing date and a comment.
    /// </summary>
    [Serializable]
    public class KollektivType
    {
        /// <summary>
        /// Bei mehreren Kollektiven pro Auftrag gewünschte Kennung I022
        /// </summary>
        public string Kennung
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string Kollektivart
        {
            get;
            set;
        }

        public KollektivTypeKollektiveigenschaft Kollektiveigenschaft
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string Regelwerk
        {
            get;
            set;
        }

        /// <summary>
        /// Has no Specified companion, so it is always written. The "date" type writes only the
        /// date part, and an unset value is written as DateTime.MinValue.
        /// </summary>
        [XmlElement(DataType = "date")]
        public System.DateTime Bearbeitungsstand
        {
            get;
            set;
        }

        /// <summary>
        /// DataType "token" marks the element as xs:token in the schema. The string itself is kept
        /// in memory exactly as assigned.
        /// </summary>
        [XmlElement(DataType = "token")]
        public string Kommentar
        {
            get;
            set;
        }


        /// <summary>
        /// Codes for the string property Regelwerk, so callers compare with them directly. For
        /// example, Regelwerk == RegelwerkConsts.ArbeitshilfenAbwasserIsybau2017 is true when the
        /// element held 6.
        /// </summary>
        public class RegelwerkConsts
        {
            public const string ArbeitshilfenAbwasserIsybau1996Or2001 = "1";
            public const string ArbeitshilfenAbwasserIsybau2006 = "2";
            public const string SonstigeFestlegunen = "3";
            public const string KeineAngaben = "4";
            public const string ArbeitshilfenAbwasserIsybau2013 = "5";
            public const string ArbeitshilfenAbwasserIsybau2017 = "6";
        }

        /// <summary>
        /// Codes for the string property Kollektivart, one for each of the five data kinds that
        /// KollektivTypeKollektiveigenschaft can hold.
        /// </summary>
        public class KollektivartConsts
        {
            public const string Stammdaten = "1";
            public const string Zustandsdaten = "2";
            public const string Hydraulikdaten = "3";
            public const string Betriebsdaten = "4";
            public const string Kostendaten = "5";
        }
    }

    /// <summary>
    /// Holds the data block of a collective. Each child is its own element and is left out when
    /// null. Nothing in this class ties the child that is set to KollektivType.Kollektivart, or
    /// stops more than one child being set.
    /// </summary>
    [Serializable]
    public class KollektivTypeKollektiveigenschaft
    {
        public BetriebType Betriebsdaten
        {
            get;
            set;
        }

        public HydraulikType Hydraulikdaten
        {
            get;
            set;
        }
        public KollektivTypeKollektiveigenschaftKostendaten Kostendaten
        {
            get;
            set;
        }

        public StammType Stammdaten
        {
            get;
            set;
        }

        public ZustandType Zustandsdaten
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Has no members, so a non-null instance is written as an empty Kostendaten element, and one
    /// read from XML carries no content.
    /// </summary>
    [Serializable]
    public class KollektivTypeKollektiveigenschaftKostendaten
    {
    }

    /// <summary>
    /// Beginn, Ende and Niederschlagssumme are optional through their Specified flags. The
    /// serializer writes each one only when its flag is true, and sets the flag when it reads the
    /// element. ArtKontinuum and the station fields are left out only when null.
    /// </summary>
    [Serializable]
    public class KontinuumType
    {
        [XmlElement(DataType = "integer")]
        public string ArtKontinuum
        {
            get;
            set;
        }

        /// <summary>
        /// XmlSerializer does not read this attribute itself. It records the pattern "0.00", under
        /// which 12.5 formats as 12.50.
        /// </summary>
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal Niederschlagssumme
        {
            get;
            set;
        }

        /// <summary>
        /// Must be set to true together with Niederschlagssumme. Assigning the value alone leaves
        /// the flag false, and the element is then not written.
        /// </summary>
        [XmlIgnore]
        public bool NiederschlagssummeSpecified
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string Stationsnummer
        {
            get;
            set;
        }

        [XmlElement(DataType = "token")]
        public string Stationsbezeichnung
        {
            get;
            set;
        }

        [XmlElement(DataType = "date")]
        public System.DateTime Beginn
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool BeginnSpecified
        {
            get;
            set;
        }

        [XmlElement(DataType = "date")]
        public System.DateTime Ende
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool EndeSpecified
        {
            get;
            set;
        }
    }

    /// <summary>
    /// One point of a special profile outline. Neither coordinate has a Specified flag, so both are
    /// always written, as 0 when unset.
    /// </summary>
    [Serializable]
    public class KoordinatenType
    {
        /// <summary>
        /// The element names X-Wert and Y-Wert contain a hyphen, which a C# identifier cannot, so
        /// the name is given explicitly.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("X-Wert")]
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.000")]
        public decimal XWert
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlElementAttribute("Y-Wert")]
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.000")]
        public decimal YWert
        {
            get;
            set;
        }


    }

    /// <summary>
    /// A single coordinate pair plus a point attribute. Rechtswert and Hochwert are always written,
    /// with two decimals in their pattern, while Punktattribut is left out when null.
    /// </summary>
    [Serializable]
    public class KoordinateType
    {
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal Rechtswert
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal Hochwert
        {
            get;
            set;
        }

        public string Punktattribut
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Five stability codes, each held as text and each left out of the XML when null.
    /// </summary>
    [Serializable]
    public class KStandsicherheitType
    {
        [XmlElement(DataType = "integer")]
        public string SKSvAuto
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string SKSvManu
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string SZSvAuto
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string SZSeAuto
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string SKSeAuto
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Maps one observation in a node's Inspektionsdaten list: position, video position, inspection
    /// code with characterisations and quantities, section damage, rehabilitation fields, photo
    /// reference and classification.
    /// </summary>
    [Serializable]
    public class KZustandType
    {
        /// <summary>
        /// Every instance gets a fresh ObservationPk, including each one XmlSerializer creates
        /// while reading, so reading the same XML twice yields different keys.
        /// </summary>
        public KZustandType()
        {
            this.ObservationPk = Guid.NewGuid();
        }

        /// <summary>
        /// The primary key is not defined in the isybau specification
        /// </summary>
        [XmlIgnore]
        public Guid ObservationPk { get; set; }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal VertikaleLage
        {
            get;
            set;
        }
        [XmlIgnore]
        public bool VertikaleLageSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// Frame is written only when this flag is true. Timecode has no flag and is written
        /// whenever it is non-null.
        /// </summary>
        [XmlIgnore]
        public bool FrameSpecified
        {
            get;
            set;
        }

        public int Frame { get; set; }
        public string Timecode { get; set; }


        /// <summary>
        /// Videozaehler is an int, so without this flag an unset counter would be written as 0. The
        /// flag must be true for it to appear at all.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool VideozaehlerSpecified
        {
            get;
            set;
        }
        public int Videozaehler
        {
            get;
            set;
        }

        public string Parameter
        {
            get;
            set;
        }

        public string InspektionsKode
        {
            get;
            set;
        }

        public string Charakterisierung1
        {
            get;
            set;
        }

        public string Charakterisierung2
        {
            get;
            set;
        }

        public string Verbindung
        {
            get;
            set;
        }


        /// <summary>
        /// The numeric and text forms of the first quantity sit side by side. Nothing here stops
        /// both being set, in which case both elements are written.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool Quantifizierung1NumerischSpecified
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal Quantifizierung1Numerisch
        {
            get;
            set;
        }

        public string Quantifizierung1Text
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool Quantifizierung2NumerischSpecified
        {
            get;
            set;
        }
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal Quantifizierung2Numerisch
        {
            get;
            set;
        }

        public string Quantifizierung2Text
        {
            get;
            set;
        }

        /// <summary>
        /// Together with StreckenschadenLfdNr, this marks an observation that belongs to a damage
        /// running over a section. The running number is held as integer text.
        /// </summary>
        public string Streckenschaden
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string StreckenschadenLfdNr
        {
            get;
            set;
        }

        public string Schachtbereich
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string PositionVon
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string PositionBis
        {
            get;
            set;
        }

        public string BezeichnungSanierung
        {
            get;
            set;
        }

        public string DAKZustandSanierung
        {
            get;
            set;
        }

        public string DALZustandSanierung
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string QZustandSanierung
        {
            get;
            set;
        }

        public string KVerfahrenSanierung
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the collapsed form produced by the Fotodatei setter. It is never assigned
        /// directly, so it always matches what EscapeBackslashes returned.
        /// </summary>
        private string _fotodatei;

        public string Fotodatei
        {
            get
            {
                return _fotodatei;
            }
            // Runs of backslashes are collapsed on every assignment, including during
            // deserialization. For example, "dir\\\\sub\\\\a.jpg" is stored as "dir\sub\a.jpg". A
            // null value is stored as null.
            set
            {
                // Try to prevent false formatted xmls
                _fotodatei = EscapeBackslashes(value);
            }
        }

        /// <summary>
        /// The pattern matches one or more backslashes and the replacement is a single backslash. A
        /// path that already uses single backslashes is therefore unchanged, and running it twice
        /// gives the same result. Forward slashes are not touched, and an empty string stays empty.
        /// </summary>
        private string EscapeBackslashes(string value)
        {
            if (value == null)
                return null;
            return System.Text.RegularExpressions.Regex.Replace(value, @"\\+", @"\");
        }

        public string FotoSpeichermedium
        {
            get;
            set;
        }

        public string Fotonummer
        {
            get;
            set;
        }

        [XmlElement(DataType = "token")]
        public string Kommentar
        {
            get;
            set;
        }

        /// <summary>
        /// Classification of this observation. When null, it is left out of the XML.
        /// </summary>
        public KlassifizierungType Klassifizierung
        {
            get;
            set;
        }

        /// <summary>
        /// Group code held as integer text. It is left out when null.
        /// </summary>
        [XmlElement(DataType = "integer")]
        public string Gruppe
        {
            get;
            set;
        }

    }

    /// <summary>
    /// Position data of an object. Both station values are optional through Specified flags, while
    /// the direction, positions and comment are left out only when null.
    /// </summary>
    [Serializable]
    public class LagedatenType
    {
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal StationierungAnfang
        {
            get;
            set;
        }

        /// <summary>
        /// Must be set to true along with StationierungAnfang, or the start station is not written
        /// even when it is nonzero.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool StationierungAnfangSpecified
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal StationierungEnde
        {
            get;
            set;
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool StationierungEndeSpecified
        {
            get;
            set;
        }

        public string Dokumentationsrichtung
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string PositionVon
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string PositionBis
        {
            get;
            set;
        }

        [XmlElement(DataType = "token")]
        public string Kommentar
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Line data. Most codes are integer text left out when null, and connection data hangs off
    /// Anschlussdaten.
    /// </summary>
    [Serializable]
    public class LeitungType
    {
        [XmlElement(DataType = "integer")]
        public string LeitungsFunktion
        {
            get;
            set;
        }

        public string Innenschutz
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string Auskleidung
        {
            get;
            set;
        }

        /// <summary>
        /// Auskleidung is a string with a Specified flag. Unlike the other codes in this class, it
        /// is written only when AuskleidungSpecified is true, even if a value is set.
        /// </summary>
        [XmlIgnore]
        public bool AuskleidungSpecified
        {
            get;
            set;
        }

        public string MaterialAuskleidung
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string Nenndruck
        {
            get;
            set;
        }


        [XmlElement(DataType = "integer")]
        public string Druckverfahren
        {
            get;
            set;
        }

        public StammAnschlussType Anschlussdaten
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Separator data of a node building. Nenngroesse and Schwimmerabschluss are optional through
    /// Specified flags, and the other codes are integer text.
    /// </summary>
    [Serializable]
    public class LfAbscheiderType
    {
        /// <summary>
        /// Each instance receives a new NodeBuildingPk on construction, so a node building read
        /// from XML always gets a key that the XML does not carry.
        /// </summary>
        public LfAbscheiderType()
        {
            this.NodeBuildingPk = Guid.NewGuid();
        }

        /// <summary>
        /// Holds the generated primary key of the node building in the database
        /// </summary>
        [XmlIgnore]
        public Guid NodeBuildingPk { get; set; }

        [XmlElement(DataType = "integer")]
        public string AbscheiderKlasse
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal Nenngroesse
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool NenngroesseSpecified
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string Schichtdicke
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string GesamtSpeicher
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string LfSpeicher
        {
            get;
            set;
        }

        public string Schwimmerabschluss
        {
            get;
            set;
        }

        /// <summary>
        /// Because Schwimmerabschluss is a string, it is omitted when this flag is false, even if a
        /// value is assigned.
        /// </summary>
        [XmlIgnore]
        public bool SchwimmerabschlussSpecified
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string Warnanlage
        {
            get;
            set;
        }

        [XmlElement(DataType = "token")]
        public string KommentarWarnanlage
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Site data of an organisational unit. Liegenschaftsbezeichnung is the only element with an
    /// extra switch for being written.
    /// </summary>
    [Serializable]
    public class LiegenschaftType
    {
        public string Liegenschaftsnummer
        {
            get;
            set;
        }

        /// <summary>
        /// Felgende Liegenschaftsangaben I540 werden in ValvaRia nicht vorgehalten, Stand 02.2023
        /// </summary>
        public string Objektnummer
        {
            get;
            set;
        }
        public string Liegenschaftsbezeichnung
        {
            get;
            set;
        }
        public string Liegenschaftsstrasse
        {
            get;
            set;
        }
        public string LiegenschaftsPLZ
        {
            get;
            set;
        }
        public string Liegenschaftsort
        {
            get;
            set;
        }
        [XmlElement(DataType = "token")]
        public string Liegenschaftsnutzung
        {
            get;
            set;
        }
        /// <summary>
        /// XmlSerializer calls this by name before writing Liegenschaftsbezeichnung. Returning the
        /// flag lets a caller suppress the element by setting LiegenschaftsbezeichnungSpecified to
        /// false.
        /// </summary>
        public bool ShouldSerializeLiegenschaftsbezeichnung()
        {
            return LiegenschaftsbezeichnungSpecified;
        }

        /// <summary>
        /// Starts true, so Liegenschaftsbezeichnung is written whenever it is non-null, unless a
        /// caller turns the flag off.
        /// </summary>
        [XmlIgnore]
        public bool LiegenschaftsbezeichnungSpecified
        {
            get;
            set;
        } = true;

        /// <summary>
        /// Returns true as soon as any one of the seven text properties is non-null and non-empty.
        /// A value of only spaces counts as set. As a method, it is never written by XmlSerializer.
        /// </summary>
        public bool IsSpecified()
        {
            return !string.IsNullOrEmpty(Liegenschaftsnummer)
                || !string.IsNullOrEmpty(Objektnummer)
                || !string.IsNullOrEmpty(Liegenschaftsbezeichnung)
                || !string.IsNullOrEmpty(Liegenschaftsstrasse)
                || !string.IsNullOrEmpty(LiegenschaftsPLZ)
                || !string.IsNullOrEmpty(Liegenschaftsort)
                || !string.IsNullOrEmpty(Liegenschaftsnutzung);
        }

    }

    /// <summary>
    /// Material values. The decimal patterns differ per value: three places for Ringsteifigkeit,
    /// one for BiegeEModul and Biegefestigkeit, two for Wanddicke. Each of these decimals is
    /// written only when its flag is true.
    /// </summary>
    [Serializable]
    public class MaterialkennwerteType
    {
        public string MaterialPrimaer
        {
            get;
            set;
        }

        public string MaterialVerbund1
        {
            get;
            set;
        }

        public string MaterialVerbund2
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string Materialstaerke
        {
            get;
            set;
        }

        public string Belastung
        {
            get;
            set;
        }

        public string ChemBestaendigkeit
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.000")]
        public decimal Ringsteifigkeit
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool RingsteifigkeitSpecified
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.0")]
        public decimal BiegeEModul
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool BiegeEModulSpecified
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.0")]
        public decimal Biegefestigkeit
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool BiegefestigkeitSpecified
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal Wanddicke
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool WanddickeSpecified
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string Wasserdurchlaessigkeit
        {
            get;
            set;
        }
    }

    /// <summary>
    /// One reading. Ablesedatum is optional through its flag, but Messwert has none, so it is
    /// always written, as 0.00 by its pattern when unset.
    /// </summary>
    [Serializable]
    public class MessungType
    {
        [XmlElement(DataType = "date")]
        public System.DateTime Ablesedatum
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool AblesedatumSpecified
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal Messwert
        {
            get;
            set;
        }

        [XmlElement(DataType = "token")]
        public string Kommentar
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Model rain. Its sum, duration and frequency are each written only when their Specified flag
    /// is true. ArtModellregen is left out when null.
    /// </summary>
    [Serializable]
    public class ModellregenType
    {
        [XmlElement(DataType = "integer")]
        public string ArtModellregen
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal SummeModellregen
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool SummeModellregenSpecified
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal DauerModellregen
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool DauerModellregenSpecified
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal Haeufigkeit
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool HaeufigkeitSpecified
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Swale or pond data of a node building, with a fresh NodeBuildingPk per instance. Most
    /// decimals are optional through Specified flags, while HoeheDauerstau, StaerkeBodenschicht and
    /// MaxEinstauhoehe are integer text.
    /// </summary>
    [Serializable]
    public class MuldeTeichType
    {
        public MuldeTeichType()
        {
            this.NodeBuildingPk = Guid.NewGuid();
        }

        /// <summary>
        /// Holds the generated primary key of the node building in the database
        /// </summary>
        [XmlIgnore]
        public Guid NodeBuildingPk { get; set; }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal Laenge
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool LaengeSpecified
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal Breite
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool BreiteSpecified
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal Tiefe
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool TiefeSpecified
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal GrundflaecheVa
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool GrundflaecheVaSpecified
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal FlaecheDauerstau
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool FlaecheDauerstauSpecified
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string HoeheDauerstau
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal BoeschungVa
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool BoeschungVaSpecified
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string StaerkeBodenschicht
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string MaxEinstauhoehe
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.000")]
        public decimal Speichervolumen
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool SpeichervolumenSpecified
        {
            get;
            set;
        }

        /// <summary>
        /// ExistenzUeberlauf is written only when its flag is true. Ueberlauf has no flag and is
        /// written whenever it is non-null.
        /// </summary>
        public string ExistenzUeberlauf
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool ExistenzUeberlaufSpecified
        {
            get;
            set;
        }

        public string Ueberlauf
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Natural rain. It has the same shape as KontinuumType without the kind code, and its sum,
    /// start and end are each optional through a flag.
    /// </summary>
    [Serializable]
    public class NaturregenType
    {
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal SummeNaturregen
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool SummeNaturregenSpecified
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string Stationsnummer
        {
            get;
            set;
        }

        [XmlElement(DataType = "token")]
        public string Stationsbezeichnung
        {
            get;
            set;
        }

        [XmlElement(DataType = "date")]
        public System.DateTime Beginn
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool BeginnSpecified
        {
            get;
            set;
        }

        [XmlElement(DataType = "date")]
        public System.DateTime Ende
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool EndeSpecified
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Neutralisation plant of a node building. pHWert and Ablaufleistung are optional through
    /// flags, and the remaining codes are integer text.
    /// </summary>
    [Serializable]
    public class NeutralisationsanlageType
    {
        public NeutralisationsanlageType()
        {
            this.NodeBuildingPk = Guid.NewGuid();
        }

        /// <summary>
        /// Holds the generated primary key of the node building in the database
        /// </summary>
        [XmlIgnore]
        public Guid NodeBuildingPk { get; set; }

        [XmlElement(DataType = "integer")]
        public string Neutralisationsart
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string GesamtVolumen
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string Neutralisationsmittel
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal pHWert
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool pHWertSpecified
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.00")]
        public decimal Ablaufleistung
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool AblaufleistungSpecified
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Precipitation load. Any of the four rain children may be null and is then left out. Nothing
    /// in this class ties the child that is set to ArtBelastung.
    /// </summary>
    [Serializable]
    public class NiederschlagType
    {
        public string Niederschlagkennung
        {
            get;
            set;
        }

        [XmlElement(DataType = "token")]
        public string Kommentar
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string ArtBelastung
        {
            get;
            set;
        }

        public BlockregenType NiederschlagBlockregenskontinuum
        {
            get;
            set;
        }

        public ModellregenType Modellregen
        {
            get;
            set;
        }

        public NaturregenType Naturregen
        {
            get;
            set;
        }

        public KontinuumType Niederschlagskontinuum
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Video offset as two frame numbers, held as integer text and each left out when null.
    /// </summary>
    [Serializable]
    public class OffsetType
    {
        [XmlElement(DataType = "integer")]
        public string TcFrameNr
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string MPEGFrameNr
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Maps one optical inspection: date, method, examiner, conditions, video storage, the
    /// inspected structure, node or pipe, and attached documents.
    /// </summary>
    [Serializable]
    public class OptischeInspektionType
    {
        /// <summary>
        /// OperatorPk is new for every instance and is not written to XML. A reader that needs a
        /// stable operator key has to resolve it from other data, such as NameUntersucher.
        /// </summary>
        public OptischeInspektionType()
        {
            this.OperatorPk = Guid.NewGuid();
        }

        /// <summary>
        /// The primary key is not defined in the isybau specification
        /// use it to resolve in this case the create by field
        /// </summary>
        [XmlIgnore]
        public Guid OperatorPk { get; set; }

        [XmlElement(DataType = "integer")]
        public string Auftragskennung
        {
            get;
            set;
        }

        [XmlElement(DataType = "date")]
        public System.DateTime Inspektionsdatum
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool InspektionsdatumSpecified
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string Inspektionsverfahren
        {
            get;
            set;
        }

        public string NameUntersucher
        {
            get;
            set;
        }

        /// <summary>
        /// DataType "string" writes the time as plain text, not as xs:time, so its format is
        /// whatever the caller assigned. It appears only when UhrzeitSpecified is true.
        /// </summary>
        [XmlElement(DataType = "string", ElementName = "Uhrzeit")]
        public string Uhrzeit
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool UhrzeitSpecified
        {
            get;
            set;
        }


        [XmlElement(DataType = "integer")]
        public string Wetter
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string Temperatur
        {
            get;
            set;
        }

        public string Reinigung
        {
            get;
            set;
        }

        /// <summary>
        /// Reinigung is a string, so it is dropped from the output whenever this flag is false,
        /// whatever its value.
        /// </summary>
        [XmlIgnore]
        public bool ReinigungSpecified
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string Wasserhaltung
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string VideoSpeichermedium
        {
            get;
            set;
        }

        public string Videoablagereferenz
        {
            get;
            set;
        }

        [XmlElement(DataType = "token")]
        public string Bemerkung
        {
            get;
            set;
        }

        public BauwerkeType Bauwerk
        {
            get;
            set;
        }

        public KnotenType Knoten
        {
            get;
            set;
        }

        public RohrType Rohrleitung
        {
            get;
            set;
        }

        private List<DokumentenType> m_dokumenteField;

        /// <summary>
        /// IsNullable = true means a null entry in the list is written as a Dokument element marked
        /// xsi:nil, so the position of each entry survives a round trip.
        /// </summary>
        [XmlArrayItem("Dokument", IsNullable = true)]
        public List<DokumentenType> Dokumente
        {
            get
            {
                return m_dokumenteField;
            }
            set
            {
                m_dokumenteField = value;
            }
        }

    }

    /// <summary>
    /// XmlElement on the list writes one Ordnungseinheit element per entry with no wrapper. The
    /// list starts empty rather than null, so an object with no units writes no Ordnungseinheit
    /// elements.
    /// </summary>
    public class OrdnungseinheitenType
    {
        [System.Xml.Serialization.XmlElement("Ordnungseinheit")]
        public System.Collections.Generic.List<OrdnungseinheitType> Ordnungseinheiten { get; set; } = new System.Collections.Generic.List<OrdnungseinheitType>();
    }

    public class OrdnungseinheitType
    {
        public string KennungOrdnungseinheit
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string TypOrdnungseinheit
        {
            get;
            set;
        }

        public string Bezeichnung
        {
            get;
            set;
        }

        public LiegenschaftType Liegenschaft
        {
            get;
            set;
        }

        public string Kommentar
        {
            get;
            set;
        }
        /// <summary>
        /// Without this, an empty string would be written as an empty Kommentar element. With it,
        /// both null and "" leave the element out.
        /// </summary>
        public bool ShouldSerializeKommentar()
        {
            return (!string.IsNullOrEmpty(this.Kommentar));
        }
    }

    /// <summary>
    /// Street and district data. Keys are integer text, and names are plain strings.
    /// </summary>
    [Serializable]
    public class OrtLageType
    {
        [XmlElement(DataType = "integer")]
        public string Strassenschluessel
        {
            get;
            set;
        }

        public string Strassenname
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string Ortsteilschluessel
        {
            get;
            set;
        }

        public string Ortsteilname
        {
            get;
            set;
        }

        /// <summary>
        /// Read-only, so XmlSerializer does not write it. It is true only when all four values are
        /// null or empty, so a single non-empty name makes it false.
        /// </summary>
        public bool IsEmpty => string.IsNullOrEmpty(Strassenschluessel) && string.IsNullOrEmpty(Strassenname) && string.IsNullOrEmpty(Ortsteilschluessel) && string.IsNullOrEmpty(Ortsteilname);
    }

    /// <summary>
    /// Profile shape. Width and height are integer text, and a special profile lists its outline
    /// points in Sonderprofil.
    /// </summary>
    [Serializable]
    public class ProfilType
    {
        public string SonderprofilVorhanden
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string Profilart
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string ProfilID
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string Profilbreite
        {
            get;
            set;
        }

        [XmlElement(DataType = "integer")]
        public string Profilhoehe
        {
            get;
            set;
        }

        /// <summary>
        /// Starts null, so no Sonderprofil wrapper is written until a list is assigned. Null
        /// entries are skipped because of IsNullable = false.
        /// </summary>
        private List<KoordinatenType> m_sonderprofilField;

        [XmlArrayItem("Koordinaten", IsNullable = false)]
        public List<KoordinatenType> Sonderprofil
        {
            get
            {
                return m_sonderprofilField;
            }
            set
            {
                m_sonderprofilField = value;
            }
        }
    }

    /// <summary>
    /// One characteristic point with two decimals, both always written with three places, as 0.000
    /// when unset.
    /// </summary>
    [Serializable]
    public class PumpenKennlinieType
    {
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.000")]
        public decimal Leistungsstufe
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.000")]
        public decimal Schaltstufe
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Groups the power levels and switching points of a pump. Either one is left out when null.
    /// </summary>
    [Serializable]
    public class PumpenstufenType
    {
        public PumpenstufenTypeLeistungsstufen Leistungsstufen
        {
            get;
            set;
        }

        public PumpenstufenTypeSchaltpunkte Schaltpunkte
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Stufe1 and Stufe2 have no flags, so they are always written. Stufe3 to Stufe5 appear only
    /// when their flags are true, so a two-stage pump with those flags false writes exactly two
    /// stages.
    /// </summary>
    [Serializable]
    public class PumpenstufenTypeLeistungsstufen
    {
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.000")]
        public decimal Stufe1
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.000")]
        public decimal Stufe2
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.000")]
        public decimal Stufe3
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool Stufe3Specified
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.000")]
        public decimal Stufe4
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool Stufe4Specified
        {
            get;
            set;
        }

        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatterAttribute("0.000")]
        public decimal Stufe5
        {
            get;
            set;
        }

        [XmlIgnore]
        public bool Stufe5Specified
        {
            get;
            set;
        }
    }
}
