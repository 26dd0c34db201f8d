// Stand-in for the hidden string tables and the protection runtime that 120's obfuscated classes read
// (the decoder e9CfQtWSpHKQRefoYV, StringTable, StringResources, ProtectedStrings, ModuleInitializer):
// the texts they hold (column names, messages) are not in the sources and stay hidden. One member per
// accessor the code calls; each text is string.Empty and nothing is decoded.
namespace TORLATIX.ValvaRia.Business
{
    internal static class e9CfQtWSpHKQRefoYV
    {
        internal static class e8Q9fCe5Zu4VSjVMpx
        {
            internal static string e3XFFWhjQ(int id) => string.Empty;
        }
    }

    internal static class StringTable
    {
        internal static string Get(int id) => string.Empty;

        internal static class Strings
        {
            internal static string Get(int id) => string.Empty;
        }
    }

    internal static class StringResources
    {
        internal static string Get(int id) => string.Empty;
    }

    internal static class ProtectedStrings
    {
        internal static class StringResolver
        {
            internal static string Resolve(int id) => string.Empty;
        }
    }

    /// <summary>The protection runtime's start hook the obfuscated classes call first; there is nothing to start.</summary>
    internal static class ModuleInitializer
    {
        internal static void Initialize()
        {
        }
    }

    internal static class ProtectedRuntime
    {
        internal static class ModuleInitializer
        {
            internal static void Initialize()
            {
            }
        }
    }
}
