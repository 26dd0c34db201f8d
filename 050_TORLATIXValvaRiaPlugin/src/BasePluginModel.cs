namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// db context currently serving as a container for settings folders
    /// </summary>
    public class BasePluginModel
    {
        /// <summary>
        /// Gets or sets the plugin folder.
        /// </summary>
        /// <value>The plugin folder.</value>
        public string PluginFolder
        {
            // PluginRunner overwrites this with the plugin's assembly folder before each check and
            // run.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the config folder.
        /// </summary>
        /// <value>The config folder.</value>
        public string ConfigFolder
        {
            // Set to the config folder combined with the plugin name.
            get;
            set;
        }
    }
}
