using System;
using System.Globalization;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.InterlisTransfer;

namespace TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.KEK
{
    /// <summary>
    /// Untersuchung
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public abstract class InspectionDataBase : ObjIdBase
    {
        /// <summary>
        /// Record name used for this class in the transfer file; the manhole and pipe damage
        /// classes carry their own names.
        /// </summary>
        public const string ClassName = "Untersuchung";

        /// <summary>
        /// GUID
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="TID")]
        public virtual string Tid { get; set; }

        public string Art { get; set; }

        /// <summary>
        /// Erfasser (Name der Firma)
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Ausfuehrender")]
        public string Participant { get; set; }
        public string Bemerkung { get; set; }

        /// <summary>
        /// Benennung der Untersuchung, Ursprünglich Gründe für die Videobefahrung
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Bezeichnung")]
        public string Key { get; set; }

        /// <summary>
        /// Datengrundlage, Ergebnis, Kosten, LetzteAenderung and Videonummer return an empty string
        /// instead of null, so the serializer always writes the element, never as xsi:nil.
        /// </summary>
        private string _datengrundlage;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Datengrundlage
        {
            get => _datengrundlage ?? (_datengrundlage = string.Empty);
            set => _datengrundlage = value;
        }

        /// <summary>
        /// Dauer, [min]:Dauer der Untersuchung, ganze Minuten, gerundet
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int Dauer { get; set; }

        /// <summary>
        /// Dauer goes to XML as text: an empty value leaves Dauer unchanged, and a value that does
        /// not parse sets it to 0, since TryParse yields 0 on failure.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Dauer")]
        public string DauerXml
        {
            get { return System.Convert.ToString(Dauer); }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    int intvalue;
                    System.Int32.TryParse(value, out intvalue);
                    Dauer = intvalue;
                }
            }
        }

        /// <summary>
        /// Filme/Bilder/Dokumente
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Detaildaten")]
        public string VideoMedia { get; set; }

        private string _ergebnis;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Ergebnis
        {
            get => _ergebnis ?? (_ergebnis = string.Empty);
            set => _ergebnis = value;
        }

        /// <summary>
        /// Grund(e) für die Durchführung der Untersuchung
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Grund")]
        public string Purpose { get; set; }

        private string _kosten;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Kosten
        {
            get => _kosten ?? (_kosten = string.Empty);
            set => _kosten = value;
        }

        /// <summary>
        /// erste Untersuchung oder Wiederholung, torpedieren oder abbrechen
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Datum der Untersuchung
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Zeitpunkt")]
        public string StartDate
        {
            // The date is written as yyyyMMdd, for example 20210315. The value is read with the
            // invariant culture and any other form throws, so an empty or malformed Zeitpunkt
            // fails the whole read.
            get { return InspDateTime.ToString("yyyyMMdd"); }
            set
            {
                InspDateTime = DateTime.ParseExact(value, "yyyyMMdd", CultureInfo.InvariantCulture);
            }
        }
        /// <summary>
        /// Only the date part goes through StartDate; the time of day goes in Time (Uhrzeit) as a
        /// separate string.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public DateTime InspDateTime;

        private string _letzteAenderung;
        /// <summary>
        /// letzte Änderung.Prüfung wann mann eine Zeile in dieser Tabelle das letze mal geändert wurde.Muss für den Profi mit einem Zeitstempel aus der Software simuliert werden.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Letzte_Aenderung", IsNullable=true)]
        public string LetzteAenderung
        {
            get => _letzteAenderung ?? (_letzteAenderung = string.Empty);
            set => _letzteAenderung = value;
        }

        /// <summary>
        /// Bezug zum zugehörigen Knoten, Kanal oder zur zugehörigen Haltung
        /// </summary>
        public ReferenceNode AbwasserbauwerkRef { get; set; }

        /// <summary>
        /// Bezeichnung des Schwerpunkts des Punktobjektes, welches den Hausanschluss auf der privaten Seite repräsentiert ( falls Zielpunkt der Wassereinlaufen ist)
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="bisPunktBezeichnung")]
        public string BisPunktBezeichnung { get; set; }

        /// <summary>
        /// Art der Erfassung.Beispiel: Im Rohr mit oder ohne Rückwärtsgang. TV Kamera, Fotoapparat, mit oder ohne Laser, Schwimmkörper
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Erfassungsart")]
        public string Method { get; set; }

        /// <summary>
        /// Typ und Hersteller der Befahrungseinrichtung. PKW, Schwimmkörper, von oben)
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Fahrzeug")]
        public string Equipment { get; set; }

        /// <summary>
        /// Kamera: Kameratyp, z.B. Panoramakamera, Glasfaserkamera, Rohrboden-Kamera,  Normschachtkamera, Projektionskamera, Profilkamera, Fotoapparat etc
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Geraet")]
        public string Camera { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public decimal? InspectedLength { get; set; }

        /// <summary>
        /// A null InspectedLength gives null, which IsNullable writes as xsi:nil. Otherwise it has
        /// two decimals, for example 12.5 gives "12.50". Both format and parse use the invariant
        /// culture, and text that does not parse leaves the old value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Inspizierte_Laenge", IsNullable=true)]
        public string InspectedLengthText
        {
            get
            {
                if (!InspectedLength.HasValue)
                    return null;
                return InspectedLength.Value.ToString("F2", CultureInfo.InvariantCulture);
            }
            set {
                decimal decvalue;
                if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out decvalue))
                    this.InspectedLength = decvalue;
            }
        }

        private string _videonummer;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Videonummer
        {
            get => _videonummer ?? (_videonummer = string.Empty);
            set => _videonummer = value;
        }

        /// <summary>
        /// Bezeichnung des Schwerpunkts des Punktobjektes, von wo die Untersuchung ausgeführt worden ist.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="vonPunktBezeichnung")]
        public string VonPunktBezeichnung { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName="Witterung")]
        public string Weather { get; set; }

        public ReferenceNode HaltungspunktRef { get; set; }

        /// <summary>
        /// With IsNullable=false a null direction is left out of the output instead of being
        /// written as nil; the accepted values are in InterlisConst.Direction1 and Direction2.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=false)]
        public string Inspektionsrichtung { get; set; }

        /// <summary>
        /// True for an inspection in the flow direction ("In", InterlisConst.Direction1), false
        /// against it ("Gegen", Direction2), null when the file gives no direction.
        /// </summary>
        public bool? GetIsDownstreamInspection()
        {
            if (string.Equals(Inspektionsrichtung, "In", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (string.Equals(Inspektionsrichtung, "Gegen", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return null;
        }

        [System.Xml.Serialization.XmlElementAttribute("Uhrzeit")]
        public string Time { get; set; }

        [System.Xml.Serialization.XmlElement("AbgebrocheneInspektion")]
        public string Abandoned { get; set; }

        [System.Xml.Serialization.XmlElement("ZusammengefuehrteInspektion")]
        public string Combined { get; set; }

        /// <summary>
        /// Kept only in memory and not written to the transfer file.
        /// </summary>
        [XmlIgnore]
        public InspectionType InspectionType;

        [XmlIgnore]
        public string VideoRef;

        /// <summary>
        /// The object id is the TID attribute, so setting one through ObjIdBase changes what is
        /// written as TID.
        /// </summary>
        public override string GetObjId()
        {
            return Tid;
        }

        public override void SetObjId(string objId)
        {
            Tid = objId;
        }
    }
}
