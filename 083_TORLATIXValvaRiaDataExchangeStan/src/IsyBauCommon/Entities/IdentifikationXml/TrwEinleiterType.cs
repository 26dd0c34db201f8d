/*
 * Dry-weather discharge given as a lump sum or as single values. Each reference may be null, and a
 * null one is omitted from the XML.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class TrwEinleiterType {
        public TrwPauschalType TrwPauschal {
            get;
            set;
        }
        
        public TrwEinzelwerteType TrwEinzelwerte {
            get;
            set;
        }
    }
}
