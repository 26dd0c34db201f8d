/*
 * Holds one manhole inspection record as a tree of child objects that XmlSerializer writes to XML
 * and reads back. Plain values go through string-typed Xml_ wrappers. These wrappers write numbers
 * and dates in fixed invariant formats and keep the old value when input text does not parse. Many
 * text members fall back to the NOT_DEFINED constant instead of null. The bool members ending in
 * Specified, together with ShouldSerializeCCR, decide which optional elements are written. The
 * constructor creates the observation list and a set of child objects before any property is
 * touched.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    [Serializable]
    public class OpticalManholeInspection
    {
        /// <summary>
        /// Creates the list and these child objects up front, so callers can fill their fields
        /// without null checks; members not created here keep their default values.
        /// </summary>
        public OpticalManholeInspection()
        {
            DirectOpticalManholeObservation = new List<EntitiesV2.DirectOpticalManholeObservation_V2>();
            CAR = new CAR();
            CBD = new CBD();
            CDC = new CDC();
            CDB = new CDB();
            CCN = new ACN();
            CCK = new CCK();
            CCD = new CCD();
            TALVAVAN = new TALVAVAN();
            CCO = new CCO();
            CCP = new CCP();
            CCS = new CCS();
            CBE = new CBE();
            CBP = new CBP();
            CBM = new CBM();
            CBL = new CBL();
            CBK = new CBK();
            CBH = new ABH();
            CBC = new CBC();
            CAL = new CAL();
        }
        /// <summary>
        /// Replaces null in the guarded string properties below, so reading them never yields null.
        /// </summary>
        public const string NOT_DEFINED = "Not defined";
        [XmlElement("INSPECTION_IDNR")]
        public string InspectionIdnr { get; set; }
        [XmlElement("FULL_POSITIONING_FINDING")]
        public FullPositioningFindingManhole PositioningFinding { get; set; }
        public string CAJ { get; set; }
        public CAL CAL { get; set; }
        /// <summary>
        /// Starts at NOT_DEFINED, and both accessors turn null into it, so assigning null stores
        /// the marker text; an empty string is kept as it is.
        /// </summary>
        string m_CAM = NOT_DEFINED;
        public string CAM
        {
            get
            {
                return m_CAM ?? NOT_DEFINED;
            }
            set
            {
                m_CAM = value ?? NOT_DEFINED;
            }
        }
        string m_CAN = NOT_DEFINED;
        public string CAN
        {
            get
            {
                return m_CAN ?? NOT_DEFINED;
            }
            set
            {
                m_CAN = value ?? NOT_DEFINED;
            }
        }
        string m_CAO = NOT_DEFINED;
        public string CAO
        {
            get
            {
                return m_CAO ?? NOT_DEFINED;
            }
            set
            {
                m_CAO = value ?? NOT_DEFINED;
            }
        }
        string m_CAP = NOT_DEFINED;
        public string CAP
        {
            get
            {
                return m_CAP ?? NOT_DEFINED;
            }
            set
            {
                m_CAP = value ?? NOT_DEFINED;
            }
        }
        public AAQ CAQ { get; set; }
        public CAR CAR { get; set; }
        [XmlIgnore]
        public decimal CAS { get; set; }
        /// <summary>
        /// XmlSerializer reads and writes CAS through this string. The getter rounds to two
        /// decimals in the invariant culture, so 12.3456 is written as "12.35". The setter accepts
        /// any invariant number style, such as "1,250.5". Null or unparsable text leaves CAS
        /// unchanged.
        /// </summary>
        [XmlElement("CAS")]
        public string Xml_CAS
        {
            get
            {
                return CAS.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            }
            set
            {
                decimal temp;
                if (value != null && decimal.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out temp))
                {
                    this.CAS = temp;
                }
            }
        }
        string m_CBA = NOT_DEFINED;
        public string CBA
        {
            get
            {
                return m_CBA ?? NOT_DEFINED;
            }
            set
            {
                m_CBA = value ?? NOT_DEFINED;
            }
        }
        public string CBB { get; set; }
        [XmlIgnore]
        public bool CBBSpecified { get; set; }
        public CBC CBC { get; set; }
        public CBD CBD { get; set; }
        public CBE CBE { get; set; }
        [XmlIgnore]
        public DateTime CBF { get; set; }
        [XmlElement("CBF")]
        public string Xml_CBF
        {
            get
            {
                // Uses the invariant culture's Gregorian calendar; an unset value writes as "0001-01-01".
                return CBF.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
            }
            set
            {
                DateTime temp;
                // Unlike the fixed-format write above, parsing uses the current culture, and text
                // that fails to parse leaves CBF as it was.
                if (value != null && DateTime.TryParse(value, out temp))
                {
                    this.CBF = temp;
                }
            }
        }
        [XmlIgnore]
        public DateTime CBG { get; set; }
        [XmlElement("CBG")]
        public string Xml_CBG
        {
            get
            {
                // Only the time of day is written, so the date part of CBG is lost on output;
                // reading a bare time such as "14:30:00" gives that time on the current date.
                return CBG.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            }
            set
            {
                DateTime temp;
                if (value != null && DateTime.TryParse(value, out temp))
                {
                    this.CBG = temp;
                }
            }
        }
        public ABH CBH { get; set; }

        /// <summary>
        /// Has no default: CBI stays null until assigned, and XmlSerializer leaves out a null
        /// element.
        /// </summary>
        EntitiesV2.ABI_V2 m_CBI;
        public EntitiesV2.ABI_V2 CBI
        {
            get
            {
                return m_CBI;
            }
            set
            {
                m_CBI = value;
            }
        }
        string m_CBJ = NOT_DEFINED;
        public string CBJ
        {
            get
            {
                return m_CBJ ?? NOT_DEFINED;
            }
            set
            {
                m_CBJ = value ?? NOT_DEFINED;
            }
        }
        public CBK CBK { get; set; }
        public CBL CBL { get; set; }
        public CBM CBM { get; set; }
        string m_CBN = NOT_DEFINED;
        public string CBN
        {
            get
            {
                return m_CBN ?? NOT_DEFINED;
            }
            set
            {
                m_CBN = value ?? NOT_DEFINED;
            }
        }
        string m_CBO = NOT_DEFINED;
        public string CBO
        {
            get
            {
                return m_CBO ?? NOT_DEFINED;
            }
            set
            {
                m_CBO = value ?? NOT_DEFINED;
            }
        }
        public CBP CBP { get; set; }
        public CBR CBR { get; set; }
        public string CBS { get; set; }
        public CBT CBT { get; set; }
        public TALVAVAN TALVAVAN { get; set; }
        public Base_ValueMM CCB { get; set; }

        public Base_ValueMM CCC { get; set; }
        [XmlIgnore]
        public bool CCCSpecified { get; set; }
        public CCD CCD { get; set; }
        public Base_ValueMM CCG { get; set; }
        public CCK CCK { get; set; }
        public string CCL { get; set; }
        public ACM CCM { get; set; }
        public ACN CCN { get; set; }
        public CCO CCO { get; set; }
        public CCP CCP { get; set; }
        public Base_ValueMM CCQ { get; set; }
        public Base_ValueMM CCR { get; set; }
        /// <summary>
        /// XmlSerializer calls this to decide whether to write CCR. It is written only when CCR is
        /// present and its VALUE_MM is above 1, so a value of 1 or less is dropped from output even
        /// when set.
        /// </summary>
        public bool ShouldSerializeCCR()
        {
            return CCR != null && CCR.VALUE_MM > 1;
        }
        public CCS CCS { get; set; }
        public CCT CCT { get; set; }
        [XmlElement("CDA")]
        public ADA CDA { get; set; }
        public CDB CDB { get; set; }
        public CDC CDC { get; set; }
        public CDD CDD { get; set; }
        /// <summary>
        /// Unlike the NOT_DEFINED strings, CDE has no fallback and may be null; it is written only
        /// while CDESpecified is true.
        /// </summary>
        string m_CDE;
        public string CDE
        {
            get
            {
                return m_CDE;
            }
            set
            {
                m_CDE = value;
            }
        }
        [XmlIgnore]
        public bool CDESpecified { get; set; }

        /// <summary>
        /// Each list item becomes its own DIRECT_MANHOLE_OBSERVATION element directly inside this
        /// record, with no wrapping list element.
        /// </summary>
        [XmlElement("DIRECT_MANHOLE_OBSERVATION")]
        public List<EntitiesV2.DirectOpticalManholeObservation_V2> DirectOpticalManholeObservation { get; set; }
    }
}
