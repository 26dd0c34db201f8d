/*
 * Describes one soil layer between upper and lower bounds, with soil type, permeability,
 * integer-coded determination method and comment. The bounds and the permeability are written only
 * while their Specified flags are true.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class BodenschichtType
    {
        [DecimalFormatter("0.00")]
        public decimal obereSchichtgrenze { get; set; }
        [XmlIgnore]
        public bool obereSchichtgrenzeSpecified { get; set; }

        [DecimalFormatter("0.00")]
        public decimal untereSchichtgrenze { get; set; }
        [XmlIgnore]
        public bool untereSchichtgrenzeSpecified { get; set; }

        public string Bodenart { get; set; }

        /// <summary>
        /// KfWert is a double with no format pattern, unlike the decimal bounds, which use "0.00".
        /// </summary>
        public double KfWert { get; set; }
        [XmlIgnore]
        public bool KfWertSpecified { get; set; }

        [XmlElement(DataType = "integer")]
        public string Bestimmungsmethode { get; set; }

        [XmlElement(DataType = "token")]
        public string Kommentar { get; set; }
    }
}
