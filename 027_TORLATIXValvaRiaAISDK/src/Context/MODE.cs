/*
 * Defines the operating modes, and LIVE is the only one.
 */
namespace TORLATIX.ValvaRia.AI.SDK.Context
{
    using TORLATIX.ValvaRia.AI.SDK.Models;
    using TORLATIX.ValvaRia.AI.SDK.Commands;

    public enum MODE
    {
        LIVE
    }
}
