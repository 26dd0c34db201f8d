/*
 * Holds one condition entry as plain strings: a description typed as xs:token, a rehabilitation
 * label, and the photo file, storage medium and number. A null string writes no element.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class BZustandType
    {
        [XmlElement(DataType = "token")]
        public string Zustandsbeschreibung { get; set; }

        public string BezeichnungSanierung { get; set; }

        public string Fotodatei { get; set; }

        public string FotoSpeichermedium { get; set; }

        public string Fotonummer { get; set; }
    }
}
