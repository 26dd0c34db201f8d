// Stand-in for the hidden string table of this assembly (CD_256), which is not in the sources: the texts
// it holds (the method names the meta service traces) stay hidden. Every text is empty; nothing is decoded.
namespace CD_256
{
    internal static class e9CfQtWSpHKQRefoYV
    {
        internal static class e8Q9fCe5Zu4VSjVMpx
        {
            internal static string e3XFFWhjQ(int index) => string.Empty;
        }
    }
}
