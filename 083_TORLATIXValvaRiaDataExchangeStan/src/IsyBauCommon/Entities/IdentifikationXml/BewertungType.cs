/*
 * Holds an assessment: an integer-coded method, scores and classes as strings, a date, and a
 * governing damage with its quantification. The date and the quantification are written only while
 * their Specified flags are true. IsEmpty reports whether any of these was filled.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class BewertungType
    {
        [XmlElement(DataType = "integer")]
        public string Bewertungsverfahren { get; set; }

        [XmlElement(DataType = "date")]
        public DateTime Bewertungsdatum { get; set; }
        [XmlIgnore]
        public bool BewertungsdatumSpecified { get; set; }

        public string MassgebenderSchaden { get; set; }

        [DecimalFormatter("0.00")]
        public decimal MassgebendeQuantifizierung { get; set; }
        [XmlIgnore]
        public bool MassgebendeQuantifizierungSpecified { get; set; }

        [XmlElement(DataType = "integer")]
        public string ZahlVorlaeufig { get; set; }

        [XmlElement(DataType = "integer")]
        public string Zusatzpunkte { get; set; }

        [XmlElement(DataType = "integer")]
        public string ZahlEndgueltig { get; set; }

        [XmlElement(DataType = "integer")]
        public string KlasseAutomatisch { get; set; }

        [XmlElement(DataType = "integer")]
        public string KlasseManuell { get; set; }

        /// <summary>
        /// True only when all seven string fields are null or empty and both Specified flags are
        /// false. The DateTime and decimal values themselves are not checked, so a Bewertungsdatum
        /// set without BewertungsdatumSpecified still counts as empty. Setting only KlasseManuell =
        /// "2" makes it false.
        /// </summary>
        [XmlIgnore]
        public bool IsEmpty
        {
            get
            {
                return string.IsNullOrEmpty(this.Bewertungsverfahren) &&
                       string.IsNullOrEmpty(this.MassgebenderSchaden) &&
                       string.IsNullOrEmpty(this.ZahlVorlaeufig) &&
                       string.IsNullOrEmpty(this.Zusatzpunkte) &&
                       string.IsNullOrEmpty(this.ZahlEndgueltig) &&
                       string.IsNullOrEmpty(this.KlasseAutomatisch) &&
                       string.IsNullOrEmpty(this.KlasseManuell) &&
                       !this.BewertungsdatumSpecified && !this.MassgebendeQuantifizierungSpecified;
            }
        }
    }
}
