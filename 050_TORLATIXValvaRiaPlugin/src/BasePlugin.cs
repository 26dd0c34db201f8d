using System.Windows.Forms;

namespace TORLATIX.ValvaRia.Plugin
{
    /// <summary>
    /// Base plugin for multicpu plugins
    /// </summary>
    public abstract class BasePlugin : IPlugin
    {
        /// <summary>
        /// Gets the name.
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Gets the title.
        /// </summary>
        public abstract string Title { get; }

        /// <summary>
        /// The image of the plug-in's ribbon button; none by default.
        /// </summary>
        public virtual System.Drawing.Image Icon => null;

        /// <summary>
        /// Determines whether [should run] [the specified type].
        /// </summary>
        protected abstract bool ShouldRun(PluginExecutionType pluginType);

        /// <summary>
        /// Run this instance.
        /// </summary>
        public abstract void Run(PluginContext context);

        /// <summary>
        /// Gets the plugin setting.
        /// </summary>
        /// <param name="settingName">Name of the setting.</param>
        /// <returns></returns>
        public abstract string GetStringSetting(string settingName);

        /// <summary>
        /// Executes the once.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="executeFor">The execute for.</param>
        /// <param name="result">The result.</param>
        /// <returns></returns>
        public virtual bool ExecuteOnce(object entity, string executeFor, ref string result)
        {
            // Default reports success and leaves entity and result untouched, so result keeps the
            // value the caller passed.
            return true;
        }

        /// <summary>
        /// Called when you have to launch any plugin specific view.
        /// </summary>
        /// <param name="windowName"></param>
        public virtual void LaunchWindow(string windowName)
        {
        }

        /// <summary>
        /// Called when you have to add a control before loading anything
        /// </summary>
        /// <param name="control"></param>
        /// <param name="controlName"></param>
        public virtual void AddControl(Control control, string controlName)
        {
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="commandName">Name of the command.</param>
        /// <returns></returns>
        public virtual bool ExecuteCommand(string commandName)
        {
            // Default treats every command name as handled successfully; override to act on
            // specific commands.
            return true;
        }

        /// <summary>
        /// Determines whether [should run] [the specified context].
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>
        ///   <c>true</c> if [should run] [the specified context]; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool ShouldRun(PluginContext context)
        {
            // A null context always yields false before CurrentExecutionType is read. Otherwise
            // the choice goes to the abstract overload, so derived plugins decide only by
            // execution type.
            return context != null && this.ShouldRun(context.CurrentExecutionType);
        }
    }
}
