using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities;
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2
{
    /// <summary>
    /// A inspection is the result of applying an examination method (<see cref="ABEABE_CODE1_1"/>) involving direct vision, remote viewing or point measurement
    /// at a location along the pipeline during a specific time interval. Data are expressed using the optical pipeline inspection.
    /// This may include one or more of the following examination methods (C1) specified in B4.2 and involves use of one or more access points.
    /// </summary>
    /// <remarks>
    /// Data elements to be transferred in the OPTICAL_PIPELINE_INSPECTION
    /// <list type="bullet">
    /// <item>
    /// <term>INSPECTION_IDNR: ValvaRia internal ID to identify and update inspections in import-files.</term>
    /// <description>ISC/V2</description>
    /// </item>
    /// <item>
    /// <term>AAJ: Street</term>
    /// <description>Address - GENERAL file</description>
    /// </item>
    /// <item>
    /// <term>AAL: Locality</term>
    /// <description>Address - GENERAL file</description>
    /// </item>
    /// <item>
    /// <term>AAM: Client</term>
    /// <description>Address - GENERAL file</description>
    /// </item>
    /// <item>
    /// <term>AAN: Contact party</term>
    /// <description>Address - GENERAL file</description>
    /// </item>
    /// <item>
    /// <term>AAO: District</term>
    /// <description>Address - PIPELINE_INVENTORY_DATA</description>
    /// </item>
    /// <item>
    /// <term>AAP: Drainage area</term>
    /// <description>Address - PIPELINE_INVENTORY_DATA</description>
    /// </item>
    /// <item>
    /// <term>AAQ: Ownership</term>
    /// <description>Type of location - GENERAL file</description>
    /// </item>
    /// <item>
    /// <term>ABA: Investigation standard</term>
    /// <description>Metadata concerning inspection - specified in B4.1 &lt; ../Chapter%20B/B%2004.xhtml &gt; __</description>
    /// </item>
    /// <item>
    ///     <term>ABB: Company</term>
    ///     <description>Metadata concerning inspection - GENERAL file</description>
    /// </item>
    /// <item>
    ///     <term>ABC: Axial reference number</term>
    ///     <description>Metadata concerning inspection - GENERAL file</description>
    /// </item>
    /// <item>
    ///     <term>ABE: Examination method</term>
    ///     <description>Metadata concerning inspection - specified in B4.2_BEFDSS &lt; ../Chapter%20B/B%2004.xhtml &gt; __</description>    
    /// </item>
    /// <item>
    ///     <term>ABJ: Job number</term>
    ///     <description>Metadata concerning inspection - GENERAL file</description>    
    /// </item>
    /// <item>
    ///     <term>ABP: Purpose of inspection</term>
    ///     <description>Metadata concerning inspection - specified in B4.3 &lt; ../Chapter%20B/B%2004.xhtml &gt; __</description>    
    /// </item>
    /// <item>
    ///     <term>ABQ: Length of pipe inspected</term>
    ///     <description>Length of inspected section</description>    
    /// </item>
    /// <item>
    ///     <term>ACA: Shape of cross section</term>
    ///     <description>Pipe indormation - specified in B4.4 &lt; ../Chapter%20B/B%2004.xhtml#Table%20B4.4.1-1 &gt; __</description>    
    /// </item>
    /// <item>
    ///     <term>ACB: Pipe dimension 1</term>
    ///     <description>Pipe indormation - specified in B4.4.1</description>    
    /// </item>
    /// <item>
    ///     <term>ACC: Pipe dimension 2 <strong>[=0 IF AC1='1']</strong></term>
    ///     <description>Pipe indormation - specified in B4.4.1</description>    
    /// </item>
    /// <item>
    ///     <term>ACD: Pipe material</term>
    ///     <description>Pipe indormation - specified in B4.4.3 &lt; ../Chapter%20B/B%2004.xhtml#Table%20B4.4.3-1 &gt; __</description>    
    /// </item>
    /// <item>
    ///     <term>ACE: Inner lining of pipe </term>
    ///     <description>Repair information - specified in B4.5.1 &lt; ../Chapter%20B/B%2004.xhtml#Table%20B4.5.1-1 &gt; __</description>    
    /// </item>
    /// <item>
    ///     <term>ACF: Repair material</term>
    ///     <description>Repair information - specified in B4.5.2 &lt; ../Chapter%20B/B%2004.xhtml#Table%20B4.4.3-1 &gt; __</description>    
    /// </item>
    /// <item>
    ///     <term>ACG: Length of repair</term>
    ///     <description>Repair information </description>    
    /// </item>
    /// <item>
    ///     <term>ACH: Depth to pipe crown at the upper end of the pipe segment</term>
    ///     <description>Vertical assessment B4.1</description>    
    /// </item>
    /// <item>
    ///     <term>ACI: Depth to invert</term>
    ///     <description>Vertical assessment B4.1</description>    
    /// </item>
    /// <item>
    ///     <term>ACJ: Type of sewer section</term>
    ///     <description>Sewer section specific information - specified in B4.5.3 &lt; ../Chapter%20B/B%2004.xhtml#Table%20B4.5.3-1 &gt; __</description>   
    /// </item>
    /// <item>
    /// <term>ACK: Use of sewer</term>
    /// <description>Sewer section specific information - specified in B4.5.4 &lt; ../Chapter%20B/B%2004.xhtml#Table%20B4.5.4-1 &gt; __</description>
    /// </item>
    /// <item>
    /// <term>ACL: Importance of sewer</term>
    /// <description>Sewer section specific information - specified in B4.5.5 &lt; ../Chapter%20B/B%2004.xhtml#Table%20B4.5.5-1 &gt; __</description>
    /// </item>
    /// <item>
    /// <term>ACN: Year of construction</term>
    /// <description>Sewer section specific information - specified in B4.5.6 &lt; ../Chapter%20B/B%2004.xhtml#Table%20B4.5.6-1 &gt; __</description>
    /// </item> 
    /// <item>
    /// <term>ADE: Copyright information concernig report and media (full video) from buyer.</term>
    /// <description>Report and video, not covered by standard.</description>
    /// </item>
    /// <item>
    /// <term>FULL_POSITIONING_FINDING: See subclause B4.7 "<seealso cref="FullPositioningFinding_V2"/>"</term>
    /// <description>Sewer section identification - specified in "Table F.1"</description>
    /// </item>
    /// </list>
    /// </remarks>
    [Serializable()]
    public class OpticalPipelineInspection_V2_IDP
    {
        /// <summary>
        /// Placeholder returned for AAM, AAN, ABA and ABJ instead of null.
        /// </summary>
        public const string NOT_DEFINED = "Not defined";

        /// <summary>
        /// Initialised to the placeholder so an element absent from the XML still reads as
        /// NOT_DEFINED.
        /// </summary>
        string m_AAM = NOT_DEFINED;
        string m_AAN = NOT_DEFINED;
        string m_ABA = NOT_DEFINED;
        string m_ABJ = NOT_DEFINED;

        /// <summary>
        /// Defaults ensure choice elements are never null after deserialisation, so mapping code
        /// can read their Item without a null check on the wrapper.
        /// </summary>
        public OpticalPipelineInspection_V2_IDP()
        {
            // ctor for element assignment as default value - otherwise the initial value would be empty.
            AAL = new Entities.AAL();
            AAQ = Entities.AAQ.A;
            ABC = new Entities.ABC();
            ABE = Entities.ABE.A;
            ABP = new Entities.ABP();
            ACA = new Entities.ACA();
            ACD = new Entities.ACD();
            ACE = new Entities.ACE();
            ACF = new Entities.ACF();
            ACJ = Entities.ACJ.A;
            ACK = new Entities.ACK();
            ACM = Entities.ACM.A;
            ACN = new Entities.ACN();
        }

        //! Mandatory item
        //! Required item from position 37 to 251
        [XmlElement("INSPECTION_IDNR")]
        public string InspectionIdnr { get; set; }

        [XmlElement("FULL_POSITIONING_FINDING")]
        public FullPositioningFinding_V2 FullPositioningFinding { get; set; }

        public string AAJ { get; set; }

        public Entities.AAL AAL { get; set; }

        public string AAM
        {
            get
            {
                // Null assignments are turned into the placeholder, so this getter never returns
                // null.
                return m_AAM ?? NOT_DEFINED;
            }
            set
            {
                m_AAM = value ?? NOT_DEFINED;
            }
        }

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

        public string AAO { get; set; }

        public string AAP { get; set; }

        public Entities.AAQ AAQ { get; set; }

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

        public Entities.ABC ABC { get; set; }

        public Entities.ABE ABE { get; set; }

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

        public Entities.ABP ABP { get; set; }

        /// <summary>
        /// Kept out of serialisation; the string property below carries the XML value.
        /// </summary>
        [XmlIgnore]
        public decimal ABQ { get; set; }

        // TEMP Ignore - Construct value by Formatting with InvariantCulture to align with ValvaRia numbering convention
        [XmlElement("ABQ")]
        public string Xml_ABQ
        {
            get
            {
                // Always two decimals with a dot, e.g. 12.5 is written as "12.50" whatever the
                // current culture.
                return ABQ.ToString("0.00", CultureInfo.InvariantCulture);
            }
            set
            {
                // Unparsable or empty text is ignored and the previous value, 0 by default, stays.
                if (!string.IsNullOrEmpty(value) && decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal result))
                    ABQ = result;
            }
        }

        public Entities.ACA ACA { get; set; }

        public int ACB { get; set; }

        //ACC: Pipe crossection dimension 2 ACC=0 IF AC1 = 1 
        public int ACC { get; set; }

        /// <remarks>
        /// If value of ACC is "0", the attribute value is not written in serialized XML output
        /// </remarks>
        public bool ShouldSerializeACC()
        {
            // ACC of 0 is omitted from the output, matching the rule that dimension 2 is 0 for the
            // single-dimension shape.
            return (ACC != 0);
        }

        public Entities.ACD ACD { get; set; }

        public Entities.ACE ACE { get; set; }

        public Entities.ACF ACF { get; set; }

        [XmlIgnore]
        public int ACG { get; set; }

        [XmlElement("ACG")]
        public string Xml_ACG
        {
            get
            {
                // Written without decimals, e.g. 7 becomes "7".
                return ACG.ToString("0");
            }
            set
            {
                // Invalid input leaves ACG unchanged instead of throwing.
                if (!string.IsNullOrEmpty(value) && int.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out int result))
                    ACG = result;
            }
        }
        /// <summary>
        /// If value of "ACG" is &lt;= 0, the attribute value is not written in serialized XML output
        /// </summary>
        public bool ShouldSerializeXml_ACG()
        {
            // Values of 0 and below are omitted from the output.
            return (ACG > 0);
        }

        //ACH: Depth to crown of pipe 
        [XmlIgnore]
        public decimal ACH { get; set; }

        [XmlElement("ACH")]
        public string Xml_ACH
        {
            get
            {
                return ACH.ToString("0.00", CultureInfo.InvariantCulture);
            }
            set
            {
                if (!string.IsNullOrEmpty(value) && decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal result))
                    ACH = result;
            }
        }
        /// <summary>
        /// If value of "ACH" is = 0, the attribute value is not written in serialized XML output
        /// </summary>
        public bool ShouldSerializeXml_ACH()
        {
            // Zero and negative depths are omitted from the output.
            return (ACH > 0);
        }

        //ACI: Depth to invert 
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
                if (!string.IsNullOrEmpty(value) && decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal result))
                    ACI = result;
            }
        }
        /// <summary>
        /// If value of ACI is = 0, the attribute value is not written in serialized XML output
        /// </summary>
        public bool ShouldSerializeXml_ACI()
        {
            // Zero and negative depths are omitted from the output.
            return (ACI > 0);
        }

        public Entities.ACJ ACJ { get; set; }

        public Entities.ACK ACK { get; set; }

        public string ACL { get; set; }
        
        public Entities.ACM ACM { get; set; }
        
        public Entities.ACN ACN { get; set; }

        public string ADE { get; set; }
    }
}
