/*
 * Describes a document by name, file, source and comment. The constructor gives each instance a
 * new DocumentPk, which is never serialized, so a read instance has a different key from the one
 * written.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class DokumentType
    {
        public DokumentType()
        {
            this.DocumentPk = Guid.NewGuid();
        }

        [XmlIgnore]
        public Guid DocumentPk { get; set; }

        public string Dokumentname { get; set; }

        public string Dateiname { get; set; }

        public string Dokumentquelle { get; set; }

        [XmlElement(DataType = "token")]
        public string Kommentar { get; set; }
    }
}
