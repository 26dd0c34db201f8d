namespace TORLATIX.PhotoAssistant.My.Resources
{
    /// <summary>
    /// Strongly typed access to Resources.resx: the dialogs' button images (blank placeholders) and the assistant's icon.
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
                    resourceMan = new global::System.Resources.ResourceManager("TORLATIX.PhotoAssistant.My.Resources.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap btnCancel_24 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("btnCancel_24");
        internal static global::System.Drawing.Bitmap btnOK_24 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("btnOK_24");
        internal static global::System.Drawing.Bitmap btnCancel_32 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("btnCancel_32");
        internal static global::System.Drawing.Bitmap btnOK_32 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("btnOK_32");
        internal static global::System.Drawing.Bitmap background => (global::System.Drawing.Bitmap)ResourceManager.GetObject("background");
        internal static global::System.Drawing.Icon ValvaRiaPA => (global::System.Drawing.Icon)ResourceManager.GetObject("ValvaRiaPA");
    }
}
