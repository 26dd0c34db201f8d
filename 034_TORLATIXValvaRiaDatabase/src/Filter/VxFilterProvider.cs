/*
 * Holds one process-wide IVxFilter in a static settable property.
 */
namespace TORLATIX.ValvaRia.Database.Filter
{
    public class VxFilterProvider
    {
        public static IVxFilter VxFilter { get; set; }
    }
}
