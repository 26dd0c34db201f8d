/*
 * Exposes two boolean 3D-measurement settings read from BaseConfig, each false when unset; only
 * the end-node update flag can be written back.
 */
using TORLATIX.Core;
using ValvaRia.Measurement3D.Interfaces;

namespace ValvaRia.Measurement3D.VX
{
    public class Measurement3dSettingsProvider : ISettingsProvider
    {
        public bool ShowLateralNearbyPopup => BaseConfig.Instance.GetFirstSettingBool("3DSettings_ShowLateralNearbyPopup", false);

        public bool UpdateEndNodeAfterMeasurement
        {
            get => BaseConfig.Instance.GetFirstSettingBool("3DSettings_UpdateEndNodeKeyAfterMeasurement", false);
            // Writes to the "[Setting]" section in ConfigControl.CalullationStorage under the same
            // key that the getter reads.
            set => BaseConfig.Instance.Set("[Setting]", "3DSettings_UpdateEndNodeKeyAfterMeasurement", ConfigControl.CalullationStorage, value);
        }
    }
}
