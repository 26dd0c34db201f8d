/*
 * Defines the XML shapes for a KnudeGroup document, which is read and written with XmlSerializer,
 * plus a small internal holder of export settings. KnudeGroup is the root element. It holds a
 * Referencesys element, any number of Knude elements, and the OprindelseGroup and FirmaGroup
 * wrappers, the latter holding one Firma element. Simple properties become child elements of the
 * same name, except the two marked as attributes. DanDasWriteGroupModel has no XML attributes and
 * only carries a model object together with export file and folder settings.
 */
using System.Xml.Serialization;

#pragma warning disable 1591

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon.Entities
{
    internal class DanDasWriteGroupModel
    {
        /// <summary>
        /// Typed as object, so any model can be stored here and a reader has to cast it back to its
        /// concrete type.
        /// </summary>
        public object StandardModel { get; set; }

        public string ExportFileName { get; set; }

        public bool ExportIndividualFiles { get; set; }

        public string IndividualFilesFolder { get; set; }
    }

    /// <summary>
    /// AnonymousType=true gives the class no named type in a generated schema, so it only describes
    /// the content of the element that refers to it; its elements are qualified with the namespace
    /// given here.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.danva.dk/xml/schemas/dandas/20120102")]
    public class KnudeGroupFirmaGroupFirma {
        private string adresseField;
        private string bynavnField;
        /// <summary>
        /// Postnr is an unsigned 16-bit number, so reading accepts only 0 to 65535 and fails on
        /// values outside that range or on text that is not numeric.
        /// </summary>
        private ushort postnrField;
        /// <summary>
        /// Telefon is held as a number, so leading zeros in the XML text are lost on reading and
        /// are not written back; values above 4294967295 fail to read.
        /// </summary>
        private uint telefonField;
        private string emailField;
        private string firmanavnField;

        public string Adresse {
            get {
                return this.adresseField;
            }
            set {
                this.adresseField = value;
            }
        }

        public string Bynavn {
            get {
                return this.bynavnField;
            }
            set {
                this.bynavnField = value;
            }
        }

        public ushort Postnr {
            get {
                return this.postnrField;
            }
            set {
                this.postnrField = value;
            }
        }

        public uint Telefon {
            get {
                return this.telefonField;
            }
            set {
                this.telefonField = value;
            }
        }

        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }

        /// <summary>
        /// XmlAttribute makes Firmanavn an attribute of the Firma element rather than a child
        /// element; a null value writes no attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Firmanavn {
            get {
                return this.firmanavnField;
            }
            set {
                this.firmanavnField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.danva.dk/xml/schemas/dandas/20120102")]
    public class KnudeGroupFirmaGroup {
        /// <summary>
        /// The group only wraps a single Firma element; a null Firma writes no Firma element inside
        /// it.
        /// </summary>
        private KnudeGroupFirmaGroupFirma firmaField;

        public KnudeGroupFirmaGroupFirma Firma {
            get {
                return this.firmaField;
            }
            set {
                this.firmaField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.danva.dk/xml/schemas/dandas/20120102")]
    public class KnudeGroupKnude {
        /// <summary>
        /// Bundkote and the coordinates are decimals, which XmlSerializer writes and reads in
        /// invariant form with a dot as separator, whatever the current culture is.
        /// </summary>
        private decimal bundkoteField;
        /// <summary>
        /// The three codes are bytes, so they can hold and read only values from 0 to 255.
        /// </summary>
        private byte kategoriAfloebKodeField;
        private byte knudeKodeField;
        private byte typeAfloebKodeField;
        private decimal xKoordinatField;
        private decimal yKoordinatField;
        private string oprindBundkoteJournalnrField;
        private string oprindXYJournalnrField;
        private string oprindDimJournalnrField;
        private string ejerfordelingsnavnField;
        private ushort diameterBreddeField;

        /// <summary>
        /// XmlSerializer pairs this flag with DiameterBredde by name. The diameter is written only
        /// while the flag is true, and on reading the flag becomes true when the element was
        /// present. If the flag is not set, a non-zero diameter is dropped on writing. The other
        /// value-type members have no such flag, so they are always written, zero included.
        /// </summary>
        private bool diameterBreddeFieldSpecified;

        private string knudenavnField;

        public decimal Bundkote {
            get {
                return this.bundkoteField;
            }
            set {
                this.bundkoteField = value;
            }
        }

        public byte KategoriAfloebKode {
            get {
                return this.kategoriAfloebKodeField;
            }
            set {
                this.kategoriAfloebKodeField = value;
            }
        }

        public byte KnudeKode {
            get {
                return this.knudeKodeField;
            }
            set {
                this.knudeKodeField = value;
            }
        }

        public byte TypeAfloebKode {
            get {
                return this.typeAfloebKodeField;
            }
            set {
                this.typeAfloebKodeField = value;
            }
        }

        public decimal XKoordinat {
            get {
                return this.xKoordinatField;
            }
            set {
                this.xKoordinatField = value;
            }
        }

        public decimal YKoordinat {
            get {
                return this.yKoordinatField;
            }
            set {
                this.yKoordinatField = value;
            }
        }

        public string OprindBundkoteJournalnr {
            get {
                return this.oprindBundkoteJournalnrField;
            }
            set {
                this.oprindBundkoteJournalnrField = value;
            }
        }

        public string OprindXYJournalnr {
            get {
                return this.oprindXYJournalnrField;
            }
            set {
                this.oprindXYJournalnrField = value;
            }
        }

        public string OprindDimJournalnr {
            get {
                return this.oprindDimJournalnrField;
            }
            set {
                this.oprindDimJournalnrField = value;
            }
        }

        public string Ejerfordelingsnavn {
            get {
                return this.ejerfordelingsnavnField;
            }
            set {
                this.ejerfordelingsnavnField = value;
            }
        }

        public ushort DiameterBredde {
            get {
                return this.diameterBreddeField;
            }
            set {
                this.diameterBreddeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DiameterBreddeSpecified {
            get {
                return this.diameterBreddeFieldSpecified;
            }
            set {
                this.diameterBreddeFieldSpecified = value;
            }
        }

        /// <summary>
        /// Knudenavn is written as an attribute on each Knude element, not as a child element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Knudenavn {
            get {
                return this.knudenavnField;
            }
            set {
                this.knudenavnField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.danva.dk/xml/schemas/dandas/20120102")]
    public class KnudeGroupOprindelseGroup {
        private KnudeGroupOprindelseGroupOprindelse oprindelseField;

        public KnudeGroupOprindelseGroupOprindelse Oprindelse {
            get {
                return this.oprindelseField;
            }
            set {
                this.oprindelseField = value;
            }
        }
    }

    /// <summary>
    /// XmlRoot lets KnudeGroup be the document element when it is serialized on its own, in the
    /// same namespace. IsNullable=false declares that root element not nillable.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.danva.dk/xml/schemas/dandas/20120102")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.danva.dk/xml/schemas/dandas/20120102", IsNullable=false)]
    public class KnudeGroup {

        private KnudeGroupReferencesys referencesysField;

        private KnudeGroupKnude[] knudeField;

        private KnudeGroupOprindelseGroup oprindelseGroupField;

        private KnudeGroupFirmaGroup firmaGroupField;

        public KnudeGroupReferencesys Referencesys {
            get {
                return this.referencesysField;
            }
            set {
                this.referencesysField = value;
            }
        }

        /// <summary>
        /// XmlElement on the array writes each item as a sibling Knude element directly inside
        /// KnudeGroup, with no wrapping array element. A null or empty array writes none, and on
        /// reading all Knude elements are gathered into this one array.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Knude")]
        public KnudeGroupKnude[] Knude {
            get {
                return this.knudeField;
            }
            set {
                this.knudeField = value;
            }
        }

        public KnudeGroupOprindelseGroup OprindelseGroup {
            get {
                return this.oprindelseGroupField;
            }
            set {
                this.oprindelseGroupField = value;
            }
        }

        public KnudeGroupFirmaGroup FirmaGroup {
            get {
                return this.firmaGroupField;
            }
            set {
                this.firmaGroupField = value;
            }
        }
    }
    
}
#pragma warning restore 1591
