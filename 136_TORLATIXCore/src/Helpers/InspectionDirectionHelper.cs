/*
 * Maps an inspection direction to its opposite by swapping 1 with 2 and 3 with 4; any other value,
 * such as 0 or 5, comes back unchanged.
 */
namespace TORLATIX.Core.Helpers
{
    public static class InspectionDirectionHelper
    {
        public static int GetFlippedInspectionDirection(int direction)
        {
            switch (direction)
            {
                case 1:
                    return 2;
                case 2:
                    return 1;
                case 3:
                    return 4;
                case 4:
                    return 3;
                default:
                    return direction;
            }
        }
    }
}
