/*
 * Reads and writes one pipeline observation through XmlSerializer, keeping typed location and
 * video time beside the string properties that hold their element text. The operation code is a
 * single object, and ItemElementName decides which of the listed element names it is written
 * under. Item is a plain alias of ItemCommonOpCode. Unlike the manhole observation, there are no
 * DDB or DDD slots, so whatever is assigned is stored and written as it is.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Globalization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.EntitiesV2
{
    public class DirectOpticalPipelineObservation_V2 : IOpticalPipelineObservation_V2
    {
        /// <summary>
        /// Sole storage behind both ItemCommonOpCode and Item.
        /// </summary>
        private object m_anyOpCode;

        [XmlElement("OBSERVATION_IDNR")]
        public string ObservationIdnr { get; set; }
        [XmlElement("INSPECTION_IDNR")]
        public string InspectionIdnr { get; set; }

        [XmlIgnore]
        public decimal LongitudinalLocation { get; set; }
        [XmlElement("LONGITUDINAL_LOCATION")]
        public string Xml_LongitudinalLocation
        {
            // Two decimals in the invariant culture under LONGITUDINAL_LOCATION, e.g. 12 gives
            // "12.00".
            get { return LongitudinalLocation.ToString("0.00", CultureInfo.InvariantCulture); }
            set
            {
                // Null or unparsable text keeps the previous value, which starts at 0.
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
        /// When false the serializer omits ContinuousDefect; reading the element sets it to true.
        /// </summary>
        [XmlIgnore]
        public bool ContinuousDefectSpecified { get; set; }

        [XmlElement("JOINT")]
        public Entities.DIRECT_OPTICAL_PIPELINE_OBSERVATIONJOINT? Joint { get; set; }

        public bool ShouldSerializeJoint()
        {
            // Joint is written only when it has a value.
            return Joint.HasValue;
        }

        [XmlElement("PHOTO_REF")]
        public string PhotoRef { get; set; }

        [XmlElement("VIDEO_REF")]
        public string Xml_VideoRef
        {
            // Only hours, minutes and seconds are written; an unset DateTime gives "00:00:00".
            get { return VideoRef.ToString("HH:mm:ss", CultureInfo.InvariantCulture); }
            set
            {
                // Uses the current culture; text that fails to parse keeps the old value.
                if (DateTime.TryParse(value, out DateTime d))
                {
                    VideoRef = d;
                }
            }
        }

        [XmlIgnore]
        public DateTime VideoRef { get; set; }

        /// <summary>
        /// ItemElementName names which of these elements the object is written as and is filled in
        /// from the element read; BAO and BAP use the local _V2 types, while the rest come from
        /// Entities.
        /// </summary>
        [XmlChoiceIdentifier("ItemElementName")]
        [XmlElement("AEA", typeof(Entities.AEA))]
        [XmlElement("AEB", typeof(Entities.AEB))]
        [XmlElement("AEC", typeof(Entities.AEC))]
        [XmlElement("AED", typeof(Entities.AED))]
        [XmlElement("AEE", typeof(Entities.AEE))]
        [XmlElement("AEF", typeof(Entities.AEF))]
        [XmlElement("AEG", typeof(Entities.AEG))]
        [XmlElement("BAA", typeof(Entities.BAA))]
        [XmlElement("BAB", typeof(Entities.BAB))]
        [XmlElement("BAC", typeof(Entities.BAC))]
        [XmlElement("BAD", typeof(Entities.BAD))]
        [XmlElement("BAE", typeof(Entities.BAE))]
        [XmlElement("BAF", typeof(Entities.BAF))]
        [XmlElement("BAG", typeof(Entities.BAG))]
        [XmlElement("BAH", typeof(Entities.BAH))]
        [XmlElement("BAI", typeof(Entities.BAI))]
        [XmlElement("BAJ", typeof(Entities.BAJ))]
        [XmlElement("BAK", typeof(Entities.BAK))]
        [XmlElement("BAL", typeof(Entities.BAL))]
        [XmlElement("TALLETRA", typeof(Entities.TALLETRA))]
        [XmlElement("BAN", typeof(Entities.BAN))]
        [XmlElement("BAO", typeof(BAO_V2))]
        [XmlElement("BAP", typeof(BAP_V2))]
        [XmlElement("BBA", typeof(Entities.BBA))]
        [XmlElement("BBB", typeof(Entities.BBB))]
        [XmlElement("BBC", typeof(Entities.BBC))]
        [XmlElement("BBD", typeof(Entities.BBD))]
        [XmlElement("BBE", typeof(Entities.BBE))]
        [XmlElement("BBF", typeof(Entities.BBF))]
        [XmlElement("BBG", typeof(Entities.BBG))]
        [XmlElement("BBH", typeof(Entities.BBH))]
        [XmlElement("BCA", typeof(Entities.BCA))]
        [XmlElement("BCB", typeof(Entities.BCB))]
        [XmlElement("BCC", typeof(Entities.BCC))]
        [XmlElement("BCD", typeof(Entities.BCD))]
        [XmlElement("BCE", typeof(Entities.BCE))]
        [XmlElement("BDA", typeof(Entities.BDA))]
        [XmlElement("BDB", typeof(Entities.BDB))]
        [XmlElement("BDC", typeof(Entities.BDC))]
        [XmlElement("BDD", typeof(Entities.BDD))]
        [XmlElement("BDE", typeof(Entities.BDE))]
        [XmlElement("BDF", typeof(Entities.BDF))]
        [XmlElement("BDG", typeof(Entities.BDG))]
        public object ItemCommonOpCode
        {
            get { return m_anyOpCode; }
            set
            {
                // There are no checks here: any object, including null, is stored.
                m_anyOpCode = value;
            }
        }

        [XmlIgnore]
        public object Item
        {
            // Item and ItemCommonOpCode read and write the same field.
            get { return ItemCommonOpCode; }
            set { ItemCommonOpCode = value; }
        }

        [XmlIgnore]
        public Entities.ItemChoiceType ItemElementName { get; set; }
    }
}
