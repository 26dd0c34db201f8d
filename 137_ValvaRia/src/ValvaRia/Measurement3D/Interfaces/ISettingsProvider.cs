/*
 * Exposes a read-only lateral-popup flag and a settable end-node-update flag.
 */
namespace ValvaRia.Measurement3D.Interfaces
{
    public interface ISettingsProvider
    {
        bool ShowLateralNearbyPopup { get;  }
        bool UpdateEndNodeAfterMeasurement { get; set; }
    }
}
