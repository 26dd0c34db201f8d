/*
 * Inspection flag constants: `COMBINED_FLAG` 3 equals `COMPLETED_FLAG` 2 OR `ABANDONED_FLAG` 1.
 */
namespace Valvaria.Project.Helpers
{
    public static class InspectionFlagHelper
    {
        public const int READ_ONLY_FLAG = 1024;
        public const int COMBINED_FLAG = 3;
        public const int COMPLETED_FLAG = 2;
        public const int ABANDONED_FLAG = 1;
        public const int UNKNOWN_FLAG = 0;
    }

}
