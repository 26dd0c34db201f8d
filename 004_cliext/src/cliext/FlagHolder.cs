/*
 * Holds one static boolean flag, visible only within this assembly, that starts as true.
 */
namespace cliext
{
    internal struct FlagHolder
    {
        public static bool value = true;
    }
}
