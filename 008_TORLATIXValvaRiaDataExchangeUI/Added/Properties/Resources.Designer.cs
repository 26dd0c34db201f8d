namespace TORLATIX.ValvaRia.DataExchange.UI.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx: blank placeholder images and the file dialogs' filters.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("TORLATIX.ValvaRia.DataExchange.UI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap icon_new
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_new"); }
        }

        internal static global::System.Drawing.Bitmap icon_remove
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_remove"); }
        }

        internal static global::System.Drawing.Bitmap icon_redcross
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_redcross"); }
        }

        internal static global::System.Drawing.Bitmap icon_garbage
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_garbage"); }
        }

        internal static string importFileFormats
        {
            get { return ResourceManager.GetString("importFileFormats"); }
        }

        internal static string wizardFileFormats
        {
            get { return ResourceManager.GetString("wizardFileFormats"); }
        }
    }
}
