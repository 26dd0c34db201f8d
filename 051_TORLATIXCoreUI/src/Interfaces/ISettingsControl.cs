/*
 * Contract for settings controls to save and load settings and expose a caption and name.
 */
namespace TORLATIX.Core.UI.Interfaces
{
    public interface ISettingsControl
    {
        void SaveSettings();
        void LoadSettings();
        string Caption { get; }
        string Name { get; }
    }
}
