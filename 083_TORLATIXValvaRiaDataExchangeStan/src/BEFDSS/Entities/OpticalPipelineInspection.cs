/*
 * Holds one pipeline inspection record, which XmlSerializer writes as a PIPELINE element inside
 * the inventory document and reads back. Typed values such as enums, dates, integers and decimals
 * are hidden from the serializer. They are exposed instead through string-typed Xml_ wrappers. The
 * getters write fixed invariant formats. The setters fall back to a default, or keep the old
 * value, when the text does not parse, so bad input in these elements does not make the read
 * throw. Many text members put the NOT_DEFINED constant in place of null, and the bool members
 * ending in Specified decide which optional elements are written.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    [Serializable]
    public class OpticalPipelineInspection
    {
        /// <summary>
        /// Creates the observation list and the child objects up front, so callers can fill them
        /// without null checks; members not created here, such as AAK or ABR, keep their default
        /// values.
        /// </summary>
        public OpticalPipelineInspection()
        {
            DirectOpticalPipelineObservation = new List<DirectOpticalPipelineObservation>();
            ADC = new ADC();
            ADB = new ADB();
            ACN = new ACN();
            ACK = new ACK();
            ACF = new ACF();
            ACE = new ACE();
            ACD = new ACD();
            ACA = new ACA();
            ABP = new ABP();
            ABM = new ABM();
            ABL = new ABL();
            ABK = new ABK();
            ABH = new ABH();
            ABC = new ABC();
            AAL = new AAL();
        }

        /// <summary>
        /// Replaces null in the guarded string properties below, so their getters never return
        /// null.
        /// </summary>
        public const string NOT_DEFINED = "Not defined";

        [XmlElement("PIPELINE_IDNR")]
        public string InspectionIdnr { get; set; }
        [XmlElement("FULL_POSITIONING_FINDING")]
        public FullPositioningFinding PositioningFinding { get; set; }
        public string AAJ { get; set; }
        public AAK AAK { get; set; }
        public AAL AAL { get; set; }

        /// <summary>
        /// Both accessors turn null into NOT_DEFINED, so assigning null stores the marker text,
        /// while an empty string is kept unchanged.
        /// </summary>
        string m_AAM = NOT_DEFINED;
        public string AAM
        {
            get
            {
                return m_AAM ?? NOT_DEFINED;
            }
            set
            {
                m_AAM = value ?? NOT_DEFINED;
            }
        }

        string m_AAN = NOT_DEFINED;
        public string AAN
        {
            get
            {
                return m_AAN ?? NOT_DEFINED;
            }
            set
            {
                m_AAN = value ?? NOT_DEFINED;
            }
        }

        string m_AAO = NOT_DEFINED;
        public string AAO
        {
            get
            {
                return m_AAO ?? NOT_DEFINED;
            }
            set
            {
                m_AAO = value ?? NOT_DEFINED;
            }
        }

        string m_AAP = NOT_DEFINED;
        public string AAP
        {
            get
            {
                return m_AAP ?? NOT_DEFINED;
            }
            set
            {
                m_AAP = value ?? NOT_DEFINED;
            }
        }

        [XmlIgnore]
        public AAQ AAQ { get; set; }
        /// <summary>
        /// The enum is written by name through ToString. On reading, blank text maps to AAQ.A and a
        /// member name that Enum.TryParse recognises (case-sensitively) is taken. Enum.TryParse
        /// also accepts a numeric string even when no member has that value. Any other text, such
        /// as "xyz", falls back to AAQ.A, so a bad value never fails the read.
        /// </summary>
        [XmlElement("AAQ")]
        public string Xml_AAQ
        {
            get
            {
                return this.AAQ.ToString();
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    this.AAQ = AAQ.A;
                    return;
                }

                AAQ temp;
                if (Enum.TryParse(value, out temp))
                {
                    this.AAQ = temp;
                    return;
                }

                this.AAQ = AAQ.A;
            }
        }

        string m_ABA = NOT_DEFINED;
        public string ABA
        {
            get
            {
                return m_ABA ?? NOT_DEFINED;
            }
            set
            {
                m_ABA = value ?? NOT_DEFINED;
            }
        }

        public string ABB { get; set; }
        /// <summary>
        /// ABB is written only while this flag is true; when reading, the serializer sets it if the
        /// element is present.
        /// </summary>
        [XmlIgnore]
        public bool ABBSpecified { get; set; }
        public ABC ABC { get; set; }

        [XmlIgnore]
        public ABE ABE { get; set; }
        /// <summary>
        /// Follows the same rules as Xml_AAQ: blank or unrecognised text becomes ABE.A.
        /// </summary>
        [XmlElement("ABE")]
        public string Xml_ABE
        {
            get
            {
                return this.ABE.ToString();
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    this.ABE = ABE.A;
                    return;
                }

                ABE temp;
                if (Enum.TryParse(value, out temp))
                {
                    this.ABE = temp;
                    return;
                }

                this.ABE = ABE.A;
            }
        }

        [XmlIgnore]
        public DateTime? ABF { get; set; }
        /// <summary>
        /// Returning null while ABF is unset makes XmlSerializer omit the element; otherwise the
        /// date is written as year-month-day in the invariant culture. Parsing uses the current
        /// culture, and text that fails to parse leaves ABF as it was, including null.
        /// </summary>
        [XmlElement("ABF")]
        public string Xml_ABF
        {
            get
            {
                if (ABF == null) return null;
                return ((DateTime)ABF).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            set
            {
                DateTime temp;
                if (value != null && DateTime.TryParse(value, out temp))
                {
                    this.ABF = temp;
                }
            }
        }


        [XmlIgnore]
        public DateTime? ABG { get; set; }
        /// <summary>
        /// Writes only the time of day, so a value read from a bare time such as "08:15:00" takes
        /// the current date as its date part.
        /// </summary>
        [XmlElement("ABG")]
        public string Xml_ABG
        {
            get
            {
                if (ABG == null) return null;
                return ((DateTime)ABG).ToString("HH:mm:ss", CultureInfo.InvariantCulture);

            }
            set
            {
                DateTime temp;
                if (value != null && DateTime.TryParse(value, out temp))
                {
                    this.ABG = temp;
                }
            }
        }

        public ABH ABH { get; set; }

        /// <summary>
        /// Unlike its neighbours, ABI treats an empty string like null: assigning "" stores
        /// NOT_DEFINED, and the getter repeats the check so the value never reads back empty.
        /// </summary>
        string m_ABI = NOT_DEFINED;
        public string ABI
        {
            get
            {
                if (!string.IsNullOrEmpty(m_ABI))
                {
                    return m_ABI;
                }

                return NOT_DEFINED;
            }
            set
            {
                m_ABI = string.IsNullOrEmpty(value) ? NOT_DEFINED : value;
            }
        }

        string m_ABJ = NOT_DEFINED;
        public string ABJ
        {
            get
            {
                return m_ABJ ?? NOT_DEFINED;
            }
            set
            {
                m_ABJ = value ?? NOT_DEFINED;
            }
        }
        public ABK ABK { get; set; }
        public ABL ABL { get; set; }
        public ABM ABM { get; set; }
        string m_ABN = NOT_DEFINED;
        public string ABN
        {
            get
            {
                return m_ABN ?? NOT_DEFINED;
            }
            set
            {
                m_ABN = value ?? NOT_DEFINED;
            }
        }
        string m_ABO = NOT_DEFINED;
        public string ABO
        {
            get
            {
                return m_ABO ?? NOT_DEFINED;
            }
            set
            {
                m_ABO = value ?? NOT_DEFINED;
            }
        }

        public ABP ABP { get; set; }
        [XmlIgnore]
        public decimal ABQ { get; set; }
        /// <summary>
        /// Output has two decimals in the invariant culture, so 0.5 is written as "0.50"; null or
        /// unparsable input leaves ABQ unchanged.
        /// </summary>
        [XmlElement("ABQ")]
        public string Xml_ABQ
        {
            get
            {
                return ABQ.ToString("0.00", CultureInfo.InvariantCulture);
            }
            set
            {
                decimal temp;
                if (value != null && decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out temp))
                {
                    this.ABQ = temp;
                }
            }
        }
        public ABR ABR { get; set; }
        public string ABS { get; set; }
        public ABT ABT { get; set; }
        /// <summary>
        /// ABT stays out of the output until this flag is set to true; the serializer sets it when
        /// reading an ABT element.
        /// </summary>
        [XmlIgnore]
        public bool ABTSpecified { get; set; }
        public ACA ACA { get; set; }
        public string ACB { get; set; }

        public string ACC { get; set; }
        [XmlIgnore]
        public bool ACCSpecified { get; set; }

        public ACD ACD { get; set; }
        public ACE ACE { get; set; }

        /// <summary>
        /// ACE is created in the constructor, yet it stays out of the output until this flag is set
        /// to true.
        /// </summary>
        [XmlIgnore]
        public bool ACESpecified { get; set; }
        public ACF ACF { get; set; }

        /// <summary>
        /// As with ACE, the ACF object made in the constructor is written only once this flag is
        /// true.
        /// </summary>
        [XmlIgnore]
        public bool ACFSpecified { get; set; }

        [XmlIgnore]
        public int ACG { get; set; }
        /// <summary>
        /// ACG is written as a plain integer. The parse allows any invariant number style, so
        /// "12.00" reads as 12. "12.5" fails to parse and, like null or other bad text, leaves ACG
        /// unchanged.
        /// </summary>
        [XmlElement("ACG")]
        public string Xml_ACG
        {
            get
            {
                return ACG.ToString("0");
            }
            set
            {
                int temp;
                if (value != null && int.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out temp))
                {
                    this.ACG = temp;
                }
            }
        }
        [XmlIgnore]
        public decimal ACH { get; set; }
        /// <summary>
        /// Uses the same two-decimal invariant round trip as Xml_ABQ; a failed parse keeps the
        /// previous ACH.
        /// </summary>
        [XmlElement("ACH")]
        public string Xml_ACH
        {
            get
            {
                return ACH.ToString("0.00", CultureInfo.InvariantCulture);
            }
            set
            {
                decimal temp;
                if (value != null && decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out temp))
                {
                    this.ACH = temp;
                }
            }
        }

        [XmlIgnore]
        public decimal ACI { get; set; }
        [XmlElement("ACI")]
        public string Xml_ACI
        {
            get
            {
                return ACI.ToString("0.00", CultureInfo.InvariantCulture);
            }
            set
            {
                decimal temp;
                if (value != null && decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out temp))
                {
                    this.ACI = temp;
                }
            }
        }

        public ACJ ACJ { get; set; }
        public ACK ACK { get; set; }
        public string ACL { get; set; }
        [XmlIgnore]
        public bool ACLSpecified { get; set; }
        [XmlIgnore]
        public ACM ACM { get; set; }
        /// <summary>
        /// Uses the same mapping as Xml_AAQ: blank or unrecognised text becomes ACM.A.
        /// </summary>
        [XmlElement("ACM")]
        public string Xml_ACM
        {
            get
            {
                return this.ACM.ToString();
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    this.ACM = ACM.A;
                    return;
                }

                ACM temp;
                if (Enum.TryParse(value, out temp))
                {
                    this.ACM = temp;
                    return;
                }

                this.ACM = ACM.A;
            }
        }
        public ACN ACN { get; set; }
        public ADA ADA { get; set; }
        public ADB ADB { get; set; }
        public ADC ADC { get; set; }
        /// <summary>
        /// ADE has no NOT_DEFINED fallback and may be null; it is written only while ADESpecified
        /// is true.
        /// </summary>
        string m_ADE;
        public string ADE
        {
            get
            {
                return m_ADE;
            }
            set
            {
                m_ADE = value;
            }
        }
        [XmlIgnore]
        public bool ADESpecified { get; set; }

        /// <summary>
        /// Each observation becomes its own DIRECT_OPTICAL_PIPELINE_OBSERVATION element inside the
        /// record, with no wrapping element.
        /// </summary>
        [XmlElement("DIRECT_OPTICAL_PIPELINE_OBSERVATION")]
        public List<DirectOpticalPipelineObservation> DirectOpticalPipelineObservation { get; set; }
    }
}
