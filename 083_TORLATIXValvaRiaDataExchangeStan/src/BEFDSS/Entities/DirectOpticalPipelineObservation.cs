/*
 * Models one pipeline observation for XmlSerializer. It uses the same decimal and time wrappers as
 * the manhole observation, but handles BAO and BAP outside the common code slot. Three private
 * fields share the code state: m_anyOpCode holds any other code, while m_bao and m_bap hold flag
 * codes written as separate boolean elements. The ShouldSerialize methods read that state so the
 * common code is written only while neither flag is held. Item is the typed entry point that keeps
 * the three fields consistent.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    using System;
    using System.Xml.Serialization;
    using System.Globalization;

    public class DirectOpticalPipelineObservation
    {
        [XmlElement("OBSERVATION_IDNR")]
        public string ObservationIdnr
        {
            get; set;
        }

        /// <summary>
        /// The element is PIPELINE_IDNR even though the property is named InspectionIdnr.
        /// </summary>
        [XmlElement("PIPELINE_IDNR")]
        public string InspectionIdnr
        { get; set; }

        [XmlIgnore]
        public decimal LongitudinalLocation { get; set; }
        /// <summary>
        /// Uses the same two-decimal invariant form as the manhole class, e.g. 12.3 becomes
        /// "12.30", but under LONGITUDINAL_LOCATION.
        /// </summary>
        [XmlElement("LONGITUDINAL_LOCATION")]
        public string Xml_LongitudinalLocation
        {
            get { return this.LongitudinalLocation.ToString("0.00", CultureInfo.InvariantCulture); }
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
        [XmlIgnore]
        public bool ContinuousDefectSpecified { get; set; }

        [XmlElement("JOINT")]
        public DIRECT_OPTICAL_PIPELINE_OBSERVATIONJOINT? Joint { get; set; }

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
            // Time-of-day only; a failed parse keeps the previous VideoRef.
            get { return this.VideoRef.ToString("HH:mm:ss", CultureInfo.InvariantCulture); }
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
        /// Null means that flag code is absent; each ShouldSerialize method and the Item getter
        /// test these before the common slot.
        /// </summary>
        private BAO m_bao = null;
        private BAP m_bap = null;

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
            // A non-null code clears both flags so the common slot wins. Assigning null leaves any
            // flag in place, which Item relies on when it nulls this slot before storing a BAO or
            // BAP.
            set
            {
                if (value != null)
                {
                    this.m_bao = null;
                    this.m_bap = null;
                }

                this.m_anyOpCode = value;
            }
        }

        /// <summary>
        /// Reading a BAO element creates a fresh BAO through the setter without clearing
        /// m_anyOpCode or m_bap. The getter reports false when no BAO is held.
        /// </summary>
        [XmlElement("BAO")]
        public Boolean ItemBAO
        {
            get
            {
                if (this.m_bao == null)
                {
                    return false;
                }

                return this.m_bao.Value;
            }
            set
            {
                this.m_bao = new BAO() { Value = value };
            }
        }

        [XmlElement("BAP")]
        public Boolean ItemBAP
        {
            get
            {
                if (this.m_bap == null)
                {
                    return false;
                }

                return this.m_bap.Value;
            }
            set
            {
                this.m_bap = new BAP() { Value = value };
            }
        }

        /// <summary>
        /// A BAO holding false is not written. Because m_bao is still non-null,
        /// ShouldSerializeItemCommonOpCode also returns false, so Item = new BAO { Value = false }
        /// yields no code element at all.
        /// </summary>
        public bool ShouldSerializeItemBAO()
        {
            return this.m_bao != null && this.m_bao.Value;
        }

        public bool ShouldSerializeItemBAP()
        {
            return this.m_bap != null && this.m_bap.Value;
        }

        /// <summary>
        /// The common code is written only while neither flag object exists, even one whose Value
        /// is false.
        /// </summary>
        public bool ShouldSerializeItemCommonOpCode()
        {
            return this.m_bao == null && this.m_bap == null;
        }

        [XmlIgnore]
        public Object Item
        {
            // Checks the BAO flag before the BAP flag, so BAO wins if both were set through
            // ItemBAO and ItemBAP. The common code comes back only when neither exists.
            get
            {
                if (this.m_bao != null) return this.m_bao.Value;
                else if (this.m_bap != null) return this.m_bap.Value;
                else return this.ItemCommonOpCode;
            }
            set
            {
                // Each branch sets one of the three fields and nulls the other two. BAO and BAP
                // are tested first because they are also ObservationCode. Any other value, null
                // included, changes nothing.
                if (value is BAO)
                {
                    this.ItemCommonOpCode = null;
                    this.m_bap = null;
                    this.m_bao = (BAO)value;
                }
                else if (value is BAP)
                {
                    this.ItemCommonOpCode = null;
                    this.m_bap = (BAP)value;
                    this.m_bao = null;
                }
                else if (value is ObservationCode)
                {
                    this.ItemCommonOpCode = value;
                    this.m_bap = null;
                    this.m_bao = null;
                }
            }
        }

        /// <summary>
        /// Must name the element matching the stored common code when writing; Item does not update
        /// it.
        /// </summary>
        [XmlIgnore]
        public ItemChoiceType ItemElementName { get; set; }
    }
}
