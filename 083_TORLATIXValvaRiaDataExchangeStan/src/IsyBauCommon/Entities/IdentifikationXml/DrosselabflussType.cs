/*
 * Describes throttle outflow by pipe invert height, a constant outflow and a nested
 * variable-outflow block. Each decimal is paired with a Specified flag.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class DrosselabflussType
    {
        [DecimalFormatter("0.00")]
        public decimal HoeheRohrsohle { get; set; }
        [XmlIgnore]
        public bool HoeheRohrsohleSpecified { get; set; }

        /// <summary>
        /// Presence flag for Abflusskonstant, matched to it by the Specified name suffix.
        /// </summary>
        public bool AbflusskonstantSpecified { get; set; }

        [DecimalFormatter("0.00")]
        public decimal Abflusskonstant { get; set; }
        
        public DrosselabflussTypeAbflussvariabel Abflussvariabel { get; set; }
    }
}
