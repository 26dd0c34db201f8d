/*
 * Models a stationary inspection document for XmlSerializer. The INSPECTION root owns one
 * PIPELINE, which holds a list of STATIONARY_OPTICAL_PIPELINE_INSPECTION entries whose
 * observations are StationaryOpticalPipelineObservation_V2. The constructors create the pipeline
 * and its list, so a new model can be filled without null checks. Each observation keeps typed
 * values (a decimal location and a DateTime video time) and exposes string Xml_ properties that
 * format and parse them with fixed patterns. The coded finding travels as one object whose element
 * name is chosen by ItemElementName.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2
{
    // Hoofdstuk C van EEW-R 2019: Opmaak stationaire inspecties
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("INSPECTION", Namespace = "http://www.brrc.be", IsNullable = false)]
    public class StationaryInspectionStandardModel_V2
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "schemaLocation", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string SchemaLocation { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PIPELINE")]
        public StationaryPipeline_V2 Pipeline { get; set; }

        /// <summary>
        /// Because the pipeline is created here, reading a document without a PIPELINE element
        /// still leaves Pipeline non-null. A freshly built model is also ready to take inspections.
        /// </summary>
        public StationaryInspectionStandardModel_V2()
        {
            this.Pipeline = new StationaryPipeline_V2();
        }
    }

    /// <summary>
    /// Fixes the element names for an observation in a stationary inspection and stores the coded
    /// finding in a single field.
    /// </summary>
    public class StationaryOpticalPipelineObservation_V2 : IOpticalPipelineObservation_V2
    {
        /// <summary>
        /// Backing store for ItemCommonOpCode. Item reads and writes this same field, so both
        /// properties always show one value.
        /// </summary>
        private object m_anyOpCode;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OBSERVATION_IDNR")]
        public string ObservationIdnr { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("INSPECTION_IDNR")]
        public string InspectionIdnr { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public decimal LongitudinalLocation { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LONGITUDINAL_LOCATION")]
        public string Xml_LongitudinalLocation
        {
            // Always writes two decimals in invariant culture, so 12.3 becomes "12.30" and an
            // unset location becomes "0.00". Since the getter never returns null,
            // LONGITUDINAL_LOCATION is always written, whatever LongitudinalLocationSpecified
            // holds.
            get { return LongitudinalLocation.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture); }
            set 
            {
                // A null value, or text that does not parse, leaves LongitudinalLocation as it was
                // (0 on a new object). NumberStyles.Any accepts forms such as "1,234.5" or " 12.5
                // ". Reading never sets LongitudinalLocationSpecified.
                if (value != null)
                    if (decimal.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var res))
                    {
                        LongitudinalLocation = res;
                    }
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LongitudinalLocationSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CONTINUOUS_DEFECT")]
        public DIRECT_OPTICAL_PIPELINE_OBSERVATIONCONTINUOUS_DEFECT ContinuousDefect { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ContinuousDefectSpecified { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("JOINT")]
        [System.ComponentModel.DefaultValueAttribute(null)]
        public DIRECT_OPTICAL_PIPELINE_OBSERVATIONJOINT? Joint { get; set; }

        /// <summary>
        /// XmlSerializer calls ShouldSerializeJoint by name before writing JOINT, so the element is
        /// omitted while Joint is null. When a document has no JOINT, Joint stays null.
        /// </summary>
        public bool ShouldSerializeJoint()
        {
            return Joint != null;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PHOTO_REF")]
        public string PhotoRef { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("VIDEO_REF")]
        public string Xml_VideoRef
        {
            // Writes only the time of day on a 24-hour clock and drops the date, so 01:02:03 on
            // any date gives "01:02:03". A VideoRef that was never set writes "00:00:00".
            get { return VideoRef.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture); }
            // Parses with the current culture, and null or unparsable text leaves VideoRef
            // unchanged. A time-only string such as "01:02:03" parses to that time on the current
            // date.
            set { if (DateTime.TryParse(value, out DateTime res)) VideoRef = res; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DateTime VideoRef { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        [System.Xml.Serialization.XmlElementAttribute("AEA", typeof(AEA))]
        [System.Xml.Serialization.XmlElementAttribute("AEB", typeof(AEB))]
        [System.Xml.Serialization.XmlElementAttribute("AEC", typeof(AEC))]
        [System.Xml.Serialization.XmlElementAttribute("AED", typeof(AED))]
        [System.Xml.Serialization.XmlElementAttribute("AEE", typeof(AEE))]
        [System.Xml.Serialization.XmlElementAttribute("AEF", typeof(AEF))]
        [System.Xml.Serialization.XmlElementAttribute("AEG", typeof(AEG))]
        [System.Xml.Serialization.XmlElementAttribute("BAA", typeof(BAA))]
        [System.Xml.Serialization.XmlElementAttribute("BAB", typeof(BAB))]
        [System.Xml.Serialization.XmlElementAttribute("BAC", typeof(BAC))]
        [System.Xml.Serialization.XmlElementAttribute("BAD", typeof(BAD))]
        [System.Xml.Serialization.XmlElementAttribute("BAE", typeof(BAE))]
        [System.Xml.Serialization.XmlElementAttribute("BAF", typeof(BAF))]
        [System.Xml.Serialization.XmlElementAttribute("BAG", typeof(BAG))]
        [System.Xml.Serialization.XmlElementAttribute("BAH", typeof(BAH))]
        [System.Xml.Serialization.XmlElementAttribute("BAI", typeof(BAI))]
        [System.Xml.Serialization.XmlElementAttribute("BAJ", typeof(BAJ))]
        [System.Xml.Serialization.XmlElementAttribute("BAK", typeof(BAK))]
        [System.Xml.Serialization.XmlElementAttribute("BAL", typeof(BAL))]
        [System.Xml.Serialization.XmlElementAttribute("TALLETRA", typeof(TALLETRA))]
        [System.Xml.Serialization.XmlElementAttribute("BAN", typeof(BAN))]
        [System.Xml.Serialization.XmlElementAttribute("BAO", typeof(BAO_V2))]
        [System.Xml.Serialization.XmlElementAttribute("BAP", typeof(BAP_V2))]
        [System.Xml.Serialization.XmlElementAttribute("BBA", typeof(BBA))]
        [System.Xml.Serialization.XmlElementAttribute("BBB", typeof(BBB))]
        [System.Xml.Serialization.XmlElementAttribute("BBC", typeof(BBC))]
        [System.Xml.Serialization.XmlElementAttribute("BBD", typeof(BBD))]
        [System.Xml.Serialization.XmlElementAttribute("BBE", typeof(BBE))]
        [System.Xml.Serialization.XmlElementAttribute("BBF", typeof(BBF))]
        [System.Xml.Serialization.XmlElementAttribute("BBG", typeof(BBG))]
        [System.Xml.Serialization.XmlElementAttribute("BBH", typeof(BBH))]
        [System.Xml.Serialization.XmlElementAttribute("BCA", typeof(BCA_V2_S))]
        [System.Xml.Serialization.XmlElementAttribute("BCB", typeof(BCB))]
        [System.Xml.Serialization.XmlElementAttribute("BCC", typeof(BCC))]
        [System.Xml.Serialization.XmlElementAttribute("BCD", typeof(BCD))]
        [System.Xml.Serialization.XmlElementAttribute("BCE", typeof(BCE))]
        [System.Xml.Serialization.XmlElementAttribute("BDA", typeof(BDA))]
        [System.Xml.Serialization.XmlElementAttribute("BDB", typeof(BDB))]
        [System.Xml.Serialization.XmlElementAttribute("BDC", typeof(BDC))]
        [System.Xml.Serialization.XmlElementAttribute("BDD", typeof(BDD))]
        [System.Xml.Serialization.XmlElementAttribute("BDE", typeof(BDE))]
        [System.Xml.Serialization.XmlElementAttribute("BDF", typeof(BDF))]
        [System.Xml.Serialization.XmlElementAttribute("BDG", typeof(BDG))]
        public object ItemCommonOpCode
        {
            // Each element name in the attribute list maps to one class, for example BAO to BAO_V2
            // and BCA to BCA_V2_S. The object stored here must be of the class listed for the name
            // in ItemElementName.
            get { return m_anyOpCode; }
            set { m_anyOpCode = value; }
        }

        /// <summary>
        /// This is an alias over the same field, and XmlIgnore keeps it from adding a second
        /// element. Interface callers can use either name.
        /// </summary>
        [XmlIgnore]
        public object Item
        {
            get { return ItemCommonOpCode; }
            set { ItemCommonOpCode = value; }
        }

        /// <summary>
        /// This is the choice identifier for ItemCommonOpCode. XmlSerializer sets it from the
        /// element name it meets while reading, and reads it while writing to pick the element
        /// name. If it is never set it stays at AEA (value 0), and serialization fails when the
        /// object's type does not match the name.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName { get; set; }
    }

    /// <summary>
    /// The list carries XmlElement rather than XmlArray, so each inspection is written as a sibling
    /// STATIONARY_OPTICAL_PIPELINE_INSPECTION directly inside PIPELINE, with no wrapping element.
    /// </summary>
    public class StationaryPipeline_V2
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("STATIONARY_OPTICAL_PIPELINE_INSPECTION")]
        public List<OpticalPipelineInspection_V2<StationaryOpticalPipelineObservation_V2>> StationaryOpticalPipelineInspection { get; set; }

        /// <summary>
        /// The list starts empty, so a model with no inspections writes an empty PIPELINE element,
        /// and callers can add to it without a null check.
        /// </summary>
        public StationaryPipeline_V2()
        {
            StationaryOpticalPipelineInspection = new List<OpticalPipelineInspection_V2<StationaryOpticalPipelineObservation_V2>>();
        }
    }
}
