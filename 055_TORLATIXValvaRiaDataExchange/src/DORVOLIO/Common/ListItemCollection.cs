/*
 * Declares an internal class with no members.
 */
namespace TORLATIX.ValvaRia.DataExchange.DORVOLIO.Common
{
    internal class ListItemCollection
    {
    }
}
