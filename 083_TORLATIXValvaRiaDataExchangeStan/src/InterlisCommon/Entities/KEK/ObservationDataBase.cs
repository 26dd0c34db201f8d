/*
 * Serializes the Kanalschaden record with the damage fields inherited from SchadenDataBase.
 * Distance and the two clock positions are typed values hidden from XML and reached through string
 * properties that format on write and parse on read. Properties marked IsNullable fill a null
 * backing field on first read, with an empty string or a plain object, so the getter never hands
 * XML a null. UntersuchungRef holds a REF id that GetReference returns, and the ObjId overrides
 * use Tid.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
namespace TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.KEK
{
    /// <summary>
    /// Streckenschaden
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public abstract class ObservationDataBase : SchadenDataBase
    {
        public const string ClassName = "Kanalschaden";

        /// <summary>
        /// GUID
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="TID")]
        public virtual string Tid { get; set; }

        /// <summary>
        /// On first read a null field becomes a new plain object, which is then reused, so the
        /// element is written empty rather than nil.
        /// </summary>
        private object _letzteAenderung;
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Letzte_Aenderung", IsNullable=true)]
        public object LetzteAenderung
        {
            get => _letzteAenderung ?? (_letzteAenderung = new object());
            set => _letzteAenderung = value;
        }

        public ReferenceNode UntersuchungRef { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public decimal Distance { get; set; }

        /// <summary>
        /// Entfernung des Objektes ab Haltungsanfang. Die Kamera ist für die Beurteilung der Objektdistanz im Rohr verantwortlich. Der Tag on Screen wird nicht dafür verwendet. 
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Distanz")]
        public string Distanz
        {
            // Formatted with two decimals in invariant culture, so Distance 12.345 writes "12.35"
            // and the default writes "0.00".
            get { return Distance.ToString("0.00", CultureInfo.InvariantCulture); }
            set
            {
                decimal decvalue;
                // Accepts any number style in invariant culture. Unparsable or null text keeps the
                // previous Distance.
                if (decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out decvalue))
                    Distance = decvalue;
            }
        }

        private string _q1Value;
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Quantifizierung1", IsNullable = true)]
        public string Q1Value
        {
            // The first read turns a null value into an empty string and stores it.
            get => _q1Value ?? (_q1Value = string.Empty);
            set => _q1Value = value;
        }

        private string _q2Value;
        [System.Xml.Serialization.XmlElementAttribute(ElementName="Quantifizierung2", IsNullable = true)]
        public string Q2Value
        {
            get => _q2Value ?? (_q2Value = string.Empty);
            set => _q2Value = value;
        }

        /// <summary>
        /// Kanalschadenart. Mehrere Schadensarten sind möglich.
        /// </summary>
        private string _opCode;
        [System.Xml.Serialization.XmlElementAttribute(ElementName="KanalSchadencode", IsNullable = true)]
        public string OpCode
        {
            get => _opCode ?? (_opCode = string.Empty);
            set => _opCode = value;
        }

        [System.Xml.Serialization.XmlIgnore]
        public int? ClockPos1 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName="SchadenlageAnfang", IsNullable = true)]
        public string SchadenlageAnfang
        {
            // An unset ClockPos1 is written as an empty element.
            get
            {
                if (!ClockPos1.HasValue)
                    return "";
                return ClockPos1.Value.ToString();
            }
            set
            {
                // Empty text resets ClockPos1 to null. Non-numeric text such as "x" makes
                // Int32.Parse throw.
                ClockPos1 = !String.IsNullOrEmpty(value) ? Int32.Parse(value) : (int?)null;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public int? ClockPos2 { get; set; }

        /// <summary>
        /// nur für Kanaldatensatz,  Schadenlage Ende
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="SchadenlageEnde", IsNullable = true)]
        public string SchadenlageEnde
        {
            get
            {
                if (!ClockPos2.HasValue)
                    return "";
                return ClockPos2.Value.ToString();
            }
            set
            {
                // Same rule as SchadenlageAnfang, applied to ClockPos2.
                ClockPos2 = !String.IsNullOrEmpty(value) ? Int32.Parse(value) : (int?)null;
            }
        }
        
        /// <summary>
        /// Kurze Beschreibung von der Streckenschadensart
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SchadenCodeText")]
        public string ObservationText { get; set; }

        /// <summary>
        /// Gives an empty string when UntersuchungRef or its Value is null; otherwise it gives that
        /// value.
        /// </summary>
        public string GetReference()
        {
            if (UntersuchungRef == null)
                return string.Empty;
            if (UntersuchungRef.Value == null)
                return string.Empty;
            return UntersuchungRef.Value ?? String.Empty;
        }

        /// <summary>
        /// Maps the ObjIdBase id onto the TID attribute.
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
