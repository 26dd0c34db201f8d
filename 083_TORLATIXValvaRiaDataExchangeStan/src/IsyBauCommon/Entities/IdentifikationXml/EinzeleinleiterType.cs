/*
 * Describes one discharger by comment, hydraulic object reference, rainwater inflow and
 * dry-weather data. The inflow is written only while RegenwasserZuflussSpecified is true. The
 * dry-weather data is a nested object, left out when null.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class EinzeleinleiterType
    {
        [XmlElement(DataType = "token")]
        public string Kommentar { get; set; }

        public EinzeleinleiterTypeHydraulikObjekt HydraulikObjekt { get; set; }

        [DecimalFormatter("0.00")]
        public decimal RegenwasserZufluss { get; set; }
        [XmlIgnore]
        public bool RegenwasserZuflussSpecified { get; set; }

        public TrwEinleiterType Trockenwetter { get; set; }

    }
}
