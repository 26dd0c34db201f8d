/*
 * Validation outcomes as bit flags, so Warning | Error combines to 3.
 */
using System;

namespace TORLATIX.GISValidator
{
    [Flags]
    public enum ValidationResultFlags
    {
        Ok = 0,
        Warning = 1,
        Error = 2,
    }
}
