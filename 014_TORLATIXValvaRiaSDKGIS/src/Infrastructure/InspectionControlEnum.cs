/*
 * Internal flags for inspection state; each value is a separate bit so states can be combined.
 */
using System;
namespace TORLATIX.ValvaRia.SDK.GIS.Infrastructure
{
    [Flags]
    internal enum InspectionControlEnum
    {
        Abandoned = 1,
        Completed = 2,
        Combined = 4,
        UnknownLength = 8
    }
}
