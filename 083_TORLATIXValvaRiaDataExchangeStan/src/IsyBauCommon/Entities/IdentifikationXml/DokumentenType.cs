/*
 * Describes a document by name, file, source and comment, with a per-instance DocumentPk that the
 * serializer ignores. The setters for name and source pass the value through Truncate(40) before
 * storing it.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;
using TORLATIX.Core;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class DokumentenType
    {
        public DokumentenType()
        {
            this.DocumentPk = Guid.NewGuid();
        }

        [XmlIgnore]
        public Guid DocumentPk { get; set; }

        private string dokumentname;
        public string Dokumentname
        {
            get { return dokumentname; }
            // The getter returns the result of Truncate, not the raw input. The deserializer also
            // assigns through this setter, so names read from XML go through the same call.
            set { dokumentname = value.Truncate(40); }
        }

        public string Dateiname { get; set; }

        private string dokumentquelle;
        public string Dokumentquelle
        {
            get { return dokumentquelle; }
            set { dokumentquelle = value.Truncate(40); }
        }

        [XmlElement(DataType = "token")]
        public string Kommentar { get; set; }
    }
}
