/*
 * An internal two-value choice for batch work: modify-or-insert (0) or delete (1).
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.MQMessaging
{
    internal enum BatchOperation
    {
        ModifyOrInsert,
        Delete
    }
}
