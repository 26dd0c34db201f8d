/*
 * Declares an empty internal builder class with no members.
 */
namespace TORLATIX.ValvaRia.DataExchange.Standards.DwaM150.Import
{
    internal class HgLocationBuilder
    {
    }
}
