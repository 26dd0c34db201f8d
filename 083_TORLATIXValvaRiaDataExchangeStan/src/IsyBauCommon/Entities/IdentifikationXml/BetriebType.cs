/*
 * Holds a single Beobachtung flag. It has no Specified companion, so it is always written.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class BetriebType
    {
        public bool Beobachtung { get; set; }

    }
}
