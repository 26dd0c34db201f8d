/*
 * Holds one flag recording whether a low-space notice was already given.
 */
namespace TORLATIX.ValvaRia.WebIntegration.Model
{
    public class LowSpaceWarningSettingsModel
    {
        public bool IsNotifiedAboutLowSpace { get; set; }
    }
}
