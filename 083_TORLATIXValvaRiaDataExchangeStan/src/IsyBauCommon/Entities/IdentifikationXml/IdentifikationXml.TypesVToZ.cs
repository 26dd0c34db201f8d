/*
 * Declares XmlSerializer data classes for identification XML, from administrative responsibility
 * through weirs, target values and cisterns to condition data. Some value-typed members are paired
 * with an XmlIgnore bool that has the same name plus Specified, which follows the serializer's
 * convention: the element is written only when that flag is true, and reading sets the flag when
 * the element is present. Code-list fields are strings marked with the XML integer data type, and
 * decimals carry DecimalFormatter patterns. The building classes stamp a fresh Guid in their
 * constructor, and that Guid never reaches the XML.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.Core;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class VerwaltungType
    {
        /// <summary>
        /// String codes for Zustaendigkeit, held as text to match that integer-typed string
        /// property.
        /// </summary>
        public class ZustaendigkeitConst
        {
            public const String BundMilitarisch = "1";
            public const String BundZivil       = "2";
            public const String BundSonstige    = "3";
            public const String Land            = "4";
            public const String Fremdstreitkrafte = "5";
        }

        [XmlElement(DataType = "integer")]
        public String Zustaendigkeit { get; set; }
        public String DienststelleVerwaltend { get; set; }
        public String DienststelleHausverwaltend { get; set; }
        public String DienststelleBauaufsicht { get; set; }
        public String DienststelleBaudurchfuehrung { get; set; }
        public String NummerDienststelleBaudurchfuehrung { get; set; }
        public String Zustaendigkeitsbereich { get; set; }
        public String Aktenzeichen { get; set; }
        [XmlElement(DataType = "integer")]
        public String Abwasserbeseitigungspflicht { get; set; }
        public String Wasserbehoerde { get; set; }
        [XmlElement(DataType = "date")]
        public DateTime AblaufEinleitungsgenehmigung { get; set; }
        [XmlIgnore]
        public bool AblaufEinleitungsgenehmigungSpecified { get; set; }
        [XmlElement(DataType = "token")]
        public String Kommentar { get; set; }

        /// <summary>
        /// True only when every string field is null or empty and the expiry-date flag is false.
        /// The date value itself is not checked, so a set date with a false flag still counts as
        /// empty. Having no setter, this property is not written to XML.
        /// </summary>
        public Boolean IsEmpty
        {
            get
            {
                return String.IsNullOrEmpty(Zustaendigkeit) && String.IsNullOrEmpty(DienststelleVerwaltend)
                       && String.IsNullOrEmpty(DienststelleHausverwaltend) && String.IsNullOrEmpty(DienststelleBauaufsicht)
                       && String.IsNullOrEmpty(DienststelleBaudurchfuehrung) && String.IsNullOrEmpty(NummerDienststelleBaudurchfuehrung)
                       && String.IsNullOrEmpty(Zustaendigkeitsbereich) && String.IsNullOrEmpty(Aktenzeichen)
                       && String.IsNullOrEmpty(Abwasserbeseitigungspflicht) && String.IsNullOrEmpty(Wasserbehoerde)
                       && ! AblaufEinleitungsgenehmigungSpecified && String.IsNullOrEmpty(Kommentar);
            }
        }
    }
    [Serializable()]
    public class VolumenkennlinieType
    {
        /// <summary>
        /// Neither decimal has a Specified partner, so both are always written, zero included.
        /// </summary>
        [DecimalFormatter("0.00")]
        public decimal Wasserstand { get; set; }
        [DecimalFormatter("0.00")]
        public decimal Volumen { get; set; }
    }
    [Serializable()]
    public class WehrUeberlaufType
    {
        /// <summary>
        /// XmlSerializer also runs this constructor when reading, so a deserialized weir gets a new
        /// NodeBuildingPk each time rather than one from the file.
        /// </summary>
        public WehrUeberlaufType()
        {
            NodeBuildingPk = Guid.NewGuid();
        }

        [XmlIgnore]
        public Guid NodeBuildingPk { get; set; }
        [XmlElement(DataType = "integer")]
        public String WehrFunktion { get; set; }
        [XmlElement(DataType = "integer")]
        public String Wehrtyp { get; set; }
        [DecimalFormatter("0.00")]
        public decimal Oeffnungsweite { get; set; }
        [XmlIgnore]
        public bool OeffnungsweiteSpecified { get; set; }
        [DecimalFormatter("0.00")]
        public decimal SchwellenhoeheMin { get; set; }
        [XmlIgnore]
        public bool SchwellenhoeheMinSpecified { get; set; }
        [DecimalFormatter("0.00")]
        public decimal SchwellenhoeheMax { get; set; }
        [XmlIgnore]
        public bool SchwellenhoeheMaxSpecified { get; set; }
        [DecimalFormatter("0.00")]
        public decimal LaengeWehrschwelle { get; set; }
        [XmlIgnore]
        public bool LaengeWehrschwelleSpecified { get; set; }
        [XmlElement(DataType = "integer")]
        public String ArtWehrkrone { get; set; }
        [DecimalFormatter("0.00")]
        public decimal Verfahrgeschwindigkeit { get; set; }
        [XmlIgnore]
        public bool VerfahrgeschwindigkeitSpecified { get; set; }
        public UeberBauwerkType UebergeordnetesBauwerk { get; set; }
    }
    [Serializable()]
    public class ZielgroesseType
    {
        public String Zielgroessenkennung { get; set; }
        [XmlElement(DataType = "integer")]
        public String HydObjektTyp { get; set; }
        [XmlElement(DataType = "integer")]
        public String ArtZielgroesse { get; set; }
        [XmlElement(DataType = "integer")]
        public String EinheitZielgroesse { get; set; }
        /// <summary>
        /// WertZielgroesse has no Specified flag and is always written; its pattern asks for three
        /// decimals, where the other types here use two.
        /// </summary>
        [DecimalFormatter("0.000")]
        public decimal WertZielgroesse { get; set; }
    }
    [Serializable()]
    public class ZisterneType
    {
        /// <summary>
        /// As for the weir, each instance, whether built in code or read from XML, gets a new Guid
        /// that is never serialized.
        /// </summary>
        public ZisterneType()
        {
            NodeBuildingPk = Guid.NewGuid();
        }

        [XmlIgnore]
        public Guid NodeBuildingPk { get; set; }
        [XmlElement(DataType = "integer")]
        public String RegenwassernutzungFunktion { get; set; }
        [DecimalFormatter("0.00")]
        public decimal Laenge { get; set; }
        [XmlIgnore]
        public bool LaengeSpecified { get; set; }
        [DecimalFormatter("0.00")]
        public decimal Breite { get; set; }
        [XmlIgnore]
        public bool BreiteSpecified { get; set; }
        [DecimalFormatter("0.00")]
        public decimal Tiefe { get; set; }
        [XmlIgnore]
        public bool TiefeSpecified { get; set; }
        [DecimalFormatter("0.00")]
        public decimal Hoehe { get; set; }
        [XmlIgnore]
        public bool HoeheSpecified { get; set; }
        [DecimalFormatter("0.00")]
        public decimal Durchmesser { get; set; }
        [XmlIgnore]
        public bool DurchmesserSpecified { get; set; }
        [DecimalFormatter("0.00")]
        public decimal GrundflaecheRn { get; set; }
        [XmlIgnore]
        public bool GrundflaecheRnSpecified { get; set; }
        [XmlElement(DataType = "integer")]
        public String Bauart { get; set; }
        [XmlElement(DataType = "integer")]
        public String MaterialRn { get; set; }
        [XmlElement(DataType = "integer")]
        public String Filterart { get; set; }
        [XmlElement(DataType = "integer")]
        public String ArtFlaechenanschluss { get; set; }
        [XmlElement(DataType = "integer")]
        public String AngeschlosseneFlaeche { get; set; }
        [DecimalFormatter("0.00")]
        public decimal Volumennutzbar { get; set; }
        [XmlIgnore]
        public bool VolumennutzbarSpecified { get; set; }
        [DecimalFormatter("0.00")]
        public decimal Rueckhaltevolumen { get; set; }
        [XmlIgnore]
        public bool RueckhaltevolumenSpecified { get; set; }
        [DecimalFormatter("0.00")]
        public decimal Drosselabfluss { get; set; }
        [XmlIgnore]
        public bool DrosselabflussSpecified { get; set; }
        /// <summary>
        /// AnzahlDeckel is a separate field; nothing here ties it to the number of Deckel entries.
        /// </summary>
        [XmlElement(DataType = "integer")]
        public String AnzahlDeckel { get; set; }
        /// <summary>
        /// XmlElement on the list writes each cover as a repeated Deckel element directly inside
        /// the cistern, with no wrapping element.
        /// </summary>
        [XmlElement("Deckel")]
        public System.Collections.Generic.List<DeckelType> Deckel { get; set; }
    }
    [Serializable()]
    public class ZustandsdatenType
    {
        /// <summary>
        /// The constructor sets nothing, so all three lists stay null until assigned.
        /// </summary>
        public ZustandsdatenType()
        {
        }

        public String Kennung { get; set; }
        public String Beschreibung { get; set; }
        /// <summary>
        /// XmlArrayItem keeps a wrapper element named Auftraege with one Auftrag child per entry;
        /// because IsNullable is false, null entries are left out instead of being written as nil
        /// elements.
        /// </summary>
        [XmlArrayItem("Auftrag", IsNullable = false)]
        public System.Collections.Generic.List<AuftragType> Auftraege { get; set; }
        /// <summary>
        /// Unlike Auftraege and Filme, these elements repeat directly under the parent with no
        /// wrapper.
        /// </summary>
        [XmlElement("InspizierteAbwassertechnischeAnlage")]
        public System.Collections.Generic.List<InspizierteAbwassertechnischeAnlageType> InspizierteAbwassertechnischeAnlage { get; set; }
        [XmlArrayItem("Film", IsNullable = false)]
        public System.Collections.Generic.List<FilmType> Filme { get; set; }
    }
    [Serializable()]
    public class ZustandType
    {
        /// <summary>
        /// All three condition fields are plain strings with no data type attribute, so they are
        /// written as text.
        /// </summary>
        public String Inspektion { get; set; }
        public String Dichtheit { get; set; }
        public String Film { get; set; }
    }
}
