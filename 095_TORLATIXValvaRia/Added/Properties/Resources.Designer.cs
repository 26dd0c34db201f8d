namespace TORLATIX.ValvaRia.Properties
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
                    resourceMan = new global::System.Resources.ResourceManager("TORLATIX.ValvaRia.Properties.Resources", typeof(Resources).Assembly);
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

        internal static global::System.Drawing.Bitmap LessOptions
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LessOptions", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap MoreOptions
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("MoreOptions", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Close_X_Red_16_h_p8
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Close_X_Red_16_h_p8", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap RefreshList
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("RefreshList", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap SaveDocumentAs32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SaveDocumentAs32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Save_32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Save_32x32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap SelectAll32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SelectAll32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap UnselectAll32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("UnselectAll32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap add2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("add2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap folder
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("folder", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap folder32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("folder32x32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap folder_closed
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("folder_closed", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap folder_cubes
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("folder_cubes", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_2_abbrechen
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_2_abbrechen", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_delete_rubbish_x16
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_delete_rubbish_x16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap preferences
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("preferences", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap save_as1
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("save_as1", resourceCulture); }
        }
    }
}
