/*
 * Data holder with a CODE_WITH_GENERAL_REMARK value and an ADE string, both plain auto-properties
 * without checks.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.BEFDSS.Entities
{
    public class ACEACE_CODE1_2
    {
        public CODE_WITH_GENERAL_REMARK CODE_WITH_GENERAL_REMARK {
            get;
            set;
        }
        
        public string ADE {
            get;
            set;
        }
    }
}
