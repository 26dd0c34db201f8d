using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// Represents an extension point for functional plugins.
    /// </summary>
    public interface IPlugin
    {
        /// <summary>
        /// Gets the name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the title.
        /// </summary>
        string Title { get; }

        System.Drawing.Image Icon { get; }

        /// <summary>
        /// Determines whether [should run] [the specified type].
        /// </summary>
        bool ShouldRun(PluginContext context);

        /// <summary>
        /// Run this instance.
        /// </summary>
        void Run(PluginContext context);

        /// <summary>
        /// Executes the once.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="executeFor">The execute for.</param>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        bool ExecuteOnce(object entity, string executeFor, ref string result);

        /// <summary>
        /// Called when you have to launch any plugin specific view.
        /// </summary>
        /// <param name="windowName"></param>
        void LaunchWindow(string windowName);

        /// <summary>
        /// Called when you have to add a control before loading anything
        /// </summary>
        /// <param name="control"></param>
        /// <param name="controlName"></param>
        void AddControl(Control control, string controlName);

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="commandName">Name of the command.</param>
        /// <returns></returns>
        bool ExecuteCommand(string commandName);

        /// <summary>
        /// Gets the plugin setting.
        /// </summary>
        /// <param name="settingName">Name of the setting.</param>
        /// <returns></returns>
        string GetStringSetting(string settingName);
    }
}
