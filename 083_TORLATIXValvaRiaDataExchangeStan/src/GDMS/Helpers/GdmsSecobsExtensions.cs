/*
 * Extension methods on SECOBS that read and write a component name kept as metadata under the key
 * "V_GDMS_ComponentName", which is the constant's own name.
 */
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.DataExchange.Standards.GDMS.Helpers
{
    internal static class GdmsSecobsExtensions
    {
        private const string V_GDMS_ComponentName = nameof(V_GDMS_ComponentName);
        public static string GetGdmsComponentName(this SECOBS observation) => observation.GetMetadataValue<string>(V_GDMS_ComponentName);
        public static void SetGdmsComponentName(this SECOBS observation, string value) => observation.SetMetadataValue(value, V_GDMS_ComponentName);
    }
}
