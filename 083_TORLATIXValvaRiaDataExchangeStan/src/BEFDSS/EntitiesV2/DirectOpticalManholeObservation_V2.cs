/*
 * Reads and writes one manhole observation through XmlSerializer, keeping typed location and video
 * time beside string properties that hold their element text. Its operation code sits in one of
 * three exclusive slots: a common code written under one of the listed element names, a DDB that
 * carries only remarks, or a bare DDD flag. Setters and ShouldSerialize methods work together so
 * that the common code is written only when neither DDB nor DDD is held. Item presents the same
 * choice as a single object for code outside the serializer.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Globalization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2
{
    public class DirectOpticalManholeObservation_V2
    {
        /// <summary>
        /// Holds the common operation code; it is set to null whenever Item is given a DDB or DDD.
        /// </summary>
        private object m_anyOpCode;

        private Entities.DDB m_ddb;

        private Entities.DDD m_ddd;

        [XmlElement("DESCRIPTIVE_LOC")]
        public string DESCRIPTIVE_LOC { get; set; } = "A";


        [XmlElement("OBSERVATION_IDNR")]
        public string ObservationIdnr { get; set; }

        [XmlElement("INSPECTION_IDNR")]
        public string InspectionIdnr { get; set; }

        [XmlIgnore]
        public decimal LongitudinalLocation { get; set; }
        [XmlElement("VERTICAL_LOCATION")]
        public string Xml_LongitudinalLocation
        {
            // Written under VERTICAL_LOCATION with two decimals in the invariant culture, e.g. 3.5
            // gives "3.50".
            get { return LongitudinalLocation.ToString("0.00", CultureInfo.InvariantCulture); }
            set
            {
                // Null or unparsable text keeps the previous value; NumberStyles.Any also accepts
                // signs, spaces and group separators, so "1,234.5" reads as 1234.5.
                if (value != null &&
                    decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal d))
                {
                    LongitudinalLocation = d;
                }
            }
        }

        [XmlIgnore]
        public bool LongitudinalLocationSpecified { get; set; }

        [XmlElement("CONTINUOUS_DEFECT")]
        public Entities.DIRECT_OPTICAL_PIPELINE_OBSERVATIONCONTINUOUS_DEFECT ContinuousDefect { get; set; }

        /// <summary>
        /// XmlSerializer writes ContinuousDefect only while this is true and sets it to true when
        /// it reads the element.
        /// </summary>
        [XmlIgnore]
        public bool ContinuousDefectSpecified { get; set; }

        [XmlElement("JOINT")]
        public Entities.DIRECT_OPTICAL_PIPELINE_OBSERVATIONJOINT? Joint { get; set; }

        public bool ShouldSerializeJoint()
        {
            // The nullable Joint is written only when it holds a value.
            return Joint.HasValue;
        }

        [XmlElement("PHOTO_REF")]
        public string PhotoRef { get; set; }

        [XmlElement("VIDEO_REF")]
        public string Xml_VideoRef
        {
            // Only the time of day is written, e.g. "00:01:30"; the date part is dropped.
            get { return VideoRef.ToString("HH:mm:ss", CultureInfo.InvariantCulture); }
            set
            {
                // Parsed with the current culture; text that does not parse keeps the previous
                // value.
                if (DateTime.TryParse(value, out DateTime d))
                {
                    VideoRef = d;
                }
            }
        }

        [XmlIgnore]
        public DateTime VideoRef { get; set; }

        /// <summary>
        /// ItemElementName names which of these elements the object is written as, and it is filled
        /// in from the element that is read.
        /// </summary>
        [XmlChoiceIdentifier("ItemElementName")]
        [XmlElement("DAD", typeof(Entities.DAD))]
        [XmlElement("DAF", typeof(Entities.DAF))]
        [XmlElement("DAG", typeof(Entities.DAG))]
        [XmlElement("DBB", typeof(Entities.DBB))]
        [XmlElement("DBC", typeof(Entities.DBC))]
        [XmlElement("DCA", typeof(Entities.DCA))]
        [XmlElement("DCG", typeof(Entities.DCG))]
        [XmlElement("DCH", typeof(Entities.DCH))]
        [XmlElement("DCI", typeof(Entities.DCI))]
        [XmlElement("DCO", typeof(Entities.DCO))]
        [XmlElement("DDC", typeof(Entities.DDC))]
        [XmlElement("DDE", typeof(Entities.DDE))]
        public object ItemCommonOpCode
        {
            get { return m_anyOpCode; }
            set
            {
                // A non-null common code drops any DDB or DDD so that
                // ShouldSerializeItemCommonOpCode lets it through; assigning null clears only the
                // common code.
                if (value != null)
                {
                    m_ddb = null;
                    m_ddd = null;
                }

                m_anyOpCode = value;
            }
        }
        [XmlElement("DDB")]
        public string ItemDDB
        {
            // Returns an empty string when no DDB is held, but ShouldSerializeItemDDB then keeps
            // the element out.
            get { return m_ddb?.Remarks ?? string.Empty; }
            // Every assignment, including null, creates a new DDB, so reading a DDB element always
            // marks this slot as held.
            set { m_ddb = new Entities.DDB { Remarks = value }; }
        }

        [XmlElement("DDD")]
        public bool ItemDDD
        {
            get { return m_ddd != null; }
            set
            {
                // Reading "true" creates the DDD and reading "false" clears it.
                if (value)
                    m_ddd = new Entities.DDD();
                else
                    m_ddd = null;
            }
        }

        public bool ShouldSerializeItemDDB() { return m_ddb != null; }
        public bool ShouldSerializeItemDDD() { return m_ddd != null; }
        /// <summary>
        /// The common code is written only when neither DDB nor DDD is held; for example, a DDB
        /// with remarks takes its place in the output.
        /// </summary>
        public bool ShouldSerializeItemCommonOpCode() { return m_ddb == null && m_ddd == null; }

        [XmlIgnore]
        public object Item
        {
            get
            {
                // DDB is checked first, then DDD, then the common code.
                if (m_ddb != null) { return m_ddb; }
                if (m_ddd != null) { return m_ddd; }
                return ItemCommonOpCode;
            }
            set
            {
                // A value of any other type leaves all three slots unchanged.
                if (value is Entities.DDB)
                {
                    ItemCommonOpCode = null;
                    m_ddd = null;
                    m_ddb = (Entities.DDB)value;
                }
                else if (value is Entities.DDD)
                {
                    ItemCommonOpCode = null;
                    m_ddd = (Entities.DDD)value;
                    m_ddb = null;
                }
                else if (value is Entities.ObservationCode)
                {
                    // ObservationCode values go into the common slot; ItemElementName is not
                    // changed here.
                    ItemCommonOpCode = value;
                    m_ddd = null;
                    m_ddb = null;
                }
            }
        }

        [XmlIgnore]
        public Entities.ItemChoiceType ItemElementName { get; set; }
    }
}
