/*
 * Shared inspection state values, which are distinct powers of two, and the V_INS_Combined field
 * name.
 */
namespace TORLATIX.ValvaRia.Database
{
    public class UserDatabaseConstant
    {
        public const int INSPECTION_ABORTED_VALUE = 1;
        public const int INSPECTION_COMPLETED_VALUE = 2;
        public const int INSPECTION_COMBINED_VALUE = 4;
        public const string V_INS_COMBINED = "V_INS_Combined";
    }
}
