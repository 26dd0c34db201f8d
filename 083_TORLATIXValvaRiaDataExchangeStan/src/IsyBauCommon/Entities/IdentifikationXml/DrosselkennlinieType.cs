/*
 * One point of a throttle curve, water level against outflow. Neither value has a Specified flag,
 * so both are always written, even when 0.
 */
using System;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class DrosselkennlinieType
    {
        [DecimalFormatter("0.00")]
        public decimal Wasserstand { get; set; }

        [DecimalFormatter("0.00")]
        public decimal Drosselabfluss { get; set; }
    }
}
