/*
 * Records a tightness test: integer-coded order, reason, rule, method and scope, plus the test
 * date, operator and result. Protocol documents sit in a PruefProtokolle wrapper of Dokument
 * elements.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class DichtheitType
    {
        [XmlElement(DataType = "integer")]
        public string Auftragskennung { get; set; }

        [XmlElement(DataType = "integer")]
        public string Pruefgrund { get; set; }

        [XmlElement(DataType = "integer")]
        public string Pruefvorschrift { get; set; }

        /// <summary>
        /// Has no Specified flag, so the date is always written as a date-only value. An unset
        /// field appears as 0001-01-01.
        /// </summary>
        [XmlElement(DataType = "date")]
        public DateTime Pruefdatum { get; set; }

        public string Geraetefuehrer { get; set; }

        [XmlElement(DataType = "integer")]
        public string Pruefverfahren { get; set; }

        [XmlElement(DataType = "integer")]
        public string Pruefumfang { get; set; }

        public string Pruefergebnis { get; set; }

        private List<DokumentenType> m_pruefProtokolleField;

        [XmlArrayItem("Dokument", IsNullable = false)]
        public List<DokumentenType> PruefProtokolle
        {
            get { return this.m_pruefProtokolleField; }
            set { this.m_pruefProtokolleField = value; }
        }
    }
}
