/*
 * Holds one process-wide IVxFilter in a static property, null until something assigns it.
 */
namespace TORLATIX.Core.VX.LOGIC.VXFilter
{
    public class VxFilterProvider
    {
        public static IVxFilter VxFilter { get; set; }
    }
}
