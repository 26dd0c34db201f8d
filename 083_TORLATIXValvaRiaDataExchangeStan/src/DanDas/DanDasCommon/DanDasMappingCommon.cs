/*
 * Fills two lookup tables once, in the static constructor, before the class is first used. The
 * first maps seven three-letter codes to the integers 1 to 7. The second maps six single letters
 * to numeric strings, with "a" mapped to "50" rather than continuing the run to "6".
 */
using TORLATIX.ValvaRia.DataExchange.Standards.Common.Mapping;

namespace TORLATIX.ValvaRia.DataExchange.Standards.DanDas.DanDasCommon
{
    class DanDasMappingCommon
    {
        static DanDasMappingCommon()
        {
            ElementKode = new ExchangeMapping<string, int>();
            ElementKode.Add("COV", 1);
            ElementKode.Add("TOP", 2);
            ElementKode.Add("TAP", 3);
            ElementKode.Add("SHA", 4);
            ElementKode.Add("RES", 5);
            ElementKode.Add("CHN", 6);
            ElementKode.Add("CHA", 7);

            LednFormKode = new ExchangeMapping<string, string>();
            LednFormKode.Add("ø", "1");
            LednFormKode.Add("v", "2");
            LednFormKode.Add("e", "3");
            LednFormKode.Add("o", "4");
            LednFormKode.Add("f", "5");
            LednFormKode.Add("a", "50");
        }

        /// <summary>
        /// The public setter lets a caller swap in a whole new table, which drops the entries added
        /// above.
        /// </summary>
        public static ExchangeMapping<string, int> ElementKode { get; set; }

        public static ExchangeMapping<string, string> LednFormKode { get; set; }
    }
}
