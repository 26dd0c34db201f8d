/*
 * Describes an operating data set by identifier and description. Its observations sit in a nested
 * Beobachtungen object, which is left out when null.
 */
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class BetriebsdatenType
    {
        public string Kennung { get; set; }

        public string Beschreibung { get; set; }

        public BetriebsdatenTypeBeobachtungen Beobachtungen { get; set; }
    }
}
