using TORLATIX.ValvaRia.Standards;

namespace TORLATIX.ValvaRia.Reporting.Base.Helpers
{
    public static class ObservationHelpers
    {
        /// <summary>
        /// True when the PrintAtManholeCenter bit is set, even alongside other flags.
        /// </summary>
        public static bool ShouldPrintAtManholeCenter(CodeTypeFlag codeTypeFlags)
        {
            return codeTypeFlags.HasFlag(CodeTypeFlag.PrintAtManholeCenter);
        }
    }
}
