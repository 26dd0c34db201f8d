/*
 * Groups the precipitation load as two optional children. Each child is written only when it is
 * non-null, and nothing here stops both from being set.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class BerechnungInfoTypeNiederschlagsbelastung
    {
        public BerechnungInfoTypeNiederschlagsbelastungGleichmaessigeUeberregnung GleichmaessigeUeberregnung { get; set; }

        public BerechnungInfoTypeNiederschlagsbelastungUngleichmaessigeUeberregnung UngleichmaessigeUeberregnung { get; set; }
    }
}
