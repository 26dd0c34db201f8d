/*
 * Groups positioning values under element names taken from the property names. Four strings are
 * kept non-null and three coordinate objects are created up front, so those are always written
 * unless replaced by null. The remaining members are optional and are written only when their
 * Specified flag is true.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    using System.Xml.Serialization;

    public class FullPositioningFinding
    {
        /// <summary>
        /// These fields start as empty strings, and each setter turns null into an empty string. As
        /// a result, these elements are written empty rather than omitted.
        /// </summary>
        private string m_AAA = string.Empty;
        private string m_AAB = string.Empty;
        private string m_AAD = string.Empty;
        private string m_AAF = string.Empty;

        /// <summary>
        /// Creating AAC, AAE and AAG here lets callers set coordinate members without a null check.
        /// </summary>
        public FullPositioningFinding()
        {
            this.AAG = new Coordinates();
            this.AAE = new Coordinates();
            this.AAC = new Coordinates();
        }

        public string AAA
        {
            get
            {
                return this.m_AAA;
            }
            set
            {
                this.m_AAA = value == null ? string.Empty : value;
            }
        }

        public string AAB
        {
            get
            {
                return this.m_AAB;
            }
            set
            {
                this.m_AAB = value == null ? string.Empty : value;
            }
        }

        public Coordinates AAC { get; set; }

        public string AAD
        {
            get
            {
                return this.m_AAD;
            }
            set
            {
                this.m_AAD = value == null ? string.Empty : value;
            }
        }

        public Coordinates AAE { get; set; }

        public string AAF
        {
            get
            {
                return this.m_AAF;
            }
            set
            {
                this.m_AAF = value == null ? string.Empty : value;
            }
        }

        public Coordinates AAG { get; set; }

        /// <summary>
        /// Each XmlIgnore'd Specified flag defaults to false, so AAH through AAZ are skipped on
        /// write until it is set to true. A read that finds the element sets it.
        /// </summary>
        public decimal AAH { get; set; }
        [XmlIgnore]
        public bool AAHSpecified { get; set; }

        public int AAI { get; set; }
        [XmlIgnore]
        public bool AAISpecified { get; set; }

        public string AAT { get; set; }
        [XmlIgnore]
        public bool AATSpecified { get; set; }

        public Coordinates AAU { get; set; }
        [XmlIgnore]
        public bool AAUSpecified { get; set; }

        public AAV AAV { get; set; }
        [XmlIgnore]
        public bool AAVSpecified { get; set; }

        public string AAZ { get; set; }
        [XmlIgnore]
        public bool AAZSpecified { get; set; }
    }
}
