/*
 * Scan choice where None = 0 is also the default value.
 */
namespace Web.CommonModels.Models
{
    public enum AutoAiScanType
    {
        None = 0,
        AutoAiFullScan = 1,
        AutoAiFastScan = 2
    }
}
