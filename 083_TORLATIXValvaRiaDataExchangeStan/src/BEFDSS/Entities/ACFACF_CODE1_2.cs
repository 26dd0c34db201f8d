/*
 * Holds a CODE_WITH_COMMENT value alongside a COMMENT string, both plain auto-properties without
 * checks.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class ACFACF_CODE1_2
    {
        public CODE_WITH_COMMENT CODE_WITH_COMMENT {
            get;
            set;
        }
        
        public string COMMENT {
            get;
            set;
        }
    }
}
