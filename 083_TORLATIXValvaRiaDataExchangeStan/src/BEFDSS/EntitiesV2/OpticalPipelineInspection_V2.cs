/*
 * Describes one optical pipeline inspection for XmlSerializer, generic over the observation type T
 * that fills its repeated DIRECT_OPTICAL_PIPELINE_OBSERVATION elements. Many sub-entities are
 * created with defaults, and several strings fall back to "Not defined", so those elements appear
 * even when the source data lacks them. Typed dates, times and numbers sit beside string
 * properties that format and parse the element text. ShouldSerialize methods and Specified flags
 * decide which optional elements are written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Globalization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2
{
    /// <summary>
	/// In some entities it is asserted that all mandatory attributes are set automatically basically because they are empty
	/// </summary>
	[Serializable()]
	public class OpticalPipelineInspection_V2<T>
	{
		/// <summary>
		/// Fallback text for AAM, AAN, ABA, ABJ, ABN and ABO, whose getters and setters both turn
		/// null into this value.
		/// </summary>
		public const string NOT_DEFINED = "Not defined";

		private string m_ABI = NOT_DEFINED;

		/// <summary>
		/// A default ABR is built with the ABR_CODE1_2 choice, so an ABR element is written even
		/// when none is assigned.
		/// </summary>
		public Entities.ABR ABR { get; set; } = new Entities.ABR
		{
			Item = Entities.Base_CodeWithGeneralRemark.Create(string.Empty),
			ABRCodeElementName = Entities.ABRCodeChoiceType.ABR_CODE1_2
		};

		public OpticalPipelineInspection_V2()
		{
			// Starts empty so observations can be added without a null check.
			DirectOpticalPipelineObservation = new List<T>();
		}

		[XmlElement("INSPECTION_IDNR")]
		public string InspectionIdnr { get; set; }

		[XmlElement("FULL_POSITIONING_FINDING")]
		public FullPositioningFinding_V2 PositioningFinding { get; set; }

		public string AAJ { get; set; }

		public Entities.AAK AAK { get; set; }

		/// <summary>
		/// Defaulted instance; ABC, ABH, ABK, ABL, ABM, ABP, ACA, ACD, ACK, ACN, ADB and ADC are
		/// also created up front.
		/// </summary>
		public Entities.AAL AAL { get; set; } = new Entities.AAL();

		private string m_AAM = NOT_DEFINED;
		public string AAM
		{
			// The getter checks for null as well, although the setter never stores null.
			get { return m_AAM ?? NOT_DEFINED; }
			set { m_AAM = value ?? NOT_DEFINED; }
		}

		private string m_AAN = NOT_DEFINED;
		public string AAN
		{
			get { return m_AAN ?? NOT_DEFINED; }
			set { m_AAN = value ?? NOT_DEFINED; }
		}

		public string AAO { get; set; }

		public string AAP { get; set; }

		public Entities.AAQ AAQ { get; set; }

		private string m_ABA = NOT_DEFINED;
		public string ABA
		{
			get { return m_ABA ?? NOT_DEFINED; }
			set { m_ABA = value ?? NOT_DEFINED; }
		}

		public string ABB { get; set; }
		/// <summary>
		/// XmlSerializer writes ABB only while this is true and sets it on reading the element;
		/// ADESpecified does the same for ADE.
		/// </summary>
		[XmlIgnore]
		public bool ABBSpecified { get; set; }

		public Entities.ABC ABC { get; set; } = new Entities.ABC();

		public Entities.ABE ABE { get; set; }

        [XmlIgnore]
        public DateTime ABF { get; set; }

        [XmlElement("ABF")]
        public string Xml_ABF
        {
            // Only the date is written, for example "2020-05-01", in the invariant culture's
            // Gregorian calendar.
            get { return ABF.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); }
            set
            {
                // Parsed with the current culture; null or unparsable text keeps the previous
                // date, which starts at DateTime.MinValue and is written as "0001-01-01".
                if (value != null && DateTime.TryParse(value, out DateTime d))
                {
                    ABF = d;
                }
            }
        }

        [XmlIgnore]
        public DateTime ABG { get; set; }

        [XmlElement("ABG")]
        public string Xml_ABG
        {
            // Only the time of day is written, e.g. "14:05:00".
            get { return ABG.ToString("HH:mm:ss", CultureInfo.InvariantCulture); }
            set
            {
                // Parsed with the current culture; failures leave the previous value.
                if (value != null && DateTime.TryParse(value, out DateTime d))
                {
                    ABG = d;
                }
            }
        }

        public Entities.ABH ABH { get; set; } = new Entities.ABH();

        public ABI_V2 ABI { get; set; }

		private string m_ABJ = NOT_DEFINED;
		public string ABJ
		{
			get { return m_ABJ ?? NOT_DEFINED; }
			set { m_ABJ = value ?? NOT_DEFINED; }
		}

		public Entities.ABK ABK { get; set; } = new Entities.ABK();

		public Entities.ABL ABL { get; set; } = new Entities.ABL();

		public Entities.ABM ABM { get; set; } = new Entities.ABM();

		private string m_ABN = NOT_DEFINED;
		public string ABN
		{
			get { return m_ABN ?? NOT_DEFINED; }
			set { m_ABN = value ?? NOT_DEFINED; }
		}

		private string m_ABO = NOT_DEFINED;
		public string ABO
		{
			get { return m_ABO ?? NOT_DEFINED; }
			set { m_ABO = value ?? NOT_DEFINED; }
		}

		public Entities.ABP ABP { get; set; } = new Entities.ABP();

        [XmlIgnore]
		public decimal ABQ { get; set; }

        [XmlElement("ABQ")]
        public string Xml_ABQ
        {
            // Always written with two decimals, e.g. 0 gives "0.00".
            get { return ABQ.ToString("0.00", CultureInfo.InvariantCulture); }
            set
            {
                if(value != null &&
                    decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal n))
                {
                    ABQ = n;
                }
            }
        }

        [XmlIgnore]
        public string ABS { get; set; }

        [XmlElement("ABS")]
        public string Xml_ABS
        {
            // Null maps to "-" in both directions, so the element is never missing.
            get { return ABS ?? "-"; }
            set { ABS = value ?? "-"; }
        }

		public Entities.ABT ABT { get; set; }
		public bool ShouldSerializeABT()
		{
			// ABT is never written, whatever its value.
			return false;
		}

		public Entities.ACA ACA { get; set; } = new Entities.ACA();

		/// <summary>
		/// Always written, including 0.
		/// </summary>
		public int ACB { get; set; }

		public int ACC { get; set; }
		public bool ShouldSerializeACC()
		{
			// Written only when non-zero, so negative values are written too.
			return ACC != 0;
		}

		public Entities.ACD ACD { get; set; } = new Entities.ACD();

		public Entities.ACE ACE { get; set; }

		public Entities.ACF ACF { get; set; }

        [XmlIgnore]
        public int ACG { get; set; }

        [XmlElement("ACG")]
        public string Xml_ACG
        {
            // Plain digits without separators, e.g. 7 gives "7"; on reading, failures keep the
            // previous count.
            get { return ACG.ToString("0"); }
            set
            {
                if (value != null &&
                    int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out int n))
                {
                    ACG = n;
                }
            }
        }

        public bool ShouldSerializeXml_ACG()
        {
            // Written only above 1, so both 0 and 1 are omitted.
            return ACG > 1;
        }

        [XmlIgnore]
        public decimal ACH { get; set; }

        [XmlElement("ACH")]
        public string Xml_ACH
        {
            // Two decimals in the invariant culture, e.g. 1.2 gives "1.20".
            get { return ACH.ToString("0.00",CultureInfo.InvariantCulture); }
            set
            {
                if (value != null &&
                    decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal n))
                {
                    ACH = n;
                }
            }
        }
        public bool ShouldSerializeXml_ACH()
        {
            // Only positive values are written, so 0 and negatives are omitted; ACI follows the
            // same rule.
            return ACH > (decimal)0.00;
        }

        [XmlIgnore]
        public decimal ACI { get; set; }

        [XmlElement("ACI")]
        public string Xml_ACI
        {
            get { return ACI.ToString("0.00", CultureInfo.InvariantCulture); }
            set
            {
                if (value != null &&
                    decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal n))
                {
                    ACI = n;
                }
            }
        }
        public bool ShouldSerializeXml_ACI()
        {
            return ACI > (decimal)0.00;
        }

        public Entities.ACJ ACJ { get; set; }

        public Entities.ACK ACK { get; set; } = new Entities.ACK();

		public string ACL { get; set; }

        public Entities.ACM ACM { get; set; }

        public Entities.ACN ACN { get; set; } = new Entities.ACN();

        public Entities.ADA ADA { get; set; }

        public Entities.ADB ADB { get; set; } = new Entities.ADB();

        public Entities.ADC ADC { get; set; } = new Entities.ADC();

        public string ADE { get; set; }
        [XmlIgnore]
        public bool ADESpecified { get; set; }
        
        /// <summary>
        /// Each T becomes one element with this name, with no wrapping list element.
        /// </summary>
        [XmlElement("DIRECT_OPTICAL_PIPELINE_OBSERVATION")]
        public List<T> DirectOpticalPipelineObservation { get; set; }
    }
}
