using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// Base setting data
    /// </summary>
    public class PluginModelSetting : BasePluginModel
    {
        /// <summary>
        /// Gets or sets the setting panel.
        /// </summary>
        public UserControl SettingPanel
        {
            // A plugin fills this while handling SETTINGS. Null means the plugin has no settings
            // panel, and the manager then shows an empty tab.
            get;
            set;
        }
    }
}
