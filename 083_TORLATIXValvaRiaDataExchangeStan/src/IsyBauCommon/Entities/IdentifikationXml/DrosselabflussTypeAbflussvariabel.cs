/*
 * Holds the variable-outflow values, throttle diameter and coefficient, as two-decimal values.
 * Each is written only while its Specified flag is true, and both flags start false.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class DrosselabflussTypeAbflussvariabel
    {
        [DecimalFormatter("0.00")]
        public decimal Drosseldurchmesser { get; set; }
        [XmlIgnore]
        public bool DrosseldurchmesserSpecified { get; set; }

        [DecimalFormatter("0.00")]
        public decimal Drosselbeiwert { get; set; }
        [XmlIgnore]
        public bool DrosselbeiwertSpecified { get; set; }
    }
}
