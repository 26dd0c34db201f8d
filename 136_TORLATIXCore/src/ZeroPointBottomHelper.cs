/*
 * Returns true only when the nullable zero point equals 1; null and every other value give false.
 */
namespace TORLATIX.Core
{
    public class ZeroPointBottomHelper
    {
        public static bool ZeroPointBottom_Default(int? zeropoint)
        {
            if (zeropoint == 1)
                return true;
            else 
                return false;
        }
    }
}
