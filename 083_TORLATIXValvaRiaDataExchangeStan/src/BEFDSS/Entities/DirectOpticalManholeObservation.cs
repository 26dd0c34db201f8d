/*
 * Models one manhole observation for XmlSerializer. Location and video time are kept as decimal
 * and DateTime, and they travel as text through the Xml_ wrapper properties. The observation code
 * lives in one object slot whose element name is chosen by ItemElementName. The Item setter
 * filters which code objects may enter that slot.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    using System;
    using System.Xml.Serialization;
    using System.Globalization;

    public class DirectOpticalManholeObservation
    {
        /// <summary>
        /// New observations start with DESCRIPTIVE_LOC set to "A", so the element is written even
        /// if it is never assigned.
        /// </summary>
        public DirectOpticalManholeObservation()
        {
            this.DESCRIPTIVE_LOC = "A";
        }

        [XmlElement("DESCRIPTIVE_LOC")]
        public string DESCRIPTIVE_LOC
        { get; set; }

        [XmlElement("OBSERVATION_IDNR")]
        public string ObservationIdnr
        {
            get; set;
        }

        [XmlElement("INSPECTION_IDNR")]
        public string InspectionIdnr
        { get; set; }

        [XmlIgnore]
        public decimal LongitudinalLocation { get; set; }
        /// <summary>
        /// Written as VERTICAL_LOCATION with two decimals and a dot in any culture, e.g. 3.456
        /// becomes "3.46".
        /// </summary>
        [XmlElement("VERTICAL_LOCATION")]
        public string Xml_LongitudinalLocation
        {
            get { return this.LongitudinalLocation.ToString("0.00", CultureInfo.InvariantCulture); }
            // NumberStyles.Any with the invariant culture also accepts "1,234.5" as 1234.5; null
            // or unparsable text keeps the previous LongitudinalLocation.
            set
            {
                decimal r;
                if (value != null && Decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out r))
                    this.LongitudinalLocation = r;
            }
        }
        [XmlIgnore]
        public bool LongitudinalLocationSpecified { get; set; }

        [XmlElement("CONTINUOUS_DEFECT")]
        public DIRECT_OPTICAL_PIPELINE_OBSERVATIONCONTINUOUS_DEFECT ContinuousDefect { get; set; }
        /// <summary>
        /// Follows the XmlSerializer Specified convention: while it is false, CONTINUOUS_DEFECT is
        /// skipped on write, and reading the element sets it to true.
        /// </summary>
        [XmlIgnore]
        public bool ContinuousDefectSpecified { get; set; }

        [XmlElement("JOINT")]
        public DIRECT_OPTICAL_PIPELINE_OBSERVATIONJOINT? Joint { get; set; }

        /// <summary>
        /// Leaves out the JOINT element while no joint value is assigned.
        /// </summary>
        public bool ShouldSerializeJoint()
        {
            return this.Joint != null;
        }

        [XmlElement("PHOTO_REF")]
        public string PhotoRef
        {
            get; set;
        }
        [XmlElement("VIDEO_REF")]
        public string Xml_VideoRef
        {
            // Only the time of day is written, e.g. 00:12:34; the date part is dropped.
            get { return this.VideoRef.ToString("HH:mm:ss", CultureInfo.InvariantCulture); }
            // Parsing uses the current culture, unlike the getter. A failed parse keeps VideoRef,
            // and an unset VideoRef (DateTime.MinValue) is written as 00:00:00.
            set
            {
                DateTime r;
                if (DateTime.TryParse(value, out r))
                    this.VideoRef = r;
            }
        }
        [XmlIgnore]
        public DateTime VideoRef { get; set; }

        private Object m_anyOpCode = null;

        /// <summary>
        /// XmlChoiceIdentifier ties this slot to ItemElementName. On write, its enum value picks
        /// which listed element name is used; on read, the serializer sets it from the element it
        /// found.
        /// </summary>
        [XmlChoiceIdentifier("ItemElementName")]
        [XmlElement("AEA", typeof(AEA))]
        [XmlElement("AEB", typeof(AEB))]
        [XmlElement("AEC", typeof(AEC))]
        [XmlElement("AED", typeof(AED))]
        [XmlElement("AEE", typeof(AEE))]
        [XmlElement("AEF", typeof(AEF))]
        [XmlElement("AEG", typeof(AEG))]
        [XmlElement("BAA", typeof(BAA))]
        [XmlElement("BAB", typeof(BAB))]
        [XmlElement("BAC", typeof(BAC))]
        [XmlElement("BAD", typeof(BAD))]
        [XmlElement("BAE", typeof(BAE))]
        [XmlElement("BAF", typeof(BAF))]
        [XmlElement("BAG", typeof(BAG))]
        [XmlElement("BAH", typeof(BAH))]
        [XmlElement("BAI", typeof(BAI))]
        [XmlElement("BAJ", typeof(BAJ))]
        [XmlElement("BAK", typeof(BAK))]
        [XmlElement("BAL", typeof(BAL))]
        [XmlElement("TALLETRA", typeof(TALLETRA))]
        [XmlElement("BAN", typeof(BAN))]
        [XmlElement("BBA", typeof(BBA))]
        [XmlElement("BBB", typeof(BBB))]
        [XmlElement("BBC", typeof(BBC))]
        [XmlElement("BBD", typeof(BBD))]
        [XmlElement("BBE", typeof(BBE))]
        [XmlElement("BBF", typeof(BBF))]
        [XmlElement("BBG", typeof(BBG))]
        [XmlElement("BBH", typeof(BBH))]
        [XmlElement("BCA", typeof(BCA))]
        [XmlElement("BCB", typeof(BCB))]
        [XmlElement("BCC", typeof(BCC))]
        [XmlElement("BCD", typeof(BCD))]
        [XmlElement("BCE", typeof(BCE))]
        [XmlElement("BDA", typeof(BDA))]
        [XmlElement("BDB", typeof(BDB))]
        [XmlElement("BDC", typeof(BDC))]
        [XmlElement("BDD", typeof(BDD))]
        [XmlElement("BDE", typeof(BDE))]
        [XmlElement("BDF", typeof(BDF))]
        [XmlElement("BDG", typeof(BDG))]
        public Object ItemCommonOpCode
        {
            get
            {
                return this.m_anyOpCode;
            }
            set
            {
                this.m_anyOpCode = value;
            }
        }

        /// <summary>
        /// Returns true in every state, so this method never suppresses the element.
        /// </summary>
        public bool ShouldSerializeItemCommonOpCode()
        {
            return true;
        }

        [XmlIgnore]
        public Object Item
        {
            get
            {
                return this.ItemCommonOpCode;
            }
            set
            {
                // BAO and BAP are tested first because Create returns them as ObservationCode, so
                // they would otherwise match the last branch. Here they only empty the slot, and
                // their values are not kept. Any other value, null included, changes nothing.
                if (value is BAO)
                {
                    this.ItemCommonOpCode = null;
                }
                else if (value is BAP)
                {
                    this.ItemCommonOpCode = null;
                }
                else if (value is ObservationCode)
                {
                    this.ItemCommonOpCode = value;
                }
            }
        }

        /// <summary>
        /// The Item setter does not change this, so it must be set to match the stored code before
        /// writing.
        /// </summary>
        [XmlIgnore]
        public ItemChoiceTypeManhole ItemElementName { get; set; }
    }
}
