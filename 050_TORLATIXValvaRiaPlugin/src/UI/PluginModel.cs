namespace TORLATIX.ValvaRia.Plugin.UI
{
    /// <summary>
    /// A Plugin model
    /// </summary>
    public class PluginModel
    {
        /// <summary>
        /// Gets or sets the plugin.
        /// </summary>
        public IPlugin Plugin { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the assembly location.
        /// </summary>
        /// <value>The location.</value>
        public string Location { get; set; }

        /// <summary>
        /// Gets or sets the config location.
        /// </summary>
        /// <value>The config location.</value>
        public string ConfigLocation { get; set; }
    }
}
