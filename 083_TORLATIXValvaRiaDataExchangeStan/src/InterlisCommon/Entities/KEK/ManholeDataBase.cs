/*
 * Serializes the Normschachtschaden record on top of the shared damage fields of SchadenDataBase.
 * Typed values, Depth and the two clock positions, are XmlIgnore'd and exposed through string
 * twins that format on write and parse on read. Nullable text properties replace a null backing
 * field with an empty string on first read, so they are written as empty elements, not nil.
 * GetReference returns the UntersuchungRef id, and the ObjId overrides map to the TID attribute.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Globalization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.KEK
{
    /// <summary>
    /// Normschachtschaden
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public abstract class ManholeDataBase : SchadenDataBase
    {
        public const string ClassName = "Normschachtschaden";

        /// <summary>
        /// GUID
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "TID")]
        public virtual string Tid { get; set; }

        /// <summary>
        /// A null field is replaced on first read by a new plain object, which is then kept; the
        /// getter never returns null.
        /// </summary>
        private object _letzteAenderung;
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "Letzte_Aenderung", IsNullable = true)]
        public object LetzteAenderung
        {
            get => _letzteAenderung ?? (_letzteAenderung = new object());
            set => _letzteAenderung = value;
        }

        public ReferenceNode UntersuchungRef { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public decimal Depth { get; set; }

        /// <summary>
        /// Entfernung des Objektes ab Beginn des Schachtes
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "Distanz")]
        public string Distanz
        {
            // Always two decimals in invariant culture, so Depth 1.5 writes "1.50" and an unset
            // Depth writes "0.00".
            get { return Depth.ToString("0.00", CultureInfo.InvariantCulture); }
            set
            {
                decimal decvalue;
                // NumberStyles.Any with invariant culture accepts signs and separators. Text that
                // fails to parse, including null, leaves Depth at its previous value.
                if (decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out decvalue))
                    Depth = decvalue;
            }
        }

        /// <summary>
        /// Code der Schachtschäden
        /// </summary>
        private string _opCode;
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "SchachtSchadencode", IsNullable = true)]
        public string OpCode
        {
            get => _opCode ?? (_opCode = string.Empty);
            set => _opCode = value;
        }

        private string _q1Value;
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "Quantifizierung1", IsNullable = true)]
        public string Q1Value
        {
            get => _q1Value ?? (_q1Value = string.Empty);
            set => _q1Value = value;
        }

        private string _q2Value;
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "Quantifizierung2", IsNullable = true)]
        public string Q2Value
        {
            get => _q2Value ?? (_q2Value = string.Empty);
            set => _q2Value = value;
        }

        /// <summary>
        /// Bereich im Schachtprofil
        /// </summary>
        private string _schachtbereich;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string Schachtbereich
        {
            get => _schachtbereich ?? (_schachtbereich = string.Empty);
            set => _schachtbereich = value;
        }

        [System.Xml.Serialization.XmlIgnore]
        public int? ClockPos1 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(ElementName="SchadenlageAnfang", IsNullable = true)]
        public string SchadenlageAnfang
        {
            // An unset ClockPos1 yields an empty string, so the element is written empty rather
            // than nil.
            get
            {
                if (!ClockPos1.HasValue)
                    return "";
                return ClockPos1.Value.ToString();
            }
            set
            {
                // Null or empty text clears ClockPos1. Other text goes through int.Parse, so "3.5"
                // or "12a" throws FormatException while reading.
                ClockPos1 = !string.IsNullOrEmpty(value) ? int.Parse(value) : (int?)null;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public int? ClockPos2 { get; set; }

        /// <summary>
        /// nur für Kanaldatensatz, Schadenlage Ende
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
                ClockPos2 = !string.IsNullOrEmpty(value) ? int.Parse(value) : (int?)null;
            }
        }

        /// <summary>
        /// Returns the REF value, or an empty string when UntersuchungRef or its Value is null.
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
        /// The object id is the TID attribute, so ObjIdBase callers read and write Tid.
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
