namespace TORLATIX.Core.UI.Properties
{
    /// <summary>
    /// Strongly typed access to the images of Resources.resx (blank placeholder images).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("TORLATIX.Core.UI.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap ButtonIcons_32x32_About
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ButtonIcons_32x32_About", resourceCulture); }
        }

        internal static global::System.Drawing.Icon ValvaRia_VX
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("ValvaRia_VX", resourceCulture); }
        }

        internal static global::System.Drawing.Icon VX_Viewer
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("VX_Viewer", resourceCulture); }
        }
    }
}
