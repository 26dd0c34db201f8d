/*
 * Plain data classes that System.Xml.Serialization.XmlSerializer maps to and from XML. They cover
 * result records for network objects, area records with their geometry, and film metadata. The
 * serializer drives all reading and writing by reflection, and element names come from property
 * names. Most decimals are paired with an XmlIgnore'd bool named after them with Specified
 * appended, which decides whether that decimal is written. Classes nest by plain references:
 * ErgSpeicherbauwerkType holds four result records, FlaecheType holds geometry built from
 * FlKanteType and FlPunktType, and FilmType holds a FrameType and three lists.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    /// <summary>
    /// Result record in which every decimal pairs with a Specified flag, so an instance can carry
    /// any subset of its values. AnzahlUeberlaeufe is the one member without a flag: it is a
    /// string, and a null string is simply left out. Shares maxUeberlauf, AnzahlUeberlaeufe,
    /// KalendertageUeberlauf and Ueberlaufvolumen with ErgRRBType and ErgRUEBType, but no base
    /// class links them, so each class is edited on its own.
    /// </summary>
    [System.SerializableAttribute()]
    public class ErgBFBType {
        
        /// <summary>
        /// The attribute carries the pattern "0.00". As a .NET custom numeric format this pattern
        /// renders 12.344m as "12.34" and 3m as "3.00", so digits past the second place do not
        /// appear in text built from it.
        /// </summary>
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal maxUeberlauf {
            get;
            set;
        }
        
        /// <summary>
        /// XmlSerializer writes maxUeberlauf only while this is true, and sets it to true when it
        /// reads the element. If it is left false, any stored value, including a real 0, is dropped
        /// from the output. This is the only way an unset decimal is told apart from 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxUeberlaufSpecified {
            get;
            set;
        }
        
        /// <summary>
        /// Declared as a schema integer but held as a string, so this class does no numeric parsing
        /// and no range check. A null value writes no element, which does the job a Specified flag
        /// does for the decimals.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string AnzahlUeberlaeufe {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal KalendertageUeberlauf {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KalendertageUeberlaufSpecified {
            get;
            set;
        }
        
        /// <summary>
        /// The element name is taken from the property name exactly: Uberlaufdauer here, but
        /// Ueberlaufdauer in ErgRRBType and ErgRUEBType. Renaming the property changes the XML that
        /// is read and written.
        /// </summary>
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Uberlaufdauer {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UberlaufdauerSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Ueberlaufvolumen {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UeberlaufvolumenSpecified {
            get;
            set;
        }
        
        /// <summary>
        /// Stapelhoehe and hydraulWirkungsgrad appear only in this class. Like the others, each is
        /// written only when its flag is true.
        /// </summary>
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Stapelhoehe {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StapelhoeheSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal hydraulWirkungsgrad {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hydraulWirkungsgradSpecified {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Three optional decimals, each gated by its own Specified flag. If all three flags are false,
    /// a non-null instance still serializes, but as an element with no children.
    /// </summary>
    [System.SerializableAttribute()]
    public class ErgFreiAuslassType {
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal maxQAuslass {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxQAuslassSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal VolumenAuslass {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolumenAuslassSpecified {
            get;
            set;
        }
        
        /// <summary>
        /// HaeufigkeitAuslass is what this class has beyond ErgGSAuslassType. The other two members
        /// carry the same names in both classes.
        /// </summary>
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal HaeufigkeitAuslass {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HaeufigkeitAuslassSpecified {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Holds the same eleven gated decimals as ErgLeitungType. The first eleven members of
    /// ErgHaltungType are the same as well. No base class is shared, so adding or renaming a value
    /// in one of these classes does not affect the others.
    /// </summary>
    [System.SerializableAttribute()]
    public class ErgGerinneType {
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Vollfuellleistung {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VollfuellleistungSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Vollfuellgeschw {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VollfuellgeschwSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Trockenwetterabfluss {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TrockenwetterabflussSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Trockenwettergeschw {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TrockenwettergeschwSpecified {
            get;
            set;
        }
        
        /// <summary>
        /// TwWasserstandOben and TwWasserstandUnten are independent values with independent flags.
        /// The class checks no relation between them, nor between the max and Tw pairs further
        /// down.
        /// </summary>
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal TwWasserstandOben {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TwWasserstandObenSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal TwWasserstandUnten {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TwWasserstandUntenSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal maxAbfluss {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxAbflussSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal maxGeschw {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxGeschwSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal maxWasserstandOben {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxWasserstandObenSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal maxWasserstandUnten {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxWasserstandUntenSpecified {
            get;
            set;
        }
        
        /// <summary>
        /// Stored as set. No bound is enforced here, and under the "0.00" pattern 0.855m would
        /// render as "0.86".
        /// </summary>
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Auslastungsgrad {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AuslastungsgradSpecified {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Same two members, with the same element names, as the first two of ErgFreiAuslassType. Only
    /// the enclosing element that refers to it tells the two apart in XML.
    /// </summary>
    [System.SerializableAttribute()]
    public class ErgGSAuslassType {
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal maxQAuslass {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxQAuslassSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal VolumenAuslass {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolumenAuslassSpecified {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Extends the eleven shared decimals with three integer strings that have no Specified flags.
    /// For those three, null alone means the element is absent.
    /// </summary>
    [System.SerializableAttribute()]
    public class ErgHaltungType {
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Vollfuellleistung {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VollfuellleistungSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Vollfuellgeschw {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VollfuellgeschwSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Trockenwetterabfluss {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TrockenwetterabflussSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Trockenwettergeschw {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TrockenwettergeschwSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal TwWasserstandOben {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TwWasserstandObenSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal TwWasserstandUnten {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TwWasserstandUntenSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal maxAbfluss {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxAbflussSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal maxGeschw {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxGeschwSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal maxWasserstandOben {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxWasserstandObenSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal maxWasserstandUnten {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxWasserstandUntenSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Auslastungsgrad {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AuslastungsgradSpecified {
            get;
            set;
        }
        
        /// <summary>
        /// Auslastungskennziffer also appears in ErgSchachtType, where it is likewise a string
        /// marked as a schema integer rather than a number.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Auslastungskennziffer {
            get;
            set;
        }
        
        /// <summary>
        /// HaltungsklasseAuto and HaltungsklasseManuell are two separate elements. The class can
        /// hold both at once and does not choose between them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string HaltungsklasseAuto {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string HaltungsklasseManuell {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Identical in shape to ErgGerinneType. Only the class name differs, so whatever element
    /// refers to this type decides how it is read.
    /// </summary>
    [System.SerializableAttribute()]
    public class ErgLeitungType {
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Vollfuellleistung {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VollfuellleistungSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Vollfuellgeschw {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VollfuellgeschwSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Trockenwetterabfluss {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TrockenwetterabflussSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Trockenwettergeschw {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TrockenwettergeschwSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal TwWasserstandOben {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TwWasserstandObenSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal TwWasserstandUnten {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TwWasserstandUntenSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal maxAbfluss {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxAbflussSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal maxGeschw {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxGeschwSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal maxWasserstandOben {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxWasserstandObenSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal maxWasserstandUnten {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxWasserstandUntenSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Auslastungsgrad {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AuslastungsgradSpecified {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Four optional decimals, each behind its own Specified flag. Qmax here and Qmax in
    /// ErgSchieberType share a name but live in unrelated classes.
    /// </summary>
    [System.SerializableAttribute()]
    public class ErgPumpeType {
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Qtrocken {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QtrockenSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Qmax {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QmaxSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Pumpvolumen {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PumpvolumenSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Pumpenlaufzeit {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PumpenlaufzeitSpecified {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Shares its first five members with ErgRUEBType and differs only in the last one:
    /// Ueberlaufhaeufigkeit here, Entlastungsrate there.
    /// </summary>
    [System.SerializableAttribute()]
    public class ErgRRBType {
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal maxUeberlauf {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxUeberlaufSpecified {
            get;
            set;
        }
        
        /// <summary>
        /// A string holding a schema integer, as in ErgBFBType. No count check is made against
        /// KalendertageUeberlauf or any other member.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string AnzahlUeberlaeufe {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal KalendertageUeberlauf {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KalendertageUeberlaufSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Ueberlaufdauer {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UeberlaufdauerSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Ueberlaufvolumen {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UeberlaufvolumenSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Ueberlaufhaeufigkeit {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UeberlaufhaeufigkeitSpecified {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Same layout as ErgRRBType except for the final decimal, Entlastungsrate. Each decimal is
    /// still written only while its flag is true.
    /// </summary>
    [System.SerializableAttribute()]
    public class ErgRUEBType {
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal maxUeberlauf {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxUeberlaufSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string AnzahlUeberlaeufe {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal KalendertageUeberlauf {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KalendertageUeberlaufSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Ueberlaufdauer {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UeberlaufdauerSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Ueberlaufvolumen {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UeberlaufvolumenSpecified {
            get;
            set;
        }
        
        /// <summary>
        /// Entlastungsrate appears only in this class. With the "0.00" pattern, a value of 0.5m
        /// would render as "0.50".
        /// </summary>
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Entlastungsrate {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EntlastungsrateSpecified {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Mixes gated decimals with three integer strings. Unlike the pipe-shaped records, it has a
    /// single maxWasserstand rather than separate Oben and Unten values.
    /// </summary>
    [System.SerializableAttribute()]
    public class ErgSchachtType {
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal maxWasserstand {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxWasserstandSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Auslastungskennziffer {
            get;
            set;
        }
        
        /// <summary>
        /// The three Ueberstau values and the two Ueberflutungs values each have their own flag.
        /// Setting one flag does not set or require any other.
        /// </summary>
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Ueberstauhaeufigkeit {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UeberstauhaeufigkeitSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Ueberstaumenge {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UeberstaumengeSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Ueberstaudauer {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UeberstaudauerSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Ueberflutungshaeufigkeit {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UeberflutungshaeufigkeitSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Ueberflutungsmenge {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UeberflutungsmengeSpecified {
            get;
            set;
        }
        
        /// <summary>
        /// SchachtklasseAuto and SchachtklasseManuell follow the same pattern as the Haltungsklasse
        /// pair. Both can be present at once, and a null one is omitted.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string SchachtklasseAuto {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string SchachtklasseManuell {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Two optional decimals. A non-null instance with both flags false serializes as an empty
    /// element.
    /// </summary>
    [System.SerializableAttribute()]
    public class ErgSchieberType {
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Qmax {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QmaxSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Volumenschieber {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolumenschieberSpecified {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Groups a type code with four optional result records. Each reference is null until assigned,
    /// and a null one writes no element. Nothing here links Speicherbauwerktyp to which record is
    /// filled, and several may be set at once.
    /// </summary>
    [System.SerializableAttribute()]
    public class ErgSpeicherbauwerkType {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Speicherbauwerktyp {
            get;
            set;
        }
        
        /// <summary>
        /// The element name comes from the property, Bodenfilterbecken, while the child elements
        /// come from the members of ErgBFBType. The same split applies to the three properties
        /// below.
        /// </summary>
        public ErgBFBType Bodenfilterbecken {
            get;
            set;
        }
        
        public ErgRRBType Regenrueckhaltebecken {
            get;
            set;
        }
        
        public ErgRUEBType Regenueberlaufbecken {
            get;
            set;
        }
        
        public ErgVAType Versickerungsanlage {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Four optional decimals. maxUeberlauf, Ueberlaufhaeufigkeit and Ueberlaufvolumen also appear
    /// in other result classes, while maxEinstaudauer appears only here.
    /// </summary>
    [System.SerializableAttribute()]
    public class ErgVAType {
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal maxUeberlauf {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxUeberlaufSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Ueberlaufhaeufigkeit {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UeberlaufhaeufigkeitSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Ueberlaufvolumen {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UeberlaufvolumenSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal maxEinstaudauer {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxEinstaudauerSpecified {
            get;
            set;
        }
    }
    
    /// <summary>
    /// The smallest overflow-style record: maxUeberlauf and Ueberlaufvolumen, each gated by its
    /// flag.
    /// </summary>
    [System.SerializableAttribute()]
    public class ErgWehrType {
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal maxUeberlauf {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxUeberlaufSpecified {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Ueberlaufvolumen {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UeberlaufvolumenSpecified {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Carries an in-memory key next to two serialized values. The key is created per object and
    /// never read from or written to XML.
    /// </summary>
    [System.SerializableAttribute()]
    public class FettabscheiderType {
        
        /// <summary>
        /// Public and parameterless, which XmlSerializer needs in order to build the object when
        /// reading. Because of this, every deserialized instance gets a new Guid instead of one
        /// taken from the document.
        /// </summary>
        public FettabscheiderType()
        {
            this.NodeBuildingPk = System.Guid.NewGuid();
        }
        
        /// <summary>
        /// Excluded from XML, so the key exists only in memory. Reading the same document twice
        /// gives different keys, so links made through this value hold only within one loaded set
        /// of objects.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Guid NodeBuildingPk {
            get;
            set;
        }
        
        /// <summary>
        /// Nenngroesse is gated by its flag, while GesamtSpeicher below is a string and is left out
        /// only when null.
        /// </summary>
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Nenngroesse {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NenngroesseSpecified {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string GesamtSpeicher {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Four string members with no Specified flags, each omitted when null. Typ is the only one
    /// marked as a schema integer.
    /// </summary>
    [System.SerializableAttribute()]
    public class FilmObjektType {
        
        public string Objektbezeichnung {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Typ {
            get;
            set;
        }
        
        public string Strang {
            get;
            set;
        }
        
        public string Inspektionsrichtung {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Film metadata with a nested FrameType and three lists. The lists live in private fields that
    /// no constructor fills, so they are null on a new object, and a caller must assign a list
    /// before adding to it.
    /// </summary>
    [System.SerializableAttribute()]
    public class FilmType {
        
        /// <summary>
        /// Backing fields for the three list properties. Each getter returns the field itself, so
        /// changes to the returned list change this object.
        /// </summary>
        private System.Collections.Generic.List<FilmObjektType> m_filmObjekteField;
        private System.Collections.Generic.List<OffsetType> m_offsetsField;
        private System.Collections.Generic.List<string> m_datendateienField;
        
        public string Filmname {
            get;
            set;
        }
        
        /// <summary>
        /// A string marked as a schema integer. Filmname, Filmpfad and Videoablagereferenz around
        /// it are untyped strings.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Auftragskennung {
            get;
            set;
        }
        
        public string Filmpfad {
            get;
            set;
        }
        
        /// <summary>
        /// A string paired with a Specified flag. XmlSerializer honours the flag for reference
        /// types too, so even a non-null value is left out while the flag is false.
        /// </summary>
        public string FilmpfadIstAbsolut {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FilmpfadIstAbsolutSpecified {
            get;
            set;
        }
        
        public string Videoablagereferenz {
            get;
            set;
        }
        
        /// <summary>
        /// A null Frame writes no element. When present, its three values are strings, as FrameType
        /// below shows.
        /// </summary>
        public FrameType Frame {
            get;
            set;
        }
        
        /// <summary>
        /// Written as an Offsets wrapper element with one Offset child per entry. IsNullable=false
        /// means no xsi:nil placeholder is written for a null entry.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Offset", IsNullable=false)]
        public System.Collections.Generic.List<OffsetType> Offsets {
            get {
                return this.m_offsetsField;
            }
            set {
                this.m_offsetsField = value;
            }
        }
        
        /// <summary>
        /// Each file name becomes a Datendatei element inside a Datendateien wrapper. The strings
        /// are written as given, with no path handling here.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Datendatei", IsNullable=false)]
        public System.Collections.Generic.List<string> Datendateien {
            get {
                return this.m_datendateienField;
            }
            set {
                this.m_datendateienField = value;
            }
        }
        
        /// <summary>
        /// Each FilmObjektType becomes a FilmObjekt element inside the FilmObjekte wrapper. An
        /// empty list and a null list differ only in whether the wrapper element can appear.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("FilmObjekt", IsNullable=false)]
        public System.Collections.Generic.List<FilmObjektType> FilmObjekte {
            get {
                return this.m_filmObjekteField;
            }
            set {
                this.m_filmObjekteField = value;
            }
        }
    }
    
    /// <summary>
    /// Holds one point plus a list of edges. Nothing checks that each edge starts where the
    /// previous one ended or that the list is closed.
    /// </summary>
    [System.SerializableAttribute()]
    public class FlaechengeometrieType {
        
        private System.Collections.Generic.List<FlKanteType> m_polygonField;
        
        public FlPunktType Knoten {
            get;
            set;
        }
        
        /// <summary>
        /// The list is written as a Polygon element whose children are named Kante, not
        /// FlKanteType. Like FilmType's lists, it is null until assigned.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("Kante", IsNullable=false)]
        public System.Collections.Generic.List<FlKanteType> Polygon {
            get {
                return this.m_polygonField;
            }
            set {
                this.m_polygonField = value;
            }
        }
    }
    
    /// <summary>
    /// An area record. Most of its codes are strings marked as schema integers and are omitted when
    /// null. Flaechengroesse has no Specified flag, so it is always written, even when it holds the
    /// default 0. Abflussbeiwert, by contrast, can be left out.
    /// </summary>
    [System.SerializableAttribute()]
    public class FlaecheType {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Flaechennummer {
            get;
            set;
        }
        
        public string Flaechenbezeichnung {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Flaechenart {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Flaecheneigenschaft {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Flaechenfunktion {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Flaechennutzung {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Materialzusatz {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Verschmutzungsklasse {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Flaechengroesse {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Neigungsklasse {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Abflussbeiwert {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AbflussbeiwertSpecified {
            get;
            set;
        }
        
        /// <summary>
        /// Marked as the schema token type, unlike the untyped Flaechenbezeichnung and
        /// Gebietskennung strings.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Kommentar {
            get;
            set;
        }
        
        public string Gebietskennung {
            get;
            set;
        }
        
        /// <summary>
        /// Optional nested geometry. A null value writes no Flaechengeometrie element.
        /// </summary>
        public FlaechengeometrieType Flaechengeometrie {
            get;
            set;
        }
        
        /// <summary>
        /// A separate object with its own Flaechennummer, distinct from this record's
        /// Flaechennummer. The two values are not compared or kept in step here.
        /// </summary>
        public FlaecheTypeFlaechenobjekt Flaechenobjekt {
            get;
            set;
        }
        
        public FlaecheTypeHydraulikObjekt HydraulikObjekt {
            get;
            set;
        }
    }
    
    /// <summary>
    /// A one-member wrapper. The class only holds the number and does no lookup.
    /// </summary>
    [System.SerializableAttribute()]
    public class FlaecheTypeFlaechenobjekt {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Flaechennummer {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Two strings, one of them marked as a schema integer. Each is omitted when null.
    /// </summary>
    [System.SerializableAttribute()]
    public class FlaecheTypeHydraulikObjekt {
        
        public string Objektbezeichnung {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string HydObjektTyp {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Three point references, any of which may be null and then writes no element. Mitte is stored
    /// beside Start and Ende and is not computed or checked against them.
    /// </summary>
    [System.SerializableAttribute()]
    public class FlKanteType {
        
        public FlPunktType Start {
            get;
            set;
        }
        
        public FlPunktType Ende {
            get;
            set;
        }
        
        public FlPunktType Mitte {
            get;
            set;
        }
    }
    
    /// <summary>
    /// Rechtswert and Hochwert have no Specified flags, so they are always written, and an unset
    /// coordinate appears as 0. Only Punkthoehe can be left out, by keeping its flag false.
    /// </summary>
    [System.SerializableAttribute()]
    public class FlPunktType {
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Rechtswert {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Hochwert {
            get;
            set;
        }
        
        [TORLATIX.ValvaRia.DataExchange.Base.Common.DecimalFormatter("0.00")]
        public decimal Punkthoehe {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PunkthoeheSpecified {
            get;
            set;
        }
    }
    
    /// <summary>
    /// All three values are strings marked as schema integers. The class does no arithmetic and
    /// does not check that Start is at most Ende.
    /// </summary>
    [System.SerializableAttribute()]
    public class FrameType {
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string fps {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Start {
            get;
            set;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Ende {
            get;
            set;
        }
    }
}
