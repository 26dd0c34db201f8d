/*
 * Holds a single static flag that the static constructor sets to true.
 */
namespace cliext
{
    internal struct FeatureFlags
    {
        public static bool value;

        static FeatureFlags()
        {
            value = true;
        }
    }
}
