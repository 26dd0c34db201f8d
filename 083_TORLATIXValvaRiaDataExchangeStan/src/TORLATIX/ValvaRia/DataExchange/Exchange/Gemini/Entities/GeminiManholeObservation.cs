/*
 * Describes one manhole observation as an "observation" element for XmlSerializer. InspPk is not
 * written and only ties the observation to its inspection, and the four media fields hold file
 * names, or null when no such media exists.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Gemini.Entities
{
    public class GeminiManholeObservation
    {
        #region XML

        [XmlIgnore] public Guid InspPk { get; set; }

        [XmlElement("no")]
        public int SortOrder { get; set; }

        [XmlElement("depth")]
        public decimal Depth { get; set; }

        [XmlElement("code")]
        public string OpCode { get; set; }

        [XmlElement("text")]
        public string Text { get; set; }

        [XmlElement("remark")]
        public string Remark { get; set; }

        [XmlElement("photo1")]
        public string Photo1 { get; set; }

        [XmlElement("photo2")]
        public string Photo2 { get; set; }

        [XmlElement("video")]
        public string Video { get; set; }

        [XmlElement("scan")]
        public string Scan { get; set; }

        #endregion
    }
}
