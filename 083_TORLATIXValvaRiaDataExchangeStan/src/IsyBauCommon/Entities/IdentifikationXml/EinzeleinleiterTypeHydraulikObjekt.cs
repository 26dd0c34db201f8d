/*
 * References a hydraulic object by name and integer-coded type. Both are kept as strings and left
 * out when null.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class EinzeleinleiterTypeHydraulikObjekt
    {
        public string Objektbezeichnung { get; set; }

        [XmlElement(DataType = "integer")]
        public string HydObjektTyp { get; set; }
    }
}
