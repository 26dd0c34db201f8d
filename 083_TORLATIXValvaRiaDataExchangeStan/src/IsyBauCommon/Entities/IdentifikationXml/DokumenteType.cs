/*
 * Describes a document by name, file name, source and token-typed comment. It has no key, and its
 * setters do not process values.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class DokumenteType
    {
        public string Dokumentname { get; set; }

        public string Dateiname { get; set; }

        public string Dokumentquelle { get; set; }

        [XmlElement(DataType = "token")]
        public string Kommentar { get; set; }
    }
}
