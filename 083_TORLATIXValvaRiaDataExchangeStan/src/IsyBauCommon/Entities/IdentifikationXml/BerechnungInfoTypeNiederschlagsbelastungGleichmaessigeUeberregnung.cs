/*
 * Wraps a single Niederschlagkennung string, written as the only child element when it is not
 * null.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class BerechnungInfoTypeNiederschlagsbelastungGleichmaessigeUeberregnung
    {
        public string Niederschlagkennung { get; set; }
    }
}
