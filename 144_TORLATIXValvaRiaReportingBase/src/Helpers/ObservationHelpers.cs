using TORLATIX.ValvaRia.Standards;

namespace TORLATIX.ValvaRia.Reporting.Base.Helpers
{
    public static class ObservationHelpers
    {
        /// <summary>
        /// True when the SHOW_ON_NODE bit is set, even alongside other flags.
        /// </summary>
        public static bool ShouldPrintAtManholeCenter(CodeTypeFlag codeTypeFlags)
        {
            return codeTypeFlags.HasFlag(CodeTypeFlag.SHOW_ON_NODE);
        }
    }
}
